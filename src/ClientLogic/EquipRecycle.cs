/*
 * Dialog for recycling part of a stack of one equipment into four resources. SetEquipInfo must run
 * before the buttons are used, since it stores the item, reads its stock into equipAmount and
 * resets the count to 1. The add and subtract buttons wrap the count within 1 and the stock. After
 * each change, SetRecycleInfo redraws the count, the remaining stock and the yield of each
 * resource. The recycle button sends the request, shows a notice of the yield and closes the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class EquipRecycle : BaseGui
    {
        readonly static public string GuiName = "EquipRecycle";

        public Button myReturnBtn;
        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myAttackText;
        public Text myCostText;
        public Text myShotRangeText;
        public Text myAttackNumText;
        public Text myWeightText;

        public Image myQualityFlag;

        //---本身属性
        public Button myBtnAddAmount;
        public Button myBtnSubAmount;
        public Button myRecycleAmount;
        public Text myEquipAmount;

        //----获得道具
        public Text myItem3Amount;
        public Text myItem4Amount;
        public Text myItem5Amount;
        public Text myItem6Amount;
        public Text myEquipSurplusAmount;

        /// <summary>
        /// Stock read when the dialog was filled; it is the upper bound for recycleAmount.
        /// </summary>
        private int equipAmount;

        private Equip myEquip;

        /// <summary>
        /// Count to recycle; the buttons keep it between 1 and equipAmount.
        /// </summary>
        int recycleAmount = 1;

        void Awake()
        {
            myReturnBtn.onClick.AddListener(Close);
            myBtnAddAmount.onClick.AddListener(OnBtnAddClick);
            myBtnSubAmount.onClick.AddListener(OnBtnSubClick);
            myRecycleAmount.onClick.AddListener(OnBtnRecycleClick);
        }

        public override void Open()
        {
            base.Open();
        }

        public void SetEquipInfo(Equip equip)
        {
            myEquip = equip;
            equipAmount = equip.Amount;
            recycleAmount = 1;
            myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);

            myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + equip.Quality);
            SetTextContent(myNameText, equip.Name);
            SetTextContent(myTypeText, equip.EquipTypeName);

            SetTextContent(myAttackText, string.Format("攻击: {0}", equip.Attack));
            SetTextContent(myCostText, string.Format("弹耗: {0}", equip.Cost));
            SetTextContent(myShotRangeText, string.Format("射程: {0}~{1}", equip.RangeMin, equip.RangeMax));
            SetTextContent(myAttackNumText, string.Format("射数: {0}", equip.Shots));

            SetTextContent(myWeightText, string.Format("重量: {0}", equip.Weight));

            SetRecycleInfo();

        }

        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Wraps past the top: with stock 3, pressing at 3 goes back to 1.
        /// </summary>
        void OnBtnAddClick()
        {
            recycleAmount++;
            if (recycleAmount>equipAmount)
            {
                recycleAmount = 1;
            }
            SetRecycleInfo();
        }

        /// <summary>
        /// Wraps past the bottom: with stock 3, pressing at 1 goes to 3.
        /// </summary>
        void OnBtnSubClick()
        {
            recycleAmount--;
            if (recycleAmount<=0)
            {
                recycleAmount = equipAmount;
            }
            SetRecycleInfo();
        }

        /// <summary>
        /// The notice is computed locally from the template times the chosen count, not from any
        /// reply. It lists only resources with a nonzero yield, and nothing is shown if all four
        /// are zero.
        /// </summary>
        void OnBtnRecycleClick()
        {
            Global.MainMeManager.MainPlayer.RecycleEquip(myEquip, recycleAmount);
            Common.RecycleTemplate template = Common.RecycleD.Instance.GetRecycleTemplate(myEquip.ClassId);
            string str = string.Empty;
            if (template.Item3!=0)
            {
                str += string.Format("获得燃油{0}", template.Item3 * recycleAmount);
            }
            if (template.Item4 != 0)
            {
                str += string.Format("获得弹药{0}", template.Item4 * recycleAmount);
            }
            if (template.Item5 != 0)
            {
                str += string.Format("获得钢铁{0}", template.Item5 * recycleAmount);
            }
            if (template.Item6 != 0)
            {
                str += string.Format("获得铝材{0}", template.Item6 * recycleAmount);
            }

            if (!string.IsNullOrEmpty(str))
            {
                SystemNotify.ShowNotify(str, 2.0f);
            }
            
            Close();
        }

        /// <summary>
        /// Each yield is the template value times the count, so Item4 of 5 with a count of 3 shows
        /// 15. Remaining is stock minus count.
        /// </summary>
        void SetRecycleInfo()
        {
            SetTextContent(myEquipAmount, string.Format("数量: {0}", recycleAmount));
            SetTextContent(myEquipSurplusAmount, string.Format("剩余数量: {0}", equipAmount - recycleAmount));
            Common.RecycleTemplate template = Common.RecycleD.Instance.GetRecycleTemplate(myEquip.ClassId);
            SetTextContent(myItem3Amount, string.Format("{0}",(template.Item3 * recycleAmount)));
            SetTextContent(myItem4Amount, string.Format("{0}",(template.Item4 * recycleAmount)));
            SetTextContent(myItem5Amount, string.Format("{0}",(template.Item5 * recycleAmount)));
            SetTextContent(myItem6Amount, string.Format("{0}",(template.Item6 * recycleAmount)));
        }

    }
}
