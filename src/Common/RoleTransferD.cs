using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoleTransferD
    {
        public static RoleTransferD Instance = new RoleTransferD();

        public RoleTransferTemplate GetRoleTransferTemplate(int roleId)
        {
            throw new System.NotImplementedException();
        }
    }
}
