using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class ItemTemplate : PropertyTemplate
    {
        public string Name { get; set; }
    }
}
