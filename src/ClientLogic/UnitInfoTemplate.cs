/*
 * Fills the battle screen's text fields from a unit: name and type, level, current and maximum hit
 * points, hit rate, dodge, defence and ammunition. SetUnit copies the values once, so it must be
 * called again after the unit changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClientLogic
{
    /// <summary>
    /// The selected unit's details in the battle screen.
    /// </summary>
    public class UnitInfoTemplate : MonoBehaviour
    {
        public Text NameText;
        public Text LevelText;
        public Text HpText;
        public Text AttribText;
        public Text AmmoText;

        public void SetUnit(Unit unit)
        {
            NameText.text = string.Format("{0} {1}", unit.Role.Name, unit.Role.TypeName);
            LevelText.text = string.Format("等级: {0}", unit.Role.Level);
            HpText.text = string.Format("耐久: {0}/{1}", unit.HitPoints, unit.Role.MaxHp);
            // The last figure is the movement points left this turn, not the role's Move stat.
            AttribText.text = string.Format("命中 {0} 闪避 {1} 防御 {2} 移动 {3}", unit.HitRate, unit.Dodge, unit.Defend, unit.MovementPoints);
            AmmoText.text = string.Format("弹药: {0}", unit.Ammo);
        }
    }
}
