/*
 * Reads the ship table and the ship type table into two dictionaries when an instance is
 * constructed. It then answers lookups by class id or type id, and lists the ships the shop offers
 * up to a chapter. A role's Rtype is the key into the type table. In both tables a repeated id
 * keeps only the last row read.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// The ships (role.csv) and their types (roletype.csv).
    /// </summary>
    public class RoleDataD
    {
        public static RoleDataD Instance = new RoleDataD();

        private Dictionary<int, RoleTemplate> roles = new Dictionary<int, RoleTemplate>();
        private Dictionary<int, RoleTypeTemplate> roleTypes = new Dictionary<int, RoleTypeTemplate>();

        public RoleDataD()
        {
            foreach (CsvRow row in CsvReader.Read("role"))
            {
                // The key and the stored ClassID are read from the same column, so the two agree.
                roles[row.Int("ClassID")] = new RoleTemplate
                {
                    ClassID = row.Int("ClassID"),
                    Name = row.Str("Name"),
                    Rtype = row.Int("Rtype"),
                    Price = row.Int("Price"),
                    Hp = row.Int("Hp"),
                    Defend = row.Int("Defend"),
                    Move = row.Int("Move"),
                    Load = row.Int("Load"),
                    FuelCost = row.Int("FuelCost"),
                    DestoryExp = row.Int("DestoryExp"),
                    Hitrate = row.Int("Hitrate"),
                    Dodge = row.Int("Dodge"),
                    Ammo = row.Int("Ammo"),
                    MoveType = row.Enum<MoveType>("MoveType"),
                    TeamType = row.Enum<TeamType>("TeamType"),
                    EquipTypes = row.IntList("EquipTypes"),
                    ShopChapter = row.Int("ShopChapter"),
                };
            }
            foreach (CsvRow row in CsvReader.Read("roletype"))
            {
                roleTypes[row.Int("Id")] = new RoleTypeTemplate { Id = row.Int("Id"), Name = row.Str("Name") };
            }
        }

        public RoleTemplate GetRoleTemplate(int classId)
        {
            RoleTemplate template;
            // Returns null for an unknown class id; GetRoleTypeTemplate below does the same for
            // type ids.
            roles.TryGetValue(classId, out template);
            return template;
        }

        public RoleTypeTemplate GetRoleTypeTemplate(int rtype)
        {
            RoleTypeTemplate template;
            roleTypes.TryGetValue(rtype, out template);
            return template;
        }

        /// <summary>
        /// The ships the shop sells from the first main chapter up to this one.
        /// </summary>
        public List<int> GetShopRoleByChapter(int mainChapter)
        {
            // Ships with ShopChapter 0 or below are never included, and a mainChapter below 1
            // counts as 1. Example: mainChapter 3 gives every ship with ShopChapter 1, 2 or 3,
            // while mainChapter 0 or -2 gives only those with ShopChapter 1. The order follows the
            // dictionary's values and is not sorted by class id.
            return roles.Values.Where(t => t.ShopChapter > 0 && t.ShopChapter <= System.Math.Max(mainChapter, 1))
                .Select(t => t.ClassID).ToList();
        }
    }
}
