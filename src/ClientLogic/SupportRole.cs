using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class SupportRole
    {
        public SupportRole(string id)
        {
            throw new System.NotImplementedException();
        }

        public int Icon { get; set; }

        public bool HasCast { get; set; }
    }
}
