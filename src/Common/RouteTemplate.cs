using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A voyage route. MainChapter -1 means no unlock requirement. Each Resource entry is
    /// [ship type counted on the route, icon id, amount per minute].
    /// </summary>
    public class RouteTemplate
    {
        public int RouteID { get; set; }

        public string Name { get; set; }

        public int MainChapter { get; set; }

        public int SubChapter { get; set; }

        public List<List<int>> Resource { get; set; }
    }
}
