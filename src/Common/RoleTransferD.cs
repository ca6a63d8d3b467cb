/*
 * Loads promotion rows into a dictionary keyed by RoleId. The template does not store RoleId, so
 * the key is its only record. A repeated RoleId keeps only its last row, so each ship has at most
 * one path. Unknown ids give null.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Promotion paths (transfer.csv), keyed by the ship's class id.
    /// </summary>
    public class RoleTransferD
    {
        public static RoleTransferD Instance = new RoleTransferD();

        private Dictionary<int, RoleTransferTemplate> templates = new Dictionary<int, RoleTransferTemplate>();

        public RoleTransferD()
        {
            foreach (CsvRow row in CsvReader.Read("transfer"))
            {
                templates[row.Int("RoleId")] = new RoleTransferTemplate
                {
                    ToRole = row.Int("ToRole"),
                    NeedLevel = row.Int("NeedLevel"),
                    NeedItem = row.IntLists("NeedItem"),
                };
            }
        }

        public RoleTransferTemplate GetRoleTransferTemplate(int roleId)
        {
            RoleTransferTemplate template;
            templates.TryGetValue(roleId, out template);
            return template;
        }
    }
}
