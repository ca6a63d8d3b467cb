using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class UnitInfoTemplate : MonoBehaviour
    {
        public void SetUnit(Unit unit)
        {
            throw new System.NotImplementedException();
        }
    }
}
