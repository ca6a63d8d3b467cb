/*
 * Runs the ship shop page, which works like the equipment shop. Its list comes from the player's
 * GetCanBuyRoleList rather than from the current chapter, and the new-ship marker shows whenever
 * that list is not empty. SetMyShopRole subscribes to role updates, loads the list and does an
 * unforced refresh; each role update reloads the list and forces a redraw. The same 0.1 s
 * self-scheduling refresh, four-per-row slot mapping and save-on-close apply here.
 */
using Common;
using MyTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    public class MyShopRole : BaseGui
    {

        public static readonly string GuiName = "MyShopRole";
        public Button myReturnBtn;
        public Button myShopBtn;
        public Button myEquipBtn;

        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Text MyShopRoleNum;
        private MyShopRoleItem[] MyShopRoleItems;

        public Text myMoneyText;

        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        //每行角色数量
        private int perColCount = 4;
        //map索引
        List<int> myShopList = new List<int>();

        public Button myInstructionsBtn;
        public GameObject myNewRoleGo;
        /// <summary>
        /// Row indices of the scroll cells as last drawn, compared by IsItemChanged.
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

        public void SetMyShopRole()
        {
            //响应商品数量刷新
            Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                // Removing the handler before adding it keeps repeated calls from subscribing
                // twice.
                player.OnRoleUpdated -= OnShopRoleUpdated;
                player.OnRoleUpdated += OnShopRoleUpdated;
            }
            else
            {
                return;
            }
            RefreshRoleList();
            // This refresh is unforced, so slots are drawn only if IsItemChanged sees a different
            // cell count or row layout. On the first call the stored list is empty, so any
            // existing cells count as a change.
            RefreshRoleInfo(false);
        }

        void OnShopRoleUpdated()
        {
            // The list is reloaded before the forced redraw so the count and slot contents reflect
            // the update.
            RefreshRoleList();
            RefreshRoleInfo(true);
        }
        /// <summary>
        /// Every call schedules another call 0.1 s later; the chain ends when a call finds the
        /// object inactive in the hierarchy.
        /// </summary>
        void RefreshRoleInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            myMoneyText.text = Global.MainMeManager.MainPlayer.GetPropertyAmountDesc((int)PropertyType.ProType_Golden);
            int myCount = myShopList.Count;
            MyShopRoleNum.text = string.Format("库存舰船数:{0}", myCount);
            // Rows are the count divided by four, rounded up: 5 ships give 4/4+1 = 2 rows, and 0
            // ships still give 1 row of empty slots.
            int totalRole = (myCount - 1) / perColCount + 1;
            if (loopVerticalScrollRect == null)
            {
                return;
            }

            // The cells are refilled only when the row count changes.
            if (loopVerticalScrollRect.totalCount != totalRole)
            {
                loopVerticalScrollRect.totalCount = totalRole;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);
            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) => { RefreshRoleInfo(false); });
        }

        private void OnDisable()
        {
            Player player = Global.MainMeManager.Player;
            if (player != null)
            {
                // Once removed here, role updates reach this page again only after SetMyShopRole
                // is called.
                player.OnRoleUpdated -= OnShopRoleUpdated;
            }
        }
        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        /// <summary>
        /// The ship tab button has no action on the ship page.
        /// </summary>
        void OnClickShop()
        {
        }

        void OnClickEquip()
        {
            // Closes this page, which saves first, then opens and fills the equipment shop and
            // sets IsShopRole to false.
            Close();
            BaseGui myGui = GuiManager.Instance.Open(MyShopEquip.GuiName);
            myGui.gameObject.MySetActive(true);
            (myGui as MyShopEquip).SetMyShopEquip();
            Global.MainMeManager.MainPlayer.IsShopRole = false;
        }

        void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Role1");
        }


        //刷新角色显示
        void RefreshRoleList()
        {
            // The list is read from Global.MainMeManager.Player, and its length also drives the
            // new-ship marker.
            myShopList = Global.MainMeManager.Player.GetCanBuyRoleList();
            myNewRoleGo.MySetActive(myShopList.Count > 0 );
        }

        /// <summary>
        /// Collects myIndex from every ScrollIndexCallback1 under the scroll rect. It returns true
        /// and stores the new list when the cell count differs or any position holds another row;
        /// for example, [0,1] becoming [0,2] is a change.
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
        /// A forced redraw skips the comparison and leaves the stored indices unchanged.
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
        /// Slot i of the cell for row r shows list position r*4+i; for example, row 1, slot 3 shows
        /// position 7. Positions past the end are emptied with SetShopRole(). Each cell needs at
        /// least four MyShopRoleItem children.
        /// </summary>
        void RefreshItemInternal()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            //获取商店商品数量
            int oldCount = myShopList.Count;
            MyShopRoleItem myShopRoleItem;
            foreach (var item in myScrollIndexCallback1s)
            {
                MyShopRoleItem[] myShopRoleItems = item.GetComponentsInChildren<MyShopRoleItem>(true);
                for (int i = 0; i < perColCount; ++i)
                {
                    int index = item.myIndex * perColCount + i;
                    myShopRoleItem = myShopRoleItems[i];
                    myShopRoleItem.gameObject.MySetActive(true);
                    //store没有商品时，不显示商品栏
                    if (index < oldCount)
                    {
                        myShopRoleItem.SetShopRole(myShopList[index]);
                    }
                    else
                    {
                        myShopRoleItem.SetShopRole();
                    }
                }
            }
        }
        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Saves all game data after the base close, including when switching to the equipment
        /// shop.
        /// </summary>
        public override void Close()
        {
            base.Close();
            MyGameSaveD.Instance.SaveAllData();
        }
    }

}
