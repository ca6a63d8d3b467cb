using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// Base of the battle scripts ScriptCombat_&lt;mapId&gt;: what their Event_N methods read and do.
    /// Side (camp) 0 is the player, 1 the enemy; a unit id of -1 stands for the whole side.
    /// </summary>
    public class CombatEventListener
    {
        private static Random random = new Random();

        // Set by CombatEventDispatcher.
        public CellGrid CellGrid;

        // The round of side 0's latest turn.
        protected int MyRoundNum { get; set; }

        // The round of the enemy's latest turn.
        protected int EnemyRoundNum { get; set; }

        protected int MyUnitNum
        {
            get { return CellGrid.Units.Count(u => u.CommanderNumber == 0); }
        }

        protected int EnemyUnitNum
        {
            get { return CellGrid.Units.Count(u => u.CommanderNumber == 1); }
        }

        public void SetRound(int roundNum, int playerNumber)
        {
            if (playerNumber == 0)
            {
                MyRoundNum = roundNum;
            }
            else
            {
                EnemyRoundNum = roundNum;
            }
        }

        protected void Summon(int camp, int x, int y, int unitId, int course)
        {
            CellGrid.Summon(camp, x, y, unitId, course);
        }

        protected void MoveTo(int camp, int unitId, int x, int y)
        {
            Cell cell = Cell.FindCell(CellGrid.Cells, x, y);
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.Place(cell);
            }
        }

        protected void ShowStory(int storyId)
        {
            NotifyStory.ShowStory(storyId);
        }

        protected void ShowDialog(int dialogId)
        {
            NotifyDialogManager.ShowDialog(dialogId);
        }

        /// <summary>
        /// Already true while the destroyed unit's own event runs, before CellGrid lists it.
        /// </summary>
        protected bool UnitDestory(int unitId)
        {
            return CellGrid.AllUnits.Exists(u => u.UnitId == unitId && u.IsDestroyed);
        }

        /// <summary>
        /// Flags stay on the player, so a later battle reads what an earlier one set.
        /// </summary>
        protected bool ExitFlag(int flagId)
        {
            return Global.MainMeManager.MainPlayer.myCombatFlags.Contains(flagId);
        }

        protected void AddFlag(int flagId)
        {
            Global.MainMeManager.MainPlayer.myCombatFlags.Add(flagId);
        }

        protected void AdjustHitRate(int camp, int delta, int unitId /* -1 = whole side */)
        {
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.HitRateBonus += delta;
            }
        }

        protected void AdjustDodge(int camp, int delta, int unitId /* -1 = whole side */)
        {
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.DodgeBonus += delta;
            }
        }

        protected void AdjustDefend(int camp, int delta, int unitId /* -1 = whole side */)
        {
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.DefendBonus += delta;
            }
        }

        protected void AdjustLevel(int camp, int delta, int unitId)
        {
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.Role.Level += delta;
            }
        }

        /// <summary>
        /// Sets the level; -1 takes the highest level of the player's units.
        /// </summary>
        protected void ChangeLevel(int camp, int level, int unitId)
        {
            if (level == -1)
            {
                level = UnitsOf(0, -1).Select(u => u.Role.Level).DefaultIfEmpty(1).Max();
            }
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.Role.Level = level;
            }
        }

        protected void Retreat(int camp, int unitId /* -1 = all */)
        {
            foreach (Unit unit in UnitsOf(camp, unitId))
            {
                unit.Retreat();
            }
        }

        protected void EndGame(bool playerWin)
        {
            CellGrid.EndGame(playerWin);
        }

        protected bool RandomEvent(int percent)
        {
            return random.Next(100) < percent;
        }

        private List<Unit> UnitsOf(int camp, int unitId)
        {
            return CellGrid.Units.FindAll(u => u.CommanderNumber == camp && (unitId == -1 || u.UnitId == unitId));
        }
    }
}
