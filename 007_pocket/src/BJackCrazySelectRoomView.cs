/*
 * Runs the room picker for the current blackjack mode. ShowSelectRoomView binds the room buttons
 * from the model's room configs, first asking the server for them if the model has none. Start
 * then refreshes online counts every 10 seconds. A room click or quick start runs its checks
 * before setting the model's RoomId and asking the server to enter. Between sending and an answer,
 * LockAllRoomHandler shows a loading overlay and swaps the button handlers, and a coroutine
 * unlocks after 8 seconds. isClicked and an 8 second quick-start cooldown drop repeated clicks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using pocket.orange.com;
using com.orange.ixvelin.bgame;
using strange.extensions.signal.impl;
using DragonBones;

public class BJackCrazySelectRoomView:MonoBehaviour {

	//房间按钮,0、1、2是三个场
	public GameObject[] pvpMatchButtons;
	//在线人数label
	public UILabel[] playerCountLabs;
	//底下快速开始按钮
	private GameObject quickEnterBtn ;
	private UILabel QuickGameLabel;

	/// <summary>
	/// Overlay created by LockAllRoomHandler(true) and removed on unlock. OnDestroy also removes it
	/// if the view dies while locked.
	/// </summary>
	private LoadingController _loading;

	//倒计时
	private bool _isCountdown;
	private float _startEnterTime;//点击快速开始的起始时间

	private List<RoomShow> pvpMatchCfgList;

	//玩家信息
	IPlayerModel _playerModel;
	IBJackModel _bjackModel;

	/// <summary>
	/// 防止重复点击
	/// </summary>
	private bool isClicked = false;

	/// <summary>
	/// Dispatched with the room's entry fee when the player's coins are below it.
	/// </summary>
	public Signal<int> FastBuyGold = new Signal<int> ();
	public Signal<int> OpenMarket = new Signal<int> ();
	/// <summary>
	/// Starts at MinValue so the first quick-start click always passes the 8 second cooldown.
	/// </summary>
	DateTime _lastClickQuickEnter = DateTime.MinValue;

	void Start () {
		// The first refresh runs at once, then every 10 seconds. The method is found by its name
		// string.
		InvokeRepeating ("UpdateOnlineNum", 0, 10f);
	}

	void OnDestroy()
	{
		// The overlay sits in the persistent UI root, so it goes with the picker.
		if(_loading != null)
			MessageManager.GetInstance ().DeleteLoading (_loading);
	}

	void UpdateOnlineNum()
	{
		GameSvrLogic.Instance ().GetRoomOnlineNum ((int)GameInfo.Instance().CurBlackJackMode, delegate(int gameID) {
			// Refreshes only if the reply is for the mode still selected and the view still
			// exists. Unity's null comparison treats a destroyed object as null.
			if(gameID == (int)GameInfo.Instance().CurBlackJackMode &&  null != gameObject)
			{
				UpdateOnlineNumItem();
			}
		});
	}
	#region 公共方法
	
	public void ShowSelectRoomView(){
		if (_bjackModel == null) {
			_bjackModel = DataReader.GetInstance ().GetBJackModel ();
		}
		if (_playerModel == null) {
			_playerModel = DataReader.GetInstance ().GetPlayerModel ();
		}
		this.gameObject.SetActive (true);
		pvpMatchCfgList = _bjackModel.GetRoomListCfg (GameInfo.Instance ().CurBlackJackMode);
		if (pvpMatchCfgList != null && pvpMatchCfgList.Count > 0) {
			InitSelectItem ();
		} else {
			GameSvrLogic.Instance ().GetRoomConfig ((int)GameInfo.Instance ().CurBlackJackMode, delegate {
				InitSelectItem ();
			});
		}
	}

	/// <summary>
	/// 根据登陆成功传下来的数据显示选场面板
	/// </summary>
	private void InitSelectItem()
	{
		if (_bjackModel == null) {
			_bjackModel = DataReader.GetInstance ().GetBJackModel ();
		}
		pvpMatchCfgList = _bjackModel.GetRoomListCfg (GameInfo.Instance().CurBlackJackMode);
		if (pvpMatchCfgList == null) {
			return;
		}
		// Sorts by ID ascending so config order matches button order. For example, IDs 3, 1, 2
		// become 1, 2, 3, and the config with ID 1 goes to button 0.
		pvpMatchCfgList.Sort (delegate(RoomShow kv1, RoomShow kv2) {
			return kv1.ID - kv2.ID;
		});
		for (int i = 0; i < pvpMatchCfgList.Count; i++) {
			// Configs past the number of buttons are left unbound.
			if (i < pvpMatchButtons.Length) {
				RoomShow pvpCfg = pvpMatchCfgList [i];
				playerCountLabs [i].text = pvpCfg.OnlineNum.ToString();
				UIEventListener.Get (pvpMatchButtons [i]).onClick = OnClickRoom;
			}
		}
	}

	public void UpdateOnlineNumItem()
	{
		if (_bjackModel == null) {
			_bjackModel = DataReader.GetInstance ().GetBJackModel ();
		}
		// Rereads the configs and only rewrites the count labels. Click bindings are left as they
		// are.
		pvpMatchCfgList = _bjackModel.GetRoomListCfg (GameInfo.Instance().CurBlackJackMode);
		if (pvpMatchCfgList == null) {
			return;
		}
		pvpMatchCfgList.Sort (delegate(RoomShow kv1, RoomShow kv2) {
			return kv1.ID - kv2.ID;
		});
		for (int i = 0; i < pvpMatchCfgList.Count; i++) {
			RoomShow pvpCfg = pvpMatchCfgList [i];
			playerCountLabs [i].text = pvpCfg.OnlineNum.ToString();
		}
	}

	/// <summary>
	/// 显示时初始赋值底部快速开始组件中的差值是否显示
	/// </summary>
	public void InitBottom (GameObject _quickGameBtn)
	{
		if (_quickGameBtn != null) {
			quickEnterBtn = _quickGameBtn;
			// Expects a child path of Sprite/Label under the quick start button.
			QuickGameLabel = quickEnterBtn.transform.Find ("Sprite").Find ("Label").GetComponent<UILabel>();
			QuickGameLabel.text = LauguageMgr.GetInstance().ShowText ("00208_QuickGame");
			UIEventListener.Get(quickEnterBtn).onClick = QuickEnterBtnClick;
		}
	}

	/// <summary>
	/// 关闭自己
	/// </summary>
	public void CloseSelectRoomView(){
		this.gameObject.SetActive(false);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 快速开始按钮点击 选一个合适的房间 进入
	/// </summary>
	/// <param name="go">Go.</param>
	public void QuickEnterBtnClick(GameObject go)
	{
		// Example: after a click at 0 s, a click at 5 s gives 5 < 8 and is dropped, while a click
		// at 9 s goes through.
		TimeSpan ts = DateTime.Now.Subtract(_lastClickQuickEnter);
		if(ts.TotalSeconds < 8){
			return;
		}
		_lastClickQuickEnter = DateTime.Now;
		GameSound.Instance.Play("CommonConfirm");
		if (_playerModel == null) {
			_playerModel = DataReader.GetInstance ().GetPlayerModel ();
		}
		if (_bjackModel == null) {
			_bjackModel = DataReader.GetInstance ().GetBJackModel ();
		}

		if (NetworkManager.Instance().IsConnected) {//如果网络已经连接
			// When ApplyBroken is true, the buttons are unlocked and no room is requested.
			if (DataReader.GetInstance().ApplyBroken ()) {
				LockAllRoomHandler(false);
				return;
			}

			//快速开始
			int roomId = -1;
			// Locks before the request. The timed unlock frees the buttons even if the reply never
			// changes them.
			LockAllRoomHandler(true);
			StartCoroutine (DelayClose (8f));
			GameSvrLogic.Instance ().GetQuickInRoom ((int)GameInfo.Instance ().CurBlackJackMode, delegate(int id) {
				roomId = id;
				RoomShow MathCfg = _bjackModel.GetRoomCfgByID (roomId, GameInfo.Instance ().CurBlackJackMode);
				if (MathCfg == null) {
					return;
				}
				// Coins below the fee trigger fast buy and unlock. Coins at or above a nonzero
				// EntryMaxGold do nothing here, so the lock stays until the 8 second timer.
				if (_playerModel.PlayerPocketInfo.llCoin64 < MathCfg.EntryFee) {
					FastBuyGold.Dispatch (MathCfg.EntryFee);
					LockAllRoomHandler (false);
				} else {
					if (_playerModel.PlayerPocketInfo.llCoin64 < MathCfg.EntryMaxGold || MathCfg.EntryMaxGold == 0) {
						_bjackModel.RoomId = MathCfg.SceneId;
						CheckGoldLockEnterRoom (MathCfg.SceneId);
					}
				}
			});
		}
	}

	IEnumerator DelayClose(float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		LockAllRoomHandler(false);
	}
	/// <summary>
	/// 请求进入房间
	/// </summary>
	/// <param name="nRoomId">N room identifier.</param>
	private void CheckGoldLockEnterRoom(int nRoomId)
	{
		GameSvrLogic.Instance ().ReqTOUserEnterRoom (nRoomId, GameInfo.BlackJackMode.BJ_SAMLL);
	}

	/// <summary>
	/// 因为要防止玩家在服务器取消锁桌后点击进入房间，而按钮仍为锁桌状态，给所有按钮绑定一个空事件
	/// 防止玩家点击所有按钮都无法进入房间
	/// </summary>
	public void LockAllRoomHandler(bool isLock)
	{
		Log.D (ELogTag.BlackJack,"LockAllRoom isLock = " + isLock);
		MessageManager manager = MessageManager.GetInstance ();
		if(isLock)
		{
			if(_loading == null)
			{
				_loading = manager.NewLoading(0f);;
			}
		}
		else
		{
			if(_loading != null)
			{
				manager.DeleteLoading(_loading);
				_loading = null;
			}
		}
		for(int i=0; i< pvpMatchButtons.Length;i++)
		{
			if(pvpMatchButtons[i] != null)
			{
				LockRoomHandler(isLock,pvpMatchButtons[i]);
			}
		}
		if (quickEnterBtn != null) {
			if (isLock) {
				UIEventListener.Get (quickEnterBtn).onClick = delegate(GameObject go) {
				};
			} else {
				UIEventListener.Get (quickEnterBtn).onClick = QuickEnterBtnClick;
			}
		}

	}
	/// <summary>
	/// The gameObject parameter hides the component's own gameObject inside this method.
	/// </summary>
	public void LockRoomHandler(bool isLock,GameObject gameObject)
	{
		if(isLock)
		{
			UIEventListener.Get(gameObject).onClick = delegate(GameObject go) {
				MessageManager.GetInstance ().Toast (LauguageMgr.GetInstance().ShowText ("00501_NetTips"));
			};
		}
		else
		{
			UIEventListener.Get(gameObject).onClick = OnClickRoom;
		}
	}
	private void StartEnterCountDown(){
		_isCountdown = true;
		_startEnterTime = Time.time;
	}
	private void StopEnterCountDown(){
		_isCountdown = false;
	}

	#endregion
	
	#region 事件响应
	private void OnClickRoom(GameObject go){
		// Clicks during a scene switch, or while an earlier click is still being handled, are
		// ignored.
		if (SceneManager.GetInstance ().Switching) {
			return;
		}
		if(isClicked) {
			return;
		}
		isClicked = true;
		GameSound.Instance.Play("CommonConfirm");
		
		//哪个房间按钮被点击
		if (go == pvpMatchButtons [0]) {
			EnterRoom (pvpMatchCfgList[0], go);
		} else if (go == pvpMatchButtons [1]) {
			EnterRoom (pvpMatchCfgList[1], go);
		} else if (go == pvpMatchButtons [2]) {
			EnterRoom (pvpMatchCfgList[2], go);
		}
	}
	
	#endregion
	
	#region 私有方法
	public void EnterRoom(RoomShow _mathCfg, GameObject obj){
		
		if (_bjackModel == null) {
			_bjackModel = DataReader.GetInstance ().GetBJackModel ();
		}
		if (NetworkManager.Instance().IsConnected) {//如果网络已经连接
			// A locked room shows a dialog. Its callback unlocks the buttons and clears isClicked.
			if(!NetworkAdaptor.IsRoomUnLocked(_mathCfg.SceneId))
			{
				MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00024_PayName")
				                                    ,delegate {LockAllRoomHandler(false); 
					isClicked = false;
				} );
				return;
			}
			Log.D (ELogTag.BlackJackCrazy,"playerInfo Coin is : " + _playerModel.PlayerPocketInfo.llCoin64);

			if (DataReader.GetInstance().ApplyBroken ())
            {
				LockAllRoomHandler(false);
				isClicked = false;
				return;
			}

			long maxValue = _mathCfg.EntryMaxGold;

			// An EntryMaxGold of 0 means no cap. Example: with a cap of 10000 and 12000 coins, the
			// dialog offers quick start into another room or cancel.
			if (maxValue != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= maxValue ) {
				//提示超出金额限制
				DialogMessage cDialogMessage = new DialogMessage ();
				cDialogMessage.Content = string.Format (LauguageMgr.GetInstance ().ShowText ("00078_MaxGold"), maxValue);
				cDialogMessage.ButtonText1 = LauguageMgr.GetInstance ().ShowText ("00079_ButtonText");
				cDialogMessage.ButtonText2 = LauguageMgr.GetInstance ().ShowText ("00080_ButtonText");
				cDialogMessage.CallBack1 = delegate() {
					
					// Both dialog callbacks end by unlocking and clearing isClicked, so the picker
					// stays usable after either choice.
					GameSvrLogic.Instance ().GetQuickInRoom ((int)GameInfo.Instance ().CurBlackJackMode, delegate(int id) {
						RoomShow MathCfg = _bjackModel.GetRoomCfgByID (id, GameInfo.Instance ().CurBlackJackMode);
						if (_playerModel.PlayerPocketInfo.llCoin64 < MathCfg.EntryMaxGold || MathCfg.EntryMaxGold == 0) {
							_bjackModel.RoomId = MathCfg.SceneId;
							CheckGoldLockEnterRoom (MathCfg.SceneId);
						}
						LockAllRoomHandler(false);
						isClicked = false;
					});
				};
				cDialogMessage.CallBack2 = delegate() {
					LockAllRoomHandler(false);
					isClicked = false;
				};
				MessageManager.GetInstance ().Dialog (cDialogMessage);
				return;
			} else if(!GameConfig.IsIOSCheckVersion){
				int minValue = _mathCfg.EntryMinLev; 
				// A minimum level of 0 means no level requirement. Otherwise the level is derived
				// from the player's experience.
				if (minValue != 0 && PlayerDataUtil.GetLvFromExp (_playerModel.PlayerPocketInfo.iExp) < minValue) {

					MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00081_EntryMinLev")
				                                      , delegate {LockAllRoomHandler(false); 
						isClicked = false;
					} );
					return;
				}
			}

			long RoomLimitMoney = _mathCfg.EntryFee;
			// Coins below the entry fee trigger fast buy with the fee cast to int, and no room is
			// requested.
			if (_playerModel.PlayerPocketInfo.llCoin64 < RoomLimitMoney) {
				
				FastBuyGold.Dispatch((int)RoomLimitMoney);
				
				LockAllRoomHandler(false);
				isClicked = false;
				return;
			}
			
			
			//进入房间 刷新
			_bjackModel.RoomId = _mathCfg.SceneId;
			LockAllRoomHandler(true);
			StartCoroutine (DelayClose (8f)); 
			CheckGoldLockEnterRoom (_mathCfg.SceneId);
			isClicked = false;
		} else {
			// When offline, a toast is shown and nothing is locked.
			MessageManager.GetInstance ().Toast (LauguageMgr.GetInstance().ShowText ("00502_NetTips"));
			isClicked = false;
		}
	}
	#endregion
}
