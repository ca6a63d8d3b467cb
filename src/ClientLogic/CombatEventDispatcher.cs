using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ClientLogic
{
    /// <summary>
    /// Runs the map's script ScriptCombat_&lt;mapId&gt;, if there is one: at each round's start and
    /// each destroyed unit, every Event_N that has not yet returned true runs, in order of N.
    /// </summary>
    public class CombatEventDispatcher
    {
        private CombatEventListener listener;
        private List<MethodInfo> events = new List<MethodInfo>();
        private bool gameEnded;

        public CombatEventDispatcher(CellGrid cellGrid)
        {
            Type type = Type.GetType("ClientLogic.ScriptCombat_" + cellGrid.MapId);
            if (type == null)
            {
                return;
            }
            listener = (CombatEventListener)Activator.CreateInstance(type);
            listener.CellGrid = cellGrid;
            events = type.GetMethods().Where(m => m.Name.StartsWith("Event_") && m.ReturnType == typeof(bool))
                .OrderBy(m => int.Parse(m.Name.Substring("Event_".Length))).ToList();
        }

        public void OnUnitDestory(AttackEventArgs e)
        {
            RunEvents();
        }

        public void OnRoundBegin(int roundNum, int playerNumber)
        {
            if (listener != null)
            {
                listener.SetRound(roundNum, playerNumber);
            }
            RunEvents();
        }

        /// <summary>
        /// No event runs once the game is ending.
        /// </summary>
        public void TriggerBeforeGameEnd()
        {
            gameEnded = true;
        }

        private void RunEvents()
        {
            foreach (MethodInfo method in events.ToList())
            {
                if (gameEnded)
                {
                    return;
                }
                if ((bool)method.Invoke(listener, null))
                {
                    events.Remove(method);
                }
            }
        }
    }
}
