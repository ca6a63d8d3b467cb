/*
 * Shows a role beside the role it would transfer into, along with the level and two item
 * requirements, and performs the transfer once those requirements are met. SetRoleInTransfer must
 * run first. It stores the role, builds the target role from the transfer template for that role's
 * Id, and fills the panel through RefreshAttrib. Both the refresh and the transfer button look up
 * the same template again by myRole.Id, so a template must exist for that Id. Requirement labels
 * turn red when unmet, but the transfer click repeats the checks itself rather than relying on the
 * colours.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

using Common;

namespace ClientLogic
{
    public class MyTransferInfo : BaseGui
    {
        /// <summary>
        /// Role being transferred; it is set by SetRoleInTransfer and read by every later method.
        /// </summary>
        private Role myRole;
        /// <summary>
        /// Preview role built from the template's ToRole; here it is only read to fill the
        /// right-hand labels.
        /// </summary>
        private Role toRole;

        public Image myIcon;
        public Text myNameText ;
        public Text myTypeText ;
        public Text myHpText ;
        public Text myDefenseText ;
        public Text myMoveText ;

        public Image toIcon;
        public Text toNameText ;
        public Text toTypeText ;
        public Text toHpText ;
        public Text toDefenseText ;
        public Text toMoveText ;

        /// <summary>
        /// Slot rows for the current and target roles, indexed by equipment slot 0 to 3; each list
        /// needs at least four entries.
        /// </summary>
        public List<MyTransferInfoItem> myPreList;
        public List<MyTransferInfoItem> myNewList;

        public Text myLevelText ;
        public Text myItem0Text ;
        public Text myItem1Text ;

        public Image myItem0Img ;
        public Image myItem1Img ;

        public Button myReturnBtn ;
        public Button myTransferBtn ;

        public static readonly string GuiName = "RoleTransferInfo";

        public MyTransferInfo()

        {

        }
        void Awake()
        {
            // Listeners are added once in Awake, so repeated SetRoleInTransfer calls do not stack
            // extra handlers on the buttons.
            myReturnBtn.onClick.AddListener(OnReturnClick);
            myTransferBtn.onClick.AddListener(OnTransferClick);
        }
        public void SetRoleInTransfer(Role _myRole)
        {
            myRole = _myRole;
            RoleTransferTemplate template = RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
            // The preview is generated fresh from the template's ToRole id alone, so nothing from
            // myRole carries into it.
            toRole = Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(template.ToRole.ToString(), 1, 0));
            RefreshAttrib();
        }
        private void RefreshAttrib()
        {
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + myRole.Id);
            SetTextContent(myNameText, myRole.Name);
            SetTextContent(myTypeText, myRole.TypeName);
            SetTextContent(myHpText, string.Format("{0}/{1}", myRole.Hp, myRole.MaxHp));
            SetTextContent(myDefenseText, string.Format("防御 {0}", myRole.Defend));
            SetTextContent(myMoveText, string.Format("移动 {0}", myRole.Move));
            EquipMent _myEquipMent;
            // Slots 0 to 3 are queried in turn, and an empty slot passes null so the row is
            // cleared instead of keeping text from a role shown earlier.
            for (int j = 0; j < 4; j++)
            {
                if (myRole.myEquipMents.TryGetValue(j, out _myEquipMent))
                {
                    myPreList[j].SetEquipMent(_myEquipMent);
                }
                else
                {
                    myPreList[j].SetEquipMent(null);
                }
            }


            toIcon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + toRole.Id);
            SetTextContent(toNameText, toRole.Name);
            SetTextContent(toTypeText, toRole.TypeName);
            SetTextContent(toHpText, string.Format("{0}/{1}", toRole.Hp, toRole.MaxHp));
            SetTextContent(toDefenseText, string.Format("防御 {0}", toRole.Defend));
            SetTextContent(toMoveText, string.Format("移动 {0}", toRole.Move));
            for (int j = 0; j < 4; j++)
            {
                if (toRole.myEquipMents.TryGetValue(j, out _myEquipMent))
                {
                    myNewList[j].SetEquipMent(_myEquipMent);
                }
                else
                {
                    myNewList[j].SetEquipMent(null);
                }
            }

            RoleTransferTemplate template = RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);

            // Example: level 8 against a NeedLevel of 10 shows "8/10" in red; at level 10 or above
            // it turns white.
            myLevelText.text = string.Format("{0}/{1}", myRole.Level, template.NeedLevel);
            myLevelText.color = myRole.Level >= template.NeedLevel ? Color.white : Color.red;

            // Each NeedItem entry is read as [item id, required amount]; only entries 0 and 1 are
            // used, so the template needs at least two.
            List<List<int>> NeedItem = template.NeedItem;
            Player mainPlayer = Global.MainMeManager.MainPlayer;

            myItem0Text.text = string.Format("{0}/{1}", mainPlayer.GetPropertyAmountDesc(NeedItem[0][0]), NeedItem[0][1]);
            myItem0Text.color = mainPlayer.GetPropertyAmount(NeedItem[0][0]) >= NeedItem[0][1] ? Color.white : Color.red;

            myItem1Text.text = string.Format("{0}/{1}", mainPlayer.GetPropertyAmountDesc(NeedItem[1][0]), NeedItem[1][1]);
            myItem1Text.color = mainPlayer.GetPropertyAmount(NeedItem[1][0]) >= NeedItem[1][1] ? Color.white : Color.red;

            myItem0Img.sprite = Resources.Load<Sprite>("sprite/item/item_" + NeedItem[0][0]);
            myItem1Img.sprite = Resources.Load<Sprite>("sprite/item/item_" + NeedItem[1][0]);
        }

        private void SetTextContent(Text target, string content)
        {
            // Skipping a null label lets a prefab that lacks one of these texts still fill the
            // rest.
            if (target != null)
            {
                target.text = content;
            }
        }

        void OnReturnClick()
        {
            this.Close();
        }

        void OnTransferClick()
        {
            RoleTransferTemplate template = RoleTransferD.Instance.GetRoleTransferTemplate(myRole.Id);
            List<List<int>> NeedItem = template.NeedItem;
            Player mainPlayer = Global.MainMeManager.MainPlayer;

            // Checks run in order: level, first item, second item. Only the first failure is
            // reported, and TransferRole is not reached.
            if (myRole.Level < template.NeedLevel)
            {
                SystemNotify.ShowNotify("等级不足", 2);
                return ;
            }

            if (mainPlayer.GetPropertyAmount(NeedItem[0][0]) < NeedItem[0][1])
            {
                ItemTemplate itemTemplate = PropertyD.Instance.GetPropertyTemplate<ItemTemplate>(NeedItem[0][0]);
                SystemNotify.ShowNotify(string.Format("{0}不足", itemTemplate.Name), 2);
                return ;
            }
            if (mainPlayer.GetPropertyAmount(NeedItem[1][0]) < NeedItem[1][1])
            {
                ItemTemplate itemTemplate = PropertyD.Instance.GetPropertyTemplate<ItemTemplate>(NeedItem[1][0]);
                SystemNotify.ShowNotify(string.Format("{0}不足", itemTemplate.Name), 2);
                return ;
            }

            // The panel closes only after TransferRole returns; every failed check leaves it open.
            mainPlayer.TransferRole(myRole);
            this.Close();
        }
    }
}
