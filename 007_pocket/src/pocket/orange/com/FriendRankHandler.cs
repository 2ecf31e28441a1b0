/*
 * Supplies rows for a reusable grid from a list of rank nodes. SetRankData copies the node values.
 * CellForIndex creates or reuses a FriendRankItem cell and refreshes it from the node at that
 * index. A click on a cell's background passes that row's uin to the action given to the
 * constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Pocket;

namespace pocket.orange.com
{
    class FriendRankHandler : IResuableGridHandler
    {
        private List<TRankNode> data = new List<TRankNode>();
        System.Action<uint> _clickAction;

        public FriendRankHandler(System.Action<uint> action)
        {
            _clickAction = action;
        }

        #region IResuableGridHandler members



        public int GetCellCount()
        {
            return data.Count;
        }

        public int GetCellSize()
        {
            return 75;
        }

        public TRankNode GetItem(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index < 0 || index >= data.Count)
            {
                return null;
            }
            return data[index];
        }


        public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            bool isNew = false;

            if (reusable == null) // create new item
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("FriendRankItem", eAssetType.UIPrefab);
                reusable = asset.Instantiate() as GameObject;
                isNew = true;
            }

            FriendRankUI ui = reusable.GetComponent<FriendRankUI>();
            if (isNew)
            {
                // The click handler is attached only when the cell is created, so reused cells do
                // not stack handlers. It reads ui.Uin at click time, so it reports whichever row
                // the cell shows at that moment.
                UIEventListener.Get(ui.BgSprite.gameObject).onClick = delegate(GameObject go)
                {
                    GameSound.Instance.Play("CommonConfirm");
                    if (_clickAction != null)
                    {
                        _clickAction.Invoke(ui.Uin);
                    }
                };
            }

            TRankNode node = GetItem(index);
            ui.refresh(node);
            return reusable;
        }

        #endregion //IResuableGridHandler members

        public void SetRankData(Dictionary<int,TRankNode> newData)
        {
            if(newData==null)
            {
                return;
            }

            // A null argument keeps the old rows. Rows follow the dictionary's enumeration order,
            // not its key order.
            data.Clear();
            data.AddRange(newData.Values);
        }
    }
}
