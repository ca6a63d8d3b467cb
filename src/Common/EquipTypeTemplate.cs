/*
 * One equiptype.csv row, returned by PropertyD.GetEquipTypeTemplate.
 */
namespace Common
{
    public class EquipTypeTemplate
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
