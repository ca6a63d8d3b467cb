using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class GuideD
    {
        public static GuideD Instance = new GuideD();

        public bool TryGuide(string guideName)
        {
            throw new System.NotImplementedException();
        }

        public void CompletedGuide(string guideName)
        {
            throw new System.NotImplementedException();
        }
    }
}
