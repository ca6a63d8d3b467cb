namespace Common
{
    /// <summary>
    /// A room: a sub-chapter (RoomType.Chapter) or one battle, keyed by its map id.
    /// </summary>
    public class RoomTemplate
    {
        public int MapId { get; set; }

        public int MainChapter { get; set; }

        public int SubChapter { get; set; }

        public RoomType RoomType { get; set; }

        public string Chapter { get; set; }

        public string WinDesc { get; set; }
    }
}
