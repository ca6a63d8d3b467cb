/*
 * Shows one route entry in a list: whether the player has started it, whether it is unlocked by
 * main-story progress, how long it has been running and how many resources it has produced.
 * SetRouteItem stores the template and calls RefreshInfo, which reads the main player's route
 * start times and completed chapter and sub-chapter. The Start and Finish buttons, wired in Awake,
 * open the formation panel or the route info panel for the stored template, and they do nothing
 * until SetRouteItem has run. The unlock test appears in both RefreshInfo and OnClickStart, so a
 * change to the unlock rule must be made in both places.
 */
using Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace ClientLogic
{
    public class MyRouteItem : BaseGui
    {
        public Button myStart;
        public Button myFinish;
        public Text myNameText;
        public Text myTimeText;
        public Image myItemAIcon;
        public Text myItemAText;
        public Image myItemBIcon;
        public Text myItemBText;
        public Image myLockedIcon;
        public Text myUnLockText;
        public GameObject myNewRouteGo;
        //获得线路数据
        RouteTemplate myRouteTemplate;
        //最大路线时限
        int maxCostTime = Player.MaxRouteSeconds;

        private void Awake()
        {
            myStart.onClick.AddListener(OnClickStart);
            myFinish.onClick.AddListener(OnClickFinish);
        }

        /// <summary>
        /// Calling this again with another template re-renders the same item; the click handlers
        /// use whichever template was stored last.
        /// </summary>
        public void SetRouteItem(RouteTemplate routeTemplate)
        {
            myRouteTemplate = routeTemplate;
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            //设置线路详情
            Player myPlayer = Global.MainMeManager.MainPlayer;
            // Maps route ID to the start time of a running route; the value is treated as DateTime
            // ticks below, because it is subtracted from DateTime.Now.Ticks.
            Dictionary<int, long> routeTime = myPlayer.myRouteTime;
            long costTime = 0;
            long finalCostTime = 0;
            //检测已开始还是未开始
            if (routeTime.TryGetValue(myRouteTemplate.RouteID,out long time))
            {
                // An entry for this route means the route is under way, so Finish replaces Start
                // and the new-route marker is hidden.
                myStart.gameObject.MySetActive(false);
                myFinish.gameObject.MySetActive(true);
                myNewRouteGo.MySetActive(false);
            }
            else
            {
                myStart.gameObject.MySetActive(true);
                myFinish.gameObject.MySetActive(false);
                myNewRouteGo.MySetActive(true);
            }

            //指定了章节 或者终章大于该章节，或者等于本章节但终节大于等于该章节
            if (myRouteTemplate.MainChapter == -1 ||
                myPlayer.MyCompletedMainChapter > myRouteTemplate.MainChapter ||
                (
                myPlayer.MyCompletedMainChapter == myRouteTemplate.MainChapter &&
                myPlayer.MyCompletedSubChapter >= myRouteTemplate.SubChapter))
            {
                // Unlocked when MainChapter is -1, when the player has completed a later main
                // chapter, or when the player is in the same chapter at or past the sub-chapter;
                // for example, a route at 3-2 is open for a player at 3-5 or 4-1 and locked for a
                // player at 2-9.
                myLockedIcon.gameObject.MySetActive(false);
                SetTextContent(myNameText, myRouteTemplate.Name);
                if (routeTime.TryGetValue(myRouteTemplate.RouteID, out long date))
                {
                    // Example: a route started 2 h 5 min 30 s ago gives costTime 7530, shown as
                    // "2小时5分" (7530/3600 = 2, 7530%3600/60 = 5). The label uses the uncapped time,
                    // while the yields below use finalCostTime, which is limited to maxCostTime.
                    long nowTime = DateTime.Now.Ticks;
                    //获取当前路线实际时间戳
                    costTime = (nowTime - date) / TimeSpan.TicksPerSecond;
                    //获取当前路线限时时间戳
                    finalCostTime = Math.Min(costTime, maxCostTime);
                    SetTextContent(myTimeText, string.Format("{0}小时{1}分", costTime / 3600, (costTime % 3600) / 60));
                }
                else
                {
                    // For a route that has not started, finalCostTime stays 0, so every yield
                    // computed below is 0.
                    SetTextContent(myTimeText, string.Format("0小时0分"));
                }
            }
            else
            {
                // Locked branch: the name and time texts are not set here, so they keep whatever
                // they held before. The hint names the chapter of the room template that matches
                // the route's MainChapter and SubChapter.
                myLockedIcon.gameObject.MySetActive(true);
                myNewRouteGo.MySetActive(false);
                RoomTemplate roomTemplate = RoomD.Instance.GetRoomTemplate(myRouteTemplate.MainChapter,myRouteTemplate.SubChapter,RoomType.Chapter);
                SetTextContent(myUnLockText, string.Format("通关{0}",roomTemplate.Chapter));
            }

            //设置资源列表显示  一定会有资源A，资源B不一定有
            List<List<int>> myResource = myRouteTemplate.Resource;
            // Each resource entry is read as [0] an ID passed to GetRouteRoleCountById, [1] an
            // item ID that picks the icon, and [2] a per-minute rate. Yield = whole minutes of
            // capped time × rate × count. Example: finalCostTime 7530 gives 125 minutes, so rate 2
            // and count 3 give 750.
            if (myResource.Count == 2)
            {
                List<int> resourceA = myResource[0];
                //金币 钻石 邮票显示为常规
                if (resourceA[1] >= 1000)
                {
                    // IDs of 1000 or more load from the normal sprite folder; lower IDs load from
                    // the item folder.
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + resourceA[1]);
                }
                else
                {
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + resourceA[1]);
                }
                myItemAText.text = string.Format("{0}", (int)(finalCostTime / 60) * resourceA[2] * myPlayer.GetRouteRoleCountById(myRouteTemplate.RouteID,resourceA[0]));
                List<int> resourceB = myResource[1];
                //金币 钻石 邮票显示为常规
                if (resourceB[1] >= 1000)
                {
                    myItemBIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + resourceB[1]);
                }
                else
                {
                    myItemBIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + resourceB[1]);
                }
                myItemBText.text = string.Format("{0}", (int)(finalCostTime / 60) * resourceB[2] * myPlayer.GetRouteRoleCountById(myRouteTemplate.RouteID, resourceB[0]));
                myItemBIcon.gameObject.MySetActive(true);
            }
            else
            {
                // Any count other than 2 uses only the first entry. That entry always loads from
                // the normal folder whatever its ID, and the B icon is hidden.
                List<int> resourceA = myResource[0];
                myItemAIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + resourceA[1]);
                myItemAText.text = string.Format("{0}", (int)(finalCostTime / 60) * resourceA[2] * myPlayer.GetRouteRoleCountById(myRouteTemplate.RouteID, resourceA[0]));
                myItemBIcon.gameObject.MySetActive(false);
            }
        }

        /// <summary>
        /// Null targets are skipped, so a Text field left unassigned causes no error here.
        /// </summary>
        void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
        //点击出航
        void OnClickStart()
        {
            // Clicks that arrive before SetRouteItem are ignored.
            if (myRouteTemplate == null)
            {
                return;
            }
            //如果满足 则弹出出航框
            Player myPlayer = Global.MainMeManager.MainPlayer;
            if (myRouteTemplate.MainChapter == -1 ||
                myPlayer.MyCompletedMainChapter > myRouteTemplate.MainChapter ||
                (
                myPlayer.MyCompletedMainChapter == myRouteTemplate.MainChapter &&
                myPlayer.MyCompletedSubChapter >= myRouteTemplate.SubChapter))
            {
                // When the route is unlocked, the formation panel is opened, activated and given
                // this route's template.
                MyRouteFormation myRouteFormation = GuiManager.Instance.Open(MyRouteFormation.GuiName) as MyRouteFormation;
                myRouteFormation.gameObject.MySetActive(true);
                myRouteFormation.SetRouteFormation(myRouteTemplate);
            }
            //否则提示解锁条件
            else
            {
                //弹出指定关卡解锁提示
                RoomTemplate roomTemplate = RoomD.Instance.GetRoomTemplate(myRouteTemplate.MainChapter, myRouteTemplate.SubChapter, RoomType.Chapter);
                // When the route is locked, a notice naming the required chapter stays up for 3
                // seconds.
                SystemNotify systemNotify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                systemNotify.gameObject.MySetActive(true);
                systemNotify.SetSystemNotify(string.Format("请解锁{0}",roomTemplate.Chapter),3.0f);
            }
        }

        void OnClickFinish()
        {
            if (myRouteTemplate == null)
            {
                return;
            }
            // Finish opens the route info panel without repeating the unlock check.
            MyRouteInfo myRouteInfo = GuiManager.Instance.Open(MyRouteInfo.GuiName) as MyRouteInfo;
            myRouteInfo.gameObject.MySetActive(true);
            myRouteInfo.SetRouteInfo(myRouteTemplate);
        }
    }
}
