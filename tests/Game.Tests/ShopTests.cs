/*
 * Drives the ship and equipment shops through a GameHost, checking prices, money and the reserve
 * after purchases, a refused purchase, the attribute and info screens, and whether purchases
 * survive a second boot. The lists reuse their row objects while scrolling, so ScrollFirstRowTo
 * moves the first row to another index before a row named 1 is clicked. Money starts at 5000 after
 * a fresh boot, and the price asserts subtract from that.
 */
using System.Linq;
using ClientLogic;
using Common;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// Row prefixes end in a slash so slot names can be appended. ScrollFirstRowTo trims the
        /// slash to reach the row object itself.
        /// </summary>
        const string RoleRow = "UI/MyShopRole/loopVerticalScrollRect/0/";
        const string EquipRow = "UI/MyShopEquip/loopVerticalScrollRect/0/";

        static GameHost OpenShop()
        {
            return StartTests.OpenFromHome("myShopBtn");
        }

        [Fact]
        public void BuyingAShipWithEnoughGoldSpendsItsPriceAndPutsItInTheReserve()
        {
            GameHost host = OpenShop();
            Player player = Global.MainMeManager.MainPlayer;
            int reserve = player.myBackupRoles.Count;
            Assert.Equal("川内", StartTests.TextAt(RoleRow + "Item2/myBackGround/myNameText"));
            Assert.Equal("2500", StartTests.TextAt(RoleRow + "Item2/myBackGround/myBuyBtn/Price"));

            host.Click(RoleRow + "Item2/myBackGround/myBuyBtn");

            // Buying the 2500 ship out of 5000 leaves 2500, adds the ship at the end of the
            // reserve and sets its owner to this player.
            Assert.Equal("2500", StartTests.TextAt("UI/MyShopRole/myMoneyText"));
            Assert.Equal(reserve + 1, player.myBackupRoles.Count);
            Assert.Equal("川内", player.myBackupRoles.Last().Name);
            Assert.Same(player, player.myBackupRoles.Last().myPlayer);
        }

        [Fact]
        public void BuyingWithoutEnoughGoldIsRefusedAndSpendsNothing()
        {
            GameHost host = OpenShop();
            Player player = Global.MainMeManager.MainPlayer;
            // Spending 4500 leaves 500, which is too little for the row 0 ship, so the click
            // changes neither the money nor the ship count.
            player.CostItem(TacticalEquipType.Gold, 4500, ItemCostSource.MOVE);
            int ships = player.AllRoles().Count();

            host.Click(RoleRow + "Item0/myBackGround/myBuyBtn");

            Assert.Equal("金钱不足", StartTests.TextAt("UI/SystemNotify/myMsgText"));
            Assert.Equal(500, player.GetPropertyAmount(Property.MONEY));
            Assert.Equal(ships, player.AllRoles().Count());
            Assert.False(player.CanBuyProperty(102));
            // The refusal notice has closed by the time 3.1 seconds have passed.
            host.Wait(3.1f);
            Assert.False(GuiManager.Instance.GetGui(SystemNotify.GuiName).IsOpened);
        }

        /// <summary>
        /// The list reuses a row for another row as it scrolls; its slots then hold other items.
        /// </summary>
        static void ScrollFirstRowTo(GameHost host, string row, int index)
        {
            // Sends ScrollCellIndex to the row object found by name. The short wait lets the list
            // rebuild before the caller clicks.
            GameHost.Find(row.TrimEnd('/')).SendMessage("ScrollCellIndex", index);
            host.Wait(0.2f);
        }

        [Fact]
        public void AShipsAttributesShowFromTheShopWithItsPrice()
        {
            GameHost host = StartTests.BootFresh();
            // MainChapter 2 is set before login. With it, slot Item1 of row 0 holds the ship
            // checked below.
            Global.MainMeManager.MainPlayer.MainChapter = 2;
            host.Click("UI/Login/myLoginBtn");
            host.Click("UI/MainGui/myShopBtn");

            host.Click(RoleRow + "Item1/myBackGround");

            Assert.Equal("绫波", StartTests.TextAt("UI/MyRoleAttrib/myNameText"));
            Assert.Equal("耐久: 130/130", StartTests.TextAt("UI/MyRoleAttrib/myHpText"));
            // Opened from the shop, the attribute screen shows a price line, which the fleet
            // screen's hold does not.
            Assert.Equal("价格: 1200", StartTests.TextAt("UI/MyRoleAttrib/myPriceText"));

            host.Click("UI/MyRoleAttrib/myReturnBtn");
            // After scrolling, the row object named 1 holds a different ship in the same slot.
            ScrollFirstRowTo(host, RoleRow, 1);
            host.Click("UI/MyShopRole/loopVerticalScrollRect/1/Item1/myBackGround");
            Assert.Equal("间宫", StartTests.TextAt("UI/MyRoleAttrib/myNameText"));
        }

        [Fact]
        public void TheEquipmentShopShowsDetailsClosesThemOnAClickOutsideAndSellsAPiece()
        {
            GameHost host = OpenShop();
            host.Click("UI/MyShopRole/myEquipBtn");
            Assert.Equal("1", StartTests.TextAt(EquipRow + "Item1/myBackGround/myNumText"));

            host.Click(EquipRow + "Item1/myBackGround");
            Assert.Equal("152mm主炮", StartTests.TextAt("UI/EquipInfo/myNameText"));
            Assert.Equal("射程: 1~3", StartTests.TextAt("UI/EquipInfo/MyWeaponGameObject/myShotRangeText"));
            // A mouse event at (0, 0) keeps the info screen open, and one at (500, 500) closes it.
            host.Mouse(0, 0);
            Assert.True(GuiManager.Instance.GetGui(EquipSimpleInfo.GuiName).IsOpened);
            host.Mouse(500, 500);
            Assert.False(GuiManager.Instance.GetGui(EquipSimpleInfo.GuiName).IsOpened);

            // Buying one piece raises the owned count from 1 to 2 and takes 800 from 5000, leaving
            // 4200.
            host.Click(EquipRow + "Item1/myBackGround/myBuyBtn");
            Assert.Equal("2", StartTests.TextAt(EquipRow + "Item1/myBackGround/myNumText"));
            Assert.Equal("4200", StartTests.TextAt("UI/MyShopEquip/myMoneyText"));

            ScrollFirstRowTo(host, EquipRow, 1);
            host.Click("UI/MyShopEquip/loopVerticalScrollRect/1/Item1/myBackGround");
            Assert.Equal("高压锅炉", StartTests.TextAt("UI/EquipInfo/myNameText"));
        }

        [Fact]
        public void WithNoPlayerYetTheShopPagesSetUpNothing()
        {
            GameHost host = OpenShop();
            host.Click("UI/MyShopRole/myEquipBtn");
            // With Player null, both setup methods must return without throwing. Getting past
            // these calls is the whole check.
            Global.MainMeManager.Player = null;

            ((MyShopEquip)GuiManager.Instance.GetGui(MyShopEquip.GuiName)).SetMyShopEquip();
            ((MyShopRole)GuiManager.Instance.GetGui(MyShopRole.GuiName)).SetMyShopRole();
        }

        [Fact]
        public void InstructionsShowTheTextOfTheShopsKey()
        {
            GameHost host = OpenShop();

            // The instructions screen takes its title from the ship shop's key.
            host.Click("UI/MyShopRole/myInstructionsBtn");

            Assert.Equal("舰船商店", StartTests.TextAt("UI/MyInstructions/myTitleText"));
        }

        [Fact]
        public void WhatWasBoughtIsStillThereAfterLeavingAndStartingAgain()
        {
            GameHost host = OpenShop();
            host.Click(RoleRow + "Item2/myBackGround/myBuyBtn");
            host.Click("UI/MyShopRole/myReturnBtn");

            // Booting again without BootFresh brings back the 2500 left after the purchase and the
            // bought ship.
            GameHost.Boot();

            Player player = Global.MainMeManager.MainPlayer;
            Assert.Equal(2500, player.GetPropertyAmount(Property.MONEY));
            Assert.Equal("川内", player.myBackupRoles.Last().Name);
        }
    }
}
