namespace Common
{
    public enum PropertyType
    {
        // Gold's item id.
        ProType_Golden = 1,
    }
}
