using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The units that battle stages and scripts place (unit.csv): a ship of a class and level,
    /// with Slots "slot:classId:amount" fitted.
    /// </summary>
    public class UnitD
    {
        public static UnitD Instance = new UnitD();

        private Dictionary<int, CsvRow> units = new Dictionary<int, CsvRow>();

        public UnitD()
        {
            foreach (CsvRow row in CsvReader.Read("unit"))
            {
                units[row.Int("UnitId")] = row;
            }
        }

        public CsvRow GetUnit(int unitId)
        {
            CsvRow row;
            units.TryGetValue(unitId, out row);
            return row;
        }
    }
}
