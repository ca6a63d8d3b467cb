/*
 * A cost source, passed with a spend to Player.CostItem.
 */
namespace Common
{
    public enum ItemCostSource
    {
        MOVE,
    }
}
