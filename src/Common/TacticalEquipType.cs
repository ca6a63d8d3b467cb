namespace Common
{
    /// <summary>
    /// The five resources, valued as their item ids.
    /// </summary>
    public enum TacticalEquipType
    {
        Gold = 1,
        Oil = 3,
        Bomb = 4,
        Iron = 5,
        Aluminum = 6,
    }
}
