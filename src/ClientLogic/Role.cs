/*
 * Holds a ship's level, experience, hit points and fitted equipment, and derives MaxHp, Defend and
 * Load from its RoleTemplate plus the equipment totals. SetSlots refills Hp to the new MaxHp, but
 * it does not raise OnEquipUpdated; only EquipUpdated does that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace ClientLogic
{
    /// <summary>
    /// A ship: its values come from its RoleTemplate, plus what its slots hold (keyed 0 to 3),
    /// each piece counting once.
    /// </summary>
    public class Role
    {
        public event Action OnEquipUpdated;

        public Role(RoleTemplate template, int level)
        {
            RoleTemplate = template;
            Level = level;
            // The dictionary must exist before the next line, because MaxHp sums over it; while it
            // is still empty, Hp is the template's Hp alone.
            myEquipMents = new Dictionary<int, EquipMent>();
            Hp = MaxHp;
        }

        public RoleTemplate RoleTemplate { get; set; }

        public int Id { get { return RoleTemplate.ClassID; } }

        public string Name { get { return RoleTemplate.Name; } }

        public string TypeName { get { return RoleDataD.Instance.GetRoleTypeTemplate(RoleTemplate.Rtype).Name; } }

        public int Level { get; set; }

        public int Exp { get; set; }

        public int Hp { get; set; }

        /// <summary>
        /// Each slot adds its template value times its amount. For example, template Hp 100 plus
        /// one slot holding 2 pieces of 15 Hp gives 130.
        /// </summary>
        public int MaxHp { get { return RoleTemplate.Hp + EquipSum(t => t.Hp); } }

        public int Defend { get { return RoleTemplate.Defend + EquipSum(t => t.Defend); } }

        public int Move { get { return RoleTemplate.Move; } }

        public int Load { get { return RoleTemplate.Load + EquipSum(t => t.Load); } }

        public int FuelCost { get { return RoleTemplate.FuelCost; } }

        public int DestoryExp { get { return RoleTemplate.DestoryExp; } }

        // The fleets this ship may join.
        public TeamType TeamType { get { return RoleTemplate.TeamType; } }

        public Unit CombatUnit { get; set; }

        public Player myPlayer { get; set; }

        public Dictionary<int, EquipMent> myEquipMents { get; private set; }

        public List<int> equipTypes { get { return RoleTemplate.EquipTypes; } }

        /// <summary>
        /// Fits new equipment, each entry {slot, classId, amount}, and repairs the ship.
        /// </summary>
        public void SetSlots(List<List<int>> slots)
        {
            foreach (List<int> slot in slots)
            {
                // Assigning by key replaces what the slot held, so a slot listed twice keeps its
                // last entry; slots not listed keep their equipment.
                myEquipMents[slot[0]] = new EquipMent { Equip = new Equip(PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(slot[1]), slot[2]) };
            }
            // Repairing after fitting uses the MaxHp that includes the new equipment.
            Hp = MaxHp;
        }

        public void EquipUpdated()
        {
            if (OnEquipUpdated != null)
            {
                OnEquipUpdated();
            }
        }

        private int EquipSum(Func<EquipTemplate, int> value)
        {
            // With no equipment the sum is 0, so every derived value falls back to the template's
            // own.
            return myEquipMents.Values.Sum(e => value(e.Equip.EquipTemplate) * e.Equip.Amount);
        }
    }
}
