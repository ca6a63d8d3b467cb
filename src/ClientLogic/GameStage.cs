namespace ClientLogic
{
    /// <summary>
    /// What clicks on the battle map mean at the moment; CellGrid passes them on.
    /// </summary>
    public abstract class GameStage
    {
        protected CellGrid cellGrid;

        protected GameStage(CellGrid cellGrid)
        {
            this.cellGrid = cellGrid;
        }

        public virtual void OnStateEnter()
        {
        }

        public virtual void OnStateExit()
        {
        }

        public virtual void OnCellSelected(Cell cell)
        {
        }

        public virtual void OnCellDeselected(Cell cell)
        {
        }

        public virtual void OnCellClicked(Cell cell)
        {
        }

        public virtual void OnUnitClicked(Unit unit)
        {
        }
    }
}
