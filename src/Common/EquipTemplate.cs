using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class EquipTemplate : PropertyTemplate
    {
        public string Name { get; set; }

        public int Icon { get; set; }

        public int Quality { get; set; }

        public int Etype { get; set; }

        public int Price { get; set; }

        public int Hp { get; set; }

        public int Defend { get; set; }

        public int Hitrate { get; set; }

        public int Dodge { get; set; }

        public int Load { get; set; }

        public int Ammo { get; set; }

        public bool IsAttackEquip()
        {
            throw new System.NotImplementedException();
        }
    }
}
