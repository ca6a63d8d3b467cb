/*
 * Reads the CSV map for the player's current map id and turns it into one BattleHexagon per entry.
 * The cells are hung under a shared Cells object and each gets its coordinates, ground type and
 * movement cost. The returned list is in reading order: row 0 left to right, then row 1, and so
 * on.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// Makes one BattleHexagon per entry of Resources/map/&lt;mapId&gt;.csv: a line a row, its
    /// entries L (land), S (shallow water) or D (deep water). Each cell is named "x,y".
    /// </summary>
    public class HexagonalHexGridGenerator : ICellGridGenerator
    {
        public override List<Cell> GenerateGrid()
        {
            // The parent is made on the first call and hung under this generator; later calls
            // reuse it.
            if (CellsParent == null)
            {
                CellsParent = new GameObject("Cells").transform;
                CellsParent.SetParent(transform);
            }
            List<Cell> cells = new List<Cell>();
            TextAsset map = Resources.Load<TextAsset>("map/" + Global.MainMeManager.MainPlayer.GetMapID());
            // Removing carriage returns copes with Windows line ends, and Trim drops a trailing
            // newline so no empty last row is made; e.g. "L,S\r\nD,L\r\n" gives two rows of two
            // cells.
            string[] rows = map.text.Replace("\r", "").Trim().Split('\n');
            for (int y = 0; y < rows.Length; y++)
            {
                string[] entries = rows[y].Split(',');
                // x runs to each row's own entry count, so rows of different lengths give a grid
                // that is not rectangular.
                for (int x = 0; x < entries.Length; x++)
                {
                    GameObject go = new GameObject(x + "," + y);
                    go.transform.SetParent(CellsParent);
                    BattleHexagon hexagon = go.AddComponent<BattleHexagon>();
                    hexagon.X = x;
                    hexagon.Y = y;
                    // Entries are trimmed, so "L , S" still matches; anything other than L or S,
                    // an empty entry included, becomes deep water.
                    switch (entries[x].Trim())
                    {
                        case "L":
                            hexagon.GroundType = GroundType.Land;
                            hexagon.MovementCost = 1;
                            break;
                        case "S":
                            hexagon.GroundType = GroundType.ShallowWater;
                            hexagon.MovementCost = 2;
                            break;
                        default:
                            hexagon.GroundType = GroundType.DeepWater;
                            hexagon.MovementCost = 1;
                            break;
                    }
                    cells.Add(hexagon);
                }
            }
            return cells;
        }
    }
}
