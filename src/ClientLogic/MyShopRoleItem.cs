/*
 * Fills one slot of the ship shop grid from a role class ID, where -1 marks an empty slot. The
 * slot shows the head icon, name, type and price from the role template. Clicking the background
 * opens the role attribute panel for a generated role, and the buy button checks that the player
 * can afford the ship before buying it.
 */
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyShopRoleItem : BaseGui
    {
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myNumText;
        public Button myBackGround;
        public Button myBuyBtn;
        /// <summary>
        /// Found in Awake as the first Text under the buy button; if none exists, SetTextContent
        /// skips the price.
        /// </summary>
        private Text myPriceText;
        private int myClassId;
        Role myRole;

        private void Awake()
        {
            myBackGround.onClick.AddListener(OnClickBtn);
            myBuyBtn.onClick.AddListener(OnClickBuyBtn);
            myPriceText = myBuyBtn.GetComponentInChildren<Text>();
        }

        /// <summary>
        /// Calling with no argument empties the slot.
        /// </summary>
        public void SetShopRole(int classId = -1)
        {
            myClassId = classId;
            RefreshAttrib();
        }

        private void RefreshAttrib()
        {
            // An empty slot only hides its background button; the icon and texts are left as they
            // were.
            if (myClassId == -1)
            {
                myBackGround.gameObject.MySetActive(false);
            }
            else
            {
                RoleTemplate myRoleTemplate = RoleDataD.Instance.GetRoleTemplate(myClassId);
                myBackGround.gameObject.MySetActive(true);
                // The head sprite path uses the template's ClassID.
                myIcon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + myRoleTemplate.ClassID);
                SetTextContent(myNameText, myRoleTemplate.Name);
                RoleTypeTemplate myETType = RoleDataD.Instance.GetRoleTypeTemplate(myRoleTemplate.Rtype);
                SetTextContent(myTypeText, string.Format("{0}", myETType.Name));
                SetTextContent(myPriceText, string.Format("{0}", myRoleTemplate.Price));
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
            // Empty slots ignore background clicks.
            if (myClassId == -1)
            {
                return;
            }
            MyRoleAttrib myGui = GuiManager.Instance.Open(MyRoleAttrib.GuiName) as MyRoleAttrib;
            myGui.gameObject.MySetActive(true);
            if (myRole == null || myRole.Id != myClassId)
            {
                // The role is generated on the first click and reused until the slot holds
                // another ship.
                myRole = Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(myClassId.ToString(), 1, 0));
            }
            myGui.SetRoleAttrib(myRole, true);
        }

        void OnClickBuyBtn()
        {
            // When the player cannot afford the ship, a not-enough-money notice shows for 3 s and
            // no purchase is made.
            if (!Global.MainMeManager.MainPlayer.CanBuyRole(myClassId))
            {
                SystemNotify.ShowNotify("金钱不足", 3.0f);
                return;
            }
            RoleTemplate myRoleTemplate = RoleDataD.Instance.GetRoleTemplate(myClassId);
            // The price notice is shown before BuyRole is called.
            SystemNotify.ShowNotify(string.Format("消耗金币{0}", myRoleTemplate.Price), 2.0f);
            Global.MainMeManager.MainPlayer.BuyRole(myClassId);
        }
    }
}
