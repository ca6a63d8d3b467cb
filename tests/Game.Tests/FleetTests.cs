/*
 * Exercises the fleet formation, attribute, equipment fitting, recycling, promotion and voyage
 * screens through a GameHost opened from the home screen, checking resource amounts and role lists
 * on the main player after each click. Several tests alter player state between clicks, such as
 * filling myRoles, removing an item or backdating myRouteTime, to reach edge cases without
 * playing. NewPlayerOnRoute sends every reserve ship on the first route and then sets that route's
 * start time, so voyage earnings can be checked without the UI.
 */
using System;
using System.Linq;
using ClientLogic;
using Common;
using Example;
using UnityEngine;
using Xunit;
using static Game.Tests.StartTests;

namespace Game.Tests
{
    public class FleetTests
    {
        /// <summary>
        /// Row 0 of the reserve list on the formation screen. Slot names such as Item0 are appended
        /// to it.
        /// </summary>
        const string Reserve = "UI/MyRoleFormation/loopVerticalScrollRect/0/";

        static GameHost OpenFleet()
        {
            return OpenFromHome("myFleetBtn");
        }

        [Fact]
        public void AReserveShipJoinsTheMainFleetAtHomeForFreeUntilTheFleetIsFull()
        {
            GameHost host = OpenFleet();
            Player player = Global.MainMeManager.MainPlayer;
            Assert.Equal("间宫", TextAt("UI/MyRoleFormation/myCurrentTeam/Slot0/myBackgroundBtn/myNameText"));
            host.Click("UI/MyRoleFormation/myRoleBtn");
            int oil = player.GetPropertyAmount(Property.OIL);

            // At home the move costs nothing: the reserve ship lands in Slot2 and the oil amount
            // is unchanged.
            host.Click(Reserve + "Item0/myBackgroundBtn");

            Assert.Equal("绫波", TextAt("UI/MyRoleFormation/myCurrentTeam/Slot2/myBackgroundBtn/myNameText"));
            Assert.Equal(oil, player.GetPropertyAmount(Property.OIL));
            // Duplicating the first ship fills myRoles up to MaxFleetCount. After that, the same
            // click is refused with the full-fleet notice.
            while (player.myRoles.Count < Player.MaxFleetCount)
            {
                player.myRoles.Add(player.myRoles[0]);
            }
            host.Click(Reserve + "Item0/myBackgroundBtn");
            Assert.Equal("舰队已满", TextAt("UI/SystemNotify/myMsgText"));
        }

        [Fact]
        public void AwayFromHomeAMoveAsksFirstAndChargesFuelTimesTheChapter()
        {
            GameHost host = OpenFleet();
            Player player = Global.MainMeManager.MainPlayer;
            host.Click("UI/MyRoleFormation/myRoleBtn");
            // Setting MyEventId and MainChapter 2 stages the case where the fleet is out, so the
            // click asks before moving anything.
            player.MyEventId = 11101;
            player.MainChapter = 2;
            int oil = player.GetPropertyAmount(Property.OIL);

            host.Click("UI/MyRoleFormation/myCurrentTeam/Slot0/myBackgroundBtn");
            Assert.Equal("该舰船正在前线，是否消耗20燃油将其召回？", TextAt("UI/MessageBox/myMsgText"));
            host.Click("UI/MessageBox/myConfirmBtn");

            // The charge equals the 20 named in the prompt, and the recalled ship is added at the
            // end of the reserve.
            Assert.Equal(oil - 20, player.GetPropertyAmount(Property.OIL));
            Assert.Equal("吹雪", player.myBackupRoles.Last().Name);
        }

        [Fact]
        public void HoldingAShipForASecondShowsItsAttributes()
        {
            GameHost host = OpenFleet();
            // Press, a 1.2 second wait and release together make a hold of over one second. Opened
            // this way, the attribute screen has no price line, unlike the one opened from the
            // shop.
            host.Press("UI/MyRoleFormation/myCurrentTeam/Slot0");
            host.Wait(1.2f);
            host.Release("UI/MyRoleFormation/myCurrentTeam/Slot0");

            Assert.Equal("间宫", TextAt("UI/MyRoleAttrib/myNameText"));
            Assert.DoesNotContain("myPriceText", host.Show("UI/MyRoleAttrib"));
        }

        [Fact]
        public void ASlotIsFittedFromTheListWithItsLoadBarAndUnloadedAgain()
        {
            GameHost host = OpenFleet();
            // With OperateGuide02 marked done, clicking a slot opens a guide step along with the
            // equipment change list.
            Global.MainMeManager.MainPlayer.myCompletedGroupGuides.Add("OperateGuide02");
            host.Click("UI/MyRoleFormation/myReturnRoleInfoBtn");
            host.Click("UI/MyRoleInfo/loopVerticalScrollRect/0/Slot1");
            Assert.Equal("从列表中选择装备装上。", TextAt("UI/Guide/myContentText"));
            Assert.Equal("40mm副炮", TextAt("UI/EquipChange/loopVerticalScrollRect/0/Item/myBackGround/myNameText"));

            // Equipping fits the whole stack of three into Slot1, shown both as x3 on the change
            // screen and in the slot label.
            host.Click("UI/EquipChange/loopVerticalScrollRect/0/Item/myBackGround/myEquipBtn");

            Assert.Equal("x3", TextAt("UI/EquipChange/myNumText"));
            Assert.Equal("40mm副炮 x3", TextAt("UI/MyRoleInfo/loopVerticalScrollRect/0/Slot1/Label"));
            // Weight 3 x 3 of a load of 30 fills 0.3 of the 400 wide bar.
            Vector2 bar = GameHost.Find("UI/EquipChange/myCurrentWeightImage").GetComponent<RectTransform>().sizeDelta;
            Assert.Equal(120f, bar.x, 3);

            // Unloading clears the name and returns the three pieces to the baggage as a single
            // stack of type 2.
            host.Click("UI/EquipChange/myUnLoadBtn");
            Assert.Equal("", TextAt("UI/EquipChange/myNameText"));
            Assert.Equal(3, Global.MainMeManager.MainPlayer.GetEquipListByType(2).Single().Amount);
        }

        [Fact]
        public void TheOtherSlotsLoadSitsBeforeTheCurrentBar()
        {
            GameHost host = OpenFleet();
            Player player = Global.MainMeManager.MainPlayer;
            Role ship = player.myRoles[0];
            // Fitting the single type 1 stack into slot 0 gives the ship load from another slot
            // before Slot1 is filled.
            player.DoEquip(ship, player.GetEquipListByType(1).Single(), 0);
            host.Click("UI/MyRoleFormation/myReturnRoleInfoBtn");
            host.Click("UI/MyRoleInfo/loopVerticalScrollRect/0/Slot1");
            host.Click("UI/EquipChange/loopVerticalScrollRect/0/Item/myBackGround/myEquipBtn");

            // Other load 5 x 2 = 10 of 30 gives a bar 133.3 wide centred at 66.7; the current
            // bar, 120 wide, starts where it ends.
            RectTransform other = GameHost.Find("UI/EquipChange/myOtherWeightImage").GetComponent<RectTransform>();
            RectTransform current = GameHost.Find("UI/EquipChange/myCurrentWeightImage").GetComponent<RectTransform>();
            Assert.Equal(400f / 3, other.sizeDelta.x, 2);
            Assert.Equal(200f / 3, other.anchoredPosition.x, 2);
            // The current bar's centre is the other bar's width, 133.3, plus half its own 120
            // width, which gives 193.3.
            Assert.Equal(60 + 400f / 3, current.anchoredPosition.x, 2);
        }

        [Fact]
        public void RecyclingWrapsTheAmountAndGivesTheYieldsTimesIt()
        {
            GameHost host = OpenFleet();
            Player player = Global.MainMeManager.MainPlayer;
            host.Click("UI/MyRoleFormation/myReturnRoleInfoBtn");
            host.Click("UI/MyRoleInfo/loopVerticalScrollRect/0/Slot1");
            host.Click("UI/EquipChange/loopVerticalScrollRect/0/Item/myBackGround/myRecycleBtn");
            // The amount wraps at both ends: down from 1 goes to 3, up from 3 goes back to 1, and
            // one more step up gives 2.
            host.Click("UI/EquipRecycle/myBtnSubAmount");
            Assert.Equal("数量: 3", TextAt("UI/EquipRecycle/myEquipAmount"));
            host.Click("UI/EquipRecycle/myBtnAddAmount");
            Assert.Equal("数量: 1", TextAt("UI/EquipRecycle/myEquipAmount"));
            host.Click("UI/EquipRecycle/myBtnAddAmount");
            // For 2 pieces the steel yield shows 6, and confirming raises iron by exactly that
            // figure.
            Assert.Equal("6", TextAt("UI/EquipRecycle/Steel/myItem5Amount"));
            int iron = player.GetPropertyAmount(Property.IRON);

            host.Click("UI/EquipRecycle/myRecycleAmount");

            Assert.Equal("获得燃油10获得弹药10获得钢铁6获得铝材2", TextAt("UI/SystemNotify/myMsgText"));
            Assert.Equal(iron + 6, player.GetPropertyAmount(Property.IRON));
            // One left in the baggage, one fitted.
            Assert.Equal(2, player.GetPropertyAmount(111));
            // The list's count for the piece drops to x1 after recycling.
            Assert.Equal("x1", TextAt("UI/EquipChange/loopVerticalScrollRect/0/Item/myBackGround/myNumText"));
        }

        [Fact]
        public void PromotionChecksLevelThenEachMaterialBeforeItPromotes()
        {
            GameHost host = OpenFleet();
            Player player = Global.MainMeManager.MainPlayer;
            host.Click("UI/MyRoleFormation/myRoleTransferBtn");
            const string List = "UI/MyRoleTransfer/loopVerticalScrollRect/";

            // Row 0 fails the level check. Its level text is red, and Transfer shows the level
            // notice without promoting.
            host.Click(List + "0");
            Assert.Equal(Color.red, GameHost.Find("UI/RoleTransferInfo/Level/myLevelText").GetComponent<UnityEngine.UI.Text>().color);
            host.Click("UI/RoleTransferInfo/myTransferBtn");
            Assert.Equal("等级不足", TextAt("UI/SystemNotify/myMsgText"));

            // Row 2 passes the level check and stops at the first material check.
            host.Click(List + "2");
            host.Click("UI/RoleTransferInfo/myTransferBtn");
            Assert.Equal("改造图纸不足", TextAt("UI/SystemNotify/myMsgText"));

            // With one of item 8 taken away, row 3 passes the first material check but fails the
            // second. Putting the item back lets the promotion go through, spending all of item 7.
            player.AddProperty(8, -1);
            host.Click(List + "3");
            host.Click("UI/RoleTransferInfo/myTransferBtn");
            Assert.Equal("精密零件不足", TextAt("UI/SystemNotify/myMsgText"));

            player.AddProperty(8, 1);
            host.Click("UI/RoleTransferInfo/myTransferBtn");
            Assert.Contains(player.AllRoles(), r => r.Name == "绫波改");
            Assert.Equal(0, player.GetPropertyAmount(7));
        }

        [Fact]
        public void AVoyageSailsWithTwoShipsEarnsByTheMinuteAndBringsThemBack()
        {
            GameHost host = OpenFromHome("myRouteBtn");
            Player player = Global.MainMeManager.MainPlayer;
            const string Routes = "UI/MyRoute/loopVerticalScrollRect/";
            // Route 1 is locked and shows its unlock condition in place of a start button.
            Assert.Equal("通关远洋航线", TextAt(Routes + "1/Item/myLockedIcon/myUnLockText"));

            host.Click(Routes + "0/Item/myStart");
            // Both toggled ships sail, which leaves the reserve empty until the voyage finishes.
            host.Toggle("UI/MyRouteFormation/loopVerticalScrollRect/0");
            host.Toggle("UI/MyRouteFormation/loopVerticalScrollRect/1");
            host.Click("UI/MyRouteFormation/mySureBtn");
            Assert.Empty(player.myBackupRoles);

            // Backdating route 1's start by 90 minutes makes the list show 1 hour 30 minutes and
            // 900 earned, which is 10 per minute.
            player.myRouteTime[1] = DateTime.Now.AddMinutes(-90).Ticks;
            host.Click("UI/MyRoute/myReturnBtn");
            // By the time the route screen is left, the save read back holds route 1's start time.
            Assert.True(MyGameSaveD.Instance.LoadAllData().myRouteTime.ContainsKey(1));
            host.Click("UI/MainGui/myRouteBtn");
            Assert.Equal("1小时30分", TextAt(Routes + "0/Item/myTimeText"));
            Assert.Equal("900", TextAt(Routes + "0/Item/myItemAText"));
            int oil = player.GetPropertyAmount(Property.OIL);

            // Finishing pays the 900 shown, returns both ships to the reserve and removes route 1
            // from myRouteTime.
            host.Click(Routes + "0/Item/myFinish");
            Assert.Equal("燃油 900", TextAt("UI/MyRouteInfo/myEarningTextList/Earning0"));
            host.Click("UI/MyRouteInfo/myFinishBtn");

            Assert.Equal(oil + 900, player.GetPropertyAmount(Property.OIL));
            Assert.Equal(2, player.myBackupRoles.Count);
            Assert.False(player.myRouteTime.ContainsKey(1));
        }

        [Fact]
        public void VoyageEarningsStopAtTwelveHours()
        {
            Player player = NewPlayerOnRoute(-20);
            RouteTemplate route = RouteD.Instance.GetAllRoutes()[0];
            // Starting 20 hours back, earnings are capped at 12 hours. That is 720 minutes at the
            // 10 per minute the voyage test shows, giving 7200.
            Assert.Equal(12 * 60 * 5 * 2, player.GetRouteEarning(route, route.Resource[0]));
        }

        /// <summary>
        /// Boots fresh, sends every reserve ship on the first route and sets key 1 of myRouteTime
        /// to the given number of hours from now. A negative value puts the start in the past.
        /// </summary>
        static Player NewPlayerOnRoute(int hours)
        {
            BootFresh();
            Player player = Global.MainMeManager.MainPlayer;
            player.StartRoute(RouteD.Instance.GetAllRoutes()[0], player.myBackupRoles.ToList());
            player.myRouteTime[1] = DateTime.Now.AddHours(hours).Ticks;
            return player;
        }
    }
}
