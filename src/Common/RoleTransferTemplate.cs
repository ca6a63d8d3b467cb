/*
 * One promotion row: the class id it leads to, the level it needs and its item costs.
 */
using System.Collections.Generic;

namespace Common
{
    public class RoleTransferTemplate
    {
        public int ToRole { get; set; }

        public int NeedLevel { get; set; }

        // Each entry is {itemId, requiredAmount}.
        public List<List<int>> NeedItem { get; set; }
    }
}
