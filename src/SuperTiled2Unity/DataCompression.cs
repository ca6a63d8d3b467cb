/*
 * Lists data compression choices; an unset value defaults to None, then Gzip, Zlib.
 */
namespace SuperTiled2Unity
{
    public enum DataCompression
    {
        None,
        Gzip,
        Zlib,
    }
}
