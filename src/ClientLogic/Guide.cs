using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class Guide
    {
        public static void ShowGuide(string guideName)
        {
            throw new System.NotImplementedException();
        }

        public static void ShowGuide(string guideId, object arg, Action onFinished, bool b)
        {
            throw new System.NotImplementedException();
        }

        public static bool CanShowGuide(string guideName)
        {
            throw new System.NotImplementedException();
        }
    }
}
