using System.Collections.Generic;

namespace ClientLogic
{
    /// <summary>
    /// The battle's cells.
    /// </summary>
    public class MapCellContainer
    {
        public List<Cell> Cells;

        public MapCellContainer(List<Cell> cells)
        {
            Cells = cells;
        }
    }
}
