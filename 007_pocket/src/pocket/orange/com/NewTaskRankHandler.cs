/*
 * Supplies the task grid with its cells. It keeps its own copy of the task list and, when asked
 * for a cell, instantiates the "NewTaskItem" prefab if no reusable cell is offered, then binds the
 * cell to the task at that index. The cell size is fixed at 140 and SortNodes does nothing, so
 * rows keep the order the mediator built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pocket.orange.com
{
	public class NewTaskRankHandler : IResuableGridHandler
	{
        /// <summary>
        /// Loaded once per handler, and NewTaskCtrl creates one handler in its Awake.
        /// </summary>
        private Asset prefab = AssetManager.GetInstance().LoadAsset("NewTaskItem", eAssetType.UIPrefab);
		private List<NewTaskInfo> list = new List<NewTaskInfo>();

		public bool RankDetialShowed { private get; set; }

		public void SetList(List<NewTaskInfo> dic)
		{
			// Copies the caller's list rather than keeping it, and skips null entries; for
			// example, [A, null, B] yields two cells.
			list.Clear();
			for (int i = 0; i < dic.Count; i++)
			{
				if (dic[i] == null) continue;
				list.Add(dic[i]);
			}
		}

		public void SortNodes()
		{
			return;
		}

		public int GetCellCount()
		{
			return list.Count;
		}

		public int GetCellSize()
		{
			return 140;
		}

		private NewTaskInfo getItem(int index)
		{
			// An index out of range gives null; the row's Refresh then hides its progress and
			// claim button but keeps its other old content.
			if (index < 0 || index >= list.Count) return null;
			return list[index];
		}

		public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
		{
			// A new cell is made only when the grid offers none to reuse; if the prefab did not
			// load, null is returned.
			if (prefab != null && prefab.Value != null && reusable == null)
			{
                reusable = prefab.Instantiate() as GameObject;
            }

			if (reusable)
			{
                NewTaskItemCtrl itemCtrl = reusable.GetComponent<NewTaskItemCtrl>();

                if (itemCtrl != null)
                {
                    itemCtrl.Refresh(getItem(index));
                }

			}

		    return reusable;
		}
	}
}
