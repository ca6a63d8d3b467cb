using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class EctypeGui : BaseGui
    {
        public static readonly string GuiName = "EctypeGui";
    }
}
