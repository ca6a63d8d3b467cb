namespace ClientLogic
{
    /// <summary>
    /// The player's side, 0. In Manual and HalfAuto the player gives the orders through the
    /// stages; Auto plays like the AI.
    /// </summary>
    public class HumanCommander : Commander
    {
        public HumanCommander()
        {
            CommanderNumber = 0;
        }

        public override void Play(CellGrid cellGrid)
        {
            this.cellGrid = cellGrid;
            if (Singleton<DataManager>.getInstance().ClientSetting.PlayMode == PlayMode.Auto)
            {
                cellGrid.GameStage = new GameStageTurnChanging(cellGrid);
                PlayAutomatically(cellGrid);
                return;
            }
            cellGrid.GameStage = new GameStageWaitingForInput(cellGrid);
        }

        /// <summary>
        /// After a move in HalfAuto the unit attacks by itself.
        /// </summary>
        public void OnUnitMoved(Unit unit)
        {
            if (Singleton<DataManager>.getInstance().ClientSetting.PlayMode == PlayMode.HalfAuto)
            {
                AttackInRange(unit);
            }
        }
    }
}
