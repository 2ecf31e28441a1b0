/*
 * Feeds rank rows to a reusable grid. SetList copies a dictionary's nodes into a list, and the
 * grid reads the count and the fixed 135 cell size. CellForIndex then creates or reuses an item
 * and fills it from that list.
 */
using Pocket;
using System.Collections.Generic;
using UnityEngine;

namespace pocket.orange.com
{
	class RankUIRankHandler : IResuableGridHandler
	{
		private RankType _rankType = 0;

		public RankType RankType
		{
			get { return _rankType; }
			set { _rankType = value; }
		}

		/// <summary>
		/// Loaded when each handler is created. If the asset or its value is null, no new cell is
		/// instantiated, and a null reusable is returned unchanged.
		/// </summary>
		private Asset prefab = AssetManager.GetInstance().LoadAsset("RankUIItem", eAssetType.UIPrefab, null);

		public RankUIRankHandler(RankType rankReqType)
		{
			_rankType = rankReqType;
		}

		public bool RankDetialShowed { private get; set; }

		List<TRankNode> list = new List<TRankNode>();
		public void SetList(Dictionary<int, TRankNode> dic)
		{
			list.Clear();
			// Rows keep the dictionary's value enumeration order, since SortNodes reorders
			// nothing.
			list.AddRange(dic.Values);
		}

		public int GetCellCount()
		{
			return list.Count;
		}

		public int GetCellSize()
		{
			return 135;
		}


		TRankNode getItem(int index)
		{
			// An out-of-range index yields null, and that null is still passed to Refresh.
			if (index < 0 || index >= list.Count)
			{
				return null;
			}
			return list[index];
		}


		public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
		{
			Log.D(ELogTag.UnityLog, index.ToString());
			if (prefab != null && prefab.Value != null && reusable == null)
			{
				reusable = prefab.Instantiate() as GameObject;
			}

			if (reusable)
			{
				RankItemInfo rankItemInfo = reusable.GetComponent<RankItemInfo>();
				if (rankItemInfo != null)
				{
					rankItemInfo.Init();
					rankItemInfo.Refresh(index, getItem(index), _rankType, true);
				}
			}
			return reusable;
		}

		public void SortNodes()
		{
			//不排序，就时间先后显示
		}
	}
}
