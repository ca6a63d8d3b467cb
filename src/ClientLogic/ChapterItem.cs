/*
 * Represents one slot in the chapter list. The slot stores its main and sub chapter and shows the
 * chapter name with a "main - sub" label. A main chapter of -1 marks an empty slot, which hides
 * the clickable background. Clicking a chapter other than the player's current one asks for
 * confirmation first. It then moves the player to the slot's chapter, clears event and combat
 * progress, and loads the chapter scene. Clicking the current chapter loads the scene straight
 * away. In both cases, a visible new-chapter flag clears MyNewChapter.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class ChapterItem : BaseGui
    {
        public Text myNameText;
        public Text myTypeText;
        public Button myBackGround;
        public GameObject myFlag;
        private int myMainChapter;
        private int mySubChapter;
        void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
        }
        /// <summary>
        /// The new-chapter flag shows only when MyNewChapter is set and this slot is the chapter
        /// that CalcNextChapter gives after the last completed one.
        /// </summary>
        public void SetChapterContentItem(int mainChapter, int subChapter)
        {
            myMainChapter = mainChapter;
            mySubChapter = subChapter;
            bool newChapterFlag = Global.MainMeManager.MainPlayer.MyNewChapter;
            if (newChapterFlag)
            {
                Player myPlayer = Global.MainMeManager.MainPlayer;
                int nextMainChapter = myPlayer.MyCompletedMainChapter;
                int nextSubChapter = myPlayer.MyCompletedSubChapter;
                RoomD.Instance.CalcNextChapter(ref nextMainChapter, ref nextSubChapter);
                if (nextMainChapter == myMainChapter && nextSubChapter == subChapter)
                {
                    GameObjectD.MySetActive(this.myFlag, true);
                }
                else
                {
                    GameObjectD.MySetActive(this.myFlag, false);
                }
            }
            else
            {
                GameObjectD.MySetActive(this.myFlag, false);
            }
            RefreshAttrib();
        }
        private void RefreshAttrib()
        {
            // -1 is the padding value ChapterContent passes for slots past the end of its list.
            if (myMainChapter == -1)
            {
                GameObjectD.MySetActive(this.myBackGround.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(this.myBackGround.gameObject, true);
                RoomTemplate roomTem = RoomD.Instance.GetRoomTemplate(myMainChapter, mySubChapter, RoomType.Chapter);
                SetTextContent(myNameText, roomTem.Chapter);
                // Label is the pair of numbers, for example main 2, sub 3 shows "2 - 3".
                SetTextContent(myTypeText, string.Format("{0} - {1}", myMainChapter, mySubChapter));
            }
        }
        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        private void OnClickBtn()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // Choosing a chapter other than the current one means restarting it, hence the
            // confirmation.
            if ( player.MainChapter != this.myMainChapter || player.SubChapter != this.mySubChapter)
            {
                MessageBox.ShowMsg("是否从头开始本战役？",
                    () =>
                    {
                        // The flag is checked when the confirmation runs, so MyNewChapter is
                        // cleared only when this slot is the highlighted next chapter.
                        if (myFlag.activeInHierarchy)
                        {
                            player.MyNewChapter = false;
                        }
                        player.MainChapter = myMainChapter;
                        player.SubChapter = mySubChapter;
                        player.MyRoomType = RoomType.Chapter;
                        // Event ids and combat and completed-event state are cleared so the chosen
                        // chapter starts from its beginning.
                        player.MyEventId = 0;
                        player.MyEscortEventId = 0;
                        player.ClearCombatFlag();
                        player.ClearCompletedEvent();
                        SceneService.Instance.ShowChapterScene();
                    },
                    () =>{ return; });
            }
            else
            {
                // Same chapter: the scene loads with the player's progress left as it is.
                if (myFlag.activeInHierarchy)
                {
                    player.MyNewChapter = false;
                }
                SceneService.Instance.ShowChapterScene();
            }
        }
    }
}
