using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public enum GroundType
    {
        Land,
        ShallowWater,
        DeepWater,
    }
}
