using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class NaiveAiCommander : Commander
    {
        public NaiveAiCommander(int number)
        {
            throw new System.NotImplementedException();
        }
    }
}
