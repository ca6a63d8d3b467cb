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

        [Fact]
        public void RecyclingRemovesThePiecesAndAddsEachYieldTimesTheAmount()
        {
            Player player = NewPlayer();
            Equip guns = player.GetEquipListByType(2).Single();
            int oil = player.GetPropertyAmount(Property.OIL);
            int iron = player.GetPropertyAmount(Property.IRON);

            player.RecycleEquip(guns, 2);

            // One left in the baggage, one fitted.
            Assert.Equal(2, player.GetPropertyAmount(111));
            Assert.Equal(oil + 5 * 2, player.GetPropertyAmount(Property.OIL));
            Assert.Equal(iron + 3 * 2, player.GetPropertyAmount(Property.IRON));
        }

        [Fact]
        public void AFullFleetRefusesAShipAndAFleetShipGoesBackToTheReserve()
        {
            Player player = NewPlayer();
            while (player.myRoles.Count < Player.MaxFleetCount)
            {
                player.myRoles.Add(player.myRoles[0]);
            }
            Role reserve = player.myBackupRoles[0];

            Assert.False(player.RoleActive(reserve, RoleActiveType.Main));
            Assert.Contains(reserve, player.myBackupRoles);

            Role guard = player.myGuardRoles[0];
            Assert.True(player.RoleActive(guard, RoleActiveType.Guard));
            Assert.Contains(guard, player.myBackupRoles);
            Assert.Empty(player.myGuardRoles);
        }

        [Fact]
        public void PromotionSpendsItsMaterialsAndTurnsTheShipIntoItsTarget()
        {
            Player player = NewPlayer();
            Role ship = player.myRoles.First(r => r.Id == 1001);
            player.AddProperty(7, 1);

            player.TransferRole(ship);

            Assert.Equal(1003, ship.Id);
            Assert.Equal("吹雪改", ship.Name);
            Assert.Equal(0, player.GetPropertyAmount(7));
            Assert.Equal(0, player.GetPropertyAmount(8));
        }

        [Theory]
        [InlineData(BonusType.Item, 8, 2)]
        [InlineData(BonusType.Equip, 102, 2)]
        [InlineData(BonusType.EType, 121, 1)]
        public void ItemAndEquipmentBonusesReachTheBaggage(BonusType type, int id, int num)
        {
            Player player = NewPlayer();
            int updates = 0;
            int owned = player.GetPropertyAmount(id);
            player.OnItemUpdated += () => updates++;

            player.BonusToBaggage(new BonusD.BonusData { type = type, id = id, num = num }, ItemGainSource.STORY);

            Assert.Equal(owned + num, player.GetPropertyAmount(id));
            Assert.True(updates > 0);
        }

        [Fact]
        public void AShipBonusJoinsTheReserve()
        {
            Player player = NewPlayer();

            player.BonusToBaggage(new BonusD.BonusData { type = BonusType.RType, id = 1201, num = 1 }, ItemGainSource.INSTANCE);

            Assert.Equal("高雄", player.myBackupRoles.Last().Name);
        }

        [Fact]
        public void ARandomBonusIsOneEntryOfItsGroup()
        {
            BonusD.BonusData bonus = BonusD.Instance.RandomBonus("dialog1");
            Assert.Equal(BonusType.Role, bonus.type);
            Assert.Equal(1002, bonus.id);
            Assert.Null(BonusD.Instance.RandomBonus("none"));
        }

        [Fact]
        public void SaveAndReloadKeepFleetsEquipmentAndSettings()
        {
            Player player = NewPlayer();
            Role ship = player.myRoles[0];
            player.DoEquip(ship, player.GetEquipListByType(1).Single(), 0);
            player.MyCompletedMainChapter = 1;
            Singleton<DataManager>.getInstance().ClientSeting.ChangeShowShipHp(false);
            MyGameSaveD.Instance.SaveAllData();
            Singleton<DataManager>.getInstance().ClientSeting.ChangeShowShipHp(true);

            Player loaded = MyGameSaveD.Instance.LoadAllData();

            Assert.Equal(player.myRoles.Select(r => r.Id), loaded.myRoles.Select(r => r.Id));
            Assert.Equal(2, loaded.myRoles[0].myEquipMents[0].EquipNum);
            Assert.Equal(ship.Load, loaded.myRoles[0].Load);
            Assert.Equal(3, loaded.GetPropertyAmount(101));
            Assert.Equal(1, loaded.MyCompletedMainChapter);
            Assert.Same(loaded, loaded.myBackupRoles[0].myPlayer);
            Assert.Equal(0, Singleton<DataManager>.getInstance().ClientSeting.showShipHp);
        }
    }
}
