/*
 * Shows the blackjack room-selection view that matches the current game mode, parented under this
 * panel. ShowChoiceRoomView first destroys the objects collected in allObjList. In blackjack home
 * mode, it reads GameInfo's current blackjack mode to pick either the normal or the crazy select
 * view. The chosen view's prefab is loaded and instantiated only on the first show. The new view
 * gets the quick-game button and has its FastBuyGold and OpenMarket signals forwarded to this
 * panel's signals. The chosen view is then shown and the other one closed. In any other home mode,
 * every view that exists is closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChoiceRoomPanel : MonoBehaviour
{
    /// <summary>
    /// Numbering starts at 1, so TYPE_MAINSVR_ONLINE has the value 2.
    /// </summary>
    public enum ONLINETYPE
    {
        TYPE_SCENE_ONLINE = 1,        //场景内在线
        TYPE_MAINSVR_ONLINE           //大厅在线
    }
    private GameObject _bottomRoot;
    private GameObject _quickGameBtn;
    /// <summary>
    /// Re-dispatches the id raised by either select view, so outside listeners can subscribe here
    /// before those views are created.
    /// </summary>
    public strange.extensions.signal.impl.Signal<int> FastBuyGold = new strange.extensions.signal.impl.Signal<int>();   // 快捷买金币
    public strange.extensions.signal.impl.Signal<int> OpenMarket = new strange.extensions.signal.impl.Signal<int>();    //打开商店
    /// <summary>
    /// Read by ShowChoiceRoomView to decide whether a blackjack select view is shown at all, so set
    /// it through RoomHomeMode before that call.
    /// </summary>
    private pocket.orange.com.HOME_GAME_MODE roomHomeMode;
    private float fDeltaValue;
    /// <summary>
    /// Both views are created on their first show and then reused; each stays null until its prefab
    /// has been instantiated and has the expected component.
    /// </summary>
    private BlackJackSelectRoomView blackJackSelView;
    private BJackCrazySelectRoomView bJackCrazySelView;

    Asset luckRoomRootPrefab;
    Asset BlackJackRootPrefab;
    /// <summary>
    /// Holds the "BJackCrazyRoomRoot" asset used for the crazy-mode select view.
    /// </summary>
    Asset HundredRootPrefab;
    Asset StuffyBrandRootPrefab;

    /// <summary>
    /// Every entry is destroyed and the list emptied each time PreLoadRoomInfo runs.
    /// </summary>
    public List<GameObject> allObjList = new List<GameObject>();

    public pocket.orange.com.HOME_GAME_MODE RoomHomeMode
    {
        get { return roomHomeMode; }
        set { roomHomeMode = value; }
    }
    // Use this for initialization
    void Start()
    {
        // Transform.Find returns null for a missing path, so this needs the
        // BottomRight/bottomRoot/QuickGameBtn hierarchy under this object.
        _bottomRoot = transform.Find("BottomRight/bottomRoot").gameObject;
        _quickGameBtn = _bottomRoot.transform.Find("QuickGameBtn").gameObject;
    }

    void OnDestroy()
    {
        // Removes the GameTimer entry registered under this name when the panel goes away.
        GameTimer.GetInstance().UnRegister("RequestOnlineNumTimer");
    }

    public void InitView()
    {
    }

    public void HideAllRoomView()
    {
        // Only the normal blackjack view is closed here; the crazy view keeps its state.
        if (blackJackSelView)
        {
            blackJackSelView.CloseSelectRoomView();
        }
    }

    public void ShowChoiceRoomView()
    {
        Log.D(ELogTag.Test, "ShowChoiceRoomView roomHomeMode:{0}", roomHomeMode);
        // Runs on every show, before any mode check, so objects from a previous show are always
        // destroyed first.
        PreLoadRoomInfo();
        // When the normal view exists and the mode is not blackjack, closes the view matching
        // GameInfo's blackjack mode; the final else branch below closes both views that exist
        // again.
        if (blackJackSelView != null && roomHomeMode != pocket.orange.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            if (GameInfo.Instance().CurBlackJackMode != GameInfo.BlackJackMode.BlackJack_Crazy)
            {
                blackJackSelView.CloseSelectRoomView();
            }
            else if (bJackCrazySelView != null)
            {
                bJackCrazySelView.CloseSelectRoomView();
            }
        }
        if (roomHomeMode == pocket.orange.com.HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            if (GameInfo.Instance().CurBlackJackMode != GameInfo.BlackJackMode.BlackJack_Crazy)
            {
                // Loaded once and kept in the field, so later shows skip the asset manager.
                if (BlackJackRootPrefab == null)
                    BlackJackRootPrefab = AssetManager.GetInstance().LoadAsset("BlackJackRoomRoot", eAssetType.UIPrefab);
                if (blackJackSelView == null)
                {
                    GameObject go;
                    // The as-cast yields null if the asset is not a GameObject, and then no view
                    // is created.
                    go = UnityEngine.Object.Instantiate(BlackJackRootPrefab.Value) as GameObject;
                    if (go != null)
                    {
                        // Assigning transform.parent keeps the world transform, so scale and
                        // position are reset to sit at the panel's origin at unit size.
                        go.transform.parent = transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        go.name = "BlackJackRoomRoot";
                        blackJackSelView = go.GetComponent<BlackJackSelectRoomView>();
                        if (blackJackSelView != null)
                        {
                            // Start may not have run yet if this is called in the same frame the
                            // panel was created, so the cached bottom objects are looked up again
                            // here.
                            if (_bottomRoot == null || _quickGameBtn == null)
                            {
                                _bottomRoot = transform.Find("BottomRight/bottomRoot").gameObject;
                                _quickGameBtn = _bottomRoot.transform.Find("QuickGameBtn").gameObject;
                            }
                            blackJackSelView.InitBottom(_quickGameBtn);
                            blackJackSelView.FastBuyGold.AddListener(id => { FastBuyGold.Dispatch(id); });
                            blackJackSelView.OpenMarket.AddListener(tab => { OpenMarket.Dispatch(tab); });
                        }
                    }
                }
                // Checked separately so a failed instantiation or missing component just skips
                // showing.
                if (blackJackSelView != null)
                {
                    blackJackSelView.ShowSelectRoomView();
                }
                // Closing the crazy view keeps only one select view visible.
                if (bJackCrazySelView != null)
                {
                    bJackCrazySelView.CloseSelectRoomView();
                }
            }
            else
            {
                // Mirrors the normal branch for crazy mode, except the instance keeps its default
                // name.
                if (HundredRootPrefab == null)
                    HundredRootPrefab = AssetManager.GetInstance().LoadAsset("BJackCrazyRoomRoot", eAssetType.UIPrefab);
                if (bJackCrazySelView == null)
                {
                    GameObject go;
                    go = UnityEngine.Object.Instantiate(HundredRootPrefab.Value) as GameObject;
                    if (go != null)
                    {
                        go.transform.parent = transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        bJackCrazySelView = go.GetComponent<BJackCrazySelectRoomView>();
                        if (bJackCrazySelView != null)
                        {
                            if (_bottomRoot == null || _quickGameBtn == null)
                            {
                                _bottomRoot = transform.Find("BottomRight/bottomRoot").gameObject;
                                _quickGameBtn = _bottomRoot.transform.Find("QuickGameBtn").gameObject;
                            }
                            bJackCrazySelView.InitBottom(_quickGameBtn);
                            bJackCrazySelView.FastBuyGold.AddListener(id => { FastBuyGold.Dispatch(id); });
                            bJackCrazySelView.OpenMarket.AddListener(tab => { OpenMarket.Dispatch(tab); });

                        }
                    }
                }
                if (bJackCrazySelView != null)
                {
                    bJackCrazySelView.ShowSelectRoomView();
                }
                if (blackJackSelView != null)
                {
                    blackJackSelView.CloseSelectRoomView();
                }
            }
        }
        else
        {
            // Outside blackjack mode neither select view should stay open.
            if (blackJackSelView != null)
            {
                blackJackSelView.CloseSelectRoomView();
            }
            if(bJackCrazySelView != null)
            {
                bJackCrazySelView.CloseSelectRoomView();
            }
        }
    }

    /// <summary>
    /// 快速显示该页面
    /// </summary>
    public void QuickShowRoomView()
    {
        InitSelectRoomItem();
    }

    /// <summary>
    /// 返回到当前选择页面
    /// </summary>
    public void RestoreRoomView()
    {
        SetCommonTitle();
    }

    private void DelayShowScrollView()
    {
        InitSelectRoomItem();
    }

    /// <summary>
    /// 预加载房间信息
    /// </summary>
    private void PreLoadRoomInfo()
    {
        // Object.Destroy only takes effect at the end of the frame, so the list is cleared right
        // away to drop the references.
        for (int i = 0; i < allObjList.Count; ++i)
        {
            UnityEngine.Object.Destroy(allObjList[i]);
        }
        allObjList.Clear();
        SetCommonTitle();
    }

    private void SetCommonTitle()
    {
    }

    private void InitSelectRoomItem()
    {
    }

    /// <summary>
    /// 是否锁掉所有房间
    /// </summary>
    /// <param name="isLock"></param>
    public void LockBlackJackAllRoom(bool isLock)
    {
        // Forwards the lock state to whichever of the two views currently exists.
        if (blackJackSelView != null)
        {
            blackJackSelView.LockAllRoomHandler(isLock);
        }
        if (bJackCrazySelView != null)
        {
            bJackCrazySelView.LockAllRoomHandler(isLock);
        }
    }

    public static void ShowPlayerGoldLockTips()
    {
        // Static, so it can be called without a panel; shows a dialog with the text localized from
        // key 00091_GoldLockTips.
        MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00091_GoldLockTips"), null, null);
    }
}
