/*
 * Five room kinds. Chapter is declared first, so it is 0 and the default; RoomD's chapter lists
 * use only Chapter rows.
 */
namespace Common
{
    public enum RoomType
    {
        Chapter,
        Battle,
        Ectype,
        Tutorial,
        Story,
    }
}
