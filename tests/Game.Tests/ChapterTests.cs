/*
 * Drives the chapter list, chapter screen, finish screen, guide steps, story dialogs and the story
 * queue through a GameHost by clicking UI paths and reading text with TextAt. Each case is staged
 * by writing Player fields directly, usually after BootFresh and before the login click, the same
 * order OpenChapters follows. The asserts then read both the on-screen text and the player's
 * fields. A GameHost.Find that throws ArgumentException is the check that a row or dialog path no
 * longer exists.
 */
using System.Linq;
using ClientLogic;
using Common;
using Example;
using UnityEngine;
using Xunit;
using static Game.Tests.StartTests;

namespace Game.Tests
{
    public class ChapterTests
    {
        /// <summary>
        /// Prefix for the chapter list. A row index follows, then slots Item0 to Item2, so each row
        /// holds three chapter entries.
        /// </summary>
        const string Row = "UI/ChapterContent/loopVerticalScrollRect/";

        /// <summary>
        /// Boots, writes the completed main chapter count, then logs in and opens the list, so the
        /// list is built from that count.
        /// </summary>
        static GameHost OpenChapters(int completedMain = 0)
        {
            GameHost host = BootFresh();
            Global.MainMeManager.MainPlayer.MyCompletedMainChapter = completedMain;
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/myChapterBtn");
            return host;
        }

        [Fact]
        public void TheListShowsTheUnlockedChaptersThreeARowWithTheResourceTotals()
        {
            GameHost host = OpenChapters();
            Assert.Equal("5000", TextAt("UI/ChapterContent/myMoneyText"));
            Assert.Equal("出港", TextAt(Row + "0/Item0/myBackGround/myNameText"));
            Assert.Equal("1 - 2", TextAt(Row + "0/Item1/myBackGround/myTypeText"));
            // The third slot of the only row is empty.
            Assert.DoesNotContain("myBackGround", host.Show(Row + "0/Item2"));
            // With nothing completed, only two entries are listed, in slots Item0 and Item1. Row 1
            // therefore does not exist and Find throws.
            Assert.Throws<System.ArgumentException>(() => GameHost.Find(Row + "1"));
        }

        [Fact]
        public void OneMoreMainChapterUnlocksAfterEachCompletedOneUpToTheLast()
        {
            OpenChapters(1);
            // One completed main chapter adds the next main chapter's entries: 2 - 1 takes the
            // last slot of row 0 and 2 - 2 starts row 1.
            Assert.Equal("2 - 1", TextAt(Row + "0/Item2/myBackGround/myTypeText"));
            Assert.Equal("2 - 2", TextAt(Row + "1/Item0/myBackGround/myTypeText"));

            // Each OpenChapters call boots again. With five completed, the list still ends inside
            // rows 0 and 1, which is six entries at most, so the count stops growing.
            OpenChapters(5);
            Assert.Throws<System.ArgumentException>(() => GameHost.Find(Row + "2"));
        }

        [Fact]
        public void TheNewChapterMarkerShowsOnTheChapterAfterTheLastCompletedUntilItIsEntered()
        {
            GameHost host = BootFresh();
            Player player = Global.MainMeManager.MainPlayer;
            // The marker state is staged before login: the current position is main 1, sub 2, with
            // MyNewChapter raised.
            player.MyCompletedMainChapter = 1;
            player.MyCompletedSubChapter = 1;
            player.MainChapter = 1;
            player.SubChapter = 2;
            player.MyNewChapter = true;
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/myChapterBtn");
            // The flag appears only on slot Item1, which row 0 shows as 1 - 2, matching the
            // MainChapter and SubChapter just set.
            Assert.Contains("myFlag", host.Show(Row + "0/Item1"));
            Assert.DoesNotContain("myFlag", host.Show(Row + "0/Item0"));

            // Entering the flagged chapter lowers MyNewChapter and opens the chapter screen with
            // that chapter's name.
            host.Click(Row + "0/Item1/myBackGround");

            Assert.False(player.MyNewChapter);
            Assert.Equal("近海巡逻", TextAt("UI/ChapterGui/ChapterName"));
        }

        [Fact]
        public void AnotherChapterAsksFirstThenResetsAndLoadsTheChapterScene()
        {
            GameHost host = OpenChapters();
            Player player = Global.MainMeManager.MainPlayer;
            // An event in progress and a completed event are staged so the reset that follows the
            // prompt has state to clear.
            player.MyEventId = 11101;
            player.completedEvents.Add(1125);

            host.Click(Row + "0/Item1/myBackGround");
            Assert.Equal("是否从头开始本战役？", TextAt("UI/MessageBox/myMsgText"));
            // Confirming loads the Chapter scene. It also moves SubChapter to 2 for the chosen
            // entry, zeroes MyEventId and empties completedEvents.
            host.Click("UI/MessageBox/myConfirmBtn");

            Assert.Equal("Chapter", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Equal(2, player.SubChapter);
            Assert.Equal(0, player.MyEventId);
            Assert.Empty(player.completedEvents);
            Assert.Equal("近海巡逻", TextAt("UI/ChapterGui/ChapterName"));
        }

        [Fact]
        public void TheChapterScreenFollowsTheResourcesResetsOnConfirmAndGoesHome()
        {
            GameHost host = OpenChapters();
            Player player = Global.MainMeManager.MainPlayer;
            player.completedEvents.Add(1125);
            host.Click(Row + "0/Item0/myBackGround");
            // With event 1125 recorded as completed, event 11101's map label shows its completed
            // form.
            Assert.Equal("港外遭遇战 已完成", TextAt("ChapterMap/Event_11101/Label"));
            player.AddProperty(Property.MONEY, 100);
            // The money label follows AddProperty without the screen being reopened: 5000 + 100 =
            // 5100.
            Assert.Equal("5100", TextAt("UI/ChapterGui/myMoneyText"));
            player.MyEventId = 11101;

            // Cancel leaves the event id untouched. Only Confirm resets it, after which 11101's
            // label returns to its sortie form and 11102 shows as not open.
            host.Click("UI/ChapterGui/ResetButton");
            host.Click("UI/MessageBox/myCancelBtn");
            Assert.Equal(11101, player.MyEventId);
            host.Click("UI/ChapterGui/ResetButton");
            host.Click("UI/MessageBox/myConfirmBtn");
            Assert.Equal(0, player.MyEventId);
            Assert.Equal("港外遭遇战 出击", TextAt("ChapterMap/Event_11101/Label"));
            Assert.EndsWith("未开放", TextAt("ChapterMap/Event_11102/Label"));

            // The role button raises IsChapterRole. Returning from the role screen and then
            // pressing Back loads the Main scene, where the chapter button is shown again.
            host.Click("UI/ChapterGui/RoleButton");
            Assert.True(player.IsChapterRole);
            host.Click("UI/MyRoleInfo/myReturnBtn");
            host.Click("UI/ChapterGui/BackButton");
            Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Contains("myChapterBtn", host.Show("UI"));
        }

        [Fact]
        public void TheSurveyIsGrantedOnceThenTheWinTextShows()
        {
            GameHost host = BootFresh();
            Player player = Global.MainMeManager.MainPlayer;
            player.MyCompletedMainChapter = 1;
            player.MyCompletedSubChapter = 2;
            // Emptying OpenedUrls first lets Single count only the URL opened by the survey
            // button.
            Application.OpenedUrls.Clear();
            int gold = player.GetPropertyAmount(Property.MONEY);
            int drawings = player.GetPropertyAmount(7);

            GuiManager.Instance.Open(ChapterFinish.GuiName);
            host.Click("UI/ChapterFinish/WenjuanButton");

            // The survey reward is either 500 money or one of item 7, so the assert passes on
            // either rise.
            Assert.True(player.GetPropertyAmount(Property.MONEY) == gold + 500 || player.GetPropertyAmount(7) == drawings + 1);
            Assert.StartsWith("获得 ", TextAt("UI/SystemNotify/myMsgText"));
            Assert.Single(Application.OpenedUrls);
            // The grant is written to the save file straight away.
            Assert.True(System.IO.File.Exists(MyGameSaveD.SavePath));

            // Opening the finish screen a second time hides the survey button, so the grant
            // happens only once, and the chapter's win text shows.
            GuiManager.Instance.Open(ChapterFinish.GuiName);
            Assert.DoesNotContain("WenjuanButton", host.Show("UI/ChapterFinish"));
            Assert.Equal("近海的敌方巡逻队已被歼灭。", TextAt("UI/ChapterFinish/myChapterText"));
        }

        [Fact]
        public void AGuideStepShowsOnceAndNotWhenTutorialsAreOff()
        {
            GameHost host = OpenChapters();
            Assert.Equal("选择一个已解锁的章节开始作战。", TextAt("UI/Guide/myContentText"));
            host.Click("UI/Guide/myOkBtn");
            // Confirming the guide records OperateGuide02 as completed, so returning home and
            // reopening the list leaves the guide closed.
            Assert.True(Global.MainMeManager.MainPlayer.isCompletedGroupGuide("OperateGuide02"));

            host.Click("UI/ChapterContent/myReturnBtn");
            host.Click("UI/MainGui/myChapterBtn");
            Assert.False(GuiManager.Instance.GetGui(Guide.GuiName).IsOpened);

            // TryGuide on the same guide returns false while ShowTutorial is off and true once it
            // is back on.
            Singleton<DataManager>.getInstance().ClientSetting.ShowTutorial = false;
            Assert.False(GuideD.Instance.TryGuide("OperateGuide04"));
            Singleton<DataManager>.getInstance().ClientSetting.ShowTutorial = true;
            Assert.True(GuideD.Instance.TryGuide("OperateGuide04"));
        }

        [Fact]
        public void GuideStepsChainThroughTheirFinishCallbacks()
        {
            GameHost host = BootFresh();
            Player player = Global.MainMeManager.MainPlayer;
            // Marking MaintainGuideFirst done makes opening the fleet screen start the FormGuide
            // steps. Each OK moves to the next step.
            player.myCompletedGroupGuides.Add("MaintainGuideFirst");
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/myFleetBtn");

            host.Click("UI/Guide/myOkBtn");
            Assert.Equal("点击下方后备舰船可以将其编入舰队。", TextAt("UI/Guide/myContentText"));
            host.Click("UI/Guide/myOkBtn");
            host.Click("UI/Guide/myOkBtn");

            // After three OK clicks the group is complete, and its later step FormGuide02 can no
            // longer show.
            Assert.True(player.isCompletedGroupGuide("FormGuide"));
            Assert.False(Guide.CanShowGuide("FormGuide02"));
        }

        [Fact]
        public void AChoiceGivesItsBonusAndTheChainRunsToItsEnd()
        {
            GameHost host = BootFresh();
            Player player = Global.MainMeManager.MainPlayer;
            const string Dialog = "UI/StoryDialog/NotifyDialogNormalList/Dialog";
            NotifyDialogManager.ShowDialog(112502);
            Assert.Equal("前方发现敌舰队，是否迎击？", TextAt(Dialog + "/content"));
            Assert.Equal("规避", TextAt(Dialog + "/myButtonList/Choice1/Label"));
            // Clicking the dialog body while choices are shown does not advance the text.
            host.Click(Dialog);
            Assert.Equal("前方发现敌舰队，是否迎击？", TextAt(Dialog + "/content"));

            // Choice0 grants its bonus, announced in the notice, and adds 4300 to myCombatFlags
            // before moving to the next text. Two more clicks end the chain and remove the dialog.
            host.Click(Dialog + "/myButtonList/Choice0");

            Assert.Equal("获得 2 40mm副炮", TextAt("UI/SystemNotify/myMsgText"));
            Assert.Equal(6, player.GetPropertyAmount(111));
            Assert.Contains(4300, player.myCombatFlags);
            Assert.Equal("全舰进入战斗位置！", TextAt(Dialog + "/content"));
            host.Click(Dialog);
            Assert.Equal("收到，开始行动。", TextAt(Dialog + "/content"));
            host.Click(Dialog);
            Assert.Throws<System.ArgumentException>(() => GameHost.Find(Dialog));
        }

        [Fact]
        public void AnUnknownDialogIsOnlyLogged()
        {
            GameHost host = BootFresh();
            // An id with no data opens no dialog content and does not throw.
            NotifyDialogManager.ShowDialog(999999);
            Assert.DoesNotContain("content", host.Show("UI/StoryDialog"));
        }

        [Fact]
        public void StoriesQueueAndCloseWhenTheQueueIsEmpty()
        {
            GameHost host = BootFresh();
            // The second call queues behind the first. The first story's text shows, Confirm moves
            // on to the second story, and Close on the last one closes the GUI.
            NotifyStory.ShowStory(212601);
            NotifyStory.ShowStory(212602);
            Assert.Equal("航线决战 第1阶段：敌我双方舰队正在交战。", TextAt("UI/StoryEvent/Content"));
            host.Click("UI/StoryEvent/ConfirmButton");
            Assert.Equal("航线决战", TextAt("UI/StoryEvent/Title"));
            Assert.StartsWith("航线决战 第2阶段", TextAt("UI/StoryEvent/Content"));
            host.Click("UI/StoryEvent/CloseButton");
            Assert.False(GuiManager.Instance.GetGui(NotifyStory.GuiName).IsOpened);
        }
    }
}
