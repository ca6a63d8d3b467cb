using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// Places the fighting team's ships on the stage's start cells and the stage's enemies; makes
    /// the units that scripts summon. Units are named "U" and their unit id: the player's ships
    /// 1 and up in fleet order, the others their id in unit.csv.
    /// </summary>
    public class CustomUnitGenerator : MonoBehaviour
    {
        public int MapId { get; set; }

        private Transform unitsParent;

        public List<Unit> SpawnUnits(List<Cell> cells)
        {
            Player player = Global.MainMeManager.MainPlayer;
            BattleStageTemplate stage = BattleStageD.Instance.GetBattleStageTemplate(MapId);
            List<Role> team = player.myTeamType == TeamType.Main ? player.myRoles
                : player.myTeamType == TeamType.Escort ? player.myGuardRoles : player.myRoles.Concat(player.myGuardRoles).ToList();
            List<Unit> units = new List<Unit>();
            for (int i = 0; i < team.Count && i < stage.Start.Count; i++)
            {
                units.Add(MakeUnit(Cell.FindCell(cells, stage.Start[i][0], stage.Start[i][1]), 0, i + 1, team[i]));
            }
            foreach (List<int> enemy in stage.Enemies)
            {
                units.Add(CreateNewUnits(Cell.FindCell(cells, enemy[1], enemy[2]), 1, enemy[0]));
            }
            return units;
        }

        /// <summary>
        /// Null for a unit id that unit.csv does not have.
        /// </summary>
        public Unit CreateNewUnits(Cell cell, int camp, int unitId)
        {
            CsvRow row = UnitD.Instance.GetUnit(unitId);
            if (row == null)
            {
                return null;
            }
            Role role = Singleton<GameRoleManager>.getInstance().GenerateRole(camp != 0, new RoleCreateInfo(row.Str("ClassId"), row.Int("Level"), 0));
            role.SetSlots(row.IntLists("Slots"));
            return MakeUnit(cell, camp, unitId, role);
        }

        private Unit MakeUnit(Cell cell, int camp, int unitId, Role role)
        {
            if (unitsParent == null)
            {
                unitsParent = new GameObject("Units").transform;
                unitsParent.SetParent(transform);
            }
            GameObject go = new GameObject("U" + unitId);
            go.transform.SetParent(unitsParent);
            Unit unit = go.AddComponent<Unit>();
            unit.Init(unitId, camp, role, cell);
            return unit;
        }
    }
}
