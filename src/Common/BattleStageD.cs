using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class BattleStageD
    {
        public static BattleStageD Instance = new BattleStageD();

        public BattleStageTemplate GetBattleStageTemplate(int mapId)
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetSupportRole(int mapId)
        {
            throw new System.NotImplementedException();
        }
    }
}
