/*
 * Connects the task view to the server and to the rest of the game. Showing the view requests all
 * tasks. Each task-list reply ("Event_509") becomes a list of NewTaskInfo objects, ordered
 * claimable, then unfinished, then claimed; the list is stored on the view and redrawn if the view
 * is open. A reward reply ("Event_4029") marks the task claimed and updates money. It then sends
 * the next claim from the one-key queue, or requests the full list again. OneKeyGetPrize fills
 * _waitGetPrizeIdList with every claimable task and sends only the first request, so claims go out
 * one at a time, each after the previous reply.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using com.tencent.pandora;

namespace pocket.orange.com
{
    public class NewTaskMediator : Mediator
    {
        [Inject]
        public NewTaskUI View { get; set; }
        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }
        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }
        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }
        [Inject]
        public ShowSignInUISignal ShowSignInUISignal { get; set; }
        [Inject]
        public TaskSignal QuestSignal { get; set; }
        [Inject]
        public IPlayerModel playermodel { get; set; }

        /// <summary>
        /// The pending one-key claims; null or empty means no chain is running. Its entries are
        /// taken from View.TaskList at the moment OneKeyGetPrize runs.
        /// </summary>
        private List<NewTaskInfo> _waitGetPrizeIdList;

        public override void OnRegister()
        {
            // Init sets NewTaskUI.Instance, which NewTaskCtrl uses to dispatch the one-key
            // command.
            View.Init();
            View.ViewSignal.AddListener(OnViewSignal);
            ShowUiSignal.AddListener(ShowTaskView);
            Messenger<List<object>>.AddListener("Event_509", OnTaskListUpdate);
            Messenger<object>.AddListener("Event_4029", OnRewardEnd);

        }
        /// <summary>
        /// Removes every listener added in OnRegister, so a removed mediator receives no more
        /// server events.
        /// </summary>
        public override void OnRemove()
        {
            View.ViewSignal.RemoveListener(OnViewSignal);
            ShowUiSignal.RemoveListener(ShowTaskView);
            Messenger<List<object>>.RemoveListener("Event_509", OnTaskListUpdate);
            Messenger<object>.RemoveListener("Event_4029", OnRewardEnd);
        }

        private void ShowTaskView(Type type)
        {
            // ShowUISignal is shared by several panels; only a request that names NewTaskUI's type
            // is handled here.
            if(type != View.GetType()) return;
            // The list is requested before the view is shown; the reply arrives later through
            // OnTaskListUpdate, which redraws the view if it is open.
            GameSvrLogic.Instance().PlayerGetAllTask(false);
            View.SetVisible(true);
        }

        public void OnTaskListUpdate(List<object> tasks)
        {
            List<NewTaskInfo> tmp = new List<NewTaskInfo>();
            List<NewTaskInfo> canGetList = new List<NewTaskInfo>();
            List<NewTaskInfo> finishList = new List<NewTaskInfo>();
            List<NewTaskInfo> undoList = new List<NewTaskInfo>();

            for (int i = 0; i < tasks.Count; i++)
            {
                NewTaskInfo oneTask = new NewTaskInfo();
                // Each entry is read as a string-keyed dictionary; a field missing from it keeps
                // its default of 0 or null.
                Dictionary<string, object> data = tasks[i] as Dictionary<string, object>;
                if (data.ContainsKey("id"))
                {
                    // Most numeric fields are unboxed straight to long, so they must arrive as
                    // long; only process goes through Convert.ToInt64 and so accepts other numeric
                    // types.
                    oneTask.Id = (long)data["id"];
                }
                if (data.ContainsKey("name"))
                {
                    // The name fills both Name and Description; task rows display Description.
                    oneTask.Name = oneTask.Description = (string)data["name"];
                }
                if (data.ContainsKey("icon"))
                {
                    oneTask.Icon = (string)data["icon"];
                }
                if (data.ContainsKey("cycle"))
                {
                    oneTask.Cycle = (long)data["cycle"];
                }
                if (data.ContainsKey("type"))
                {
                    oneTask.Type = (long)data["type"];
                }
                if (data.ContainsKey("aim"))
                {
                    oneTask.Aim = (long)data["aim"];
                }
                if (data.ContainsKey("reward"))
                {
                    oneTask.Reward = (Dictionary<string, object>)data["reward"];
                }
                if (data.ContainsKey("activated"))
                {
                    oneTask.Activated = (long)data["activated"];
                }
                if (data.ContainsKey("utime"))
                {
                    oneTask.UTime = (long)data["utime"];
                }
                if (data.ContainsKey("process"))
                {
                    oneTask.Process = Convert.ToInt64(data["process"]);
                }
                if (data.ContainsKey("rewardStatus"))
                {
                    oneTask.RewardStatus = (long)data["rewardStatus"];
                }
                if (data.ContainsKey("sort"))
                {
                    oneTask.Sort = (long)data["sort"];
                }
                if (data.ContainsKey("other"))
                {
                    oneTask.Other = (Dictionary<string, object>)data["other"];
                }
                //0未完成 1已完成  2 已领取
                switch (oneTask.RewardStatus)
                {
                    case 0:
                        undoList.Add(oneTask);
                        break;
                    case 1:
                        canGetList.Add(oneTask);
                        break;
                    default:
                        finishList.Add(oneTask);
                        break;

                }
            }
            // The final order is claimable, then unfinished, then claimed, with the reply's order
            // kept inside each group; for example, statuses 0,2,1,0 become 1,0,0,2.
            tmp.AddRange(canGetList);
            tmp.AddRange(undoList);
            tmp.AddRange(finishList);
            View.TaskList = tmp;
            if(View.IsActive())
            {
                View.RefreshList();
            }

            // Holds the number of claimable tasks in this reply.
            GameInfo.Instance().HaveRewardTask = canGetList.Count;
            // Tells other TaskSignal listeners that a fresh list has been handled.
            QuestSignal.Dispatch("OnSendGetAllTask", null);
        }

        /// <summary>
        /// Handles one reward reply. While the task view is hidden only a reply for a task in the
        /// one-key queue is handled, so a queued chain carries on; a claim made elsewhere is left
        /// to its own panel. The list is redrawn only while the task view is shown.
        /// </summary>
        private void OnRewardEnd(object obj)
        {
            Dictionary<string,object> data = obj as Dictionary<string,object>;
            // tid names the claimed task; money goes to the money-update signal and addMoney to
            // the award message.
            long taskId = Convert.ToInt64(data["tid"]);
            if(!View.IsActive() && (_waitGetPrizeIdList == null || !_waitGetPrizeIdList.Exists(t => t.Id == taskId)))
            {
                return;
            }
            long money = Convert.ToInt64(data["money"]);
            foreach (var task in View.TaskList)
            {
                if (task.Id == taskId)
                {
                    // Marks the task claimed locally, so a redraw shows the done state without
                    // waiting for a new list.
                    task.RewardStatus = 2;
                    break;
                }
            }
			// 移除待领取列表中已领取或不再待领取的任务
            if (_waitGetPrizeIdList != null)
            {
                for (int i = _waitGetPrizeIdList.Count - 1 ; i >= 0 ; i --)
                {
                    // Walks backward so RemoveAt does not skip entries. Besides the answered task,
                    // any entry no longer at status 1 is dropped; for example, queue [A,B,C] with
                    // a reply for A and B already claimed leaves [C].
                    if ( _waitGetPrizeIdList[i].Id == taskId || _waitGetPrizeIdList[i].RewardStatus != 1)
                    {
                        _waitGetPrizeIdList.RemoveAt(i);
                    }
                }
            }

            if(View.IsActive())
            {
                View.RefreshList();
            }
            MessageManager.GetInstance().AwardGetMoney(Convert.ToInt64(data["addMoney"]));
            updateMainPlayerMoney_Signal.Dispatch(money);
            // An empty or missing queue means no chain is left, so the full list is fetched again
            // from the server.
            if (_waitGetPrizeIdList == null || _waitGetPrizeIdList.Count <= 0)
            {
                GameSvrLogic.Instance().PlayerGetAllTask(false);
                QuestSignal.Dispatch("OnSendGetAllTask", null);
            }
            else
            {
                // Sends the next claim; its reply comes back into this method, so the chain
                // continues until the queue is empty.
                GameSvrLogic.Instance().PlayerGetReward(_waitGetPrizeIdList[0].Id.ToString());
            }
        }

        private void OnViewSignal(string type, int id, int index)
        {
            switch (type)
            {
                case "GoSkip":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   GoSkip  ID " + id);
                    // Closes the task panel before jumping to the target, which is given by id
                    // cast to ActivityEntryGotoType.
                    NewTaskCtrl.Instance.Close();
                    QuestSkipSignal.Dispatch((ActivityEntryGotoType) id);
                    break;
                case "GetPrize":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   GetPrize  ID " + id);
                    GameSvrLogic.Instance().GetQuestPrizeRequest(GameInfo.Instance().Uin, id);
                    break;
                case "RemoveQuest":
                    Log.D(ELogTag.Task, "Task  OnViewSignal   RemoveQuest  ID " + id);
                    break;
                case "ReceiveGifg":
                    Log.D(ELogTag.Task, "Task ReceivedGift  Type =" + id + " Gift ID = " + index);
                    break;
                case "OneKeyGetPrize":
                    // Ignored before any list has arrived or while a chain is still running, so a
                    // second press cannot start a parallel chain.
                    if (View.TaskList == null || (_waitGetPrizeIdList != null && _waitGetPrizeIdList.Count > 0))
                    {
                        return;
                    }

                    // With no task at status 1, the player gets a toast and no requests are sent.
                    if (!View.HasCompletedMission())
                    {
                        MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00297_HasCompletedMission"));
                        return;
                    }

                	_waitGetPrizeIdList = new List<NewTaskInfo>();
					foreach (var item in View.TaskList)
					{
						if (item.RewardStatus == 1)    _waitGetPrizeIdList.Add(item);
					}
					if (_waitGetPrizeIdList.Count > 0)
					{
						GameSvrLogic.Instance().PlayerGetReward(_waitGetPrizeIdList[0].Id.ToString());
					}
                    break;
            }
        }
    }
}
