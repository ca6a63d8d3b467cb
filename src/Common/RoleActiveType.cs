/*
 * Two values: Main is declared first, so it is 0 and the default.
 */
namespace Common
{
    public enum RoleActiveType
    {
        Main,
        Guard,
    }
}
