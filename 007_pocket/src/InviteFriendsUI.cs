/*
 * Builds and runs the invite-friends panel. Initialize instantiates the "ShowInviteFriend" prefab
 * under "UI Root" once and keeps its parts hidden. RefreshInviteFriendInfo shows the panel and
 * rebuilds one FriendInfoUI row per friend, keyed by friend id. OnReciev then uses that key to
 * mark the right row as invited and to toast a result message. Initialize and Inti must run before
 * the refresh, as InviteFriendsUIMediator.ShowInviteFriends does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using pocket.orange.com;

public class InviteFriendsUI : View
{
    private GameObject _uiRoot;
    private Asset _asset;

    private GameObject _closeBtn;
    private UIGrid _playerInfoGrid;
    private UIScrollView _scrolView;
    private GameObject _noFriend;
    /// <summary>
    /// Maps a friend id to its row, so a server reply can find the button to disable.
    /// </summary>
    private Dictionary<int, FriendInfoUI> _friendInfoUIList;
    private GameObject _hintLabel;
    private UILabel _uilabel;
    private GameObject _mask;

    public void Initialize()
    {
        // The dictionary is created before the early return, so it exists even when the prefab
        // fails to load.
        if (_friendInfoUIList == null)
        {
            _friendInfoUIList = new Dictionary<int, FriendInfoUI>();
        }

        // The prefab is built only once; later calls reuse the existing panel.
        if (this._uiRoot != null)
        {
            return;
        }

        GameObject UIRoot = GameObject.Find("UI Root");

        _asset = AssetManager.GetInstance().LoadAsset("ShowInviteFriend", eAssetType.UIPrefab);
        // On a failed load _uiRoot stays null, and RefreshInviteFriendInfo then returns without
        // showing anything.
        if (_asset == null || _asset.Value == null)
        {
            return;
        }

        GameObject prefab = UnityEngine.Object.Instantiate(this._asset.Value) as GameObject;
        prefab.name = "ShowInviteFriend";
        Transform t = prefab.transform;
        t.parent = UIRoot.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

        this._uiRoot = prefab;
        this._closeBtn = t.Find("root/CloseBtn").gameObject;
        this._mask = t.Find("BgSprite").gameObject;
        this._playerInfoGrid = t.Find("root/Scroll View/FriendsGrid").GetComponent<UIGrid>();
        this._scrolView = t.Find("root/Scroll View").GetComponent<UIScrollView>();
        this._noFriend = t.Find("root/ContentTipsObj1").gameObject;
        this._hintLabel = t.Find("root/HintLable2").gameObject;
        this._uilabel = t.Find("root/ContentTipsObj1/Container/Label").GetComponent<UILabel>();
        this._uilabel.text = LauguageMgr.GetInstance().ShowText("00281_NoFriend");

        _hintLabel.SetActive(false);

        // The panel starts hidden; RefreshInviteFriendInfo makes it visible.
        this._uiRoot.SetActive(false);
    }

    /// <summary>
    /// Hooks both the close button and the background mask to CloseUI; it depends on the objects
    /// found in Initialize.
    /// </summary>
    public void Inti()
    {
        UIEventListener.Get(this._closeBtn).onClick = CloseUI;
        UIEventListener.Get(_mask).onClick = CloseUI;
    }

    private void CloseUI(GameObject go)
    {
        GameSound.Instance.Play("ClosePanel1", 1f);
        this._uiRoot.SetActive(false);
    }

    public void RefreshInviteFriendInfo(Dictionary<int, FriendInfo> friendInfo)
    {
        if (_uiRoot == null)
        {
            return;
        }
        this._uiRoot.SetActive(true);

        // Old rows are destroyed first, so refreshing twice does not stack duplicate rows or add a
        // key twice.
        InitFriendInfoUIList();

        // With no friends, the "no friend" tip shows instead of rows.
        if (friendInfo.Keys.Count > 0)
        {
            _noFriend.SetActive(false);
            foreach (int key in friendInfo.Keys)
            {
                // The row prefab is loaded again for every friend; a failed load ends the method
                // at once, which skips the reposition below.
                _asset = AssetManager.GetInstance().LoadAsset("FriendInfo", eAssetType.UIPrefab);
                if (_asset == null || _asset.Value == null)
                {
                    return;
                }

                GameObject prefab = UnityEngine.Object.Instantiate(this._asset.Value) as GameObject;
                prefab.name = "FriendInfo";
                Transform t = prefab.transform;
                t.parent = _playerInfoGrid.gameObject.transform;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;

                FriendInfoUI friendInfoUI = prefab.GetComponent<FriendInfoUI>();
                friendInfoUI.RefreshPlayerInfo(friendInfo[key]);

                _friendInfoUIList.Add(key, friendInfoUI);
            }
        }
        else
        {
            _noFriend.SetActive(true);
        }

        // The grid layout and scroll reset run on the next frame, after all new rows are parented
        // to the grid.
        StartCoroutine(DelayReposition());
    }

    IEnumerator DelayReposition()
    {
        yield return null;
        _playerInfoGrid.Reposition();
        _scrolView.ResetPosition();
    }

    /// <summary>
    /// 响应服务器的返回
    /// </summary>
    /// <param name="playerid"></param>
    /// <param name="defeatCase"></param>
    public void OnReciev(Int32 playerid, Int32 defeatCase)
    {
        // A non-zero id means the server accepted the invite. The row is greyed and a toast is
        // shown only if that id has a row.
        if (playerid != 0)//邀请成功
        {
            if (_friendInfoUIList.ContainsKey(playerid))
            {
                _friendInfoUIList[playerid].IsInvite(true);

                StartCoroutine(ShowHintLable(defeatCase));
            }
        }
        else
        {
            // A zero id means the invite failed, and defeatCase selects the toast text.
            StartCoroutine(ShowHintLable(defeatCase));
        }
    }

    /// <summary>
    /// Destroys every current row and empties the map, ready for a rebuild.
    /// </summary>
    private void InitFriendInfoUIList()
    {
        if (_friendInfoUIList.Count > 0)
        {
            foreach (int key in _friendInfoUIList.Keys)
            {
                if (_friendInfoUIList[key] != null)
                {
                    _friendInfoUIList[key].DestroySelf();
                }
            }
        }
        _friendInfoUIList.Clear();
    }

    /// <summary>
    /// Case 1 uses the success text, and -1 to -4 each have their own text. Any other code falls
    /// back to the same text as -1. The toast is shown on the coroutine's first step.
    /// </summary>
    private IEnumerator ShowHintLable(int defeatCase)
    {
        switch(defeatCase)
        {
            case 1:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00036_HintLabel"));
               break;

            case -1:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00032_HintLabel"));
                break;

            case -2:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00035_HintLabel"));
                break;

            case -3:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00034_HintLabel"));
                break;

            case -4:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00033_HintLabel"));
                break;

            default:
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00032_HintLabel"));
                break;
        }

        yield return new WaitForSeconds(0.001f);
    }
}
