/*
 * Reads the room table into a list in file order and answers every query by scanning that list. It
 * can look up a room by chapter numbers and type, or by map id, and list rooms by type. It also
 * gives the sorted main and sub chapter numbers of RoomType.Chapter rows, which CalcNextChapter
 * uses to step a progress pair forward. Find returns the first match, so a later duplicate is
 * never returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// The rooms (room.csv): chapters, chapter battles, instances and tutorials.
    /// </summary>
    public class RoomD
    {
        public static RoomD Instance = new RoomD();

        private List<RoomTemplate> rooms = new List<RoomTemplate>();

        public RoomD()
        {
            foreach (CsvRow row in CsvReader.Read("room"))
            {
                rooms.Add(new RoomTemplate
                {
                    MapId = row.Int("MapId"),
                    MainChapter = row.Int("MainChapter"),
                    SubChapter = row.Int("SubChapter"),
                    RoomType = row.Enum<RoomType>("RoomType"),
                    Chapter = row.Str("Chapter"),
                    WinDesc = row.Str("WinDesc"),
                });
            }
        }

        public RoomTemplate GetRoomTemplate(int mainChapter, int subChapter, RoomType roomType)
        {
            // Returns null when no room matches; the map id overload below does the same.
            return rooms.Find(r => r.MainChapter == mainChapter && r.SubChapter == subChapter && r.RoomType == roomType);
        }

        public RoomTemplate GetRoomTemplate(int mapId)
        {
            return rooms.Find(r => r.MapId == mapId);
        }

        public List<RoomTemplate> GetRoomsByType(RoomType roomType)
        {
            return rooms.FindAll(r => r.RoomType == roomType);
        }

        public List<int> GetAllMainChapters()
        {
            // Only Chapter rows count; Distinct then OrderBy gives unique ascending numbers. For
            // example, main chapters 2, 1, 2 give [1, 2].
            return rooms.Where(r => r.RoomType == RoomType.Chapter).Select(r => r.MainChapter).Distinct().OrderBy(c => c).ToList();
        }

        public List<int> GetAllSubChapters(int mainChapter)
        {
            return rooms.Where(r => r.RoomType == RoomType.Chapter && r.MainChapter == mainChapter)
                .Select(r => r.SubChapter).Distinct().OrderBy(c => c).ToList();
        }

        /// <summary>
        /// Moves to the sub-chapter after the given one, or to the first of the next main chapter.
        /// The last chapter stays as it is.
        /// </summary>
        public void CalcNextChapter(ref int mainChapter, ref int subChapter)
        {
            List<int> subChapters = GetAllSubChapters(mainChapter);
            int index = subChapters.IndexOf(subChapter);
            // A subChapter that is missing from the list (index -1) or is the last one falls
            // through to the next main chapter. Example: subs [1, 2, 3] and subChapter 2 give 3,
            // while 3 moves on.
            if (index >= 0 && index + 1 < subChapters.Count)
            {
                subChapter = subChapters[index + 1];
                return;
            }
            List<int> mainChapters = GetAllMainChapters();
            int current = mainChapter;
            // Finds the first main chapter greater than the current one, so gaps are skipped: with
            // [1, 2, 5] and current 2, the result is 5. The copy in current is needed because a
            // lambda cannot capture a ref parameter.
            int next = mainChapters.FindIndex(c => c > current);
            // When no larger main chapter exists, both values stay as they were, even an unknown
            // subChapter.
            if (next >= 0)
            {
                mainChapter = mainChapters[next];
                // Element 0 exists because mainChapter came from a Chapter row; it is the smallest
                // sub-chapter number.
                subChapter = GetAllSubChapters(mainChapter)[0];
            }
        }
    }
}
