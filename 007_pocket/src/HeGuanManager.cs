/*
 * Drives the dealer avatar in the blackjack room: the local tip button, coins that fly to the
 * dealer whenever any player tips, a kiss expression on every fifth tip from one sender, and a
 * chat bubble that names the tipper. Awake publishes the singleton and subscribes to Messenger
 * events, and OnDestroy undoes both. ShowHeGuanRewardInfo receives each tip, either directly or
 * through Event_4034. It queues the sender id in GameInfo.EventResID, counts the tip per sender,
 * and starts the coin and chat coroutines. Coin objects are pooled between _chipSet, which holds
 * coins in flight, and _reuseQueue, which holds finished coins.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PbBJRoomMsgPara;
using DG.Tweening;
using pocket.orange.com;

public class HeGuanManager : MonoBehaviour
{
    private static string HeGuanKissChatTimeName = "HeGuanKissChatTimeName";
    private static string HeGuanKissAnimTimeName = "HeGuanKissAnimTimeName";
    private static string HeGuanCommonTimeName = "HeGuanCommonTimeName";

    public static string Animation_HeGuan_Idle = "Animation_HeGuan_Idle";
    public static string Animation_HeGuan_Idle2 = "Animation_HeGuan_Idle2";
    public static string Animation_HeGuan_Beat = "Animation_HeGuan_Beat";
    public static string Animation_HeGuan_Kiss = "Animation_HeGuan_Kiss";

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no dealer view is alive.
    /// </summary>
    public static HeGuanManager Instance;

    /// <summary>
    /// Assigned only in blackjack mode; OnHeGuanRewardClickBlackJack reads it without a mode check
    /// and so relies on being called in that mode.
    /// </summary>
    BJackModel _jackModel;

    public BlackJackGameMainView _BlackJackGameMainView;
    public GameObject goHeGuanAvatarRoot;
    public GameObject goHeGuanAvatarCommon;
    public GameObject goHeGuanAvatarKiss;

    public GameObject goHeGuanRewardBtn;

    public GameObject goHeGuanRewardExport;                //打赏金币到荷官的起始位置
    public GameObject goHeGuanRewardChat;                  //荷官聊天对话框
    public UILabel HeGuanRewardChatLabel;

    public GameObject goHeGuanBet;                         //打赏金币实例化对象
    public GameObject goHeGuanBetExport;                   //打赏金币飞往荷官的终点位置

    /// <summary>
    /// Coins currently moving toward the dealer; a coin leaves this set when its move tween
    /// completes.
    /// </summary>
    HashSet<GameObject> _chipSet = new HashSet<GameObject>();
    /// <summary>
    /// Finished coins kept for reuse instead of being destroyed; both collections are destroyed in
    /// OnDestroy.
    /// </summary>
    Queue<GameObject> _reuseQueue = new Queue<GameObject>();

    DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();

    HOME_GAME_MODE gameMode;

    private int _chatCfgId = 0;
    private uint _destUin = 0;

    /// <summary>
    /// Local tips sent but not yet settled. Each one raises the balance the next tip requires, and
    /// each Event_4033 lowers it by one after 2 s.
    /// </summary>
    private int _sendTipsTimes = 0;

    private void Awake()
    {
        Instance = this;

        _sendTipsTimes = 0;

        // The mode is read before the model so that _jackModel is only fetched in blackjack mode.
        gameMode = GameState.GetInstance().CurGameMode;

        if (gameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            _jackModel = DataReader.GetInstance().GetBJackModel();
        }

        // Releases the chat-bubble lock so the first tip can start ChangeText.
        GameInfo.Instance().CanChangeText = true;

        // This welcome text is what CloseWelcomeText compares against two seconds later.
        HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText("00195_HeGuanChat");

        Messenger.AddListener("Event_507", OnHeGuanBeat);
        Messenger<Dictionary<string, object>>.AddListener("Event_4033", Onchat1);
        Messenger<int>.AddListener("Event_4034", OnBJackGameChat1);
        UIEventListener.Get(goHeGuanRewardBtn).onClick = OnBtnHeGuanRewardClick;
        Invoke("CloseWelcomeText", 2f);
    }
    /// <summary>
    /// Messenger keeps delegates bound to this instance, so the listeners must be removed here or
    /// they would fire on a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        //清除场景中金币
        foreach (var item in _chipSet)
        {
            Destroy(item);
        }
        //清除对象池中的金币
        foreach (var item in _reuseQueue)
        {
            Destroy(item);
        }

        Messenger.RemoveListener("Event_507", OnHeGuanBeat);
        Messenger<Dictionary<string, object>>.RemoveListener("Event_4033", Onchat1);
        Messenger<int>.RemoveListener("Event_4034", OnBJackGameChat1);

        GameTimer.GetInstance().UnRegister(HeGuanKissChatTimeName);
        GameTimer.GetInstance().UnRegister(HeGuanKissAnimTimeName);
        GameTimer.GetInstance().UnRegister(HeGuanCommonTimeName);

        StopCoroutine("HandleHeGuanRewardInfo");

        Instance = null;
    }
    /// <summary>
    /// Hides the bubble only if it still shows the welcome text, so a tip message that has already
    /// replaced it stays visible.
    /// </summary>
    void CloseWelcomeText()
    {
        if (HeGuanRewardChatLabel.text == LauguageMgr.GetInstance().ShowText("00195_HeGuanChat"))
        {
            goHeGuanRewardChat.SetActive(false);
            GameInfo.Instance().CanChangeText = true;
        }
    }
    /// <summary>
    /// Tip count per sender uin for the lifetime of this component; it is never reset.
    /// </summary>
    private Dictionary<int, int> _tipDic = new Dictionary<int, int>();

    /// <summary>
    /// For example, when sender 1001 tips for the fifth time, _tipDic[1001] becomes 5 and
    /// HandleHeGuanRewardInfo plays the kiss.
    /// </summary>
    public void ShowHeGuanRewardInfo(com.orange.ixvelin.bgame.TChatCfg chatCfg, int iSrcUin, int iDstUin)
    {
        // Queued before HeguanReword starts, so the running or new ChangeText loop finds this
        // sender.
        GameInfo.Instance().EventResID.Enqueue((uint)iSrcUin);
        if (_tipDic.ContainsKey(iSrcUin)) {
            _tipDic[iSrcUin] ++;
        } else {
            _tipDic[iSrcUin] = 1;
        }
        StartCoroutine(HandleHeGuanRewardInfo(chatCfg, iSrcUin, iDstUin, _tipDic[iSrcUin]));

        // If a ChangeText loop already holds the bubble, this coroutine does nothing and the
        // queued id is shown by that loop.
        StartCoroutine(HeguanReword((uint)iSrcUin));
    }

    private void OnBtnHeGuanRewardClick(GameObject sender)
    {
        if (gameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            OnHeGuanRewardClickBlackJack();
        }
    }

    /// <summary>
    /// 21点打赏荷官
    /// </summary>
    internal void OnHeGuanRewardClickBlackJack()
    {
        GameSound.Instance.Play("Luck28_Music_button", 1.0f);
        DateTime current_time = TimeHelper.ServerTime();
        TimeSpan span_time = current_time - mLastHeGuanClickTime;
        mLastHeGuanClickTime = current_time;

        // The checks run in order, and the tip is only requested after all of them pass.
        if (_jackModel.RoomCfg == null)
        {
            return;
        }

        uint uin = GameInfo.Instance().Uin;
        CBJPlayerInfo mSelfInfo = _jackModel.GetPlayerByUin(uin);
        if (mSelfInfo == null)
        {
            return;
        }
        com.orange.ixvelin.bgame.RoomShow roomcfg = _jackModel.RoomCfg;

        if (roomcfg == null)
        {
            return;
        }

        if (mSelfInfo.money < roomcfg.TaxGold)
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00197_HeGuanChat"));
            return;
        }
        // The balance must cover the entry fee plus this tip and all unsettled ones. With TaxGold
        // 100, EntryFee 1000 and _sendTipsTimes 2, the player needs at least 1000 + 100 × 3 =
        // 1300.
        if (mSelfInfo.money < roomcfg.EntryFee + roomcfg.TaxGold * (1 + _sendTipsTimes))
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00202_HeGuanChat"));
            return;
        }
        if (TutorialSystem.GetInstance().IsTutorial && mSelfInfo.money < 4000)
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00203_HeGuanChat"));
            return;
        }
        // Counted before the server answers; DelayUpdateSendtipsTimes takes it back.
        _sendTipsTimes++;
        GameSvrLogic.Instance().PlayerSendMoney(roomcfg.TaxGold);
    }

    /// <summary>
    /// The coin flies first, and the 1 s wait matches its flight time. Only when this sender's
    /// count is a multiple of 5 does the kiss sound play, followed 0.5 s later by the expression.
    /// </summary>
    IEnumerator HandleHeGuanRewardInfo(com.orange.ixvelin.bgame.TChatCfg chatCfg, int iSrcUin, int iDstUin, int curTimes)
    {
        GoldBetFlyToHeGuan((uint)iSrcUin);
        yield return new WaitForSeconds(1f);
        if ((curTimes % 5) == 0)
        {
            GameSound.Instance.Play("Luck28_Music_kiss", 1.0f);
            yield return new WaitForSeconds(0.5f);
            DoPlayExpression(chatCfg, (uint)iSrcUin, (uint)iDstUin);
        }
    }

    /// <summary>
    /// 金币飞向荷官
    /// </summary>
    /// <param name="srcUin"></param>
    void GoldBetFlyToHeGuan(uint srcUin)
    {
        com.orange.ixvelin.bgame.RoomShow roomCfg = null;
        if (gameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            roomCfg = _jackModel.RoomCfg;
        }

        if (roomCfg == null)
        {
            return;
        }

        // Pooled coins are reused before new ones are instantiated.
        GameObject newGoldObj = null;
        if (_reuseQueue.Count > 0)
        {
            newGoldObj = _reuseQueue.Dequeue();
        }
        else
        {
            newGoldObj = Instantiate(goHeGuanBet);
        }
        newGoldObj.SetActive(true);

        newGoldObj.GetComponentInChildren<UILabel>().text = roomCfg.TaxGold.ToString();

        // Large tips are shortened, so 25000 shows as "25K" while 5000 stays "5000".
        if (roomCfg.TaxGold >= 10000)
        {
            newGoldObj.GetComponentInChildren<UILabel>().text = (roomCfg.TaxGold / 1000).ToString() + "K";
        }

        Transform trans = newGoldObj.transform;
        trans.parent = goHeGuanAvatarRoot.transform;
        trans.localScale = new Vector3(0.7f, 0.7f);

        Vector3 dstPos = goHeGuanBetExport.transform.position;
        Vector3 srcPos = Vector3.zero;
        if (gameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            // A sender with no seat position gets no flight; the coin is destroyed instead of
            // pooled, and it was never added to _chipSet.
            if (!BJackController.GetInstance().GetPlayerPos(srcUin, ref srcPos))
            {
                Destroy(newGoldObj);
                return;
            }
        }

        trans.position = srcPos;

        _chipSet.Add(newGoldObj);

        BetFly(trans, dstPos, newGoldObj);
    }

    /// <summary>
    /// Moves the coin for 1 s and, on completion, moves it from the in-flight set to the reuse
    /// queue. The alpha fade starts at 0.5 s and lasts 0.5 s, so the coin is invisible when it
    /// arrives.
    /// </summary>
    void BetFly(Transform trans, Vector3 dstPos, GameObject newGoldObj)
    {
        float duration = 1.0f;
        trans.DOMove(dstPos, duration).SetEase(Ease.OutSine).OnComplete(() =>
        {
            _chipSet.Remove(newGoldObj);
            _reuseQueue.Enqueue(newGoldObj);
        });

        SubTransTweenAlpha(trans, 0.5f);
    }

    /// <summary>
    /// Reuses an existing TweenAlpha so pooled coins do not collect duplicate components;
    /// ResetToBeginning restores full alpha before each replay.
    /// </summary>
    void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        TweenAlpha subTransTA = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (subTransTA == null)
        {
            subTransTA = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        subTransTA.from = 1f;
        subTransTA.to = 0f;
        subTransTA.delay = delay;
        subTransTA.duration = 0.5f;
        subTransTA.method = UITweener.Method.EaseOut;

        subTransTA.ResetToBeginning();
        subTransTA.PlayForward();
    }

    internal void OnHeGuanBeat()
    {
        // The knock sound plays only when no animation is running on the avatar root.
        if (!goHeGuanAvatarRoot.GetComponent<Animation>().isPlaying)
        {
            GameSound.Instance.Play("Luck38_Music_knock", 1.0f);
        }
        Log.D(ELogTag.UnityLog, "播放荷官相应动画+下注结束+下注开始");
    }

    void DoPlayExpression(com.orange.ixvelin.bgame.TChatCfg chatCfg, uint srcUin, uint dstUin)
    {
        // Chat config key 399 is the kiss and 303 the beat.
        bool isKiss = chatCfg.Key == 399;
        Vector2 animAPosition = Vector2.zero;
        animAPosition = (Vector2)goHeGuanRewardExport.transform.position;
        Vector2 animBPosition = Vector2.zero;

        if (gameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
        {
            // The expression runs from the dealer's reward anchor to the destination player's seat
            // and is skipped when that seat has no position.
            if (!BJackController.GetInstance().GetPlayerPos(dstUin, ref animBPosition))
            {
                return;
            }
        }

        bool isBeat = chatCfg.Key == 303;
        ExpressionManager.Instance.PlayHeGuanExpression(chatCfg, srcUin, animAPosition, dstUin, animBPosition, isBeat, true);
    }

    private void Onchat1(Dictionary<string, object> data)
    {
        // Each Event_4033 schedules exactly one delayed decrement.
        StartCoroutine(DelayUpdateSendtipsTimes(data));
    }

    IEnumerator DelayUpdateSendtipsTimes(Dictionary<string, object> data)
    {
        yield return new WaitForSeconds(2.0f);
        --_sendTipsTimes;

        // Clamped because more events can arrive than tips this client counted.
        if (_sendTipsTimes < 0)
        {
            _sendTipsTimes = 0;
        }
    }

    void OnBJackGameChat1(int srcUid)
    {
        // Uses chat config 399 with the same uid as source and destination, so the resulting kiss
        // targets the tipper's own seat.
        com.orange.ixvelin.bgame.TChatCfg cfg = ConfigManager.GetInstance().GetConfig<com.orange.ixvelin.bgame.TChatCfg>(399);
        ShowHeGuanRewardInfo(cfg, srcUid, srcUid);
    }

    /// <summary>
    /// 荷官聊天
    /// </summary>
    /// <param name="UID"></param>
    /// <returns></returns>
    public IEnumerator HeguanReword(uint UID)
    {
        // CanChangeText works as a lock so that only one ChangeText loop runs. After that loop
        // drains the queue, the bubble is hidden and the lock is released.
        if (GameInfo.Instance().CanChangeText)
        {
            yield return StartCoroutine(ChangeText());
            goHeGuanRewardChat.SetActive(false);
            GameInfo.Instance().CanChangeText = true;
        }
    }

    /// <summary>
    /// Drains EventResID, skipping ids that have no player info. Each remaining id shows one of
    /// five lines for 2 s, followed by the player's name.
    /// </summary>
    IEnumerator ChangeText()
    {
        GameInfo.Instance().CanChangeText = false;
        while (GameInfo.Instance().EventResID.Count > 0)
        {
            uint id = GameInfo.Instance().EventResID.Dequeue();

            if (!GameInfo.Instance().palyerID2Info.ContainsKey(id))
            {
                continue;
            }

            int ChatCount = 5;
            int nMin = 0;
            int nMax = ChatCount;
            // Range with int arguments excludes the maximum, giving 0 to 4. For example, 2 yields
            // index 408 and key "00408_HeGuan".
            int Random = UnityEngine.Random.Range(nMin,nMax);

            int Language_HeGuanStartIndex = 406;
            Language_HeGuanStartIndex += Random;
            string key = string.Format("{0:D5}_HeGuan",Language_HeGuanStartIndex);
            goHeGuanRewardChat.SetActive(true);
            HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText(key) + PlayerDataUtil.GetPlayerName((GameInfo.Instance().palyerID2Info[id].NickName), true, true);
            yield return new WaitForSeconds(2f);
        }
    }
}
