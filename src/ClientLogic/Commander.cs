using System.Collections;
using System.Linq;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// One side of the battle. Play is called when its turn starts; Stop ends what it is doing.
    /// </summary>
    public abstract class Commander
    {
        public int CommanderNumber { get; protected set; }

        protected CellGrid cellGrid;
        private Coroutine turn;

        public abstract void Play(CellGrid cellGrid);

        public void Stop()
        {
            if (turn != null)
            {
                cellGrid.StopCoroutine(turn);
                turn = null;
            }
        }

        /// <summary>
        /// Plays the turn by itself, a unit a moment apart, then ends it.
        /// </summary>
        protected void PlayAutomatically(CellGrid cellGrid)
        {
            this.cellGrid = cellGrid;
            turn = cellGrid.StartCoroutine(AutoTurn());
        }

        /// <summary>
        /// Each unit attacks what is in range, else moves toward the nearest enemy and attacks if
        /// it then can.
        /// </summary>
        private IEnumerator AutoTurn()
        {
            foreach (Unit unit in cellGrid.Units.Where(u => u.CommanderNumber == CommanderNumber).ToList())
            {
                yield return new WaitForSeconds(0.3f);
                if (unit.IsDestroyed || !cellGrid.Units.Any(u => u.CommanderNumber != CommanderNumber))
                {
                    continue;
                }
                if (AttackInRange(unit))
                {
                    continue;
                }
                Unit nearest = cellGrid.Units.Where(u => u.CommanderNumber != CommanderNumber)
                    .OrderBy(u => u.Cell.GetDistance(unit.Cell)).First();
                Cell best = unit.GetReachableCells(cellGrid).Keys.OrderBy(c => c.GetDistance(nearest.Cell)).FirstOrDefault();
                if (best != null && best.GetDistance(nearest.Cell) < unit.Cell.GetDistance(nearest.Cell))
                {
                    unit.Move(cellGrid, best);
                }
                AttackInRange(unit);
            }
            yield return new WaitForSeconds(0.3f);
            turn = null;
            cellGrid.EndTurn(CommanderNumber);
        }

        /// <summary>
        /// Attacks the weakest enemy in range; false when none is.
        /// </summary>
        protected bool AttackInRange(Unit unit)
        {
            Unit target = cellGrid.Units.Where(unit.CanAttack).OrderBy(u => u.HitPoints).FirstOrDefault();
            if (target == null)
            {
                return false;
            }
            unit.Attack(target);
            return true;
        }
    }
}
