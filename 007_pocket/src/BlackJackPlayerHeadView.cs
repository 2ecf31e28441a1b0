/*
 * Drives one seat's player head on a blackjack table: name, head picture and money, the cards
 * dealt to that seat, point totals, banker and bet badges, result and win-money popups, and a
 * countdown ring. ShowPlayerHead binds a uid, clears the seat and calls RefreshPlayerInfo, which
 * switches on the controller's game state and runs a fixed chain of refresh methods that all read
 * the shared BJackModel. Cards arrive one at a time through DispatchPoker (LoadPoker, the
 * DealPoker animation, then the DelaySwingPoker coroutine), or all at once through RefreshPokers,
 * which rebuilds pokersList when it no longer matches the model. RefreshCoutDownFrame arms the
 * ring, and Update animates it each frame until the time runs out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using pocket.orange.com;
using strange.extensions.signal.impl;
using Object = UnityEngine.Object;

public class BlackJackPlayerHeadView : MonoBehaviour {
    public GameObject palyerInfoButton;
    public GameObject playerHeadObj;
    public BlackJackTableGoldMgr ChipMgr;
    public UITexture playerHeadTex;
    public UILabel playerNameLab;
    public UILabel playerMoneyLab;

    public GameObject banker;
    public GameObject bankerEffect;
    public UILabel bankerMulti;

    /// <summary>
    /// Card views in the order they were dealt. Index 0 is the first card, which ShowHiddenCard
    /// rewrites. The list count sets the next card's position and drives the depth order and
    /// centring maths.
    /// </summary>
    public List<BlackJackPokersView> pokersList = new List<BlackJackPokersView>();
    public GameObject pokersObj;

    public GameObject pokerNeedDont;
    public UILabel pokerNeedDontSp;
    public UISprite pokerNeedSprite;
    public UISprite pokerDontSprite;

    public GameObject pokersResultObj;
    public GameObject pokersResultBombObj;
    public GameObject pokersOpenBombSp;
    public GameObject pokersResultPointObj;

    public GameObject pokerNowPointObj;
    public UILabel pokerNowPointLab;

    public GameObject multiRewardRoot;
    public UISprite MultiRewardSprite;
    public GameObject FullPointEffect;
    public UILabel pokersResultPointLab;

    public GameObject winMoneyObj;
    public GameObject winMoneyLab;
    public GameObject winMoneyEffect;

    public GameObject CountDownEffect;
    public UISprite CountDownFrame;
    public UISprite CountDownMask;
    public GameObject CountDownStar;
    /// <summary>
    /// Countdown length and elapsed time in seconds. RefreshCoutDownFrame stores them, Update
    /// advances the elapsed value, and both go back to 0 when the ring runs out.
    /// </summary>
    public float _countDownTotalTime = 0;
    public float _countDownCurTime = 0;
    public Animator CountDownAnimation;

    public GameObject dealPoker;
    public GameObject dealPokerPos;

    public GameObject mask;
    /// <summary>
    /// Seat index. Seats 1 and 2 use the reversed card step and descending depths. Seat 0 alone
    /// plays the victory sound. The index is also part of the countdown timer names.
    /// </summary>
    public int playerIndex = 0;

    public GameObject QZObj;
    public GameObject QZObjBu;
    public GameObject QZObjQiang;
    public UILabel QZMultipleSp;

    public GameObject XZObj;
    public UILabel XZLab;

    public GameObject QZhuangRandomEffect;
    public System.Collections.ArrayList m_cons; //保存基类资源
    /// <summary>
    /// Uid shown by this head; 0 after ClosePlyaerHead. Many methods compare it with
    /// GameInfo.Instance().Uin to pick the local player's larger cards, spacing and point label.
    /// </summary>
    public uint _playerUin = 0;
    private uint _lplayer_listUin = 0;
    /// <summary>
    /// Guards InitEvnetListener so the click handler is added only once until RemoveEventListener
    /// clears the flag.
    /// </summary>
    private bool _InitEvent = false;
    private BJackModel _jackModel = null;
    private UIGrid _pokerGrid = null;
    /// <summary>
    /// Callback of the most recent DispatchPoker; DelaySwingPoker calls it with 1 once the card has
    /// flipped and the grid has been repositioned.
    /// </summary>
    private Action<int> _dispatchEnd = null;
    private DealPoker _curDealPoker = null;
    /// <summary>
    /// True from the start of a dispatch until DelaySwingPoker finishes; while it is set,
    /// RefreshPokers skips its comparison and leaves the cards alone.
    /// </summary>
    private bool _isDispatchPoker = false;

    public Signal<string> HandleSignal = new Signal<string>();

    /// <summary>
    /// Set in Awake from the model: gender 1 gives "male", any other value gives "famale".
    /// </summary>
    private string Gender = "famale";

    /// <summary>
    /// Caches the grid that lays out the cards and fetches the model. ShowPlayerHead fetches the
    /// model again if it is still null, so either entry point works.
    /// </summary>
    private void Awake()
    {
        _pokerGrid = pokersObj.GetComponent<UIGrid>();
        if (_jackModel == null) {
            _jackModel = DataReader.GetInstance().GetBJackModel();
        }

        Gender = _jackModel.GetGender() == 1 ? "male" : "famale";
    }
    /// <summary>
    /// Unity's Invoke looks the target up by its method name string, so renaming HideWinGlodEffect
    /// would silently stop this delayed hide.
    /// </summary>
    public void HideWinGoldLater() {
        Invoke("HideWinGlodEffect", 3f);
    }

    private void HideWinGlodEffect()
    {
        SetWinGlodShow(false);
    }

    /// <summary>
    /// Plays the open sound and broadcasts "Event_4030" with this seat's uid; whatever opens the
    /// info panel listens for that event.
    /// </summary>
    private void OnClickPlayerInfo()
    {
        Log.D(ELogTag.BlackJack, "_playerUin: " + _playerUin);
        GameSound.Instance.Play("21_Game_PlayerInfo_Open", 1, false, SoundType.Type_Sound, false,false);
        Messenger<uint>.Broadcast("Event_4030", _playerUin);
    }

    private void InitEvnetListener() {
        if (!_InitEvent) {
            EventDelegate.Add(palyerInfoButton.GetComponent<UIButton>().onClick, OnClickPlayerInfo);
            _InitEvent = true;
        }
    }

    /// <summary>
    /// Only acts after InitEvnetListener has run. It clears the flag, unregisters the seat's named
    /// countdown timer and cancels a pending HidPlayerWinMoney invoke.
    /// </summary>
    private void RemoveEventListener() {
        if (_InitEvent) {
            _InitEvent = false;

            string name = string.Format("Luck25_User_CountDownTime_{0}", playerIndex);
            GameTimer.GetInstance().UnRegister(name);

            if (IsInvoking("HidPlayerWinMoney"))
            {
                CancelInvoke("HidPlayerWinMoney");
            }
        }
    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    /// <summary>
    /// Reset runs before the new uid is stored, so the previous occupant's cards, chips and badges
    /// are cleared first. cellWidth is set before RefreshPlayerInfo so that any grid repositioning
    /// triggered by the refresh uses this seat's spacing. The local player's step wins over the
    /// seat-based choice.
    /// </summary>
    public void ShowPlayerHead(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        if (_jackModel == null) {
            _jackModel = DataReader.GetInstance().GetBJackModel();
        }
        InitEvnetListener();

        Reset();
        _playerUin = (uint)playerInfo.uid;       

        gameObject.SetActive(true);

        if (_playerUin == GameInfo.Instance().Uin) {
            _pokerGrid.cellWidth = BJackDefine.PokersMyStep;
        }
        else if(playerIndex == 1 || playerIndex == 2) {
            _pokerGrid.cellWidth = BJackDefine.PokersStepRevert;
        }
        else {
            _pokerGrid.cellWidth = BJackDefine.PokersStep;
        }

        RefreshPlayerInfo();
    }

    /// <summary>
    /// For the local player this returns without changes. For other players it swaps the first
    /// card's data and flips it face up with a 0.5 second swing. A CardIndex of 0 is left
    /// unflipped, matching RefreshPokers, which shows index-0 cards on their back.
    /// </summary>
    public void ShowHiddenCard(BlackJackCardBase poker)
    {
        Log.I(ELogTag.BlackJack, string.Format("BlackJackPlayerHeadView ShowHiddenCard Enter! poker.CardIndex = {0},uin = {1}", poker.CardIndex, _playerUin));

        if (_playerUin == GameInfo.Instance().Uin)
        {
            Log.I(ELogTag.BlackJack, string.Format("BlackJackPlayerHeadView ShowHiddenCard _playerUin == myUin"));
            return;
        }

        if (pokersList == null || pokersList.Count == 0)
        {
            Log.I(ELogTag.BlackJack, string.Format("BlackJackPlayerHeadView ShowHiddenCard pokersList == null || pokersList.Count == 0"));
            return;
        }

        pokersList[0].cardData = poker;
        pokersList[0].RefreshCard();
        Debug.Log(string.Format("BlackJackPlayerHeadView ShowHiddenCard Enter! poker.CardIndex = {0},uin = {1}", poker.CardIndex, _playerUin));
        if (poker.CardIndex != 0)
        {
            pokersList[0].SwingPoke(POKER_STATE.POKER_FRONT,true,0.5f);
            Log.I(ELogTag.BlackJack, string.Format("BlackJackPlayerHeadView ShowHiddenCard execute!!"));
        }
    }

    /// <summary>
    /// Counts every ace as 11, cards numbered 10 and above as 10, and others at face value, then
    /// takes 10 off once per ace while the total is above 21. Example: ace, ace, 9 gives 31, then
    /// one ace drops to 21 and the loop stops. Ace plus king stays 21. An empty list gives 0. It
    /// reads the local card views, not the model.
    /// </summary>
    public int GetTotalPoint() {
        int total = 0;
        int ace = 0;
        for (int i = 0; i < pokersList.Count; i++) {
            if ((int)(pokersList[i].cardData.CardNum) == 1) {
                ace++;
                total += 11;
            }
            else if ((int)pokersList[i].cardData.CardNum >= 10) {
                total += 10;
            }
            else {
                total += (int)pokersList[i].cardData.CardNum;
            }
        }

        for (int i = 0; i < ace; i++) {
            if (total <= 21) {
                break;
            }

            total = total - 10;
        }

        return total;
    }

    /// <summary>
    /// Returns early for other players whose bust sign is already up, so their final total is not
    /// shown over it. Otherwise it uses the model total: above 21 shows the bust result and hides
    /// the bust sign, 0 or less hides every result part, and any other value shows the number,
    /// hides the running point and plays the point sound.
    /// </summary>
    public void ShowTotalPoint(bool isWin, UIFont numFont) {
        if (pokersOpenBombSp.activeSelf && _playerUin != GameInfo.Instance().Uin) {
            Log.I(ELogTag.BlackJack, "BlackJackPlayerHeadView ShowTotalPont openPoint>21 ");
            return;
        }

        int total = _jackModel.GetTotalPointByUin(_playerUin);
        Log.D(ELogTag.BlackJack, "ShowTotalPoint BJackController.GetInstance().GameState：{0}  total:{1}", PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_TALLY, total);
        if (total > 21) {
            pokersResultObj.SetActive(true);
            pokersResultBombObj.SetActive(true);
            pokersResultPointObj.SetActive(false);
            ShowBombPointSign(false);
        }
        else if(total <= 0) {
            pokersResultObj.SetActive(false);
            pokersResultBombObj.SetActive(false);
            pokersResultPointObj.SetActive(false);
        }
        else {
            pokersResultPointLab.text = total.ToString();
            pokersResultObj.SetActive(true);

            pokersResultBombObj.SetActive(false);
            pokersResultPointObj.SetActive(true);
            pokerNowPointObj.SetActive(false);
            GameSound.Instance.Play("ShowPoint", 1, false, SoundType.Type_Sound, false, false);
        }
    }

	/// <summary>
	/// Holds the amount for StartShowCoinChange, because Invoke by name cannot pass arguments; a
	/// second call before the delay ends replaces the amount.
	/// </summary>
	private int tempNum = 0;
    /// <summary>
    /// Shows the money change after time seconds; a time of 0 runs it on the next Invoke check
    /// rather than at once.
    /// </summary>
    public void ShowCoinChange(int num,float time = 0) {
		try {
			tempNum = num;
			Invoke("StartShowCoinChange",time);

		} catch (Exception e){
			Log.D(ELogTag.BlackJack, "exception:" + e.Message.ToString ());
		}
    }

	/// <summary>
	/// A positive amount gets "+", the add-coin font and the win effect and animation. A negative
	/// one gets "-" and the reduce-coin font. Zero hides the popup and returns. The magnitude is
	/// formatted separately, so -1500 becomes "-" plus PlayerMoneyToString(1500). The popup hides
	/// itself after 2 seconds.
	/// </summary>
	private void StartShowCoinChange()
	{
		try {
			winMoneyEffect.SetActive (false);

			winMoneyObj.SetActive (true);
			UILabel label = winMoneyLab.GetComponent<UILabel> ();
			string str = string.Empty;
			if (tempNum > 0) {
				str = "+";

				label.bitmapFont = BJackController.GetInstance().GameMainView.AddCoinFont;
				winMoneyEffect.SetActive(true);

				winMoneyLab.GetComponent<Animator>().Play("WinMoneyLab");
			}
			else if (tempNum < 0) {
				str = "-";

				label.bitmapFont = BJackController.GetInstance().GameMainView.ReduceCoinFont;
				winMoneyEffect.SetActive (false);
			} else {
				winMoneyObj.SetActive (false);
				return;
			}

			if (tempNum < 0) {
				str = str + PlayerDataUtil.PlayerMoneyToString (-tempNum);
			} else {
				str = str + PlayerDataUtil.PlayerMoneyToString (tempNum);
			}

			label.text = str;
			float time = 2;
			Invoke ("HideCoinChange", time);
		} catch (Exception e){
			Log.D(ELogTag.BlackJack, "exception:" + e.Message.ToString ());
		}
	}

    public void HideCoinChange() {
        winMoneyObj.SetActive(false);
    }

    /// <summary>
    /// Stops only the card whose DealPoker was stored last by DealOnePoker.
    /// </summary>
    public void StopDispatchPoker() {
        if (_curDealPoker) {
            _curDealPoker.Stop();
        }
    }

    /// <summary>
    /// The card is loaded, added to pokersList and dealt while _isDispatchPoker is set. SortDepth
    /// runs before the coroutine starts so the new card layers correctly while it flies in. If
    /// loading fails, nothing is added, no sound plays and the callback is never called.
    /// </summary>
    public void DispatchPoker(BlackJackCardBase poker, Action<int> dispatchEnd = null) {
        BlackJackPokersView pokerView = LoadPoker(poker);
        Log.D(ELogTag.BlackJack, "正常发牌 uid: {0}  牌值：{1}  Index:{2} Type:{3}", _playerUin, poker.CardNum, poker.CardIndex, poker.CardShape);
        if (pokerView == null) {
            Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView DispatchPoker pokerView == null");
            return;
        }
        GameSound.Instance.Play("21_Deal", 1, false, SoundType.Type_Sound, false, false);

        _isDispatchPoker = true;
        pokerView.gameObject.SetActive(true);
        if (_playerUin == GameInfo.Instance().Uin) {
            pokerView.gameObject.transform.localScale = BJackDefine.BigPokerScaleVec;
            DealOnePoker(pokerView, BJackDefine.BigPokerScaleVec);
        }
        else {
            pokerView.gameObject.transform.localScale = BJackDefine.MiniPokerScaleVec;
            DealOnePoker(pokerView, BJackDefine.MiniPokerScaleVec);
        }

        _dispatchEnd = dispatchEnd;

        SortDepth();
        StartCoroutine(DelaySwingPoker(pokerView));
    }

    /// <summary>
    /// After 0.1 seconds the card flips face up, unless its CardIndex is 0. After another 0.2
    /// seconds the running point is refreshed, the grid is repositioned and the flag is cleared,
    /// and only then is the stored callback run. The null test uses Unity's overloaded equality, so
    /// it also catches a view destroyed during the wait, for example by RefreshPokers or
    /// ResetPokers.
    /// </summary>
    IEnumerator DelaySwingPoker(BlackJackPokersView pokerView) {
        yield return new WaitForSeconds(0.1f);

        if(pokerView == null) {
            yield break;
        }

        if (pokerView.cardData.CardIndex != 0)
        {
            pokerView.SwingPoke(POKER_STATE.POKER_FRONT);
        }

        yield return new WaitForSeconds(0.2f);

        RefreshNowPoint();
        _pokerGrid.Reposition();
        _isDispatchPoker = false;

        if (_dispatchEnd != null) {
            _dispatchEnd(1);
        }
    }

    /// <summary>
    /// Runs only when the controller has a main view. Otherwise the card stays at the position
    /// LoadPoker gave it, and _curDealPoker keeps its previous value.
    /// </summary>
    public void DealOnePoker(BlackJackPokersView pokersView, Vector3 scale) {
        BlackJackGameMainView mainView = BJackController.GetInstance().GameMainView;
        if (mainView != null) {
            _curDealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
            _curDealPoker.DealOnePoker(pokersView.transform, false, scale);
        }
    }

    /// <summary>
    /// Called before the new view is added to the list, so the count equals the new card's index.
    /// For example, with two cards already shown the third lands at x = 2 * step. The local
    /// player's step overrides the seat choice.
    /// </summary>
    private Vector3 GetNextPokerLocalPos() {
        int offset = BJackDefine.PokersStep;
        if (playerIndex == 1 || playerIndex == 2) {
            offset = BJackDefine.PokersStepRevert;
        }

        if (_playerUin == GameInfo.Instance().Uin) {
            offset = BJackDefine.PokersMyStep;
        }
        return new Vector3(pokersList.Count * offset, 0, 0);
    }

    /// <summary>
    /// Returns null when the prefab asset or its value is missing. Otherwise it parents a new card
    /// under pokersObj, places and scales it, and keeps it inactive. The card is added to
    /// pokersList before RefreshCard, and callers must activate it.
    /// </summary>
    public BlackJackPokersView LoadPoker(BlackJackCardBase poker) {
        Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackGamePokers", eAssetType.UIPrefab);

        if (asset == null || asset.Value == null) {
            return null;
        }

        GameObject pokerObj = asset.Instantiate() as GameObject;
        pokerObj.transform.parent = pokersObj.transform;
        pokerObj.transform.localPosition =  GetNextPokerLocalPos();
        if (_playerUin == GameInfo.Instance().Uin) {
            pokerObj.transform.localScale = BJackDefine.BigPokerScaleVec;
        }
        else {
            pokerObj.transform.localScale = BJackDefine.MiniPokerScaleVec;
        }

        pokerObj.SetActive(false);
        BlackJackPokersView pokerView = pokerObj.GetComponent<BlackJackPokersView>();
        pokerView.cardData = poker;
        pokersList.Add(pokerView);
        pokerView.RefreshCard();
        return pokerView;
    }

    /// <summary>
    /// Seats 1 and 2 get depths counting down from 29 in steps of 4 (29, 25, 21 for three cards),
    /// so the earlier cards draw on top. Other seats count up from 6 (6, 10, 14), so the later
    /// cards draw on top.
    /// </summary>
    public void SortDepth() {
        if (playerIndex == 1 || playerIndex == 2) {
            int tmpDepth = 29;
            for (int i = 0; i < pokersList.Count; i++) {
                pokersList[i].SetDepth(tmpDepth, true);
                tmpDepth -= 4;
            }
        }
        else {
            int tmpDepth = 6;
            for (int i = 0; i < pokersList.Count; i++) {
                pokersList[i].SetDepth(tmpDepth, false);
                tmpDepth += 4;
            }
        }
    }

    /// <summary>
    /// Marks the hand dirty when the card count differs from the model or when any CardIndex
    /// differs from the converted card_char_array entry. A rebuild destroys every view and
    /// recreates the hand from the model without animation.
    /// </summary>
    public void RefreshPokers() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null) {
            return;
        }

        bool dirty = false;
        if (!_isDispatchPoker) {
            if (playerInfo.card_count != pokersList.Count) {
                dirty = true;
            }
            else {
                for (int i = 0; i < pokersList.Count; i++) {
                    Log.D(ELogTag.Tutorial, "新手教程：RefreshPokers------ PlayerUin:{0} pokersList[{3}].cardData.CardIndex:{1}   tranformCardIndex:{2} card_char_array[i]:{4}", _playerUin, pokersList[i].cardData.CardIndex, BlackJackCardBase.tranformCardIndex(playerInfo.card_char_array[i]), i, playerInfo.card_char_array[i]);
                    if (pokersList[i].cardData.CardIndex != BlackJackCardBase.tranformCardIndex(playerInfo.card_char_array[i])) {
                        dirty = true;
                        break;
                    }
                }
            }
        }

        // Clearing the flag here means a refresh made during an animation skips the check only
        // that once.
        _isDispatchPoker = false;
        if (!dirty) {
            return;
        }

        for (int i = 0; i < pokersList.Count; i++) {
            if (pokersList[i] != null) {
                Destroy(pokersList[i].gameObject);
            }
        }
        pokersList.Clear();

        // Each card faces up or down according to its CardIndex. If one load fails the method
        // returns at once, leaving a partial hand with no depth sort.
        for (int i = 0; i < playerInfo.card_count; i++)
        {
            BlackJackCardBase cardPoker = new BlackJackCardBase((int)playerInfo.card_char_array[i]);
            Log.D(ELogTag.BlackJack, "刷新扑克牌 _playerUin: {0}  值:{1}  牌:{2}", _playerUin, playerInfo.card_char_array[i], cardPoker.CardNum);
            BlackJackPokersView pokerView = LoadPoker(cardPoker);
            if (pokerView == null) {
                Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView RefreshPoker pokerView==null!!");
                return;
            }
            if (cardPoker.CardIndex != 0)
            {
                pokerView.SwingPoke(POKER_STATE.POKER_FRONT, false);
            }
            else
            {
                pokerView.SwingPoke(POKER_STATE.POKER_BACK, false);
            }
            pokerView.gameObject.SetActive(true);
        }

        SortDepth();
        // The grid is repositioned only when there are two or more cards; a single card keeps the
        // position LoadPoker gave it.
        if (playerInfo.card_count > 1) {
            _pokerGrid.repositionNow = true;
        }
    }

    public void ResetPokers() {
        for (int i = 0; i < pokersList.Count; i++) {
            if (pokersList[i] != null) {
                Destroy(pokersList[i].gameObject);
            }
        }

        pokersList.Clear();
    }

    /// <summary>
    /// Returns the head to an empty state: badges, chips, countdown, results, reward marks, the
    /// head status and every card view.
    /// </summary>
    public void Reset() {
        QZObj.SetActive(false);

        XZObj.SetActive(false);
        QZhuangRandomEffect.SetActive(false);
        ChipMgr.ClearChips();
        CountDownEffect.SetActive(false);

        pokersResultPointObj.SetActive(false);
        pokersResultBombObj.SetActive(false);
        pokerNowPointObj.SetActive(false);

        if (multiRewardRoot)
        {
            multiRewardRoot.SetActive(false);
        }

        if (FullPointEffect)
        {
            FullPointEffect.SetActive(false);
        }

        ResetPlayerHeadStatus();
        ResetPokers();
        ResetReqCardCountDown();
    }

    /// <summary>
    /// QZObj stays visible only while the game state is BJ_GAME_UNBAKING, for a seated non-banker
    /// with is_upbanker set and a multiple of 0 or more. A multiple of 0 shows QZObjBu; any
    /// positive multiple shows QZObjQiang with the number.
    /// </summary>
    public void RefreshQZMultiple() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        PbBJRoomMsgPara.BJ_GAME_STATE bjState = BJackController.GetInstance().GameState;
        if(playerInfo == null || playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK || bjState < PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_UNBAKING)
        {
            QZObj.SetActive(false);
            return;
        }

        if(_jackModel.IsBanker(_playerUin))
        {
            QZObj.SetActive(false);
            return;
        }

        int multiple = playerInfo.multi_upbanker;

        if(multiple < 0 || bjState  != PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_UNBAKING || playerInfo.is_upbanker == false)
        {
            QZObj.SetActive(false);
            return;
        }

        QZObj.SetActive(true);
        QZObjBu.SetActive(multiple == 0);
        QZObjQiang.SetActive(!(multiple == 0));
        QZMultipleSp.text = multiple.ToString();
    }

    /// <summary>
    /// Schedules CloseQZhuangEffect by name 2 seconds from now.
    /// </summary>
    public void PlayQZhuangEffect()
    {
        Invoke("CloseQZhuangEffect", 2.0f);
    }

    private void CloseQZhuangEffect()
    {
        
    }

    /// <summary>
    /// Shows the bet multiple for non-bankers only; for the banker, XZObj keeps whatever state it
    /// already had.
    /// </summary>
    public void RefreshXZMultiple_Bank()
    {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if(playerInfo == null)
        {
            XZObj.SetActive(false);
            return;
        }

        if(!_jackModel.IsBanker(_playerUin))
        {
            XZObj.SetActive(true);
            XZLab.text = playerInfo.multi_bet.ToString() + LauguageMgr.GetInstance().ShowText("00076_XZLab");
        }
    }

    /// <summary>
    /// When the local player is only watching and this non-banker bet 5 or more, the method only
    /// logs and leaves XZObj as it is. Otherwise it hides the badge for the banker, for watchers
    /// and before the bet state. In every other case it shows the label and creates chips, then
    /// hides the badge again if the bet is 0, although the chips have already been created.
    /// </summary>
    public void RefreshXZMultiple() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if(playerInfo ==null ) {
            XZObj.SetActive(false);
            return;
        }

        if(_jackModel.GetPlayerByUin(GameInfo.Instance().Uin).status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK && playerInfo.multi_bet >= 5 && !_jackModel.IsBanker(_playerUin)){
            Log.D(ELogTag.BlackJack, "开始执行Debug桌子上显示原玩家下注的次数");
        } else {
            if (_jackModel.IsBanker (_playerUin) || playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK || BJackController.GetInstance ().GameState < PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_BET) {
                XZObj.SetActive (false);
            } else {
                XZObj.SetActive (true);
                XZLab.text = playerInfo.multi_bet.ToString () + LauguageMgr.GetInstance().ShowText("00076_XZLab");
                ChipMgr.CreateChips (_jackModel.RoomCfg.TaxGold,_jackModel.GetTableData().banker_multi,playerInfo.multi_bet);
                if (playerInfo.multi_bet == 0) {
                    XZObj.SetActive (false);
                }
            }
        }
    }

    /// <summary>
    /// Hidden first, then shown only for the banker once the state is past BJ_GAME_UNBAKING. A
    /// banker multiple of 0 or above 4 is logged and shown as 1.
    /// </summary>
    public void RefreshBanker() {
        banker.SetActive(false);

        if (_jackModel.IsBanker(_playerUin)) {
            PbBJRoomMsgPara.BJ_GAME_STATE state = BJackController.GetInstance().GameState;
            if (state > PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_UNBAKING) {
                int multiple = (int)_jackModel.GetTableData().banker_multi;
                if (multiple == 0 || multiple > 4)
                {
                    Log.E(ELogTag.BlackJack, "RefreshBanker bBankerMulti error {0}",multiple);

                    multiple = 1;
                }

                bankerMulti.text = multiple.ToString() + LauguageMgr.GetInstance().ShowText("00076_XZLab");
                banker.SetActive(true);
                QZhuangRandomEffect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only shown during BJ_GAME_DRAW for a player holding more than one card. The pending hide is
    /// cancelled first so that an earlier "need" timer cannot hide a newer state. "Need" hides
    /// itself after 2 seconds. "Don't need" stays shown, and RefreshCoutDownFrame(0) then turns the
    /// ring off: unless the stored times are already within 0.3 of zero, it deactivates the effect
    /// and returns on is_not_need_card.
    /// </summary>
    public void RefreshNeedDontCard() {
        if (BJackController.GetInstance().GameState != PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_DRAW) {
            pokerNeedDont.SetActive(false);
            return;
        }

        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);

        if(playerInfo != null && playerInfo.card_count > 1)
        {
            pokerNeedDont.SetActive(true);
            CancelInvoke("HideNeedDontCard");

            if (playerInfo.is_not_need_card == true)
            {
                pokerNeedDontSp.text = LauguageMgr.GetInstance().ShowText("00332_DontNeedCard");
                pokerNeedSprite.gameObject.SetActive(false);
                pokerDontSprite.gameObject.SetActive(true);

                RefreshCoutDownFrame(0);
            }
            else
            {
                pokerNeedDontSp.text = LauguageMgr.GetInstance().ShowText("00330_NeedCard");
                pokerNeedSprite.gameObject.SetActive(true);
                pokerDontSprite.gameObject.SetActive(false);
                Invoke("HideNeedDontCard", 2.0f);
            }                

        }
        else
        {
            pokerNeedDont.SetActive(false);
        }
    }

    public void HideNeedDontCard() {
        pokerNeedDont.SetActive(false);
    }

    /// <summary>
    /// Masks the head when the player is only watching; it does nothing when the model has no entry
    /// for the uid.
    /// </summary>
    public void RefreshMask() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo != null) {
            mask.SetActive(playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK);
        }
    }

    /// <summary>
    /// Puts x halfway between the first and last card cells and converts it to world space.
    /// Example: 3 cards with a cellWidth of 40 gives 60 - 20 = 40, the middle of cells at 0, 40 and
    /// 80. Returns false only when the grid or the list is null.
    /// </summary>
    bool CalcPokerCenterPos(ref Vector3 pos) {
        if (_pokerGrid == null || pokersList == null) {
            return false;
        }

        Vector3 localPos = Vector3.zero;
        float width = pokersList.Count * _pokerGrid.cellWidth / 2 - _pokerGrid.cellWidth / 2;
        localPos.x = width;
        pos = _pokerGrid.transform.TransformPoint(localPos);
        return true;
    }


    /// <summary>
    /// Two model totals are read: the full one, and one whose second argument is true for other
    /// players and false for the local player. When TableStatus is not 6 and the second total is
    /// above 21, the bust sign replaces the point label. For the local player, 21 shows the x3 mark
    /// (plus the effect and sound unless TableStatus is 6, closed after 2 seconds) and 20 shows x2.
    /// Other players never keep the label.
    /// </summary>
    public void RefreshNowPoint() {
        int total = _jackModel.GetTotalPointByUin(_playerUin);
        bool liang = true;
        if (_playerUin == GameInfo.Instance().Uin) {
            liang = false;
        }


        int totalWithoutHiddenCard = _jackModel.GetTotalPointByUin(_playerUin,liang);

        if (_jackModel.TableStatus != 6 && totalWithoutHiddenCard > 21)
        {
                ShowBombPointSign(true);
                pokerNowPointObj.SetActive(false);
            return;
        }

        if(total <= 0) {
            pokerNowPointObj.SetActive(false);
        }
        else {
            pokerNowPointObj.SetActive(true);
            if (_playerUin == GameInfo.Instance().Uin)
            {
                multiRewardRoot.SetActive(false);
                pokerNowPointLab.text = LauguageMgr.GetInstance().ShowText("00075_PokerNowPointLab") + total;
                if (total == 21)
                {
                    multiRewardRoot.SetActive(true);
                    MultiRewardSprite.spriteName = "x_x3";
                    if (_jackModel.TableStatus != 6)
                    {
                        FullPointEffect.SetActive(true);

                        GameSound.Instance.Play("21Point", 1, false, SoundType.Type_Sound, true, false);
                    }
                    Invoke("Close21Effect", 2);
                }
                else if (total == 20)
                {
                    multiRewardRoot.SetActive(true);
                    MultiRewardSprite.spriteName = "x_x2";
                }
                pokerNowPointObj.GetComponent<UIGrid>().repositionNow = true;
            }
            else {
                pokerNowPointObj.SetActive(false);
            }
        }

        // With TableStatus 6, the label is hidden once the total computed with false is above 21.
        if (_jackModel.TableStatus == 6)
        {
            int total2 = _jackModel.GetTotalPointByUin(_playerUin, false);

            if (total2 > 21)
            {
                pokerNowPointObj.SetActive(false);
            }
        }
    }

    void Close21Effect()
    {
        if (FullPointEffect)
        {
            FullPointEffect.SetActive(false);
        }
    }
    /// <summary>
    /// The result panel is shown only in BJ_GAME_TALLY for a seated player; otherwise both the
    /// result panel and the win-money popup are hidden.
    /// </summary>
    public void RefreshResult() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null) {
            return;
        }

        Log.D(ELogTag.BlackJack, "RefreshResult BJackController.GetInstance().GameState = " + BJackController.GetInstance().GameState + " playerInfo.status :" + playerInfo.status);
        if (playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK ||
            BJackController.GetInstance().GameState != PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_TALLY) {
            pokersResultObj.SetActive(false);
            winMoneyObj.SetActive(false);
        }
        else {
            pokersResultObj.SetActive(true);

                pokersResultObj.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the uid, destroys the card views and deactivates the head. StopAllCoroutines ends any
    /// pending DelaySwingPoker, so its dispatch callback will not run afterwards.
    /// </summary>
    public void ClosePlyaerHead() {
        _playerUin = 0;
        for (int i = 0; i < pokersList.Count; i++) {
            if (null != pokersList[i] && null != pokersList[i].gameObject) {
                Destroy(pokersList[i].gameObject);
            }
        }

        pokersList.Clear();
        gameObject.SetActive(false);

        RemoveEventListener();

        StopAllCoroutines();
    }

    /// <summary>
    /// Only rebinds the uid; nothing is redrawn until a refresh method runs.
    /// </summary>
    public void SyncPlayerInfo(PbBJRoomMsgPara.CBJPlayerInfo playerInfo)
    {
        _playerUin = (uint)playerInfo.uid;
    }

    /// <summary>
    /// Masks the head for watchers and unmasks it otherwise; it does nothing when the model has no
    /// entry for the uid.
    /// </summary>
    public void RefreshHeadMask()
    {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);

        if(playerInfo == null)
        {
            return;
        }

        if(playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK)
        {
            SetPlayerHeadMask(true, false);
        }
        else
        {
            SetPlayerHeadMask(false, false);
        }
    }

    /// <summary>
    /// Uses only the GameInfo player cache; when the uid is not cached, the name and picture stay
    /// as they were.
    /// </summary>
    public void RefreshHeadAndName(bool force = false) {
        Log.D(ELogTag.BlackJack, "初始化名字和头像");
        if (GameInfo.Instance().palyerID2Info != null && GameInfo.Instance().palyerID2Info.ContainsKey(_playerUin)) {
            PlayerInfo playerInfo = GameInfo.Instance().palyerID2Info[_playerUin];
            OnRefreshPlayerInfo(playerInfo);
        }
    }

    /// <summary>
    /// Only the listed states run a state refresh; any other state still updates the name, picture
    /// and money below. CARD and DRAW share one path.
    /// </summary>
    public void RefreshPlayerInfo() {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);
        if (playerInfo == null) {
            return;
        }

        switch (BJackController.GetInstance().GameState) {
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_WAIT:
                RefreshWaitState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_PRE:
                RefreshStartCountDownState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_UNBAKING:
                RefreshQiangZhuangState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_BET:
                RefreshXiaZhuState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_CARD:
                RefreshGiveCardState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_DRAW:
                RefreshGiveCardState(playerInfo);
                break;
            case PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_TALLY:
                RefreshSettleState(playerInfo);
                break;
        }

        RefreshHeadAndName();
        RefreshPlayerMoney(playerInfo.money);
    }

    /// <summary>
    /// Masks watchers only; a seated player is never unmasked here, since Reset already cleared the
    /// mask.
    /// </summary>
    void RefreshWaitState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        switch (playerInfo.status) {
            case PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK:
                SetPlayerHeadMask(true, false);
                break;
        }
    }

    void RefreshStartCountDownState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        RefreshWaitState(playerInfo);
    }

    /// <summary>
    /// A watcher is masked and the method returns, so no badges, cards or points are drawn for
    /// them. Banker and bet badges come before the cards, and the running point comes after them.
    /// </summary>
    void RefreshQiangZhuangState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        switch (playerInfo.status) {
            case PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK:
                SetPlayerHeadMask(true, false);
                return;
        }

        RefreshQZMultiple();
        RefreshBanker();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
    }

    /// <summary>
    /// Runs the same chain as the grab-banker state, then adds the bet badge and the
    /// need/don't-need sign.
    /// </summary>
    void RefreshXiaZhuState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        switch (playerInfo.status) {
            case PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK:
                SetPlayerHeadMask(true, false);
                return;
        }
        Log.D(ELogTag.Tutorial, "新手引导：RefreshXiaZhuState");
        RefreshQZMultiple();
        RefreshBanker();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
        RefreshXZMultiple();

        RefreshNeedDontCard();
    }

    void RefreshGiveCardState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        RefreshXiaZhuState(playerInfo);

    }

    /// <summary>
    /// Runs the full bet-state chain, then adds the result panel for the tally.
    /// </summary>
    void RefreshSettleState(PbBJRoomMsgPara.CBJPlayerInfo playerInfo) {
        switch (playerInfo.status) {
            case PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK:
                SetPlayerHeadMask(true, false);
                return;
        }

        Log.D(ELogTag.Tutorial, "新手教程：RefreshSettleState");
        RefreshQZMultiple();
        RefreshBanker();
        RefreshPokers();
        RefreshNowPoint();
        RefreshFirstBetSign();
        RefreshXZMultiple();
        RefreshNeedDontCard();
        RefreshResult();
    }

    /// <summary>
    /// The default head for the player's sex is set before the cached image load starts, so a
    /// placeholder is visible while loading, and the callback puts it back if the load fails. An
    /// empty name or "-" is shown as "-".
    /// </summary>
    void OnRefreshPlayerInfo(PlayerInfo getPlayer) {
        if (TutorialSystem.GetInstance().IsTutorial) {
            OnRefreshTutorialPlayerInfo(getPlayer);
        }
        else {
            if (getPlayer != null) {
                string nick = PlayerDataUtil.GetPlayerName(getPlayer.NickName, true);
                string headPath = PlayerDataUtil.GetHeadUrl(getPlayer.micon);
                if (string.IsNullOrEmpty(nick) || nick == "-") {
                    playerNameLab.text = "-";
                }
                else {
                    playerNameLab.text = nick;
                }
                playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headPath), headPath, playerHeadTex, (bool succ) => {
                    if (!succ) {
                        playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                    }
                });
            }
        }
    }

    /// <summary>
    /// In the tutorial, the local player shows real data. Any other uid shows robot data for the
    /// current game index, or for key 1 when that index has no entry. Uid Uin + 1 gets the first
    /// robot, and every other uid gets the second.
    /// </summary>
    void OnRefreshTutorialPlayerInfo(PlayerInfo getPlayer) {

        if (getPlayer.UserID == GameInfo.Instance().Uin) {

            if (getPlayer != null) {
                string nick = PlayerDataUtil.GetPlayerName(getPlayer.NickName, true);
                string headPath = PlayerDataUtil.GetHeadUrl(getPlayer.micon);
                if (string.IsNullOrEmpty(nick) || nick == "-") {
                    playerNameLab.text = "-";
                }
                else {
                    playerNameLab.text = nick;
                }
                playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headPath), headPath, playerHeadTex, (bool succ) => {
                    if (!succ) {
                        playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                    }
                });
            }
        }
    
        else {
            int roomLevel = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData[] curRobotMap = null;

            if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(roomLevel)) {
                curRobotMap = TutorialSystem.GetInstance().robotDataMap[roomLevel];
            }
            else {
                curRobotMap = TutorialSystem.GetInstance().robotDataMap[1];
            }
            if (getPlayer.UserID == GameInfo.Instance().Uin + 1) {
                playerNameLab.text = curRobotMap[0].Nick;
                IconUtil.SetTexture(playerHeadTex, curRobotMap[0].HeadImage,false);
            }
            else {
                playerNameLab.text = curRobotMap[1].Nick;
                IconUtil.SetTexture(playerHeadTex, curRobotMap[1].HeadImage,false);
            }
        }
    }

    /// <summary>
    /// Showing the sign sets the multiple text, with 0 or above 4 shown as 1, and schedules the
    /// grab-banker close.
    /// </summary>
    public void SetBankerSignShow(bool bShow)
    {
        banker.SetActive(bShow);
        if(bShow)
        {
            int multiple = (int)_jackModel.GetTableData().banker_multi;
            if(multiple == 0 || multiple > 4)
            {
                Log.E(ELogTag.BlackJack, "RefreshBanker bBankerMulti error {0}", multiple);

                multiple = 1;
            }

            bankerMulti.text = multiple.ToString() + LauguageMgr.GetInstance().ShowText("00076_XZLab");
            PlayQZhuangEffect();
        }
    }

    /// <summary>
    /// True masks the head and plays the bust sound. False only hides the sign and leaves any mask
    /// in place.
    /// </summary>
    public void ShowBombPointSign(bool bBomb)
    {
        pokersOpenBombSp.SetActive(bBomb);
        if(bBomb)
        {
            SetPlayerHeadMask(true, true);
            GameSound.Instance.Play("Luck25BombPoint", 1, false, SoundType.Type_Sound, false, false);
        }
    }

    /// <summary>
    /// Only plays the victory sound, and only for seat 0.
    /// </summary>
    public void SetWinSigShow(bool bShow)
    {
        if(bShow && playerIndex == 0)
        {
            GameSound.Instance.Play("Luck25Victory", 1, false, SoundType.Type_Sound, false, false);
        }
    }

    public void SetWinGlodShow(bool bShow)
    {
        
    }

    public void SetFirstBetShow(bool bShow)
    {
        
    }

    /// <summary>
    /// From BJ_GAME_DRAW onward, marks the seat whose seat_id equals the table's
    /// first_need_card_seat; the mark is turned off first on every call.
    /// </summary>
    public void RefreshFirstBetSign()
    {
        SetFirstBetShow(false);

        PbBJRoomMsgPara.CBJTableData tableData = _jackModel.GetTableData();
        PbBJRoomMsgPara.CBJPlayerInfo Uiplayer = _jackModel.GetPlayerByUin(_playerUin);

        if(tableData == null || Uiplayer == null)
        {
            return;
        }

        PbBJRoomMsgPara.BJ_GAME_STATE gameState = BJackController.GetInstance().GameState;

        if(gameState >= PbBJRoomMsgPara.BJ_GAME_STATE.BJ_GAME_DRAW)
        {
            if (tableData.first_need_card_seat == Uiplayer.seat_id)
            {
                SetFirstBetShow(true);
            }
        }
    }

    public void RefreshPlayerMoney(long money)
    {
        string str = PlayerDataUtil.MoneyToString(money, 4);
        playerMoneyLab.text = str;
    }
    
    /// <summary>
    /// The timer name depends on playerIndex, so each seat unregisters only its own countdown
    /// timer.
    /// </summary>
    public void ResetReqCardCountDown()
    {
        string name = string.Format("BJack_User_CountDownTime_{0}", playerIndex);
        GameTimer.GetInstance().UnRegister(name);
        CountDownEffect.SetActive(false);
    }

    public void StartPlayerBallsInit()
    {
        
    }

    public void SetPlayerHeadMask(bool bShow, bool bBigMask = false)
    {
        mask.SetActive(bShow);
    }

    public void SetQiangZhuangSign(bool bShow)
    {
        QZObj.SetActive(bShow);
    }

    public void RefreshPlayerFrameBg()
    {
    }

    /// <summary>
    /// Masks the head and stops this seat's countdown.
    /// </summary>
    public void PlayerOut()
    {
        SetPlayerHeadMask(true);

        ResetReqCardCountDown();
    }

    /// <summary>
    /// Clears the per-round marks: result, need sign, mask, bust sign, banker sign and the coin
    /// popup.
    /// </summary>
    public void ResetPlayerHeadStatus() {
        pokersResultObj.SetActive(false);
        pokerNeedDont.SetActive(false);
        SetPlayerHeadMask(false);
        ShowBombPointSign(false);

        SetBankerSignShow(false);
        SetWinSigShow(false);
        SetWinGlodShow(false);
        HideCoinChange();
    }

    public Transform GetHeadTrans(){
        return playerHeadTex.transform;
    }

    public void RefreshExp(int exp) {
    }

    public void ShowPrivateCard()
    {
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        BlackJackCardBase poker = new BlackJackCardBase (1);
        if (playerInfo != null)
        {
            poker = new BlackJackCardBase((int)playerInfo.card_char_array[0]);
        }
    }

    internal void RefreshMoney(long money) {
        string str = PlayerDataUtil.MoneyToString(money, 4);
        playerMoneyLab.text = str;
    }

    

    /// <summary>
    /// Skips the call when both values are within 0.3 of the stored ones, so repeated updates do
    /// not restart the ring. Otherwise it hides the ring and returns, without storing anything, for
    /// a missing player, a watcher or a player who needs no card. It then stores the times, keeps
    /// the ring off for a total of 0 or less, and sets the fill to cur/total (total 10, cur 4 gives
    /// 0.4).
    /// </summary>
    public void RefreshCoutDownFrame(float totalTime = 0, float curTime = 0) {
        if (Math.Abs(_countDownTotalTime - totalTime) < 0.3 && Math.Abs(_countDownCurTime - curTime) < 0.3) {
            return;
        }

        CountDownEffect.SetActive(false);
        PbBJRoomMsgPara.CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin(_playerUin);

        if(playerInfo == null || playerInfo.status == PbBJRoomMsgPara.BJ_PLAYER_STATE.BJ_PLAYER_LOOK || playerInfo.is_not_need_card == true)
        {
            return;
        }

        _countDownTotalTime = totalTime;
        _countDownCurTime = curTime;

        if (_countDownTotalTime <= 0) {
            return;
        }


        CountDownMask.fillAmount = _countDownCurTime/ _countDownTotalTime;
        CountDownFrame.fillAmount = _countDownCurTime / _countDownTotalTime;

        CountDownEffect.SetActive(true);
    }

    /// <summary>
    /// Runs only while the ring is visible, which RefreshCoutDownFrame allows only after storing a
    /// positive total, so the divisions below have a nonzero divisor. Elapsed time grows by each
    /// frame's delta.
    /// </summary>
    void Update(){
         if(CountDownEffect.activeSelf){
            _countDownCurTime += Time.deltaTime;

            if (CountDownFrame.geometry.verts.size >= 1)
            {
                // The star sits 0.03 of a turn ahead of the fill until the fill reaches 0.95.
                // (sin, cos) measures clockwise from the top, so a fill of 0.25 becomes 0.28 of a
                // turn, pointing right and slightly down. The star is placed on the frame vertex
                // whose direction is closest to that.
                float delta = CountDownFrame.fillAmount < 0.95f ? 0.03f : 0;
                double angle = Mathf.Clamp01(CountDownFrame.fillAmount) + delta;
                angle *= 360.0f * Mathf.Deg2Rad;
                Vector3 to = new Vector3((float)Math.Sin(angle), (float)Math.Cos(angle), 0.0f);
                to = to.normalized;
                Vector3 closestNegVert = CountDownFrame.geometry.verts[0];
                for (int i = 1; i < CountDownFrame.geometry.verts.size; i++)
                {
                    if (Vector3.Distance(CountDownFrame.geometry.verts[i].normalized, to) < Vector3.Distance(closestNegVert.normalized, to)) 
                    {
                        closestNegVert = CountDownFrame.geometry.verts[i];
                    }
                }
                    

                CountDownStar.SetActive(true);
                CountDownStar.transform.localPosition = closestNegVert + CountDownFrame.transform.localPosition;
            }
            else
            {
                CountDownStar.SetActive(false);
            }

            CountDownMask.fillAmount = _countDownCurTime/ _countDownTotalTime;
            CountDownFrame.fillAmount = _countDownCurTime / _countDownTotalTime;

            // The colour goes from green at empty to red at full; a fill of 0.5 gives (0.5, 0.5,
            // 0). The mask keeps that colour with alpha set to 0.7.
            Color curColor = Color.Lerp(Color.green, Color.red, CountDownFrame.fillAmount);
            CountDownMask.color = curColor;
            CountDownFrame.color = curColor;
            Color tmpColor = CountDownMask.color;
            tmpColor.a = 0.7f;
            CountDownMask.color = tmpColor;
            // When time runs out the ring hides itself and both stored times reset, so the next
            // turn's refresh with the same total is not skipped by the 0.3-second check.
            if (_countDownCurTime > _countDownTotalTime){
                _countDownCurTime = 0;
                _countDownTotalTime = 0;
                CountDownEffect.SetActive(false);
            }
        }

    }
}
