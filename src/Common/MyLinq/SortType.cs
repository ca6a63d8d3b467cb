/*
 * Names the two sort orders; an unset value defaults to Ascending.
 */
namespace Common.MyLinq
{
    public enum SortType
    {
        Ascending,
        Descending
    }
}
