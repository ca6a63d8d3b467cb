using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRoleTransfer : BaseGui
    {
        public static readonly string GuiName = "MyRoleTransfer";

        public void SetRoleInTransfer()
        {
            throw new System.NotImplementedException();
        }
    }
}
