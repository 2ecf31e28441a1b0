/*
 * Scrolls one broadcast message at a time across a banner label with DOTween. TweenLabel pulls a
 * message from BroadcastInfo and moves the label from just past the right edge to just past the
 * left; OnTweenFinished clears the message and, while more are queued and not paused, schedules
 * the next TweenLabel two seconds later, otherwise hides the banner. Pausing hides the banner,
 * resuming restarts the current message, and the static instance lets BroadcastInfo start a scroll
 * when a message arrives.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;
using MiniJSON;
using DG.Tweening;

namespace pocket.orange.com
{
    public class BroadcastUI : View
    {
        public static BroadcastUI instance = null;
        private static float TWEEN_SPEED = 90f;                     // 走马灯速度，单位为像素/秒
        private static float TWEEN_SPEED_IN_ROOM = 140f;            // 走马灯速度，单位为像素/秒
        public GameObject _UIRoot = null;
        private UILabel _UILabel = null;

        private float _rootWidth;

        private Tweener _curTween;                              // 当前执行的Tween
        private bool _isTweenPaused;
        public void Initialize()
        {
            // Set before the prefab loads, so BroadcastInfo can reach this view even when loading
            // fails; TweenLabel then returns early because _UIRoot stays null.
            instance = this;
            GameObject parent = GameObject.Find("UI Root");

            Asset UIAsset = AssetManager.GetInstance().LoadAsset("BroadcastUI", eAssetType.UIPrefab);
            if (UIAsset == null || UIAsset.Value == null)
            {
                return;
            }
                
            _UIRoot = UIAsset.Instantiate() as GameObject;
            _UIRoot.transform.parent = parent.transform;
            _UIRoot.transform.localScale = new Vector3(1, 1, 1);
            _UIRoot.name = "BroadcastUI";

            _UIRoot.SetActive(false);

            // The anchor offset is read from broadcastMode only here, while the scroll speed
            // rereads the mode on each TweenLabel.
            if (BroadcastInfo.Instance().broadcastMode == 0)        // 大厅模式
		    {
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.x = -0.180f;
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.y = -0.140f;
            }
            else if (BroadcastInfo.Instance().broadcastMode == 1)   // 房间内模式
            {
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.x = 0f;
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.y = -0.185f;
            }
            else if (BroadcastInfo.Instance().broadcastMode == 2)   // 牌桌模式
            {
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.x = 0f;
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.y = 0f;

            }else if (BroadcastInfo.Instance().broadcastMode == 3)    // 邀请界面模式
		    {
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.x = 0.250f;
                _UIRoot.GetComponent<UIAnchor>().relativeOffset.y = 0f;
            }

            _UIRoot.GetComponent<UIPanel>().depth = 3;

            _UILabel = _UIRoot.transform.FindChild("Item/Label").gameObject.GetComponent<UILabel>();

            _rootWidth = _UIRoot.transform.GetComponent<UIPanel>().width;
            
			_curTween = null;
			_isTweenPaused = false;
        }

        public void TweenLabel()
        {
            // Only one scroll runs at a time: a running tween, a pause or a missing banner makes
            // this a no-op.
            if (_UIRoot == null  || _UILabel == null || _curTween != null || _isTweenPaused)
            {
                return;
            }
            
            string msg = BroadcastInfo.Instance().PopMsg();

            if (msg != null)
            {
                _UILabel.text = msg;
                // 以下几行顺序不要乱，给Tween一个更好的执行环境
                float labelWidth = _UILabel.printedSize.x;
                // Start and end put the label's centre half a label plus half the panel plus 2
                // units past each edge, e.g. label 200 and panel 600 give 402 and -402, and at 90
                // per second the duration is (200 + 600) / 90 ≈ 8.9 s.
                float targetBegin = labelWidth / 2 + _rootWidth / 2 + 2;
                float targetEnd = -(labelWidth / 2 + _rootWidth / 2 + 2);
                Vector3 BeginPos = new Vector3(targetBegin, 0, 0);
                Vector3 EndPos = new Vector3(targetEnd, 0, 0);

                float speed = TWEEN_SPEED;
                if (BroadcastInfo.Instance().broadcastMode == 1)  // 房间内的走马灯速度要快得多
                {
                    speed = TWEEN_SPEED_IN_ROOM;
                }

                float duration = Math.Abs(labelWidth + _rootWidth) / speed;
                // Kills any tween left on the label, such as one abandoned by ResumeTweenLabel,
                // before placing it at the start.
                _UILabel.transform.DOKill();
                _UILabel.transform.localPosition = new Vector3(targetBegin,0,0);
                _curTween = _UILabel.transform.DOLocalMoveX(targetEnd,duration).SetEase(Ease.Linear); ;
                _curTween.OnComplete(OnTweenFinished);

                if (!_UIRoot.gameObject.activeSelf)
                {
                    _UIRoot.SetActive(true);
                }
            }
        }

        private void OnTweenFinished()
        {
            if (_UILabel != null)
            {
                _UILabel.text = string.Empty;
            }

            // Cleared before the next scroll is scheduled, since TweenLabel does nothing while
            // _curTween is set.
            _curTween = null;

            int broadcastInterval = BroadcastInfo.Instance().GetCurBroadcastMsgInterval();
            // Releases the finished message so the next PopMsg takes a new one.
            BroadcastInfo.Instance().ClearCurBroadcastMsg();
            if (BroadcastInfo.Instance().CheckMsg() && !_isTweenPaused)
            {
                GameTimer.GetInstance().Register("Broadcast Tween Interval", broadcastInterval * 1000, 1, NextTweenLabel);
            }
            else if (_UIRoot != null)
            {
                _UIRoot.SetActive(false);
            }
            
        }

        /// <summary>
        /// 间隔指定的时间之后开始播放下一个广播
        /// </summary>
        private void NextTweenLabel(int count,float sec)
        {
            TweenLabel();
        }

        private void OnLabelClick(GameObject obj)
        {
        }


        public void PauseTweenLabel()
        {
            // The flag also keeps OnTweenFinished from scheduling the next message.
            _isTweenPaused = true;
            if(_UIRoot && _UIRoot.activeSelf)
            {
                // The banner can be visible with no tween running, during the interval wait.
                if (_curTween != null) _curTween.Pause();
                _UIRoot.SetActive(false);
            }
        }

        public void ResumeTweenLabel()
        {
            _isTweenPaused = false;
			// The paused tween is abandoned, not resumed; TweenLabel restarts the message still
			// held as current from the right edge.
			if (_UIRoot && !_UIRoot.activeSelf)
			{
				_curTween = null;
				TweenLabel();
			}
        }

        /// <summary>
        /// Drops references only; afterward TweenLabel, pause and resume find no banner and do
        /// nothing.
        /// </summary>
        public void Destroy()
        {
            _isTweenPaused = false;
            _curTween = null;
            _UIRoot = null;
        }
    }
}
