using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRoleInfo : BaseGui
    {
        public static readonly string GuiName = "MyRoleInfo";

        public static MyRoleInfo myInstance;

        public void SetRoleInfo()
        {
            throw new System.NotImplementedException();
        }

        public void TriggerGuideRepairDialog()
        {
            throw new System.NotImplementedException();
        }
    }
}
