/*
 * Drives the banker's seat on the classic blackjack table. It builds and deals the banker's card
 * views, shows the hand total, the bust sign and the insurance amount, and runs the dealer
 * avatar's tip flow. Server card lists arrive through RefreshPokers, and single cards animate in
 * through DispatchPoker. The _isDispatchPoker flag stops a refresh that lands mid-deal from
 * rebuilding the hand. Tips go to the server from OnHeGuanRewardClickBlackJack and come back
 * through ShowHeGuanRewardInfo, which flies a pooled chip, queues the tipper's id and drains that
 * queue into chat lines. Register must be called to hook the tip button and chat event, and
 * OnDestroy unhooks them and frees the pooled chips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using pocket.orange.com;
using strange.extensions.signal.impl;
using com.orange.ixvelin.bgame;

public class BJackClassicalBankerView : MonoBehaviour
{
    public GameObject PokersObj;
    public UIGrid _pokerGrid;
    public GameObject pokersResultBombObj;
    public GameObject pokersOpenBombSp;
    public GameObject pokersNowPointObj;
    public UILabel pokersNowPointLab;
    public GameObject FullPointEffect;
    public GameObject InsuranceObj;
    public GameObject InsuranceChipsRoot;
    public UILabel InsuranceCount;
    public BlackJackTableGoldMgr ChipMgr;
    public UILabel InstructionLabel;

    /// <summary>
    /// Card views in deal order; a card's index sets both its x position and its draw depth.
    /// </summary>
    public List<BlackJackPokersView> pokersList = new List<BlackJackPokersView>();
    #region 荷官动画
    public Transform ChipsTarget;
    public GameObject goHeGuanAvatarRoot;
    public GameObject goHeGuanAvatarCommon;
    public GameObject goHeGuanAvatarKiss;
    public GameObject goHeGuanRewardBtn;
    public GameObject goHeGuanRewardExport;
    public GameObject goHeGuanRewardChat;
    public UILabel HeGuanRewardChatLabel;
    public GameObject goHeGuanBet;
    public GameObject goHeGuanBetExport;
    /// <summary>
    /// Last DealPoker used; replaced on each deal.
    /// </summary>
    private DealPoker _curDealPoker;

    static string HeGuanKissChatTimeName = "HeGuanKissChatTimeName";
    static string HeGuanKissAnimTimeName = "HeGuanKissAnimTimeName";
    static string HeGuanCommonTimeName = "HeGuanCommonTimeName";
    public static string Animation_HeGuan_Idle = "Animation_HeGuan_Idle";
    public static string Animation_HeGuan_Idle2 = "Animation_HeGuan_Idle2";
    public static string Animation_HeGuan_Beat = "Animation_HeGuan_Beat";
    public static string Animation_HeGuan_Kiss = "Animation_HeGuan_Kiss";
    /// <summary>
    /// Holds the server time of the latest tip click.
    /// </summary>
    private DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();
    /// <summary>
    /// Tip chips currently in flight; each moves to _reuseQueue when its tween ends, and OnDestroy
    /// destroys the contents of both.
    /// </summary>
    HashSet<GameObject> _chipSet = new HashSet<GameObject>();
    Queue<GameObject> _reuseQueue = new Queue<GameObject>();


    public Signal HeGuanRewardBtnClick_signal = new Signal();
    /// <summary>
    /// Tip count per source uid for the life of this view; every fifth tip from one uid triggers
    /// the kiss expression.
    /// </summary>
    private Dictionary<int, int> _tipDic = new Dictionary<int, int>();
    #endregion

    // 发牌相关
    private bool _isDispatchPoker = false;
    private Action<int> _dispatchEnd;	// 发牌结束回调

    private int _chatCfgId;			// 聊天
    private uint _destUin;		// 发给谁
    private int _sendTipsTimes = 0;	// 发送小费的次数

    /// <summary>
    /// Destroys all card views and hides the point, bust and insurance displays, leaving the seat
    /// empty for a new round.
    /// </summary>
    public void ResetBankerView()
    {
        for (int i = 0; i < pokersList.Count; i++)
        {
            UnityEngine.Object.Destroy(pokersList[i].gameObject);
        }
        pokersList.Clear();

        RestBankerViewActive();
    }

    void Start()
    {
        InstructionLabel.text = LauguageMgr.GetInstance().ShowText("00526_BankerInstruction");
        HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText("00195_HeGuanChat");
        // Opens the chat lock checked by HeguanReword, so the first tip may take over the bubble.
        GameInfo.Instance().CanChangeText = true;
        // Hides the welcome line after 2 seconds unless ShowHeGuanRewardInfo cancels this invoke
        // first.
        this.Invoke("CloseWelcomeText", 2);
    }

    public void Register()
    {
        // Assignment replaces any earlier onClick handler on the button.
        UIEventListener.Get(goHeGuanRewardBtn).onClick = RewardBtnClick;
        // Each Event_4033 message releases one pending tip count after a 2 second delay (see
        // DelayUpdateSendtipsTimes).
        Messenger<Dictionary<string, object>>.AddListener("Event_4033", Onchat1);
    }

    void OnDestroy()
    {
        Log.D(ELogTag.BlackJackClassical, "注销事件  UnRegedit");
        foreach (var gobj in _chipSet)
        {
            UnityEngine.Object.Destroy(gobj);
        }
        foreach (var gobj in _reuseQueue)
        {
            UnityEngine.Object.Destroy(gobj);
        }
        // Pairs with the AddListener in Register.
        Messenger<Dictionary<string, object>>.RemoveListener("Event_4033", Onchat1);
    }

    private void RestBankerViewActive()
    {
        pokersNowPointObj.SetActive(false);
        pokersOpenBombSp.SetActive(false);
        if (FullPointEffect)
            FullPointEffect.SetActive(false);
        UpdateInsuranceCount(0);
    }

    public void SetInsuranceActive(bool active)
    {
        InsuranceObj.SetActive(active);
    }

    public void UpdateInsuranceCount(long money)
    {
        // Zero or negative amounts show an empty label and hide the whole insurance object.
        InsuranceCount.text = string.Format("{0}", money > 0 ? money.ToString() : string.Empty);
        InsuranceObj.SetActive(money > 0);
    }

    private void CloseWelcomeText()
    {
        // Closes the bubble only while it still shows the welcome text, so a tip line that is
        // already shown is left alone.
        if (HeGuanRewardChatLabel.text == LauguageMgr.GetInstance().ShowText("00195_HeGuanChat"))
        {
            goHeGuanRewardChat.SetActive(false);
            GameInfo.Instance().CanChangeText = true;
        }
    }

    /// <summary>
    /// Rebuilds the hand from server card codes only when the count or any card differs from what
    /// is shown.
    /// </summary>
    public void RefreshPokers(List<int> card_char_array)
    {
        bool bRefresh = false;
        // While a dealt card is still animating, the incoming list is ignored and the flag is
        // cleared, so the animation is not torn down.
        if (!_isDispatchPoker)
        {
            if (card_char_array.Count != pokersList.Count)
                bRefresh = true;
            else
            {
                for (int i = 0; i < pokersList.Count; i++)
                {
                    // Compares through tranformCardIndex because the views hold the transformed
                    // index rather than the raw code.
                    if (pokersList[i].cardData.CardIndex != BlackJackCardBase.tranformCardIndex(card_char_array[i]))
                        bRefresh = true;
                }
            }
        }

        _isDispatchPoker = false;
        if (!bRefresh)
            return;

        for (int i = 0; i < pokersList.Count; i++)
        {
            if (pokersList[i] != null)
                GameObject.Destroy(pokersList[i].gameObject);
        }
        pokersList.Clear();

        for (int i = 0; i < card_char_array.Count; i++)
        {
            BlackJackCardBase poker = new BlackJackCardBase(card_char_array[i]);
            BlackJackPokersView pokerView = LoadPoker(poker);
            if (pokerView == null)
            {
                Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView RefreshPoker pokerView==null!!");
                return;
            }

            // Index 0 is drawn face down and any other index face up, without the flip animation.
            if (poker.CardIndex != 0)
                pokerView.SwingPoke(POKER_STATE.POKER_FRONT, false, 0.3f);
            else
                pokerView.SwingPoke(POKER_STATE.POKER_BACK, false, 0.3f);
            pokerView.gameObject.SetActive(true);
        }

        SortDepth();

        // A single card needs no grid layout because LoadPoker already placed it at x = 0 after
        // the list was cleared.
        if (card_char_array.Count > 1)
            _pokerGrid.repositionNow = true;

        RefreshNowPoint();
    }

    /// <summary>
    /// Animates one card into the hand. dispatchEnd is stored in a field and called with 1 about
    /// 0.5 seconds later by DelaySwingPoker; a newer deal replaces any callback still pending.
    /// </summary>
    public void DispatchPoker(BlackJackCardBase poker, Action<int> dispatchEnd = null)
    {
        BlackJackPokersView pokerView = LoadPoker(poker);
        if (pokerView == null)
        {
            Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView DispatchPoker pokerView == null");
            return;
        }

        GameSound.Instance.Play("21_Deal", 1, false);
        // Set before the coroutine starts, so a RefreshPokers that arrives during the animation
        // skips its rebuild.
        _isDispatchPoker = true;
        pokerView.gameObject.SetActive(true);
        pokerView.gameObject.transform.localScale = BJackDefine.GamePokerOtherScale;
        DealOnePoker(pokerView, BJackDefine.GamePokerOtherScale);
        _dispatchEnd = dispatchEnd;
        SortDepth();
        StartCoroutine(DelaySwingPoker(pokerView));
    }

    IEnumerator DelaySwingPoker(BlackJackPokersView pokerView)
    {
        yield return new WaitForSeconds(0.2f);
        // The view may have been destroyed by ResetBankerView during the wait.
        if (pokerView == null)
            yield break;

        if (pokerView.cardData.CardIndex != 0)
            pokerView.SwingPoke(POKER_STATE.POKER_FRONT, true);			// 获得第一张明牌，需要翻转

        // The point total and the layout wait until the flip has had 0.3 seconds.
        yield return new WaitForSeconds(0.3f);
        RefreshNowPoint();
        _pokerGrid.Reposition();

        _isDispatchPoker = false;
        if (_dispatchEnd != null)
            _dispatchEnd(1);
    }

    public void DealOnePoker(BlackJackPokersView pokersView, Vector3 scale)
    {
        _curDealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
        _curDealPoker.DealOnePoker(pokersView.transform, true, scale);
    }

    /// <summary>
    /// Gives each card a depth 4 above the previous one, starting at 6 (6, 10, 14, ...), so later
    /// cards draw over earlier ones.
    /// </summary>
    private void SortDepth()
    {
        int depth = 6;
        for (int i = 0; i < pokersList.Count; i++)
        {
            pokersList[i].SetDepth(depth, false);
            depth += 4;
        }
    }

    /// <summary>
    /// Instantiates a hidden card view under PokersObj at the next slot and appends it to
    /// pokersList. It returns null, adding nothing, if the prefab fails to load or PokersObj is
    /// missing.
    /// </summary>
    public BlackJackPokersView LoadPoker(BlackJackCardBase poker)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackGamePokers", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
            return null;
        if (PokersObj == null)
            return null;

        GameObject tableButton = asset.Instantiate() as GameObject;
        tableButton.transform.parent = PokersObj.transform;
        // The position is taken before the Add below, so the new card lands at index Count: with 2
        // cards shown and step s it goes to x = 2s.
        tableButton.transform.localPosition = GetNextPokerLocalPos();
        tableButton.transform.localScale = BJackDefine.GamePokerOtherScale;
        tableButton.SetActive(false);

        BlackJackPokersView pokerView = tableButton.GetComponent<BlackJackPokersView>();
        pokerView.cardData = poker;
        pokersList.Add(pokerView);
        pokerView.RefreshCard();
        return pokerView;
    }

    private Vector3 GetNextPokerLocalPos()
    {
        int space = BJackDefine.BJackClassicalBankerPokersStep;
        return new Vector3(pokersList.Count * space, 0, 0);
    }

    /// <summary>
    /// A total over 21 shows the bust sign and hides the number, and a total of 0, as with an empty
    /// hand, hides the number; otherwise the number is shown.
    /// </summary>
    public void RefreshNowPoint()
    {
        int nNowPoint = GetTotalPoint();
        if (nNowPoint > 21)
        {
            ShowBombPointSign(true);
            pokersNowPointObj.SetActive(false);
        }
        else if (nNowPoint <= 0)
        {
            pokersNowPointObj.SetActive(false);
        }
        else
        {
            pokersNowPointObj.SetActive(true);
            pokersNowPointLab.text = nNowPoint.ToString();
        }
    }

    /// <summary>
    /// Counts each ace as 11, cards of 10 and up as 10 and the rest at face value, then takes off
    /// 10 per ace while the total is over 21. Example: A, A, 9 gives 11+11+9 = 31, becomes 21 after
    /// one ace drops, and the loop stops.
    /// </summary>
    private int GetTotalPoint()
    {
        int nPoint = 0;
        int nNum = 0;
        for (int i = 0; i < pokersList.Count; i++)
        {
            if (pokersList[i].cardData.CardNum == 1)
            {
                nNum++;
                nPoint += 11;
            }
            else if (pokersList[i].cardData.CardNum >= 10)
            {
                nPoint += 10;
            }
            else
            {
                nPoint += pokersList[i].cardData.CardNum;
            }
        }

        for (int i = 0; i < nNum; i++)
        {
            if (nPoint <= 21)
                break;
            nPoint -= 10;
        }
        return nPoint;
    }

    public void ShowBombPointSign(bool bBomb)
    {
        pokersOpenBombSp.SetActive(bBomb);
    }

    public Vector3 GetRandomChipsPos()
    {
        // Integer Random.Range excludes its max, so x is in -10..9 and y is in -50..49 before the
        // offset is turned from ChipsTarget's local space into world space.
        Vector3 randomVect = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-50, 50), 0);
        return ChipsTarget.position + ChipsTarget.TransformVector(randomVect);
    }

    #region 荷官动画
    public void RewardBtnClick(GameObject go)
    {
        Log.D(ELogTag.BlackJackClassical, "rewardbtnClick");
        GameSound.Instance.Play("Luck28_Music_button");
        HeGuanRewardBtnClick_signal.Dispatch();
    }

    /// <summary>
    /// Queues the tipper for a chat line, counts the tip, stops the welcome timeout, and starts
    /// both the chip/kiss coroutine and the chat coroutine.
    /// </summary>
    public void ShowHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin, BJackClassicalGameConfig gameCfg, Vector3 startPos)
    {
        GameInfo.Instance().EventResID.Enqueue((uint)iSrcUin);
        if (_tipDic.ContainsKey(iSrcUin))
            _tipDic[iSrcUin] += 1;
        else
            _tipDic[iSrcUin] = 1;

        CancelInvoke("CloseWelcomeText");
        StartCoroutine(HandleHeGuanRewardInfo(chatCfg, iSrcUin, iDstUin, _tipDic[iSrcUin], gameCfg, startPos));
        StartCoroutine(HeguanReword((uint)iSrcUin));
    }

    public void OnHeGuanRewardClickBlackJack(BJackClassicalGameConfig gameCfg, BJackClassicalPlayerInfo info)
    {
        Log.D(ELogTag.BlackJackClassical, "OnHeGuanRewardClickBlackJack");
        GameSound.Instance.Play("Luck28_Music_button");
        var now = TimeHelper.ServerTime();
        var span = now - mLastHeGuanClickTime;
        mLastHeGuanClickTime = now;

        // First check: the player cannot cover even one tip.
        if (info.money < gameCfg.basic_score)
        {
            //金币也不足，为存储小费
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00197_HeGuanChat"));
            return;
        }
        else if (info.money < gameCfg.min_ante + gameCfg.basic_score * (1 + _sendTipsTimes))// 加上当前时间尚未下发的小费，如果已经不够小费，提示下注
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00202_HeGuanChat"));
            return;
        }
        // 游戏引导步骤不能下小费
        if (TutorialSystem.GetInstance().IsTutorial && info.money < 4000L)
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00203_HeGuanChat"));
            return;
        }

        // Counts as pending until a later Event_4033 releases it.
        _sendTipsTimes++;
        GameSvrLogic.Instance().PlayerSendMoney(gameCfg.basic_score);
    }

    IEnumerator HandleHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin, int curTimes, BJackClassicalGameConfig gameCfg, Vector3 startPos)
    {
        // 金币飞入
        GoldBetFlyToHeGuan((uint)iSrcUin, gameCfg, startPos);
        yield return new WaitForSeconds(1f);
        // curTimes is this source's running tip count, so the 5th, 10th, ... tips play the kiss
        // sound and then the expression after a further 0.5 s.
        if (curTimes % 5 == 0)
        {
            GameSound.Instance.Play("Luck28_Music_kiss");
            // 延时0.5秒做出亲吻动作
            yield return new WaitForSeconds(0.5f);
            DoPlayExpression(chatCfg, (uint)iSrcUin, (uint)iDstUin, startPos);
        }
    }

    /// <summary>
    /// Takes a chip from the reuse pool or clones goHeGuanBet, labels it with the tip amount and
    /// flies it from startPos to goHeGuanBetExport.
    /// </summary>
    private void GoldBetFlyToHeGuan(uint srcUin, BJackClassicalGameConfig gameCfg, Vector3 startPos)
    {
        GameObject newGoldObj = null;
        if (_reuseQueue.Count > 0)
        {
            newGoldObj = _reuseQueue.Dequeue();
        }
        else
        {
            newGoldObj = Instantiate(goHeGuanBet) as GameObject;
        }
        newGoldObj.SetActive(true);
        newGoldObj.GetComponentInChildren<UILabel>().text = gameCfg.basic_score.ToString();
        // Large tips are shown in thousands using integer division: 25000 becomes 25K and 12500
        // becomes 12K.
        if (gameCfg.basic_score >= 10000)
        {
            newGoldObj.GetComponentInChildren<UILabel>().text = (gameCfg.basic_score / 1000).ToString() + "K";
        }
        Transform mTrans = newGoldObj.transform;
        mTrans.parent = goHeGuanAvatarRoot.transform;
        mTrans.localScale = new Vector3(0.7f, 0.7f);
        Vector3 dstPos = goHeGuanBetExport.transform.position;
        Vector3 srcPos = startPos;
        mTrans.position = srcPos;
        _chipSet.Add(newGoldObj);
        BetFly(mTrans, dstPos, newGoldObj);
    }

    /// <summary>
    /// The 1 s move and the alpha fade (starting at 0.5 s and lasting 0.5 s) end together. On
    /// completion the chip leaves _chipSet and returns to the pool.
    /// </summary>
    private void BetFly(Transform trans, Vector3 dstPos, GameObject newGoldObj)
    {
        trans.DOMove(dstPos, 1f).SetEase(Ease.OutSine).OnComplete(() =>
        {
            _chipSet.Remove(newGoldObj);
            _reuseQueue.Enqueue(newGoldObj);
        });
        SubTransTweenAlpha(trans, 0.5f);
    }

    private void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        // Reuses an existing TweenAlpha so pooled chips do not gather extra components;
        // ResetToBeginning restores full alpha before each fade.
        TweenAlpha comp = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (null == comp)
        {
            comp = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        comp.from = 1;
        comp.to = 0;
        comp.delay = delay;
        comp.duration = 0.5f;
        comp.method = UITweener.Method.EaseOut;
        comp.ResetToBeginning();
        comp.PlayForward();
    }

    internal void OnHeGuanBeat()
    {
        // Plays the knock sound only when no avatar animation is running.
        if (!goHeGuanAvatarRoot.GetComponent<Animation>().isPlaying)
        {
            GameSound.Instance.Play("Luck38_Music_knock");
        }
        Log.D(ELogTag.UnityLog, "播放荷官相应动画+下注结束+下注开始");
    }

    private void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin, Vector3 endPos)
    {
        bool flyTrail = chatCfg.Key == 399;

        Vector2 pos = Vector2.zero;
        // The expression starts at the avatar's export point and ends at the given position.
        pos = goHeGuanRewardExport.transform.position;

        Vector2 dstPos = Vector2.zero;
        dstPos = endPos;

        bool shanshui = (chatCfg.Key == 303);

        ExpressionManager.Instance.PlayHeGuanExpression(chatCfg, srcUin, pos, dstUin, dstPos, shanshui, true);
    }

    private void Onchat1(Dictionary<string, object> data)
    {
        StartCoroutine(DelayUpdateSendtipsTimes(data));
    }

    // 当表情动画播放完毕，更新小费次数
    IEnumerator DelayUpdateSendtipsTimes(Dictionary<string, object> data)
    {
        // Each message releases one pending tip after 2 seconds; the count is clamped at zero so
        // extra messages cannot make it negative.
        yield return new WaitForSeconds(2.0f);

        _sendTipsTimes--;
        if (_sendTipsTimes < 0)
            _sendTipsTimes = 0;
    }

    /// <summary>
    /// Uses chat config 399, with the same uid as both source and target.
    /// </summary>
    public void OnBJackGameChat1(int srcUid, BJackClassicalGameConfig gameCfg, Vector3 startPos)
    {
        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(399);
        ShowHeGuanRewardInfo(chatCfg, srcUid, srcUid, gameCfg, startPos);
    }

    /// <summary>
    /// CanChangeText acts as a lock: only the coroutine that finds it true drains the queue. Ids
    /// queued while that coroutine runs are picked up by its loop, and later calls do nothing. The
    /// bubble hides and the lock reopens once the queue is empty.
    /// </summary>
    public IEnumerator HeguanReword(uint UID)
    {
        if (GameInfo.Instance().CanChangeText)
        {
            yield return StartCoroutine(ChangeText());
            goHeGuanRewardChat.SetActive(false);
            GameInfo.Instance().CanChangeText = true;
        }
    }

    IEnumerator ChangeText()
    {
        GameInfo.Instance().CanChangeText = false;
        while (GameInfo.Instance().EventResID.Count > 0)
        {
            uint id = GameInfo.Instance().EventResID.Dequeue();
            // Ids without player info are dropped without showing a line.
            if (!GameInfo.Instance().palyerID2Info.ContainsKey(id))
                continue;
            // Picks one of 5 lines: Range(0, 5) gives 0..4, so the key runs from 00406_HeGuan to
            // 00410_HeGuan; for example, random 2 gives 00408_HeGuan.
            int ChatCount = 5;
            int nMin = 0;
            int nMax = ChatCount;
            int random = UnityEngine.Random.Range(nMin, nMax);
            int languageStartIndex = 406;
            languageStartIndex += random;
            string key = string.Format("{0:D5}_HeGuan", languageStartIndex);

            goHeGuanRewardChat.SetActive(true);
            HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText(key) + PlayerDataUtil.GetPlayerName(GameInfo.Instance().palyerID2Info[id].NickName, true, true);
            yield return new WaitForSeconds(2f);
        }
    }
    #endregion
}
