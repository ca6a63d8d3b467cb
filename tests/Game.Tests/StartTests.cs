/*
 * Drives the game through a host to check boot, login and the home screen, time keeping, and the
 * rainbow colour helper. BootFresh resets shared state before each boot: a new temporary save
 * folder, default settings and an empty story queue. OpenFromHome builds on it by clicking the
 * login button and then one home button. All tests share one static world.
 */
using System.Linq;
using ClientLogic;
using Common;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Boots the game with an empty save folder of its own.
        /// </summary>
        public static GameHost BootFresh()
        {
            // The GUID gives each boot its own empty folder, so saves written by an earlier test
            // are never seen.
            Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid());
            // A new process would start with default settings and no queued story.
            Singleton<DataManager>.getInstance().ClientSetting = new ClientSetting();
            ((System.Collections.Generic.Queue<int>)typeof(NotifyStory).GetField("storyIdQueue",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
            // The boot comes after the resets so it starts from them.
            return GameHost.Boot();
        }

        /// <summary>
        /// A new game past the login, with the home screen's button clicked.
        /// </summary>
        public static GameHost OpenFromHome(string button)
        {
            GameHost host = BootFresh();
            // Login has to be clicked first, because the home buttons exist only after it.
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/" + button);
            return host;
        }

        public static string TextAt(string path)
        {
            // The object at the path must carry a Text component.
            return GameHost.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        [Fact]
        public void StartShowsLoginThenTheLoginButtonShowsHomeWithItsFourButtons()
        {
            GameHost host = BootFresh();
            Assert.NotNull(Global.MainMeManager.MainPlayer);
            Assert.True(GuiManager.Instance.GetGui(Login.GuiName).IsOpened);
            Assert.Contains("进入游戏", host.Show("UI/Login"));

            // This click should switch to the Main scene and close the login screen.
            host.Click("UI/Login/myLoginBtn");

            Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Null(GuiManager.Instance.GetGui(Login.GuiName));
            // The UI tree's string form is checked by substring, so each button name only has to
            // appear somewhere in it.
            string home = host.Show("UI");
            Assert.DoesNotContain("Login", home);
            foreach (string button in new[] { "myChapterBtn", "myFleetBtn", "myShopBtn", "myRouteBtn" })
            {
                Assert.Contains(button, home);
            }
            // The start object and the UI root survive the scene change.
            Assert.NotNull(GameObject.Find("GameMain"));
        }
    }

    public class TimeManagerTests
    {
        [Fact]
        public void ElapsedTimeIsNeverNegative()
        {
            StartTests.BootFresh();
            // A time 300 ahead of now gives 0, not a negative elapsed value.
            Assert.Equal(0, TimeManager.Instance.CalcTimeElapsed(TimeManager.Instance.GetTime() + 300));
            long start = TimeManager.Instance.GetTime();
            Engine.RunFrame(0.5f);
            // One 0.5 frame should read as 0.5 elapsed, to two decimal places.
            Assert.Equal(0.5f, TimeManager.Instance.CalcTimeElapsed(start), 2);
        }

        [Fact]
        public void SystemTimeNeverGoesBack()
        {
            TimeManager manager = new TimeManager();
            long later = manager.GetSystemTime() + 60000;
            // Setting the private PreTime 60000 past the current reading makes the clock look as
            // if it has gone back.
            typeof(TimeManager).GetField("PreTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(manager, later);
            Assert.Equal(later, manager.GetSystemTime());
        }
    }

    public class RainbowTests
    {
        [Theory]
        [InlineData(0.25f, 0.5f, 1f, 0f)]
        [InlineData(0.5f, 0f, 1f, 1f)]
        [InlineData(1f, 1f, 0f, 0f)]
        public void HueWheelPoints(float progress, float r, float g, float b)
        {
            Color color = ScrollIndexCallback1.Rainbow(progress);
            // For example, 0.25 maps to (0.5, 1, 0), 0.5 to (0, 1, 1) and 1 back to pure red.
            Assert.Equal(new[] { r, g, b }, new[] { color.r, color.g, color.b });
        }
    }
}
