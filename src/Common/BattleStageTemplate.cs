using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class BattleStageTemplate
    {
        public string bgm { get; set; }

        public string Bonus { get; set; }
    }
}
