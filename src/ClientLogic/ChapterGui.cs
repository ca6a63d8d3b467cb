/*
 * Runs the in-chapter overlay. While enabled, it shows the current room's chapter name, the
 * player's resource amounts and a marker for new role information. It also listens for item
 * updates so the amounts stay current. The buttons return to the home scene, restart the chapter
 * after confirmation, open the role info screen or open the instructions.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

namespace ClientLogic
{
	public class ChapterGui : BaseGui
	{
        public static readonly string GuiName = "ChapterGui";
        public Button BackButton;
        public Button ResetButton;
        public Button RoleButton;
        public Button myInstructionsBtn;
        public Text ChapterName;
        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;
        public GameObject RoleGuiGo;

        void Awake()
		{
			BackButton.onClick.AddListener(OnClickBackButton);
			ResetButton.onClick.AddListener(OnClickResetButton);
			RoleButton.onClick.AddListener(OnClickRoleButton);
			myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public override void Open()
        {
            base.Open();
        }

        void OnDisable()
        {
            // Unsubscribes when the overlay is hidden, so item updates stop reaching an inactive
            // screen.
            Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                player.OnItemUpdated -= OnChapterGuiItemUpdated;
            }
        }
        void OnEnable()
		{
            Player player = Global.MainMeManager.Player;
            // The chapter name comes from the room template for the player's current main chapter,
            // sub chapter and room type.
            RoomTemplate curRoomTem = RoomD.Instance.GetRoomTemplate(player.MainChapter, player.SubChapter, player.MyRoomType);
            ChapterName.text = curRoomTem.Chapter;
            this.RefreshResource();

            if (player != null)
            {
                // Removing before adding keeps a single subscription when the overlay is enabled
                // several times.
                player.OnItemUpdated -= OnChapterGuiItemUpdated;
                player.OnItemUpdated += OnChapterGuiItemUpdated;
            }
            if (Global.MainMeManager.MainPlayer.CanGuideRepair())
            {
                Guide.ShowGuide("MaintainGuide10");
            }
            RefreshNewRoleFlag();
        }

        public void RefreshNewRoleFlag()
        {
            Player player = Global.MainMeManager.Player;
            GameObjectD.MySetActive(this.RoleGuiGo, player.HasNewRoleInfo());
        }

        public override void Close()
        {
            base.Close();
        }

        private void OnClickInstructions()
        {
            MyInstructions myInstructions = (MyInstructions)GuiManager.Instance.Open(MyInstructions.GuiName);
            myInstructions.SetMyInstructions("stage3");
        }
        private void OnClickBackButton()
        {
            Close();
            SceneService.Instance.ShowHomeScene();
        }
		private void OnClickResetButton()
        {
            // Confirming resets the chapter on the player and reloads the chapter scene;
            // cancelling does nothing.
            MessageBox.ShowMsg("是否从头开始本战役？", () =>
            {
                Global.MainMeManager.MainPlayer.ResetChapter();
                SceneService.Instance.ShowChapterScene();
            },()=>{ return;});
        }
        private void OnClickRoleButton()
        {
            MyRoleInfo mrole = (MyRoleInfo)GuiManager.Instance.Open(MyRoleInfo.GuiName);
            GameObjectD.MySetActive(mrole.gameObject, true);
            mrole.SetRoleInfo();
            // The flag is set after the role screen has been opened from this overlay.
            Global.MainMeManager.MainPlayer.IsChapterRole = true;
        }

        private void OnChapterGuiItemUpdated()
        {
            this.RefreshResource();
        }
        /// <summary>
        /// Writes each resource amount as the player's description string; with no player, the
        /// texts keep their previous values.
        /// </summary>
        private void RefreshResource()
        {
            Player player = Global.MainMeManager.Player;
            if (player == null)
                return;
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.MONEY));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.OIL));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.BOMB));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.IRON));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Property.ALUMINUM));
        }
    }
}
