namespace ClientLogic
{
    /// <summary>
    /// The support skill waits for its target: clicking an enemy casts it there.
    /// </summary>
    public class GameStageCastSkill : GameStage
    {
        private SupportRole role;

        public GameStageCastSkill(CellGrid cellGrid, SupportRole role) : base(cellGrid)
        {
            this.role = role;
        }

        public override void OnUnitClicked(Unit unit)
        {
            if (unit.CommanderNumber == 0)
            {
                return;
            }
            role.Cast(unit);
            cellGrid.GameStage = new GameStageWaitingForInput(cellGrid);
        }
    }
}
