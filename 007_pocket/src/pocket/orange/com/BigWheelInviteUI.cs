/*
 * Builds and drives the lucky-wheel panel: Initialize instantiates the BigWheel prefab under UI
 * Root and wires its buttons, OpenBigWheelPanel fills each prize slot from the prize table, and
 * ShowPlayGet shows the outcome of a draw. The start button only dispatches PlayerPlayWheelSignal;
 * BigWheelMediator makes the server request and calls back into this view, and UpdatePlayerMoney
 * carries a new coin total back out. Initialize must run before OpenBigWheelPanel or ShowPlayGet,
 * since both use the panel, transform and labels it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using strange.extensions.mediation.impl;
using DG.Tweening;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class BigWheelInviteUI : View
    {
        public Signal PlayerPlayWheelSignal = new Signal();
        public Signal<long> UpdatePlayerMoney = new Signal<long>();
        private GameObject uiRoot = null;
        private GameObject startBtn;
        private GameObject backBtn = null;
        private GameObject broadCast = null;
        private Asset asset = null;

        //key - 奖项序号 value - 奖项UI
        private Dictionary<string, GameObject> PrizeItems = null;
        /// <summary>
        /// Hides the inherited transform property and points at the instantiated panel, not at this
        /// view's own object; every Find below goes through it.
        /// </summary>
        private Transform transform;
        private GameObject bigWheelPanel;
        private UILabel playTimes;

        public void Initialize()
        {
            if (uiRoot != null)
            {
                return;
            }

            GameObject parent = GameObject.Find("UI Root");

            this.asset = AssetManager.GetInstance().LoadAsset("BigWheel", eAssetType.UIPrefab);
            // On a failed load the method returns early, leaving the panel, its labels and
            // PrizeItems unset.
            if (asset == null || asset.Value == null)
            {
                return;
            }

            this.bigWheelPanel = GameObject.Instantiate(asset.Value) as GameObject;
            this.bigWheelPanel.name = "BigWheel";
            this.transform = bigWheelPanel.transform;
            // Parented to whatever object is named UI Root; position, rotation and scale are reset
            // after parenting so the prefab sits at the root's origin at unit scale.
            this.transform.parent = parent.transform;
            this.transform.localPosition = Vector3.zero;
            this.transform.localRotation = Quaternion.identity;
            this.transform.localScale = Vector3.one;

            //返回按钮事件
            this.backBtn = transform.Find("BackBtn").gameObject;
            playTimes = transform.Find("PayerTimes").gameObject.GetComponent<UILabel>();
            this.startBtn = transform.Find("WheelGameObj/WheelBg/StartBtn").gameObject;
            broadCast = transform.Find("BroadCast").gameObject;
            // Built hidden; OpenBigWheelPanel activates it.
            bigWheelPanel.SetActive(false);
            UIEventListener.Get(startBtn).onClick = StartPlayWheel;
            UIEventListener.Get(backBtn).onClick = CloseWheelPanel;
            // Created fresh on each successful Initialize, so slot lookups always refer to the
            // current panel.
            PrizeItems = new Dictionary<string, GameObject>();
        }

        //返回按钮点击事件
        private void CloseWheelPanel(GameObject go)
        {
            // Destroys the whole panel rather than just hiding it, so its GameObject and the slot
            // objects held in PrizeItems are gone afterward.
            bigWheelPanel.SetActive(false);
            GameObject.DestroyImmediate(bigWheelPanel);
        }

        private void StartPlayWheel(GameObject go)
        {
            PlayerPlayWheelSignal.Dispatch();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        internal void OpenBigWheelPanel(Dictionary<string, Dictionary<string, object>> dictionary)
        {
            bigWheelPanel.SetActive(true);
            playTimes.text = string.Format(LauguageMgr.GetInstance().ShowText("00007_PlayTimes"),BigWheelModel.Instance().AvailableNum);
            foreach (var d in dictionary.Keys)
            {
                // A slot is found by appending the prize id to the child path, e.g. id "3" maps to
                // PrizeItemPanel/PrizeItem3; the Transform in the condition is true only when that
                // child exists, and each id is added once.
                if (!PrizeItems.ContainsKey(d) && transform.Find("PrizeItemPanel/PrizeItem" + d))
                {
                    PrizeItems.Add(d, transform.Find("PrizeItemPanel/PrizeItem" + d).gameObject);
                }
                Dictionary<string, object> temp = dictionary[d];
                if (temp.ContainsKey("ptype"))
                {
                    // ptype picks which value is formatted into the slot text: 1 uses money, 2
                    // pcnter, 3 again, and 4 a fixed text with no number; any other value leaves
                    // the slot text unchanged.
                    switch (Convert.ToInt32(temp["ptype"]))
                    {
                        //ptype -> 1 表示奖励银币
                        case 1:
                            PrizeItems[d].GetComponentInChildren<UILabel>().text = string.Format(LauguageMgr.GetInstance().ShowText("00059_PrizeItems"), Convert.ToInt32(temp["money"]));
                            break;
                        //ptype -> 2 表示奖励点券
                        case 2:
                            PrizeItems[d].GetComponentInChildren<UILabel>().text = string.Format(LauguageMgr.GetInstance().ShowText("00058_PrizeItems"), Convert.ToInt32(temp["pcnter"]));
                            break;
                        //ptype -> 3 再来一次
                        case 3:
                            PrizeItems[d].GetComponentInChildren<UILabel>().text = string.Format(LauguageMgr.GetInstance().ShowText("00057_PrizeItems"), Convert.ToInt32(temp["again"]));
                            break;
                        //ptype -> 4 谢谢参与
                        case 4:
                            PrizeItems[d].GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00056_PrizeItems");
                            break;
                        default:
                            break;
                    }
                }
            }         
        }

        /// <summary>
        /// Shows a draw result with optional keys id, money, props and again: the play count is
        /// refreshed from the model, the broadcast label copies the text of the slot that was won,
        /// a nested money total is forwarded through UpdatePlayerMoney, and props are only logged.
        /// </summary>
        internal void ShowPlayGet(Dictionary<string, object> dictionary)
        {         
            string debug = Json.Serialize(dictionary);
            Log.D(ELogTag.UnityLog, debug);
            if (!dictionary.ContainsKey("again"))
            {
                playTimes.text = string.Format(LauguageMgr.GetInstance().ShowText("00007_PlayTimes"), BigWheelModel.Instance().AvailableNum);
            }
            else
            {
                playTimes.text = string.Format(LauguageMgr.GetInstance().ShowText("00007_PlayTimes"), BigWheelModel.Instance().AvailableNum);
            }
            if (dictionary.ContainsKey("id"))
            {
                // The numeric id is turned into a string so it matches the PrizeItems keys, e.g. 5
                // becomes "5"; the slot text was filled earlier by OpenBigWheelPanel.
                broadCast.GetComponentInChildren<UILabel>().text = PrizeItems[Convert.ToString(dictionary["id"])].GetComponentInChildren<UILabel>().text;
            }
            if(dictionary.ContainsKey("money"))
            {
                object money = dictionary["money"];
                Type moneyType = money.GetType();
                // Only a nested object is read, e.g. money: {money: 1200} dispatches 1200 as a
                // long; a plain number under money is ignored.
                if(moneyType == typeof(Dictionary<string, object>))
                {
                    Dictionary<string, object> p = (Dictionary<string, object>)money;
                    string debug2 = Json.Serialize(money);
                    Log.D(ELogTag.UnityLog, debug2);
                    if(p.ContainsKey("money"))
                    {
                        Log.D(ELogTag.UnityLog, p["money"].ToString());
                        UpdatePlayerMoney.Dispatch(Convert.ToInt64(p["money"]));
                    }
                }
            }

            if (dictionary.ContainsKey("props"))
            {
                object props = dictionary["props"];
                Type propsType = props.GetType();
                if (propsType == typeof(Dictionary<string, object>))
                {
                    Dictionary<string, object> p = (Dictionary<string, object>)props;
                    string debug2 = Json.Serialize(props);
                    Log.D(ELogTag.UnityLog, "魔法道具信息" + debug2);
                }
            }

            if(dictionary.ContainsKey("again"))
            {
                playTimes.text = string.Format(LauguageMgr.GetInstance().ShowText("00007_PlayTimes"), BigWheelModel.Instance().AvailableNum);
            }
        }
    }
}
