namespace Common
{
    public enum EventType
    {
        EventMiddle,
        // The last event of its sub-chapter: winning it completes the sub-chapter.
        EventEnd,
    }
}
