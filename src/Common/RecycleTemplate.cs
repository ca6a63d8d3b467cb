namespace Common
{
    /// <summary>
    /// Yields per piece: Item3 oil, Item4 ammo, Item5 steel, Item6 aluminium.
    /// </summary>
    public class RecycleTemplate
    {
        public int Item3 { get; set; }

        public int Item4 { get; set; }

        public int Item5 { get; set; }

        public int Item6 { get; set; }
    }
}
