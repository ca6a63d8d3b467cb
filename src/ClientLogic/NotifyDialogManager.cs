/*
 * Opens the story dialog window and hands a dialog id to the first NotifyDialogNormal in its list,
 * which then runs the dialog chain on its own. IsDialogActive lets other code ask whether a
 * visible dialog is blocking the guide, and CloseDialog hides every visible one.
 */
using UnityEngine;
using UnityEngine.UI;


using Common;


namespace ClientLogic
{
    public class NotifyDialogManager : BaseGui
    {
        public static readonly string GuiName = "StoryDialog";

        public NotifyDialogNormal[] NotifyDialogNormalList;
        private int myDialogId;

        public NotifyDialogManager ()
        {
        }
        public static void ShowDialog(int id, bool canBlockGuide=true )
        {
            // The opened gui is cast and used directly, so the gui registered under GuiName must
            // carry this component.
            NotifyDialogManager dialog = GuiManager.Instance.Open(GuiName) as NotifyDialogManager;
            dialog.SetDialog(id, canBlockGuide);
        }
        void Awake()
        {
        }

        void Start()
        {

        }

        void OnDestroy()
        {
        }

        public bool IsDialogActive()
        {
            bool ret = false;
            foreach (NotifyDialogNormal dialogNormal in NotifyDialogNormalList)
            {
                // A dialog shown with canBlockGuide false is skipped here, so it can stay on
                // screen without blocking the guide.
                if (dialogNormal.gameObject.activeSelf && dialogNormal.CanBlockGuide)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        public void CloseDialog()
        {
            foreach (NotifyDialogNormal dialogNormal in NotifyDialogNormalList)
            {
                if (dialogNormal.gameObject.activeSelf)
                {
                    GameObjectD.MySetActive(dialogNormal.gameObject, false);
                }
            }
        }


        public void SetDialog(int dialogId, bool canBlockGuide=true)
        {
            myDialogId = dialogId;
            DialogTemplate dialogTemplate = DialogD.Instance.GetDialogTemplate(myDialogId);
            // An unknown id is logged, and the child dialog is neither activated nor changed.
            if (dialogTemplate == null)
            {
                LogUtils.DebugPrintf(string.Format("{0} 不存在，请查看story.csv配置表", myDialogId), PrintfColor.Red);
                return;
            }

            // Only the first entry is used. It is activated before its SetDialog call so that its
            // Awake has run and its button count is set.
            NotifyDialogNormal dialog = NotifyDialogNormalList[0];
            GameObjectD.MySetActive(dialog.gameObject, true);
            dialog.SetDialog(myDialogId, canBlockGuide);
        }
    }
}
