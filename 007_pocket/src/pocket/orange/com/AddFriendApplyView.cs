/*
 * Panel listing received friend applications. Init hooks the update signal and hides the panel.
 * Opening dispatches the apply-list request signal. Whenever the update signal fires,
 * RereashAddFriendsList rebuilds the grid from FriendModel.RecvApplyList2. It recycles hidden
 * UserInfoDetailUI rows through userPrefabList before loading new prefabs. When the list comes
 * back empty, the panel closes, and the shared envelope list is hidden at once and destroyed two
 * seconds later.
 */
using System.Collections.Generic;
using pocket.orange.com;
using Pocket;
using UnityEngine;

namespace pocket.orange.com
{
    public class AddFriendApplyView:MonoBehaviour
    {
        public GameObject CloseBtn;
        public UISprite BG;
        public GameObject Mask;
        public UIScrollView ScrollView;
        public UIGrid Grid;
        public Animation _animation;

        private List<EnvelopView> _envelopList;
        public IFriendModel FriendModel;
        public ApplyAddFriendsList_Signal applyAddFriendsList_Signal;
        private UpdateAddFriendList_Signal _updateAddFriendList_Signal;

        /// <summary>
        /// 好友操作回调
        /// </summary>
        public readonly strange.extensions.signal.impl.Signal<uint, GameFriendOperType> GameFriendOperButtonClickSignal = new strange.extensions.signal.impl.Signal<uint, GameFriendOperType>();

        /// <summary>
        /// Pool of hidden rows. CellForIndex always takes element 0 first and creates a new row
        /// only when the pool is empty.
        /// </summary>
        private readonly List<UserInfoDetailUI> userPrefabList = new List<UserInfoDetailUI>();
        /// <summary>
        /// BG heights: the big one when more than one application is shown, the small one for zero
        /// or one.
        /// </summary>
        private int bigHeigth = 436;
        private int smallHeigth = 287;

        private void Start()
        {
            UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(Mask).onClick = OnCloseBtnClick;
        }

        /// <summary>
        /// Must run before OpenPanel, because Open dispatches applyAddFriendsList_Signal, which is
        /// only assigned here.
        /// </summary>
        public void Init(IFriendModel _friendModel, ApplyAddFriendsList_Signal signal, UpdateAddFriendList_Signal updateAddFriendList_Signal)
        {
            FriendModel = _friendModel;
            this.applyAddFriendsList_Signal = signal;
            _updateAddFriendList_Signal = updateAddFriendList_Signal;
            _updateAddFriendList_Signal.AddListener(RereashAddFriendsList);

            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            userPrefabList.Clear();
            _updateAddFriendList_Signal.RemoveListener(RereashAddFriendsList);
        }

        private void OnCloseBtnClick(GameObject go)
        {
            ClosePanel();
        }

        public void SetBGBig()
        {
            BG.height = bigHeigth;
        }

        public void SetBGSmall()
        {
            BG.height = smallHeigth;
        }
        

        public void OpenPanel(List<EnvelopView> list)
        {
            _envelopList = list;
            // Invoke with a zero delay defers Open to Unity's invoke update instead of dispatching
            // inside the caller. The string must match the private method name.
            Invoke("Open", 0);
        }

        private void Open()
        {
            applyAddFriendsList_Signal.Dispatch();
        }

        public void ClosePanel()
        {
            Invoke("Close", 0);
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }

        public void ScrollViewInit(List<CPlayerBaseState> list)
        {
            
            // A list of exactly one entry, or an empty one, uses the small background.
            if (list.Count > 1)
            {
                SetBGBig();
            }
            else
            {
                SetBGSmall();
            }
            foreach (CPlayerBaseState item in list)
            {
                CellForIndex(Grid, item);
            }
            Grid.Reposition();

            // Resets the scroll offset so the rebuilt list starts at its top. The active toggle
            // that follows re-enables the scroll view after its children changed.
            ScrollView.ResetPosition();
            ScrollView.gameObject.SetActive(false);
            ScrollView.gameObject.SetActive(true);
        }

        private void RereashAddFriendsList()
        {
            // Without includeInactive, GetComponentsInChildren returns only active rows. Rows
            // already pooled are therefore not added to userPrefabList a second time.
            UserInfoDetailUI[] components = Grid.GetComponentsInChildren<UserInfoDetailUI>();
            foreach (UserInfoDetailUI item in components)
            {
                item.gameObject.SetActive(false);
                userPrefabList.Add(item);
            }

            if ((UnityEngine.Object) gameObject == null)
            {
                return;
            }
            List<CPlayerBaseState> datas = new List<CPlayerBaseState>();

            if (FriendModel.RecvApplyList2 != null && FriendModel.RecvApplyList2.Count != 0)
            {
                foreach (KeyValuePair<int, ApplyAddFriendInfo> item in FriendModel.RecvApplyList2)
                {
                    CPlayerBaseState newItem = new CPlayerBaseState();
                    newItem.ullUin = (ulong)item.Value.fid;
                    newItem.nickName = item.Value.name;
                    // A non-negative gameid counts as online. For example, gameid -1 shows offline
                    // and 0 shows online.
                    newItem.isOnline = item.Value.gameid >= 0;
                    // The icon URL string is stored as its UTF-8 bytes, because
                    // CPlayerBaseState.szHeadUrl is a byte array.
                    newItem.szHeadUrl = System.Text.Encoding.UTF8.GetBytes(item.Value.micon);
                    Log.D(ELogTag.UnityLog, "newItem.nickName " + newItem.nickName);
                    datas.Add(newItem);
                }
            }
            gameObject.SetActive(true);
            ScrollViewInit(datas);
            // The grid is still initialised with the empty list, which sets the small background,
            // before the panel closes and the envelopes are cleared.
            if (datas.Count <= 0)
            {
                ClosePanel();
                ClearEnvelop();
            }
        
        }

        /// <summary>
        /// Fills one row for an application and parents it under the grid. Pooled rows are
        /// reactivated before new ones are created, and each row's operation callback is rewired to
        /// this panel.
        /// </summary>
        public void CellForIndex(UIGrid grid, CPlayerBaseState item)
        {
            UserInfoDetailUI Cell = null;
            if (userPrefabList != null && userPrefabList.Count > 0)
            {
                Cell = userPrefabList[0];
                userPrefabList.Remove(Cell);
                Cell.gameObject.SetActive(true);
            }
            if (Cell == null)
            {
                Cell = CreatPrefab();
            }
           
            Cell.UpdateUserState(item, 1);
            Cell.GameFriendOperCallBack = OnGameFriendOperButtonClick;
            Log.D(ELogTag.UnityLog, " cellfor index");
            // Marks the grid for layout. Setting the row's local position to zero below relies on
            // the grid to place it.
            grid.repositionNow = true;
            // After reparenting, scale and position are reset so the row takes the grid's local
            // space instead of keeping its world transform.
            Cell.transform.parent = grid.transform;
            Cell.transform.localScale = Vector3.one;
            Cell.transform.localPosition = Vector3.zero;
        }


        /// <summary>
        /// Loads the UserInfoDetail UI prefab and instantiates it. It returns null if the asset,
        /// its value or the instance is missing. Otherwise it attaches UserInfoDetailUI, hides its
        /// frame sprite and shares this panel's FriendModel.
        /// </summary>
        public UserInfoDetailUI CreatPrefab()
        {
            Asset assetBg = AssetManager.GetInstance().LoadAsset("UserInfoDetail", eAssetType.UIPrefab);
            if (assetBg == null || assetBg.Value == null)
            {
                return null;
            }
            GameObject go = assetBg.Instantiate() as GameObject;

            if (go == null)
            {
                return null;
            }

            go.name = "UserInfoDetial";
            UserInfoDetailUI userInfoPrefab = go.AddComponent<UserInfoDetailUI>();
            userInfoPrefab.FrameSP.enabled = false;
            userInfoPrefab.FriendModel = this.FriendModel;
            return userInfoPrefab;
        }

        private void OnGameFriendOperButtonClick(uint uin, GameFriendOperType type)
        {
            Log.D(ELogTag.UnityLog, "回调 OnGameFriendOperButtonClick");
            // Relays a row's accept/reject style button click to whoever listens on
            // GameFriendOperButtonClickSignal.
            GameFriendOperButtonClickSignal.Dispatch(uin, type);
        }

        private void ClearItem()
        {
            
        }

        /// <summary>
        /// Does nothing if OpenPanel has never supplied a list. Otherwise it hides every envelope
        /// now and schedules destruction two seconds later by method name.
        /// </summary>
        private void ClearEnvelop()
        {
            if (_envelopList == null)
            {
                return;
            }
            foreach (EnvelopView envelopView in _envelopList)
            {
                envelopView.gameObject.SetActive(false);
            }
            Invoke("DestoryEnvelop", 2);
        }

        /// <summary>
        /// Destroys each envelope object and then empties the list. This is the same list instance
        /// the envelopes and OpenPanel share.
        /// </summary>
        private void DestoryEnvelop()
        {
            foreach (EnvelopView envelopView in _envelopList)
            {
                Destroy(envelopView.gameObject);
            }
            _envelopList.Clear();
        }
    }
}
