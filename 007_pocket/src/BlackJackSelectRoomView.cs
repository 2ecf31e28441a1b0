/*
 * Builds and drives the blackjack room picker. Room configs for the current mode are sorted by ID
 * and laid out as tiles, GROUP_ROOM_NUM to a page, with each page cloned from scrollViewRootPrefab
 * and centered by a UICenterOnChild. All tiles and the quick-enter button share one lock, which
 * tiles, quick enter and timers set through LockAllRoomHandler, and one loading overlay shows
 * while it is on. The lock is released by an answer path, by an 8-second coroutine, or by the
 * 15-second countdown in Update unless Event_4003 stops that countdown first. Online counts are
 * refreshed from the server every 10 seconds, starting in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.signal.impl;
using pocket.orange.com;
using com.orange.ixvelin.bgame;

public class BlackJackSelectRoomView : MonoBehaviour
{
    /// <summary>
    /// Tiles per page. This is also the number of item prefabs cycled through and of GameObject1 to
    /// GameObjectN slots looked up in each page root.
    /// </summary>
    public const int GROUP_ROOM_NUM = 6;

    public GameObject scrollViewRootPrefab;
    private GameObject quickEnterBtn;
    public GameObject[] selectRoomItemPrefab_List;
    public GameObject pvpModeTitle;

    protected GameObject[] redIcons;

	public int CurrentTabIndex = -1;
	
	/// <summary>
	/// Tile objects in sorted config order, so index i matches the i-th room after sorting.
	/// Locking, online-count updates and EnterRoom all walk this list.
	/// </summary>
	private List<GameObject> allObjList = new List<GameObject>();

	/// <summary>
	/// Page roots, one per GROUP_ROOM_NUM tiles. Index k here matches index k in _GroupBgList.
	/// </summary>
	private List<GameObject> RoomRoots = new List<GameObject>();

    private List<TweenColor> _GroupBgList = new List<TweenColor>();

    private UILabel QuickGameLabel;

    public UIScrollView RoonRootScrollView;
    public UIGrid RoomRootGrid;
	public UILabel GroupLowTitle;
	public UILabel GroupHighTitle;
	
	private UICenterOnChild _centerOn;

	private bool isFirstToggle = true;

    private LoadingController _loading;

  	private IPlayerModel _playerModel;
	private IBJackModel _bjackModel;

    /// <summary>
    /// Set by StartEnterCountDown. Update releases the lock once 15 seconds have passed, unless
    /// OnFetchRoomEvent clears this first.
    /// </summary>
    private bool _isCountdown = false;
    private float _startEnterTime;

    private List<com.orange.ixvelin.bgame.RoomShow> pvpMatchCfgList;

    public GameObject LowTitleBtn;
    public GameObject HighTitleBtn;

    private UILabel _uiLabel1;
    private UILabel _uiLabel2;

    private UIToggle _lowToggle;
    private UIToggle _highToggle;

    public Signal<int> FastBuyGold = new Signal<int>();
    public Signal<int> OpenMarket = new Signal<int>();

    /// <summary>
    /// Starts at MinValue so the first quick-enter click always passes the 8-second debounce.
    /// </summary>
    System.DateTime _lastClickQuickEnter = System.DateTime.MinValue;
	
    void Start () {
        Messenger.AddListener("Event_4003", OnFetchRoomEvent);
        for (int i = 0; i < this.selectRoomItemPrefab_List.Length; i++) {
            this.selectRoomItemPrefab_List[i].SetActive (false);
        }
        _centerOn = this.RoomRootGrid.GetComponent<UICenterOnChild> ();

        this.GroupLowTitle.text = LauguageMgr.GetInstance ().ShowText ("00183_RoomLevel");
        this.GroupHighTitle.text = LauguageMgr.GetInstance ().ShowText ("00292_TabButtonImageNames");

        _uiLabel1 = LowTitleBtn.transform.Find("HighLight/Label").GetComponent<UILabel>();
        _uiLabel2 = HighTitleBtn.transform.Find("HighLight/Label").GetComponent<UILabel>();

        _uiLabel1.text = LauguageMgr.GetInstance().ShowText("00183_RoomLevel");
        _uiLabel2.text = LauguageMgr.GetInstance().ShowText("00292_TabButtonImageNames");

        _lowToggle = this.LowTitleBtn.GetComponent<UIToggle>();
        _highToggle = this.HighTitleBtn.GetComponent<UIToggle>();

        UIEventListener.Get(LowTitleBtn).onClick = MoveViewLeft;
        UIEventListener.Get(HighTitleBtn).onClick = MoveViewRight;

        // Both toggles route to OnToggleChange, which plays the tab sound on every selection after
        // the first.
        EventDelegate.Add(_lowToggle.onChange, () => {
            this.OnToggleChange(_lowToggle);
        });

        EventDelegate.Add(_highToggle.onChange, () => {
            this.OnToggleChange(_highToggle);
        });

        // Polls online counts at once and then every 10 seconds, calling the method by name, so
        // renaming UpdateOnlineNum silently stops the poll.
        InvokeRepeating("UpdateOnlineNum", 0f, 10f);
    }

    public void InitBottom(GameObject _quickGameBtn)
    {
        if (_quickGameBtn != null)
        {
            this.quickEnterBtn = _quickGameBtn;
            this.QuickGameLabel = quickEnterBtn.transform.Find("Sprite/Label").GetComponent<UILabel>();

            QuickGameLabel.text = LauguageMgr.GetInstance().ShowText("00208_QuickGame");

            UIEventListener.Get(this.quickEnterBtn).onClick = this.QuickEnterBtnClick;
        }
    }

    void Update()
    {
        // Fallback release: if no Event_4003 arrives within 15 seconds of StartEnterCountDown, the
        // tiles unlock.
        if (_isCountdown && Time.time - _startEnterTime > 15f)
        {
            _isCountdown = false;
            LockAllRoomHandler(false);
        }

        // Runs every frame so the tint and scale of each page follow the scroll while dragging.
        UpdateScrollViewBg();
    }

    void OnDestroy()
    {
        EventDelegate.Remove(_lowToggle.onChange, () =>
        {
            this.OnToggleChange(_lowToggle);
        });

        EventDelegate.Remove(_highToggle.onChange, () =>
        {
            this.OnToggleChange(_highToggle);
        });
        Messenger.RemoveListener("Event_4003", OnFetchRoomEvent);
        // The overlay sits in the persistent UI root, so it goes with the picker.
        if (this._loading != null)
            MessageManager.GetInstance().DeleteLoading(this._loading);
    }

    //房间内人数实时更新
    void UpdateOnlineNum()
    {
        GameSvrLogic.Instance().GetRoomOnlineNum((int)GameInfo.Instance().CurBlackJackMode, delegate(int gameID)
        {
            // Ignores answers that arrive for a mode other than the current one.
            if (gameID == (int)GameInfo.Instance().CurBlackJackMode && null != this.gameObject)
            {
                UpdateOnlineNumItem();
            }
        });
    }

    //请求房间列表后关闭15s 计时
    void OnFetchRoomEvent()
    {
        // Event_4003 only ends the 15-second fallback; the lock itself stays until another path
        // releases it.
        StopEnterCountDown();
    }

    void StartEnterCountDown()
    {
        _isCountdown = true;
        _startEnterTime = Time.time;
    }

    void StopEnterCountDown()
    {
        _isCountdown = false;
    }
    
	private void OnToggleChange(UIToggle toggle)
    {
        if (toggle.value)
        {
            if (!isFirstToggle)
            {
                GameSound.Instance.Play("TabSwitch");
            }
            else
            {
                isFirstToggle = false;
            }
        }
    }

    private void OnTitleBtnClick(GameObject go)
    {
        if (go == this.LowTitleBtn)
        {
            this.GroupLowTitle.gameObject.SetActive(false);
            this.GroupHighTitle.gameObject.SetActive(true);
        }
        else
        {
            this.GroupLowTitle.gameObject.SetActive(true);
            this.GroupHighTitle.gameObject.SetActive(false);
        }
    }

    public void QuickEnterBtnClick(GameObject go)
    {
        // Clicks within 8 seconds of the last accepted one are dropped. The timestamp is stored
        // before the connection check, so an offline click also starts the 8-second wait.
        var ts = System.DateTime.Now.Subtract(_lastClickQuickEnter);
        if(ts.TotalSeconds<8)
        {
            return;
        }
        _lastClickQuickEnter=System.DateTime.Now;

        GameSound.Instance.Play("CommonConfirm");

        if (_playerModel == null)
        {
            _playerModel = DataReader.GetInstance().GetPlayerModel();
        }

        if (this._bjackModel == null)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        if (NetworkManager.Instance().IsConnected)
        {
            StartEnterCountDown();

            // When ApplyBroken returns true, the countdown and lock are undone and nothing else
            // happens.
            if (DataReader.GetInstance().ApplyBroken())
            {
                LockAllRoomHandler(false);
                StopEnterCountDown();
                return;
            }

            int roomId = -1;

            // The lock goes on before the server request. DelayClose releases it after 8 seconds
            // if the answer path does not.
            LockAllRoomHandler(true);
            StartCoroutine(DelayClose(8f));
            GameSvrLogic.Instance().GetQuickInRoom((int)GameInfo.Instance().CurBlackJackMode, delegate(int id) {
                roomId = id;
                com.orange.ixvelin.bgame.RoomShow roomCfg = this._bjackModel.GetRoomCfgByID(roomId, GameInfo.Instance().CurBlackJackMode);
                // A room ID without a config leaves the lock for DelayClose to release.
                if (roomCfg == null)
                    return;
                // The fee check comes before the ceiling check. A player at or above a nonzero
                // EntryMaxGold matches neither branch and stays locked until DelayClose runs.
                if (_playerModel.PlayerPocketInfo.llCoin64 < roomCfg.EntryFee)
                {
                    this.FastBuyGold.Dispatch(roomCfg.EntryFee);
                    LockAllRoomHandler(false);
                }
                else if (_playerModel.PlayerPocketInfo.llCoin64 < roomCfg.EntryMaxGold || roomCfg.EntryMaxGold == 0)
                {
                    this._bjackModel.RoomId = roomCfg.SceneId;
                    CheckGoldLockEnterRoom(roomCfg.SceneId);
                }
            });
        }
    }

    IEnumerator DelayClose(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        LockAllRoomHandler(false);
    }

    private void CheckGoldLockEnterRoom(int nRoomId)
    {
        // The enter request here passes 0 as the second argument, not the current mode.
        GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId, 0);
    }

    private void OpenMarketView()
    {
        OpenMarket.Dispatch(1);
    }

    public void ShowSelectRoomView()
	{
		if (this._bjackModel == null)
		{
			this._bjackModel = DataReader.GetInstance().GetBJackModel();
		}
		
        // Old tiles are destroyed before rebuilding so allObjList starts empty. Page roots are
        // kept and reused by the new tiles.
        PreLoadRoomInfo ();
		this.gameObject.SetActive (true);
        this.pvpModeTitle.GetComponent<UISprite>().MakePixelPerfect();

        this.pvpMatchCfgList = this._bjackModel.GetRoomListCfg(GameInfo.Instance().CurBlackJackMode);
		// Builds from cached configs when there are any. Otherwise it requests them and builds the
		// tiles in the callback.
		if (this.pvpMatchCfgList != null && pvpMatchCfgList.Count > 0) {
			InitSelectItem ();
		} else {
            GameSvrLogic.Instance().GetRoomConfig((int)GameInfo.Instance().CurBlackJackMode, delegate() {
                InitSelectItem ();
            });
		}
	}

	public void CloseSelectRoomView () {
        this.gameObject.SetActive (false);
        Destroy (this.gameObject);
	}

	private void PreLoadRoomInfo () {
        for (int i = 0; i < this.allObjList.Count; i++) {
		     Destroy (this.allObjList [i]);
		}
		this.allObjList.Clear ();
	}



	private void InitSelectItem ()
	{
        if (this._bjackModel == null)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        // 排序
        this.pvpMatchCfgList = this._bjackModel.GetRoomListCfg(GameInfo.Instance().CurBlackJackMode);
        if (this.pvpMatchCfgList == null)
            return;
        // Sorts by ascending ID, so IDs 3, 1, 2 become 1, 2, 3. Tile i in allObjList follows this
        // order, which UpdateOnlineNumItem relies on when it matches counts by index.
        this.pvpMatchCfgList.Sort((com.orange.ixvelin.bgame.RoomShow kv1, com.orange.ixvelin.bgame.RoomShow kv2) =>
        {
            return kv1.ID - kv2.ID;
        });

        for (int i = 0; i < this.pvpMatchCfgList.Count; i++)
        {
            com.orange.ixvelin.bgame.RoomShow info = this.pvpMatchCfgList[i];
            BlackJackSelectItem item = null;
            if (i < this.allObjList.Count)
            {
                item = this.allObjList[i].GetComponent<BlackJackSelectItem>();
            }
            else
            {
                GameObject newObj = null;
                // The prefab cycles with the slot, and the page is i / GROUP_ROOM_NUM. For i = 7
                // that gives prefab 1 on page 1, placed under the slot named GameObject2.
                if (this.selectRoomItemPrefab_List[i % GROUP_ROOM_NUM] != null)
                {
                    newObj = (GameObject)Instantiate(this.selectRoomItemPrefab_List[i % GROUP_ROOM_NUM]);
                }
                if (newObj == null)
                    continue;
                item = newObj.GetComponent<BlackJackSelectItem>();
                // The lock signal of each new tile feeds the shared lock, and its purchase request
                // is forwarded through this view's FastBuyGold.
                item.LockAllRoom.AddListener(LockAllRoomHandler);
                item.FastBuyGold.AddListener(delegate(int id)
                {
                    this.FastBuyGold.Dispatch(id);
                });

                if (GameInfo.Instance().CurBlackJackMode == GameInfo.BlackJackMode.BlackJack_Classical)
                {
                    item.BJackClassicalIdentify.SetActive(true);
                }

                // A page root is created only when the first tile of a new page appears, and its
                // background tween is recorded at the same index.
                if (i / GROUP_ROOM_NUM >= this.RoomRoots.Count)
                {
                    GameObject newRoot = (GameObject)Object.Instantiate(scrollViewRootPrefab);
                    newRoot.name = string.Format("Root_{0}", i / GROUP_ROOM_NUM);
                    newRoot.transform.parent = scrollViewRootPrefab.transform.parent;
                    newRoot.transform.localScale = scrollViewRootPrefab.transform.localScale;
                    newRoot.SetActive(true);
                    _GroupBgList.Add(newRoot.transform.Find("BG/Sprite").GetComponent<TweenColor>());
                    RoomRoots.Add(newRoot);
                }

                GameObject root = RoomRoots[i / GROUP_ROOM_NUM];
                int nextRoomItemIdx = (i % GROUP_ROOM_NUM) + 1;
                Transform anim = root.transform.Find("GameObject" + nextRoomItemIdx);
                // When a page root lacks the needed slot, the tile is hidden and skipped, so it
                // never joins allObjList.
                if (anim == null)
                {
                    Log.E(ELogTag.Task, "BlackJackSelectRoomView->InitSelectItem() config item count surpass anim count,current =" + nextRoomItemIdx);
                    newObj.SetActive(false);
                    continue;
                }
                Transform t = newObj.transform;
                t.parent = anim;
                t.localScale = Vector3.one;
                t.localPosition = Vector3.zero;
                newObj.SetActive(true);
            }
            item.SetMatchInfo(info);
            allObjList.Add(item.gameObject);
        }

        // Both coroutines wait a frame so the grid sees the new pages. When HomeSceneUI.fromBJ is
        // set, the scroll position is not reset before recentering.
        if (HomeSceneUI.fromBJ)
        {
            StartCoroutine(this.DelayReposition_2());
        }
        else
        {
            StartCoroutine(this.DelayReposition());
        }
	}
	
    public void UpdateOnlineNumItem()
    {
        if (this._bjackModel == null)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        // 排序
        this.pvpMatchCfgList = this._bjackModel.GetRoomListCfg(GameInfo.Instance().CurBlackJackMode);
        if (this.pvpMatchCfgList == null)
            return;
        this.pvpMatchCfgList.Sort((com.orange.ixvelin.bgame.RoomShow kv1, com.orange.ixvelin.bgame.RoomShow kv2) =>
        {
            return kv1.ID - kv2.ID;
        });
        for (int i = 0; i < this.pvpMatchCfgList.Count; i++)
        {
            com.orange.ixvelin.bgame.RoomShow info = this.pvpMatchCfgList[i];
            BlackJackSelectItem item = null;
            // Rooms beyond the number of tiles built so far get no update.
            if (i < this.allObjList.Count)
            {
                item = this.allObjList[i].GetComponent<BlackJackSelectItem>();
                item.UpdateOnlineNum(info);
            }
        }
    }

    private IEnumerator DelayReposition()
    {
        // Waits one frame before Reposition and another before recentering, so the grid layout is
        // applied before the centering measures it.
        yield return null;
        this.RoomRootGrid.Reposition();
        this.RoonRootScrollView.ResetPosition();
        yield return null;
        // ScollViewUpdate runs after each recentering so the tab toggles follow the visible page.
        _centerOn.onFinished = ScollViewUpdate;
        _centerOn.Recenter();
    }

    private IEnumerator DelayReposition_2()
    {
        yield return null;
        this.RoomRootGrid.Reposition();
        yield return null;
        _centerOn.onFinished = ScollViewUpdate;
        _centerOn.Recenter();        
    }

	void MoveViewLeft (GameObject obj)
	{
		// This assumes at least one page exists; otherwise the index is out of range. With a
		// single page, the right move stays on that page.
		this._centerOn.CenterOn (RoomRoots [0].transform);
	}

	void MoveViewRight (GameObject obj)
	{
        // The right button targets the second page, or the only page when there is just one.
        this._centerOn.CenterOn(RoomRoots[Mathf.Min(1, RoomRoots.Count - 1)].transform);
	}

    void UpdateScrollViewBg()
    {
        if (null == RoonRootScrollView)
            return;
        // Converts the scroll offset to pages. How close each page is to that offset, clamped to 0
        // to 1, sets its grey level and a scale between 0.5 and 1. At offset 0.25, page 0 gets
        // 0.75 with scale 0.875, page 1 gets 0.25 with scale 0.625, and pages two or more away
        // stay at 0 with scale 0.5.
        float offsetX = RoonRootScrollView.panel.clipOffset.x / (int)RoomRootGrid.cellWidth;
        float sizeMin = 0.5f;
        for (int i = 0; i < _GroupBgList.Count; ++i)
        {
            TweenColor tc = _GroupBgList[i];
            GameObject root = RoomRoots[i];
            float diff = Mathf.Abs(offsetX - i);
            if (diff > 1f)
                diff = 1f;
            diff = 1f - diff;
            tc.value = new Color(diff, diff, diff, 1f);
            root.transform.localScale = (sizeMin + (1f-sizeMin)*diff) * Vector3.one;
        }
    }

    void ScollViewUpdate ()
    {
        if (this._bjackModel == null)
        {
            this._bjackModel = DataReader.GetInstance().GetBJackModel();
        }

        // Rounds the offset to the nearest page: with cellWidth 800 and an offset of 500, (500 +
        // 400) / 800 gives page 1.
        int idx = (int)RoonRootScrollView.panel.clipOffset.x + ((int)RoomRootGrid.cellWidth/2);
        idx /= ((int)RoomRootGrid.cellWidth);

        // The last page selects the high tab and the first page selects the low tab. With a single
        // page both apply, and the low tab is set last.
        if (idx + 1 >= this.RoomRoots.Count)
        {
            HighTitleBtn.transform.GetComponent<UIToggle>().value = true;
        }
        if (idx == 0)
        {
            LowTitleBtn.transform.GetComponent<UIToggle>().value = true;
        }
    }

    public void LockAllRoomHandler(bool isLock)
    {
        Log.D(ELogTag.BlackJack, "LockAllRoom isLock = " + isLock);
        MessageManager messageMgr = MessageManager.GetInstance();
        if (isLock)
        {
            // Only one overlay exists at a time. Repeated locks keep the same one, and an unlock
            // deletes it and clears the field.
            if (this._loading == null)
                this._loading = messageMgr.NewLoading(0);
        }
        else
        {
            if (this._loading != null)
            {
                messageMgr.DeleteLoading(this._loading);
                this._loading = null;
            }
        }

        for (int i = 0; i < this.allObjList.Count; i++)
        {
            if (allObjList[i] != null)
            {
                BlackJackSelectItem item = this.allObjList[i].GetComponent<BlackJackSelectItem>();
                if (item != null)
                {
                    item.LockRoomHandler(isLock);
                }
            }
        }

        if (this.quickEnterBtn != null)
        {
            if (isLock)
            {
                // While locked, the quick-enter button gets an empty handler, so its clicks do
                // nothing.
                UIEventListener.Get(this.quickEnterBtn).onClick = delegate(GameObject go) {};
            }
            else
            {
                UIEventListener.Get(this.quickEnterBtn).onClick = this.QuickEnterBtnClick;
            }
        }
    }

    /// <summary>
    /// Finds the tile whose config ID (not scene ID) matches and runs its full entry checks. If no
    /// tile matches, it falls back to quick enter with a null sender.
    /// </summary>
    public void EnterRoom(int roomId)
    {
        for (int i = 0; i < this.allObjList.Count; i++)
        {
            if (allObjList[i] != null)
            {
                BlackJackSelectItem item = this.allObjList[i].GetComponent<BlackJackSelectItem>();
                if (item != null && item.GetId() == roomId)
                {
                    item.EnterRoom();
                    return;
                }
            }
        }
        QuickEnterBtnClick(null);
    }

};
