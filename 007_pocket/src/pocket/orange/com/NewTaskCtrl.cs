/*
 * Drives the task panel's prefab. It wires the close, backdrop and one-key-claim buttons, feeds
 * task lists into a reusable grid, and animates opening and closing. NewTaskUI reaches it through
 * the static Instance set in Awake and calls Refresh and SetVisible on it. The one-key button
 * sends a "OneKeyGetPrize" dispatch back through NewTaskUI's ViewSignal. Showing and hiding happen
 * in two steps: the panel object toggles at once, while the scroll view toggles only after the
 * length of the enlarge or shrink clip has passed, through Invoke.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using DG.Tweening;

namespace pocket.orange.com
{
    public class NewTaskCtrl : MonoBehaviour
    {
        [HideInInspector]
        public GameObject UIRoot;

        public GameObject CloseBtn;

        public UIScrollView rankScrollView;

        public Animation UIAnimation;

        public GameObject Loading;

        public UIPanel ItemPanel;

		public GameObject BlurBG;
		public UIButton btn_OneKeyGetReward;

        private ReusableGridView rankGridView;

        private NewTaskRankHandler taskRankHandler;

        private int scrollViewHeight;	
        public static NewTaskCtrl Instance = null;

        [HideInInspector]
        private void Awake()
        {
			btn_OneKeyGetReward.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00265_OneKeyGet");
            // Set here so NewTaskUI can find this panel; nothing in this class ever clears it, so
            // it keeps pointing here while the object is inactive.
            Instance = this;

            RegisterEvent();

            // In the blackjack scene the panel's render queue is pinned to start at 4000 instead
            // of being assigned by the panel system.
            if (Application.loadedLevelName == "BlackJackScene")
            {
                gameObject.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                gameObject.GetComponent<UIPanel>().startingRenderQueue = 4000;
            }
            
            taskRankHandler = new NewTaskRankHandler();
            // The grid asks taskRankHandler for cell count, size and cells, so new data only shows
            // once SetList has run before ResetUI.
            rankGridView = ReusableGridView.CreateReusableGridView(rankScrollView, taskRankHandler, UIWidget.Pivot.Center);
            scrollViewHeight = (int)rankScrollView.panel.baseClipRegion.w;
			BlurBG.SetActive(true);
        }


        private void OnEnable()
        {
           
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
            UIEventListener.Get(BlurBG).onClick = OnCloseBtnClick; 

			UIEventListener.Get(btn_OneKeyGetReward.gameObject).onClick = OnClickOneKeyGetReward;
			
        }

		void OnClickOneKeyGetReward(GameObject go)
		{
			// The two zero arguments are not read for this command; the mediator builds the claim
			// queue itself from the view's task list.
			NewTaskUI.Instance.ViewSignal.Dispatch("OneKeyGetPrize", 0, 0);
		}

        public void Refresh(List<NewTaskInfo> list)
        {
            // The loading indicator is switched on in NewTaskUI.OpenTaskUI and hidden only here,
            // once a list has arrived.
            Loading.SetActive(false);
            RefreshList(list);
        }

        public void RefreshList(List<NewTaskInfo> list)
        {
            taskRankHandler.SetList(list);

            if (rankGridView != null)
            {
                rankGridView.ResetUI();
            }
        }

        private void OnCloseBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("ClosePanel1", 1, false, SoundType.Type_Sound, false, false);
            Close();
        }

        public void Close()
        {
            CloseUIDelay();
        }

        private void CloseUIDelay()
        {
            SetVisible(false);
        }

        public void SetVisible(bool isShow)
        {
            // A call that matches the current active state does nothing, so showing an already
            // open panel does not restart its delay.
            if (this.gameObject.activeSelf != isShow)
            {
                if (isShow)
                {
                    this.gameObject.SetActive(isShow);
                    // The scroll view stays off until the enlarge clip's length has passed; then
                    // delayShowContent turns it on and repositions it.
                    Invoke("delayShowContent", UIAnimation.GetClip("tongyongfangda").length);
                }
                else
                {
                    // The panel stays active while the shrink clip plays; delayClosePanel
                    // deactivates it and its scroll view after the clip's length.
                    UIAnimation.PlayQueued("tongyongsuoxiao");
                    Invoke("delayClosePanel", UIAnimation.GetClip("tongyongsuoxiao").length);

                }
            }
        }

        private void delayClosePanel()
        {
            rankScrollView.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }

        private void delayShowContent()
        {
            rankScrollView.gameObject.SetActive(true);
            rankScrollView.UpdatePosition();
        }

        /// <summary>
        /// Counts the grid children whose own active flag is set; for example, 6 children with 4 of
        /// them active returns 4.
        /// </summary>
        private int GetGridViewActiveChildCount()
        {
            int count = 0;
            int num = rankGridView.Root.transform.childCount;
            for (int i = 0; i < num; i++)
            {
                if (rankGridView.Root.transform.GetChild(i).gameObject.activeSelf)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
