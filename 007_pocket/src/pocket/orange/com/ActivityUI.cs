/*
 * Builds and drives the activity panel view. Initialize instantiates the prefab once and caches
 * its labels. RereashTabs takes the dictionary, rebuilds one tab per entry and selects the first.
 * A tab click sets current and paints it through ShowContent. The main button either asks for the
 * reward through GetRewardSignal, whose reply comes back in AfterGetReward, or jumps to the
 * activity's target and hides the panel. All of these steps share the tabs dictionary and current.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The activity panel: one tab per activity (keys 0..n-1 as ActivityMediator orders them) and
    /// the chosen activity's title, time, text, progress and main button. The button claims the
    /// reward while rewardStatus is 1, otherwise it goes to the activity's action.
    /// </summary>
    public class ActivityUI : View
    {
        /// <summary>
        /// Static, so any code can listen to it without a reference to this view. It carries the
        /// activity's action number cast to ActivityEntryGotoType.
        /// </summary>
        public static Signal<ActivityEntryGotoType> ReqGotoSig = new Signal<ActivityEntryGotoType>();

        public Signal getAllActivity = new Signal();
        public Signal<int> GetRewardSignal = new Signal<int>();
        public Signal closeSignal = new Signal();
        public Signal choiceActivitySignal = new Signal();
        public Signal closePanel = new Signal();
        public Signal<int, Dictionary<string, object>> ActivityGoingToSignal = new Signal<int, Dictionary<string, object>>();

        private GameObject activityPanel;
        private UIGrid tabGrid;
        private GameObject tabTemplate;
        private UILabel titleLb;
        private UILabel timeLb;
        private UILabel contentLb;
        private UILabel processLb;
        private UILabel mainBtnLb;
        private Dictionary<int, ActivityInfo> tabs = new Dictionary<int, ActivityInfo>();
        private List<GameObject> tabItems = new List<GameObject>();
        /// <summary>
        /// The key in tabs of the tab on show. It is -1 while no tab is shown, and OnMainBtn then
        /// finds no entry and does nothing.
        /// </summary>
        private int current = -1;

        /// <summary>
        /// Loads the "ActivityUI" prefab under "UI Root" once, hidden until SetVisible(true).
        /// </summary>
        public void Initialize()
        {
            if (activityPanel != null)
            {
                return;
            }
            Asset asset = AssetManager.GetInstance().LoadAsset("ActivityUI", eAssetType.UIPrefab);
            // A missing prefab leaves activityPanel null, and the other methods then skip their UI
            // work.
            if (asset == null || asset.Value == null)
            {
                return;
            }
            activityPanel = GameObject.Instantiate(asset.Value) as GameObject;
            activityPanel.name = "ActivityUI";
            Transform t = activityPanel.transform;
            t.parent = GameObject.Find("UI Root").transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;

            tabGrid = t.Find("Tabs/Grid").GetComponent<UIGrid>();
            tabTemplate = t.Find("Tabs/Tab").gameObject;
            // The template stays inactive and is only cloned, so it never shows as a tab itself.
            tabTemplate.SetActive(false);
            titleLb = t.Find("Content/Title").GetComponent<UILabel>();
            timeLb = t.Find("Content/Time").GetComponent<UILabel>();
            contentLb = t.Find("Content/Desc").GetComponent<UILabel>();
            processLb = t.Find("Content/Process").GetComponent<UILabel>();
            mainBtnLb = t.Find("Content/MainBtn/Label").GetComponent<UILabel>();
            UIEventListener.Get(t.Find("Content/MainBtn").gameObject).onClick = OnMainBtn;
            UIEventListener.Get(t.Find("CloseBtn").gameObject).onClick = OnCloseBtn;
            activityPanel.SetActive(false);
        }

        public void SetVisible(bool isVisible)
        {
            if (activityPanel != null)
            {
                activityPanel.SetActive(isVisible);
            }
        }

        /// <summary>
        /// Rebuilds the tabs in key order and shows the first one.
        /// </summary>
        public void RereashTabs(Dictionary<int, ActivityInfo> dict)
        {
            // Stored before the panel check, so AfterGetReward updates these same objects even
            // when no panel was built.
            tabs = dict;
            if (activityPanel == null)
            {
                return;
            }
            foreach (GameObject go in tabItems)
            {
                GameObject.Destroy(go);
            }
            tabItems.Clear();
            for (int i = 0; i < dict.Count; i++)
            {
                // Entries are looked up by position, so the keys must be exactly 0 to Count - 1; a
                // gap throws KeyNotFoundException.
                ActivityInfo info = dict[i];
                GameObject go = GameObject.Instantiate(tabTemplate) as GameObject;
                go.name = "Tab" + i;
                go.transform.parent = tabGrid.transform;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                go.transform.Find("Label").GetComponent<UILabel>().text = info.actTitle;
                go.transform.Find("IconText").GetComponent<UILabel>().text = info.icon_text;
                // A fresh copy on each pass. If the handler captured i itself, every tab would get
                // the value i has after the loop, which is dict.Count.
                int index = i;
                UIEventListener.Get(go).onClick = obj => ChooseTab(index);
                tabItems.Add(go);
            }
            tabGrid.Reposition();
            // Reset before choosing, so an empty dictionary leaves no tab selected and the main
            // button does nothing.
            current = -1;
            if (dict.Count > 0)
            {
                ChooseTab(0);
            }
        }

        /// <summary>
        /// The claim's reply: the activity's new status and, if given, its new button text.
        /// </summary>
        public void AfterGetReward(int status, int actId, string btnText)
        {
            foreach (KeyValuePair<int, ActivityInfo> pair in tabs)
            {
                if (pair.Value.id != actId)
                {
                    continue;
                }
                // This changes the same ActivityInfo object the tab shows. Only the tab on show is
                // repainted; the others show the change when they are next chosen.
                pair.Value.rewardStatus = status;
                if (!string.IsNullOrEmpty(btnText))
                {
                    pair.Value.mainBtnText = btnText;
                }
                if (pair.Key == current)
                {
                    ShowContent(pair.Value);
                }
            }
        }

        private void ChooseTab(int index)
        {
            current = index;
            ShowContent(tabs[index]);
            choiceActivitySignal.Dispatch();
        }

        private void ShowContent(ActivityInfo info)
        {
            // Style 2 activities show no title text.
            titleLb.text = info.style == 2 ? string.Empty : info.actTitle;
            timeLb.text = info.actTime ?? string.Empty;
            contentLb.text = info.content;
            processLb.text = info.process ?? string.Empty;
            mainBtnLb.text = info.mainBtnText;
        }

        private void OnMainBtn(GameObject go)
        {
            if (!tabs.ContainsKey(current))
            {
                return;
            }
            ActivityInfo info = tabs[current];
            // Status 1 means the reward can be claimed. Any other status with a positive action
            // sends the player to the action's target; otherwise the button does nothing.
            if (info.rewardStatus == 1)
            {
                GetRewardSignal.Dispatch(info.id);
            }
            else if (info.action > 0)
            {
                // ActivityGoingToSignal reports the jump with the activity's extra data first;
                // then the panel hides and ReqGotoSig asks for the target.
                ActivityGoingToSignal.Dispatch(info.action, info.other);
                SetVisible(false);
                ReqGotoSig.Dispatch((ActivityEntryGotoType)info.action);
            }
        }

        private void OnCloseBtn(GameObject go)
        {
            SetVisible(false);
            closeSignal.Dispatch();
            closePanel.Dispatch();
        }
    }
}
