namespace Common
{
    /// <summary>
    /// A row of the property tables: an item or an equipment.
    /// </summary>
    public class PropertyTemplate
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
