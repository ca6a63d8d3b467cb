using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class Cell : MonoBehaviour
    {
        public event EventHandler CellClicked;

        public event EventHandler CellDehighlighted;

        public int MovementCost { get; set; }

        public List<Cell> GetNeighbours(List<Cell> cells)
        {
            throw new System.NotImplementedException();
        }

        public static Cell FindCell(List<Cell> cells, int x, int y)
        {
            throw new System.NotImplementedException();
        }

        public void AddBox()
        {
            throw new System.NotImplementedException();
        }

        public int GetBoxNum()
        {
            throw new System.NotImplementedException();
        }

        public void CostBox()
        {
            throw new System.NotImplementedException();
        }
    }
}
