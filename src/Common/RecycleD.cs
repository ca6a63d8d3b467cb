using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RecycleD
    {
        public static RecycleD Instance = new RecycleD();

        public RecycleTemplate GetRecycleTemplate(int classId)
        {
            throw new System.NotImplementedException();
        }
    }
}
