/*
 * Fills one slot of the equipment shop grid from an equipment class ID, where -1 marks an empty
 * slot. The slot shows the template's icon, quality, name, type and price, along with the player's
 * owned count. Clicking the background opens a detail panel for an equipment entity, and the buy
 * button checks that the player can afford the item before buying it.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyShopEquipItem : BaseGui
    {
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myNumText;
        public Button myBackGround;
        public Button myBuyBtn;
        public Image myQualityFlag;
        /// <summary>
        /// Found in Awake as the first Text under the buy button; if none exists, SetTextContent
        /// skips the price.
        /// </summary>
        private Text myPriceText;
        private int myClassId;
        Equip myEquip;

        private void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
            myBuyBtn.onClick.AddListener(OnClickBuyBtn);
            myPriceText = myBuyBtn.GetComponentInChildren<Text>();
        }

        /// <summary>
        /// Calling with no argument empties the slot.
        /// </summary>
        public void SetEquipMent(int classId = -1)
        {
            myClassId = classId;
            RefreshAttrib();
        }

        private void RefreshAttrib()
        {
            // An empty slot only hides its background button; the icon and texts keep whatever
            // they showed before.
            if (myClassId == -1)
            {
                myBackGround.gameObject.MySetActive(false);
            }
            else
            {
                EquipTemplate myET = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(myClassId);
                myBackGround.gameObject.MySetActive(true);
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + myET.Icon);
                myQualityFlag.sprite= Resources.Load<Sprite>("sprite/normal/quality_" + myET.Quality);
                SetTextContent(myNameText, myET.Name);
                // The owned count is read only at refresh time, so it changes on screen when the
                // parent page next redraws this slot.
                SetTextContent(myNumText, string.Format("{0}", Global.MainMeManager.MainPlayer.GetPropertyAmount(myClassId)));
                EquipTypeTemplate myETType = PropertyD.Instance.GetEquipTypeTemplate(myET.Etype);
                SetTextContent(myTypeText, string.Format("{0}", myETType.Name));
                SetTextContent(myPriceText, string.Format("{0}", myET.Price));
            }
        }

        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        void OnClickBtn()
        {
            // The entity is created on the first click and reused until the slot holds another
            // equipment.
            if (myEquip == null || myEquip.ClassId != myClassId)
            {
                myEquip = PropertyD.Instance.CreatePropertyEntity<Equip>(myClassId);
            }
            EquipSimpleInfo myGui = (EquipSimpleInfo)GuiManager.Instance.Open(EquipSimpleInfo.GuiName);
            myGui.SetEquipInfo(myEquip);
        }    

        void OnClickBuyBtn()
        {
            // When the player cannot afford the item, a not-enough-money notice shows for 3 s and
            // nothing is bought.
            if (!Global.MainMeManager.MainPlayer.CanBuyProperty(myClassId))
            {
                SystemNotify.ShowNotify("金钱不足", 3.0f);
                return;
            }
            EquipTemplate myET = PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(myClassId);
            // The price notice is shown before BuyProperty is called.
            SystemNotify.ShowNotify(string.Format("消耗金币{0}", myET.Price), 2.0f);
            Global.MainMeManager.MainPlayer.BuyProperty(myClassId);
        }
    }
}
