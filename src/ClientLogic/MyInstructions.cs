using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyInstructions : BaseGui
    {
        public static readonly string GuiName = "MyInstructions";

        public void SetMyInstructions(string key)
        {
            throw new System.NotImplementedException();
        }
    }
}
