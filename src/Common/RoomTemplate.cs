using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoomTemplate
    {
        public string Chapter { get; set; }

        public string WinDesc { get; set; }
    }
}
