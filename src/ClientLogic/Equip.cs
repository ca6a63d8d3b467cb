using Common;

namespace ClientLogic
{
    /// <summary>
    /// A stack of owned equipment of one kind; its values come from its EquipTemplate.
    /// </summary>
    public class Equip
    {
        public Equip(EquipTemplate template, int amount)
        {
            EquipTemplate = template;
            Amount = amount;
        }

        public EquipTemplate EquipTemplate { get; private set; }

        public int Amount { get; set; }

        public int ClassId { get { return EquipTemplate.Id; } }

        public string Name { get { return EquipTemplate.Name; } }

        public string EquipTypeName { get { return PropertyD.Instance.GetEquipTypeTemplate(EquipTemplate.Etype).Name; } }

        public int Icon { get { return EquipTemplate.Icon; } }

        public int Quality { get { return EquipTemplate.Quality; } }

        public int Attack { get { return EquipTemplate.Attack; } }

        public int Cost { get { return EquipTemplate.Cost; } }

        public int RangeMin { get { return EquipTemplate.RangeMin; } }

        public int RangeMax { get { return EquipTemplate.RangeMax; } }

        public int Shots { get { return EquipTemplate.Shots; } }

        // Weight of one piece; a stack weighs Weight x Amount.
        public int Weight { get { return EquipTemplate.Weight; } }
    }
}
