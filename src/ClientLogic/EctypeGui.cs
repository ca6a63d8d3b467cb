/*
 * Lists the rooms of one room type in a recycled scroll list. Choosing a room stores the battle
 * choice on the player, with the main team and no event, and loads the combat scene. Return closes
 * this screen and reopens the chapter content.
 */
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The instance rooms; choosing one starts its battle with the main fleet.
    /// </summary>
    public class EctypeGui : BaseGui
    {
        public static readonly string GuiName = "EctypeGui";

        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        /// <summary>
        /// Both the room list and the player's room type come from this field.
        /// </summary>
        protected RoomType myRoomType = RoomType.Ectype;

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
        }

        public override void Open()
        {
            base.Open();
            List<RoomTemplate> rooms = RoomD.Instance.GetRoomsByType(myRoomType);
            loopVerticalScrollRect.totalCount = rooms.Count;
            loopVerticalScrollRect.RefillCells();
            // Inactive cells are included, and each cell's myIndex picks its room.
            foreach (ScrollIndexCallback1 cell in loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true))
            {
                RoomTemplate room = rooms[cell.myIndex];
                cell.text.text = room.Chapter;
                Button button = cell.GetComponent<Button>();
                // Open runs on every open and cells are reused, so old listeners are cleared
                // first. Without this, one click would start the room once for each time the
                // screen was opened.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() => OnClickRoom(room));
            }
        }

        void OnClickRoom(RoomTemplate room)
        {
            Player player = Global.MainMeManager.MainPlayer;
            player.MyRoomType = myRoomType;
            player.myTeamType = TeamType.Main;
            // Zero marks a battle that has no chapter event.
            player.MyEventId = 0;
            player.MyMapId = room.MapId;
            Close();
            SceneService.Instance.ShowCombatScene();
        }

        void OnClickReturn()
        {
            Close();
            // The screen that Open returns is cast to ChapterContent before its content is set.
            ChapterContent chapterContent = GuiManager.Instance.Open(ChapterContent.GuiName) as ChapterContent;
            chapterContent.SetChapterContent();
        }
    }
}
