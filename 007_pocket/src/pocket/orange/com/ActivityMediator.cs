/*
 * Connects the activity panel view to the game's signals and to the HTTP interface. When
 * ShowUiSignal names this view's type, the mediator requests the activity list. The reply callback
 * builds ActivityInfo records, hands them to the view ordered by sort value, and counts those with
 * rewardStatus 1 into GameInfo.HaveRewardActivity before firing the red-icon signal. Claiming a
 * reward posts Activity.getReward; a successful reply lowers that count, and the reply data
 * updates the view, the main-scene money and the on-screen messages. Every listener added in
 * OnRegister is removed in OnRemove.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Assertions;

using Newtonsoft.Json;

namespace pocket.orange.com{
	public class ActivityMediator:strange.extensions.mediation.impl.Mediator
	{
    	/// <summary>
    	/// The injected view, whose signals carry the user actions this mediator handles.
    	/// </summary>
    	[Inject]
    	public ActivityUI View {get;set;}

    	[Inject]
    	public ShowUISignal ShowUiSignal { get; set; }
    	[Inject]
    	public QuesSkiptSignal QuestSkipSignal { get; set; }
		[Inject]
		public UICloseSignal UiCloseSignal { get; set; }


        [Inject]
        public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }
        [Inject]
        public ActivityGoingToSignal ActivityGoingToSignal { get; set; }
        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }
        [Inject]
        public CloseActivityPanel_Signal closeActivityPanel_Signal { get; set; }

        /// <summary>
        /// Number of activities with rewardStatus 1 in the latest list reply. It is reset on each
        /// reply, lowered by one after each successful claim, and mirrored into
        /// GameInfo.HaveRewardActivity.
        /// </summary>
        private int _rewardActiveNum = 0;
        /// <summary>
        /// Keyed by each activity's sort value, not its id, and rebuilt on every successful list
        /// reply.
        /// </summary>
        private Dictionary<int, ActivityInfo> ActivityInfoList = new Dictionary<int, ActivityInfo>();
        /// <summary>
        /// View.Initialize runs before any listener is attached. ReqGotoSig is reached through the
        /// ActivityUI type, so it is a static signal and not one owned by this view instance.
        /// </summary>
        public override void OnRegister ()
		{
			View.Initialize ();
			ShowUiSignal.AddListener (ShowActivityView);
            View.getAllActivity.AddListener(ReqGetAllActivity);
            View.GetRewardSignal.AddListener(ReqGetReward);
            ActivityUI.ReqGotoSig.AddListener (GotoOtherModule);
			View.closeSignal.AddListener(OnViewClose);
			View.choiceActivitySignal.AddListener(OnChoiceActivity);
            View.ActivityGoingToSignal.AddListener(ActivityGoingTo);
            View.closePanel.AddListener(On_ClosePanel);
        }

        /// <summary>
        /// Forwards the view's go-to request unchanged to the injected ActivityGoingToSignal.
        /// </summary>
        private void ActivityGoingTo(int arg1, Dictionary<string, object> other)
        {
            ActivityGoingToSignal.Dispatch(arg1, other);
        }

        /// <summary>
        /// ReqGotoSig is static, so this removal is what stops it from calling into this mediator
        /// after the view is gone.
        /// </summary>
        public override void OnRemove()
        {
            ShowUiSignal.RemoveListener(ShowActivityView);
            View.GetRewardSignal.RemoveListener(ReqGetReward);
            View.getAllActivity.RemoveListener(ReqGetAllActivity);
            View.ActivityGoingToSignal.RemoveListener(ActivityGoingTo);

            ActivityUI.ReqGotoSig.RemoveListener(GotoOtherModule);
            View.closeSignal.RemoveListener(OnViewClose);
            View.choiceActivitySignal.RemoveListener(OnChoiceActivity); 
            View.closePanel.RemoveListener(On_ClosePanel);
        }

        private void On_ClosePanel()
        {
            closeActivityPanel_Signal.Dispatch();
        }
        
       /// <summary>
       /// The request carries method Activity.getAllActivity, the session key and game_param
       /// {inroom: "1"}, and it is posted to GameInfo's interface URL. ResGetAllActivity handles
       /// the reply.
       /// </summary>
       private void ReqGetAllActivity()
        {
            Dictionary<string, object> game_param = new Dictionary<string, object>();
            game_param.Add("inroom", "1");

            Dictionary<string, object> jsonObjects = new Dictionary<string, object>();
            jsonObjects.Add("game_param", game_param);
            jsonObjects.Add("method", "Activity.getAllActivity");
            jsonObjects.Add("sesskey", GameInfo.Instance().SessKey);

            string url = GameInfo.Instance().ReqInterfaceUrl;

            HttpHelper.RequestSend(url, jsonObjects, ResGetAllActivity, false);

        }

        /// <summary>
        /// 在回调函数中刷新活动链表
        /// </summary>
        /// <param name="delResult"></param>
        /// <param name="jsonObjects"></param>
        private void ResGetAllActivity(string delResult, Dictionary<string, object> jsonObjects)
        {
            //每次拿取数据之前先清空
            _rewardActiveNum = 0;

            // A null reply still publishes the reset count of 0 and fires the red-icon signal, so
            // the indicator clears when no reply data arrives.
            if (null == jsonObjects)
            {
                GameInfo.Instance().HaveRewardActivity = _rewardActiveNum;
                UpdateActivityRedIconSignal.Dispatch();
                return;
            }

            // Only code 1 together with a data list rebuilds the tabs. Any other code or data
            // shape falls through to the end, where the count (then 0) is published.
            if (jsonObjects.ContainsKey("code"))
            {
                int status = Convert.ToInt32(jsonObjects["code"]);
                if (status == 1 && jsonObjects.ContainsKey("data"))
                {
                    object dataContainer = jsonObjects["data"];

                    Type dataType = dataContainer.GetType();
                    // Only data whose runtime type is exactly List<object> is processed.
                    if (dataType == typeof(List<object>))
                    {
                        Log.D(ELogTag.BlackJack, "拉取活动成功");

                        //每次拿取网络数据之前，先清空
                        if (null != ActivityInfoList)
                        {
                            ActivityInfoList.Clear();
                        }
                        else
                        {
                            ActivityInfoList = new Dictionary<int, ActivityInfo>();
                        }

                        // Entries that are not dictionaries are skipped. The keys id, icon,
                        // icon_text, style, actTitle, content, b_pic, m_pic, mainBtnText,
                        // rewardStatus, action and sort are read without checks, so a missing one
                        // throws KeyNotFoundException. actTime, process and other are optional.
                        for (var i = 0; i < (dataContainer as List<object>).Count; i++)
                        {
                            var activityJson = (dataContainer as List<object>)[i] as Dictionary<string, object>;
                            //创建对象放进容器
                            if (null == activityJson)
                            {
                                continue;
                            }

                            ActivityInfo activityInstance = new ActivityInfo();

                            activityInstance.id = Convert.ToInt32(activityJson["id"]);
                            activityInstance.icon = activityJson["icon"] as string;
                            activityInstance.icon_text = activityJson["icon_text"] as string;
                            activityInstance.style = Convert.ToInt32(activityJson["style"]);
                            activityInstance.actTitle = activityJson["actTitle"] as string;
                            //活动时间
                            if (activityJson.ContainsKey("actTime"))
                            {
                                activityInstance.actTime = activityJson["actTime"] as string;
                                Log.D(ELogTag.BlackJack, "活动时间具体是多少" + activityInstance.actTime);
                            }

                            activityInstance.content = activityJson["content"] as string;
                            activityInstance.b_pic = activityJson["b_pic"] as string;
                            activityInstance.m_pic = activityJson["m_pic"] as string;
                            activityInstance.mainBtnText = activityJson["mainBtnText"] as string;
                            //活动的完成状态
                            activityInstance.rewardStatus = Convert.ToInt32(activityJson["rewardStatus"]);
                            activityInstance.action = Convert.ToInt32(activityJson["action"]);
                            Log.D(ELogTag.Activity, activityInstance.mainBtnText+"任务完成状态" + activityInstance.rewardStatus);

                            // Each activity with status 1 adds one to the red-icon count, e.g.
                            // statuses 1, 0, 1 give a count of 2.
                            if (activityInstance.rewardStatus == 1)
                            {
                                _rewardActiveNum++;
                            }

                            activityInstance.sort = Convert.ToInt32(activityJson["sort"]);

                            if (activityJson.ContainsKey("process"))
                            {
                                activityInstance.process = activityJson["process"] as string;
                            }

                            if (activityJson.ContainsKey("other"))
                            {
                                activityInstance.other = activityJson["other"] as Dictionary<string, object>;
                            }

                            // The dictionary is keyed by sort, so two activities with the same
                            // sort value make Dictionary.Add throw.
                            ActivityInfoList.Add(activityInstance.sort, activityInstance);

                        }

                        Log.D(ELogTag.BlackJack, "总共有多少个活动" + ActivityInfoList.Count);

                        // Sorts the sort values in ascending order and re-keys the activities 0,
                        // 1, 2 and so on in that order. For example, sort values 30, 10, 20 give
                        // key 0 to sort 10, key 1 to sort 20 and key 2 to sort 30, and the view
                        // receives this new dictionary.
                        List<int> keys = new List<int>();

                        Dictionary<int, ActivityInfo> info = new Dictionary<int, ActivityInfo>();

                        foreach (var key in ActivityInfoList.Keys)
                        {
                            keys.Add(key);
                        }

                        keys.Sort();

                        for (int i = 0; i < keys.Count; i++)
                        {
                            info.Add(i, ActivityInfoList[keys[i]]);
                        }

                        View.RereashTabs(info);
                    }
                }
            }

            // Every path that gets past the null check ends here, so GameInfo and the red icon
            // reflect the count from this reply.
            GameInfo.Instance().HaveRewardActivity = _rewardActiveNum;
            UpdateActivityRedIconSignal.Dispatch();
            return;
        }

		/// <summary>
		/// ShowUiSignal fires for any UI type, and only this view's type goes on.
		/// HaveRewardActivity is set from the current count, and ResGetAllActivity overwrites it
		/// when it handles its reply.
		/// </summary>
		void ShowActivityView(System.Type type)
		{
			if(type!=View.GetType()) return;
			
			ReqGetAllActivity();
			GameInfo.Instance().HaveNotice = 0;
			GameInfo.Instance().HaveActivity = 0;
            GameInfo.Instance().HaveRewardActivity = _rewardActiveNum;
            View.SetVisible(true);
		}
        
		/// <summary>
		/// Passes the view's go-to type on through QuestSkipSignal.
		/// </summary>
		void GotoOtherModule(ActivityEntryGotoType type)
		{
            QuestSkipSignal.Dispatch(type);
		}
		/// <summary>
		/// Asks for the UI to close by dispatching UiCloseSignal with 0.
		/// </summary>
		void OnViewClose()
		{
			UiCloseSignal.Dispatch(0);
		}
		/// <summary>
		/// Choosing an activity only refires the red-icon signal; the count itself is left
		/// unchanged.
		/// </summary>
		void OnChoiceActivity()
		{
            UpdateActivityRedIconSignal.Dispatch();
        }


        /// <summary>
        /// 领取活动奖励
        /// </summary>
        /// <param name="id"></param>
        private void ReqGetReward(int id)
        {
            Dictionary<string, object> jsonObjects = new Dictionary<string, object>();
            Dictionary<string, object> game_param = new Dictionary<string, object>();

            jsonObjects.Add("lid", Convert.ToInt32(GameInfo.Instance().Uin));
            game_param.Add("id", id);
            jsonObjects.Add("game_param", game_param);

            jsonObjects.Add("method", "Activity.getReward");
            jsonObjects.Add("sesskey", GameInfo.Instance().SessKey);
            string url = GameInfo.Instance().ReqInterfaceUrl;

            HttpHelper.RequestSend(url, jsonObjects, (result, jsonObjects1) =>
            {
                Log.D(ELogTag.Activity, "执行领奖回调函数");

                // A null reply is ignored, leaving the count and the view unchanged.
                if (null == jsonObjects1)
                {
                    return;
                }

                if (jsonObjects1.ContainsKey("code"))
                {
                    int status = Convert.ToInt32(jsonObjects1["code"]);
                    // Only code 1 lowers the count by one and republishes it. The data block below
                    // is processed whatever the code is.
                    if (status == 1)
                    {
                    //剩余活动领奖次数减一
                    _rewardActiveNum--;
                        GameInfo.Instance().HaveRewardActivity = _rewardActiveNum;
                        UpdateActivityRedIconSignal.Dispatch();
                    }

                    // data must be a dictionary. Its id key is required, while mainBtnText,
                    // rewardStatus, money, props and msg are each optional.
                    if (jsonObjects1.ContainsKey("data") && jsonObjects1["data"].GetType() == typeof(Dictionary<string, object>))
                    {
                        Dictionary<string, object> dataContainer = (Dictionary<string, object>)jsonObjects1["data"];

                        // 活动可以领取，点击就是出现“已领取”
                        int actId = Convert.ToInt32(dataContainer["id"]);

                        string mainBtnText = string.Empty;
                        if (dataContainer.ContainsKey("mainBtnText"))
                        {
                            mainBtnText = Convert.ToString(dataContainer["mainBtnText"]);
                        }

                        //将服务器返回的完成状态传过去
                        if (dataContainer.ContainsKey("rewardStatus"))
                        {
                            int rewardStatus = Convert.ToInt32(dataContainer["rewardStatus"]);
                            Log.D(ELogTag.Activity, "任务完成状态" + rewardStatus.ToString());
                            View.AfterGetReward(rewardStatus, actId,mainBtnText);
                        }

                        //用于更新金币
                        if (dataContainer.ContainsKey("money") && dataContainer["money"].GetType() == typeof(Dictionary<string, object>))
                        {
                            Dictionary<string, object> moneyContainer = (Dictionary<string, object>)dataContainer["money"];
                            //更新主场景金币
                            updateMainPlayerMoney_Signal.Dispatch(Convert.ToInt64(moneyContainer["money"]));
                            //领取提示信息
                            MessageManager.GetInstance().AwardGetMoney(Convert.ToInt64(moneyContainer["addMoney"]));
                        }
                        //领取道具
                        if (dataContainer.ContainsKey("props") && dataContainer["props"].GetType() == typeof(Dictionary<string, object>))
                        {

                            // The pcnter value fills the localized 00058_PrizeItems format string.
                            Dictionary<string, object> moneyContainer = (Dictionary<string, object>)dataContainer["props"];
                            MessageManager.GetInstance().LightAwardMsg(string.Format(LauguageMgr.GetInstance().ShowText("00058_PrizeItems"), Convert.ToInt32(moneyContainer["pcnter"])));
                        }

                        if (dataContainer.ContainsKey("msg"))
                        {
                            // The cast requires msg to be a string or null, and a null or empty
                            // message shows no toast.
                            string msg = (string)dataContainer["msg"];
                            if (!string.IsNullOrEmpty(msg))
                            {
                                // not text from lauguage,so use string method
                                MessageManager.GetInstance().Toast(msg);
                            }
                        }
                        
                    }
                }
            }, false);
        }
	}
}
