namespace ClientLogic
{
    /// <summary>
    /// A map file writes them as L, S and D.
    /// </summary>
    public enum GroundType
    {
        Land,
        ShallowWater,
        DeepWater,
    }
}
