using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class AttackEventArgs : EventArgs
    {
        public Unit Attacker { get; set; }
    }
}
