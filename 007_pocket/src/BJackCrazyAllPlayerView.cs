/*
 * Shows a pop-up list of every player at the table, and fetches that list in pages through
 * GetAllPlayerInfoSignal. Open plays a scale-in tween and waits 0.3 s before OpenFinish clears the
 * cache and requests the first page, starting from seat 0. Each response goes to the public
 * UpdateGrid, which merges players by seat into _playerDic. It then either asks for the page after
 * the highest seat seen or renders the merged set. Close scales the root out and hides the object
 * after the same 0.3 s.
 */
using System.Collections.Generic;
using DG.Tweening;
using pocket.orange.com;
using UnityEngine;

public class BJackCrazyAllPlayerView : MonoBehaviour
{
    public Transform Root;
    public UIScrollView ScrollView;
    public GameObject PrefabObj;
    public UIButton CloseBtn;
    public GameObject MaskObj;
    public UILabel Tips1;
    public UILabel Tips2;
    public GameObject LoadingObj;

    /// <summary>
    /// Built once in Awake; a null handler makes UpdateGrid ignore responses.
    /// </summary>
    private BJackCrazyAllPlayerItemHandler _gridHandler = null;
    private ReusableMultiGridView _gridView = null;
    private Dictionary<int, BJackCrazyPlayerInfo> _playerDic = new Dictionary<int, BJackCrazyPlayerInfo>();
    public strange.extensions.signal.impl.Signal<int> GetAllPlayerInfoSignal = new strange.extensions.signal.impl.Signal<int>();

    void Awake()
    {
        // Awake sets up the grid only once, so a second call cannot create a second grid view over
        // the same scroll view.
        if (_gridHandler != null)
        {
            return;
        }

        PrefabObj.SetActive(false);
        _gridHandler = new BJackCrazyAllPlayerItemHandler(PrefabObj);
        _gridView = ReusableMultiGridView.CreateReusableGridView(ScrollView, _gridHandler, UIWidget.Pivot.Center);
        Tips1.text = LauguageMgr.GetInstance().ShowText("00628_CurPlayerCount");

        EventDelegate.Add(CloseBtn.onClick, Close);
        UIEventListener.Get(MaskObj).onClick = OnCloseClick;
        // Starts the panel hidden with the root at zero scale, the state Open expects to tween
        // from.
        DelayClose();
    }

    void OnCloseClick(GameObject go)
    {
        Close();
    }

	public void Open () {
        gameObject.SetActive(true);
        Root.DOScale(Vector3.one, 0.3f);
        // Fetching is deferred until the 0.3 s scale-in tween has finished.
        Invoke("OpenFinish", 0.3f);
    }

    private void OpenFinish()
    {
        // Clearing here means each opening rebuilds the list from scratch rather than keeping
        // players from an earlier visit.
        _playerDic.Clear();
        LoadingObj.SetActive(true);
        // The argument is a seat id to page from; later pages pass one past the highest seat
        // already received.
        GetAllPlayerInfoSignal.Dispatch(0);
    }

    public void Close()
    {
        GameSound.Instance.Play("ClosePanel1");
        Root.DOScale(Vector3.zero, 0.3f);
        Invoke("DelayClose", 0.3f);
    }

    private void DelayClose()
    {
        gameObject.SetActive(false);
        Root.localScale = Vector3.zero;
    }

    public void UpdateGrid(BJackCrazyRespParaPlayerInfo allPlayerInfo)
    {
        if (_gridHandler == null)
        {
            return;
        }

        if (allPlayerInfo.player_list != null && allPlayerInfo.player_list.Count > 0)
        {
            int lastSeatId = 0;
            foreach (var player in allPlayerInfo.player_list)
            {
                lastSeatId = Mathf.Max(lastSeatId, player.seat_id);
                // Keyed by seat, so a seat that comes back in a later page overwrites the earlier
                // entry instead of appearing twice.
                _playerDic[player.seat_id] = player;
            }
                
            // A full page of 20 suggests more may follow. For example, 20 players up to seat 19
            // give lastSeatId 20, so seat 20 is requested next. A page of 15 players, or a next
            // seat of 100 or more, ends paging and renders the list.
            int reqCount = 20;
            lastSeatId += 1;
            if (reqCount <= allPlayerInfo.player_list.Count && lastSeatId < 100)
            {
                GetAllPlayerInfoSignal.Dispatch(lastSeatId);
            }
            else
            {
                UpdateGrid();
            }
        }
        else
        {
            UpdateGrid();
        }
    }

    /// <summary>
    /// Hides the loading indicator, copies the cached players into a list in the dictionary's
    /// enumeration order, shows the count and rebuilds the grid.
    /// </summary>
    private void UpdateGrid()
    {
        LoadingObj.SetActive(false);

        var playerInfoList = new List<BJackCrazyPlayerInfo>(_playerDic.Values);
        Tips2.text = _playerDic.Count.ToString();
        _gridHandler.UpdateList(playerInfoList);
        _gridView.ResetUI(true);
    }
}
