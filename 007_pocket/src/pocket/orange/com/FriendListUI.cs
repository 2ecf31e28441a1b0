/*
 * Shows a two-tab friend pop-up: tab 0 lists friends and tab 1 lists received friend applications,
 * each held as its own list of player states. The grid view pulls rows through GetCellCount and
 * CellForIndex, which read the list for CurrentTabIndex. Clicks in each row go out through the
 * public signals, and callers push new data back in with AddPlayerStates, RemoveGameFriendByUin
 * and the per-uin state methods. SetFriendModel allocates the per-tab lists, so it has to run
 * before AddPlayerStates, ClearPlayerStates or any cell request reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Pocket;
using PbHallMsgPara;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	public class FriendListUI : PopupTableUI 
	{
		#region old
		public int ItemStartIndex { get; set; }
		public int ItemMaxCount { get; set; }

		/// <summary>
		/// Resolved once when the class is first used, and the count of two tab names fixes the
		/// size of the per-tab data array.
		/// </summary>
		private static readonly string[] gTabNames = new string[]
		{
			LauguageMgr.GetInstance().ShowText("00312_FriendList"),
			LauguageMgr.GetInstance().ShowText("00313_FriendList"),
		};

		private Asset _prefab;
		private GameObject _giftButton;
		private UILabel _giftCountLabel;
		
		private IFriendModel _friendModel;
		private UILabel _friendNumLabel;
		
		private UIButton _receiveAll;

		private string lastObject;

		// 保存各个tab的数据
		private List<CPlayerBaseState>[] _playerBaseStates = new List<CPlayerBaseState>[gTabNames.Length];
		private List<UserInfoDetailUI> _userInfoDetailUis = new List<UserInfoDetailUI>();

		/// <summary>
		/// Each signal carries a row action out to a listener; ButtonOpSignal sends the row's uin
		/// and the index of the button pressed.
		/// </summary>
		public readonly Signal<ulong, int> ButtonOpSignal = new Signal<ulong, int>();
		public readonly Signal<uint> HeadClickSignal = new Signal<uint>();
		public readonly Signal<ulong> SendCoinSignal = new Signal<ulong>();
		public readonly Signal<uint, GameFriendOperType> GameFriendOperButtonClickSignal = new Signal<uint, GameFriendOperType>();
        public readonly Signal<int> TabChangedSignal = new Signal<int>();
        public readonly Signal<Boolean> PageButtonClickedSignal = new Signal<Boolean>();

        public FriendListUI()
		{
		}

		/// <summary>
		/// Recreates both per-tab lists empty, then seeds tab 0 with the model's friends and tab 1
		/// with its received applications.
		/// </summary>
		public void SetFriendModel(IFriendModel model)
		{
			_friendModel = model;
			for (int i = 0, imax = gTabNames.Length; i < imax;  ++i)
			{
				_playerBaseStates[i] = new List<CPlayerBaseState>();
			}

			AddList(0, model.FriendListPlayerBaseStates);
			AddList(1, model.RecvApplyListPlayerBaseStates);
		}

		public readonly Signal ReiveiveAll_Signal = new Signal();
		
		/// <summary>
		/// Appends without clearing, and ignores a null list or an index outside the tab range.
		/// </summary>
		private void AddList(int index, List<CPlayerBaseState> list)
		{
			if (null == list || index < 0 || index >= _playerBaseStates.Length) return;
			_playerBaseStates[index].AddRange(list);
		}

		public override void Init()
		{
			base.Init();
			Transform root = transform.Find("root");

			// 初始化礼物数量按钮
			Asset prefab = AssetManager.GetInstance().LoadAsset("GiftIconButton", eAssetType.UIPrefab);
			// If the gift prefab fails to load, everything after it is skipped, including the
			// clip-move hook and the ReceiveAll button lookup.
			if (prefab == null || prefab.Value == null) return;

			GameObject button =  prefab.Instantiate()  as GameObject;
			button.transform.parent = root;
			button.transform.localScale = Vector3.one;
			button.transform.localPosition = new Vector3(-378f, +183f);  // 仿照聊天界面设置好的
			button.SetActive(false);
			_giftButton = button;
			_giftCountLabel = button.transform.Find("Label").GetComponent<UILabel>();
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, giftButtonClicked);

			actionButtonGrid.transform.localPosition = new Vector3(0f, -254f, 0f);
			// Every clip move of the scroll panel ends in PageButtonClickedSignal(false) by way of
			// OnClipMove; OnDestroy removes this handler.
			scrollView.panel.onClipMove += OnClipMove;

			_receiveAll = transform.Find("root/BgSprite2/ReceiveAll").GetComponent<UIButton>();
			EventDelegate.Add(_receiveAll.onClick,()=>{
				ReiveiveAll_Signal.Dispatch();
			});

			// Moves the last red-dot icon to x = 85 and keeps its y and z.
			var tmp = redIcons[redIcons.Length - 1].transform.localPosition;
			redIcons[redIcons.Length - 1].transform.localPosition = new Vector3(85.0f, tmp.y, tmp.z);
		}

		/// <summary>
		/// Returns null when the prefab is missing; otherwise the button is parented under
		/// root/BgSprite2 and placed at y = -900.
		/// </summary>
		private UIButton AddInviteButton()
		{
			Asset prefab = AssetManager.GetInstance().LoadAsset("FriendListInviteButton", eAssetType.UIPrefab);
			if (prefab == null || prefab.Value == null) return null;

			GameObject button =  prefab.Instantiate()  as GameObject;
			button.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00232_AddInvite");

		    Transform target = base.gameObject.transform.Find("root/BgSprite2");
		    UiUtil.AddToParent(button, target);
		    button.transform.localPosition = new Vector3(0f, -900f);
			return button.GetComponent<UIButton>();
		}

		private void OnClipMove(UIPanel panel)
		{
			PageButtonClicked(false);
		}

		//背景
		protected override BgType GetBgType()
		{
			//背景面板
			return BgType.TypeNormal;
		}
		
		private void handleAcceptedAllButton()
		{
		}

		private void handleRejectAllButton()
		{
			// Sends the local player's own uin with the reject-all type, so the listener handles
			// it as a bulk operation rather than one row.
			OnGameFriendOperButtonClick(GameInfo.Instance().Uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL);
		}

		/// <summary>
		/// Only active children of the grid root are visited, and each one is expected to carry a
		/// UserInfoDetailUI.
		/// </summary>
		private void handleSendCoinToAllButton()
		{
			Transform tf = gridView.Root.transform;
			int num = tf.childCount;
			for (int i = 0; i < num; ++i)
			{
				GameObject go = tf.GetChild(i).gameObject;
				if (!go.activeSelf) continue;

				UserInfoDetailUI ui = go.GetComponent<UserInfoDetailUI>();
				ui.ClickSendCoinButton();
			}
		}

		/// <summary>
		/// Tab 0 centers the grid and shows ReceiveAll, tab 1 hides ReceiveAll, and any other index
		/// centers the grid with 260-wide cells; Reposition then lays it out again.
		/// </summary>
		public void SetButtonActive()
		{
			if (null == actionButtonGrid) return;

			if (CurrentTabIndex == 0)
			{
				actionButtonGrid.pivot = UIWidget.Pivot.Center;
				_receiveAll.gameObject.SetActive(true);
			}
			else if (CurrentTabIndex == 1)
			{
				_receiveAll.gameObject.SetActive(false);
			}
			else
			{
				actionButtonGrid.pivot = UIWidget.Pivot.Center;
				actionButtonGrid.cellWidth = 260;
			}

		    actionButtonGrid.Reposition();

		}

		public override void SetVisible(bool visible)
		{
			base.SetVisible(visible);

			if (visible)
			{
				UpdateGiftButton();
			}
		}

		protected override void OnDestroy()
		{
			// Drops the repeating timer by its key so its callback cannot touch the grid after
			// this object is gone.
			GameTimer.GetInstance().UnRegister("UpdateSendCoinIcon");

			if (scrollView && scrollView.panel) scrollView.panel.onClipMove -= OnClipMove;

			base.OnDestroy();
		}

		private void giftButtonClicked()
		{
			// Closes this pop-up before the gift list is shown.
			BackButtonClick();

			FriendGiftListUI ui = GetBasePopupUI<FriendGiftListUI>("FriendGiftListUI");
			ui.SetVisible(true);
		}

		protected override string GetTitleSpriteName()
		{
			return "Friends_Icon";
		}

		protected override Vector2 GetTabButtonSize()
		{
			return new Vector2(330f, 86f);
		}
		
		protected override Vector2 GetTabSize()
		{
			return new Vector2(280f, 86f);
		}

		protected override string[] GetTabButtonImageNames()
		{
			return gTabNames;
		}
		
		private bool firstTab = true;
		
		//切换 Tab
		protected override void SetTabIndex(int index, bool resetButtonState = true)
		{
			Log.D(ELogTag.UnityLog, index.ToString());

			showTip(null);
			
			// Compared before base.SetTabIndex changes CurrentTabIndex: going from tab 0 to tab 1
			// gives FadeRight, and going from 1 to 0 gives FadeLeft.
			UiUtil.FadeInType ty = (index > CurrentTabIndex) ? UiUtil.FadeInType.FadeRight : UiUtil.FadeInType.FadeLeft;

			// The base call updates CurrentTabIndex first, so the signal and HandleContentTips
			// both see the new tab.
			base.SetTabIndex(index, resetButtonState);

			TabChangedSignal.Dispatch(index);

			HandleContentTips();
			
			if(firstTab){
				firstTab = false;
			}
		}

		public void AddPlayerStates2(int index, List<CPlayerBaseState> list)
		{
		}

		//添加数据
		public void AddPlayerStates(int index, List<CPlayerBaseState> list)
		{
			// Replaces the tab's data rather than appending to it. A null list keeps the old data
			// but still runs the refresh.
			if (index < 0 || index >= _playerBaseStates.Length) return;

			if (null != list)
			{
				List<CPlayerBaseState> baseStates = _playerBaseStates[index];
				baseStates.Clear();
				baseStates.AddRange(list);
			}
			
			UpdateSendCoinIcon();

			// Data for a hidden tab is stored without a redraw. For example, AddPlayerStates(1,
			// list) while tab 0 is shown appears only once tab 1 is selected.
			if (index == CurrentTabIndex)
			{
				Log.D(ELogTag.UnityLog, "UpdateGridView");
				gridView.UpdateGridView();
			}
		}

		public void UpdateSendCoinIcon()
		{
			// Tab 2 is left alone. Otherwise the timer key is always unregistered, and a 1000 ms
			// timer is registered again only when CheckNeedUpdate returns true, which it does not
			// in the shown code.
			if (CurrentTabIndex == 2) return;

			GameTimer timer = GameTimer.GetInstance();
			timer.UnRegister("UpdateSendCoinIcon");
			if (CheckNeedUpdate())
			{
				timer.Register("UpdateSendCoinIcon", 1000f, 0, delegate(int count, float millisecond)
				{
					if (gridView == null)
					{
						return;
					}
					Transform transform = gridView.Root.transform;
					int childCount = transform.childCount;
					for (int i = childCount - 1; i >= 0; i--)
					{
						GameObject gameObject = transform.GetChild(i).gameObject;
						if (!gameObject.activeSelf)
						{
							continue;
						}
						UserInfoDetailUI component = gameObject.GetComponent<UserInfoDetailUI>();
					}
				});
			}

			// Refreshes the grid whether or not a timer was registered.
			gridView.UpdateGridView(true);
		}
		
		/// <summary>
		/// Paging is handed entirely to the signal's listener instead of the base class.
		/// </summary>
		protected override void PageButtonClicked(bool pageUp)
		{
			PageButtonClickedSignal.Dispatch(pageUp);
		}
		
		protected override void UpdateScrollView()
		{
		}

		/// <summary>
		/// Tab 1 shows the empty-list tip when the model's RecvApplyList2 is null or empty. This
		/// checks the model's list, not the stored tab-1 data, so the two can disagree.
		/// </summary>
		public void HandleContentTips()
		{
			if (CurrentTabIndex == 0)
			{
				contentTipsObj.gameObject.SetActive(false);
				return;
			}

			if (CurrentTabIndex == 1)
			{
				if(null ==  _friendModel.RecvApplyList2 || _friendModel.RecvApplyList2.Count == 0)
				{
					contentTipsObj.gameObject.SetActive(true);
					contentTipsLabel.text =  LauguageMgr.GetInstance().ShowText("00050_ContentTipsLabel");
					
				} else {
					contentTipsObj.gameObject.SetActive(false);
				}
			}else{

				contentTipsObj.gameObject.SetActive(false);
			}
		}
		#endregion


		///////////////////////////////////////////////////
		//   回调
		///////////////////////////////////////////////////
		private void OnDetailButtonClick(ulong uin, int buttonIndex)
		{
			ButtonOpSignal.Dispatch(uin, buttonIndex);
		}
		
		private void OnSendCoinButtonClick(ulong uin)
		{
            SendCoinSignal.Dispatch(uin);
		}
		
		private void OnGameFriendOperButtonClick(uint uin, GameFriendOperType type)
		{
		    GameFriendOperButtonClickSignal.Dispatch(uin, type);
		}
		
		private List<CPlayerBaseState> getCurrentList()
		{
			// An index of -1 means no tab is selected, and every caller treats the resulting null
			// as an empty list.
			if (CurrentTabIndex == -1) return null;
			return _playerBaseStates[CurrentTabIndex];
		}


		private void OnHeadClicked(uint uin)
		{
			// The confirm sound plays before the head-click signal is dispatched.
			GameSound.Instance.Play("CommonConfirm");

            HeadClickSignal.Dispatch(uin);
		}

		///////////////////////////////////////////////////
		//   IUiScrollViewDataSource接口
		///////////////////////////////////////////////////

		public CPlayerBaseState GetItem(int index)
		{
			var list = getCurrentList();
			// Returns null for a negative index, no selected tab, or an index past the end.
			if (index < 0 || list == null || index >= list.Count) return null;

			return list[index];
		}
		
		/// <summary>
		/// Returns the size of the current tab's list, or 0 when no tab is selected.
		/// </summary>
		public override int GetCellCount()
		{
			var list = getCurrentList();
			int antherSpace = 0;
			int num = 0;
			if (null != list) num = list.Count;

			if (null == list) return antherSpace;

			return num + antherSpace;
		}
		
		public override int GetCellSize()
		{
			// Fixed row height used by the grid for layout.
			return 140;
		}

		public GameObject CreateItem()
		{
			// The UserInfoDetail prefab is cached in _prefab and loaded again whenever the cache
			// or its Value is missing.
			if (_prefab == null || _prefab.Value == null) _prefab = AssetManager.GetInstance().LoadAsset("UserInfoDetail", eAssetType.UIPrefab);
			if (_prefab == null || _prefab.Value == null) return null;

			GameObject obj = _prefab.Instantiate() as GameObject;
			if (obj == null) return null;

			obj.name = "UserInfoDetial";
			UserInfoDetailUI ui = obj.AddComponent<UserInfoDetailUI>();
			ui.BtnCallback = OnDetailButtonClick;
			ui.HeadCallBack = OnHeadClicked;
			ui.SendCoinCallBack = OnSendCoinButtonClick;
			ui.GameFriendOperCallBack = OnGameFriendOperButtonClick;
			return obj;
		}
		
		/// <summary>
		/// A new row gets its four callbacks wired once at creation. A recycled row keeps its
		/// wiring and only has its data replaced.
		/// </summary>
		public override GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
		{
			UserInfoDetailUI ui;
			if (reusable == null)
			{
				if (_prefab == null || _prefab.Value == null) _prefab = AssetManager.GetInstance().LoadAsset("UserInfoDetail", eAssetType.UIPrefab);
				if (_prefab == null || _prefab.Value == null) return null;

				GameObject obj = _prefab.Instantiate() as GameObject;
				if (obj == null) return null;

				obj.name = "UserInfoDetial";
				reusable = obj;
				ui = obj.AddComponent<UserInfoDetailUI>();
				ui.BtnCallback = OnDetailButtonClick;
				ui.HeadCallBack = OnHeadClicked;
				ui.SendCoinCallBack = OnSendCoinButtonClick;
				ui.GameFriendOperCallBack = OnGameFriendOperButtonClick;
			}
			else
			{
				ui = reusable.GetComponent<UserInfoDetailUI>();
			}

			// 需要先赋值好友Model
			ui.FriendModel = _friendModel;
			ui.UpdateUserState(GetItem(index), CurrentTabIndex);
			// The index is stored after the state update, so the row reflects its new position
			// only once its data is set.
			ui.Index = index;
			return reusable;
		}

		public void UpdateGiftButton()
		{
		}

		public bool CheckNeedUpdate()
		{
			return false;
		}

		/// <summary>
		/// Only acts while tab 1 is shown, and applies the operation state to every active row in
		/// that tab.
		/// </summary>
		public void GameFriendOperAllInRecvTab(uint uin, GameFriendOperType type)
		{
			if (null == gridView) return;

			if (CurrentTabIndex == 1)
			{
				Transform tf = gridView.Root.transform;
				int num = tf.childCount;
				for (int i = 0; i < num; ++i)
				{
					GameObject go = tf.GetChild(i).gameObject;
					if (!go.activeSelf) continue;
					
					UserInfoDetailUI ui = go.GetComponent<UserInfoDetailUI>();
					ui.UpdateGameFriendOperButtonState(type);
				}
			}
		}

		/// <summary>
		/// Stops at the first active tab-1 row whose player uin matches, so only one row changes.
		/// </summary>
		public void GameFriendOperByUinInRecvTab(uint uin, GameFriendOperType type)
		{
			if (null == gridView) return;

			if (CurrentTabIndex == 1)
			{
				Transform tf = gridView.Root.transform;
				int num = tf.childCount;
				for (int i = 0; i < num; ++i)
				{
					GameObject go = tf.GetChild(i).gameObject;
					if (!go.activeSelf) continue;
					
					UserInfoDetailUI ui = go.GetComponent<UserInfoDetailUI>();
					if (ui.PlayerBaseState.ullUin == uin)
					{
						ui.UpdateGameFriendOperButtonState(type);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only acts while tab 1 is shown. The entry is removed from the stored data first, and
		/// then any active grid child with the same uin is removed at its child position.
		/// </summary>
		public void RemoveGameFriendByUin(uint uin)
		{
			if (null == gridView) return;
			
			if (CurrentTabIndex == 1)
			{
				List<CPlayerBaseState> baseStates = _playerBaseStates[1];
				int index = baseStates.FindIndex(x => x.ullUin == uin);
				if (index == -1) return;

				baseStates.RemoveAt(index);
				
				Transform tf = gridView.Root.transform;
				int num = tf.childCount;
				for (int i = 0; i < num; ++i)
				{
					GameObject go = tf.GetChild(i).gameObject;
					if (!go.activeSelf) continue;
					
					UserInfoDetailUI ui = go.GetComponent<UserInfoDetailUI>();
					if (ui.PlayerBaseState.ullUin == uin)
					{
						gridView.RemoveItemAt(i, false);
					}
				}
			}
		}

        /// <summary>
        /// Clears the chosen tab's data and resets the grid even when that tab is not the one
        /// shown.
        /// </summary>
        public void ClearPlayerStates(int index)
        {
            if (index < 0 || index >= _playerBaseStates.Length) return;
            _playerBaseStates[index].Clear();
            gridView.ResetUI();
        }
		
		/// <summary>
		/// Forwards to the base class red-dot toggle for the given tab index.
		/// </summary>
		public void SetRedSignActive(int index, bool isActive)
		{
			setRedIconActive(index, isActive);
		}
	}
}
