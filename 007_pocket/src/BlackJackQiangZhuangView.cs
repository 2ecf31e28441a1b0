/*
 * Runs the banker-bidding panel, where the local player picks a multiplier before a countdown runs
 * out. Initialize builds the buttons from the game config's upbanker_multi_list, and
 * StartCountDown shows the panel, works out the time left from the server start time and dims any
 * bids the player cannot afford. Update ticks the countdown into the tip label and hides the panel
 * at zero. Any button click goes through ReqQiangZhuang, which sends the bid and sets _hasQZ so
 * that the tip text switches.
 */
using System.Text;
using UnityEngine;
using pocket.orange.com;
using PbBJRoomMsgPara;

public class BlackJackQiangZhuangView : MonoBehaviour 
{

	#region UIWidgets
	public GameObject TipsObj;
	public UILabel tipsLab;
	public UISprite tipsBg;

	public GameObject qzMultiRoot;
	public GameObject[] multipleObj;
	public UIButton[] multipleBtn;
	public UILabel[] multipleLab;
	#endregion

	#region Member Variables
	/// <summary>
	/// True once a bid has been sent, and reset by StartCountDown; Update picks its tip text from
	/// it.
	/// </summary>
	bool _hasQZ = false;
	float _timeLeft = 0f;
	/// <summary>
	/// A single builder reused each frame, cleared by setting Length to 0.
	/// </summary>
	readonly StringBuilder _builder = new StringBuilder();
	#endregion

	#region Member Functions
	public void Initialize() {
        tipsLab.text = LauguageMgr.GetInstance().ShowText("00206_QZ");
		if (TutorialSystem.GetInstance().IsGuideGame)
		{
			TipsObj.SetActive(false);
		}
		
		var model = DataReader.GetInstance().GetBJackModel();
		if (model != null) {
			PbBJRoomMsgPara.CBJGameConfig gameConfig = model.GetGameConfigData();
			if (gameConfig != null) {
				// Button 0 always shows and uses the same text that non-positive multipliers get
				// below.
				multipleObj[0].SetActive(true);
				multipleLab[0].text = LauguageMgr.GetInstance().ShowText("00177_Builder");
				UIEventListener.Get(multipleBtn[0].gameObject).onClick = ReqQiangZhuang;
				// Slots 1 to 4 map to list entries 0 to 3, and slots with no matching entry are
				// hidden. The multipleObj, multipleBtn and multipleLab arrays need at least 5
				// elements.
				for (int i = 1; i < 5; ++i) {
					int index = i-1;
					if (index < gameConfig.upbanker_multi_list.Count) {
						multipleObj[i].SetActive(true);
						UIEventListener.Get(multipleBtn[i].gameObject).onClick = ReqQiangZhuang;
						string txt;
						if (gameConfig.upbanker_multi_list[index] > 0) {
							txt = gameConfig.upbanker_multi_list[index].ToString();
							txt = string.Format(LauguageMgr.GetInstance().ShowText("00186_QZLab"), txt);
						} else {
							txt = LauguageMgr.GetInstance().ShowText("00177_Builder");
						}
						multipleLab[i].text = txt;
					} else {
						multipleObj[i].SetActive(false);
					}
				}
			}
		}
	}

	public void StartCountDown(uint startTime, float durTime) {
		if (!TutorialSystem.GetInstance().IsGuideGame)
		{
			TipsObj.SetActive(true);
		}
		
		_hasQZ = false;
		gameObject.SetActive(true);
		qzMultiRoot.SetActive(true);
		if (!TutorialSystem.GetInstance().IsGuideGame)
		{
			GameSound.Instance.Play("21_Game_BankerTime_famale");
		}
		System.DateTime dt = TimeHelper.ConvertUtcToDateTime(startTime);
		System.DateTime curTime = TimeHelper.ServerTime();
		System.TimeSpan span = curTime - dt;
		// Subtracts the time already passed on the server clock, for example a 10 s duration
		// started 3 s ago leaves 7 s.
		_timeLeft = durTime - (float)span.TotalSeconds;
		CheckButtonEnable();
	}

	void CheckButtonEnable() {
		var model = DataReader.GetInstance().GetBJackModel();
		if (model == null) {
			return;
		}
		CBJPlayerInfo pInfo = model.GetPlayerByUin(GameInfo.Instance().Uin);
		if (pInfo == null) {
			return;
		}
		PbBJRoomMsgPara.CBJTableData tData = model.GetTableData();
		PbBJRoomMsgPara.CBJGameConfig gameConfig = model.GetGameConfigData();
		if (tData == null || gameConfig == null) {
			return;
		}
		// The cost of a bid is basic_score × player_count × multiplier, for example 100 × 4 × 3 =
		// 1200. A bid is enabled only when money is strictly greater, so money of exactly 1200
		// disables it. Button 0 is never checked here.
		int totalBetValue = gameConfig.basic_score * tData.player_count;
		
		for (int i = 1; i < multipleBtn.Length; ++i) {
			int index = i-1;
			if (index >= gameConfig.upbanker_multi_list.Count) {
				continue;
			}
			int consume = totalBetValue * gameConfig.upbanker_multi_list[index];
			bool isEnable = pInfo.money > consume;

			// During the tutorial every bid button is enabled, whatever the money.
			if(GameInfo.Instance().isOnTutorial)
			{
				EnableBtn(multipleBtn[i], true);
			}
			else
			{
				EnableBtn(multipleBtn[i], isEnable);
			}
		}
	}

	/// <summary>
	/// Sets the alpha of the default, pressed and disabled colours together, so a disabled button
	/// looks faded at 0.4 whatever state it shows.
	/// </summary>
	void EnableBtn(UIButton btn, bool enable) {
		if (enable) {
			var btnColor = btn.defaultColor;
			btnColor.a = 1.0f;
			btn.defaultColor = btnColor;
			btnColor = btn.pressed;
			btnColor.a = 1.0f;
			btn.pressed = btnColor;
			btnColor = btn.disabledColor;
			btnColor.a = 1.0f;
			btn.disabledColor = btnColor;
			btn.isEnabled = true;
		} else {
			var btnColor = btn.defaultColor;
			btnColor.a = 0.4f;
			btn.defaultColor = btnColor;
			btnColor = btn.pressed;
			btnColor.a = 0.4f;
			btn.pressed = btnColor;
			btnColor = btn.disabledColor;
			btnColor.a = 0.4f;
			btn.disabledColor = btnColor;
			btn.isEnabled = false;
		}
	}

	void Update() {
		if (_timeLeft > 0) {
			_timeLeft -= Time.deltaTime;
			// The cast truncates, so 6.7 s shows as 6, and Max keeps the last frame from showing a
			// negative number.
			int showTime = Mathf.Max(0, (int)_timeLeft);
			_builder.Length = 0;
			if (_hasQZ) {
				_builder.AppendFormat(LauguageMgr.GetInstance().ShowText("00175_Builder"), showTime);
			} else {
				_builder.AppendFormat(LauguageMgr.GetInstance().ShowText("00176_Builder"), showTime);
			}
			tipsLab.text = _builder.ToString();
			// At zero the panel hides, except while in the tutorial.
			if(_timeLeft <= 0)
			{
				_timeLeft = 0;
				if(!TutorialSystem.GetInstance().IsTutorial)
				Hide ();
			}
		}

	}

	public void Hide() {
		gameObject.SetActive(false);
		_timeLeft = 0f;
	}

	/// <summary>
	/// One handler serves every button, which is found by matching the clicked GameObject. Index 0
	/// sends a bid of 0 and index i sends upbanker_multi_list[i-1]. After any click the multiplier
	/// row hides, while the countdown keeps running with the post-bid text.
	/// </summary>
	void ReqQiangZhuang(GameObject go) {

		if(GameInfo.Instance().isOnTutorial)
		{
			GameSound.Instance.PauseAll();
		}
		GameSound.Instance.Play("CommonConfirm");
		var model = DataReader.GetInstance().GetBJackModel();
		if (model != null) {
			PbBJRoomMsgPara.CBJGameConfig gameConfig = model.GetGameConfigData();
			if (gameConfig != null) {
				for (int i = 0; i < multipleBtn.Length; ++i) {
					if (go == multipleBtn[i].gameObject) {
						if (i == 0) {
							GameSvrLogic.Instance().ReqTOUserQiangZhuang(0);
						} else {
							int index = i-1;
							GameSvrLogic.Instance().ReqTOUserQiangZhuang(gameConfig.upbanker_multi_list[index]);
						}
						break;
					}
				}
			}
		}
		qzMultiRoot.SetActive(false);
		_hasQZ = true;
	}
	#endregion
}
