using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoleDataD
    {
        public static RoleDataD Instance = new RoleDataD();

        public RoleTemplate GetRoleTemplate(int classId)
        {
            throw new System.NotImplementedException();
        }

        public RoleTypeTemplate GetRoleTypeTemplate(int rtype)
        {
            throw new System.NotImplementedException();
        }
    }
}
