namespace ClientLogic
{
    /// <summary>
    /// Between turns and while the computer plays: clicks do nothing.
    /// </summary>
    public class GameStageTurnChanging : GameStage
    {
        public GameStageTurnChanging(CellGrid cellGrid) : base(cellGrid)
        {
        }
    }
}
