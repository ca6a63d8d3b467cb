using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MessageBox : BaseGui
    {
        public static void ShowMsg(string msg, Action onConfirm, Action onCancel)
        {
            throw new System.NotImplementedException();
        }
    }
}
