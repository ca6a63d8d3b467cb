/*
 * Reads every event.csv row once, when the static Instance is built, into a list kept in file
 * order. Both lookups scan that whole list.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The sub-chapters' events (event.csv), in their order.
    /// </summary>
    public class EventD
    {
        /// <summary>
        /// Built at type initialization, so the CSV is read on first use of EventD.
        /// </summary>
        public static EventD Instance = new EventD();

        private List<EventTemplate> events = new List<EventTemplate>();

        public EventD()
        {
            foreach (CsvRow row in CsvReader.Read("event"))
            {
                events.Add(new EventTemplate
                {
                    Id = row.Int("Id"),
                    MainChapter = row.Int("MainChapter"),
                    SubChapter = row.Int("SubChapter"),
                    MapId = row.Int("MapId"),
                    MyType = row.Enum<EventType>("MyType"),
                });
            }
        }

        public EventTemplate GetEventTemplate(int eventId)
        {
            // Find returns the first matching event, or null when no id matches.
            return events.Find(e => e.Id == eventId);
        }

        public List<EventTemplate> GetEvents(int mainChapter, int subChapter)
        {
            // A new list in file order, empty rather than null when nothing matches.
            return events.FindAll(e => e.MainChapter == mainChapter && e.SubChapter == subChapter);
        }

    }
}
