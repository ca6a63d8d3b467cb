using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public enum MoveType
    {
        Land,
        DeepWater,
        ShallowWater,
        Water,
    }
}
