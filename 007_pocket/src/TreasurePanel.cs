/*
 * Shows the player's task list and a timed treasure box. Init caches child widgets, subscribes to
 * four Messenger events and requests the tasks; Destroy removes the same four listeners. Open and
 * Close play the panel animation forward or backward, guarded by _panelStatus. Event_509 rebuilds
 * the task rows and TaskDic, and Event_4031 sets the box sprite, remaining time and reward. Update
 * counts the time down while IsInGame is set and enables the claim button at zero. Claims go to
 * GameSvrLogic, and the replies return as Event_4032 for the box and Event_4029 for a task.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;
using System.Collections.Generic;
using System;
public class TreasurePanel : View
{


    public UIScrollView ScrollView;
    public UIGrid Grid;
    public TaskItemHander TaskItemPrefab;

    public UISprite BaoXiangSprite;
    public GameObject BaoXiangEffect;
    public UISprite BaoXiangSprite_OpenFull;
    public UISprite BaoXiangSprite_OpenEmpty;
    public UISprite BaoXiangSprite_Close;

    public GameObject Loading;

    /// <summary>
    /// True while the panel is open; it turns a repeated Open or Close into a no-op.
    /// </summary>
    bool _panelStatus = false;
    UIButton reward_button;
    UILabel reward_buttonLabel;
    UILabel CountdownTime1;
    UILabel CountdownTime2;
    UILabel CountdownTime3;
    UILabel CountdownTime4;
    UILabel _rewardLabel;

    /// <summary>
    /// Seconds left on the box, taken from the last status reply; they count down only while reduce
    /// is true.
    /// </summary>
    float remainTime = 0;
    bool reduce = false;
    /// <summary>
    /// Kept from the last status reply so the box claim reply can show how much was won.
    /// </summary>
    long rewardChip = 0;

    /// <summary>
    /// Maps task id to its row; it is rebuilt with the grid and read by OnRewardEnd to relabel a
    /// claimed task.
    /// </summary>
    Dictionary<string, TaskItemHander> TaskDic = new Dictionary<string, TaskItemHander>();

    [Inject]
    public TaskSignal TaskSignal { get; set; }
    /// <summary>
    /// Static, so it is shared by every panel; the mediator sets it while the panel is registered,
    /// and Update counts down only while it is true.
    /// </summary>
    public static bool IsInGame = false;

    public void Init()
    {
        // Init must run before Open, Close or any handler, since these widget references stay null
        // until then.
        reward_button = transform.Find("reward_button").GetComponent<UIButton>();
        UIEventListener.Get(transform.Find("reward_button").gameObject).onClick = On_TreasureReward;
        reward_buttonLabel = transform.Find("reward_button/Label").GetComponent<UILabel>();
        reward_button.isEnabled = false;
        reward_buttonLabel.text = LauguageMgr.GetInstance().ShowText("00074_StatusLabel");
        CountdownTime1 = transform.Find("Time/Label1").GetComponent<UILabel>();
        CountdownTime2 = transform.Find("Time/Label2").GetComponent<UILabel>();
        CountdownTime3 = transform.Find("Time/Label3").GetComponent<UILabel>();
        CountdownTime4 = transform.Find("Time/Label4").GetComponent<UILabel>();
        _rewardLabel = transform.Find("RewardMoney").GetComponent<UILabel>();

        ///初始化任务================================================
        Messenger<List<object>>.AddListener("Event_509", OnTaskListUpdate2);
        Messenger.AddListener("Event_4032", On_TreasureBoxRewardSuccess);
        Messenger<object>.AddListener("Event_4029", OnRewardEnd);
        Messenger<int, Dictionary<string, object>>.AddListener("Event_4031", On_TreasureBoxStatusChange);
        UIEventListener.Get(transform.Find("Click Area").gameObject).onClick = OnClickEmptyArea;
        GameSvrLogic.Instance().PlayerGetAllTask(true);
    }
    public void Destroy()
    {
        Messenger<List<object>>.RemoveListener("Event_509", OnTaskListUpdate2);
        Messenger.RemoveListener("Event_4032", On_TreasureBoxRewardSuccess);
        Messenger<int, Dictionary<string, object>>.RemoveListener("Event_4031", On_TreasureBoxStatusChange);
        Messenger<object>.RemoveListener("Event_4029", OnRewardEnd);
    }
    public void Open()
    {
        if (!_panelStatus)
        {
            // Old rows go at once and Loading stays up until DelayUpdateGrid runs after the new
            // list arrives.
            ClearGrid();
            TaskDic.Clear();
            Loading.SetActive(true);
            GameSound.Instance.Play("OpenPanel1");
            _panelStatus = true;

            GameSvrLogic.Instance().PlayerGetAllTask(true);
            GameSvrLogic.Instance().PlayerGet();

            Animation ani = GetComponent<Animation>();
            AnimationState state = ani["TreasurePanelUI_Ani"];
            // Plays from time 0 at normal speed; Close reuses the same clip backward.
            ani.Play(state.name);
            state.speed = 1f;
            state.time = 0;
        }
    }
    public void Close()
    {
        if (_panelStatus)
        {
            GameSound.Instance.Play("ClosePanel1");
            Animation ani = GetComponent<Animation>();
            AnimationState state = ani["TreasurePanelUI_Ani"];
            ani.Play(state.name);
            // The clip runs backward from its end, and DelayClose removes the rows only after that
            // much time, so they stay visible while the panel animates out.
            state.speed = -1f;
            state.time = state.length;
            Invoke("DelayClose", state.length);
            _panelStatus = false;
        }
    }

    void DelayClose()
    {
        ClearGrid();
        TaskDic.Clear();
    }

    void On_TreasureBoxStatusChange(int code, Dictionary<string, object> dic)
    {
        // Code 1 shows a full box with the reward ready. Code -2 shows an empty box and locks the
        // button as claimed. Code -3 shows a closed box and starts the countdown. Any other code
        // shows a closed box and leaves reduce as it was.
        if (code == 1)
        {
            Log.D(ELogTag.UnityLog, "可以领奖了");
            GameInfo.Instance().HaveRewardTreasure = 1;

            reduce = true;
            BaoXiangSprite.atlas = BaoXiangSprite_OpenFull.atlas;
            BaoXiangSprite.spriteName = BaoXiangSprite_OpenFull.spriteName;
            BaoXiangEffect.SetActive(true);
        }
        else
        {
            Log.D(ELogTag.UnityLog, "无奖可领");
            GameInfo.Instance().HaveRewardTreasure = 0;

            if (code == -2)
            {
                BaoXiangSprite.atlas = BaoXiangSprite_OpenEmpty.atlas;
                BaoXiangSprite.spriteName = BaoXiangSprite_OpenEmpty.spriteName;
                BaoXiangEffect.SetActive(false);

                // -1 overrides the 0 set just above, so a claimed box is told apart from one still
                // counting.
                GameInfo.Instance().HaveRewardTreasure = -1;
                reward_buttonLabel.text = LauguageMgr.GetInstance().ShowText("00072_StatusLabel");
                reward_buttonLabel.parent.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                if (code == -3)
                {
                    reduce = true;
                }
                BaoXiangSprite.atlas = BaoXiangSprite_Close.atlas;
                BaoXiangSprite.spriteName = BaoXiangSprite_Close.spriteName;
                BaoXiangEffect.SetActive(false);
            }
        }
        // Both values pass through Convert.ToInt32, so they must fit in an int, and remainTime
        // keeps no fraction.
        remainTime = Convert.ToInt32(dic["remainTime"]);
        rewardChip = Convert.ToInt32(dic["rewardChip"]);

        Log.D(ELogTag.Activity, remainTime + "=====================" + rewardChip);

        _rewardLabel.text = string.Format(LauguageMgr.GetInstance().ShowText("00340_Reward"), rewardChip);

        // Dispatched after GameInfo.HaveRewardTreasure has changed, so listeners see the new
        // value.
        TaskSignal.Dispatch(string.Empty, null);

        // The immediate call shows the new digits and button state without waiting for Update; it
        // runs even when IsInGame is false.
        UpdateTreasureBoxTime();
    }

    public void On_TreasureReward(GameObject obj)
    {
        Log.D(ELogTag.Event, "On_TreasureReward.......");
        // Only sends the request; the button and label change when Event_4032 arrives.
        GameSvrLogic.Instance().PlayerReward();
    }
    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="obj"></param>
    void OnClickEmptyArea(GameObject obj)
    {
        Close();
    }
    /// <summary>
    /// 任务领取回调
    /// </summary>
    /// <param name="obj"></param>
    void OnRewardEnd(object obj)
    {
        Dictionary<string, object> dic = obj as Dictionary<string, object>;
        Log.D(ELogTag.Event, dic["tid"].ToString());
        string tid = dic["tid"].ToString();
        // Skips the label if tid is not in TaskDic, for example when the list was cleared by Close before
        // the reply came.
        TaskItemHander taskItem;
        // A task claim marks its row as claimed right away, then asks for the whole list again,
        // which rebuilds every row through Event_509.
        if (TaskDic.TryGetValue(tid, out taskItem))
            taskItem.transform.Find("TaskRewardBtn/Label").GetComponent<UILabel>().text = LauguageMgr.GetInstance().ShowText("00072_StatusLabel");
        MessageManager.GetInstance().AwardGetMoney(Convert.ToInt64(dic["addMoney"]), null);
        GameSvrLogic.Instance().PlayerGetAllTask(true);
    }
    /// <summary>
    /// 宝箱奖励回调
    /// </summary>
    void On_TreasureBoxRewardSuccess()
    {
        // The button stays locked until a later status reply or the countdown enables it; the
        // amount shown is rewardChip from the last Event_4031.
        reward_button.isEnabled = false;
        reward_buttonLabel.text = LauguageMgr.GetInstance().ShowText("00074_StatusLabel");   

        MessageManager.GetInstance().AwardGetMoney(rewardChip, null);

        GameSvrLogic.Instance().PlayerGet();
        // The signal goes through DataReader here rather than the injected TaskSignal used
        // elsewhere in this class.
        DataReader.GetInstance().GetSignal<TaskSignal>().Dispatch(string.Empty, null);
    }

    void ShowTips(string strInfo)
    {
        BlackJackGameMainView.Instance.ShowTips(strInfo);
        // A one-shot 2000 ms timer keyed by the tip text calls the two-argument DelayClose, which
        // closes the tip.
        GameTimer.GetInstance().Register("Func_" + strInfo, 2000, 1, DelayClose);
    }

    void DelayClose(int currCount, float releaseTime)
    {
        BlackJackGameMainView.Instance.CloseTips();
    }

    /// <summary>
    /// Each entry must hold name, id, reward.coins, aim, process and rewardStatus, with inroomicon
    /// optional; a missing required key throws KeyNotFoundException. Rows are rebuilt from scratch
    /// on every update.
    /// </summary>
    public void OnTaskListUpdate2(List<object> tasks)
    {
        ClearGrid();
        TaskDic.Clear();
        int have_reward = 0;
        for (int i = 0; i < tasks.Count; i++)
        {
            Dictionary<string, object> dic = (Dictionary<string, object>)(tasks[i]);

            GameObject go = Instantiate(TaskItemPrefab.gameObject) as GameObject;
            go.transform.parent = Grid.transform;
            go.transform.localScale = TaskItemPrefab.transform.localScale;
            go.SetActive(true);
            TaskItemHander tItem = go.GetComponent<TaskItemHander>();

            tItem.TaskName.text = dic["name"] as string;
            go.name = dic["id"].ToString();
            Dictionary<string, object> reward = dic["reward"] as Dictionary<string, object>;
            tItem.RewardMoney.text = string.Format(LauguageMgr.GetInstance().ShowText("00340_Reward"), reward["coins"].ToString());
            long aim = Convert.ToInt64(dic["aim"]);
            long process = Convert.ToInt64(dic["process"]);
            tItem.TaskProcess.text = process.ToString() + "/" + aim;
            // Float division, so process 3 of aim 10 shows "3/10" and a 0.3 bar; aim 0 yields
            // Infinity or NaN instead of throwing.
            float value = (float)process / (float)aim;
            tItem.ProgressBar.value = value;

            UIButton btn = tItem.RewardBtn;
            UILabel label = tItem.RewardBtnLabel;
            string state = dic["rewardStatus"].ToString();
            // Status "1" is the only one counted in have_reward; any value other than 0, 1 or 2
            // leaves the button as the prefab had it.
            if (state == "0")
            {
                //进行中
                btn.isEnabled = false;
                label.text = LauguageMgr.GetInstance().ShowText("00074_StatusLabel");
            }
            else if (state == "1")
            {
                //可以领取
                have_reward++;
                btn.isEnabled = true;
                label.text = LauguageMgr.GetInstance().ShowText("00073_StatusLabel");

            }
            else if (state == "2")
            {
                //已领取
                btn.isEnabled = false;
                label.text = LauguageMgr.GetInstance().ShowText("00072_StatusLabel");
            }

            if (dic.ContainsKey("inroomicon"))
            {
                string head = dic["inroomicon"].ToString();

                // Once the cached image loads, the icon is resized to the texture's own size.
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(head), head, tItem.TaskIcon, new Callback<bool>((ok) =>
                {
                    if (ok)
                    {
                        tItem.TaskIcon.width = tItem.TaskIcon.mainTexture.width;
                        tItem.TaskIcon.height = tItem.TaskIcon.mainTexture.height;
                    }
                }));
            }
            go.GetComponent<TaskItemHander>().taskID = dic["id"].ToString();

            Log.D(ELogTag.Task, dic["id"].ToString());
            // Add throws ArgumentException if two entries share an id.
            TaskDic.Add(dic["id"].ToString(), tItem);
        }
        GameInfo.Instance().HaveRewardTask = have_reward;
        TaskSignal.Dispatch(string.Empty, null);
        // Destroy takes effect only at the end of the frame, so waiting one frame keeps the
        // removed rows out of Reposition.
        StartCoroutine(DelayUpdateGrid());
    }

    void ClearGrid()
    {
        // Walks from the last child down, so the indexes still to visit are not shifted by
        // removals.
        for (int i = Grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(Grid.transform.GetChild(i).gameObject);
        }
    }

    System.Collections.IEnumerator DelayUpdateGrid()
    {
        yield return 0;
        Grid.Reposition();
        ScrollView.ResetPosition();
        Loading.SetActive(false);
    }

    void Update()
    {
        // Outside a game the countdown freezes, and only status replies update it.
        if (IsInGame)
        {
            UpdateTreasureBoxTime();
        }
    }
    void UpdateTreasureBoxTime()
    {
        if (reduce)
        {
            // Counts down by real frame time, so the timer keeps to wall-clock seconds at any
            // frame rate.
            remainTime -= Time.deltaTime;
            // At zero the countdown stops, the claim button unlocks and the box turns full; above
            // zero, the button stays locked on each frame.
            if (remainTime <= 0)
            {
                reduce = false;
                remainTime = 0;
                GameInfo.Instance().HaveRewardTreasure = 1;
                reward_button.isEnabled = true;
                reward_buttonLabel.text = LauguageMgr.GetInstance().ShowText("00071_RewardbuttonLabel");
                TaskSignal.Dispatch(string.Empty, null);

                BaoXiangSprite.atlas = BaoXiangSprite_OpenFull.atlas;
                BaoXiangSprite.spriteName = BaoXiangSprite_OpenFull.spriteName;
                BaoXiangEffect.SetActive(true);
            }
            else
            {
                GameInfo.Instance().HaveRewardTreasure = 0;
                reward_button.isEnabled = false;
                reward_buttonLabel.text = LauguageMgr.GetInstance().ShowText("00070_RewardbuttonLabel");
            }

            // Example: remainTime 90 gives minute 1 and second 30, shown as 0 1 3 0; 7500 seconds
            // gives minute 125, shown as 2 5 0 0.
            int minute = (int)(remainTime / 60);
            int second = (int)(remainTime % 60);
            CountdownTime4.text = Convert.ToString(second % 10);
            CountdownTime3.text = Convert.ToString(second / 10);
            CountdownTime2.text = Convert.ToString(minute % 10);
            CountdownTime1.text = Convert.ToString(minute / 10 % 10);
        }
    }
}
