using System.Collections.Generic;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// Guide steps (guide.csv): each belongs to a group; Finish "Complete" records the step when
    /// it is dismissed, and the group's last step (EndGroup 1) records the whole group.
    /// </summary>
    public class GuideD
    {
        public static GuideD Instance = new GuideD();

        private Dictionary<string, CsvRow> guides = new Dictionary<string, CsvRow>();

        public GuideD()
        {
            foreach (CsvRow row in CsvReader.Read("guide"))
            {
                guides[row.Str("Id")] = row;
            }
        }

        public CsvRow GetGuide(string guideName)
        {
            CsvRow row;
            guides.TryGetValue(guideName, out row);
            return row;
        }

        /// <summary>
        /// Shows the guide when it can be shown; true when it was.
        /// </summary>
        public bool TryGuide(string guideName)
        {
            if (!Guide.CanShowGuide(guideName))
            {
                return false;
            }
            Guide.ShowGuide(guideName);
            return true;
        }

        public void CompletedGuide(string guideName)
        {
            Player player = Global.MainMeManager.MainPlayer;
            player.addCompletedTempGuide(guideName);
            CsvRow row = GetGuide(guideName);
            if (row != null && row.Int("EndGroup") == 1)
            {
                player.myCompletedGroupGuides.Add(row.Str("Group"));
            }
        }
    }
}
