/*
 * Runs the slot machine panel. Awake publishes the panel through the static Instance, wires the
 * buttons and the tween callback, and schedules a delayed effect check. Closing plays a shrink
 * animation and calls CloseUI once the clip has finished. CloseUI destroys the panel and its gold
 * effects and stops the slot sounds, and OnDestroy calls it again. BroadCast cycles through cached
 * messages, spawning one label per call, and the add-gold button opens the market UI at most once
 * under GlobalObject.
 */
namespace pocket.orange.com
{
    using System.Collections.Generic;
    using UnityEngine;
    using Pocket;
    using Random = UnityEngine.Random;
    using System;

    public class SlotsCtrl : MonoBehaviour
    {
        public GameObject Bg;
        public GameObject CloseBtn;
        public GameObject RuleBtn;
        public GameObject RollBtn;
        public GameObject RollBtnSpt;
        public GameObject AddGoldBtn;
        public GameObject BetUpBtn;
        public GameObject BetDownBtn;
        public GameObject RulePanel;
        public GameObject CloseRuleBtn;
        public GameObject BroadCastItem;
        public GameObject BroadCastRoot;
        public UILabel PrizeTipsNum;
        public UILabel SuperPrizeTipsNum;
        public UILabel PoolLbl;
        public UILabel PrizeLbl;
        public UILabel MyTreasureLbl;
        public UILabel MyTreasureGrayLbl;
        public UILabel BetLbl;
        public UILabel BetGrayLabel;

        public Animation UIAnimation;
        public UISprite[] RollSptArray;
        public GameObject[] RollingAnimationArray;
        public GameObject DefaultIconRoot;
        public G_TweenValue TweemValue;
        public GameObject RollGoldEffect;
        public GameObject SuperGoldEffect;
        public GameObject SuperPreGoldEffect;
        public GameObject[] BGEffectArray;
        public GameObject RollResult;
        public SlotsDropListCtrl BetListCtrl;

        /// <summary>
        /// Points at the most recently awakened panel.
        /// </summary>
        public static SlotsCtrl Instance;
        private List<string> broadCastCache = new List<string>();
        private int broadCastIndex = 0;
        private readonly string defaultNum = "0";

        private bool PlayBetBtnAnim = false;

        private void Awake()
        {
            Instance = this;
            RegisterEvent();
            // Called by method name, so renaming LateCheckEffect means changing this string too.
            Invoke("LateCheckEffect", 1.0f);
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
            UIEventListener.Get(CloseRuleBtn).onClick = OnCloseRuleBtnClick;
            UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;
            // Clicking the background closes the panel just like the close button.
            UIEventListener.Get(Bg).onClick = OnCloseBtnClick;
            UIEventListener.Get(AddGoldBtn).onClick = OnAddGoldBtnClick;
            // The tween reports each intermediate value to ChangeNumDynamic, which animates the
            // prize label.
            TweemValue.BackValue = ChangeNumDynamic;
        }

        private void ClosePrizeTips()
        {
            PrizeTipsNum.transform.parent.gameObject.SetActive(false);
            SuperPrizeTipsNum.transform.parent.gameObject.SetActive(false);
        }

        private void RefreshBroadCast()
        {

        }

        private void BroadCast()
        {
            // Round-robin over the cache: with three messages the index runs 0, 1, 2, then wraps
            // to 0 and shows the first message again.
            int cacheCount = broadCastCache.Count;
            if (cacheCount > 0)
            {
                if (broadCastIndex > cacheCount - 1)
                {
                    broadCastIndex = 0;
                }
                string tipsContent = broadCastCache[broadCastIndex];
                broadCastIndex++;
                // Each call makes a new clone of BroadCastItem under BroadCastRoot at local
                // position (400, 205).
                GameObject go = (GameObject)Instantiate(BroadCastItem.gameObject);
                go.transform.parent = BroadCastRoot.transform;
                go.transform.localPosition = new Vector3(400, 205, 0f);
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                go.GetComponent<UILabel>().text = tipsContent;
                go.SetActive(true);
            }
            else
            {
                broadCastIndex = 0;
                // An empty cache resets the index and cancels any scheduled repeats of BroadCast,
                // ending the loop.
                CancelInvoke("BroadCast");
            }
        }

        private void OnCloseBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect");
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // The delay equals the clip length, so the panel is destroyed only after the shrink
            // animation has played.
            Invoke("CloseUI", UIAnimation.GetClip("tongyongsuoxiao").length);
        }

        /// <summary>
        /// Runs from the delayed close and again from OnDestroy; Unity defers Destroy to the end of
        /// the frame, so the lines after it still run in the same call.
        /// </summary>
        public void CloseUI()
        {
            // Uses Unity's overloaded null check, which also treats an already destroyed object as
            // null.
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
            GameSound.Instance.StopSound("Slots_Rolling");
            GameSound.Instance.StopSound("Slots_Coins");
            Destroy(SuperGoldEffect);
            Destroy(SuperPreGoldEffect);
        }

        private void OnRuleBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm");
            RulePanel.SetActive(true);
        }

        private void OnCloseRuleBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect");
            RulePanel.SetActive(false);
        }

        private void PlayRollBtnAnimation()
        {
            RollBtnSpt.SetActive(false);
        }

        private void OnAddGoldBtnClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonConfirm");
            OnExchangeGold();
        }


        public void RefreshPlayerTreasure()
        {
            MyTreasureLbl.fontSize = 26;
            MyTreasureGrayLbl.fontSize = 26;
            // At one billion coins or more both labels shrink from 26 to 22: 999,999,999 keeps
            // size 26, while 1,000,000,000 gets 22.
            if (DataReader.GetInstance().GetPocketPlayerInfo().llCoin64 >= 1000000000)
            {
                MyTreasureLbl.fontSize = 22;
                MyTreasureGrayLbl.fontSize = 22;
            }
            MyTreasureLbl.text = DataReader.GetInstance().GetPocketPlayerInfo().llCoin64.ToString();
        }

        public void OnEffectChange(bool show)
        {
            for (int i = 0; i < BGEffectArray.Length; i++)
            {
                BGEffectArray[i].SetActive(show);
            }
        }

        private void OnDestroy()
        {
            CloseUI();
        }
        //计数动画
        public  void ChangeNumDynamic(float value)
        {
            // The cast truncates toward zero, so 1234.9 shows as "1234".
            PrizeLbl.text = ((int)value).ToString();
        }

        private void OnExchangeGold()
        {
            AddMarketUI();
        }

        private void AddMarketUI()
        {
            // GameObject.Find returns null when no active "GlobalObject" exists, and reading
            // .transform then throws, so that object must be in the scene.
            Transform global = GameObject.Find("GlobalObject").transform;
            // Checks for an existing child named "MarketUI", so repeated clicks do not stack
            // market windows.
            if (global.Find("MarketUI") == null)
            {
                GameObject go = new GameObject();
                go.name = "MarketUI";
                go.transform.parent = global;
                go.AddComponent<MarketUI>();
            }
        }
    }
}
