/*
 * Queues scrolling-banner messages per integer type and hands them to BroadcastUI one at a time.
 * PushBroadcastMsg stores a message in msgQueueDict and nudges the banner; CheckMsg drains those
 * queues into cacheQueueDictForShow; PopMsg takes the next message from there and keeps it as the
 * current one until ClearCurBroadcastMsg, so repeated PopMsg calls during one scroll return the
 * same text. BroadcastUI calls PopMsg when starting a scroll and ClearCurBroadcastMsg then
 * CheckMsg when a scroll ends.
 */
using System.Collections.Generic;
using UnityEngine;

using pocket.orange.com;

namespace pocket.orange.com
{
    class BroadcastInfo
    {
        private static BroadcastInfo instance = null;
        /// <summary>
        /// Read by BroadcastUI to pick the banner's anchor offsets and scroll speed; values 0 to 3
        /// select its four layouts.
        /// </summary>
        public int broadcastMode = 0;

        private string curBroadcastMsg;
        private int curBroadcastType;

        private Dictionary<int, Queue<string>> msgQueueDict = new Dictionary<int, Queue<string>>();
        private Dictionary<int, Queue<string>> cacheQueueDictForSave = new Dictionary<int, Queue<string>>();	// 保存数据时使用的缓冲区
        private Dictionary<int, Queue<string>> cacheQueueDictForShow = new Dictionary<int, Queue<string>>();	// 拉出数据时使用的缓冲区

        private Dictionary<string, int> sysMsgStartTime = new Dictionary<string, int>();  // 系统广播-开始显示时间
        private Dictionary<string, int> sysMsgEndTime = new Dictionary<string, int>();    // 系统广播-停止显示时间
        
        /// <summary>
        /// The trim check runs before adding and uses &gt;, so a queue grows to 31 entries: at 31
        /// the oldest is dropped and the new one added, staying at 31.
        /// </summary>
        private int msgQueueCapacity = 30;
        private int cacheQueueCapacity = 30;

        private BroadcastInfo() { }

        public static BroadcastInfo Instance()
        {
            if (instance == null)
            {
                instance = new BroadcastInfo();
            }
            return instance;
        }

        /// <summary>
        /// 向列表消息队列添加消息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="content"></param>
        public void PushBroadcastMsg(int type, string content)
        {
            // Null or empty content is dropped without creating a queue or waking the banner.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            Queue<string> queue = null;
            if (!msgQueueDict.ContainsKey(type))
            {
                queue = new Queue<string>();
                msgQueueDict[type] = queue;
            }
            else
            {
                queue = msgQueueDict[type];
            }
            if (queue.Count > msgQueueCapacity)
            {
                queue.Dequeue();
            }
            queue.Enqueue(content);
            // Asks the banner to start a scroll; BroadcastUI ignores this while a scroll is
            // running or paused, and the message waits for a later CheckMsg.
            ShowBroadcast();
        }
        
        private string PopMsgByType(int type)
        {
            if (!msgQueueDict.ContainsKey(type))
            {
                return null;
            }

            Queue<string> queue = msgQueueDict[type];
            if (queue.Count > 0)
            {
                return queue.Dequeue();
            }

            return null;
        }
        /// <summary>
        /// Returns the message already being shown if there is one, which lets ResumeTweenLabel
        /// restart the same text; otherwise a new one is taken from the show cache.
        /// </summary>
        public string PopMsg()
        {
            if (curBroadcastMsg != null)
            {
                return curBroadcastMsg;
            }
            return PopCacheMsgForShow();
        }
        
        private void PushCacheMsgForShow(int type, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            
            Queue<string> queue = null;
            if (!cacheQueueDictForShow.ContainsKey(type))
            {
                queue = new Queue<string>();
                cacheQueueDictForShow[type] = queue;
            }
            else
            {
                queue = cacheQueueDictForShow[type];
            }
            if (queue.Count > cacheQueueCapacity)
            {
                queue.Dequeue();
            }
            queue.Enqueue(content);
        }

        private string PopCacheMsgByTypeForShow(int type)
        {
            Queue<string> queue;
            if (cacheQueueDictForShow.TryGetValue(type, out queue) && queue.Count > 0)
            {
                return queue.Dequeue();
            }
            return null;
        }

        /// <summary>The next message to show becomes the current one, until ClearCurBroadcastMsg.</summary>
        private string PopCacheMsgForShow()
        {
            CheckMsg();
            // Types are tried in the dictionary's enumeration order and the first with a queued
            // message wins, so earlier types are drained before later ones are reached.
            foreach (int type in cacheQueueDictForShow.Keys)
            {
                string msg = PopCacheMsgByTypeForShow(type);
                if (msg != null)
                {
                    curBroadcastMsg = msg;
                    curBroadcastType = type;
                    return msg;
                }
            }
            return null;
        }

        /// <summary>
        /// 保存待滚动消息到缓冲区
        /// </summary>
        /// <param name="type"></param>
        /// <param name="content"></param>
        private void PushCacheMsgForSave(int type, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            Queue<string> queue = null;
            if (!cacheQueueDictForSave.ContainsKey(type))
            {
                queue = new Queue<string>();
                cacheQueueDictForSave[type] = queue;
            }
            else
            {
                queue = cacheQueueDictForSave[type];
            }
            
            if (queue.Count > cacheQueueCapacity)
            {
                queue.Dequeue();
            }
            queue.Enqueue(content);
        }

        /// 是否有下一个消息需要显示，刷新
        public bool CheckMsg()
        {
            foreach (int type in msgQueueDict.Keys)
            {
                string msg;
                // Every pending message of each type is moved into the show cache, where the same
                // 31-entry trimming applies.
                while ((msg = PopMsgByType(type)) != null)
                {
                    PushCacheMsgForShow(type, msg);
                }
            }
            // True when any type still has a message to show after the move; emptied queues stay
            // in the dictionary and are skipped.
            foreach (Queue<string> queue in cacheQueueDictForShow.Values)
            {
                if (queue.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public void ClearCurBroadcastMsg()
        {
            curBroadcastMsg = null;
            curBroadcastType = 0; ;
        }

        public int GetCurBroadcastMsgInterval()
        {
            // A fixed two seconds; BroadcastUI multiplies it by 1000 for the timer delay in
            // milliseconds.
            return 2;
        }

        private void ShowBroadcast() {
            // Does nothing until BroadcastUI.Initialize has set the static instance.
            if (BroadcastUI.instance != null)
            {
                BroadcastUI.instance.TweenLabel();
            }
        }
    }
}
