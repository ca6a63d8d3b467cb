using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// A ship on the battle map: its Role, its side (CommanderNumber, 0 the player) and its cell.
    /// It moves over the cells its MoveType allows and attacks with its fitted weapons. Its Label
    /// shows its name, type and hit points as the settings choose.
    /// </summary>
    public class Unit : MonoBehaviour
    {
        private static System.Random random = new System.Random();

        public event EventHandler UnitClicked;

        public event EventHandler<AttackEventArgs> UnitDestroyed;

        public event EventHandler UnitRetreated;

        public int UnitId;

        public int CommanderNumber;

        public Role Role;

        public Cell Cell;

        public Text Label;

        public int HitPoints;

        public int MovementPoints;

        public int ActionPoints;

        public int Ammo;

        public int HitRateBonus;

        public int DodgeBonus;

        public int DefendBonus;

        public bool IsDestroyed;

        public int HitRate
        {
            get { return Role.RoleTemplate.Hitrate + EquipSum(t => t.Hitrate) + HitRateBonus; }
        }

        public int Dodge
        {
            get { return Role.RoleTemplate.Dodge + EquipSum(t => t.Dodge) + DodgeBonus; }
        }

        public int Defend
        {
            get { return Role.Defend + DefendBonus; }
        }

        public MoveType MoveType
        {
            get { return Role.RoleTemplate.MoveType; }
        }

        /// <summary>
        /// Places the unit with full hit points and the role's ammunition.
        /// </summary>
        public void Init(int unitId, int side, Role role, Cell cell)
        {
            UnitId = unitId;
            CommanderNumber = side;
            Role = role;
            Cell = cell;
            HitPoints = role.MaxHp;
            Ammo = role.RoleTemplate.Ammo + EquipSum(t => t.Ammo);
            Label = new GameObject("Label").AddComponent<Text>();
            Label.transform.SetParent(transform);
            RefreshLabel();
        }

        void OnMouseDown()
        {
            if (UnitClicked != null)
            {
                UnitClicked(this, EventArgs.Empty);
            }
        }

        public void RefreshLabel()
        {
            ClientSetting setting = Singleton<DataManager>.getInstance().ClientSetting;
            List<string> parts = new List<string> { string.Format("({0},{1})", Cell.X, Cell.Y) };
            if (setting.showShipName == 1)
            {
                parts.Add(Role.Name);
            }
            if (setting.showShipType == 1)
            {
                parts.Add(Role.TypeName);
            }
            if (setting.showShipHp == 1)
            {
                parts.Add(string.Format("{0}/{1}", HitPoints, Role.MaxHp));
            }
            Label.text = string.Join(" ", parts);
        }

        /// <summary>
        /// Every kill of 100 x level experience raises the ship a level.
        /// </summary>
        public void AddExp(int exp)
        {
            Role.Exp += exp;
            while (Role.Exp >= Role.Level * 100)
            {
                Role.Exp -= Role.Level * 100;
                Role.Level++;
                CombatGui.ShowConsole(string.Format("{0} 升到{1}级", Role.Name, Role.Level));
            }
        }

        public void OnTurnStart()
        {
            MovementPoints = Role.Move;
            ActionPoints = 1;
        }

        public void OnTurnEnd()
        {
            MovementPoints = 0;
            ActionPoints = 0;
        }

        /// <summary>
        /// The cells this unit can reach this turn with their costs: cells of its MoveType, free
        /// of other units, by the cheapest path within its movement points.
        /// </summary>
        public Dictionary<Cell, int> GetReachableCells(CellGrid cellGrid)
        {
            HashSet<Cell> passable = new HashSet<Cell>(cellGrid.moveTypeCells[MoveType]);
            HashSet<Cell> taken = new HashSet<Cell>(cellGrid.Units.Where(u => u != this).Select(u => u.Cell));
            Dictionary<Cell, int> costs = new Dictionary<Cell, int> { { Cell, 0 } };
            List<Cell> open = new List<Cell> { Cell };
            while (open.Count > 0)
            {
                Cell current = open.OrderBy(c => costs[c]).First();
                open.Remove(current);
                foreach (KeyValuePair<Cell, int> step in cellGrid.cellCostDic[current])
                {
                    int cost = costs[current] + step.Value;
                    if (passable.Contains(step.Key) && !taken.Contains(step.Key) && cost <= MovementPoints
                        && (!costs.ContainsKey(step.Key) || cost < costs[step.Key]))
                    {
                        costs[step.Key] = cost;
                        open.Add(step.Key);
                    }
                }
            }
            costs.Remove(Cell);
            return costs;
        }

        public bool Move(CellGrid cellGrid, Cell destination)
        {
            int cost;
            if (!GetReachableCells(cellGrid).TryGetValue(destination, out cost))
            {
                return false;
            }
            MovementPoints -= cost;
            Cell = destination;
            RefreshLabel();
            CombatGui.ShowConsole(string.Format("{0} 移动到({1},{2})", Role.Name, destination.X, destination.Y));
            return true;
        }

        /// <summary>
        /// Moves straight to the cell, as a battle script does.
        /// </summary>
        public void Place(Cell cell)
        {
            Cell = cell;
            RefreshLabel();
        }

        /// <summary>
        /// The fitted weapons whose range reaches the target.
        /// </summary>
        public List<Equip> WeaponsInRange(Unit target)
        {
            int distance = Cell.GetDistance(target.Cell);
            return Role.myEquipMents.OrderBy(e => e.Key).Select(e => e.Value.Equip)
                .Where(e => e.EquipTemplate.IsAttackEquip() && distance >= e.RangeMin && distance <= e.RangeMax).ToList();
        }

        public bool CanAttack(Unit target)
        {
            return ActionPoints > 0 && target.CommanderNumber != CommanderNumber && !target.IsDestroyed && WeaponsInRange(target).Count > 0;
        }

        /// <summary>
        /// Each weapon in range fires its shots, each costing its ammunition. A shot hits when a
        /// roll under 100 is below this unit's hit rate less the target's dodge, and does the
        /// weapon's attack less the target's defence, at least 1.
        /// </summary>
        public void Attack(Unit target)
        {
            if (!CanAttack(target))
            {
                return;
            }
            ActionPoints--;
            foreach (Equip weapon in WeaponsInRange(target))
            {
                for (int shot = 0; shot < weapon.Shots * weapon.Amount && !target.IsDestroyed; shot++)
                {
                    if (Ammo < weapon.Cost)
                    {
                        CombatGui.ShowConsole(string.Format("{0} 弹药不足", Role.Name));
                        return;
                    }
                    Ammo -= weapon.Cost;
                    if (random.Next(100) >= HitRate - target.Dodge)
                    {
                        CombatGui.ShowConsole(string.Format("{0} 用{1}攻击{2} 未命中", Role.Name, weapon.Name, target.Role.Name));
                        continue;
                    }
                    int damage = Math.Max(1, weapon.Attack - target.Defend);
                    CombatGui.ShowConsole(string.Format("{0} 用{1}攻击{2} 造成{3}伤害", Role.Name, weapon.Name, target.Role.Name, damage));
                    target.TakeDamage(damage, this);
                }
            }
        }

        /// <summary>
        /// At 0 hit points the unit is destroyed; attacker may be null.
        /// </summary>
        public void TakeDamage(int damage, Unit attacker)
        {
            HitPoints = Math.Max(0, HitPoints - damage);
            RefreshLabel();
            if (HitPoints == 0 && !IsDestroyed)
            {
                IsDestroyed = true;
                CombatGui.ShowConsole(string.Format("{0} 被击沉", Role.Name));
                gameObject.SetActive(false);
                if (UnitDestroyed != null)
                {
                    UnitDestroyed(this, new AttackEventArgs { Attacker = attacker });
                }
            }
        }

        public void Retreat()
        {
            CombatGui.ShowConsole(string.Format("{0} 撤退", Role.Name));
            gameObject.SetActive(false);
            if (UnitRetreated != null)
            {
                UnitRetreated(this, EventArgs.Empty);
            }
        }

        private int EquipSum(Func<EquipTemplate, int> value)
        {
            return Role.myEquipMents.Values.Sum(e => value(e.Equip.EquipTemplate) * e.Equip.Amount);
        }
    }
}
