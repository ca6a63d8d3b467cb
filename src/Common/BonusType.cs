/*
 * Reward kinds, parsed by name from a bonus row's Type column.
 */
namespace Common
{
    public enum BonusType
    {
        RType,
        Role,
        Equip,
        EType,
        Item,
    }
}
