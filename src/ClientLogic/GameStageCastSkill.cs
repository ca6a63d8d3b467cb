using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class GameStageCastSkill : GameStage
    {
        public GameStageCastSkill(CellGrid cellGrid, SupportRole role)
        {
            throw new System.NotImplementedException();
        }
    }
}
