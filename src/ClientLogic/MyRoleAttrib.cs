using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRoleAttrib : BaseGui
    {
        public static readonly string GuiName = "MyRoleAttrib";

        public void SetRoleAttrib(Role role, bool isShop)
        {
            throw new System.NotImplementedException();
        }
    }
}
