/*
 * Shows the dialog that follows finishing a chapter. If the player has already done the
 * questionnaire, only the confirm button and the finished chapter's win text appear. Otherwise the
 * cancel and questionnaire buttons appear with the questionnaire text. Pressing the questionnaire
 * button marks it done and gives one random reward into the baggage. It then announces the reward
 * and opens a survey page for main chapters 1 and 2. It saves all game data and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
    public class ChapterFinish : BaseGui
    {
        public static readonly string GuiName = "ChapterFinish";
        public Button SureButton;
        public Button CancelButton;
        public Button WenjuanButton;
        public Text myWenJuanText;
        public Text myChapterText;
        void Awake()
        {
            SureButton.onClick.AddListener(OnClickSureButton);
            CancelButton.onClick.AddListener(OnClickCancelButton);
            WenjuanButton.onClick.AddListener(OnClickWenjuanButton);
        }

        public override void Open()
        {
            base.Open();
            Player player = Global.MainMeManager.MainPlayer;
            if (player.MyCompletedWenjuan)
            {
                GameObjectD.MySetActive(SureButton.gameObject, true);
                GameObjectD.MySetActive(CancelButton.gameObject, false);
                GameObjectD.MySetActive(WenjuanButton.gameObject, false);
                // Looked up from the completed main and sub chapter with RoomType.Chapter, so the
                // text is the win description of the chapter just finished.
                RoomTemplate playerCurRoomTem = RoomD.Instance.GetRoomTemplate(player.MyCompletedMainChapter, player.MyCompletedSubChapter, RoomType.Chapter);
                this.myChapterText.text = playerCurRoomTem.WinDesc;
                GameObjectD.MySetActive(myChapterText.gameObject, true);
                GameObjectD.MySetActive(myWenJuanText.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(SureButton.gameObject, false);
                GameObjectD.MySetActive(CancelButton.gameObject, true);
                GameObjectD.MySetActive(WenjuanButton.gameObject, true);
                GameObjectD.MySetActive(myChapterText.gameObject, false);
                GameObjectD.MySetActive(myWenJuanText.gameObject, true);
            }
        }

        void OnDisable()
        {

        }

        void OnEnable()
        {

        }

        public override void Close()
        {
            base.Close();
        }
        private void OnClickSureButton()
        {
            this.Close();
        }
        private void OnClickCancelButton()
        {
            this.Close();
        }
        private void OnClickWenjuanButton()
        {
            Player player = Global.MainMeManager.MainPlayer;
            // Set before the reward is granted; from the next Open on, the dialog shows the
            // confirm layout instead of offering the questionnaire again.
            player.MyCompletedWenjuan = true;
            Common.BonusD.BonusData bonusData = Common.BonusD.Instance.RandomBonus("wenjuan");
            player.BonusToBaggage(bonusData, ItemGainSource.WENJUAN);
            // RType and Role rewards are named from the role template; every other reward id is
            // looked up as a property template.
            if (bonusData.type == Common.BonusType.RType || bonusData.type == Common.BonusType.Role)
            {
                Common.RoleTemplate roleTem = Common.RoleDataD.Instance.GetRoleTemplate(bonusData.id);
                SystemNotify.ShowNotify(string.Format("获得 {0}", roleTem.Name), 2);
            }
            else
            {
                Common.PropertyTemplate propertyTem = Common.PropertyD.Instance.GetPropertyTemplate(bonusData.id);
                string name;
                // Equipment ids are read as EquipTemplate, all others as ItemTemplate; the notice
                // shows the amount before the name.
                if (Common.PropertyD.Instance.IsEquip(bonusData.id))
                {
                    name = (propertyTem as Common.EquipTemplate).Name;
                }
                else
                {
                    name = (propertyTem as Common.ItemTemplate).Name;
                }
                SystemNotify.ShowNotify(string.Format("获得 {0} {1}", bonusData.num, name), 2);
            }

            // Only main chapters 1 and 2 have a survey page; for any other chapter the url stays
            // empty and no browser is opened.
            string url = string.Empty;
            if (player.MyCompletedMainChapter == 1)
            {
                url = "https://survey.example/jq/chapter1.aspx";
            }
            else if (player.MyCompletedMainChapter == 2)
            {
                url = "https://survey.example/jq/chapter2.aspx";
            }
            if (!string.IsNullOrEmpty(url))
                Application.OpenURL(url);
            // Saving after the flag change and the baggage grant keeps both across restarts.
            MyGameSaveD.Instance.SaveAllData();
            this.Close();
        }
    }
}
