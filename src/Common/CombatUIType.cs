/*
 * Names two kinds of combat screen, INSTANCE and TUTORIAL.
 */
namespace Common
{
    public enum CombatUIType
    {
        INSTANCE,
        TUTORIAL,
    }
}
