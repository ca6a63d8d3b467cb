using System.Collections.Generic;
using UnityEngine;
using ClientLogic;

/// <summary>
/// Base class for the classes that generate a <see cref="CellGrid"/> of <see cref="Hexagon"/> cells.
/// </summary>
public abstract class ICellGridGenerator : MonoBehaviour
{
    /// <summary>
    /// The parent object to generate the cells on.
    /// </summary>
    public Transform CellsParent;

    /// <summary>
    /// Generate the cells grid.
    /// </summary>
    public abstract List<Cell> GenerateGrid();
}
