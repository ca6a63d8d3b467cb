using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public enum BonusType
    {
        RType,
        Role,
        Equip,
        EType,
        Item,
    }
}
