/*
 * Supplies ranking rows to a reusable multi-grid. Each cell is built from the
 * "RankPlayerDetailItem" prefab the first time it is needed and given a RankPlayerDetailUI
 * component. Every cell is then wired with the two constructor callbacks and filled from the rank
 * node at its index. UpdateList swaps the backing list that GetCellCount and CellForIndex read.
 */
using System.Collections.Generic;
using UnityEngine;
using Pocket;

public class RankLittleUIHandler : IResuableMultiGridHandler
{
    private System.Action<ulong> _actionCallback;
    private System.Action<uint> _headClickCallback;

    public RankLittleUIHandler(System.Action<ulong> aCallback, System.Action<uint> clickCallback)
    {
        _actionCallback = aCallback;
        _headClickCallback = clickCallback;
    }

    /// <summary>
    /// Loaded by a field initializer, so once per handler at construction; if it is null, only
    /// passed-in reusable objects get filled and otherwise null is returned.
    /// </summary>
    Asset prefab = AssetManager.GetInstance().LoadAsset("RankPlayerDetailItem", eAssetType.UIPrefab);

    List<TRankNode> list = new List<TRankNode>();

    public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
    {
        if(prefab != null && reusable == null)
        {   
            reusable = reusable = prefab.Instantiate() as GameObject;
            reusable.AddComponent<pocket.orange.com.RankPlayerDetailUI>();
        }
        if (reusable)
        {
            pocket.orange.com.RankPlayerDetailUI rankPlayerUI = reusable.GetComponent<pocket.orange.com.RankPlayerDetailUI>();
            if (rankPlayerUI != null)
            {
                rankPlayerUI.SetActionCallback(_actionCallback);
                rankPlayerUI.setHeadClickCallback(_headClickCallback);
                // Indexes the current list directly, so the grid must not ask for an index at or
                // beyond GetCellCount; the rank type comes from GameConfig.HallRelaRankID cast to
                // RankType.
                rankPlayerUI.UpdateDetails(index, list[index], false, (pocket.orange.com.RankType)GameConfig.HallRelaRankID);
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
        return 80;
    }

    public void UpdateList(List<TRankNode> _list)
    {
        // Keeps the caller's list itself, not a copy, so later changes to that list show up in the
        // next CellForIndex and GetCellCount calls.
        list = _list;
    }
}
