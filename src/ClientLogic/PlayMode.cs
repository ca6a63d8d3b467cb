namespace ClientLogic
{
    /// <summary>
    /// The values must stay 0, 1 and 2: CombatGui cycles through them. FullManual is Manual.
    /// </summary>
    public enum PlayMode
    {
        Manual = 0,
        HalfAuto = 1,
        Auto = 2,
        FullManual = Manual,
    }
}
