namespace ClientLogic
{
    /// <summary>
    /// A unit of the player is selected: a reachable cell moves it, an enemy in range is
    /// attacked, another own unit is selected instead.
    /// </summary>
    public class GameStageUnitSelected : GameStage
    {
        private Unit unit;

        public GameStageUnitSelected(CellGrid cellGrid, Unit unit) : base(cellGrid)
        {
            this.unit = unit;
        }

        public override void OnCellClicked(Cell cell)
        {
            if (unit.Move(cellGrid, cell))
            {
                ((HumanCommander)cellGrid.CurrentCommander).OnUnitMoved(unit);
            }
        }

        public override void OnUnitClicked(Unit target)
        {
            if (target.CommanderNumber == unit.CommanderNumber)
            {
                cellGrid.GameStage = new GameStageUnitSelected(cellGrid, target);
                return;
            }
            unit.Attack(target);
        }
    }
}
