using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class BonusD
    {
        public static BonusD Instance = new BonusD();

        public BonusD.BonusData RandomBonus(string bonusName)
        {
            throw new System.NotImplementedException();
        }

        public class BonusData
        {
            public BonusType type { get; set; }

            public int id { get; set; }

            public int num { get; set; }
        }
    }
}
