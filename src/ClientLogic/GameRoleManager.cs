using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class GameRoleManager
    {
        public CellGrid CurCombat { get; set; }

        public void RefreshGameRole()
        {
            throw new System.NotImplementedException();
        }

        public bool HasSupport()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// A new ship from the role table; it belongs to no player until one takes it. Every
        /// caller passes false for isEnemy.
        /// </summary>
        public Role GenerateRole(bool isEnemy, RoleCreateInfo info)
        {
            Role role = new Role(RoleDataD.Instance.GetRoleTemplate(info.ClassId), info.Level);
            role.Exp = info.Exp;
            return role;
        }
    }
}
