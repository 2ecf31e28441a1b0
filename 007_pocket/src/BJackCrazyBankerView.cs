/*
 * Shows players tipping the table's banker figure: each tip flies a chip from the sender's
 * position into goHeGuanBetExport, every fifth tip from the same sender also plays a sound and an
 * expression, and a chat bubble names each tipper in turn. Chip objects sit in _chipSet while
 * flying and move to _reuseQueue once landed, and queued ones are reused before new ones are
 * instantiated. Sender ids pass through the shared queue GameInfo.EventResID, and the shared flag
 * CanChangeText keeps a second ChangeText loop from starting while one is running. Local tipping
 * is throttled by _sendTipsTimes, which rises on each send and falls two seconds after each
 * Event_4033 message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.orange.ixvelin.bgame;
using pocket.orange.com;
using DG.Tweening;
using strange.extensions.signal.impl;

public class BJackCrazyBankerView : MonoBehaviour
{
    public GameObject chipsRootObj;
    public GameObject SendPokerRoot;

    public GameObject goHeGuanAvatarRoot;
    public GameObject goHeGuanRewardBtn;
    public GameObject goHeGuanRewardExport;
    public GameObject goHeGuanRewardChat;
    public UILabel HeGuanRewardChatLabel;

    public GameObject goHeGuanBet;
    public GameObject goHeGuanBetExport;
    /// <summary>
    /// Chip objects still tweening; OnDestroy destroys these together with the queued ones.
    /// </summary>
    private HashSet<GameObject> _chipSet = new HashSet<GameObject>();
    /// <summary>
    /// Landed chip objects waiting to be reused by GoldBetFlyToHeGuan.
    /// </summary>
    private Queue<GameObject> _reuseQueue = new Queue<GameObject>();
    /// <summary>
    /// Tip count per sender id for the life of this view; it drives the every-fifth-tip check.
    /// </summary>
    private Dictionary<int, int> _tipDic = new Dictionary<int, int>();

    public Signal HeGuanRewardBtnClick_signal = new Signal();

    static string HeGuanKissChatTimeName = "HeGuanKissChatTimeName";
    static string HeGuanKissAnimTimeName = "HeGuanKissAnimTimeName";
    static string HeGuanCommonTimeName = "HeGuanCommonTimeName";

    public static string Animation_HeGuan_Idle = "Animation_HeGuan_Idle";
    public static string Animation_HeGuan_Idle2 = "Animation_HeGuan_Idle2";
    public static string Animation_HeGuan_Beat = "Animation_HeGuan_Beat";
    public static string Animation_HeGuan_Kiss = "Animation_HeGuan_Kiss";
    private int _chatCfgId;
    private uint _destUin;
    private DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();
    /// <summary>
    /// Sends not yet matched by an Event_4033 message; each one raises the money needed for the
    /// next tip.
    /// </summary>
    private int _sendTipsTimes = 0;

    void Start()
    {
        HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText("00195_HeGuanChat");

        GameInfo.Instance().CanChangeText = true;
        // CloseWelcomeText runs after two seconds unless ShowHeGuanRewardInfo cancels it first.
        Invoke("CloseWelcomeText",2);

        Register();
    }

    public void Register()
    {
        UIEventListener.Get(goHeGuanRewardBtn).onClick = RewardBtnClick;
        Messenger<Dictionary<string, object>>.AddListener("Event_4033", Onchat1);
    }

    void OnDestroy()
    {
        Log.D(ELogTag.BlackJackCrazy, "注销事件  UnRegedit");
        foreach (var obj in _chipSet)
        {
            GameObject.Destroy(obj);
        }

        foreach (var obj in _reuseQueue)
        {
            GameObject.Destroy(obj);
        }

        // Removes the listener added in Register so Onchat1 is not reached after this view is
        // destroyed.
        Messenger<Dictionary<string, object>>.RemoveListener("Event_4033", Onchat1);
    }

    public void RewardBtnClick(GameObject go)
    {
        Log.D(ELogTag.BlackJackClassical, "rewardbtnClick");
        GameSound.Instance.Play("Luck28_Music_button");
        HeGuanRewardBtnClick_signal.Dispatch();
    }

    public void ShowHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin, BJackCrazyGameConfig gameCfg, Vector3 startPos)
    {
        // Queued before HeguanReword starts, so the ChangeText loop picks this sender up whether
        // it starts now or is already running.
        GameInfo.Instance().EventResID.Enqueue((uint)iSrcUin);
        // A sender's first tip sets 1 and later tips add one, so the fifth call for the same id
        // gives 5.
        if (_tipDic.ContainsKey(iSrcUin))
            _tipDic[iSrcUin]++;
        else
            _tipDic[iSrcUin] = 1;

        CancelInvoke("CloseWelcomeText");

        this.StartCoroutine(HandleHeGuanRewardInfo(chatCfg, iSrcUin, iDstUin, _tipDic[iSrcUin], gameCfg, startPos));
        this.StartCoroutine(HeguanReword((uint)iSrcUin));
    }

    public void OnHeGuanRewardClickBlackJack(BJackCrazyGameConfig gameCfg,BJackCrazyPlayerInfo info)
    {

        Log.D(ELogTag.BlackJackClassical, "OnHeGuanRewardClickBlackJack");
        GameSound.Instance.Play("Luck28_Music_button");
      
        DateTime _curTime = TimeHelper.ServerTime();
        TimeSpan _subTime = _curTime - mLastHeGuanClickTime;
        mLastHeGuanClickTime = _curTime;
        if (info.money < gameCfg.basic_score)
        {     
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00197_HeGuanChat"));
            return;
        }
        else if (info.money < gameCfg.min_ante + gameCfg.basic_score * (1 + _sendTipsTimes))
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00202_HeGuanChat"));
            return;
        }
        else if (TutorialSystem.GetInstance().IsTutorial && info.money < 4000)
        {
            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00203_HeGuanChat"));
            return;
        }
        // Counted before the request goes out; DelayUpdateSendtipsTimes lowers it again later.
        _sendTipsTimes++;
        GameSvrLogic.Instance().PlayerSendMoney(gameCfg.basic_score);

    }

    IEnumerator HandleHeGuanRewardInfo(TChatCfg chatCfg, int iSrcUin, int iDstUin, int curTimes, BJackCrazyGameConfig gameCfg, Vector3 startPos)
    {
        GoldBetFlyToHeGuan((uint)iSrcUin, gameCfg, startPos);
        yield return new WaitForSeconds(1.0f);
        // Only tips 5, 10, 15 and so on from a sender add the sound and then, half a second later,
        // the expression.
        if (curTimes % 5 == 0)
        {
            GameSound.Instance.Play("Luck28_Music_kiss");
            yield return new WaitForSeconds(0.5f);
            DoPlayExpression(chatCfg, (uint)iSrcUin, (uint)iDstUin, startPos);
        }

    }
    void GoldBetFlyToHeGuan(uint srcUin, BJackCrazyGameConfig gameCfg, Vector3 startPos)
    {
        GameObject newGoldObj = null;
        if (_reuseQueue.Count > 0)
            newGoldObj = _reuseQueue.Dequeue();
        else
            newGoldObj = GameObject.Instantiate<GameObject>(goHeGuanBet);
        newGoldObj.SetActive(true);
        newGoldObj.GetComponentInChildren<UILabel>().text = gameCfg.basic_score.ToString();
        // Large amounts are shortened, e.g. 25000 shows as 25K.
        if (gameCfg.basic_score >= 10000)
        {
            newGoldObj.GetComponentInChildren<UILabel>().text = (gameCfg.basic_score / 1000).ToString() + "K";
        }
        Transform trans = newGoldObj.transform;
        trans.parent = this.goHeGuanBetExport.transform;
        trans.localScale = new Vector3(0.7f, 0.7f);

        Vector3 dstPos = goHeGuanBetExport.transform.position;
        Vector3 _srcPos = startPos;
        // Position is set in world space after parenting, so the chip starts exactly at startPos
        // whatever the export node's transform is.
        trans.position = _srcPos;

        _chipSet.Add(newGoldObj);

        BetFly(trans, dstPos, newGoldObj);
    }

    void BetFly(Transform trans, Vector3 dstPos, GameObject newGoldObj)
    {
        // On arrival the object moves from the in-flight set to the reuse queue; it stays active
        // but faded out until reused.
        trans.DOMove(dstPos, 1f).SetEase(Ease.OutSine).OnComplete(() =>
        {
            _chipSet.Remove(newGoldObj);
            _reuseQueue.Enqueue(newGoldObj);
        });

        // The fade starts at 0.5 s and lasts 0.5 s, so it ends together with the 1 s move.
        SubTransTweenAlpha(trans, .5f);
    }

    void SubTransTweenAlpha(Transform subTrans, float delay)
    {
        TweenAlpha ta = subTrans.gameObject.GetComponent<TweenAlpha>();
        if (null == ta)
        {
            ta = subTrans.gameObject.AddComponent<TweenAlpha>();
        }
        ta.from = 1;
        ta.to = 0;
        ta.delay = delay;
        ta.duration = .5f;
        ta.method = UITweener.Method.EaseOut;

        // Restarting from the beginning puts alpha back to 1, which a reused chip needs after its
        // previous fade.
        ta.ResetToBeginning();
        ta.PlayForward();
    }

    void DoPlayExpression(TChatCfg chatCfg, uint srcUin, uint dstUin, Vector3 endPos)
    {
        bool isKiss = (chatCfg.Key == 399);
        Vector2 srcPos=Vector2.zero;
        srcPos = goHeGuanAvatarRoot.transform.position;
        Vector2 dstPos=Vector2.zero;
        dstPos = endPos;
        // Mirrored only when the config key is 303.
        bool flipX = (chatCfg.Key == 303);
       
         ExpressionManager.Instance.PlayHeGuanExpression(chatCfg, srcUin, srcPos, dstUin, dstPos, flipX, true);
    }
    void Onchat1(Dictionary<string, object> data)
    {
        this.StartCoroutine(DelayUpdateSendtipsTimes(data));
    }
    IEnumerator DelayUpdateSendtipsTimes(Dictionary<string, object> data)
    {
        yield return new WaitForSeconds(2);
        // Clamped at zero so extra Event_4033 messages cannot push the threshold below min_ante
        // plus one basic_score.
        _sendTipsTimes--;
        if (_sendTipsTimes < 0)
        {
            _sendTipsTimes = 0;
        }
    }
    public void OnBJackGameChat1(int srcUid, BJackCrazyGameConfig gameCfg, Vector3 startPos)
    {
        // Uses chat config 399 and passes the sender as both source and destination.
        TChatCfg chatCfg = ConfigManager.GetInstance().GetConfig<TChatCfg>(399);
        ShowHeGuanRewardInfo(chatCfg, srcUid, srcUid, gameCfg, startPos);
    }

    public IEnumerator HeguanReword(uint UID)
    {
        // If another ChangeText loop is already running, this call does nothing; the id it queued
        // is shown by that loop.
        if (GameInfo.Instance().CanChangeText)
        {
            yield return StartCoroutine(ChangeText());
            goHeGuanRewardChat.SetActive(false);
            // The flag reopens only after the queue is empty and the bubble is hidden.
            GameInfo.Instance().CanChangeText = true;
        }
    }
    IEnumerator ChangeText()
    {
        GameInfo.Instance().CanChangeText = false;
        while (GameInfo.Instance().EventResID.Count > 0)
        {
            uint ID = GameInfo.Instance().EventResID.Dequeue();
            // Ids with no entry in palyerID2Info are dropped without showing anything.
            if (GameInfo.Instance().palyerID2Info.ContainsKey(ID) == false)
            {
                continue;
            }
            int ChatCount = 5;
            int nMin = 0;
            int nMax = ChatCount;
            // Integer Range excludes the maximum, so random is 0 to 4 and the key runs from
            // 00406_HeGuan to 00410_HeGuan.
            int random = UnityEngine.Random.Range(nMin, nMax);
            int languageStartIndex = 406;
            languageStartIndex += random;
            string key = string.Format("{0:D5}_HeGuan", languageStartIndex);
            goHeGuanRewardChat.SetActive(true);
            HeGuanRewardChatLabel.text = LauguageMgr.GetInstance().ShowText(key) + PlayerDataUtil.GetPlayerName(GameInfo.Instance().palyerID2Info[ID].NickName, true, true);
            // Each name stays two seconds; ids queued meanwhile are handled by this same loop.
            yield return new WaitForSeconds(2.0f);
        }
    }
}
