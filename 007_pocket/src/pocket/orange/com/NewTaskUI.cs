/*
 * Strange view that NewTaskMediator talks to. It holds the command signal and the sorted task
 * list, and forwards display work to the NewTaskCtrl behaviour. If no panel exists yet, SetVisible
 * instantiates the "NewTaskUI" prefab under "UI Root" instead of showing a panel. IsActive returns
 * false and RefreshList does nothing while there is no panel.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace pocket.orange.com
{
    public class NewTaskUI : View
    {
        /// <summary>
        /// Carries a command name, an id and an index from the panel to NewTaskMediator.
        /// </summary>
        public Signal<string, int, int> ViewSignal = new Signal<string, int, int>();
        /// <summary>
        /// Set by the mediator from each list reply, already sorted; it is null until the first
        /// reply.
        /// </summary>
        public List<NewTaskInfo> TaskList;
        public Signal OpenSignIn = new Signal();
        public static NewTaskUI Instance = null;

        public void Init()
        {
            Instance = this;
        }

        public void OpenTaskUI()
        {
            GameObject uiroot = GameObject.Find("UI Root");
            string task_Path = string.Empty;
            string cell = string.Empty;

            if (NewTaskCtrl.Instance == null)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("NewTaskUI", eAssetType.UIPrefab);
                if (asset != null && asset.Value != null)
                {
                    GameObject newUI = asset.Instantiate() as GameObject;
                    newUI.transform.parent = uiroot.transform;
                    newUI.transform.localScale = Vector3.one;
                    newUI.transform.localPosition = Vector3.zero;
                    newUI.name = "NewTaskUI";                
                }
            }
            // Checked again because creating the prefab above can set the instance through
            // NewTaskCtrl.Awake; the loading indicator then stays visible until Refresh hides it.
            if (NewTaskCtrl.Instance != null)
            {
                NewTaskCtrl.Instance.Loading.SetActive(true);
            }
        }

        public void SetVisible(bool isVisible)
        {
			if (NewTaskCtrl.Instance != null)
			{
				NewTaskCtrl.Instance.SetVisible(isVisible);
			}
			else
			{
				// The first call only creates the panel with its loading indicator; the animated
				// SetVisible path runs on later calls.
				OpenTaskUI();
			}
        }

        public void RefreshList()
        {
            if(NewTaskCtrl.Instance != null)
            {
                NewTaskCtrl.Instance.Refresh(TaskList);
            }
        }

        public bool IsActive()
        {
            // Uses activeSelf, so a panel still playing its shrink clip counts as active.
            return NewTaskCtrl.Instance != null ? NewTaskCtrl.Instance.gameObject.activeSelf : false;
        }

        /// <summary>
        /// True when at least one task has status 1, meaning it can be claimed.
        /// </summary>
        public bool HasCompletedMission()
        {
            if (TaskList == null)
            {
                return false;
            }

            foreach (var task in TaskList)
            {
                if (task.RewardStatus == 1)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
