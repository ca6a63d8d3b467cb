/*
 * Three values: Main is 0 and the default, Escort is 1 and All is 2.
 */
namespace Common
{
    public enum TeamType
    {
        Main,
        Escort,
        All,
    }
}
