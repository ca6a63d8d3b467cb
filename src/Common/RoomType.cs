using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public enum RoomType
    {
        Chapter,
        Battle,
        Ectype,
        Tutorial,
        Story,
    }
}
