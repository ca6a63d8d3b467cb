/*
 * Runs a turn-based battle on a hex grid as a Unity component. Start builds the commanders, the
 * cells, a neighbour cost table and per-terrain cell lists, then spawns units, hooks up their
 * events and starts the first turn. Cell and unit input is passed to whichever GameStage object is
 * current. When a unit is destroyed or retreats it leaves Units, and the battle ends once the
 * remaining units all belong to one camp. EndTurn moves CurrentPlayerNumber to the next camp that
 * still has units. EndGame stops every commander, records the result on the player, raises
 * GameEnded and opens the end screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace ClientLogic
{
    public class CellGrid : MonoBehaviour
	{
        #region 格子相关

        public HexagonalHexGridGenerator hexagonalHexGridGenerator;

        /// <summary>
        /// Backing field for GameStage. It stays null until the first assignment, so the setter
        /// skips OnStateExit that first time.
        /// </summary>
        private GameStage gameStage;

        public CombatEventDispatcher EventDispatcher;

        /// <summary>
        /// Read once in Start. This happens before ShowGuide can switch the client setting to
        /// Manual, so the field keeps the mode that was set when the battle began.
        /// </summary>
        public PlayMode ThisRoundMode;

        public MapCellContainer MapCellContainer;

        public GameStage GameStage
        {
            private get { return gameStage; }
            // The old stage is exited before the new one is entered. OnStateEnter is called on the
            // new value with no check, so a non-null stage is required.
            set
            {
                if (gameStage != null)
                {
                    // 如果当前阶段不为空则首先退出阶段
                    gameStage.OnStateExit();
                }
                gameStage = value;
                gameStage.OnStateEnter();
            }
        }

        public List<Commander> Commanders { get; private set; }

        public List<Cell> Cells { get; private set; }

        /// <summary>
        /// Filled in Start from each BattleHexagon's GroundType. Water holds both deep and shallow
        /// cells. A cell that is not a BattleHexagon, or has some other ground type, appears in no
        /// list.
        /// </summary>
        public Dictionary<Common.MoveType,List<Cell>> moveTypeCells { get; private set; }

        private List<Unit> allUnits;

        /// <summary>
        /// 混战中出现的所有角色,需要显示角色信息时应该使用这个变量
        /// </summary>
        public List<Unit> AllUnits
        {
            get { return allUnits; }
            // RefreshGameRole runs only when the list is assigned. Summon adds to the existing
            // list, so it does not trigger a refresh.
            private set
            {
                allUnits = value;
                Singleton<GameRoleManager>.getInstance().RefreshGameRole();
            }
        }

        /// <summary>
        /// 此列表为实时更新,每当有角色被消灭时,应该从列表中移除相关单位
        /// </summary>
        public List<Unit> Units { get; private set; }

        /// <summary>
        /// Set to true whenever Units gains or loses a unit. This class never resets it.
        /// </summary>
        public bool UnitsChange;

        /// <summary>
        /// Holds destroyed units only. Retreated units are removed from Units but are not added
        /// here.
        /// </summary>
        public List<Unit> DestoryUnits { get; private set; }

        public float MapWith { get; set; }

        public float MapHeight { get; set; }

        /// <summary>
        /// Maps each cell to the MovementCost of entering each neighbour. For example, if cell A
        /// has neighbours B (cost 1) and C (cost 3), then cellCostDic[A] is {B:1, C:3}. The table
        /// is built once in Start.
        /// </summary>
        public Dictionary<Cell, Dictionary<Cell, int>> cellCostDic = new Dictionary<Cell, Dictionary<Cell, int>>();
        #endregion
        #region 宝箱相关

        private int boxNum;
        public int BoxNum
        {
            get { return boxNum; }
            // Each assignment raises BoxNumChange, even when the value is unchanged. CollectAllBox
            // therefore raises it once for every cell that holds boxes.
            set
            {
                boxNum = value;
                SafeInvokeExt.SafeInvoke(BoxNumChange);
            }
        }

        public event Action BoxNumChange;

        #endregion
        #region 回合相关

        private int roundNum;
        public int RoundNum
        {
            get { return roundNum; }
            // Each assignment raises RoundNumChange. StartGame and EndTurn pass the backing field
            // straight to the dispatcher.
            set
            {
                roundNum = value;
                SafeInvokeExt.SafeInvoke(RoundNumChange);
            }
        }

        public event Action RoundNumChange;

        #endregion

        /// <summary>
        /// Taken from the main player in Start. It is then used for the unit generator, the music
        /// lookup, the mission callbacks and GameEndEventArgs.
        /// </summary>
        public int MapId;

        private CustomUnitGenerator unitGenerator;

        private AudioSource bgmAudioSource;

        private void Start()
        {
            // Registers this battle as GameRoleManager's current combat before units exist, so
            // later role refreshes can reach it.
            MapId = Global.MainMeManager.MainPlayer.GetMapID();
            Singleton<GameRoleManager>.getInstance().CurCombat = this;
            // 获得战斗模式
            ThisRoundMode = Singleton<DataManager>.getInstance().ClientSetting.PlayMode;
            // Both are assigned through their properties so that any listeners already attached
            // receive the initial values.
            BoxNum = 0;
            RoundNum = 1;
            // The dispatcher is created before any unit spawns, because OnUnitDestroyed calls into
            // it.
            EventDispatcher = new CombatEventDispatcher(this);
			DestoryUnits = new List<Unit>();

            GuiManager.Instance.cellGrid = this;

            // 创建指挥官
            Commanders = new List<Commander>();
            HumanCommander humanCommander = new HumanCommander();
            NaiveAiCommander naiveAiCommander = new NaiveAiCommander(1);
            Commanders.Add(humanCommander);
            Commanders.Add(naiveAiCommander);

            // The first turn goes to the lowest commander number.
            CurrentPlayerNumber = Commanders.Min(p => p.CommanderNumber);

            // 生成单元格地图
            Cells = this.hexagonalHexGridGenerator.GenerateGrid();
            MapCellContainer = new MapCellContainer (Cells);
            // 注册单元格事件
            foreach (var cell in Cells)
            {
                // Cell events are routed to the current GameStage through the handlers below.
                cell.CellClicked += OnCellClicked;
                cell.CellHighlighted += OnCellHighlighted;
                cell.CellDehighlighted += OnCellDehighlighted;
            }

            moveTypeCells = new Dictionary<MoveType, List<Cell>>()
            {
                { MoveType.Land, new List<Cell>() }
                ,{ MoveType.DeepWater, new List<Cell>() }
                ,{ MoveType.ShallowWater, new List<Cell>() }
                ,{ MoveType.Water, new List<Cell>() }
            };
            foreach (var cell in Cells)
            {
                // Neighbours are searched within the full cell list, so edge cells end up with
                // fewer cost entries.
                List<Cell> neighList = cell.GetNeighbours(Cells);
                cellCostDic[cell] = new Dictionary<Cell, int>();
                foreach (var neigh in neighList)
                {
                    cellCostDic[cell][neigh] = neigh.MovementCost;
                }

                if (cell is BattleHexagon hex)
                {
                    if(hex.GroundType == GroundType.DeepWater)
                    {
                        moveTypeCells[MoveType.DeepWater].Add(cell);
                        moveTypeCells[MoveType.Water].Add(cell);
                    }
                    else if(hex.GroundType == GroundType.ShallowWater)
                    {
                        moveTypeCells[MoveType.ShallowWater].Add(cell);
                        moveTypeCells[MoveType.Water].Add(cell);
                    }
                    else if(hex.GroundType == GroundType.Land)
                    {
                        moveTypeCells[MoveType.Land].Add(cell);
                    }
                    
                }
            }

            // 生成单位
            this.unitGenerator = GetComponent<CustomUnitGenerator>();
            // Without a CustomUnitGenerator on the same GameObject, the battle starts with an
            // empty Units list.
            if (unitGenerator != null)
            {
                unitGenerator.MapId = MapId;
                Units = this.unitGenerator.SpawnUnits(Cells);
                // 注册单位事件
                foreach (var unit in Units)
                {
                    unit.UnitClicked += OnUnitClicked;
                    unit.UnitDestroyed += OnUnitDestroyed;
                    unit.UnitRetreated += OnUnitRetreated;
                }
            }
            else
            {
                Units = new List<Unit>();
            }
            // AllUnits is a separate copy, so units removed from Units stay in AllUnits. EndGame
            // relies on this to clear CombatUnit on every role.
            AllUnits = new List<Unit>(Units);// 此同步变量赋值务必先draw后开始游戏
            bgmAudioSource = gameObject.GetComponent<AudioSource>();
            if(bgmAudioSource)
            {
                Common.BattleStageTemplate battleStage = Common.BattleStageD.Instance.GetBattleStageTemplate(MapId);
                // The clip is loaded from Resources under "sound/" plus the stage's bgm name. It
                // plays only when the DisplayMusic setting is on.
                bgmAudioSource.clip = (AudioClip)Resources.Load("sound/" + battleStage.bgm, typeof(AudioClip));
                if (Singleton<DataManager>.getInstance().ClientSetting.DisplayMusic)
                {
                    bgmAudioSource.Play();
                }
                
            }
            // The turn must begin before the guides run, so dialogs appear over a live battle.
            StartGame();

            ShowGuide();
        }

        private void OnCellDehighlighted(object sender, EventArgs e)
        {
            GameStage.OnCellDeselected(sender as Cell);
        }

        private void OnCellHighlighted(object sender, EventArgs e)
        {
            GameStage.OnCellSelected(sender as Cell);
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            // Clicks are ignored while the main player cannot act through the UI. Hover events are
            // not gated this way.
            if (!Global.MainMeManager.MainPlayer.CanMoveByUI())
            {
                return;
            }
            GameStage.OnCellClicked(sender as Cell);
            CombatGui.HideUnitInfo();
        }

        // 状态信息
        public int NumberOfPlayers
        {
            // Counts every commander, including those added by Summon. EndTurn cycles numbers over
            // this count.
            get { return Commanders.Count; }
        }

        public Commander CurrentCommander
        {
            // Returns null when no commander has the current number.
            get { return Commanders.Find(p => p.CommanderNumber.Equals(CurrentPlayerNumber)); }
        }

        public int CurrentPlayerNumber { get; private set; }

		// 显示角色信息
        private void OnUnitClicked(object sender, EventArgs e)
		{
			if (!Global.MainMeManager.MainPlayer.CanMoveByUI())
			{
				return;
			}
            // The stage gets the click first and may change itself. The check below reads the
            // stage that results, and skips the info panel while a skill is being cast.
            GameStage.OnUnitClicked(sender as Unit);

            if (GameStage is GameStageCastSkill)
            {
                return;
            }

            CombatGui.SetUnitInfo(sender as Unit);

		}

        // 发生战斗时执行的函数
		private void OnUnitDestroyed (object sender, AttackEventArgs e)
		{
            // 在Dispatcher中触发被击杀事件
            EventDispatcher.OnUnitDestory(e);
            // The dispatcher has already been told of the kill while the unit is still in Units.
            // Camp 1 counts as the enemy here: its death drops a box on its cell and awards
            // experience.
            var unit = sender as Unit;
            //敌方角色死亡
            if (unit.CommanderNumber == 1)
            {
                unit.Cell.AddBox();
                // 为攻击者加经验
                if (e.Attacker != null)
                {
                    e.Attacker.AddExp(unit.Role.DestoryExp);
                }
                else
                {
                    List<Unit> humanUnits = Units.FindAll(u => u.CommanderNumber == 0).ToList();
                    // When there is no attacker, the experience is split evenly among the camp-0
                    // units, rounding down. For example, 10 experience over 3 units gives 3 each,
                    // and the remainder is lost.
                    int exp = (int) Math.Floor(unit.Role.DestoryExp / (float)humanUnits.Count);
                    foreach (Unit u in humanUnits)
                    {
                        u.AddExp(exp);
                    }
                }
            }
            // The unit is removed before CheckGameEnd runs, so the check sees the camps that are
            // still alive.
            Units.Remove(unit);
            UnitsChange = true;
            DestoryUnits.Add(unit);
            CheckGameEnd();
        }

        private void OnUnitRetreated(object sender, EventArgs e)
        {
            // A retreat removes the unit without a box drop, experience or an entry in
            // DestoryUnits.
            var unit = sender as Unit;
            Units.Remove(unit);
            UnitsChange = true;
            CheckGameEnd();
        }

        private void CheckGameEnd()
        {
            // Exactly one surviving camp ends the game, and the player wins if that camp is 0. If
            // no units remain, the game does not end here.
            List<int> commanders = Units.Select(u => u.CommanderNumber).Distinct().ToList();
            if (commanders.Count == 1)
            {
                // 游戏结束
                EndGame(commanders.Contains(0),"战败");
            }
        }

        /// <summary>
        /// 游戏开始
        /// </summary>
        public void StartGame()
        {
            var player = Global.MainMeManager.Player;
            // The player is flagged as in combat before GameStarted fires. Only units of the
            // starting camp receive OnTurnStart.
            player.InCombat = true;

            if (GameStarted != null)
                GameStarted(this, new EventArgs());

            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber))
                .ForEach(u => u.OnTurnStart());

            EventDispatcher.OnRoundBegin(roundNum, CurrentPlayerNumber);

            CurrentCommander.Play(this);
			
            // The mission-begin hook runs only for Battle and Ectype rooms.
            if (player.MyRoomType == RoomType.Battle || player.MyRoomType == RoomType.Ectype)
            {
                player.OnMissionBattleBegin(MapId);
            }
        }

        public event EventHandler GameStarted;

        /// <summary>
        /// 游戏结束，展示胜利或失败界面
        /// </summary>
        /// <param name="PlayerWin">玩家是否胜利</param>
        /// <param name="failedCause">失败原因</param>
        public void EndGame(bool PlayerWin = false, string failedCause = "战败")
        {
            // The dispatcher's pre-end hook runs first. The commanders are then stopped, so no
            // further turns are played.
            EventDispatcher.TriggerBeforeGameEnd();
            foreach (var commander in Commanders)
            {
                commander.Stop();
            }

            Global.MainMeManager.Player.InCombat = false;
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (PlayerWin)
            {
                if (player.MyRoomType == RoomType.Battle)
                {
                    player.AddCompletedEvent(MapId);
                    var teamType = player.myTeamType;
                    // Main or All teams report the main event id. Any other team type reports the
                    // escort event id.
                    var eventId = teamType == TeamType.Main || teamType == TeamType.All ? player.MyEventId : player.MyEscortEventId;
                    var template = Common.EventD.Instance.GetEventTemplate(eventId);
                    // 更新已完成章节
                    if (template.MyType == Common.EventType.EventEnd)
                    {
                        SystemNotify.ShowNotify("你已完成本章节", 3f);
                        int mainChapter = player.MainChapter;
                        int subChapter = player.SubChapter;
                        // Progress only moves forward. With completed chapter 2-5: finishing 2-7
                        // sets the sub-chapter to 7, finishing 3-1 sets both to 3 and 1, and
                        // finishing 1-9 changes nothing. MyNewChapter is set in every case.
                        if (player.MyCompletedMainChapter < mainChapter)
                        {
                            player.MyCompletedMainChapter = mainChapter;
                            player.MyCompletedSubChapter = subChapter;
                        }
                        else if (player.MyCompletedMainChapter == mainChapter && player.MyCompletedSubChapter < subChapter)
                        {
                            player.MyCompletedSubChapter = subChapter;
                        }
                        player.MyNewChapter = true;
                    }
                }
                player.OnMissionBattleCompleted(MapId);
                //统一结算玩家收集宝箱
                CollectAllBox();
            }
            // 玩家战败
            else
            {
                // 战败只有主线有可能
                if (player.MyRoomType == RoomType.Battle)
                {
                    var teamType = player.myTeamType;
                    var eventId = teamType == TeamType.Main || teamType == TeamType.All ? player.MyEventId : player.MyEscortEventId;
                    player.OnMissionEventFailed(eventId, failedCause);
                    player.OnMissionBattleFailed(MapId, failedCause);
                }
                else if(player.MyRoomType == RoomType.Ectype)
                {
                    player.OnMissionBattleFailed(MapId, failedCause);
                }
            }

            GameEndEventArgs e = new GameEndEventArgs(MapId, PlayerWin, BoxNum);
			
            if (GameEnded != null)
                GameEnded(this, e);

			// Covers destroyed, retreated and summoned units alike, because AllUnits keeps all of
			// them.
			foreach (Unit u in AllUnits)
			{
                u.Role.CombatUnit = null;
			}

            // 关闭可能存在的战斗提示框
            GuiManager.Instance.Close(MessageBoxS.GuiName);

            // The end screen is given the same arguments that GameEnded listeners received.
            CombatEndGui gui = (CombatEndGui)GuiManager.Instance.Open(CombatEndGui.GuiName);
            gui.SetGameInfo(e);
        }

        public event EventHandler GameEnded;

        public void EndTurn(int commander)
        {
            // The turn does not pass if no units remain, if one camp has already won, or if the
            // caller is not the current commander.
            if (Units.Count == 0)
            {
                return;
            }
            if (Units.Select(u => u.CommanderNumber).Distinct().Count() == 1)
            {
                // 已经有人获胜,无法继续进行回合跳转
                return;
            }
            if (commander != CurrentPlayerNumber)
                return;

            // Switching to the turn-changing stage exits whatever stage was active before the
            // turn's units end.
            GameStage = new GameStageTurnChanging(this);
			
            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnEnd());

            // Numbers cycle from 0 to NumberOfPlayers-1. With two commanders the order is 0, 1, 0.
            // A commander numbered outside that range is never reached.
            CurrentPlayerNumber = (CurrentPlayerNumber + 1) % NumberOfPlayers;
            //跳过已经输掉的对手
            while (Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).Count == 0)
            {
                CurrentPlayerNumber = (CurrentPlayerNumber + 1) % NumberOfPlayers;
            }

            // Wrapping back to camp 0 starts a new round. For example, if camp 1 ends round 1,
            // play returns to 0 and RoundNum becomes 2.
            if (CurrentPlayerNumber == 0)  // Starting a new round
                RoundNum++;
            if (TurnEnded != null)
                TurnEnded(this, new EventArgs());

            Units.FindAll(u => u.CommanderNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnStart());
            
            // The dispatcher receives the round number after any increment above.
            EventDispatcher.OnRoundBegin(roundNum, CurrentPlayerNumber);
            // 战斗引导
            if (CurrentPlayerNumber == 0)
            {
                // Tutorial hints are shown only at the start of the player's turn.
                ShowOperaGuide();
            }

            CurrentCommander.Play(this);
        }

        public event EventHandler TurnEnded;

        /// <summary>
        /// 在格子(x,y)上召唤军团
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="unitId"></param>
        public void Summon(int camp, int x, int y, int unitId, int course = 0)
        {
            // If no cell exists at (x, y), nothing is summoned.
            Cell cell = Cell.FindCell(Cells, x, y);
            if (cell == null)
            {
                return;
            }

            // 如果没有此阵营,则创建此阵营
            bool find = false;
            foreach (Commander commander in Commanders)
            {
                if (commander.CommanderNumber == camp)
                {
                    find = true;
                    break;
                }
            }
            // An unknown camp gets a new AI commander, which raises NumberOfPlayers and so changes
            // the turn cycle.
            if (!find)
            {
                Commanders.Add(new NaiveAiCommander(camp));
            }

            // 创建单位
            Unit unit = this.unitGenerator.CreateNewUnits(cell, camp, unitId);
            if (unit != null)
            {
                if (Singleton<DataManager>.getInstance().ClientSetting.UseModel())
                {
                    // When models are enabled, the unit is rotated about the z axis by course
                    // degrees.
                    unit.transform.eulerAngles = new Vector3(0, 0, course);
                }

                // The unit is added to both lists and wired to the same handlers as spawned units,
                // so its death or retreat is tracked in the same way.
                Units.Add(unit);
                UnitsChange = true;
				AllUnits.Add(unit);

                unit.UnitClicked += OnUnitClicked;
                unit.UnitDestroyed += OnUnitDestroyed;
                unit.UnitRetreated += OnUnitRetreated;
            }
        }

        /// <summary>
        /// Adds every cell's boxes to BoxNum and then empties that cell. Calling it again adds
        /// nothing new.
        /// </summary>
        public void CollectAllBox()
        {
            if (Cells == null)
            {
                return;
            }
            foreach (var cell in Cells)
            {
                int num = cell.GetBoxNum();
                if (num > 0)
                {
                    BoxNum += num;
                    cell.CostBox();
                }
            }

        }

        private void Update()
        {
            // The change flag is polled every frame and cleared before music is applied, so each
            // settings change is handled once.
            if (Singleton<DataManager>.getInstance().ClientSetting.MusicSettingChange == true)
            {
                Singleton<DataManager>.getInstance().ClientSetting.MusicSettingChange = false;

                if (bgmAudioSource != null)
                {
                    if (Singleton<DataManager>.getInstance().ClientSetting.DisplayMusic)
                    {
                        bgmAudioSource.Play();
                    }
                    else
                    {
                        bgmAudioSource.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// In a tutorial room, the guide forces Manual mode and turns the attack check off before
        /// showing its dialog. In a story room, a successful TryGuide returns early and skips the
        /// support guide.
        /// </summary>
        void ShowGuide()
        {
			// 战斗操作引导
			if (Global.MainMeManager.MainPlayer.MyRoomType == RoomType.Tutorial 
				&& Guide.CanShowGuide("OperateGuide04"))
			{
				// 攻击按钮开启时玩家是自动攻击模式
				Singleton<DataManager>.getInstance().ClientSetting.PlayMode = PlayMode.Manual;
                Singleton<DataManager>.getInstance().ClientSetting.ChangeAttackCheck(false);
				NotifyDialogManager.ShowDialog(100120, true);
			}

			// 辅助英雄攻略
			if (Global.MainMeManager.MainPlayer.MyRoomType == RoomType.Story)
			{
                if(Common.GuideD.Instance.TryGuide("MaintainGuide12"))
                {
                    return;
                }
                if (Singleton<GameRoleManager>.getInstance().HasSupport())
                {
                    Singleton<CoroutineService>.getInstance().Start(SupportGuide());
                }
            }
        }

		System.Collections.IEnumerator SupportGuide()
		{
			// Waits 30 milliseconds before checking whether the support guide may be shown.
			yield return new WaitForMilliseconds (30);

			if (Guide.CanShowGuide ("SupportGuide01")) {
				NotifyDialogManager.ShowDialog (100175, true);
			}
		}

        void ShowOperaGuide()
        {
            if (Global.MainMeManager.MainPlayer.MyRoomType != RoomType.Tutorial)
            {
                return;
            }

            // Only round 2 of a tutorial shows this hint. EndTurn calls this method only on camp
            // 0's turn.
            if (RoundNum != 2)
            {
                return;
            }

            if(Guide.CanShowGuide("OperateGuide11"))
            {
                NotifyDialogManager.ShowDialog(100130, true);
            }
        }
    }

	/// <summary>
	/// Carries the map, the result and the collected box total to GameEnded listeners and to the
	/// end screen.
	/// </summary>
	public class GameEndEventArgs : EventArgs
	{
        public int MapId;

		public bool IsWin;

        public int BoxNum;

        public GameEndEventArgs(int mapId, bool isWin, int boxNum)
		{
            MapId = mapId;
            IsWin = isWin;
            BoxNum = boxNum;
		}
	}
}
