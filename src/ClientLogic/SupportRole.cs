using Common;

namespace ClientLogic
{
    /// <summary>
    /// A support from outside the battle (support.csv), cast once on an enemy for its damage.
    /// </summary>
    public class SupportRole
    {
        private CsvRow row;

        public SupportRole(string id)
        {
            row = CsvReader.Read("support").Find(r => r.Str("Id") == id);
        }

        public int Icon
        {
            get { return row.Int("Icon"); }
        }

        public bool HasCast { get; private set; }

        public void Cast(Unit target)
        {
            HasCast = true;
            CombatGui.ShowConsole(string.Format("{0} 支援攻击{1} 造成{2}伤害", row.Str("Name"), target.Role.Name, row.Int("Damage")));
            target.TakeDamage(row.Int("Damage"), null);
        }
    }
}
