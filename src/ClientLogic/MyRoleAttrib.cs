/*
 * Fills one ship's portrait and stat lines from a Role, each line a Chinese label followed by the
 * role's value. The return button only closes the screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// A ship's attributes; from the shop it also shows the price.
    /// </summary>
    public class MyRoleAttrib : BaseGui
    {
        public static readonly string GuiName = "MyRoleAttrib";

        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myLevelText;
        public Text myHpText;
        public Text myDefendText;
        public Text myMoveText;
        public Text myLoadText;
        public Text myFuelText;
        public Text myPriceText;
        public Button myReturnBtn;

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(Close);
        }

        public void SetRoleAttrib(Role role, bool isShop)
        {
            // The portrait path is built from the role Id, e.g. Id 12 loads sprite/rolehead/h_12;
            // if no sprite has that name, Resources.Load gives null and the Image is left with no
            // sprite.
            myIcon.sprite = Resources.Load<Sprite>("sprite/rolehead/h_" + role.Id);
            myNameText.text = role.Name;
            myTypeText.text = role.TypeName;
            myLevelText.text = string.Format("等级: {0}", role.Level);
            myHpText.text = string.Format("耐久: {0}/{1}", role.Hp, role.MaxHp);
            myDefendText.text = string.Format("装甲: {0}", role.Defend);
            myMoveText.text = string.Format("航速: {0}", role.Move);
            myLoadText.text = string.Format("载重: {0}", role.Load);
            myFuelText.text = string.Format("油耗: {0}", role.FuelCost);
            // The price is written every time but shown only when isShop is true.
            myPriceText.text = string.Format("价格: {0}", role.RoleTemplate.Price);
            myPriceText.gameObject.MySetActive(isShop);
        }
    }
}
