using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class XUIMidMsg : BaseGui
    {
        public static void QuickMsg(object parent, string msg)
        {
            throw new System.NotImplementedException();
        }
    }
}
