using System.Collections.Generic;
using ClientLogic;

namespace Common
{
    /// <summary>
    /// The scripts a dialog's ApplyScript names (formula.csv): Item gives Num of item Target;
    /// Flag keeps flag Target + the chosen button on the player, for the battle scripts.
    /// </summary>
    public class FormulaD
    {
        public static FormulaD Instance = new FormulaD();

        private List<CsvRow> scripts = CsvReader.Read("formula");

        public void InvokeScript(int scriptId, int choice, DialogTemplate dialog)
        {
            CsvRow row = scripts.Find(r => r.Int("Id") == scriptId);
            if (row == null)
            {
                LogUtils.Info("script " + scriptId + " of dialog " + dialog.Id + " does not exist");
                return;
            }
            Player player = Global.MainMeManager.MainPlayer;
            if (row.Str("Type") == "Item")
            {
                player.AddProperty(row.Int("Target"), row.Int("Num"));
            }
            else if (row.Str("Type") == "Flag")
            {
                player.myCombatFlags.Add(row.Int("Target") + choice);
            }
        }
    }
}
