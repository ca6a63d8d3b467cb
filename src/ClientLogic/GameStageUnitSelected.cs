namespace ClientLogic
{
    /// <summary>
    /// A unit of the player is selected: a reachable cell moves it, an enemy in range is
    /// attacked, another own unit is selected instead. With move confirmation on, the first click
    /// on a reachable cell only marks it; with attack confirmation on, an attack is asked first.
    /// </summary>
    public class GameStageUnitSelected : GameStage
    {
        private Unit unit;
        private Cell markedCell;

        public GameStageUnitSelected(CellGrid cellGrid, Unit unit) : base(cellGrid)
        {
            this.unit = unit;
        }

        public override void OnCellClicked(Cell cell)
        {
            if (Singleton<DataManager>.getInstance().ClientSetting.IsDoubleConfirm() && cell != markedCell && unit.GetReachableCells(cellGrid).ContainsKey(cell))
            {
                markedCell = cell;
                CombatGui.ShowConsole(string.Format("再次点击({0},{1})确认移动", cell.X, cell.Y));
                return;
            }
            markedCell = null;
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
            if (Singleton<DataManager>.getInstance().ClientSetting.attackCheck == 1 && unit.CanAttack(target))
            {
                MessageBox.ShowMsg(string.Format("是否攻击{0}？", target.Role.Name), () => unit.Attack(target), () => { return; });
                return;
            }
            unit.Attack(target);
        }
    }
}
