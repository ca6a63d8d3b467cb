using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// The player's state: resources, equipment, fleets, chapters, voyages and guides.
    /// OnItemUpdated fires on every change of amounts, OnRoleUpdated on every change of ships.
    /// </summary>
    public class Player
    {
        // Ships a fleet holds at most.
        public const int MaxFleetCount = 6;

        // A voyage earns for 12 hours at most.
        public const int MaxRouteSeconds = 12 * 3600;

        public event Action OnItemUpdated;

        public event Action OnRoleUpdated;

        public bool InCombat { get; set; }

        public RoomType MyRoomType { get; set; }

        // The fleet that fights the next battle.
        public TeamType myTeamType { get; set; }

        public int MyEventId { get; set; }

        public int MyEscortEventId { get; set; }

        public int MyMapId { get; set; }

        public int MainChapter { get; set; } = 1;

        public int SubChapter { get; set; } = 1;

        public int MyCompletedMainChapter { get; set; }

        public int MyCompletedSubChapter { get; set; }

        public bool MyNewChapter { get; set; }

        public bool MyCompletedWenjuan { get; set; }

        public bool IsChapterRole { get; set; }

        public bool IsShopRole { get; set; }

        public CombatUIType combatUIType { get; set; }

        // Per-ship fuel factor of a move while the fleet is away: the current main chapter.
        public int MyMainToHomeCost { get { return MainChapter; } }

        public int MyEscortToHomeCost { get { return MainChapter; } }

        public Dictionary<int, int> myItems { get; set; } = new Dictionary<int, int>();

        // Unfitted equipment, keyed by class id.
        // Saved apart by MyGameSaveD.
        [JsonIgnore]
        public Dictionary<int, Equip> myEquips { get; set; } = new Dictionary<int, Equip>();

        public List<int> completedEvents { get; set; } = new List<int>();

        // Every map the player has won.
        public HashSet<int> myWonMaps { get; set; } = new HashSet<int>();

        public HashSet<int> myCombatFlags { get; set; } = new HashSet<int>();

        // Saved apart by MyGameSaveD.
        [JsonIgnore]
        public List<Role> myRoles { get; set; } = new List<Role>();

        // Saved apart by MyGameSaveD.
        [JsonIgnore]
        public List<Role> myGuardRoles { get; set; } = new List<Role>();

        // Saved apart by MyGameSaveD.
        [JsonIgnore]
        public List<Role> myBackupRoles { get; set; } = new List<Role>();

        // Route id to its start time in DateTime ticks.
        public Dictionary<int, long> myRouteTime { get; set; } = new Dictionary<int, long>();

        // Saved apart by MyGameSaveD.
        [JsonIgnore]
        public Dictionary<int, List<Role>> myRouteRoles { get; set; } = new Dictionary<int, List<Role>>();

        public HashSet<string> myCompletedGroupGuides { get; set; } = new HashSet<string>();

        public HashSet<string> myCompletedTempGuides { get; set; } = new HashSet<string>();

        public int GetMapID()
        {
            return MyMapId;
        }

        /// <summary>
        /// The battle map takes clicks unless a dialog that blocks them is showing.
        /// </summary>
        public bool CanMoveByUI()
        {
            NotifyDialogManager dialog = GuiManager.Instance.GetGui(NotifyDialogManager.GuiName) as NotifyDialogManager;
            return dialog == null || !dialog.IsOpened || !dialog.IsDialogActive();
        }

        public void OnMissionBattleBegin(int mapId)
        {
            LogUtils.Info("battle begins: " + mapId);
        }

        public void OnMissionBattleCompleted(int mapId)
        {
            myWonMaps.Add(mapId);
            LogUtils.Info("battle won: " + mapId);
        }

        public void OnMissionBattleFailed(int mapId, string failedCause)
        {
            LogUtils.Info("battle lost: " + mapId + " " + failedCause);
        }

        public void OnMissionEventFailed(int eventId, string failedCause)
        {
            LogUtils.Info("event failed: " + eventId + " " + failedCause);
        }

        public void AddCompletedEvent(int mapId)
        {
            if (!completedEvents.Contains(mapId))
            {
                completedEvents.Add(mapId);
            }
        }

        public void ClearCombatFlag()
        {
            myCombatFlags.Clear();
        }

        public void ClearCompletedEvent()
        {
            completedEvents.Clear();
        }

        /// <summary>
        /// Starts the current chapter over: its events, flags and fleet positions are cleared.
        /// </summary>
        public void ResetChapter()
        {
            MyEventId = 0;
            MyEscortEventId = 0;
            ClearCombatFlag();
            ClearCompletedEvent();
        }

        /// <summary>
        /// The amount as shown: ten thousand and more in 万.
        /// </summary>
        public string GetPropertyAmountDesc(int propertyId)
        {
            int amount = GetPropertyAmount(propertyId);
            return amount < 10000 ? amount.ToString() : string.Format("{0:0.#}万", Math.Floor(amount / 1000.0) / 10);
        }

        /// <summary>
        /// An item's amount, or the pieces of an equipment owned, fitted ones included.
        /// </summary>
        public int GetPropertyAmount(int propertyId)
        {
            if (PropertyD.Instance.IsEquip(propertyId))
            {
                Equip equip;
                int fitted = AllRoles().SelectMany(r => r.myEquipMents.Values).Where(e => e.Equip.ClassId == propertyId).Sum(e => e.EquipNum);
                return fitted + (myEquips.TryGetValue(propertyId, out equip) ? equip.Amount : 0);
            }
            int amount;
            myItems.TryGetValue(propertyId, out amount);
            return amount;
        }

        /// <summary>
        /// The tutorials not won yet.
        /// </summary>
        public List<int> GetSignTutorial()
        {
            return RoomD.Instance.GetRoomsByType(RoomType.Tutorial).Select(r => r.MapId).Where(m => !myWonMaps.Contains(m)).ToList();
        }

        public bool HasNewRoleInfo()
        {
            return HasNewRoleMainInfo() || HasNewRoleGuardInfo();
        }

        /// <summary>
        /// True when a main-fleet ship has an empty slot that owned equipment fits.
        /// </summary>
        public bool HasNewRoleMainInfo()
        {
            return myRoles.Any(CanFillSlot);
        }

        public bool HasNewRoleGuardInfo()
        {
            return myGuardRoles.Any(CanFillSlot);
        }

        /// <summary>
        /// True when an owned ship meets its promotion's level and materials.
        /// </summary>
        public bool HasNewRoleTransfer()
        {
            foreach (Role role in AllRoles())
            {
                RoleTransferTemplate template = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
                if (template != null && role.Level >= template.NeedLevel
                    && template.NeedItem.All(need => GetPropertyAmount(need[0]) >= need[1]))
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasNewShopRole()
        {
            return GetCanBuyRoleList().Count > 0;
        }

        /// <summary>
        /// A fleet ship is damaged.
        /// </summary>
        public bool CanGuideRepair()
        {
            return myRoles.Concat(myGuardRoles).Any(r => r.Hp < r.MaxHp);
        }

        /// <summary>
        /// A fleet ship has a slot that owned equipment could fill.
        /// </summary>
        public bool CanEquipGuide()
        {
            return HasNewRoleInfo();
        }

        public bool isCompletedGroupGuide(string group)
        {
            return myCompletedGroupGuides.Contains(group);
        }

        public bool isCompletedTempGuide(string guide)
        {
            return myCompletedTempGuides.Contains(guide);
        }

        public void addCompletedTempGuide(string guide)
        {
            myCompletedTempGuides.Add(guide);
        }

        /// <summary>
        /// Items, equipment or ships of a bonus go into the baggage; a ship joins the reserve.
        /// </summary>
        public void BonusToBaggage(BonusD.BonusData bonus, ItemGainSource source)
        {
            if (bonus.type == BonusType.Role || bonus.type == BonusType.RType)
            {
                for (int i = 0; i < bonus.num; i++)
                {
                    AddRole(Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(bonus.id.ToString(), 1, 0)));
                }
                return;
            }
            AddProperty(bonus.id, bonus.num);
        }

        public void CostItem(TacticalEquipType type, int amount, ItemCostSource source)
        {
            AddProperty((int)type, -amount);
        }

        /// <summary>
        /// A fleet is away from home while it is on a chapter's event.
        /// </summary>
        public bool IsInHome(RoleActiveType type)
        {
            return (type == RoleActiveType.Main ? MyEventId : MyEscortEventId) == 0;
        }

        /// <summary>
        /// A ship of the fleet goes back to the reserve; any other ship joins the fleet, unless it
        /// is full.
        /// </summary>
        public bool RoleActive(Role role, RoleActiveType type)
        {
            List<Role> fleet = type == RoleActiveType.Main ? myRoles : myGuardRoles;
            if (fleet.Contains(role))
            {
                fleet.Remove(role);
                myBackupRoles.Add(role);
            }
            else
            {
                if (fleet.Count >= MaxFleetCount)
                {
                    return false;
                }
                myRoles.Remove(role);
                myGuardRoles.Remove(role);
                myBackupRoles.Remove(role);
                fleet.Add(role);
            }
            RoleUpdated();
            return true;
        }

        /// <summary>
        /// Spends the promotion's materials and turns the ship into its ToRole.
        /// </summary>
        public void TransferRole(Role role)
        {
            RoleTransferTemplate template = RoleTransferD.Instance.GetRoleTransferTemplate(role.Id);
            foreach (List<int> need in template.NeedItem)
            {
                AddProperty(need[0], -need[1]);
            }
            role.RoleTemplate = RoleDataD.Instance.GetRoleTemplate(template.ToRole);
            role.Hp = role.MaxHp;
            RoleUpdated();
        }

        /// <summary>
        /// Removes the pieces and adds their per-piece yields times the amount.
        /// </summary>
        public void RecycleEquip(Equip equip, int amount)
        {
            RecycleTemplate yields = RecycleD.Instance.GetRecycleTemplate(equip.ClassId);
            AddProperty(equip.ClassId, -amount);
            AddProperty(Property.OIL, yields.Item3 * amount);
            AddProperty(Property.BOMB, yields.Item4 * amount);
            AddProperty(Property.IRON, yields.Item5 * amount);
            AddProperty(Property.ALUMINUM, yields.Item6 * amount);
        }

        public List<Equip> GetEquipListByType(int equipType)
        {
            return myEquips.Values.Where(e => e.EquipTemplate.Etype == equipType && e.Amount > 0).ToList();
        }

        /// <summary>
        /// Fits the whole stack into the slot; what the slot held goes back to the baggage.
        /// </summary>
        public void DoEquip(Role role, Equip equip, int index)
        {
            myEquips.Remove(equip.ClassId);
            if (role.myEquipMents.ContainsKey(index))
            {
                UnEquip(role, index);
            }
            bool fullHp = role.Hp >= role.MaxHp;
            role.myEquipMents[index] = new EquipMent { Equip = equip };
            KeepHp(role, fullHp);
            role.EquipUpdated();
            ItemUpdated();
        }

        public void UnEquip(Role role, int index)
        {
            EquipMent equipMent;
            if (!role.myEquipMents.TryGetValue(index, out equipMent))
            {
                return;
            }
            bool fullHp = role.Hp >= role.MaxHp;
            role.myEquipMents.Remove(index);
            KeepHp(role, fullHp);
            AddProperty(equipMent.Equip.ClassId, equipMent.EquipNum);
            role.EquipUpdated();
        }

        /// <summary>
        /// A ship at full hit points stays so when its equipment changes; no ship has more than
        /// its MaxHp.
        /// </summary>
        private static void KeepHp(Role role, bool fullHp)
        {
            role.Hp = fullHp ? role.MaxHp : Math.Min(role.Hp, role.MaxHp);
        }

        public bool CanBuyProperty(int classId)
        {
            return GetPropertyAmount(Property.MONEY) >= PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(classId).Price;
        }

        public void BuyProperty(int classId)
        {
            AddProperty(Property.MONEY, -PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(classId).Price);
            AddProperty(classId, 1);
        }

        public bool CanBuyRole(int classId)
        {
            return GetPropertyAmount(Property.MONEY) >= RoleDataD.Instance.GetRoleTemplate(classId).Price;
        }

        /// <summary>
        /// The bought ship joins the reserve.
        /// </summary>
        public void BuyRole(int classId)
        {
            AddProperty(Property.MONEY, -RoleDataD.Instance.GetRoleTemplate(classId).Price);
            AddRole(Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(classId.ToString(), 1, 0)));
        }

        public List<int> GetCanBuyRoleList()
        {
            return RoleDataD.Instance.GetShopRoleByChapter(MainChapter);
        }

        /// <summary>
        /// The ships of this type on the route.
        /// </summary>
        public int GetRouteRoleCountById(int routeId, int id)
        {
            List<Role> roles;
            return myRouteRoles.TryGetValue(routeId, out roles) ? roles.Count(r => r.RoleTemplate.Rtype == id) : 0;
        }

        /// <summary>
        /// The ships leave the reserve for the route, and its clock starts.
        /// </summary>
        public void StartRoute(RouteTemplate route, List<Role> roles)
        {
            foreach (Role role in roles)
            {
                myBackupRoles.Remove(role);
            }
            myRouteRoles[route.RouteID] = roles;
            myRouteTime[route.RouteID] = DateTime.Now.Ticks;
            RoleUpdated();
        }

        /// <summary>
        /// What one Resource entry of a started route has earned: whole minutes, capped at 12
        /// hours, times the rate per minute times the route's ships of the entry's type.
        /// </summary>
        public int GetRouteEarning(RouteTemplate route, List<int> resource)
        {
            long startTime;
            if (!myRouteTime.TryGetValue(route.RouteID, out startTime))
            {
                return 0;
            }
            long seconds = Math.Min((DateTime.Now.Ticks - startTime) / TimeSpan.TicksPerSecond, MaxRouteSeconds);
            return (int)(seconds / 60) * resource[2] * GetRouteRoleCountById(route.RouteID, resource[0]);
        }

        /// <summary>
        /// The item a route resource gives: its icon id, less 1000 for the icons of sprite/normal.
        /// </summary>
        public static int GetRouteItemId(List<int> resource)
        {
            return resource[1] >= 1000 ? resource[1] - 1000 : resource[1];
        }

        /// <summary>
        /// Adds the earnings, stops the clock and brings the ships back to the reserve.
        /// </summary>
        public void FinishRoute(RouteTemplate route)
        {
            foreach (List<int> resource in route.Resource)
            {
                AddProperty(GetRouteItemId(resource), GetRouteEarning(route, resource));
            }
            myRouteTime.Remove(route.RouteID);
            List<Role> roles;
            if (myRouteRoles.TryGetValue(route.RouteID, out roles))
            {
                myBackupRoles.AddRange(roles);
                myRouteRoles.Remove(route.RouteID);
            }
            RoleUpdated();
        }

        /// <summary>
        /// Adds (or, negative, removes) an amount of an item or pieces of an equipment.
        /// </summary>
        public void AddProperty(int id, int amount)
        {
            EquipTemplate template = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(id);
            if (template != null)
            {
                Equip equip;
                if (!myEquips.TryGetValue(id, out equip))
                {
                    equip = new Equip(template, 0);
                    myEquips[id] = equip;
                }
                equip.Amount += amount;
                if (equip.Amount <= 0)
                {
                    myEquips.Remove(id);
                }
            }
            else
            {
                int owned;
                myItems.TryGetValue(id, out owned);
                myItems[id] = owned + amount;
            }
            ItemUpdated();
        }

        /// <summary>
        /// The ship joins the reserve.
        /// </summary>
        public void AddRole(Role role)
        {
            role.myPlayer = this;
            myBackupRoles.Add(role);
            RoleUpdated();
        }

        public IEnumerable<Role> AllRoles()
        {
            return myRoles.Concat(myGuardRoles).Concat(myBackupRoles).Concat(myRouteRoles.Values.SelectMany(r => r));
        }

        private bool CanFillSlot(Role role)
        {
            for (int slot = 0; slot < role.equipTypes.Count; slot++)
            {
                if (!role.myEquipMents.ContainsKey(slot) && GetEquipListByType(role.equipTypes[slot]).Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void ItemUpdated()
        {
            if (OnItemUpdated != null)
            {
                OnItemUpdated();
            }
        }

        private void RoleUpdated()
        {
            if (OnRoleUpdated != null)
            {
                OnRoleUpdated();
            }
        }
    }
}
