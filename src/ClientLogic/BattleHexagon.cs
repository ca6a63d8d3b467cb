using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class BattleHexagon : Cell
    {
        public GroundType GroundType { get; set; }
    }
}
