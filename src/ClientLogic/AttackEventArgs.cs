using System;

namespace ClientLogic
{
    public class AttackEventArgs : EventArgs
    {
        // Null when the unit was not destroyed by another unit.
        public Unit Attacker { get; set; }
    }
}
