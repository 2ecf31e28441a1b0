/*
 * Callback contract for a reusable UI grid: cell count, cell size and building a GameObject for an
 * index from a reusable one.
 */
using UnityEngine;

namespace pocket.orange.com
{
	public interface IResuableGridHandler
    {
        int GetCellCount();
        int GetCellSize();
        GameObject CellForIndex(UIWidget grid, int index, GameObject reusable);
    }
}
