using System;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The guide window: one guide step's text. Dismissing it runs the step's finish action, then
    /// the caller's onFinished.
    /// </summary>
    public class Guide : BaseGui
    {
        public static readonly string GuiName = "Guide";

        public Text myContentText;
        public GameObject myMask;
        public Button myOkBtn;

        private string myGuideName;
        private Action myOnFinished;

        private void Awake()
        {
            myOkBtn.onClick.AddListener(OnClickOk);
        }

        /// <summary>
        /// A step shows only while tutorials are on, and only until it or its group is done.
        /// </summary>
        public static bool CanShowGuide(string guideName)
        {
            CsvRow row = GuideD.Instance.GetGuide(guideName);
            Player player = Global.MainMeManager.MainPlayer;
            return row != null && Singleton<DataManager>.getInstance().ClientSetting.ShowTutorial
                && !player.isCompletedTempGuide(guideName) && !player.isCompletedGroupGuide(row.Str("Group"));
        }

        /// <summary>
        /// target is the object the step points at (no caller names one); showMask darkens the
        /// rest of the screen.
        /// </summary>
        public static void ShowGuide(string guideName, object target = null, Action onFinished = null, bool showMask = true)
        {
            if (!CanShowGuide(guideName))
            {
                return;
            }
            Guide guide = GuiManager.Instance.Open(GuiName) as Guide;
            guide.myGuideName = guideName;
            guide.myOnFinished = onFinished;
            guide.myContentText.text = GuideD.Instance.GetGuide(guideName).Str("Content");
            guide.myMask.MySetActive(showMask);
        }

        void OnClickOk()
        {
            Close();
            if (GuideD.Instance.GetGuide(myGuideName).Str("Finish") == "Complete")
            {
                GuideD.Instance.CompletedGuide(myGuideName);
            }
            if (myOnFinished != null)
            {
                myOnFinished();
            }
        }
    }
}
