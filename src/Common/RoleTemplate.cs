using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoleTemplate
    {
        public string Name { get; set; }

        public int ClassID { get; set; }

        public int Rtype { get; set; }

        public int Price { get; set; }
    }
}
