namespace Common
{
    /// <summary>
    /// One event of a sub-chapter: a battle on its map.
    /// </summary>
    public class EventTemplate
    {
        public int Id { get; set; }

        public int MainChapter { get; set; }

        public int SubChapter { get; set; }

        public int MapId { get; set; }

        public EventType MyType { get; set; }
    }
}
