/*
 * Calls Player and BonusD directly, without clicks, to check how bonuses reach the baggage or the
 * reserve, how weighted random bonuses are drawn, and whether a save and reload keeps equipment,
 * progress and client settings. NewPlayer boots fresh for each test, so amounts start from the
 * same state.
 */
using System.Collections.Generic;
using System.Linq;
using ClientLogic;
using Common;
using Xunit;

namespace Game.Tests
{
    public class PlayerTests
    {
        static Player NewPlayer()
        {
            StartTests.BootFresh();
            return Global.MainMeManager.MainPlayer;
        }

        [Theory]
        [InlineData(BonusType.Item, 8, 2)]
        [InlineData(BonusType.Equip, 102, 2)]
        public void ItemAndEquipmentBonusesReachTheBaggage(BonusType type, int id, int num)
        {
            Player player = NewPlayer();
            int updates = 0;
            int owned = player.GetPropertyAmount(id);
            // The handler is attached after the starting amount is read, so it counts only updates
            // caused by the bonus.
            player.OnItemUpdated += () => updates++;

            player.BonusToBaggage(new BonusD.BonusData { type = type, id = id, num = num }, ItemGainSource.STORY);

            // Both data rows must raise the amount by exactly num and fire OnItemUpdated at least
            // once.
            Assert.Equal(owned + num, player.GetPropertyAmount(id));
            Assert.True(updates > 0);
        }

        [Fact]
        public void AShipBonusJoinsTheReserve()
        {
            Player player = NewPlayer();

            // A ship bonus goes to the end of the reserve rather than to the baggage.
            player.BonusToBaggage(new BonusD.BonusData { type = BonusType.RType, id = 1201, num = 1 }, ItemGainSource.INSTANCE);

            Assert.Equal("高雄", player.myBackupRoles.Last().Name);
        }

        [Fact]
        public void ARandomBonusIsDrawnByItsWeight()
        {
            // box1 weighs 200 gold 50, equipment 101 30 and 100 oil 20.
            List<int> ids = Enumerable.Range(0, 1000).Select(i => BonusD.Instance.RandomBonus("box1").id).ToList();
            // Over 1000 draws the expected counts are 500, 300 and 200. The ranges allow 80, 80
            // and 70 either way, and an unknown key returns null.
            Assert.InRange(ids.Count(id => id == 1), 420, 580);
            Assert.InRange(ids.Count(id => id == 101), 220, 380);
            Assert.InRange(ids.Count(id => id == 3), 130, 270);
            Assert.Null(BonusD.Instance.RandomBonus("none"));
        }

        [Fact]
        public void SaveAndReloadKeepFleetsEquipmentAndSettings()
        {
            Player player = NewPlayer();
            Role ship = player.myRoles[0];
            player.DoEquip(ship, player.GetEquipListByType(1).Single(), 0);
            player.MyCompletedMainChapter = 1;
            // The setting is switched back on after saving, so reading 0 after the load shows that
            // the load restored the saved off value.
            Singleton<DataManager>.getInstance().ClientSetting.ChangeShowShipHp(false);
            MyGameSaveD.Instance.SaveAllData();
            Singleton<DataManager>.getInstance().ClientSetting.ChangeShowShipHp(true);

            Player loaded = MyGameSaveD.Instance.LoadAllData();

            // The two pieces fitted from the stack stay on the first ship's first slot, its load
            // matches the original, and 3 of item 101 remain in the baggage.
            Assert.Equal(2, loaded.myRoles[0].myEquipMents[0].EquipNum);
            Assert.Equal(ship.Load, loaded.myRoles[0].Load);
            Assert.Equal(3, loaded.GetPropertyAmount(101));
            Assert.Equal(1, loaded.MyCompletedMainChapter);
            // Reserve ships of the loaded player must point back to that same loaded instance, not
            // to the player that was saved.
            Assert.Same(loaded, loaded.myBackupRoles[0].myPlayer);
            Assert.Equal(0, Singleton<DataManager>.getInstance().ClientSetting.showShipHp);
        }
    }
}
