/*
 * An item.csv row; PropertyD fills just its Id and Name.
 */
namespace Common
{
    public class ItemTemplate : PropertyTemplate
    {
    }
}
