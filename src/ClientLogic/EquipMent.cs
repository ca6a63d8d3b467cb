namespace ClientLogic
{
    /// <summary>
    /// What one slot of a ship holds.
    /// </summary>
    public class EquipMent
    {
        public Equip Equip { get; set; }

        public int EquipNum { get { return Equip.Amount; } }
    }
}
