using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class Unit : MonoBehaviour
    {
        public event EventHandler UnitClicked;

        public event EventHandler<AttackEventArgs> UnitDestroyed;

        public event EventHandler UnitRetreated;

        public int CommanderNumber { get; set; }

        public Role Role { get; set; }

        public Cell Cell { get; set; }

        public void AddExp(int exp)
        {
            throw new System.NotImplementedException();
        }

        public void OnTurnStart()
        {
            throw new System.NotImplementedException();
        }

        public void OnTurnEnd()
        {
            throw new System.NotImplementedException();
        }
    }
}
