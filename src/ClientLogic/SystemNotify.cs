using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class SystemNotify : BaseGui
    {
        public static readonly string GuiName = "SystemNotify";

        public static void ShowNotify(string msg, float seconds)
        {
            throw new System.NotImplementedException();
        }

        public void SetSystemNotify(string msg, float time)
        {
            throw new System.NotImplementedException();
        }
    }
}
