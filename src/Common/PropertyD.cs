/*
 * Reads item.csv, equip.csv and equiptype.csv once, when the static Instance is built, into
 * dictionaries keyed by id. Items and equipment share one PropertyTemplate dictionary, so callers
 * tell them apart by runtime type, which IsEquip and the generic GetPropertyTemplate rest on.
 * Player.AddProperty uses this to send an id either to an equipment stack or to a plain item
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// The property tables: items (item.csv), equipment (equip.csv) and equipment types
    /// (equiptype.csv).
    /// </summary>
    public class PropertyD
    {
        public static PropertyD Instance = new PropertyD();

        private Dictionary<int, PropertyTemplate> templates = new Dictionary<int, PropertyTemplate>();
        private Dictionary<int, EquipTypeTemplate> equipTypes = new Dictionary<int, EquipTypeTemplate>();

        public PropertyD()
        {
            foreach (CsvRow row in CsvReader.Read("item"))
            {
                // A later row with the same Id replaces an earlier one.
                templates[row.Int("Id")] = new ItemTemplate { Id = row.Int("Id"), Name = row.Str("Name") };
            }
            foreach (CsvRow row in CsvReader.Read("equip"))
            {
                // Equipment loads after items, so an id in both files ends up as an EquipTemplate.
                templates[row.Int("Id")] = new EquipTemplate
                {
                    Id = row.Int("Id"),
                    Name = row.Str("Name"),
                    Icon = row.Int("Icon"),
                    Quality = row.Int("Quality"),
                    Etype = row.Int("Etype"),
                    Price = row.Int("Price"),
                    Hp = row.Int("Hp"),
                    Defend = row.Int("Defend"),
                    Hitrate = row.Int("Hitrate"),
                    Dodge = row.Int("Dodge"),
                    Load = row.Int("Load"),
                    Ammo = row.Int("Ammo"),
                    Attack = row.Int("Attack"),
                    Cost = row.Int("Cost"),
                    RangeMin = row.Int("RangeMin"),
                    RangeMax = row.Int("RangeMax"),
                    Shots = row.Int("Shots"),
                    Weight = row.Int("Weight"),
                    ShopChapter = row.Int("ShopChapter"),
                };
            }
            foreach (CsvRow row in CsvReader.Read("equiptype"))
            {
                equipTypes[row.Int("Id")] = new EquipTypeTemplate { Id = row.Int("Id"), Name = row.Str("Name") };
            }
        }

        /// <summary>
        /// An EquipTemplate or an ItemTemplate; null for an unknown id.
        /// </summary>
        public PropertyTemplate GetPropertyTemplate(int id)
        {
            PropertyTemplate template;
            templates.TryGetValue(id, out template);
            return template;
        }

        public T GetPropertyTemplate<T>(int id) where T : PropertyTemplate
        {
            // The as cast gives null both for an unknown id and for a template of another type,
            // e.g. asking for EquipTemplate with an item id.
            return GetPropertyTemplate(id) as T;
        }

        public bool IsEquip(int id)
        {
            // False for unknown ids as well as for items.
            return GetPropertyTemplate(id) is EquipTemplate;
        }

        /// <summary>
        /// A new owned entity of one piece.
        /// </summary>
        public T CreatePropertyEntity<T>(int classId) where T : class
        {
            // An id that is not equipment passes a null template to Equip, and a T that Equip
            // cannot be cast to yields null.
            return new Equip(GetPropertyTemplate<EquipTemplate>(classId), 1) as T;
        }

        /// <summary>
        /// The equipment the shop sells from the first main chapter up to this one.
        /// </summary>
        public List<int> GetShopEquipByChapter(int mainChapter)
        {
            return templates.Values.OfType<EquipTemplate>()
                .Where(t => t.ShopChapter > 0 && t.ShopChapter <= System.Math.Max(mainChapter, 1))
                .Select(t => t.Id).ToList();
        }

        public EquipTypeTemplate GetEquipTypeTemplate(int etype)
        {
            EquipTypeTemplate template;
            // Null for an unknown type id.
            equipTypes.TryGetValue(etype, out template);
            return template;
        }
    }
}
