/*
 * Feeds a reusable multi-grid from a list of player records. The cell count is the list length,
 * and each cell is a fixed 300 by 120. CellForIndex instantiates the prefab only when the grid
 * passes no reusable cell, then refreshes that cell's item component with the record at the index.
 * UpdateList stores the caller's list reference rather than a copy.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BJackCrazyAllPlayerItemHandler : IResuableMultiGridHandler {

	GameObject prefabObj;
	List<BJackCrazyPlayerInfo> list = new List<BJackCrazyPlayerInfo>();
	
	public BJackCrazyAllPlayerItemHandler(GameObject _prefab)
	{
		//传进来的预设体
		prefabObj = _prefab;
	}

	/// <summary>
	/// 创建单元格 刷新数据
	/// </summary>
	/// <returns>The for index.</returns>
	/// <param name="grid">Grid.</param>
	/// <param name="index">Index.</param>
	/// <param name="reusable">Reusable.</param>
	public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
	{
		if(prefabObj != null && reusable == null)
		{
			reusable = GameObject.Instantiate(prefabObj);
			reusable.SetActive(true); //为了防止预设体在prefab状态默认未显示，需要手动激活
		}
		if(reusable)
		{
			BJackCrazyAllPlayerItem combox = reusable.GetComponent<BJackCrazyAllPlayerItem>();
			if(combox != null)
			{
				// The index must be below GetCellCount, or list[index] throws. A cell without the
				// item component is returned without being refreshed.
				combox.Refresh(list[index]);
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
		return 120;
	}
	
	public int GetCellWidth()
	{
		return 300;
	}
	
	/// <summary>
	/// 接收玩家列表并初始化各个field里的数据
	/// </summary>
	/// <param name="_list">List.</param>
	public void UpdateList(List<BJackCrazyPlayerInfo> _list)
	{
		list = _list;
	}
}
