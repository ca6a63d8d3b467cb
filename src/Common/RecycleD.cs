/*
 * Reads the recycle table into a dictionary keyed by ClassId when an instance is constructed, then
 * answers lookups of the four per-piece yields by equipment class id. If two rows share a ClassId,
 * the one read later replaces the earlier one.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Per-piece yields of recycling each equipment (recycle.csv).
    /// </summary>
    public class RecycleD
    {
        public static RecycleD Instance = new RecycleD();

        private Dictionary<int, RecycleTemplate> templates = new Dictionary<int, RecycleTemplate>();

        public RecycleD()
        {
            foreach (CsvRow row in CsvReader.Read("recycle"))
            {
                templates[row.Int("ClassId")] = new RecycleTemplate
                {
                    Item3 = row.Int("Item3"),
                    Item4 = row.Int("Item4"),
                    Item5 = row.Int("Item5"),
                    Item6 = row.Int("Item6"),
                };
            }
        }

        public RecycleTemplate GetRecycleTemplate(int classId)
        {
            RecycleTemplate template;
            // For an unknown classId, TryGetValue leaves template null, so callers get null and
            // must check for it.
            templates.TryGetValue(classId, out template);
            return template;
        }
    }
}
