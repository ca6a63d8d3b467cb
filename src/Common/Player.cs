using System;
using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

namespace Common
{
    public class Player
    {
        public event Action OnItemUpdated;

        public event Action OnRoleUpdated;

        public bool InCombat { get; set; }

        public RoomType MyRoomType { get; set; }

        public TeamType myTeamType { get; set; }

        public int MyEventId { get; set; }

        public int MyEscortEventId { get; set; }

        public int MainChapter { get; set; }

        public int SubChapter { get; set; }

        public int MyCompletedMainChapter { get; set; }

        public int MyCompletedSubChapter { get; set; }

        public bool MyNewChapter { get; set; }

        public bool MyCompletedWenjuan { get; set; }

        public bool IsChapterRole { get; set; }

        public bool IsShopRole { get; set; }

        public CombatUIType combatUIType { get; set; }

        public int MyMainToHomeCost { get; set; }

        public int MyEscortToHomeCost { get; set; }

        public List<int> completedEvents { get; set; }

        public List<Role> myRoles { get; set; }

        public List<Role> myGuardRoles { get; set; }

        public List<Role> myBackupRoles { get; set; }

        public Dictionary<int, long> myRouteTime { get; set; }

        public int GetMapID()
        {
            throw new System.NotImplementedException();
        }

        public bool CanMoveByUI()
        {
            throw new System.NotImplementedException();
        }

        public void OnMissionBattleBeging(int mapId)
        {
            throw new System.NotImplementedException();
        }

        public void OnMissionBattleCompleted(int mapId)
        {
            throw new System.NotImplementedException();
        }

        public void OnMissionBattleFailed(int mapId, string failedCause)
        {
            throw new System.NotImplementedException();
        }

        public void OnMissionEventFailed(int eventId, string failedCause)
        {
            throw new System.NotImplementedException();
        }

        public void AddCompletedEvent(int mapId)
        {
            throw new System.NotImplementedException();
        }

        public void ClearCombatFlag()
        {
            throw new System.NotImplementedException();
        }

        public void ClearCompletedEvent()
        {
            throw new System.NotImplementedException();
        }

        public void ResetChapter()
        {
            throw new System.NotImplementedException();
        }

        public string GetPropertyAmountDesc(int propertyId)
        {
            throw new System.NotImplementedException();
        }

        public int GetPropertyAmount(int propertyId)
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetSignTutorial()
        {
            throw new System.NotImplementedException();
        }

        public bool HasNewRoleInfo()
        {
            throw new System.NotImplementedException();
        }

        public bool HasNewRoleMainInfo()
        {
            throw new System.NotImplementedException();
        }

        public bool HasNewRoleGuardInfo()
        {
            throw new System.NotImplementedException();
        }

        public bool HasNewRoleTransfer()
        {
            throw new System.NotImplementedException();
        }

        public bool HasNewShopRole()
        {
            throw new System.NotImplementedException();
        }

        public bool CanGuideRepair()
        {
            throw new System.NotImplementedException();
        }

        public bool CanEquipGuide()
        {
            throw new System.NotImplementedException();
        }

        public bool isCompletedGroupGuide(string group)
        {
            throw new System.NotImplementedException();
        }

        public bool isIsCompletedTempGuide(string guide)
        {
            throw new System.NotImplementedException();
        }

        public void addCompletedTempGuide(string guide)
        {
            throw new System.NotImplementedException();
        }

        public void BonusToBaggage(BonusD.BonusData bonus, ItemGainSource source)
        {
            throw new System.NotImplementedException();
        }

        public void CostItem(TacticalEquipType type, int amount, ItemCostSource source)
        {
            throw new System.NotImplementedException();
        }

        public bool IsInHome(RoleActiveType type)
        {
            throw new System.NotImplementedException();
        }

        public bool RoleActive(Role role, RoleActiveType type)
        {
            throw new System.NotImplementedException();
        }

        public void TransferRole(Role role)
        {
            throw new System.NotImplementedException();
        }

        public void RecycleEquip(Equip equip, int amount)
        {
            throw new System.NotImplementedException();
        }

        public List<Equip> GetEquipListByType(int equipType)
        {
            throw new System.NotImplementedException();
        }

        public void DoEquip(Role role, Equip equip, int index)
        {
            throw new System.NotImplementedException();
        }

        public void UnEquip(Role role, int index)
        {
            throw new System.NotImplementedException();
        }

        public bool CanBuyProperty(int classId)
        {
            throw new System.NotImplementedException();
        }

        public void BuyProperty(int classId)
        {
            throw new System.NotImplementedException();
        }

        public bool CanBuyRole(int classId)
        {
            throw new System.NotImplementedException();
        }

        public void BuyRole(int classId)
        {
            throw new System.NotImplementedException();
        }

        public List<int> GetCanBuyRoleList()
        {
            throw new System.NotImplementedException();
        }

        public int GetRouteRoleCountById(int routeId, int id)
        {
            throw new System.NotImplementedException();
        }
    }
}
