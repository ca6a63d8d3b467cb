using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RoleTransferTemplate
    {
        public int ToRole { get; set; }

        public int NeedLevel { get; set; }

        public List<List<int>> NeedItem { get; set; }
    }
}
