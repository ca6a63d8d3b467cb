using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class MapCellContainer
    {
        public MapCellContainer(List<Cell> cells)
        {
            throw new System.NotImplementedException();
        }
    }
}
