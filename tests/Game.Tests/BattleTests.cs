/*
 * Drives whole battles through the game's own screens and checks what they show. Each test boots a
 * fresh game, then either clicks its way into a battle or sets the player's room, map and event
 * and shows the combat scene. It then clicks UI and grid paths on the GameHost and reads texts and
 * unit state back. Grid is looked up by path on every use, so it follows the grid a later scene
 * change rebuilds, and UnitOf picks units by id from that grid. Dismiss and SinkEnemies loop until
 * the dialog or the enemy side is gone, and Frame or Wait calls let the game run between steps.
 */
using System.Collections.Generic;
using System.Linq;
using ClientLogic;
using Common;
using Example;
using UnityEngine;
using Xunit;
using static Game.Tests.StartTests;

namespace Game.Tests
{
    public class BattleTests
    {
        /// <summary>
        /// Found by path on each access rather than kept, so after a new combat scene the getter
        /// returns the rebuilt grid; a missing path gives a null reference on GetComponent.
        /// </summary>
        static CellGrid Grid
        {
            get { return GameObject.Find("CombatField/CellGrid").GetComponent<CellGrid>(); }
        }

        /// <summary>
        /// Single throws unless exactly one unit in AllUnits has the id.
        /// </summary>
        static Unit UnitOf(int unitId)
        {
            return Grid.AllUnits.Single(u => u.UnitId == unitId);
        }

        static Player player
        {
            get { return Global.MainMeManager.MainPlayer; }
        }

        /// <summary>
        /// The room type, map and event are set on the player before the combat scene is shown, and
        /// one Frame runs so the scene is up when the caller looks for the grid; eventId stays 0
        /// when none is given.
        /// </summary>
        static GameHost StartBattle(int mapId, RoomType roomType, int eventId = 0)
        {
            GameHost host = BootFresh();
            player.MyRoomType = roomType;
            player.MyMapId = mapId;
            player.MyEventId = eventId;
            SceneService.Instance.ShowCombatScene();
            host.Frame();
            return host;
        }

        /// <summary>
        /// Clicks through the dialog that blocks the map, if one shows.
        /// </summary>
        static void Dismiss(GameHost host)
        {
            const string Dialog = "UI/StoryDialog/NotifyDialogNormalList/Dialog";
            // Find runs again on every pass, so the loop goes on while dialogs keep appearing;
            // each pass clicks the first choice when the dialog has one and the dialog itself
            // otherwise.
            while (GameObject.Find(Dialog) != null)
            {
                host.Click(GameObject.Find(Dialog + "/myButtonList/Choice0") != null ? Dialog + "/myButtonList/Choice0" : Dialog);
            }
        }

        /// <summary>
        /// Sinks the enemies, those that scripts bring in too, until the battle ends.
        /// </summary>
        static void SinkEnemies(GameHost host)
        {
            // The condition is checked again after each sinking, so side-1 units that join while
            // the loop runs are sunk as well, each time with unit 1 named as the attacker.
            while (Grid.Units.Any(u => u.CommanderNumber == 1))
            {
                Grid.Units.First(u => u.CommanderNumber == 1).TakeDamage(10000, UnitOf(1));
            }
            // One Frame after the last sinking runs before the caller reads the end screen.
            host.Frame();
        }

        [Fact]
        public void BattlesStartFromTheTutorialAndInstanceListsAndFromTheChapterMap()
        {
            // Reaches each battle only through screen clicks: the tutorial list, then the instance
            // list, then an event on the chapter map, returning by the back and end buttons
            // between them.
            GameHost host = BootFresh();
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/myChapterBtn");
            host.Click("UI/ChapterContent/myTutorialGuiBtn");
            host.Click("UI/TutorialGui/loopVerticalScrollRect/0");
            Assert.Equal("新手教学", TextAt("UI/CombatGui/BattleName"));
            Assert.Equal("第1回合", TextAt("UI/CombatGui/RoundNum"));
            Assert.Equal("0", TextAt("UI/CombatGui/BoxLabel/BoxNum"));
            // Each of the tutorial's four enemies is flagged when sunk, so it is not summoned again.
            new[] { 105, 108 }.ToList().ForEach(id => UnitOf(id).TakeDamage(10000, UnitOf(1)));
            // OrderBy makes the check independent of the order in which the two flags were stored.
            Assert.Equal(new[] { 105, 108 }, player.myCombatFlags.OrderBy(id => id));

            host.Click("UI/CombatGui/BackButton");
            host.Click("UI/CombatEndGui/EndButton");
            host.Click("UI/TutorialGui/myReturnBtn");
            host.Click("UI/ChapterContent/myEctypeGuitBtn");
            host.Click("UI/EctypeGui/loopVerticalScrollRect/0");
            Assert.Equal("近海演习", TextAt("UI/CombatGui/BattleName"));
            Assert.Equal(RoomType.Ectype, player.MyRoomType);

            host.Click("UI/CombatGui/BackButton");
            host.Click("UI/CombatEndGui/EndButton");
            host.Click("UI/EctypeGui/myReturnBtn");
            host.Click("UI/ChapterContent/loopVerticalScrollRect/0/Item0/myBackGround");
            host.Click("ChapterMap/Event_11101");
            Assert.Equal("港外遭遇战", TextAt("UI/CombatGui/BattleName"));
            Assert.Equal(11101, player.MyEventId);
            Assert.Equal(RoomType.Battle, player.MyRoomType);
        }

        [Fact]
        public void ASelectedShipMovesAndAttacksAndTheLogSaysSo()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            Dismiss(host);
            Singleton<DataManager>.getInstance().ClientSetting.ChangeMoveModel(true);
            host.Click("CombatField/CellGrid/Units/U1");
            host.Click("CombatField/CellGrid/Cells/3,4");
            // With ChangeMoveModel(true) the first click on a cell only asks for confirmation and
            // the ship stays put; the second click on the same cell moves it.
            Assert.Equal("再次点击(3,4)确认移动", TextAt("UI/CombatGui/ConsoleText"));
            Assert.NotEqual(Cell.FindCell(Grid.Cells, 3, 4), UnitOf(1).Cell);
            host.Click("CombatField/CellGrid/Cells/3,4");
            Assert.Equal(Cell.FindCell(Grid.Cells, 3, 4), UnitOf(1).Cell);
            Assert.Equal("吹雪 移动到(3,4)", TextAt("UI/CombatGui/ConsoleText"));

            Unit enemy = UnitOf(1103);
            enemy.Place(Cell.FindCell(Grid.Cells, 4, 4));
            // The large hit-rate bonus is set before the attack so that the exact damage checked
            // below can be asserted.
            UnitOf(1).HitRateBonus = 1000;
            host.Click("CombatField/CellGrid/Units/U1103");
            Assert.Equal("是否攻击敌驱逐舰？", TextAt("UI/MessageBox/myMsgText"));
            // Cancelling the prompt must leave the enemy's 80 hit points untouched; the attack
            // happens only after the second click is confirmed.
            host.Click("UI/MessageBox/myCancelBtn");
            Assert.Equal(80, enemy.HitPoints);
            host.Click("CombatField/CellGrid/Units/U1103");
            host.Click("UI/MessageBox/myConfirmBtn");

            // Traced: 20 - 3 = 17 damage takes 80 hit points down to 63, and the attack costs 2 of
            // the ship's 30 ammo, leaving 28.
            Assert.Equal(80 - (20 - 3), enemy.HitPoints);
            Assert.Equal("吹雪 用127mm主炮攻击敌驱逐舰 造成17伤害", TextAt("UI/CombatGui/ConsoleText"));
            Assert.Equal(30 - 2, UnitOf(1).Ammo);
        }

        /// <summary>
        /// Replaces the grid's stage and records, in order and as text, each cell call it gets, so
        /// a test can see which pointer events reached it.
        /// </summary>
        class HoverStage : GameStage
        {
            public readonly List<string> Seen = new List<string>();

            public HoverStage(CellGrid cellGrid) : base(cellGrid)
            {
            }

            public override void OnCellSelected(Cell cell)
            {
                Seen.Add("selected " + cell.name);
            }

            public override void OnCellDeselected(Cell cell)
            {
                Seen.Add("deselected " + cell.name);
            }
        }

        [Fact]
        public void ThePointerEnteringAndLeavingACellReachesTheStage()
        {
            StartBattle(1125, RoomType.Battle, 11101);
            HoverStage stage = new HoverStage(Grid);
            Grid.GameStage = stage;
            GameObject cell = GameHost.Find("CombatField/CellGrid/Cells/3,4");

            cell.SendMessage("OnMouseEnter", null);
            cell.SendMessage("OnMouseExit", null);

            Assert.Equal(new[] { "selected 3,4", "deselected 3,4" }, stage.Seen);
        }

        [Fact]
        public void AMoveIsRefusedBeyondTheShipsMovementAndOnOtherShips()
        {
            StartBattle(1125, RoomType.Battle, 11101);
            Unit ship = UnitOf(1);
            // Cell 8,2 lies beyond the ship's movement and unit 2's cell is taken, so both moves
            // are refused; 2,2 is accepted and leaves 4 movement points.
            Assert.False(ship.Move(Grid, Cell.FindCell(Grid.Cells, 8, 2)));
            Assert.False(ship.Move(Grid, UnitOf(2).Cell));
            // Land is not water.
            Assert.False(ship.GetReachableCells(Grid).ContainsKey(Cell.FindCell(Grid.Cells, 0, 0)));
            Assert.True(ship.Move(Grid, Cell.FindCell(Grid.Cells, 2, 2)));
            Assert.Equal(4, ship.MovementPoints);
        }

        [Fact]
        public void EndingTheTurnLetsTheEnemyActThenANewRoundBegins()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            // Ending side 1's turn while side 0 is playing leaves the current player at 0.
            Grid.EndTurn(1);
            Assert.Equal(0, Grid.CurrentPlayerNumber);

            host.Click("UI/CombatGui/EndTurnButton");
            Assert.Equal(1, Grid.CurrentPlayerNumber);
            // Two seconds of waiting let side 1 act and hand back to side 0 for round 2; enemy
            // 1103 must not be on cell 7,6 afterwards.
            host.Wait(2);

            Assert.Equal(0, Grid.CurrentPlayerNumber);
            Assert.Equal("第2回合", TextAt("UI/CombatGui/RoundNum"));
            Assert.NotEqual(Cell.FindCell(Grid.Cells, 7, 6), UnitOf(1103).Cell);
            // Round 2 of the script brings three ships on the player's side.
            Assert.Equal(new[] { 4301, 4302, 4303 }, Grid.Units.Where(u => u.UnitId > 4000).Select(u => u.UnitId));
        }

        [Fact]
        public void ThePlayModeButtonCyclesManualHalfAutoAndAuto()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSetting;
            // From Manual, the second click must reach Auto and the third must bring the label
            // round again, so the cycle has three steps.
            setting.PlayMode = PlayMode.Manual;
            host.Click("UI/CombatGui/ModeBtn");
            Assert.Equal("手动移动+自动攻击", TextAt("UI/CombatGui/ModeBtn/ModeText"));
            host.Click("UI/CombatGui/ModeBtn");
            Assert.Equal(PlayMode.Auto, setting.PlayMode);
            Assert.Equal("全自动战斗", TextAt("UI/CombatGui/ModeBtn/ModeText"));
            host.Click("UI/CombatGui/ModeBtn");
            Assert.Equal("全手动移动和攻击", TextAt("UI/CombatGui/ModeBtn/ModeText"));
        }

        [Fact]
        public void InHalfAutoAMovedShipAttacksByItself()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            Singleton<DataManager>.getInstance().ClientSetting.PlayMode = PlayMode.HalfAuto;
            Dismiss(host);
            // The enemy stands next to the destination 3,4, with the same hit-rate bonus as the
            // manual test, so one click on the cell moves and attacks; 63 is the same 80 - 17.
            UnitOf(1103).Place(Cell.FindCell(Grid.Cells, 4, 4));
            UnitOf(1).HitRateBonus = 1000;
            host.Click("CombatField/CellGrid/Units/U1");
            host.Click("CombatField/CellGrid/Cells/3,4");
            Assert.Equal(63, UnitOf(1103).HitPoints);
        }

        [Fact]
        public void TheSettingsScreenChangesSettingsAndMusicFollowsAtOnce()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSetting;
            AudioSource music = Grid.GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            host.Click("UI/CombatGui/SettingBtn");
            Assert.DoesNotContain("ModelToggle", host.Show("UI/Settings"));

            host.Toggle("UI/Settings/DisPlayMusic");
            host.Toggle("UI/Settings/ShowHpToggle");

            // Turning music off stops the grid's AudioSource at once, without a new frame, and
            // turning the HP display off sets showShipHp to 0, which the refreshed label then
            // reflects.
            Assert.False(music.isPlaying);
            Assert.Equal(0, setting.showShipHp);
            UnitOf(1).RefreshLabel();
            Assert.Equal("(1,2) 吹雪 驱逐舰", UnitOf(1).Label.text);
            host.Toggle("UI/Settings/DisPlayMusic");
            host.Toggle("UI/Settings/ShowHpToggle");
            Assert.True(music.isPlaying);
        }

        [Fact]
        public void AScriptsStoryShowsAndItsSummonArrivesOnItsRoundOnlyOnce()
        {
            // Map 2126 with event 12102 shows its story and puts unit 4304 on cell 4,12 in round
            // 1; after that round ends the grid must still hold exactly one 4304.
            GameHost host = StartBattle(2126, RoomType.Battle, 12102);
            Assert.Equal("航线决战 第1阶段：敌我双方舰队正在交战。", TextAt("UI/StoryEvent/Content"));
            Assert.Equal(Cell.FindCell(Grid.Cells, 4, 12), UnitOf(4304).Cell);

            Grid.EndTurn(0);
            host.Wait(2);
            Assert.Single(Grid.AllUnits, u => u.UnitId == 4304);
        }

        [Fact]
        public void WinningAChaptersLastBattleCollectsTheChestsAndUnlocksTheNextChapter()
        {
            GameHost host = StartBattle(1126, RoomType.Battle, 11102);
            player.myTeamType = TeamType.Main;

            SinkEnemies(host);

            Assert.Equal("胜利！", TextAt("UI/CombatEndGui/EndInfoText"));
            // The chest count is read from the spoils list; it must be at least 2 and equal the
            // combat screen's box number.
            int chests = GameHost.Find("UI/VictorySpoilsGui/SpoilsList").transform.childCount;
            Assert.True(chests >= 2);
            Assert.Equal(chests.ToString(), TextAt("UI/CombatGui/BoxLabel/BoxNum"));
            Assert.Contains(1126, player.completedEvents);
            Assert.Equal(1, player.MyCompletedMainChapter);
            Assert.Equal(1, player.MyCompletedSubChapter);

            // The end button must lead to the Main scene with the ChapterFinish screen open, Item1
            // of the chapter list showing myFlag, and the room type back at Chapter.
            host.Click("UI/CombatEndGui/EndButton");

            Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.True(GuiManager.Instance.GetGui(ChapterFinish.GuiName).IsOpened);
            Assert.Contains("myFlag", host.Show("UI/ChapterContent/loopVerticalScrollRect/0/Item1"));
            Assert.Equal(RoomType.Chapter, player.MyRoomType);
        }

        [Fact]
        public void TheBackButtonLosesTheBattleWithoutItsChests()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            Unit enemy = UnitOf(1103);
            enemy.TakeDamage(10000, UnitOf(1));
            Assert.Equal(1, enemy.Cell.GetBoxNum());
            Grid.Units.Where(u => u.CommanderNumber == 1).ToList().ForEach(u => u.TakeDamage(1, null));

            // Pressing back ends the battle as a loss: no spoils screen, the box count drops to 0
            // although 1103's cell held a chest, and chapter progress stays at 0.
            host.Click("UI/CombatGui/BackButton");

            Assert.Equal("失败", TextAt("UI/CombatEndGui/EndInfoText"));
            Assert.Null(GuiManager.Instance.GetGui(VictorySpoilsGui.GuiName));
            Assert.Equal(0, Grid.BoxNum);
            Assert.Equal(0, player.MyCompletedMainChapter);
            host.Click("UI/CombatEndGui/EndButton");
            Assert.Equal("Chapter", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheSupportSkillIsCastOnceAndRefusedTheSecondTime()
        {
            GameHost host = BootFresh();
            player.completedEvents.Add(1125);
            player.MyRoomType = RoomType.Battle;
            player.MyMapId = 1126;
            SceneService.Instance.ShowCombatScene();
            host.Frame();
            Unit enemy = UnitOf(1108);
            Dismiss(host);

            // The skill button is clicked first and the target unit second; the skill takes 60 of
            // enemy 1108's 80 hit points, and a second use is refused with a system notice.
            host.Click("UI/SkillGui/Parent/ButtonTemplate");
            host.Click("CombatField/CellGrid/Units/U1108");
            Assert.Equal(80 - 60, enemy.HitPoints);

            host.Click("UI/SkillGui/Parent/ButtonTemplate");
            Assert.Equal("已经释放过技能无法再次释放", TextAt("UI/SystemNotify/myMsgText"));
        }

        [Fact]
        public void AKillWithNoAttackerSplitsTheExperienceRoundedDown()
        {
            StartBattle(1125, RoomType.Battle, 11101);
            UnitOf(1103).TakeDamage(10000, null);
            // 45 over the two ships of side 0.
            Assert.Equal(22, UnitOf(1).Role.Exp);
            Assert.Equal(22, UnitOf(2).Role.Exp);

            // 22 + 80 = 102 reaches level 2 and leaves 2, so the level-up used 100 of it.
            UnitOf(1).AddExp(80);
            Assert.Equal(2, UnitOf(1).Role.Level);
            Assert.Equal(2, UnitOf(1).Role.Exp);
        }

        /// <summary>
        /// Progress moves only when the current chapter is past the completed one: 1-2 against a
        /// completed 2-1 leaves 2-1, while 2-2 against 2-1 and 2-1 against 1-2 both take the
        /// current chapter.
        /// </summary>
        [Theory]
        [InlineData(1, 2, 2, 1, 2, 1)]
        [InlineData(2, 2, 2, 1, 2, 2)]
        [InlineData(2, 1, 1, 2, 2, 1)]
        public void ChapterProgressOnlyMovesForward(int main, int sub, int doneMain, int doneSub, int expectMain, int expectSub)
        {
            StartBattle(1126, RoomType.Battle, 11102);
            player.MainChapter = main;
            player.SubChapter = sub;
            player.MyCompletedMainChapter = doneMain;
            player.MyCompletedSubChapter = doneSub;

            // EndGame(true) is called directly after the chapter values are overwritten, so only
            // the progress comparison is exercised.
            Grid.EndGame(true);

            Assert.Equal(expectMain, player.MyCompletedMainChapter);
            Assert.Equal(expectSub, player.MyCompletedSubChapter);
        }

        [Fact]
        public void AMiddleEventWinDoesNotCompleteTheChapter()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            SinkEnemies(host);
            Assert.Equal("胜利！", TextAt("UI/CombatEndGui/EndInfoText"));
            Assert.Equal(0, player.MyCompletedMainChapter);
            Assert.False(player.MyNewChapter);
        }

        [Fact]
        public void FlagsSetInOneBattleKeepItsUnitsOutOfALaterOne()
        {
            GameHost host = StartBattle(1125, RoomType.Battle, 11101);
            // Sinking 1103 stores its id in myCombatFlags, and the short wait lets the move's log
            // line reach the console view.
            UnitOf(1103).TakeDamage(10000, UnitOf(1));
            Assert.Contains(1103, player.myCombatFlags);
            UnitOf(1).Move(Grid, Cell.FindCell(Grid.Cells, 2, 2));
            host.Wait(0.2f);
            Assert.NotEqual(0, GameHost.Find("UI/CombatGui/Consoleview").transform.childCount);

            // A new battle on map 1141 is shown without booting again, so the flags carry over:
            // 1103 is left out while 1104 still comes.
            player.MyRoomType = RoomType.Ectype;
            player.MyMapId = 1141;
            SceneService.Instance.ShowCombatScene();
            host.Frame();

            Assert.DoesNotContain(Grid.AllUnits, u => u.UnitId == 1103);
            // The first battle's log is gone.
            Assert.Equal(0, GameHost.Find("UI/CombatGui/Consoleview").transform.childCount);
            Assert.Contains(Grid.AllUnits, u => u.UnitId == 1104);
        }

        [Fact]
        public void ARetreatOfTheWholeEnemySideWinsTheBattle()
        {
            // After round 1 passes, all enemies but the first are sunk, and no end screen may show
            // while that one remains.
            GameHost host = StartBattle(2126, RoomType.Battle, 12101);
            Grid.EndTurn(0);
            host.Wait(3);
            Assert.Equal(2, Grid.RoundNum);
            List<Unit> enemies = Grid.Units.Where(u => u.CommanderNumber == 1).ToList();
            enemies.Skip(1).ToList().ForEach(u => u.TakeDamage(10000, UnitOf(1)));
            Assert.False(GuiManager.Instance.GetGui(CombatEndGui.GuiName));

            // Another round lets the last enemy leave: it ends inactive and out of Units, and the
            // battle counts as won.
            Grid.EndTurn(0);
            host.Wait(3);

            Assert.Equal("胜利！", TextAt("UI/CombatEndGui/EndInfoText"));
            Assert.False(enemies[0].gameObject.activeSelf);
            Assert.DoesNotContain(Grid.Units, u => u.CommanderNumber == 1);
        }
    }
}
