using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class HexagonalHexGridGenerator : ICellGridGenerator
    {
        public override List<Cell> GenerateGrid()
        {
            throw new System.NotImplementedException();
        }
    }
}
