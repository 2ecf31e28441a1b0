/*
 * Builds and drives a player-profile panel. It finds the child widgets of _mainPanel by path,
 * wires tab and button clicks, and fills head, nick and gender from cached player data or from
 * tutorial robot data. It also fills an emoticon grid from the chat configs for the current game
 * mode. Friend buttons change through GameFriendOperCompleted and user actions, and actions leave
 * through signals and a Messenger broadcast. Closing plays a shrink clip and then destroys the
 * GlobalObject/GameProfileUI object, whose OnDestroy also destroys _mainPanel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.orange.ixvelin.bgame;
using strange.extensions.signal.impl;
using pocket.orange.com;
using Pocket;

namespace pocket.orange.com
{
    public class GameProfileUI : strange.extensions.mediation.impl.View
    {
        public GameObject _mainPanel;

        /// <summary>
        /// Set in RefreshHeadAndNick: _headInit once a cached head URL or a robot image is applied,
        /// _nickInit once a non-empty cached nick or a robot nick is found.
        /// </summary>
        private bool _nickInit;
        private bool _headInit;        

        private UITexture _avatarTexture;
        private UILabel _nick;
        private UILabel _lvInfo;
        private UILabel _lvProcessInfo;
        
        private UIProgressBar _expBar;
        private UISprite _gender;
        private UILabel _goldInfo;
        private UILabel _labDiamond;
        private Transform _goldInfoBox;
        private Transform _transTabArr;
        
        /// <summary>
        /// Index last passed to ShowTab (0 leisure, 1 stuffy, 2 standard, 3 hundred); switchTab
        /// compares against it to choose the slide direction.
        /// </summary>
        private int _curTabIndex;
        private Animation UIAnimation;
        
        private GameObject _tab;
        private GameObject _leisureTab;
        private GameObject _stuffyTab;
        private GameObject _standardTab;
        private GameObject _hundredTab;
        
        private Transform InfoBox;
        private UILabel TotalGames;
        private UILabel WinRate;
        //金币赢得总额
        private UILabel TotoalEarn;

        #region 充值修改开始
        private GameObject _vipRechargeBtn;
        private UILabel _vipRechargeLabel;
        private UISprite _qqVipSprite;
        #endregion
        #region 关怀修改
        private GameObject _addGameFriendObject;
        private GameObject _waitGameFriendObject;
        private GameObject _removeGameFriendObject;
        #endregion


        #region weixin
        public UISprite _weixinStartSprite;

        #endregion

        #region sendAll
        /// <summary>
        /// Read in InitExpression and OnExpressionClick; ShowGameProfileCommand also hides it after
        /// Initialize.
        /// </summary>
        public UIToggle _sendAll;
        #endregion

        #region 称号修改
        private UISprite _TitleSprite;
        private UILabel _AchievementLevelLabel;
        private GameObject _AchievementBtn;
        private UISprite _AchievementLevelSprite;
        private UISprite _AchievementBGSpriSprite;
        private TweenAlpha _bgAlpha;
        #endregion

        // ui显示事件
        public const string SHOW_PROFILE = "Show Profile";

        private UIButton _addButton, _removeButton;

        [Inject]
        public IFriendModel FriendModel { get; set; }

        [Inject]
        public IPlayerModel PlayerModel { get; set; }

        [Inject]
        public OpenAchievementSignal OpenAchievementSignal { get; set; }

        [Inject]
        public IBJackModel BJackModel { get; set; }

        /// <summary>
        /// Uin of the profile owner; comparing it with GameInfo.Instance().Uin decides every
        /// own-profile branch below.
        /// </summary>
        private uint _uin;

        private GameObject _loading;

        private GameObject _idleEffect;

        public  strange.extensions.signal.impl.Signal<string, int, int> OpsSignal = new Signal<string, int, int>();

        public strange.extensions.signal.impl.Signal<uint, GameFriendOperType> UIGameFriendOperSignal = new Signal<uint, GameFriendOperType>(); //好友操作       

        private UIButton _tittleButton;

        private int _currentTab;

        public Signal<int> ViPbuySignal = new Signal<int>();

        /// <summary>
        /// Target uin that OnExpressionClick uses when the send-all toggle is visible and checked.
        /// </summary>
        public const uint SEND_ALL_UIN = 0;

        /// <summary>
        /// Write-only; ShowGameProfileCommand sets it before calling Initialize.
        /// </summary>
        public uint Uin
        {
            set
            {
                _uin = value;
            }
        }

        /// <summary>
        /// Gates the add-friend button: showGameFriendBtn shows it only when both its add argument
        /// and this flag are true.
        /// </summary>
        public bool IsShowAddGameFriendBtn
        {
            get;
            set;
        }

        /// <summary>
        /// Calls InitEvnetListener, then resolves PlayerModel directly from the injection binder of
        /// the Pocket3DContext held by the Pocket3DProjectRoot on GlobalObject, replacing any
        /// injected value.
        /// </summary>
        public void Initialize(int roomId = 0)
        {
            InitEvnetListener();

            Pocket3DProjectRoot root = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
            Pocket3DContext context = root.context as Pocket3DContext;
            this.PlayerModel = context.injectionBinder.GetInstance<IPlayerModel>();

        }

        void OnSendAllClick(GameObject go)
        {
        }

        //初始化表情
        void InitExpression(int _roomId)
        {
            // Fills the emoticon area, and does nothing if Root/Right/Down is missing. The labels
            // are set first: the own profile or room 0 shows the plain cost text and hides
            // send-all, hundred mode shows send-all and hides the cost label, and every other case
            // shows the room's gold cost. Matching chat configs are then cloned into the grid.
            Transform tExpressionCost = _mainPanel.transform.Find("Root/Right/Down");
            if (tExpressionCost == null)
            {
                return;
            }
            Transform trDown = _mainPanel.transform.Find("Root/Right/Down/ExpressionCost");
            // Room 0 is handled like the own profile here and again in the item Init below.
            if (_uin == GameInfo.Instance().Uin || _roomId == 0)
            {
                //查看自己
                if (trDown)
                {
                    UILabel lblExpressionCost = trDown.GetComponent<UILabel>();
                    if (lblExpressionCost)
                    {
                        lblExpressionCost.text = LauguageMgr.GetInstance().ShowText("00067_LblCost");
                    }
                    trDown.gameObject.SetActive(true);
                }
                _sendAll.gameObject.SetActive(false);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
            {
                //百人场不显示花费提示，改为全部发送功能
                _sendAll.gameObject.SetActive(true);
                if (trDown)
                {
                    trDown.gameObject.SetActive(false);
                }
            }
            else
            {
                _sendAll.gameObject.SetActive(false);
                //别人
                global::com.orange.ixvelin.bgame.RoomShow cfg = BJackModel.RoomCfg;
                // Without a room config the method returns before any emoticon is made.
                if (cfg == null)
                {
                    return;
                }
                if (trDown)
                {
                    UILabel lblExpressionCost = trDown.GetComponent<UILabel>();
                    if (lblExpressionCost)
                    {
                        // Example: a cost of 50 gives the 00066 text, then the colour tag, then
                        // "50", then the gold word.
                        lblExpressionCost.text = LauguageMgr.GetInstance().ShowText("00066_LblCost") +
                                                 "[ffe222]" + cfg.ExpressionGoldCost.ToString() + LauguageMgr.GetInstance().ShowText("00201_Gold");
                    }

                }
            }
            //获取两个表情
            HOME_GAME_MODE gm = GameState.GetInstance().CurGameMode;
            // The stuffy-brand configs are used when no mode is set or when the profile is one's
            // own.
            if (gm == HOME_GAME_MODE.HOMEMODE_NONE || _uin == GameInfo.Instance().Uin)
            {
                gm = HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND;
            }
            List<global::com.orange.ixvelin.bgame.TChatCfg> _Emoti = new List<global::com.orange.ixvelin.bgame.TChatCfg>();
            ArrayList arrChatCfg = ConfigManager.GetInstance().GetConfigList<global::com.orange.ixvelin.bgame.TChatCfg>();
            if (arrChatCfg != null)
            {
                for (int i = 0; i < arrChatCfg.Count; i++)
                {
                    global::com.orange.ixvelin.bgame.TChatCfg cfg = arrChatCfg[i] as global::com.orange.ixvelin.bgame.TChatCfg;
                    if (cfg == null) continue;

                    // Only emoticon-type configs whose ModeType equals the chosen mode are kept,
                    // in config order; null entries are skipped.
                    if (cfg.TalkType != (int)ETalkCfgType.ETALKCFG_TYPE_BIAOQING) continue;
                    if (cfg.ModeType != (int)gm) continue;

                    if (cfg.TalkType == (int)ETalkCfgType.ETALKCFG_TYPE_BIAOQING)
                    {
                        _Emoti.Add(cfg);
                    }
                }
            }
            // A missing grid is logged, and the labels set above stay as they are.
            Transform _grid = _mainPanel.transform.Find("Root/Right/Down/Scroll View/Grid");
            if (_grid == null)
            {
                Log.E(ELogTag.Luck25, "Root/Right/Down/Scroll View/Grid not found!");
                return;
            }
            UIGrid mGrid = _grid.GetComponent<UIGrid>();
            Transform _emotiItem = _grid.Find("ExpressionItem");
            for (int i = 0; i < _Emoti.Count; i++)
            {
                global::com.orange.ixvelin.bgame.TChatCfg cfg = _Emoti[i];

                // Each row is a clone of the ExpressionItem template under the grid, reparented,
                // with its local position and scale reset and its rotation cleared.
                GameObject _obj = (GameObject)GameObject.Instantiate(_emotiItem.gameObject);
                ExpressionItem _item = _obj.GetComponent<ExpressionItem>();
                Transform _tempTrans = _obj.transform;
                _tempTrans.parent = _grid;
                _tempTrans.localPosition = Vector3.zero;
                _tempTrans.rotation = Quaternion.identity;
                _tempTrans.localScale = Vector3.one;
                // Own-profile or room-0 items get uin 0, no callbacks and false; the others get
                // _uin, OnBackClick, OnExpressionClick and true.
                if (_uin == GameInfo.Instance().Uin || _roomId == 0)
                {
                    _item.Init(cfg, 0, null, null, false);
                }
                else
                {
                    _item.Init(cfg, _uin, OnBackClick, OnExpressionClick, true);
                }
            }
            // The template is deactivated only after all clones are made from it; the grid is then
            // repositioned.
            _emotiItem.gameObject.SetActive(false);
            mGrid.Reposition();

        }

        //初始化为自己的信息，并根据之后的数据刷新完善
        private void RefreshHeadAndNick()
        {
            // The gender sprite changes only when palyerID2Info has an entry for _uin; otherwise
            // it keeps its prefab value.
            if (GameInfo.Instance().palyerID2Info.ContainsKey(_uin))
            {
                if (GameInfo.Instance().palyerID2Info[_uin].msex == 2)
                {
                    _gender.spriteName = "boy";
                }
                else
                {
                    _gender.spriteName = "Girl";
                }
            }

            // During the tutorial, another player's nick and avatar come from TutorialSystem robot
            // data instead of the cache, and both init flags are set.
            if (_uin != GameInfo.Instance().Uin && TutorialSystem.GetInstance().IsTutorial)
            {
                int curIdx = TutorialSystem.GetInstance().CurGameIdx;
                TutorialSystem.RobotData[] datas = null;
                // The current game index is used; if it has no entry, key 1 is used instead.
                if (TutorialSystem.GetInstance().robotDataMap.ContainsKey(curIdx))
                {
                    datas = TutorialSystem.GetInstance().robotDataMap[curIdx];
                }
                else
                {
                    datas = TutorialSystem.GetInstance().robotDataMap[1];
                }

                // The uin one above the local player's maps to the first robot entry and every
                // other uin to the second; with own uin 1000, uin 1001 uses datas[0] and 1005 uses
                // datas[1].
                if (_uin == GameInfo.Instance().Uin + 1)
                {
                    _nick.text = datas[0].Nick;
                    IconUtil.SetTexture(_avatarTexture, datas[0].HeadImage);

                }
                else
                {
                    _nick.text = datas[1].Nick;
                    IconUtil.SetTexture(_avatarTexture, datas[1].HeadImage);
                }
                _headInit = true;
                _nickInit = true;
            }
            else
            {
                InfoCache info = InfoCache.Instance();
                string tempUrl = info.GetCacheHeadUrl(_uin);
                // _headInit is set as soon as a cached URL exists, before the asynchronous load
                // ends; a failed load is only logged.
                if (!string.IsNullOrEmpty(tempUrl))
                {
                    _headInit = true;
                    CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(tempUrl), tempUrl, _avatarTexture, (bool isLoaded) =>
                    {
                        if (!isLoaded)
                        {
                            Log.E(ELogTag.Avatar, "头像拉取失败");
                        }
                    });
                }

                bool isSelf = _uin == GameInfo.Instance().Uin;
                string tempNick = info.GetCacheNickName(_uin);
                // _nickInit needs a non-empty cached nick, but the label is always set through
                // GetPlayerName, which is told whether the profile is someone else's.
                if (!string.IsNullOrEmpty(tempNick))
                {
                    _nickInit = true;
                }
                _nick.text = PlayerDataUtil.GetPlayerName(tempNick, !isSelf);
            }
        }

        private Vector3 infoBoxPos;
        private bool animationEnd;

        /// <summary>
        /// The scroll view is toggled only if it is already active, so a hidden view stays hidden.
        /// </summary>
        void OnAnimateEnd()
        {
            animationEnd = true;
            
            // UI刷新：ScrollView部分会随着动画（涉及到toggle）出现错误，刷新正常
            Transform tr = _mainPanel.transform.Find("Root/Right/Down/Scroll View");
            if (tr.gameObject.activeSelf)
            {
                tr.gameObject.SetActive(false);
                tr.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Each Find result here is dereferenced at once, so the prefab must contain every path.
        /// Ends by selecting the first tab from the current game mode.
        /// </summary>
        private void InitializeInfo()
        {
            _currentTab = 1;

            Transform tr = _mainPanel.transform;
            //初始化标签栏
            _tab = tr.Find("Root/Right/Tab").gameObject;
            _leisureTab = _tab.transform.Find("LeisureTab").gameObject;
            _stuffyTab = _tab.transform.Find("StuffyTab").gameObject;
            _standardTab = _tab.transform.Find("StandardTab").gameObject;
            _hundredTab = _tab.transform.Find("HundredTab").gameObject;

            UIEventListener.Get(_leisureTab).onClick = OnClickLeisureTab;
            UIEventListener.Get(_stuffyTab).onClick = OnClickStuffyTab;
            UIEventListener.Get(_standardTab).onClick = OnClickStandardTab;
            UIEventListener.Get(_hundredTab).onClick = OnClickHundredTab;

            InfoBox = tr.Find("Root/Right/InfoRoot/Info");
            TotalGames = InfoBox.Find("Label/Games").GetComponent<UILabel>();
            WinRate = InfoBox.Find("Label/WinRate").GetComponent<UILabel>();
            TotoalEarn = InfoBox.Find("sp/totalEarn").GetComponent<UILabel>();
            // Saved as the anchor position for both clones and fades in switchTab.
            infoBoxPos = InfoBox.localPosition;

            // LUCK25 selects standard (2), HUNDREN selects hundred (3), STUFFY_BRAND selects
            // stuffy (1), and any other mode selects leisure (0).
            if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_LUCK25)
            {
                OnClickStandardTab(_standardTab);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_HUNDREN)
            {
                OnClickHundredTab(_hundredTab);
            }
            else if (GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_STUFFY_BRAND)
            {
                OnClickStuffyTab(_stuffyTab);
            }
            else
            {
                OnClickLeisureTab(_leisureTab);
            }

            //设置加载界面
            _loading = tr.Find("Root/Right/Down/FrontPanel/Loading").gameObject;
            _loading.SetActive(true);
            
            _addGameFriendObject = tr.Find("Root/Left/down/carebtn").gameObject;
            _addButton = _addGameFriendObject.GetComponent<UIButton>();
            _removeGameFriendObject = tr.Find("Root/Left/down/Cancel Care Button").gameObject;
            _removeButton = _removeGameFriendObject.GetComponent<UIButton>();
            _waitGameFriendObject = tr.Find("Root/Left/down/waitGameFriendButton").gameObject;

            _vipRechargeBtn = tr.Find("Root/QQVIP_recharge").gameObject;
            _vipRechargeLabel = _vipRechargeBtn.transform.Find("Label").GetComponent<UILabel>();
            _vipRechargeBtn.SetActive(false);
            #region weixin
            _weixinStartSprite = tr.Find("Root/WeixinStart").GetComponent<UISprite>();            
            UIEventListener.Get(_weixinStartSprite.gameObject).onClick = OnClickStart;
            #endregion
        }

        /// <summary>
        /// Child 0 is the unselected look and child 1 the selected look; only one of them is
        /// active.
        /// </summary>
        void TabSelected(GameObject obj, bool bSel)
        {
            obj.transform.GetChild(0).gameObject.SetActive(!bSel);
            obj.transform.GetChild(1).gameObject.SetActive(bSel);
        }

        /// <summary>
        /// List order gives the indices. An index outside 0 to 3 is still recorded but leaves every
        /// tab unselected.
        /// </summary>
        public void ShowTab(int index)
        {
            _curTabIndex = index;

            List<GameObject> _list = new List<GameObject> { _leisureTab, _stuffyTab, _standardTab,_hundredTab };
            for (int i = 0; i < _list.Count; i++)
            {
                TabSelected(_list[i], (i == index));
            }
        }

        /// <summary>
        /// Reaches RefreshInfo only for another player's profile during the tutorial, and only when
        /// TutorialSystem has robot data for _uin.
        /// </summary>
        private void ShowLocalInfo()
        {
            if (_uin == GameInfo.Instance().Uin)
            {
                return;
            }
            //新手引导第一局，对方为机器人时仿照下控制按钮
            if (!TutorialSystem.GetInstance().IsTutorial)
            {
                return;
            }
            int curIdx = TutorialSystem.GetInstance().CurGameIdx;
            TutorialSystem.RobotData datas = TutorialSystem.GetInstance().GetRobotDatas(_uin);
            if (datas == null)
            {
                return;
            }
                       
            RefreshInfo();
        }

      

        public void RefreshInfo()
        {
        }

        /// <summary>
        /// Values from 100000000 up are divided by 100000000 and get the 00145 text; values from
        /// 100000 up are divided by 10000 and get the 00028 text. "#.#" keeps at most one decimal:
        /// 250000000 gives "2.5", 123456 gives "12.3", and 99999 stays "99999".
        /// </summary>
        private string GoldChange(long gold)
        {
            if (gold >= 100000000)
            {
                return ((double)gold / 100000000).ToString("#.#") + LauguageMgr.GetInstance().ShowText("00145_MathFigure");
            }
            else if (gold >= 100000)
            {
                return ((double)gold / 10000).ToString("#.#") + LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
            }
            return gold.ToString();
        }

        /// <summary>
        /// Does nothing unless all three friend buttons were found.
        /// </summary>
        private void showGameFriendBtn(bool add, bool wait, bool remove)
        {
            if (_addGameFriendObject != null && _removeGameFriendObject != null && _waitGameFriendObject != null)
            {
                _addGameFriendObject.SetActive(add && IsShowAddGameFriendBtn);
                _waitGameFriendObject.SetActive(wait);
                _removeGameFriendObject.SetActive(remove);
            }
        }

        /// <summary>
        /// In ACTIVE mode only SEND_APPLY (toast, then the wait button) and DELETE_FRIEND (toast,
        /// then the add button) change the view; grant and reject types leave it alone.
        /// </summary>
        public void GameFriendOperCompleted(uint uin, GameFriendOperType type, GameFriendOperMode mode)
        {
            switch (mode)
            {
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_ACTIVE:
                    switch (type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            // A missing nick label or text returns before the toast, so the
                            // buttons are not changed either.
                            if (_nick == null || _nick.text == null)
                            {
                                return;
                            }
                            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00065_Nick"), _nick.text);
                            showGameFriendBtn(false, true, false);
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            if (_nick == null || _nick.text == null)
                            {
                                return;
                            }
                            MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00064_Nick"), _nick.text);
                            showGameFriendBtn(true, false, false);
                            break;
                        default:
                            break;
                    }
                    break;
                // In PASSIVE mode, grants show the remove button and SEND_APPLY hides all three
                // buttons whatever the uin. Rejects and deletes restore the add button only for
                // this profile's uin.
                case GameFriendOperMode.GAMEFIREND_OPER_MODE_PASSIVE:
                    switch (type)
                    {
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_APPLY:
                            showGameFriendBtn(false, false, true);
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_APPLY:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_GRANT_ALL:
                            showGameFriendBtn(false, false, true);
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_REJECT_ALL:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_SEND_APPLY:
                            showGameFriendBtn(false, false, false);
                            break;
                        case GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND:
                            if (uin == _uin)
                            {
                                showGameFriendBtn(true, false, false);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        #region 称号

        /// <summary>
        /// Puts the Title prefab at the origin under UI Root with unit scale and hides _mainPanel;
        /// if the asset or its value is missing, nothing changes.
        /// </summary>
        void OnClickTitle()
        {
            GameObject uiroot = GameObject.Find("UI Root");
            Asset asset = AssetManager.GetInstance().LoadAsset("Title", eAssetType.UIPrefab, null);
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject obj = asset.Instantiate() as GameObject;
            obj.transform.parent = uiroot.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);

            _mainPanel.SetActive(false);
        }

        #endregion

        #region 关怀

        //点击添加游戏好友
        private void AddButtonClicked()
        {
        }

        //点击取消关怀
        private void RemoveButtonClicked()
        {
            // Confirming hides all three friend buttons first and then dispatches DELETE_FRIEND
            // for _uin; cancelling does nothing.
            if (_removeButton != null)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00090_DeleteFriend"),
                    () =>
                    {
                        showGameFriendBtn(false, false, false);
                        UIGameFriendOperSignal.Dispatch(_uin, GameFriendOperType.GAMEFIREND_OPER_TYPE_DELETE_FRIEND);
                    }, () =>
                    {
                    },
                    DialogMessage.CloseBtnCB.None);
            }
        }

        #endregion

        #region 关闭界面

        /// <summary>
        /// Fades _bgAlpha from 1 to 0 over 1 and destroys the idle effect, nulling it so a second
        /// call skips it.
        /// </summary>
        public void OnBackClick(GameObject obj)
        {
            GameSound.Instance.Play("CommonSelect");

            if (_bgAlpha != null)
            {
                _bgAlpha.from = 1;
                _bgAlpha.to = 0;
                _bgAlpha.duration = 1;
                _bgAlpha.enabled = true;
            }

            if (_idleEffect != null)
            {
                Destroy(_idleEffect);
                _idleEffect = null;
            }

            // ClosePanel is scheduled only here, after the clip's length, so the panel is
            // destroyed only when the tongyongsuoxiao clip exists; any pending setCueSpriteVisible
            // invoke is cancelled first.
            if (UIAnimation != null && UIAnimation.GetClip("tongyongsuoxiao") != null)
            {
                CancelInvoke("setCueSpriteVisible");
                UIAnimation.PlayQueued("tongyongsuoxiao");
                Invoke("ClosePanel", UIAnimation.GetClip("tongyongsuoxiao").length);
            }

        }

        /// <summary>
        /// Looks up the object by the name and parent that ShowGameProfileCommand gives it.
        /// </summary>
        void ClosePanel()
        {
            GameObject profile = GameObject.Find("GlobalObject/GameProfileUI");
            if (profile != null)
            {
                Destroy(profile);
                profile = null;
            }
        }

        #endregion

        #region 美人鱼QQVIP
        /// <summary>
        /// MSGVIP is sent when vipType is QQ_VIP, and OpenVip for every other type.
        /// </summary>
        private void OnClickVIPRecharge(GameObject go)
        {
            if(GameInfo.Instance().vipType == GameInfo.VIPType.QQ_VIP)
            {
                ViPbuySignal.Dispatch((int)ViewEvent.MSGVIP);
            }
            else
            {
                ViPbuySignal.Dispatch((int)ViewEvent.OpenVip);
            }
        }
        #endregion

        #region 微信签到
        /// <summary>
        /// Ignored on another player's profile.
        /// </summary>
        void OnClickStart(GameObject go)
        {
            if(_uin != GameInfo.Instance().Uin)
            {
                return;
            }
            GameSound.Instance.Play("CommonConfirm");
            Transform top = GameObject.Find("GlobalObject").transform;           
        }
        #endregion

        /// <summary>
        /// Static, so the one-second limit is shared by all profile instances; it starts at the
        /// server time when the type is first initialized.
        /// </summary>
        private static DateTime mLastHeGuanClickTime = TimeHelper.ServerTime();

        void OnExpressionClick(int _chatCfgId, uint _destUin)
        {
            //防脚本
            DateTime now = TimeHelper.ServerTime();
            // A click less than 1000 ms after the last accepted one shows a toast and keeps the
            // old timestamp: accepted at 0 s, refused at 0.6 s, accepted at 1.0 s.
            TimeSpan span = now - mLastHeGuanClickTime;
            if (span.TotalMilliseconds < 1000)
            {
                MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00123_PlayToFast"));
                return;
            }
            mLastHeGuanClickTime = now;

            uint uin = _destUin;
            // Only when the toggle is active in the hierarchy and checked does the target become
            // SEND_ALL_UIN (0).
            if (_sendAll.gameObject.activeInHierarchy && _sendAll.value)
            {
                uin = SEND_ALL_UIN;
            }

            Messenger<int, uint>.Broadcast("Event_506", _chatCfgId, uin);
            Log.D(ELogTag.Chat, "GameProfileUI::OnExpressionClick chatId:{0},uin:{1}", _chatCfgId, uin);

        }

        /// <summary>
        /// Coroutine that does nothing for the current index. Otherwise a clone of InfoBox is
        /// placed at the saved position, and one frame later the clone fades out while the real
        /// InfoBox fades in.
        /// </summary>
        private IEnumerator switchTab(int index)
        {
            if (index == _curTabIndex)
            {
                yield break;
            }

            // A higher index slides Right and a lower one Left: 0 to 2 is Right, 3 to 1 is Left.
            UiUtil.FadeInType type = (index > _curTabIndex) ? UiUtil.FadeInType.Right : UiUtil.FadeInType.Left;
            var tempObj = UiUtil.GetCloneSelf(InfoBox.gameObject);
            tempObj.transform.localPosition = infoBoxPos;
            yield return null;

            // 原InfoBox淡出
            UiUtil.FadeOut(tempObj, infoBoxPos, type, 600);

            // 当前InfoBox淡入
            UiUtil.FadeIn(InfoBox.gameObject, infoBoxPos, type, 600);
        }

        /// <summary>
        /// The tab handlers move _transTabArr to x = -89, 44, 177 or 310 for tabs 0 to 3, all at y
        /// = 130, then call ShowTab.
        /// </summary>
        private void OnClickStandardTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect");
            Vector2 pos = new Vector2(177, 130);
            _transTabArr.localPosition = pos;
            ShowTab(2);
        }
        private void OnClickLeisureTab(GameObject go)
        {
            GameSound.Instance.Play("CommonSelect");
            Vector2 pos = new Vector2(-89, 130);
            _transTabArr.localPosition = pos;
            ShowTab(0);
        }
        private void OnClickHundredTab(GameObject go)
        {
            Vector2 pos = new Vector2(310, 130);
            _transTabArr.localPosition = pos;
            ShowTab(3);
            GameSound.Instance.Play("CommonSelect");
        }

        private void OnClickStuffyTab(GameObject go)
        {
            Vector2 pos = new Vector2(44, 130);
            _transTabArr.localPosition = pos;
            ShowTab(1);
            GameSound.Instance.Play("CommonSelect");
        }

        /// <summary>
        /// After the base teardown, _mainPanel is destroyed if still set and the reference is
        /// cleared.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            RemoveEventListener();
            if (_mainPanel != null)
            {
                Destroy(_mainPanel);
                _mainPanel = null;
            }
           
        }
       
        #region 事件监听
        void InitEvnetListener()
        {
        }

        void RemoveEventListener()
        {
        }

        #endregion


    }
}
