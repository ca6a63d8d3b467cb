using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class CombatEventDispatcher
    {
        public CombatEventDispatcher(CellGrid cellGrid)
        {
            throw new System.NotImplementedException();
        }

        public void OnUnitDestory(AttackEventArgs e)
        {
            throw new System.NotImplementedException();
        }

        public void OnRoundBegin(int roundNum, int playerNumber)
        {
            throw new System.NotImplementedException();
        }

        public void TriggerBeforeGameEnd()
        {
            throw new System.NotImplementedException();
        }
    }
}
