/*
 * Keeps a reference to the list it is given; nothing in this class reads or changes it.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    /// <summary>
    /// The battle's cells.
    /// </summary>
    public class MapCellContainer
    {
        private List<Cell> cells;

        public MapCellContainer(List<Cell> cells)
        {
            this.cells = cells;
        }
    }
}
