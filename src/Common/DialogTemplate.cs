using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A story or dialog page. Next 0 ends the chain, ApplyScript 0 runs no script; button i
    /// shows Action[i] and gives the bonus group Bonus[i].
    /// </summary>
    public class DialogTemplate
    {
        public int Id { get; set; }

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
