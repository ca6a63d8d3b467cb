/*
 * ShowMsg opens the shared box through GuiManager and stores the text and both callbacks on it.
 * GuiManager keeps one instance per screen name, so a second ShowMsg before an answer replaces the
 * first question's text and callbacks.
 */
using System;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// A question with a confirm and a cancel button; either closes the box, then runs its action.
    /// </summary>
    public class MessageBox : BaseGui
    {
        public static readonly string GuiName = "MessageBox";

        public Text myMsgText;
        public Button myConfirmBtn;
        public Button myCancelBtn;
        private Action myOnConfirm;
        private Action myOnCancel;

        private void Awake()
        {
            myConfirmBtn.onClick.AddListener(OnClickConfirm);
            myCancelBtn.onClick.AddListener(OnClickCancel);
        }

        public static void ShowMsg(string msg, Action onConfirm, Action onCancel)
        {
            MessageBox messageBox = GuiManager.Instance.Open(GuiName) as MessageBox;
            messageBox.myMsgText.text = msg;
            messageBox.myOnConfirm = onConfirm;
            messageBox.myOnCancel = onCancel;
        }

        void OnClickConfirm()
        {
            // Closing first lets the callback open another box, even this one again, without it
            // being closed straight after.
            Close();
            if (myOnConfirm != null)
            {
                myOnConfirm();
            }
        }

        void OnClickCancel()
        {
            Close();
            if (myOnCancel != null)
            {
                myOnCancel();
            }
        }
    }
}
