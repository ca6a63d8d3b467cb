using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class TutorialGui : BaseGui
    {
        public static readonly string GuiName = "TutorialGui";
    }
}
