using System.Collections.Generic;

namespace Common
{
    public class RoleTemplate
    {
        public int ClassID { get; set; }

        public string Name { get; set; }

        public int Rtype { get; set; }

        public int Price { get; set; }

        public int Hp { get; set; }

        public int Defend { get; set; }

        public int Move { get; set; }

        public int Load { get; set; }

        public int FuelCost { get; set; }

        public int DestoryExp { get; set; }

        public int Hitrate { get; set; }

        public int Dodge { get; set; }

        // Ammunition a unit of this ship carries into battle, besides its equipment's.
        public int Ammo { get; set; }

        public MoveType MoveType { get; set; }

        public TeamType TeamType { get; set; }

        // The equipment type of each slot, slot 0 first.
        public List<int> EquipTypes { get; set; }

        // The first main chapter whose shop sells it; 0 for none.
        public int ShopChapter { get; set; }
    }
}
