using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class VictorySpoilsGui : BaseGui
    {
        public static readonly string GuiName = "VictorySpoilsGui";

        public void InitData(List<BonusD.BonusData> data)
        {
            throw new System.NotImplementedException();
        }
    }
}
