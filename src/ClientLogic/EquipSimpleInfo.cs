/*
 * Read-only popup listing one equipment's stats, opened and closed through the BaseGui overrides.
 * Open rebinds the return button, clearing earlier listeners first so repeated opens do not stack
 * Close calls. Each frame, Update polls MousePick and closes the popup on a left click outside its
 * rectangle. SetEquipInfo fills the labels from the item, or blanks the text and sprites when
 * given null.
 */
using System.Collections.Generic;
using ClientLogic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class EquipSimpleInfo : BaseGui
    {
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

        public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;

        public List<Text> MyAttriTextList;


        readonly static public string GuiName = "EquipInfo";

        public override void Open()
        {
            base.Open();

            myReturnBtn.onClick.RemoveAllListeners();
            myReturnBtn.onClick.AddListener(Close);

        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// The outside-click check runs every frame while this component is enabled.
        /// </summary>
        void Update()
        {
            MousePick();
        }

        public void SetEquipInfo(Equip equip)
        {
            if (equip!=null)
            {
                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + equip.Icon);
                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + equip.Quality);

                // Attack equipment shows the weapon pane; anything else shows the stat list.
                GameObjectD.MySetActive(MyWeaponGameObject, equip.EquipTemplate.IsAttackEquip());
                GameObjectD.MySetActive(MyAttriGameObject, !equip.EquipTemplate.IsAttackEquip());
                SetTextContent(myNameText, equip.Name);
                SetTextContent(myTypeText, equip.EquipTypeName);

                SetTextContent(myAttackText, string.Format("攻击: {0}", equip.Attack));
                SetTextContent(myCostText, string.Format("弹耗: {0}", equip.Cost));
                SetTextContent(myShotRangeText, string.Format("射程: {0}~{1}", equip.RangeMin, equip.RangeMax));
                SetTextContent(myAttackNumText, string.Format("射数: {0}", equip.Shots));

                SetTextContent(myWeightText, string.Format("重量: {0}", equip.Weight));

                // Only nonzero template stats get a line, in the order Hp, Defend, Hitrate, Dodge,
                // Load, Ammo, and spare labels are blanked. For example, an item with only Dodge 8
                // and Ammo 20 fills two labels.
                List<string> textList = new List<string>();
                if (equip.EquipTemplate.Hp != 0)
                {
                    textList.Add(string.Format("生命 {0}", equip.EquipTemplate.Hp));
                }
                if (equip.EquipTemplate.Defend != 0)
                {
                    textList.Add(string.Format("防御 {0}", equip.EquipTemplate.Defend));
                }
                if (equip.EquipTemplate.Hitrate != 0)
                {
                    textList.Add(string.Format("命中 {0}", equip.EquipTemplate.Hitrate));
                }
                if (equip.EquipTemplate.Dodge != 0)
                {
                    textList.Add(string.Format("闪避 {0}", equip.EquipTemplate.Dodge));
                }
                if (equip.EquipTemplate.Load != 0)
                {
                    textList.Add(string.Format("载重 {0}", equip.EquipTemplate.Load));
                }
                if (equip.EquipTemplate.Ammo != 0)
                {
                    textList.Add(string.Format("载弹 {0}", equip.EquipTemplate.Ammo));
                }

                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text = (i < textList.Count) ? textList[i] : string.Empty;
                }

            }
            else
            {
                // A null item clears the text and both sprites; the panes and stat labels keep
                // what they last showed.
                myIcon.sprite = null;
                myQualityFlag.sprite = null;
                SetTextContent(myNameText, string.Empty);
                SetTextContent(myTypeText, string.Empty);

                SetTextContent(myAttackText, string.Empty);
                SetTextContent(myCostText, string.Empty);
                SetTextContent(myShotRangeText, string.Empty);
                SetTextContent(myAttackNumText, string.Empty);
                SetTextContent(myWeightText, string.Empty);
            }



        }

        /// <summary>
        /// Null labels are skipped, so an unassigned field does not cause a null dereference.
        /// </summary>
        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }


        
        void MobileClick()
        {
            if (Input.touchCount == 1)
            {
                //只有单点触碰时 程序会被执行
                //单点触碰的信息
                Touch t = Input.GetTouch(0);
                if (t.phase == TouchPhase.Began)
                {

                    CloseWindow(Input.GetTouch(0).position);
                }
            }
        }



        void MousePick()
        {
            if (Input.GetMouseButtonDown(0))
            {
                CloseWindow(Input.mousePosition);
            }
        }
        /// <summary>
        /// A point inside the popup's rectangle, tested against Camera.current, leaves the popup
        /// open; any other point closes it.
        /// </summary>
        void CloseWindow(Vector3 pos)
        {
            RectTransform rectTransform = GetComponent<RectTransform>();
            if (RectTransformUtility.RectangleContainsScreenPoint(rectTransform, pos, Camera.current))
            {
                return;
            }
            Close();
        }
    }
}
