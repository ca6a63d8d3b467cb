namespace ClientLogic
{
    /// <summary>
    /// The player's turn with no unit selected: clicking an own unit selects it.
    /// </summary>
    public class GameStageWaitingForInput : GameStage
    {
        public GameStageWaitingForInput(CellGrid cellGrid) : base(cellGrid)
        {
        }

        public override void OnUnitClicked(Unit unit)
        {
            if (unit.CommanderNumber == cellGrid.CurrentPlayerNumber)
            {
                cellGrid.GameStage = new GameStageUnitSelected(cellGrid, unit);
            }
        }
    }
}
