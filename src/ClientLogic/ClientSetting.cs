using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace ClientLogic
{
    public class ClientSetting
    {
        public PlayMode PlayMode { get; set; }

        public bool DisplayMusic { get; set; }

        public bool DisplaySound { get; set; }

        public bool MusicSettingChange { get; set; }

        public bool ShowTutorial { get; set; }

        public int attackCheck { get; set; }

        public int showShipHp { get; set; }

        public int showShipName { get; set; }

        public int showShipType { get; set; }

        public bool UseModel()
        {
            throw new System.NotImplementedException();
        }

        public bool IsDoubleConfirm()
        {
            throw new System.NotImplementedException();
        }

        public void ChangeAttackCheck(bool value)
        {
            throw new System.NotImplementedException();
        }

        public void ChangeMoveModel(bool value)
        {
            throw new System.NotImplementedException();
        }

        public void ChangeUseModel(bool value)
        {
            throw new System.NotImplementedException();
        }

        public void ChangeShowShipHp(bool value)
        {
            throw new System.NotImplementedException();
        }

        public void ChangeShowShipName(bool value)
        {
            throw new System.NotImplementedException();
        }

        public void ChangeShowTypeName(bool value)
        {
            throw new System.NotImplementedException();
        }
    }
}
