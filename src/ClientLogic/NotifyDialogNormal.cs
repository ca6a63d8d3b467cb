/*
 * Runs a chain of dialog templates in one panel. SetDialog shows a template's text, portrait and
 * one button per action. A click on a choice button or on the panel body then advances along the
 * template's Next link. Before advancing, the template's ApplyScript is invoked with the chosen
 * button index, and a button click can also grant the Bonus entry at that index. The chain ends
 * and the panel hides when Next is 0 or the stored id has no template.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


using Common;


namespace ClientLogic
{
    public class NotifyDialogNormal : BaseGui
    {
        public static readonly string GuiName = "NotifyDialogNormal";

        public Text title;
        public Text content;
        public Image myImage;
        public List<Button> myButtonList;
        public bool CanBlockGuide=true;

        private int dialogId;
        private int myButtonCount;
        private UGUIEventListener myEventListener;


        public NotifyDialogNormal ()
        {
        }
        void Awake()
        {
            myButtonCount = myButtonList.Count;
            myEventListener = UGUIEventListener.Get(gameObject);
            // Removing before adding keeps a single subscription even if this handler was already
            // attached to the object.
            myEventListener.MyOnClick -= MyEventListener_onClick;
            myEventListener.MyOnClick += MyEventListener_onClick;

            foreach (Button _btn in myButtonList)
            {
                // Copying into a local for the lambda gives each button's handler its own button.
                Button btn = _btn;
                btn.onClick.AddListener( () => OnBtnClicked(btn) );
            }
        }

        void Start()
        {

        }

        void OnDestroy()
        {
        }

        void MyEventListener_onClick(GameObject go)
        {
            // Body clicks are ignored while any choice button is visible, so they only advance
            // steps that have no actions.
            foreach (Button btn in myButtonList)
            {
                if (btn.gameObject.activeInHierarchy)
                {
                    return;
                }
            }

            DialogTemplate dialog = DialogD.Instance.GetDialogTemplate(dialogId);
            if (dialog == null)
            {
                GameObjectD.MySetActive(gameObject, false);
                return;
            }
            if (dialog.ApplyScript != 0)
            {
                // A body click passes button index 0 to the script, the same index as clicking the
                // first button.
                FormulaD.Instance.InvokeScript(dialog.ApplyScript, 0, dialog);
            }

            if (dialog.Next != 0)
            {
                SetDialog(dialog.Next, CanBlockGuide);
            }
            else
            {
                GameObjectD.MySetActive(gameObject, false);
            }
        }

        void OnBtnClicked(Button currentBtn)
        {
            DialogTemplate dialog = DialogD.Instance.GetDialogTemplate(dialogId);
            if (dialog == null)
            {
                GameObjectD.MySetActive(gameObject, false);
                return;
            }
            // The index in myButtonList matches the position of the action text that SetDialog
            // wrote onto that button.
            int buttonId = myButtonList.IndexOf(currentBtn);
            if (dialog.ApplyScript != 0)
            {
                FormulaD.Instance.InvokeScript(dialog.ApplyScript, buttonId, dialog);
            }
            List<string> bonus = dialog.Bonus;
            // 判断是否有奖励
            if (bonus.Count > buttonId)// 如果有，显示奖励提示
            {
                // Example: clicking the second button gives buttonId 1. With a Bonus list of two
                // entries whose second is non-empty, that entry is rolled and added to the
                // baggage. With one entry, or an empty string, nothing is granted.
                string bonusId = bonus[buttonId];
                if (!string.IsNullOrEmpty(bonusId))
                {
                    BonusD.BonusData bonusData = BonusD.Instance.RandomBonus(bonusId);
                    Global.MainMeManager.MainPlayer.BonusToBaggage(bonusData, ItemGainSource.STORY);
                    // Role rewards are announced by name only; equipment and items show the rolled
                    // count before the name.
                    if (bonusData.type == BonusType.RType || bonusData.type == BonusType.Role)
                    {
                        RoleTemplate roleTemplate = RoleDataD.Instance.GetRoleTemplate(bonusData.id);
                        SystemNotify.ShowNotify(string.Format("获得 {0}", roleTemplate.Name), 2);
                    }
                    else
                    {
                        PropertyTemplate propertyTemplate = PropertyD.Instance.GetPropertyTemplate(bonusData.id);
                        string itemName;
                        if (PropertyD.Instance.IsEquip(bonusData.id))
                        {
                            itemName = (propertyTemplate as EquipTemplate).Name;
                        }
                        else
                        {
                            itemName = (propertyTemplate as ItemTemplate).Name;
                        }
                        SystemNotify.ShowNotify(string.Format("获得 {0} {1}", bonusData.num, itemName), 2);
                    }
                }
            }
            if (dialog.Next != 0)// 如果有，显示下一个对话
            {
                SetDialog(dialog.Next, CanBlockGuide);
            }
            else
            {
                GameObjectD.MySetActive(gameObject, false);
            }
        }

        public void SetDialog(int _dialogId, bool canBlockGuide = true)
        {
            // The id is stored even when it is unknown. A later click then finds no template and
            // hides the dialog.
            dialogId = _dialogId;
            CanBlockGuide = canBlockGuide;
            DialogTemplate dialog = DialogD.Instance.GetDialogTemplate(dialogId);
            if (dialog == null)
            {
                LogUtils.Info(" dialogId: " + dialogId);
                return;
            }
            content.text = dialog.Content;


            // Buttons past the action count are hidden: with three buttons and two actions, the
            // third is hidden. With no actions, all are hidden and a body click advances instead.
            // The loop relies on myButtonCount having been set in Awake.
            int actionCount = dialog.Action.Count;
            for (int i = 0; i < myButtonCount; i++) 
            {
                Button btn = myButtonList[i];
                if (i < actionCount)
                {
                    GameObjectD.MySetActive(btn.gameObject, true);
                    btn.GetComponentInChildren<Text>().text = dialog.Action[i];
                }
                else
                {
                    GameObjectD.MySetActive(btn.gameObject, false);
                }
            }

            myImage.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + dialog.Role);
        }
    }
}
