using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class CustomUnitGenerator : MonoBehaviour
    {
        public int MapId { get; set; }

        public List<Unit> SpawnUnits(List<Cell> cells)
        {
            throw new System.NotImplementedException();
        }

        public Unit CreatNewUnits(Cell cell, int camp, int unitId)
        {
            throw new System.NotImplementedException();
        }
    }
}
