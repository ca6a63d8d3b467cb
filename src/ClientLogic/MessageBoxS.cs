using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MessageBoxS : BaseGui
    {
        public static readonly string GuiName = "MessageBoxS";
    }
}
