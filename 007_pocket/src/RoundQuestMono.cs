/*
 * Shows the current round quest as a small panel that scales open and shut, with its description,
 * prize count and prize icon taken from the quest config. Callers set the game model first, then
 * push quest ids through ShowQuest or UpdateQuest. A changed id rebuilds the labels, and ShowQuest
 * may also unfold the panel and register a timer that folds it again. A click on the quest icon
 * unfolds a folded panel and turns on a full-screen click mask; a tap on the mask folds it, as the
 * timer does. Each new animation first calls ClearTimer, so tweens and timers from an earlier show
 * cannot fold or resize the view midway.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using pocket.orange.com;
using com.orange.ixvelin.bgame;

public class RoundQuestMono : MonoBehaviour
{
    //任务显示时间
    private const float TIME_NEW_QUEST_SHOW_VIEW = 3f;
    //任务完成展示时间
    private const float TIME_FINISH_QUEST_SHOW_VIEW = 1.5f;
    //展开、收起动画时间
    private const float TIME_TWEEN_UNFOLD = 0.3f;
    //收起时间
    private const float TIME_CLICK_SHOW_VIEW = 86400f;
    //完成flag动画时间
    private const float TIME_FINISH_FLAG_TWEEN = 0.5f;

    //收起定时器
    private const string TIMER_KEY_FOLD_VIEW = "TIMER_KEY_FOLD_VIEW";
    //强制显示完成flag定时器
    private const string TIMER_KEY_FINISH_FLAG_SHOW = "TIMER_KEY_FINISH_FLAG_SHOW";

    public GameObject go_mainView;
    public GameObject go_clickMask;
    public GameObject go_bgMask;
    public GameObject go_finishMask;
    public UILabel lb_questDes;
    public UILabel lb_prizeNum;
    public UISprite sp_prizeGoldFlag;
    public Transform trsm_finish_flag;

    //选取状态下的flag缩放比例
    readonly Vector3 FINISH_FLAG_BIG_SCALE = Vector3.one * 2f;

    /// <summary>
    /// Quest id now shown. A value of 0 or less means there is no quest, and then a click on the
    /// icon only shows a toast.
    /// </summary>
    private int _buffQuestID = 0;
    IBJackModel _bjackModel;

    float _currentViewShowTime;

    /// <summary>
    /// Maps a config prize item id to its sprite name. ReflushView uses the first entry for any id
    /// not listed here.
    /// </summary>
    readonly Dictionary<int, string> IconFlagSpriteNameMap = new Dictionary<int, string>()
    {
        {2004000003, "Coin_Icon"},
        {2004000004, "Diamond_Icon"},
    };

    void Awake()
    {
        // Starts with the main view active but scaled to zero, so later DOScale calls can open it
        // without activating it again.
        ResetView();

        // Tapping the mask cancels the pending fold timer and any running tween, then folds at
        // once, so the timer cannot fire a second fold later.
        UIEventListener.Get(go_clickMask).onClick += (GameObject go) =>
        {
            ClearTimer();
            go_clickMask.SetActive(false);
            ExecuteFoldView(0);
        };
    }

    void OnDestroy()
    {
        ClearTimer();
    }

    public void SetGameModel(IBJackModel bjackModel)
    {
        _bjackModel = bjackModel;
    }

    public void ClickLuckGameQuestIconShowQuest()
    {
        if(_buffQuestID <= 0)
        {
            MessageManager.GetInstance().Toast("#130001");
            return;
        }

        // A near-zero x scale marks a folded panel. A panel that is already open or still
        // unfolding is left alone.
        if(this.go_mainView.transform.localScale.x <= 0.001f)
        {
            Log.D(ELogTag.RoundQuest, "RoundQuestMono->ClickLuckGameQuestIconShowQuest() play click icon anim");

            ClearTimer();

            this.go_mainView.SetActive(true);
            this.go_clickMask.SetActive(true);

            ExecuteUnfoldView();
            // The delay is in milliseconds and counts from the start of the 0.3 s unfold: (86400 +
            // 0.3) * 1000 ms. The panel therefore stays open for 86400 s (24 h) unless the click
            // mask is tapped first.
            GameTimer.GetInstance().Register(TIMER_KEY_FOLD_VIEW, (TIME_CLICK_SHOW_VIEW + TIME_TWEEN_UNFOLD) * 1000, 1, (int currCount, float millisecond) =>
            {
                this.go_clickMask.SetActive(false);
                ExecuteFoldView(0);
            });
        }
    }

    /// <summary>
    /// 显示任务
    /// </summary>
    /// <param name="needAnim">是否播放动画</param>
    /// <param name="questID">任务ID</param>
    public void ShowQuest(bool needAnim, int questID)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowQuest() isNewQuest={0}, questID={1}, buffQuestID={2}", needAnim, questID, this._buffQuestID);
        this.go_finishMask.SetActive(false);

        // Only a quest id with a config entry gets the unfold animation. With needAnim false, the
        // panel keeps whatever open or folded state it already has.
        if (needAnim)
        {
            var questSettings = ConfigManager.GetInstance().GetConfig<TRandomQuestInTFCfg>(questID);
            if (questSettings != null)
            {
                this.go_clickMask.SetActive(false);
                Log.D(ELogTag.RoundQuest, "RoundQuestMono->ShowQuest() play new quest anim");

                ClearTimer();
                ExecuteUnfoldView();
                // Folds after (3 + 0.3) * 1000 = 3300 ms, so the panel stays fully open for 3 s
                // once the unfold tween ends. ExecuteFoldView matches the timer callback signature
                // and is passed in directly.
                GameTimer.GetInstance().Register(TIMER_KEY_FOLD_VIEW, (TIME_NEW_QUEST_SHOW_VIEW + TIME_TWEEN_UNFOLD) * 1000, 1, ExecuteFoldView);
            }
        }

        // Labels are rebuilt only when the id changes, so repeating the same id just replays the
        // animation.
        if (_buffQuestID != questID)
        {
            _buffQuestID = questID;
            ReflushView();
        }
    }

    /// <summary>
    /// 刷新视图
    /// </summary>
    void ReflushView()
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->UpdateData()  _buffQuestID={0}", _buffQuestID);

        var questSettings = ConfigManager.GetInstance().GetConfig<TRandomQuestInTFCfg>(_buffQuestID);
        // An id missing from the config resets the view to its hidden, folded state instead of
        // showing stale text.
        if (questSettings == null)
        {
            Log.E(ELogTag.RoundQuest, "RoundQuestMono->UpdateData() not find quest id=" + _buffQuestID);

            //隐藏view
            ResetView();
            return;
        }

        //获取对应场次的奖励
        int sceneIndex = (_bjackModel.RoomId - 1) % questSettings.SceneCount;
        // sceneIndex wraps RoomId over the configured scenes. RoomId 1 uses ScenePrize[0]; with
        // SceneCount 3, RoomId 5 gives (5 - 1) % 3 = 1, so ScenePrize[1].
        var prize = questSettings.ScenePrize[sceneIndex].PrizeItemCnt;
        string flag = string.Empty;

        if (IconFlagSpriteNameMap.ContainsKey(questSettings.PrizeItem))
        {
            flag = IconFlagSpriteNameMap[questSettings.PrizeItem];
        }
        else
        {
            // An unknown prize item still shows the first map entry's sprite, but with a count of
            // 0.
            flag = IconFlagSpriteNameMap[2004000003];
            prize = 0;

            Log.E(ELogTag.RoundQuest, "RoundQuestMono->UpdateData() not find prize id={0}", questSettings.PrizeItem);
        }

        lb_questDes.text = questSettings.DescAll;
        lb_prizeNum.text = prize.ToString();
        sp_prizeGoldFlag.spriteName = flag;
    }

    void ClearTimer()
    {
        // Kills tweens on both the main view and the finish flag and removes both keyed timers.
        // Callers rely on this before a new unfold, so no stale fold lands on it.
        go_mainView.transform.DOKill();
        trsm_finish_flag.DOKill();
        GameTimer.GetInstance().UnRegister(TIMER_KEY_FOLD_VIEW);
        GameTimer.GetInstance().UnRegister(TIMER_KEY_FINISH_FLAG_SHOW);
    }

    /// <summary>
    /// 刷新任务
    /// </summary>
    /// <param name="questID"></param>
    public void UpdateQuest(int questID)
    {
        if (_buffQuestID != questID)
        {
            // Unlike ShowQuest, this never animates. It only hides the finish mask and refreshes
            // the labels when the id changes.
            go_finishMask.SetActive(false);
            _buffQuestID = questID;
            ReflushView();
        }
    }

    /// <summary>
    /// 展开
    /// </summary>
    void ExecuteUnfoldView()
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteUnfoldView()");

        go_mainView.transform.DOScale(Vector3.one, TIME_TWEEN_UNFOLD);
        go_bgMask.SetActive(true);
    }

    /// <summary>
    /// 收起
    /// </summary>
    void ExecuteFoldView(int currCount, float millisecond = 0f)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteFoldView()");

        go_mainView.transform.DOScale(Vector3.zero, TIME_TWEEN_UNFOLD);
        go_bgMask.SetActive(false);
    }

    /// <summary>
    /// Signature matches the timer callback. Shows the finish flag at twice its size, then shrinks
    /// it to normal size over 0.5 s.
    /// </summary>
    void ExecuteFinishFlagTween(int currCount, float millisecond = 0f)
    {
        Log.D(ELogTag.RoundQuest, "RoundQuestMono->ExecuteFinishFlagTween()");

        //设置为大标志状态
        trsm_finish_flag.gameObject.SetActive(true);
        trsm_finish_flag.localScale = FINISH_FLAG_BIG_SCALE;

        //播放FLAG变小动画
        trsm_finish_flag.DOScale(Vector3.one, TIME_FINISH_FLAG_TWEEN);
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    void ResetView()
    {
        go_mainView.SetActive(true);
        // Scale zero is the folded state that ClickLuckGameQuestIconShowQuest checks for.
        go_mainView.transform.localScale = Vector3.zero;
        go_finishMask.SetActive(false);
        go_clickMask.SetActive(false);
        go_bgMask.SetActive(false);
    }

    public void Hide()
    {
        ResetView();
    }
}
