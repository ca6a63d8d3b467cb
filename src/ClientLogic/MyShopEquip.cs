/*
 * Runs the equipment shop page. It lists the equipment for sale in the player's current main
 * chapter in a recycled vertical scroll list with four slots per row, and shows the player's gold
 * and the stock count. SetMyShopEquip subscribes to the player's item updates, loads the list and
 * forces a redraw. RefreshEquipInfo then schedules itself every 0.1 s through JobManager while the
 * object is active in the hierarchy, and it redraws slots only when the rows held by the scroll
 * cells change. Closing the page saves all game data, and OnDisable removes the item-update
 * handler.
 */
using Common;
using MyTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyShopEquip : BaseGui
    {
        public static readonly string GuiName = "MyShopEquip";
        public Button myReturnBtn;
        public Button myShopBtn;
        public Button myEquipBtn;
        public Text myMoneyText;

        public LoopVerticalScrollRect loopVerticalScrollRect;
        private MyShopEquipItem[] MyShopEquipItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        public Text MyShopEquipNum;

        public Button myInstructionsBtn;
        public GameObject myNewRoleGo;
        //每行装备数量
        private int perColCount = 4;
        //map索引
        List<int> myShopList = new List<int>();

        /// <summary>
        /// Row indices of the scroll cells as last drawn, in child order; IsItemChanged compares
        /// the current cells against this list.
        /// </summary>
        List<int> myItemIndexs = new List<int>();

        //打开该界面的时候播放的音乐
        public override void Open()
        {
            // Opening the page also opens the shop audio GUI.
            base.Open();
            GuiManager.Instance.Open(PlayAudioShop.GuiName);
        }

        private void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myShopBtn.onClick.AddListener(OnClickShop);
            myEquipBtn.onClick.AddListener(OnClickEquip);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public void SetMyShopEquip()
        {
            //响应商品数量刷新
            Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                // Removing the handler before adding it keeps repeated calls from subscribing
                // twice.
                player.OnItemUpdated -= OnShopItemUpdated;
                player.OnItemUpdated += OnShopItemUpdated;
            }
            else
            {
                // Without a player, the shop list and the view keep their previous contents.
                return;
            }
            //判断是否需要显示新装备按钮
            myNewRoleGo.MySetActive(player.HasNewShopRole());
            //刷新装备
            myShopList = PropertyD.Instance.GetShopEquipByChapter(player.MainChapter);
            RefreshInfo();
        }

        void RefreshInfo()
        {
            RefreshEquipInfo(true);
        }

        void OnShopItemUpdated()
        {
            RefreshEquipInfo(true);
        }

        /// <summary>
        /// Every call schedules another call 0.1 s later, and each outside call starts its own
        /// chain. A chain ends only when a call finds the object inactive and returns before
        /// scheduling.
        /// </summary>
        void RefreshEquipInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            myMoneyText.text = Global.MainMeManager.MainPlayer.GetPropertyAmountDesc((int)PropertyType.ProType_Golden);
            int myCount = myShopList.Count;
            MyShopEquipNum.text = string.Format("库存装备数:{0}", myCount);
            // Row count is the item count divided by four, rounded up: 9 items give 8/4+1 = 3 rows
            // and 8 give 2. With 0 items, -1/4 truncates to 0, so one row of empty slots still
            // shows.
            int totalRole = (myCount - 1) / perColCount + 1;
            if (loopVerticalScrollRect == null)
            {
                return;
            }

            // totalCount is changed and the cells refilled only when the row count differs.
            if (loopVerticalScrollRect.totalCount != totalRole)
            {
                loopVerticalScrollRect.totalCount = totalRole;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);
            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) => { RefreshEquipInfo(false); });
        }

        /// <summary>
        /// Collects myIndex from every ScrollIndexCallback1 under the scroll rect, inactive ones
        /// included. It returns true and stores the new list when the cell count differs or any
        /// position holds a different row; for example, [0,1,2] becoming [1,2,3] counts as a
        /// change.
        /// </summary>
        bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int index = 0;
            bool ret = false;
            int oldCount = myItemIndexs.Count;
            int newCount = myScrollIndexCallback1s.Length;
            List<int> myIndexs = new List<int>();
            foreach (var item in myScrollIndexCallback1s)
            {
                myIndexs.Add(item.myIndex);
                if (oldCount > index && myItemIndexs[index] != myIndexs[index])
                {
                    ret = true;
                }
                ++index;
            }
            if (oldCount != newCount)
            {
                myItemIndexs = myIndexs;
                return true;
            }

            if (ret)
            {
                myItemIndexs = myIndexs;
            }
            return ret;
        }

        /// <summary>
        /// A forced redraw skips IsItemChanged, so the stored indices are not updated, and the next
        /// unforced check may redraw once more.
        /// </summary>
        void RefreshItem(bool force = false)
        {
            if (!force && !IsItemChanged())
            {
                return;
            }
            RefreshItemInternal();
        }

        /// <summary>
        /// Slot i of the cell for row r shows list position r*4+i; for example, row 2, slot 1 shows
        /// position 9. Positions past the end get SetEquipMent() with -1, which hides that slot's
        /// background. Each cell needs at least four MyShopEquipItem children.
        /// </summary>
        void RefreshItemInternal()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            //获取商店商品数量
            int oldCount = myShopList.Count;

            foreach (var item in myScrollIndexCallback1s)
            {
                MyShopEquipItem[] myShopEquipItems = item.GetComponentsInChildren<MyShopEquipItem>(true);
                for (int i = 0; i < perColCount; ++i)
                {
                    int index = item.myIndex * perColCount + i;
                    MyShopEquipItem equipItem = myShopEquipItems[i];
                    // The slot object is always activated; an empty slot is shown by SetEquipMent
                    // hiding its background instead.
                    equipItem.gameObject.MySetActive(true);
                    //store没有商品时，不显示商品栏
                    if (index < oldCount)
                    {
                        equipItem.SetEquipMent(myShopList[index]);
                    }
                    else
                    {
                        equipItem.SetEquipMent();
                    }
                }
            }
        }

        /// <summary>
        /// Once the handler is removed here, item updates reach this page again only after
        /// SetMyShopEquip is called.
        /// </summary>
        private void OnDisable()
        {
            Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                player.OnItemUpdated -= OnShopItemUpdated;
            }
        }

        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        /// <summary>
        /// Closes this page, which saves first, then opens and fills the role shop and sets
        /// IsShopRole to true.
        /// </summary>
        void OnClickShop()
        {
            Close();
            BaseGui myGui = GuiManager.Instance.Open(MyShopRole.GuiName);
            myGui.gameObject.MySetActive(true);
            (myGui as MyShopRole).SetMyShopRole();
            Global.MainMeManager.MainPlayer.IsShopRole = true;
        }

        /// <summary>
        /// The equipment tab button has no action on the equipment page.
        /// </summary>
        void OnClickEquip()
        {
        }

        void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Role2");
        }

        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Every close path, including page switches, saves all game data after the base close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            MyGameSaveD.Instance.SaveAllData();
        }
    }

}
