/*
 * Runs the screen shown when combat ends. SetGameInfo draws one random reward per box from the
 * map's stage reward table and adds each to the baggage. When any boxes were won, it lists them in
 * the spoils window and then writes the win or loss text. The end button sends the player back
 * according to the room type they fought in, switching the room type to Chapter for battle,
 * instance and tutorial rooms. It then saves all data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
	public class CombatEndGui : BaseGui
	{
        public static readonly string GuiName = "CombatEndGui";
        public Text EndInfoText;
        public Button EndButton;

        public CombatEndGui()
        {
        }

        public override void Init()
        {
            base.Init();

            // Init adds the listener and Cleanup removes all listeners, so each Init is paired
            // with one Cleanup.
            this.EndButton.onClick.AddListener(BackMainScene);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            this.EndButton.onClick.RemoveAllListeners();
        }

        public void SetGameInfo(GameEndEventArgs e)
        {
            List<BonusD.BonusData> allData = new List<BonusD.BonusData>();
            for (int i = 0; i < e.BoxNum; i++)
            {
                // Each box is an independent draw: 3 boxes give three rewards and three list
                // entries; 0 boxes leave the list empty and no spoils window opens.
                string battleBonus = BattleStageD.Instance.GetBattleStageTemplate(e.MapId).Bonus;
                BonusD.BonusData bonusData = BonusD.Instance.RandomBonus(battleBonus);
                allData.Add(bonusData);
                Global.MainMeManager.MainPlayer.BonusToBaggage(bonusData, ItemGainSource.INSTANCE);
            }
            if (e.BoxNum > 0)
            {
                VictorySpoilsGui openGui = GuiManager.Instance.Open(VictorySpoilsGui.GuiName) as VictorySpoilsGui;
                if (openGui)
                {
                    openGui.InitData(allData);
                }
            }
            this.EndInfoText.text = e.IsWin ? "胜利！" : "失败";
        }

        public void BackMainScene()
        {
            Player mePlayer = Global.MainMeManager.MainPlayer;
            RoomType curRoomType = mePlayer.MyRoomType;
            // After a chapter battle, a newly unlocked chapter goes home and fills the chapter
            // list, then places the finish dialog on top. Otherwise the player returns to the
            // chapter scene.
            if (RoomType.Battle == curRoomType)
            {
                mePlayer.MyRoomType = RoomType.Chapter;
                if (mePlayer.MyNewChapter)
                {
                    SceneService.Instance.ShowHomeScene();
                    BaseGui chapterLevelUI = GuiManager.Instance.Open(ChapterContent.GuiName);
                    GameObjectD.MySetActive(chapterLevelUI.gameObject, true);
                    (chapterLevelUI as ChapterContent).SetChapterContent();
                    BaseGui openGui = GuiManager.Instance.Open(ChapterFinish.GuiName);
                    GameObjectD.MySetActive(openGui.gameObject, true);
                }
                else
                {
                    SceneService.Instance.ShowChapterScene();
                }
               
            }
            else if (RoomType.Ectype == curRoomType)
            {
                mePlayer.MyRoomType = RoomType.Chapter;
                SceneService.Instance.ShowHomeScene();
                GuiManager.Instance.Open(EctypeGui.GuiName);
            }
            else if (RoomType.Tutorial == curRoomType)
            {
                mePlayer.MyRoomType = RoomType.Chapter;
                SceneService.Instance.ShowHomeScene();
                GuiManager.Instance.Open(TutorialGui.GuiName);
            }
            else
            {
                // Other room types go home without changing MyRoomType.
                SceneService.Instance.ShowHomeScene();
            }
            // Reached after every branch, so the rewards and room type change are saved whichever
            // way the player leaves.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
