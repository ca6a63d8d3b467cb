using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class EquipTypeTemplate
    {
        public string Name { get; set; }
    }
}
