/*
 * Builds and runs the ranking window. Initialize instantiates the RankUI prefab under "UI Root",
 * finds its widgets, creates a reusable grid view over the scroll panel, and wires click handlers
 * and the "Event_4500" listener. Tab clicks set _rankTab, and RefreshNodes pulls that tab's nodes
 * from IRankModel, sizes the clip region and refills the grid. OnSwitchRank shows a lazily loaded
 * RankTypeSelect overlay in place of the list or hides it again. Opening slides the root in and
 * reveals the list after showTimeDelay; closing slides it out, then CloseUI clears the model and
 * destroys the view.
 */
using pocket.orange.com;
using UnityEngine;
using System.Collections;
using System;
using Pocket;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    public class RankUI : View
    {
        /// <summary>
        /// The instantiated prefab; it stays null when the prefab fails to load, which turns
        /// SetVisible into a no-op.
        /// </summary>
        GameObject uiRoot;
        GameObject closeBtn;
        UIScrollView rankScrollView;
        UIPanel myPanel;
        Animation uiAnimation;
        GameObject blackMask;

        GameObject fSubTab;
        GameObject wSubTab;
        GameObject accountSwitchUI;
        UILabel myRankLbl;
        UILabel weekTipLabel;
        UIToggle fTog, wTog;
        GameObject fTogBG, wTogBG,labelBG;
        UILabel fTogLab, wTogLab;
        UIToggle fSubTotalWealth;
        UIToggle fSubWeekWealth;

        UILabel wRankTips;
        UIToggle wSubTotalWealth;
        UIToggle wSubWeekWealth;
        Asset asset;
        Asset _rankTypeAsset;

        GameObject selectTog;

        ReusableGridView m_rankGridView;
        RankUIRankHandler m_RankUIRankHandler;

        /// <summary>
        /// Clip height taken once in Initialize. RefreshNodes adds to this baseline rather than to
        /// the current height, so repeated refreshes never make the clip more than 5 taller.
        /// </summary>
        float _scrollViewHeight;


        GameObject SwitchRank;
        GameObject RankTypeSelect;

        public Signal showAccountSwitchUI = new Signal();

        public RankTab _rankTab = RankTab.friend;

        /// <summary>
        /// Chooses which own-rank entry RefreshNodes reads and which toggle InitTog selects; it is
        /// set through Refresh, separately from _rankTab.
        /// </summary>
        RankType rankType = RankType.WRankWealth;

        /// <summary>
        /// True while the RankTypeSelect overlay is shown in place of the list panel.
        /// </summary>
        bool isSwitchRank;

        [Inject]
        public IRankModel RankModel { get; set; }

        /// <summary>
        /// Off-screen end point of the root slide tween; the on-screen point is x = 180.
        /// </summary>
        Vector3 posRankLeft = new Vector3(-1349, 0, 0);

        int direct = 1;

        public Signal<RankType> TabChangedSignal = new Signal<RankType>();
        public void Initialize()
        {
            GameObject obj = GameObject.Find("UI Root");
            // If the prefab is missing, the method returns before any widget field is set.
            asset = AssetManager.GetInstance().LoadAsset("RankUI", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject go = Instantiate(asset.Value) as GameObject;
            go.name = "RankUI";

            Transform goTransform = go.transform;
            goTransform.parent = obj.transform;
            goTransform.localPosition = Vector3.zero;
            goTransform.localRotation = Quaternion.identity;
            goTransform.localScale = Vector3.one;

            uiRoot = go;
            blackMask = goTransform.Find("BlackMask").gameObject;

            root = goTransform.Find("Root").gameObject;
            rootTweenPosition = root.GetComponent<TweenPosition>();

            uiAnimation = goTransform.Find("Root").GetComponent<Animation>();
            SwitchRank = goTransform.Find("Root/SwitchRank").gameObject;

            UIEventListener.Get(SwitchRank).onClick = OnSwitchRank;


            closeBtn = goTransform.Find("Root/CloseBtn").gameObject;
            rankScrollView = goTransform.Find("Root/IndexPanel").GetComponent<UIScrollView>();
            myPanel = goTransform.Find("Root/IndexPanel").GetComponent<UIPanel>();

            StartCoroutine(DelayShow(showTimeDelay));
            fTog = goTransform.Find("Root/Tab/FTog").GetComponent<UIToggle>();
            wTog = goTransform.Find("Root/Tab/WTog").GetComponent<UIToggle>();

            fTogLab = goTransform.Find("Root/Tab/FTog/Label").GetComponent<UILabel>();
            wTogLab = goTransform.Find("Root/Tab/WTog/Label").GetComponent<UILabel>();
            fTogLab.text = LauguageMgr.GetInstance().ShowText("00400_RankTabTitleF");
            wTogLab.text = LauguageMgr.GetInstance().ShowText("00401_RankTabTitleW");
            fTogBG = goTransform.Find("Root/Tab/FTog/TitleBG").gameObject;
            wTogBG = goTransform.Find("Root/Tab/WTog/TitleBG").gameObject;
            myRankLbl = goTransform.Find("Root/LabelBg/MyRankLbl").GetComponent<UILabel>();
            weekTipLabel = goTransform.Find("Root/LabelBg/WeekTipLabel").GetComponent<UILabel>();
            weekTipLabel.gameObject.SetActive(false);
            labelBG = goTransform.Find("Root/LabelBg").gameObject;
            labelBG.SetActive(false);
            fSubTab = goTransform.Find("Root/FSubTab").gameObject;
            wSubTab = goTransform.Find("Root/WSubTab").gameObject;

            accountSwitchUI = goTransform.Find("Root/Bg/AccountSwitchUI").gameObject;
            GameObject SwitchBtn = accountSwitchUI.transform.Find("SwitchBtn").gameObject;
            // The account switch button closes this window first (sound, slide-out, delayed
            // CloseUI), then raises showAccountSwitchUI.
            UIEventListener.Get(SwitchBtn).onClick = (sender) =>
            {
                CloseBtnOnClick(sender);
                showAccountSwitchUI.Dispatch();
            };
            fSubTotalWealth = goTransform.Find("Root/FSubTab/FSubTotalWealth").GetComponent<UIToggle>();
            fSubWeekWealth = goTransform.Find("Root/FSubTab/FSubWeekWealth").GetComponent<UIToggle>();
            wSubTotalWealth = goTransform.Find("Root/WSubTab/WSubTotalWealth").GetComponent<UIToggle>();
            wSubWeekWealth = goTransform.Find("Root/WSubTab/WSubWeekWealth").GetComponent<UIToggle>();
            wRankTips = goTransform.Find("Root/WorldRankCoutDownTip").GetComponent<UILabel>();

            //初始化数据
            m_RankUIRankHandler = new RankUIRankHandler(this.rankType);
            m_rankGridView = ReusableGridView.CreateReusableGridView(rankScrollView, m_RankUIRankHandler);

            //记录下来ScrollView的高度，用来刷新的时候使用
            _scrollViewHeight = rankScrollView.panel.baseClipRegion.w;

            RegisterEvent();


            // Selects the friend tab half a second later by simulating a click on fTog, which
            // loads the first list.
            Invoke("RereshFTog", 0.5f);
        }

        public void RereshFTog()
        {
            OnTogClick(fTog.gameObject);
        }
        /// <summary>
        /// Two-state switch. When the overlay is closed, it loads and parents the selector once,
        /// tells it the tab from selectTog and hides the list panel. When it is open, it hides the
        /// overlay and shows the list. go is not read, so the calls with null work like a button
        /// click.
        /// </summary>
        void OnSwitchRank(GameObject go)
        {
            if (isSwitchRank == false)
            {
                if (RankTypeSelect == null)
                {
                    if (_rankTypeAsset == null)
                    {
                        _rankTypeAsset = AssetManager.GetInstance().LoadAsset("RankTypeSelect", eAssetType.UIPrefab);
                    }
                    if (_rankTypeAsset == null || _rankTypeAsset.Value == null)
                    {
                        return;
                    }
                    RankTypeSelect = Instantiate(_rankTypeAsset.Value) as GameObject;
                    RankTypeSelect.name = "RankTypeSelect";
                    RankTypeSelect.transform.parent = SwitchRank.transform.parent;
                    RankTypeSelect.transform.localScale = Vector3.one;
                    RankTypeSelect.transform.localPosition = Vector3.zero;
                }
                SwitchRank.GetComponent<UISprite>().spriteName = "switch_list2";
                if (selectTog == fTog.gameObject)
                {
                    RankTypeSelect.GetComponent<RankTypeSelect>().SetRankTab(RankTab.friend);
                }
                else
                {
                    RankTypeSelect.GetComponent<RankTypeSelect>().SetRankTab(RankTab.world);
                }
                RankTypeSelect.SetActive(true);
                myPanel.gameObject.SetActive(false);
                isSwitchRank = true;
            }
            else
            {
                if (RankTypeSelect != null)
                {
                    RankTypeSelect.SetActive(false);
                }
                SwitchRank.GetComponent<UISprite>().spriteName = "switch_list";
                ShowMyPanel();
                isSwitchRank = false;
            }
        }

        void ShowMyPanel()
        {
            myPanel.gameObject.SetActive(true);
            isSwitchRank = false;
        }
        /// <summary>
        /// Keeps the list hidden for the length of the slide-in tween, then shows it and resets the
        /// scroll view to its start position.
        /// </summary>
        IEnumerator DelayShow(float delay)
        {
            myPanel.gameObject.SetActive(false);
            yield return new WaitForSeconds(delay);
            myPanel.gameObject.SetActive(true);
            rankScrollView.ResetPosition();
        }
        public void SetVisible(bool isVisible)
        {
            if (uiRoot == null)
            {
                return;
            }

            if (uiRoot.activeSelf != isVisible)
            {
                uiRoot.SetActive(isVisible);
            }

            if (isVisible)
            {
                //还原Tog
                InitTog();
                Log.D(ELogTag.UnityLog, "SetVisible");

                wRankTips.gameObject.SetActive(false);
                RefreshNodes();
                // Forcing isSwitchRank to true makes the following OnSwitchRank take its closing
                // branch: hide any open overlay and show the list.
                isSwitchRank = true;
                OnSwitchRank(null);
                RootMove(true);
                StartCoroutine(DelayShow(showTimeDelay));
            }
            else
            {
                myPanel.gameObject.SetActive(false);
            }
        }
        private void RegisterEvent()
        {
            // All six tab and sub-tab toggles share OnTogClick; the onChange handlers below only
            // drive the switch sound.
            UIEventListener.Get(closeBtn).onClick = CloseBtnOnClick;
            UIEventListener.Get(blackMask).onClick = CloseBtnOnClick;
            UIEventListener.Get(fTog.gameObject).onClick = OnTogClick;
            UIEventListener.Get(wTog.gameObject).onClick = OnTogClick;
            UIEventListener.Get(fSubTotalWealth.gameObject).onClick = OnTogClick;
            UIEventListener.Get(fSubWeekWealth.gameObject).onClick = OnTogClick;
            UIEventListener.Get(wSubWeekWealth.gameObject).onClick = OnTogClick;
            UIEventListener.Get(wSubTotalWealth.gameObject).onClick = OnTogClick;
            EventDelegate.Add(fTog.onChange, () => { OnToggleChange(fTog); });
            EventDelegate.Add(wTog.onChange, () => { OnToggleChange(wTog); });
            // Selections broadcast by the RankTypeSelect overlay arrive here.
            Messenger<int>.AddListener("Event_4500", OnRankTypeClick);
        }
        private void UnRegisterEvent()
        {
            EventDelegate.Remove(fTog.onChange, () => { OnToggleChange(fTog); });
            EventDelegate.Remove(wTog.onChange, () => { OnToggleChange(wTog); });
            Messenger<int>.RemoveListener("Event_4500", OnRankTypeClick);
        }

        void OnRankTypeClick(int arg1)
        {
            // A selection flips the overlay state through OnSwitchRank, which closes it while it
            // is open.
            OnSwitchRank(null);
        }
        /// <summary>
        /// Returns a text key: week-earn types get "02" appended, e.g. WRankWeekEarn gives
        /// "Ranking_TitleText02", and the other types keep the base key.
        /// </summary>
        string GetTitleNameByType(RankType type)
        {
            string titleNmae = "Ranking_TitleText";
            switch (type)
            {
                case RankType.FRankWealth:
                case RankType.WRankWealth:
                    break;
                case RankType.FRankWeekEarn:
                case RankType.WRankWeekEarn:
                    titleNmae += "02";
                    break;
                default:
                    break;
            }
            return titleNmae;
        }

        public static Signal<uint> HeadClickedSignal = new Signal<uint>();

        public void Clear()
        {

        }

        /// <summary>
        /// Stores the rank type, refreshes the list only while the window is active, then reselects
        /// the matching toggle.
        /// </summary>
        public void Refresh(RankType type)
        {
            rankType = type;
            Clear();
            if (uiRoot.activeSelf)
            {
                Log.D(ELogTag.UnityLog, "Refresh");
                RefreshNodes();
            }
            InitTog();
        }

        public void Refresh_2(RankTab rankTab)
        {
            _rankTab = rankTab;
            Clear();
            if (uiRoot.activeSelf)
            {
                Log.D(ELogTag.UnityLog, "Refresh");
                RefreshNodes();
            }
        }

        /// <summary>
        /// Only WRankWeekEarn selects the world toggle; the other three types, WRankWealth
        /// included, select the friend toggle. Setting value fires onChange, so OnToggleChange may
        /// play the tab sound.
        /// </summary>
        void InitTog()
        {
            switch (rankType)
            {
                case RankType.FRankWealth:
                    selectTog = fTog.gameObject;
                    fTog.value = true;
                    break;
                case RankType.FRankWeekEarn:
                    selectTog = fTog.gameObject;
                    fTog.value = true;
                    break;
                case RankType.WRankWealth:
                    selectTog = fTog.gameObject;
                    fTog.value = true;
                    break;
                case RankType.WRankWeekEarn:
                    selectTog = wTog.gameObject;
                    wTog.value = true;
                    break;
                default:
                    break;
            }
        }

        void RefreshNodes()
        {
            //获取数据
            Dictionary<int, TRankNode> nodes = RankModel.GetRankNodes_2(_rankTab);
            //填充滚动窗口数据
            if (nodes != null)
            {
                int playerCount = nodes.Count;
                int myIndex = RankModel.GetMyRank((int)rankType);

                // bb is true when the player's rank lies past the end of the list, including the
                // 9999 no-rank value. E.g. rank 12 with 10 nodes shows myRankLbl, moves
                // weekTipLabel to x = -379 and keeps the base clip height. Rank 3 with 10 nodes
                // hides the label and makes the clip 5 taller.
                bool bb = myIndex > playerCount;
                myRankLbl.gameObject.SetActive(bb);
                weekTipLabel.transform.localPosition = new Vector3(bb ? -379 : -80, 0, 0);
                if (!bb && (rankType == RankType.WRankWealth || rankType == RankType.FRankWealth))
                {
                    //本周标题隐藏
                    labelBG.SetActive(false);
                }
                m_RankUIRankHandler.RankType = rankType;
                m_RankUIRankHandler.SetList(nodes);

                // 排序节点 防止不规则的节点列表
                m_RankUIRankHandler.SortNodes();

                // 需要改变一下设置，否则下面的设置排名，不会正确设置玩家排名索引
                m_rankGridView.IgnoreUpdate = true;
                UIPanel scollPanel = rankScrollView.panel;
                Vector4 region = scollPanel.baseClipRegion;
                float oldHeight = region.w;
                float newHeight = _scrollViewHeight + (bb ? 0 : 5);
                if (newHeight != oldHeight)
                {
                    region.w = newHeight;
                    scollPanel.baseClipRegion = region;
                    // 改变高度后，偏移也要改变
                    Vector2 offset = scollPanel.clipOffset;
                    // The clip region is centred on clipOffset, so moving the centre by half the
                    // height change keeps the lower edge in place; e.g. 600 to 605 raises offset.y
                    // by 2.5.
                    offset.y += (newHeight - oldHeight) / 2;
                    scollPanel.clipOffset = offset;
                    // 改变滚动区域后，0位置改变
                    rankScrollView.ResetPosition();
                }

                // 最后在重新刷新外部列表
                m_rankGridView.UpdateGridView(true);
            }
        }

        /// <summary>
        /// Scrolls only when the player's row ends below the visible area. E.g. with gridHeight
        /// 100, clip softness 10, myIndex 7 and clip height 600, the row ends at 810 and the
        /// visible height is 590. The delta of -220 then lowers clipOffset.y by 220.
        /// </summary>
        void showMyPos(int myIndex, UIScrollView scrollView)
        {
            int gridHeight = m_RankUIRankHandler.GetCellSize();

            float clipSoftness = scrollView.panel.clipSoftness.y;
            int myPos = (int)((myIndex) * gridHeight + clipSoftness);
            int mypPosB = myPos + gridHeight;
            UIPanel scollPanel = scrollView.panel;
            Vector4 clipRegin = scollPanel.baseClipRegion;
            float showHeight = clipRegin.w - clipSoftness;
            if (mypPosB < showHeight)
            {
                return;
            }
            float delta = showHeight - mypPosB;
            Vector3 panelPos = scollPanel.transform.localPosition;
            panelPos.y -= delta;
            Vector2 offset = scollPanel.clipOffset;
            offset.y += delta;
            scollPanel.clipOffset = offset;
        }

        /// <summary>
        /// One flag for both toggles: the first toggle turned on, the initial selection, is silent,
        /// and every later one plays the tab sound.
        /// </summary>
        bool isFirstToggle = true;
        //播放切换标签音效
        void OnToggleChange(UIToggle toggle)
        {
            if (toggle.value)
            {
                if (!isFirstToggle)
                {
                    GameSound.Instance.Play("TabSwitch");
                }
                else
                {
                    isFirstToggle = false;
                }
            }
        }
        /// <summary>
        /// Runs every frame; the countdown target is the Unix time stored by SetNextRefreshTime,
        /// compared with the local clock.
        /// </summary>
        public void Update()
        {
            long nextTime = RankModel.GetNextRefreshTime();
            DateTime tNext = TimeHelper.FromUnixTime(nextTime);
            DateTime tNow = DateTime.Now;
            if (tNext > tNow)
            {
                TimeSpan s = tNext - tNow;
                // Hours, minutes and seconds are shown; whole days are counted into the hours.
                wRankTips.text = string.Format(LauguageMgr.GetInstance().ShowText("00550_RankCoutDown"), (int)s.TotalHours, s.Minutes, s.Seconds);
            }
            else
            {
                // Once the target has passed, the tip is only hidden; a later world-tab click in
                // OnTogClick shows it again.
                wRankTips.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Refreshes the chosen tab's list and keeps the overlay's tab in step. Refresh_2 then
        /// stores the same tab and refreshes again while the window is active. selectTog and
        /// lastObj record the clicked object, which OnSwitchRank reads to choose the overlay's tab.
        /// </summary>
        void OnTogClick(GameObject obj)
        {
            // The friend tab and its sub-tab toggles select the friend tab; any other object
            // selects the world tab.
            if (obj.name == "FTog" || obj == fSubTotalWealth.gameObject || obj == fSubWeekWealth.gameObject)
            {
                _rankTab = RankTab.friend;
                Debug.Log("RankTab.friend");
                wRankTips.gameObject.SetActive(false);
                RefreshNodes();
                if (RankTypeSelect != null)
                {
                    RankTypeSelect.GetComponent<RankTypeSelect>().SetRankTab(RankTab.friend);
                }
            }
            else
            {
                _rankTab = RankTab.world;

                wRankTips.gameObject.SetActive(true);
                RefreshNodes();
                if (RankTypeSelect != null)
                {
                    RankTypeSelect.GetComponent<RankTypeSelect>().SetRankTab(RankTab.world);
                }
            }
            Refresh_2(_rankTab);
            if (selectTog != obj)
            {
                lastObj = selectTog = obj;
            }
        }
        GameObject root;
        TweenPosition rootTweenPosition;
        const float showTimeDelay = 0.3f;
        const float HideTimeDelay = 0.2f;
        GameObject lastObj;
        /// <summary>
        /// HideTimeDelay equals the slide-out tween duration, so CloseUI runs once the root has
        /// left the screen.
        /// </summary>
        void CloseBtnOnClick(GameObject obj)
        {
            GameSound.Instance.Play("ClosePanel1");
            Clear();
            RootMove(false);
            Invoke("CloseUI", HideTimeDelay);
        }
        /// <summary>
        /// One TweenPosition is reused in both directions by swapping from and to; the slide-in
        /// lasts showTimeDelay, the same wait DelayShow uses before showing the list.
        /// </summary>
        void RootMove(bool isFadeIn)
        {
            if (isFadeIn)
            {
                rootTweenPosition.ResetToBeginning();
                rootTweenPosition.from = posRankLeft;
                rootTweenPosition.to = new Vector3(180, 0, 0);
                rootTweenPosition.duration = showTimeDelay;
                rootTweenPosition.PlayForward();
            }
            else
            {
                rootTweenPosition.ResetToBeginning();
                rootTweenPosition.from = new Vector3(180, 0, 0);
                rootTweenPosition.to = posRankLeft;
                rootTweenPosition.duration = HideTimeDelay;
                rootTweenPosition.PlayForward();
            }
        }
        /// <summary>
        /// Unity defers Destroy to the end of the frame, so SetVisible(false) still runs and hides
        /// the prefab after the model's per-type rank data is cleared.
        /// </summary>
        public void CloseUI()
        {
            RankModel.ClearAllRankNodes();
            Destroy(gameObject);
            SetVisible(false);
        }
        /// <summary>
        /// uiRoot is a separately instantiated object, so it is destroyed here along with both
        /// asset handles, and the messenger listener is removed.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Destroy(uiRoot);
            AssetManager.GetInstance().DisposeAsset(asset);
            AssetManager.GetInstance().DisposeAsset(_rankTypeAsset);
            UnRegisterEvent();
        }
    }
}
