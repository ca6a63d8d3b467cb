/*
 * Holds one equip.csv row's stats, set field by field by PropertyD; Player reads Price to buy,
 * Etype to match slots and ShopChapter to stock the shop.
 */
namespace Common
{
    public class EquipTemplate : PropertyTemplate
    {
        public int Icon { get; set; }

        public int Quality { get; set; }

        /// <summary>
        /// Compared with a ship's slot type in Player.GetEquipListByType.
        /// </summary>
        public int Etype { get; set; }

        public int Price { get; set; }

        public int Hp { get; set; }

        public int Defend { get; set; }

        public int Hitrate { get; set; }

        public int Dodge { get; set; }

        public int Load { get; set; }

        public int Ammo { get; set; }

        public int Attack { get; set; }

        public int Cost { get; set; }

        public int RangeMin { get; set; }

        public int RangeMax { get; set; }

        public int Shots { get; set; }

        public int Weight { get; set; }

        // The first main chapter whose shop sells it; 0 for none.
        public int ShopChapter { get; set; }

        /// <summary>
        /// Only a positive Attack counts; zero or negative is a non-attack piece.
        /// </summary>
        public bool IsAttackEquip()
        {
            return Attack > 0;
        }
    }
}
