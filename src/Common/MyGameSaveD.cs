using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class MyGameSaveD
    {
        public static MyGameSaveD Instance = new MyGameSaveD();

        public void SaveAllData()
        {
            throw new System.NotImplementedException();
        }
    }
}
