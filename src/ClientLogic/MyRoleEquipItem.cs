using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MyRoleEquipItem : BaseGui
    {
        public void SetEquipMent(Role role, Equip equip, int index)
        {
            throw new System.NotImplementedException();
        }
    }
}
