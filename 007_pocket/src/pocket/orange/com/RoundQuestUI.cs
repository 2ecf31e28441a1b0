/*
 * Connects round quest signals to the RoundQuestMono panel and loads its prefab the first time it
 * is needed. The init-icon command hands over the quest icon, which is hidden and wired to open
 * the panel. Every other command overwrites a one-slot buffer of command and payload. If the panel
 * is not loaded, one async load starts, and ShowUI runs on the latest buffered command once it
 * arrives. ShowUI treats a quest id of 0 or less as no quest and hides both the panel and the
 * icon.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using com.orange.ixvelin.bgame;
using pocket.orange.com;

namespace pocket.orange.com
{
    class RoundQuestUI : View
    {
        private const string UI_RES_NAME = "RoundQuestUI";

        private RoundQuestMono _UIMono;
        /// <summary>
        /// Only the most recent command and payload are kept, so commands that arrive during a load
        /// are replaced by the last one.
        /// </summary>
        private object _buffData;
        private string _buffCmd;

        /// <summary>
        /// Last quest id seen from either quest command, including ids of 0 or less. A round-count
        /// command animates only when its id differs from this one.
        /// </summary>
        private int _cacheLastQuestID = 0;

        private bool _isLoading = false;

        private GameObject _go_luckGameQuestIcon;

        [Inject]
        public RoundQuestSignal RoundQuestSignal { set; get; }

        [Inject]
        public IBJackModel BJackModel { set; get; }

        /// <summary>
        /// Must be called before any signal can reach this view. OnDestroy removes the same
        /// listener.
        /// </summary>
        public void Init()
        {
            this.RoundQuestSignal.AddListener(OnRoundQuestSignal);
        }

        protected override void OnDestroy()
        {
            this.RoundQuestSignal.RemoveListener(OnRoundQuestSignal);

            if (this._UIMono != null)
            {
                GameObject.Destroy(this._UIMono.gameObject);
                this._UIMono = null;
            }
        }

        void OnRoundQuestSignal(string cmd, object parm)
        {
            Log.D(ELogTag.RoundQuest, "RoundQuestUI->OnRoundQuestSignal cmd={0}, parm={1}", cmd, parm);

            if (RoundQuestSignal.CMD_INIT_LUCK_VIEW_QUEST_ICON_BTN == cmd)
            {
                _go_luckGameQuestIcon = (GameObject)parm;
                _go_luckGameQuestIcon.SetActive(false);

                UIEventListener.Get(_go_luckGameQuestIcon).onClick = (GameObject go) =>
                {
                    // Unity's bool check on the component is false both before the load and after
                    // the panel is destroyed.
                    if (_UIMono)
                    {
                        _UIMono.ClickLuckGameQuestIconShowQuest();
                    }
                };
            }
            else
            {
                _buffCmd = cmd;
                _buffData = parm;

                if (this._UIMono == null)
                {
                    // Stops a second load from starting while the first is still pending.
                    if (!this._isLoading)
                    {
                        this._isLoading = true;
                        AssetManager.GetInstance().LoadAsset(UI_RES_NAME, eAssetType.UIPrefab, OnUIPrefabLoaded);
                    }
                }
                else
                {
                    ShowUI();
                }
            }
        }

        void OnUIPrefabLoaded(Asset asset)
        {
            this._isLoading = false;

            if (asset == null || asset.Value == null)
            {
                Log.E(ELogTag.RoundQuest, "RoundQuestUI->OnUIPrefabLoaded() asset invoid, asset is=" + asset);
                return;
            }

            // The panel is parented under the root named "UI Root". If there is none, the asset is
            // not instantiated and _UIMono stays null, so the next command starts a new load.
            GameObject ui_root = GameObject.Find("UI Root");
            if (ui_root == null)
                return;

            GameObject questView = asset.Instantiate() as GameObject;

            if (questView != null)
            {
                if (questView.transform != null)
                {
                    questView.transform.parent = ui_root.transform;
                    questView.transform.localScale = Vector3.one;
                    questView.transform.localPosition = Vector3.zero;
                }

                questView.name = UI_RES_NAME;

                this._UIMono = questView.GetComponent<RoundQuestMono>();
            }

            // The model must be set before ShowUI, because refreshing the labels reads RoomId from
            // it.
            this._UIMono.SetGameModel(BJackModel);
            ShowUI();
        }

        void ShowUI()
        {
            if ((RoundQuestSignal.CMD_ROUND_TIME_COUNT_QUEST == _buffCmd || RoundQuestSignal.CMD_GAME_START_QUEST == _buffCmd))
            {
                // Both quest commands carry the quest id as a boxed int.
                int questID = (int)_buffData;
                if(questID <= 0)
                {
                    NoQuest();
                }
                else
                {
                    _go_luckGameQuestIcon.SetActive(true);

                    if (RoundQuestSignal.CMD_ROUND_TIME_COUNT_QUEST == _buffCmd)
                    {
                        // A round-count command with an unchanged id refreshes the labels without
                        // reopening the panel. The game-start command never animates.
                        bool isNewQuest = questID != _cacheLastQuestID;
                        _UIMono.ShowQuest(isNewQuest, questID);
                    }
                    else
                    {
                        _UIMono.UpdateQuest(questID);
                    }
                }

                // Caching the id even after a no-quest payload means the next positive id always
                // counts as new.
                _cacheLastQuestID = questID;
            }
            else if (RoundQuestSignal.CMD_GET_REWARD == _buffCmd)
            {

            }
        }

        void UpdateData(int questID)
        {
            if(questID <= 0)
            {
                NoQuest();
            }
            else
            {
                if (null != this._UIMono)
                {
                    this._UIMono.UpdateQuest(questID);
                }
            }
        }

        /// <summary>
        /// Hides both the panel and the quest icon, and skips either one that is missing.
        /// </summary>
        void NoQuest()
        {
            if (null != this._UIMono)
            {
                this._UIMono.Hide();
            }

            if(_go_luckGameQuestIcon)
                _go_luckGameQuestIcon.SetActive(false);
        }
    }
}
