namespace ClientLogic
{
    /// <summary>
    /// A computer side: attacks what is in range, else moves toward the nearest enemy, then ends
    /// its turn.
    /// </summary>
    public class NaiveAiCommander : Commander
    {
        public NaiveAiCommander(int number)
        {
            CommanderNumber = number;
        }

        public override void Play(CellGrid cellGrid)
        {
            cellGrid.GameStage = new GameStageTurnChanging(cellGrid);
            PlayAutomatically(cellGrid);
        }
    }
}
