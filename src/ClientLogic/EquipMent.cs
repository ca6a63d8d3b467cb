using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class EquipMent
    {
        public Equip Equip { get; set; }

        public int EquipNum { get; set; }
    }
}
