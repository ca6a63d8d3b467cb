/*
 * Names two pool inflation modes; an unset value defaults to INCREMENT.
 */
namespace SG
{
    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE
    }
}
