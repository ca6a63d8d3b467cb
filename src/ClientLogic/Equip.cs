using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class Equip
    {
        public EquipTemplate EquipTemplate { get; set; }

        public int ClassId { get; set; }

        public string Name { get; set; }

        public string EquipTypeName { get; set; }

        public int Icon { get; set; }

        public int Quality { get; set; }

        public int Amount { get; set; }

        public int Attack { get; set; }

        public int Cost { get; set; }

        public int RangeMin { get; set; }

        public int RangeMax { get; set; }

        public int Shots { get; set; }

        public int Weight { get; set; }
    }
}
