using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class RoleCreateInfo
    {
        public RoleCreateInfo(string roleClassId, int level, int x)
        {
            throw new System.NotImplementedException();
        }
    }
}
