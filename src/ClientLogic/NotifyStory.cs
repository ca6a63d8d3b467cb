/*
 * Shows queued story events one at a time in a single window. The queue is static, so ShowStory
 * calls made while the window is open only enqueue. Each click on either button dequeues the next
 * id, or closes the window once the queue is empty.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.EventSystems;
using Common;
using System.Collections.Generic;
using UnityEngine.UI;

namespace ClientLogic
{
    public class NotifyStory: BaseGui
    {
        public static readonly string GuiName = "StoryEvent";
        public Text Title;
        public Text Content;
        public Image MyImage;
        public Button ConfirmButton;
        public Button CloseButton;
        private int dialogId;
        static Queue<int> storyIdQueue = new Queue<int>();

        public NotifyStory()
        {

        }
        public static void ShowStory(int storyId)
        {
            storyIdQueue.Enqueue(storyId);
            BaseGui gui = GuiManager.Instance.GetGui(GuiName);
            // The window is opened only when it is closed; otherwise the id waits until the
            // current story is dismissed.
            if (gui == null || !gui.IsOpened)
            {
                NotifyStory dialog = (NotifyStory)GuiManager.Instance.Open(GuiName);
                dialog.ShowDialog();
            }
        }

        public override void Init()
        {
            base.Init();
            ConfirmButton.onClick.AddListener(OnBtnClicked);
            CloseButton.onClick.AddListener(OnBtnClicked);
        }
        void OnBtnClicked()
        {
            ShowDialog();
        }
        public void ShowDialog()
        {
            if (storyIdQueue.Count > 0)
            {
                int storyId = storyIdQueue.Dequeue();
                SetDialog(storyId);
            }
            else
            {
                this.Close();
            }
        }

        public void SetDialog(int id)
        {
            dialogId = id;
            DialogTemplate dialog = DialogD.Instance.GetDialogTemplate(dialogId);
            // An unknown id is logged, and the previous story's text stays on screen until the
            // next click.
            if (dialog == null)
            {
                LogUtils.Info(" dialogId: " + dialogId);
                return;
            }
            Title.text = dialog.Name;
            Content.text = dialog.Content;
            // The picture comes from the template's Icon under sprite/event, not from the role
            // portrait path.
            MyImage.sprite = Resources.Load<Sprite>("sprite/event/" + dialog.Icon);
        }
    }
}
