/*
 * Represents one room tile in the blackjack room picker. SetMatchInfo stores the room config and
 * fills the ticket and online labels. A click runs EnterRoom, which checks the connection, unlock
 * state, bankruptcy, coin ceiling, level and entry fee in that order before asking the server to
 * enter. Results leave the tile through two signals: FastBuyGold carries the missing fee, and
 * LockAllRoom carries a lock flag that the owning picker turns into a shared lock of every tile.
 * LockRoomHandler, called back by that picker, swaps the click handler between a toast and
 * OnClickRoom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pocket.orange.com;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.signal.impl;

public class BlackJackSelectItem : MonoBehaviour
{
	public UILabel playerNumLab;
	public UILabel[] roomTicketLabel;
	public UILabel memberLabel;
    public GameObject BJackClassicalIdentify;

    public Signal<int> FastBuyGold = new Signal<int>();

    public Signal<bool> LockAllRoom = new Signal<bool>();

	/// <summary>
	/// Room config stored by SetMatchInfo and read by EnterRoom, GetId and OnClickRoom, so
	/// SetMatchInfo must run before the tile is clicked.
	/// </summary>
	private com.orange.ixvelin.bgame.RoomShow _mathCfg;
	private IPlayerModel _playerModel;
	private IBJackModel bJackModel;
	
	void Start ()
	{
		UIEventListener.Get(this.gameObject).onClick = OnClickRoom;
	}
	
	public com.orange.ixvelin.bgame.RoomShow GetMatchInfo ()
	{
		return this._mathCfg;
	}

	public void SetMatchInfo (com.orange.ixvelin.bgame.RoomShow info)
	{
        if (bJackModel == null)
        {
            bJackModel = DataReader.GetInstance ().GetBJackModel ();
        }

        this._mathCfg = info;
		if (this._playerModel == null)
		{
			this._playerModel = DataReader.GetInstance ().GetPlayerModel ();
		}
		
		foreach (UILabel lb in this.roomTicketLabel) {
			if(lb != null)
			{
				// Fees of 10000 or more are shown in thousands with a k suffix, so 25000 shows as
				// "25 k", while 9999 is shown as is.
				if(_mathCfg.TaxGold / 1000 >= 10)
				{
					lb.text = (this._mathCfg.TaxGold / 1000).ToString()+" k";
				}
				else
				{
					lb.text = this._mathCfg.TaxGold.ToString();
				}
			}
		}
		
		memberLabel.text = this._mathCfg.OnlineNum.ToString();
	}
	
	public void UpdateOnlineNum (com.orange.ixvelin.bgame.RoomShow info)
	{
		memberLabel.text = info.OnlineNum.ToString ();
	}
	
	private void OnClickRoom (GameObject go)
	{
		// Clicks are ignored while a scene switch is in progress.
		if (SceneManager.GetInstance ().Switching)
						return;
		Log.D (ELogTag.BlackJack, "ClickRoom rooId = " + this._mathCfg.SceneId);
		GameSound.Instance.Play ("CommonConfirm");
		
        EnterRoom ();
	}
	
	public void EnterRoom ()
	{
		if (bJackModel == null)
		{
            bJackModel = DataReader.GetInstance().GetBJackModel();
        }

		if (NetworkManager.Instance ().IsConnected) {
			// A locked room only shows a dialog, and the dialog's callback releases the shared
			// lock.
			if (!NetworkAdaptor.IsRoomUnLocked (this._mathCfg.SceneId)) {
				MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00024_PayName"), delegate {
					LockAllRoom.Dispatch (false);
				}, null, DialogMessage.CloseBtnCB.None, true);	
				return;
			}
			
			Log.D (ELogTag.BlackJack, "playerInfo Coin is : " + this._playerModel.PlayerPocketInfo.llCoin64);
			if (DataReader.GetInstance ().ApplyBroken ()) {
                LockAllRoom.Dispatch(false);
				return;
			}

			// An EntryMaxGold of 0 means no ceiling. With a ceiling of 50000, a player holding
			// 50000 or more gets this dialog instead of entering.
			long maxCoin=_mathCfg.EntryMaxGold;
			if (maxCoin != 0 && _playerModel.PlayerPocketInfo.llCoin64 >= maxCoin) {
				DialogMessage dMsg = new DialogMessage ();
				dMsg.Content = string.Format (LauguageMgr.GetInstance ().ShowText ("00078_MaxGold"), maxCoin);
				dMsg.ButtonText1 = LauguageMgr.GetInstance ().ShowText ("00079_ButtonText");
				dMsg.ButtonText2 = LauguageMgr.GetInstance ().ShowText ("00080_ButtonText");
				// The first button asks the server for a quick-match room in the current mode. It
				// enters that room only if the player is under its ceiling or it has none, and it
				// releases the lock either way.
				dMsg.CallBack1 = delegate {
                    GameSvrLogic.Instance().GetQuickInRoom((int)GameInfo.Instance().CurBlackJackMode, delegate(int id) {

                        com.orange.ixvelin.bgame.RoomShow roomCfg = this.bJackModel.GetRoomCfgByID(id, GameInfo.Instance().CurBlackJackMode);
                        
                        if (_playerModel.PlayerPocketInfo.llCoin64 < roomCfg.EntryMaxGold || roomCfg.EntryMaxGold==0) {
                            this.bJackModel.RoomId = roomCfg.SceneId;
                            CheckGoldLockEnterRoom(roomCfg.SceneId);
                        }

                        LockAllRoom.Dispatch(false);
                    });
                };
				
				dMsg.CallBack2 = delegate {
					LockAllRoom.Dispatch(false);
				};
				
				MessageManager.GetInstance ().Dialog (dMsg);
			}
			else if ((!GameConfig.IsIOSCheckVersion) && this._mathCfg.EntryMinLev != 0 && PlayerDataUtil.GetLvFromExp (_playerModel.PlayerPocketInfo.iExp) < this._mathCfg.EntryMinLev) {

				// The level check is skipped when GameConfig.IsIOSCheckVersion is set, and an
				// EntryMinLev of 0 means no minimum level.
				MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00081_EntryMinLev"), delegate {
					LockAllRoom.Dispatch (false);
				}, null, DialogMessage.CloseBtnCB.None, true);
				
			} else if (_playerModel.PlayerPocketInfo.llCoin64 < this._mathCfg.EntryFee) {
                // When coins are below the entry fee, the fee is passed up so a purchase can be
                // offered, and the tiles stay unlocked.
                FastBuyGold.Dispatch(this._mathCfg.EntryFee);
                LockAllRoom.Dispatch(false);
			}
			else {

                this.bJackModel.RoomId = this._mathCfg.SceneId;

                // All tiles lock while the enter request is pending. DelayClose unlocks them after
                // 8 seconds, whatever the server answers.
                LockAllRoom.Dispatch(true);
                StartCoroutine(DelayClose(8f));
                CheckGoldLockEnterRoom(this._mathCfg.SceneId);
			}
		} else {
			MessageManager.GetInstance ().Toast (LauguageMgr.GetInstance ().ShowText ("00502_NetTips"));
		}
	}

    IEnumerator DelayClose(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        LockAllRoom.Dispatch(false);
    }

	//进入房间
	private void CheckGoldLockEnterRoom(int nRoomId) {
        GameSvrLogic.Instance().ReqTOUserEnterRoom(nRoomId, GameInfo.Instance().CurBlackJackMode);
	}
		
	public int GetId () {
		return this._mathCfg.ID;
	}

	/// <summary>
	/// The picker calls this for every tile. While locked, a click only shows a toast; unlocking
	/// restores OnClickRoom.
	/// </summary>
	public void LockRoomHandler (bool isLock)
	{
		if (isLock) {
			UIEventListener.Get (this.gameObject).onClick = delegate(GameObject go) {
				MessageManager.GetInstance ().Toast(LauguageMgr.GetInstance ().ShowText ("00501_NetTips"));
			};
		} else {
			UIEventListener.Get (this.gameObject).onClick = OnClickRoom;
		}
	}
}
