/*
 * Groups bonus.csv rows by their Group name and picks one reward of a group at random, in
 * proportion to the rows' weights. Each pick returns a new BonusData, so callers can change it
 * without touching the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// Reward groups (bonus.csv): each row is one possible reward of its group, with a weight.
    /// </summary>
    public class BonusD
    {
        public static BonusD Instance = new BonusD();

        private Dictionary<string, List<BonusRow>> groups = new Dictionary<string, List<BonusRow>>();
        private Random random = new Random();

        public BonusD()
        {
            foreach (CsvRow row in CsvReader.Read("bonus"))
            {
                string group = row.Str("Group");
                if (!groups.ContainsKey(group))
                {
                    // A group is created by the first row that names it, and its rows keep file
                    // order, which fixes the weight range each reward covers.
                    groups[group] = new List<BonusRow>();
                }
                groups[group].Add(new BonusRow
                {
                    Weight = row.Int("Weight"),
                    Data = new BonusData { type = row.Enum<BonusType>("Type"), id = row.Int("Id"), num = row.Int("Num") },
                });
            }
        }

        /// <summary>
        /// One reward of the group, picked by weight; null for an unknown group.
        /// </summary>
        public BonusD.BonusData RandomBonus(string bonusName)
        {
            List<BonusRow> rows;
            if (bonusName == null || !groups.TryGetValue(bonusName, out rows))
            {
                return null;
            }
            // Example: weights 5, 3 and 2 sum to 10. A roll of 6 passes the first row (6-5=1) and
            // lands in the second (1-3=-2), so the rows win 50, 30 and 20 percent of picks.
            int roll = random.Next(rows.Sum(r => r.Weight));
            foreach (BonusRow row in rows)
            {
                roll -= row.Weight;
                if (roll < 0)
                {
                    return new BonusData { type = row.Data.type, id = row.Data.id, num = row.Data.num };
                }
            }
            // This is reached when a group's weights sum to 0: Next(0) gives 0, no row takes the
            // roll below zero, and the result is null.
            return null;
        }

        private class BonusRow
        {
            public int Weight;
            public BonusData Data;
        }

        public class BonusData
        {
            public BonusType type { get; set; }

            public int id { get; set; }

            public int num { get; set; }
        }
    }
}
