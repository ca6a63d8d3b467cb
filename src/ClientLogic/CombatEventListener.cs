using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class CombatEventListener
    {
        protected int MyRoundNum { get; set; }

        protected int EnemyRoundNum { get; set; }

        protected int MyUnitNum { get; set; }

        protected int EnemyUnitNum { get; set; }

        protected void Summon(int camp, int x, int y, int unitId, int course)
        {
            throw new System.NotImplementedException();
        }

        protected void MoveTo(int camp, int unitId, int x, int y)
        {
            throw new System.NotImplementedException();
        }

        protected void ShowStory(int storyId)
        {
            throw new System.NotImplementedException();
        }

        protected void ShowDialog(int dialogId)
        {
            throw new System.NotImplementedException();
        }

        protected bool UnitDestory(int unitId)
        {
            throw new System.NotImplementedException();
        }

        protected bool ExitFlag(int flagId)
        {
            throw new System.NotImplementedException();
        }

        protected void AddFlag(int flagId)
        {
            throw new System.NotImplementedException();
        }

        protected void AdjustHitRate(int camp, int delta, int unitId /* -1 = whole side */)
        {
            throw new System.NotImplementedException();
        }

        protected void AdjustDodge(int camp, int delta, int unitId /* -1 = whole side */)
        {
            throw new System.NotImplementedException();
        }

        protected void AdjusteDefend(int camp, int delta, int unitId /* -1 = whole side */)
        {
            throw new System.NotImplementedException();
        }

        protected void AdjustLevel(int camp, int delta, int unitId)
        {
            throw new System.NotImplementedException();
        }

        protected void ChangeLevel(int camp, int a, int b)
        {
            throw new System.NotImplementedException();
        }

        protected void Retreat(int camp, int unitId /* -1 = all */)
        {
            throw new System.NotImplementedException();
        }

        protected void EndGame(bool playerWin)
        {
            throw new System.NotImplementedException();
        }

        protected bool RandomEvent(int percent)
        {
            throw new System.NotImplementedException();
        }
    }
}
