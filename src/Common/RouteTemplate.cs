using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class RouteTemplate
    {
        public int RouteID { get; set; }

        public string Name { get; set; }

        public int MainChapter { get; set; }

        public int SubChapter { get; set; }

        public List<List<int>> Resource { get; set; }
    }
}
