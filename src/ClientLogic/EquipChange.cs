/*
 * Shows one equipment slot of a role: the item it holds, a weight bar that splits the role's load
 * between the other slots and this one, and a recycled scroll list of the player's equipment of
 * the slot's type. SetRoleEquipMent must run first, because every refresh reads the stored role
 * and slot index. RefreshInfo calls RefreshDetail for the item and weight bar, and
 * RefreshEquipInfo for the list. The list keeps polling itself through JobManager and rebinds rows
 * only when forced or when IsItemChanged sees the visible row indices move. The role's equipment
 * event and the player's item event trigger refreshes, and OnDisable unhooks them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ClientLogic
{
    public class EquipChange : BaseGui
    {
        /// <summary>
        /// Row indices of the scroll cells as IsItemChanged last saw them. They are compared
        /// position by position with the current cells to decide whether rows need rebinding.
        /// </summary>
        List<int> myItemIndexs = new List<int>();

        /// <summary>
        /// Set in Awake and OnEnable and cleared in OnDestroy. The guide callbacks in GuideEquip
        /// reach the open panel through it.
        /// </summary>
        public static EquipChange myInstance;

        public Button myReturnBtn;
        public Button myUnLoadBtn;
        public Button mySureBtn;

        public Image myIcon;
        public Text myNameText;
        public Text myTypeText;
        public Text myNumText;
        public Text myAttackText;
        public Text myCostText;
        public Text myShotRangeText;
        public Text myAttackNumText;
        public Text myWeightText;
        /// <summary>
        /// The total image's width stands for the role's whole load. The other and current images
        /// are resized as shares of that width.
        /// </summary>
        public Image myOtherWeightImage;
        public Image myCurrentWeightImage;
        public Image myTotalWeightImage;

        public Image myQualityFlag;

        /// <summary>
        /// Shown together with the weapon pane, and only for attack equipment.
        /// </summary>
        public GameObject Title3Gameobject;

        public GameObject MyWeaponGameObject;
        public GameObject MyAttriGameObject;

        /// <summary>
        /// Filled in order with the template's nonzero stats; any labels left over are blanked.
        /// </summary>
        public List<Text> MyAttriTextList;

        public LoopVerticalScrollRect loopVerticalScrollRect;


        readonly static public string GuiName = "EquipChange";


        /// <summary>
        /// Scratch array reused for each row in RefreshItem; only its first element is bound.
        /// </summary>
        MyRoleEquipItem[] MyRoleEquipItems;

        /// <summary>
        /// Slot key shared by myRole.myEquipMents, myRole.equipTypes and the unequip call.
        /// </summary>
        int myEquipmentIndex;
        Role myRole;

        void Awake()
        {
            myInstance = this;

            myReturnBtn.onClick.AddListener(OnClickReturn);
            myUnLoadBtn.onClick.AddListener(OnUnLoadClickBtn);
            mySureBtn.onClick.AddListener(OnClickSure);
        }

        void OnDestroy()
        {
            myInstance = null;
        }

        void OnEnable()
        {
            myInstance = this;
        }

        public void SetRoleEquipMent(Role role, int index)
        {
            myRole = role;
            myEquipmentIndex = index;
            // Removing each handler before adding it keeps one subscription per handler when the
            // same role is set again while the panel is open.
            myRole.OnEquipUpdated -= OnEquipChangeEquipUpdated;
            myRole.OnEquipUpdated += OnEquipChangeEquipUpdated;
            myRole.myPlayer.OnItemUpdated -= OnEquipChangeItemUpdated;
            myRole.myPlayer.OnItemUpdated += OnEquipChangeItemUpdated;

            Common.Player player = Global.MainMeManager.MainPlayer;
            // The guide dialog appears only when the OperateGuide02 group is complete, the
            // EquipGuide group is not, and its EquipGuide04 step is.
            if (player.isCompletedGroupGuide("OperateGuide02") && !player.isCompletedGroupGuide("EquipGuide") && player.isCompletedTempGuide("EquipGuide04"))
            {
                NotifyDialogManager dialog = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
                dialog.SetDialog(100160, true);
            }


            // Forced, so every visible row is rebound for the new role and slot even if the row
            // indices have not changed.
            RefreshInfo(true);
        }

        void RefreshInfo(bool force = false)
        {
            // Skips all drawing while the panel is not active in the hierarchy.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            RefreshDetail();
            RefreshEquipInfo(force);
            RefreshBaseInfo();
        }

        void OnDisable()
        {
            if (myRole!=null)
            {
                myRole.OnEquipUpdated -= OnEquipChangeEquipUpdated;
                myRole.myPlayer.OnItemUpdated -= OnEquipChangeItemUpdated;
            }
        }

        void RefreshDetail()
        {
            EquipMent equip;
            // TryGetValue leaves equip null for an empty slot, which selects the clearing branch
            // below.
            myRole.myEquipMents.TryGetValue(myEquipmentIndex, out equip);

            // Full bar width. Each segment below is this width times its weight divided by the
            // role's load.
            float longestLength = myTotalWeightImage.rectTransform.sizeDelta.x;

            if (equip != null)
            {
                Equip target = equip.Equip;

                // Attack equipment shows the weapon pane and its title; anything else shows the
                // stat list.
                GameObjectD.MySetActive(MyWeaponGameObject, target.EquipTemplate.IsAttackEquip());
                GameObjectD.MySetActive(MyAttriGameObject, !target.EquipTemplate.IsAttackEquip());
                GameObjectD.MySetActive(Title3Gameobject, target.EquipTemplate.IsAttackEquip());


                myIcon.sprite = Resources.Load<Sprite>("sprite/equip/equip_" + target.Icon);

                myQualityFlag.sprite = Resources.Load<Sprite>("sprite/normal/quality_" + target.Quality);
                SetTextContent(myNameText, target.Name);
                SetTextContent(myTypeText, target.EquipTypeName);
                SetTextContent(myNumText, string.Format("x{0}", target.Amount));

                SetTextContent(myAttackText, string.Format("攻击: {0}", target.Attack));
                SetTextContent(myCostText, string.Format("弹耗: {0}", target.Cost));
                SetTextContent(myShotRangeText, string.Format("射程: {0}~{1}", target.RangeMin, target.RangeMax));
                SetTextContent(myAttackNumText, string.Format("射数: {0}", target.Shots));

                // Only nonzero template stats get a line, in the fixed order Hp, Defend, Hitrate,
                // Dodge, Load, Ammo. For example, Hp 50, Defend 0 and Hitrate 10 fill the first
                // two labels and blank the rest. Stats beyond the label count are not shown.
                List<string> textList = new List<string>();
                if (target.EquipTemplate.Hp != 0)
                {
                    textList.Add(string.Format("生命 {0}", target.EquipTemplate.Hp));
                }
                if (target.EquipTemplate.Defend != 0)
                {
                    textList.Add(string.Format("防御 {0}", target.EquipTemplate.Defend));
                }
                if (target.EquipTemplate.Hitrate != 0)
                {
                    textList.Add(string.Format("命中 {0}", target.EquipTemplate.Hitrate));
                }
                if (target.EquipTemplate.Dodge != 0)
                {
                    textList.Add(string.Format("闪避 {0}", target.EquipTemplate.Dodge));
                }
                if (target.EquipTemplate.Load != 0)
                {
                    textList.Add(string.Format("载重 {0}", target.EquipTemplate.Load));
                }
                if (target.EquipTemplate.Ammo != 0)
                {
                    textList.Add(string.Format("载弹 {0}", target.EquipTemplate.Ammo));
                }

                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text = (i < textList.Count) ? textList[i] : string.Empty;
                }

                SetTextContent(myWeightText, string.Format("重量: {0}", target.Weight));

                // This item's share counts the whole stack. Weight 5 times amount 2 on a role load
                // of 100 gives 0.1, so a 400-wide bar draws a 40-wide segment.
                float ratio = ((float)(target.Weight * target.Amount)) / myRole.Load;


                Vector2 len = myCurrentWeightImage.rectTransform.sizeDelta;

                len.x = longestLength * ratio;

                Vector2 pos = new Vector2();

                GameObjectD.MySetActive(myCurrentWeightImage.gameObject, true);

                myCurrentWeightImage.rectTransform.sizeDelta = len;


                // Covers every other slot's weight. With other weight 30 on that same load, the
                // other segment is 120 wide and placed at 60, and the current segment moves to its
                // right at 20 + 120 = 140.
                float otherRatio = ((float)GetOtherWeight()) / myRole.Load;

                // Positions are segment centres: the other segment spans 0 to otherWidth and the
                // current one follows it. With no other weight, the current segment starts at 0.
                if (otherRatio.Equals(0))
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, false);
                    pos.x = myCurrentWeightImage.rectTransform.sizeDelta.x / 2;
                    pos.y = myCurrentWeightImage.rectTransform.anchoredPosition.y;
                    myCurrentWeightImage.rectTransform.anchoredPosition = pos;
                }
                else
                {

                    float otherWidth = longestLength * otherRatio;
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, true);
                    len = myOtherWeightImage.rectTransform.sizeDelta;

                    len.x = otherWidth;

                    myOtherWeightImage.rectTransform.sizeDelta = len;

                    pos.x = otherWidth / 2;
                    pos.y = myOtherWeightImage.rectTransform.anchoredPosition.y;
                    myOtherWeightImage.rectTransform.anchoredPosition = pos;
                    
                    pos.x = myCurrentWeightImage.rectTransform.sizeDelta.x / 2 + otherWidth;
                    pos.y = myCurrentWeightImage.rectTransform.anchoredPosition.y;
                    myCurrentWeightImage.rectTransform.anchoredPosition = pos;
                }


                
            }
            else
            {
                myIcon.sprite = null;
                SetTextContent(myNameText, string.Empty);
                SetTextContent(myTypeText, string.Empty);
                SetTextContent(myNumText, string.Empty);

                SetTextContent(myAttackText, string.Empty);
                SetTextContent(myCostText, string.Empty);
                SetTextContent(myShotRangeText, string.Empty);
                SetTextContent(myAttackNumText, string.Empty);
                SetTextContent(myWeightText, string.Empty);



                for (int i = 0; i < MyAttriTextList.Count; i++)
                {
                    MyAttriTextList[i].text =string.Empty;
                }

                // An empty slot still shows the other slots' share, so the load already in use
                // stays visible; the current segment is hidden.
                float otherRatio = ((float)GetOtherWeight()) / myRole.Load;

                if (otherRatio.Equals(0))
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, false);
                }
                else
                {
                    GameObjectD.MySetActive(myOtherWeightImage.gameObject, true);
                    float otherWidth = longestLength * otherRatio;

                    Vector2 len = myOtherWeightImage.rectTransform.sizeDelta;

                    len.x = otherWidth;
                    myOtherWeightImage.rectTransform.sizeDelta = len;

                    Vector2 pos = new Vector2();
                    pos.x = otherWidth / 2;
                    pos.y = myOtherWeightImage.rectTransform.anchoredPosition.y;
                    myOtherWeightImage.rectTransform.anchoredPosition = pos;
                }

                GameObjectD.MySetActive(myCurrentWeightImage.gameObject, false);
            }
        }

        /// <summary>
        /// Runs guide steps 05, 06 and 07 as a chain, each started from the previous step's
        /// completion callback and recorded on the player. Step 06 closes this panel through
        /// myInstance. Step 07 marks the guide complete, closes MyRoleAttrib if it is open, and
        /// hands on to MyRoleInfo's repair dialog.
        /// </summary>
        public void GuideEquip()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (player.isCompletedGroupGuide("OperateGuide02") && player.CanEquipGuide())
            {
                Guide.ShowGuide("EquipGuide05", null, () =>
                {
                    player.addCompletedTempGuide("EquipGuide05");
                    Guide.ShowGuide("EquipGuide06", null, () =>
                    {
                        player.addCompletedTempGuide("EquipGuide06");
                        EquipChange.myInstance.Close();
                        if (player.isCompletedTempGuide("EquipGuide06"))
                        {
                            Guide.ShowGuide("EquipGuide07", null, () =>
                            {
                                Common.GuideD.Instance.CompletedGuide("EquipGuide07");
                                BaseGui gui = GuiManager.Instance.GetGui("MyRoleAttrib");
                                if (gui != null && gui.IsOpened)
                                {
                                    gui.Close();
                                }
                                MyRoleInfo.myInstance.TriggerGuideRepairDialog();

                            }, false);
                        }

                    }, false);
                }, true);

            }
        }

        /// <summary>
        /// Sums weight times amount over every slot except the current one. For example, slots
        /// holding 3 x2 and 4 x1 beside the current one give 10. Each stored EquipMent must carry a
        /// non-null Equip.
        /// </summary>
        int GetOtherWeight()
        {
            Dictionary<int, EquipMent> myEquipMents = myRole.myEquipMents;

            int weight = 0;
            foreach (var cEquip in myEquipMents)
            {
                if (cEquip.Key == myEquipmentIndex)
                {
                    continue;
                }
                weight += cEquip.Value.Equip.Weight * cEquip.Value.Equip.Amount;
            }

            return weight;
        }

        void RefreshEquipInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (loopVerticalScrollRect == null)
            {
                return;
            }

            // The slot's type selects which of the player's equipment fills the list.
            int equipType = myRole.equipTypes[myEquipmentIndex];
            List<Equip> equipList = myRole.myPlayer.GetEquipListByType(equipType);

            int scrollItemTotalCount = equipList.Count;

            // Only a change in count resizes the list and refills it from the first cell, so
            // polling does not reset the scroll position each time.
            if (loopVerticalScrollRect.totalCount != scrollItemTotalCount)
            {
                loopVerticalScrollRect.totalCount = scrollItemTotalCount;
                loopVerticalScrollRect.RefillCells(0);
            }

            RefreshItem(force);

            // Schedules the next poll with a 0.1 delay. The chain stops once the panel is inactive
            // or has no scroll rect, because those early returns come before this call.
            JobManager.Instance.AddJobEventHandler(0.1f, ob =>
            {
                RefreshEquipInfo(false);
            });
        }


        ScrollIndexCallback1[] myScrollIndexCallback1s;

        /// <summary>
        /// Reports whether the cells, inactive ones included, now show different row indices than
        /// last time. For example, a cache of [0,1,2] against [1,2,3] after scrolling gives true,
        /// and any change in cell count gives true. The cache is replaced only when something
        /// changed.
        /// </summary>
        bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            int index = 0;
            bool result = false;
            int oldCount = myItemIndexs.Count;

            int newCount = myScrollIndexCallback1s.Length;

            List<int> newItemIndexs = new List<int>();

            foreach (var cScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                newItemIndexs.Add(cScrollIndexCallback1.myIndex);
                if (oldCount > index)
                {
                    if (myItemIndexs[index] != newItemIndexs[index])
                    {
                        result = true;
                        
                    }
                }
                index++;
            }

            if (oldCount != newCount)
            {
                myItemIndexs = newItemIndexs;
                return true;
            }

            if (result)
            {
                myItemIndexs = newItemIndexs;
            }

            return result;
        }

        void RefreshItem(bool force)
        {
            // Unforced calls from polling and equipment events skip rebinding when the visible
            // rows have not moved.
            if (!force && !IsItemChanged())
            {
                return;
            }

            // Collected again here because IsItemChanged, which also collects them, is skipped
            // when forced.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            int equipType = myRole.equipTypes[myEquipmentIndex];
            List<Equip> equipList = myRole.myPlayer.GetEquipListByType(equipType);

            int count = equipList.Count;

            MyRoleEquipItem myRoleEquipItem;

            foreach (var cScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                MyRoleEquipItems = cScrollIndexCallback1.GetComponentsInChildren<MyRoleEquipItem>(true);

                int index = cScrollIndexCallback1.myIndex;

                // Each cell must hold a MyRoleEquipItem; the first one is activated and bound.
                myRoleEquipItem = MyRoleEquipItems[0];
                GameObjectD.MySetActive(myRoleEquipItem.gameObject, true);
                // Cells past the end of the list, such as index 5 of a 5-item list, are bound with
                // null.
                if (index < count)
                {

                    
                    myRoleEquipItem.SetEquipMent(myRole, equipList[index], myEquipmentIndex);
                }
                else
                {
                    myRoleEquipItem.SetEquipMent(myRole, null, myEquipmentIndex);
                }
            }
        }

        void RefreshBaseInfo()
        {

        }

        void OnClickReturn()
        {
            Close();
        }

        void OnUnLoadClickBtn()
        {
            // Nothing is redrawn here; the panel updates only if the role or player raises the
            // events hooked in SetRoleEquipMent.
            myRole.myPlayer.UnEquip(myRole, myEquipmentIndex);
        }

        void OnClickSure()
        {
            Close();
        }

        /// <summary>
        /// Unforced, so rows are rebound only if the visible indices changed, while the detail and
        /// weight bar are always redrawn.
        /// </summary>
        void OnEquipChangeEquipUpdated()
        {
            RefreshInfo();
        }

        /// <summary>
        /// Amounts can change without moving a row, as after a recycle, so every row is rebound.
        /// </summary>
        void OnEquipChangeItemUpdated()
        {
            RefreshInfo(true);
        }

        /// <summary>
        /// Null labels are skipped, so an unassigned field does not cause a null dereference.
        /// </summary>
        void SetTextContent( Text target, string content )
        {
            if (target!=null )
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
        /// Closes only when the point lies outside this panel's rectangle, so clicks inside it keep
        /// it open.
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
