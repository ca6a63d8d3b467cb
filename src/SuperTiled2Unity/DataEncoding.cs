/*
 * Lists data encodings; an unset value defaults to Xml, then Base64, Csv.
 */
namespace SuperTiled2Unity
{
    public enum DataEncoding
    {
        Xml,
        Base64,
        Csv,
    }
}
