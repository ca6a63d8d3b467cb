using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// A short notice that hides itself after its seconds. A new notice replaces the shown one.
    /// </summary>
    public class SystemNotify : BaseGui
    {
        public static readonly string GuiName = "SystemNotify";

        public Text myMsgText;
        private float myHideTime;

        public static void ShowNotify(string msg, float seconds)
        {
            SystemNotify notify = GuiManager.Instance.Open(GuiName) as SystemNotify;
            notify.SetSystemNotify(msg, seconds);
        }

        public void SetSystemNotify(string msg, float time)
        {
            myMsgText.text = msg;
            myHideTime = Time.time + time;
        }

        void Update()
        {
            if (Time.time >= myHideTime)
            {
                Close();
            }
        }
    }
}
