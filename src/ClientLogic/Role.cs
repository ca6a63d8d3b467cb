using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class Role
    {
        public event Action OnEquipUpdated;

        public int Id { get; set; }

        public string Name { get; set; }

        public string TypeName { get; set; }

        public int Level { get; set; }

        public int Hp { get; set; }

        public int MaxHp { get; set; }

        public int Defend { get; set; }

        public int Move { get; set; }

        public int Load { get; set; }

        public int FuelCost { get; set; }

        public int DestoryExp { get; set; }

        public TeamType TeamType { get; set; }

        public Unit CombatUnit { get; set; }

        public Player myPlayer { get; set; }

        public Dictionary<int, EquipMent> myEquipMents { get; set; }

        public List<int> equipTypes { get; set; }
    }
}
