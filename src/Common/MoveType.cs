/*
 * Movement kinds: Land and three kinds of water.
 */
namespace Common
{
    public enum MoveType
    {
        Land,
        DeepWater,
        ShallowWater,
        Water,
    }
}
