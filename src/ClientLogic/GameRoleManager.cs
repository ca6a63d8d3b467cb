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

        public Role GenerateRole(bool b, RoleCreateInfo info)
        {
            throw new System.NotImplementedException();
        }
    }
}
