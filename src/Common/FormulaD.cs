using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class FormulaD
    {
        public static FormulaD Instance = new FormulaD();

        public void InvokeScript(int scriptId, int choice, DialogTemplate dialog)
        {
            throw new System.NotImplementedException();
        }
    }
}
