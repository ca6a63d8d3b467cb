/*
 * A gain source, passed with a bonus to Player.BonusToBaggage.
 */
namespace Common
{
    public enum ItemGainSource
    {
        WENJUAN,
        INSTANCE,
        STORY,
    }
}
