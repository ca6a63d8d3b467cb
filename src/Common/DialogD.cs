using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class DialogD
    {
        public static DialogD Instance = new DialogD();

        public DialogTemplate GetDialogTemplate(int dialogId)
        {
            throw new System.NotImplementedException();
        }
    }
}
