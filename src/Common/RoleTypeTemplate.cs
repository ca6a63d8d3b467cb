using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoleTypeTemplate
    {
        public string Name { get; set; }
    }
}
