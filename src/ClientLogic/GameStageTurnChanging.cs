using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class GameStageTurnChanging : GameStage
    {
        public GameStageTurnChanging(CellGrid cellGrid)
        {
            throw new System.NotImplementedException();
        }
    }
}
