using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class DialogTemplate
    {
        public string Name { get; set; }

        public string Content { get; set; }

        public string Icon { get; set; }

        public string Role { get; set; }

        public int ApplyScript { get; set; }

        public int Next { get; set; }

        public List<string> Bonus { get; set; }

        public List<string> Action { get; set; }
    }
}
