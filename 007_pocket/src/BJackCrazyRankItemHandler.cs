/*
 * Supplies rows to a reusable scrolling grid from a rank list. CellForIndex creates a row from the
 * prefab only when no reusable object is passed in, and fills it from the list entry at that
 * index. Every cell has the fixed size 567 by 80.
 */
using UnityEngine;
using System.Collections.Generic;

public class BJackCrazyRankItemHandler : IResuableMultiGridHandler
{

    private GameObject prefabObj;
    private List<BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo> list = new List<BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo>();

    public BJackCrazyRankItemHandler(GameObject _prefab)
    {
        prefabObj = _prefab;
    }

    public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
    {
        if (prefabObj != null && reusable == null)
        {
            reusable = GameObject.Instantiate(prefabObj) as GameObject;
            reusable.SetActive(true);
        }

        if (reusable)
        {
            BJackCrazyRankItem item = reusable.GetComponent<BJackCrazyRankItem>();
            if (item != null)
            {
                // The index must be below GetCellCount, since it reads the list directly.
                item.Refresh(list[index], index);
            }
        }

        return reusable;
    }

    public int GetCellCount()
    {
        return list.Count;
    }

    public int GetCellHeight()
    {
        return 80;
    }

    public int GetCellWidth()
    {
        return 567;
    }

    public void UpdateList(List<BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo> _list)
    {
        // Keeps the caller's list itself, not a copy, so later changes to that list show in the
        // grid.
        list = _list;
    }
}
