/*
 * Loads battlestage.csv once into a dictionary keyed by MapId, through the shared Instance.
 * Lookups return null for an unknown map, and GetSupportRole turns that null into an empty list.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The battle stages (battlestage.csv), keyed by map id.
    /// </summary>
    public class BattleStageD
    {
        public static BattleStageD Instance = new BattleStageD();

        private Dictionary<int, BattleStageTemplate> stages = new Dictionary<int, BattleStageTemplate>();

        public BattleStageD()
        {
            foreach (CsvRow row in CsvReader.Read("battlestage"))
            {
                // A later row with the same MapId overwrites the earlier one.
                stages[row.Int("MapId")] = new BattleStageTemplate
                {
                    MapId = row.Int("MapId"),
                    bgm = row.Str("bgm"),
                    Bonus = row.Str("Bonus"),
                    Support = row.IntList("Support"),
                    Start = row.IntLists("Start"),
                    Enemies = row.IntLists("Enemies"),
                };
            }
        }

        public BattleStageTemplate GetBattleStageTemplate(int mapId)
        {
            BattleStageTemplate template;
            stages.TryGetValue(mapId, out template);
            return template;
        }

        public List<int> GetSupportRole(int mapId)
        {
            BattleStageTemplate template = GetBattleStageTemplate(mapId);
            // Callers get the template's own list, so any change they make to it stays in the
            // table.
            return template == null ? new List<int>() : template.Support;
        }
    }
}
