/*
 * Mediator for the scrolling banner: on registration it builds the BroadcastUI view, subscribes to
 * signals that pause or resume scrolling and that raise or lower the banner's panel depth, and
 * schedules a single first scroll five seconds later. On removal it undoes the subscriptions,
 * resets the view and unregisters that timer.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;

namespace pocket.orange.com
{
    public class BroadcastMediator : Mediator
    {
        [Inject]
        public BroadcastUI View { get; set; }

        [Inject]
        public BroadcastSwitchUISignal _broadcastSwitchUISignal { get; set; }

        [Inject]
        public BroadcastChangeDepthSignal _broadcastChangeDepthSignal { get; set; }

        public BroadcastMediator() { }


        /// <summary>
        /// Mediator相关
        /// </summary>
        public override void OnRegister()
        {
            _broadcastSwitchUISignal.AddListener(OnSwitchUI);
            _broadcastChangeDepthSignal.AddListener(OnChangeBroadcastDepth);

            // The view is built before the timer is registered, so the delayed TweenLabel finds
            // the banner already in place.
            View.Initialize();

            // 准备好后延时开启一下走马灯
            GameTimer.GetInstance().Register("Broadcast UI Init", 5000, 1, OnBroadcastMsg);
        }

        /// <summary>
        /// 当View移走时
        /// </summary>
        public override void OnRemove()
        {
            _broadcastSwitchUISignal.RemoveListener(OnSwitchUI);
            _broadcastChangeDepthSignal.RemoveListener(OnChangeBroadcastDepth);
            View.Destroy();

            // Unregisters by the same name used in OnRegister.
            GameTimer.GetInstance().UnRegister("Broadcast UI Init");
        }


        /// <summary>
        /// 切换显示界面
        /// </summary>
        /// <param name="bShow"></param>
        private void OnSwitchUI(bool bShow)
        {
            // false hides the banner and pauses scrolling; true clears the pause and restarts the
            // current message if the banner was hidden.
            if (!bShow)
            {
                View.PauseTweenLabel();
            }
            else
            {
                View.ResumeTweenLabel();
            }
        }

        private void OnChangeBroadcastDepth(bool isTop)
        {
            if (View._UIRoot != null)
            {
                UIPanel panel = View._UIRoot.GetComponent<UIPanel>();
                if (panel != null)
                {
                    if (isTop)
                    {
                        // 900 puts the banner at the top depth; 3 restores the default set in
                        // BroadcastUI.Initialize.
                        panel.depth = 900;
                    }
                    else
                    {
                        panel.depth = 3;
                    }
                }
            }
        }


        private void OnBroadcastMsg(int second, float ms)
        {
            if (View !=null) {
                View.TweenLabel();
            }
        }
    }
}
