using System;
using System.Collections.Generic;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// One cell of the battle map at its offset coordinates (X, Y), odd rows shifted right. A
    /// click on it raises CellClicked, the pointer entering and leaving it CellHighlighted and
    /// CellDehighlighted; chests dropped on it wait there until collected.
    /// </summary>
    public class Cell : MonoBehaviour
    {
        public event EventHandler CellClicked;

        public event EventHandler CellHighlighted;

        public event EventHandler CellDehighlighted;

        public int X;

        public int Y;

        // The cost of stepping into this cell.
        public int MovementCost { get; set; }

        private int boxNum;

        private static readonly int[,] evenRowSteps = { { 1, 0 }, { -1, 0 }, { 0, -1 }, { -1, -1 }, { 0, 1 }, { -1, 1 } };
        private static readonly int[,] oddRowSteps = { { 1, 0 }, { -1, 0 }, { 1, -1 }, { 0, -1 }, { 1, 1 }, { 0, 1 } };

        void OnMouseDown()
        {
            if (CellClicked != null)
            {
                CellClicked(this, EventArgs.Empty);
            }
        }

        void OnMouseEnter()
        {
            if (CellHighlighted != null)
            {
                CellHighlighted(this, EventArgs.Empty);
            }
        }

        void OnMouseExit()
        {
            if (CellDehighlighted != null)
            {
                CellDehighlighted(this, EventArgs.Empty);
            }
        }

        public List<Cell> GetNeighbours(List<Cell> cells)
        {
            int[,] steps = Y % 2 == 0 ? evenRowSteps : oddRowSteps;
            List<Cell> neighbours = new List<Cell>();
            for (int i = 0; i < 6; i++)
            {
                Cell cell = FindCell(cells, X + steps[i, 0], Y + steps[i, 1]);
                if (cell != null)
                {
                    neighbours.Add(cell);
                }
            }
            return neighbours;
        }

        /// <summary>
        /// Steps between the two cells on the hex grid.
        /// </summary>
        public int GetDistance(Cell other)
        {
            int q1 = X - (Y - (Y & 1)) / 2;
            int q2 = other.X - (other.Y - (other.Y & 1)) / 2;
            int dq = q1 - q2;
            int dr = Y - other.Y;
            return (Math.Abs(dq) + Math.Abs(dr) + Math.Abs(dq + dr)) / 2;
        }

        /// <summary>
        /// Null when (x, y) is not on the map.
        /// </summary>
        public static Cell FindCell(List<Cell> cells, int x, int y)
        {
            return cells.Find(c => c.X == x && c.Y == y);
        }

        public void AddBox()
        {
            boxNum++;
        }

        public int GetBoxNum()
        {
            return boxNum;
        }

        public void CostBox()
        {
            boxNum = 0;
        }
    }
}
