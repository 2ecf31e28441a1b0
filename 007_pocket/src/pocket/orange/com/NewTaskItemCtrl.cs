/*
 * Shows one task row inside the task grid: its icon, description, coin reward, progress and a
 * status area chosen from RewardStatus. NewTaskRankHandler calls the public Refresh each time the
 * row is bound to a task. The claim button sends a reward request for the bound task's Id to the
 * game server logic.
 */
using com.tencent.pandora;
using DG.Tweening;
using UnityEngine;

namespace pocket.orange.com
{
	//任务ItemCtrl
	public class NewTaskItemCtrl : MonoBehaviour
	{
		public UITexture TaskIcon;
		public UILabel TaskNameLbl;
		public UILabel PrizeLb;
		public GameObject GetPrizeBtn;
		public UILabel ProcessLbl;
		public UILabel LbGetPrize;
		public UILabel LbDone;
		public UILabel LbDoing;

		private NewTaskInfo data;

		/// <summary>
		/// 清除UI显示
		/// </summary>
		private void Clear()
		{
			ProcessLbl.gameObject.SetActive(false);
			GetPrizeBtn.SetActive(false);
		}

	    void Start()
	    {
	        RegisterEvent();
            
            // The label text is set once, in Start; Refresh only toggles the labels' parent
            // objects.
            LbGetPrize.text = LauguageMgr.GetInstance().ShowText("00073_StatusLabel");
            LbDone.text = LauguageMgr.GetInstance().ShowText("00072_StatusLabel");
            LbDoing.text = LauguageMgr.GetInstance().ShowText("00074_StatusLabel");
	    }

		private void RegisterEvent()
		{
			UIEventListener.Get(GetPrizeBtn).onClick = OnBtnClick;
		}

		public void Refresh( NewTaskInfo info)
		{
			Clear();
			data = info;
			Refresh();
			// Cancels any Invoke still pending on this component when the row is rebound to
			// another task.
			CancelInvoke();
		}

		void Refresh()
		{
			if (data == null) return;
			// The icon is cached under a key derived from its URL. Once it loads, the widget is
			// resized to the texture's pixel size; the null checks cover a widget destroyed before
			// the load finishes.
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(data.Icon),data.Icon, TaskIcon, delegate (bool ok) {
				if (ok && TaskIcon != null && TaskIcon.mainTexture != null) {
					TaskIcon.height = TaskIcon.mainTexture.height;
					TaskIcon.width = TaskIcon.mainTexture.width;
				}
			});
			TaskNameLbl.text = data.Description;
	        // Shows progress as process over aim, for example 3/5.
	        ProcessLbl.text = string.Format("{0}/{1}",data.Process,data.Aim);
			// Only a "coins" reward is displayed; a reward without that key, or no reward at all,
			// hides the prize label.
			if(data.Reward != null && data.Reward.ContainsKey("coins"))
			{
				PrizeLb.gameObject.SetActive(true);
				PrizeLb.text = string.Format(LauguageMgr.GetInstance().ShowText("00018_PrizeLb"), data.Reward["coins"].ToString());
			}
			else
			{
                PrizeLb.gameObject.SetActive(false);
			}

            // All status parts are hidden first, so each case below turns on only its own parts; a
            // status outside 0 to 2 leaves them all hidden.
            ProcessLbl.gameObject.SetActive(false);
            GetPrizeBtn.SetActive(false);
            LbDoing.transform.parent.gameObject.SetActive(false);
            LbDone.transform.parent.gameObject.SetActive(false);

	        // Status 0 (unfinished) shows progress with the in-progress label. Status 1
	        // (completed) shows only the claim button. Status 2 (claimed) shows progress with the
	        // done label.
	        switch ((int)data.RewardStatus)
	        {
                case 0:
                    ProcessLbl.gameObject.SetActive(true);
                    LbDoing.transform.parent.gameObject.SetActive(true);
                    break;
                case 1:
                    GetPrizeBtn.SetActive(true);
                    break;
                case 2:
                    ProcessLbl.gameObject.SetActive(true);
                    LbDone.transform.parent.gameObject.SetActive(true);
                    break;
	        }
		}

        private void OnBtnClick(GameObject obj)
        {
            // Ignores a click that comes before the row has been bound to a task.
            if(data == null)
            {
                return;
            }
            GameSvrLogic.Instance().PlayerGetReward(data.Id.ToString());
        }
	}
}
