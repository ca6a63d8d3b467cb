/*
 * Loads story.csv into dialogs keyed by Id, through the shared Instance. GetDialogTemplate returns
 * null for an id not in the table. Bonus and Action keep their '|'-separated items as strings.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Stories and dialogs (story.csv).
    /// </summary>
    public class DialogD
    {
        public static DialogD Instance = new DialogD();

        private Dictionary<int, DialogTemplate> dialogs = new Dictionary<int, DialogTemplate>();

        public DialogD()
        {
            foreach (CsvRow row in CsvReader.Read("story"))
            {
                // A repeated Id replaces the earlier row, and a row whose Id cell is empty is
                // stored under 0.
                dialogs[row.Int("Id")] = new DialogTemplate
                {
                    Id = row.Int("Id"),
                    Name = row.Str("Name"),
                    Content = row.Str("Content"),
                    Icon = row.Str("Icon"),
                    Role = row.Str("Role"),
                    ApplyScript = row.Int("ApplyScript"),
                    Next = row.Int("Next"),
                    Bonus = row.List("Bonus"),
                    Action = row.List("Action"),
                };
            }
        }

        public DialogTemplate GetDialogTemplate(int dialogId)
        {
            DialogTemplate template;
            dialogs.TryGetValue(dialogId, out template);
            return template;
        }
    }
}
