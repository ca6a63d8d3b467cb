/*
 * Reads a comma-separated table from Resources and turns each data line into a CsvRow that maps
 * column names to trimmed text. CsvRow parses its cells only when asked: as strings, integers,
 * enum names, or lists split by '|' and ':'. Each getter parses the text again on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Reads the table Resources/config/&lt;table&gt;.csv, whose first line names the columns. Every
    /// *D class loads its table through it.
    /// </summary>
    public class CsvReader
    {
        public static List<CsvRow> Read(string table)
        {
            List<CsvRow> rows = new List<CsvRow>();
            TextAsset asset = Resources.Load<TextAsset>("config/" + table);
            // A missing table gives an empty list, so a loader built on it ends up with no entries
            // instead of failing.
            if (asset == null)
            {
                return rows;
            }
            // Carriage returns are removed first so that Windows line endings leave no '\r' on the
            // last cell of a line; blank lines are skipped below.
            string[] lines = asset.text.Replace("\r", "").Split('\n');
            string[] columns = lines[0].Split(',');
            foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
            {
                // Lines are split on every comma with no quoting, so a value cannot hold a comma.
                // Missing trailing cells read as empty, and cells beyond the header are dropped.
                string[] cells = line.Split(',');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int i = 0; i < columns.Length; i++)
                {
                    row[columns[i].Trim()] = i < cells.Length ? cells[i].Trim() : "";
                }
                rows.Add(new CsvRow(row));
            }
            return rows;
        }
    }

    /// <summary>
    /// One line of a table. A list cell separates items with '|' and the numbers inside an item
    /// with ':', as 3:10|4:5.
    /// </summary>
    public class CsvRow
    {
        private Dictionary<string, string> cells;

        public CsvRow(Dictionary<string, string> cells)
        {
            this.cells = cells;
        }

        public string Str(string column)
        {
            string value;
            // A literal backslash followed by n becomes a line break, and an unknown column reads
            // as empty.
            return cells.TryGetValue(column, out value) ? value.Replace("\\n", "\n") : "";
        }

        public int Int(string column)
        {
            string value = Str(column);
            // An empty cell reads as 0; any other non-numeric text makes int.Parse throw.
            return value.Length == 0 ? 0 : int.Parse(value);
        }

        public T Enum<T>(string column) where T : struct
        {
            return (T)System.Enum.Parse(typeof(T), Str(column));
        }

        public List<string> List(string column)
        {
            string value = Str(column);
            return value.Length == 0 ? new List<string>() : value.Split('|').ToList();
        }

        public List<int> IntList(string column)
        {
            return List(column).Select(int.Parse).ToList();
        }

        public List<List<int>> IntLists(string column)
        {
            // Example: "3:10|4:5" gives {{3,10},{4,5}}.
            return List(column).Select(item => item.Split(':').Select(int.Parse).ToList()).ToList();
        }
    }
}
