using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class GameStage
    {
        public void OnStateEnter()
        {
            throw new System.NotImplementedException();
        }

        public void OnStateExit()
        {
            throw new System.NotImplementedException();
        }

        public void OnCellSelected(Cell cell)
        {
            throw new System.NotImplementedException();
        }

        public void OnCellDeselected(Cell cell)
        {
            throw new System.NotImplementedException();
        }

        public void OnCellClicked(Cell cell)
        {
            throw new System.NotImplementedException();
        }

        public void OnUnitClicked(Unit unit)
        {
            throw new System.NotImplementedException();
        }
    }
}
