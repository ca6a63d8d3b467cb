/*
 * A battle map cell that also records its ground type.
 */
namespace ClientLogic
{
    public class BattleHexagon : Cell
    {
        public GroundType GroundType { get; set; }
    }
}
