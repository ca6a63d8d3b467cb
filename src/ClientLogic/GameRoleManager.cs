using Common;

namespace ClientLogic
{
    public class GameRoleManager
    {
        public CellGrid CurCombat { get; set; }

        /// <summary>
        /// Links every role of the battle to its unit.
        /// </summary>
        public void RefreshGameRole()
        {
            foreach (Unit unit in CurCombat.AllUnits)
            {
                unit.Role.CombatUnit = unit;
            }
        }

        /// <summary>
        /// The battle's support comes with any of its stage's support events completed.
        /// </summary>
        public bool HasSupport()
        {
            Player player = Global.MainMeManager.MainPlayer;
            return BattleStageD.Instance.GetSupportRole(CurCombat.MapId).Exists(player.completedEvents.Contains);
        }

        /// <summary>
        /// A new ship from the role table; it belongs to no player until one takes it. Both
        /// sides' ships are made alike, so isEnemy changes nothing.
        /// </summary>
        public Role GenerateRole(bool isEnemy, RoleCreateInfo info)
        {
            Role role = new Role(RoleDataD.Instance.GetRoleTemplate(info.ClassId), info.Level);
            role.Exp = info.Exp;
            return role;
        }
    }
}
