/*
 * Runs the in-room blackjack table screen. It wires the NGUI buttons, loads the grab-banker,
 * betting, result and friend-request sub-views, and redraws five seat head views from the table
 * model each time a server notification arrives as a Messenger event. InitEvnetListener registers
 * one handler per table event: countdowns, game start, grab-banker, bets, card requests, dealt
 * cards, player leave and game end. Most handlers read the current state from the model and from
 * BJackController rather than from their event arguments alone. Timed steps use named
 * InvokeRepeating countdowns, computed as a configured duration minus server time elapsed since
 * the round's StartTime, and coroutines that stagger dealing, card reveal and chip flights;
 * ResetGameInfo stops both kinds. After a round, money checks send the local player to relief,
 * fast-buy or leaving the room, and tutorial mode suppresses or replaces several prompts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using pocket.orange.com;
using System.Text;
using Newtonsoft.Json;
using DG.Tweening;
using com.orange.ixvelin.bgame;
using PbBJRoomMsgPara;
using strange.extensions.signal.impl;

/// <summary>
/// Component on the table UI root; the static Instance points at it from Awake until OnDestroy. The
/// five playerHeadView entries are indexed by local seat, and server seat ids or uins are mapped to
/// that index through the model's GetPlayerPosIndx and GetPlayerPosByUin. Slot 0 is filled with the
/// OwnerPlayerInfo prefab by LoadPlayerInfo_0. Slots 1 to 4 are filled with the side and top
/// prefabs.
/// </summary>
public class BlackJackGameMainView : MonoBehaviour {
    #region UI
    /// <summary>
    /// 个人信息
    /// </summary>
    public GameObject ProfilePanel;
    /// <summary>
    /// Panel used when the profile being opened or refreshed belongs to the local player;
    /// ProfilePanel is used for every other uin.
    /// </summary>
    public GameObject ProfilePanelOwn;
    /// <summary>
    /// Inner "Profile_bg" children looked up in Start; OnCheckPlayerInfo tweens their scale to show
    /// the panels.
    /// </summary>
    private Transform _rootProfilePanel;
    private Transform _rootProfilePanelOwn;
    /// <summary>
    /// 宝箱
    /// </summary>
    public GameObject TreasurePanelObj;
    /// <summary>
    /// 根节点
    /// </summary>
    public ChipCollection chipCollection;
    /// <summary>
    /// 奖励提示窗口
    /// </summary>
    public GameObject RewardTipPanel;
    /// <summary>
    /// 奖励label
    /// </summary>
    public UILabel RewardTipLabel;
    /// <summary>
    /// 玩家信息预制
    /// </summary>
    public BlackJackPlayerHeadView[] playerHeadView;
    /// <summary>
    /// Banker uin saved by OnBJackGameQZEnd and read again by OnBJackGameXiazhuEndNotify to refresh
    /// that seat's bet multiple.
    /// </summary>
    private uint CurrBankID;
    #region Common GameUI
    /// <summary>
    /// 返回大厅按钮
    /// </summary>
    public GameObject backToHomeBtn;
    /// <summary>
    /// 聊天按钮
    /// </summary>
    public GameObject chatBtn;
    /// <summary>
    /// 表情按钮
    /// </summary>
    public GameObject expressBtn;
    /// <summary>
    /// 切换桌子按钮
    /// </summary>
    public GameObject changeTabBtn;
    /// <summary>
    /// 邀请好友按钮
    /// </summary>
    public GameObject InviteFriendBtn;
    /// <summary>
    /// 商店UI
    /// </summary>
    public GameObject ShopBtn;
    /// <summary>
    /// 折扣
    /// </summary>
    public UILabel DiscountLabel;
    /// <summary>
    /// 宝箱按钮
    /// </summary>
    public GameObject treasureBtn;
    /// <summary>
    /// 宝箱状态
    /// </summary>
    public GameObject treasureTips;
    #endregion
    #region Left Tip UI
    /// <summary>
    /// 右上角UI
    /// </summary>
    public GameObject gameStatusTipRoot;
    /// <summary>
    /// 游戏状态
    /// </summary>
    public UILabel gameStatusLab;
    /// <summary>
    /// 房间等级
    /// </summary>
    public UILabel matchLab;
    /// <summary>
    /// 玩法类型
    /// </summary>
    public UILabel playTypeLab;
    /// <summary>
    /// 房间底注
    /// </summary>
    public UILabel baseScoreLab;
    /// <summary>
    /// 提示背景
    /// </summary>
    public UISprite tipsBg;
    #endregion

    #region Game UI
    /// <summary>
    /// 游戏开始前的状态提示
    /// </summary>
    public GameObject GameStart;
    /// <summary>
    /// 是否需要牌
    /// </summary>
    public GameObject cardState; 
    /// <summary>
    /// 需要牌
    /// </summary>
    public GameObject needCard;    
    /// <summary>
    /// 不需要牌
    /// </summary>
    public GameObject dontCard;
    /// <summary>
    /// 抢庄遮挡
    /// </summary>
    public GameObject TotalMask;
    /// <summary>
    /// 入场费提示物体
    /// </summary>
    public GameObject gameFirstTipRoot;
    /// <summary>
    /// 入场提示数值
    /// </summary>
    public UILabel gameFirstLab;
    /// <summary>
    /// 任务按钮
    /// </summary>
    public GameObject btnTask;
    /// <summary>
    /// onlineReward
    /// </summary>
    public GameObject btnOnlineReward;
    /// <summary>
    /// 筹码总额
    /// </summary>
    public UILabel TipCount;
    /// <summary>
    /// 自己下注后的所有筹码
    /// </summary>
    public GameObject roomAllChips;

    #endregion

    #endregion
#region 变量区
    #region 普通变量区

    // 用来防止计数错误
    private bool _InitEvent = false;
    /// <summary>
    /// True once the local player has been stood up: ReSetGameUI sets it, and so do leave reasons 1
    /// and 2. While it is true, change-table and buy-gold paths send an enter-room request instead
    /// of a table switch, and resuming the app does not refetch the room. RefreshGameInfo sets it
    /// back to false.
    /// </summary>
    public bool _isStandUp = false;
    /// <summary>
    /// 新手引导提示
    /// </summary>
    public GameObject TutorialTip;
    /// <summary>
    /// 新手引导文字
    /// </summary>
    public UILabel TutorialTipLab;
    /// <summary>
    /// 金币数赢
    /// </summary>
    public UIFont winFont;
    /// <summary>
    /// 金币数输
    /// </summary>
    public UIFont failureFont;
    /// <summary>
    /// 加金币字体
    /// </summary>
    public UIFont AddCoinFont;
    /// <summary>
    /// 减金币字体
    /// </summary>
    public UIFont ReduceCoinFont;

    /// <summary>
    /// 玩法介绍
    /// </summary>
    public GameObject RuleObj;
    public UILabel RuleTitle;
    public UILabel RuleContent;
    public UILabel RuleOk;
    

    /// <summary>
    /// Copied from the room config by RefreshGameInfo only outside the tutorial, so during the
    /// tutorial it keeps its previous value (0 at first). JudgeIsBroken and the two gold callbacks
    /// compare the local player's money against it.
    /// </summary>
    private int _entryFee = 0;
    /// <summary>
    /// When set, OnBJackGameStart clears it and runs an extra ResetGameInfo.
    /// </summary>
    private bool _waitStartGame;
    /// <summary>
    /// Sub-views created under CenterRoot by Initialize; ResetGameInfo null-checks the grab-banker
    /// and bet views before hiding them.
    /// </summary>
    private BlackJackQiangZhuangView _qzView;
    private BlackJackXiaZhuView _xiaZhuView;
    private BJackResultView _resultView;
    AddFriendApplyView _friendApplyView;

    /// <summary>
    /// Seconds left on the card-request countdown below which RefreshReqPokerCountDown vibrates and
    /// starts the looping hurry sound.
    /// </summary>
    private const int TIMER_WARNING_TIME = 5;
    /// <summary>
    /// Set when that warning fires. OnBJackGameNeedReqCard clears it, so each new request turn can
    /// warn once again.
    /// </summary>
    private bool IsWarninged;
    private UILabel _uilabel1;
    private UILabel _uilabel2;
    private UILabel _uilabel3;
    private UILabel _uilabel4;
    private UILabel _uilabel5;
    /// <summary>
    /// Set after the first OnBJackGameStart shows the entry-fee tip. Nothing in this class clears
    /// it, so the tip appears once per view instance.
    /// </summary>
    private bool _hasShowTicket;

    #endregion
    #region Model 数据

    /// <summary>
    /// Model taken from DataReader in Awake. The code reads table data through both this field and
    /// the injected JackModel.
    /// </summary>
    private BJackModel _jackModel;

    #endregion
#endregion

    /// <summary>
    /// Set in Awake and again in Initialize, and cleared in OnDestroy.
    /// </summary>
    public static BlackJackGameMainView Instance;
    #region [Init]

    /// <summary>
    /// Set in Start from the model's GetGender(): 1 gives "male", any other value "famale".
    /// </summary>
    private string Gender = "famale";
    /// <summary>
    /// Created by Start on a new GameObject under the GlobalObject root, not under this view, so
    /// OnDestroy destroys it explicitly.
    /// </summary>
    public BlackJackChatSideBarUI ChatSideBarView { get; set; }
    /// <summary>
    /// The [Inject] properties are filled by the strange IoC container. The signals open other
    /// panels (fast buy, gold broken, invite, market) or lock rooms, and InitEvnetListener
    /// subscribes to PlayerBroken and QuestSignal.
    /// </summary>
    [Inject]
    public FastBuyGoldSignal FastBuySignal { get; set; }
    [Inject]
    public IBJackModel JackModel { get; set; }
    [Inject]
    public PlayerBrokenSignal PlayerBroken { get; set; }
    [Inject]
    public TaskSignal QuestSignal { get; set; }
    [Inject]
    public LockAllRoomSignal LockAllRoom { get; set; }
    [Inject]
    public GoldBrokenViewSignal GoldBrokenViewSignal { get; set; }
    [Inject]
    public ShowInviteFriendSignal ShowUiSignal { get; set; }
    [Inject]
    public ShowMarketSignal ShowMarketSignal { get; set; }
    [Inject]
    public ClearFriendInfoListSignal ClearFriendInfoListSinal { get; set; }

    [Inject]
    public IFriendModel FriendModel { get; set; }

    [Inject]
    public ApplyAddFriendsList_Signal applyAddFriendsList_Signal { get; set; }

    [Inject]
    public UpdateAddFriendList_Signal updateAddFriendList_Signal { get; set; }

     /// <summary>
     /// World position of the banker's head texture, captured in PlayGameEnd. ChipFlyToZJ flies
     /// every seat's chips to this point, so the value only matters after PlayGameEnd has found the
     /// banker.
     /// </summary>
     Vector3 bankerPoint = new Vector3(0, 0, 0);
    /// <summary>
    /// Holds only envelopes whose receiver is the local player. EnveLopOpera removes entries
    /// through DestoryEnvelop, and EnvelopsClear empties the list and sets it to null on destroy.
    /// </summary>
    List<EnvelopView> envelopList = new List<EnvelopView>();
    /// <summary>
    /// Seconds between dealt cards. DispatchPokerOneByOne delays the n-th dealt player by n times
    /// this value. Example: four seated players are dealt at 0, 0.2, 0.4 and 0.6 s, and DelayQZ
    /// then starts grab-banker 4 × 0.2 + 0.5 = 1.3 s after dealing began.
    /// </summary>
    const float DispatchTimeInterval = 0.2f;
    /// <summary>
    /// Awake runs before Start, so Instance and _jackModel are ready when Start calls
    /// _jackModel.GetGender(). The rule panel and the status tip start hidden.
    /// </summary>
    void Awake()
    {
        Instance = this;
        RuleObj.SetActive(false);
        gameStatusTipRoot.SetActive(false);
        _jackModel = DataReader.GetInstance().GetBJackModel();
    }

    /// <summary>
    /// Localizes the button labels, binds the click handlers and creates the chat side bar. The
    /// head loop expects playerHeadView to hold five entries already. LoadPlayerInfo_0..4 replace
    /// those entries and add the same handlers to the new objects.
    /// </summary>
    void Start()
    {
        _uilabel1 = changeTabBtn.GetComponentInChildren<UILabel>();
        _uilabel1.text = LauguageMgr.GetInstance().ShowText("00185_ChangeTable");
        _uilabel2 = btnTask.transform.Find("Tips/Label").GetComponent<UILabel>();
        _uilabel2.text = LauguageMgr.GetInstance().ShowText("00188_TaskDone");
        _uilabel4 = needCard.transform.GetComponentInChildren<UILabel>();
        _uilabel4.text = LauguageMgr.GetInstance().ShowText("00330_NeedCard");
        _uilabel5 = dontCard.transform.GetComponentInChildren<UILabel>();
        _uilabel5.text = LauguageMgr.GetInstance().ShowText("00332_DontNeedCard");
        RuleTitle.text = LauguageMgr.GetInstance().ShowText("00189_Rule");
        RuleContent.text = LauguageMgr.GetInstance().ShowText("00190_Rule");
        RuleOk.text = LauguageMgr.GetInstance().ShowText("00705_crazyRule");

        // Computes the chip total from the current table data, so _jackModel must already hold
        // table data when Start runs.
        RereshTipCount();

        //左上角菜单
        UIEventListener.Get(backToHomeBtn).onClick = new UIEventListener.VoidDelegate(ShowMenuClick);
        // Every head's HandleSignal feeds OnHeadViewHandleSignal. OnDestroy removes these
        // listeners with the same fixed count of five.
        for (int i = 0; i < 5; i++)
        {
            // 玩家头像
            UIEventListener.Get(playerHeadView[i].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
            playerHeadView[i].HandleSignal.AddListener(OnHeadViewHandleSignal);
        }
        //切换桌子按钮事件
        UIEventListener.Get(changeTabBtn).onClick = new UIEventListener.VoidDelegate(ChangeTableClick);
        UIEventListener.Get(chatBtn).onClick = new UIEventListener.VoidDelegate(OnBtnChatClick);
        UIEventListener.Get(expressBtn).onClick = new UIEventListener.VoidDelegate(OnBtnExpressionClick);
        UIEventListener.Get(InviteFriendBtn).onClick = new UIEventListener.VoidDelegate(ShowFriendListUI);
        UIEventListener.Get(ShopBtn).onClick = new UIEventListener.VoidDelegate(ShowShop);
        UIEventListener.Get(treasureBtn).onClick = new UIEventListener.VoidDelegate(OnBtnTreasureClick);
        //是否需要牌
        UIEventListener.Get(needCard).onClick = new UIEventListener.VoidDelegate(OnBtnNeedCardClick);
        UIEventListener.Get(dontCard).onClick = new UIEventListener.VoidDelegate(OnBtnDontNeedCardClick);

        // A GameObject named "GlobalObject" with a Pocket3DProjectRoot must exist; its transform
        // becomes the parent of the chat side bar.
        Pocket3DProjectRoot gameRoot = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        Pocket3DContext context = gameRoot.context as Pocket3DContext;


        Gender = _jackModel.GetGender() == 1 ? "male" : "famale";
      
        Transform roottransform = gameRoot.transform;
        GameObject uiObj = new GameObject();
        uiObj.name = "ChatSideBarUI";
        uiObj.transform.parent = roottransform;
        ChatSideBarView = uiObj.AddComponent <BlackJackChatSideBarUI>();

        // The side bar is initialised with the "UI Root" object, which is looked up by name.
        GameObject uiRoot = GameObject.Find("UI Root");
        ChatSideBarView.Initialize(uiRoot);

        _rootProfilePanel = ProfilePanel.transform.Find("Profile_bg");
        _rootProfilePanelOwn = ProfilePanelOwn.transform.Find("Profile_bg");

        // Hides the task button whenever the tutorial system reports a tutorial; ResetGameInfo
        // applies the same rule again after each reset.
        btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);

        // In the tutorial, DisEnableHeadBtn activates masks over the head pictures and over the
        // top and bottom buttons.
        if (GameInfo.Instance().isOnTutorial)
        {
            DisEnableHeadBtn();
        }


        ShowMarketDiscount();
    }

    /// <summary>
    /// Shows the market bonus next to the shop button only when it is positive. For example, 20
    /// gives "+20%" and activates the label's parent. With 0 or less, the label and its parent keep
    /// whatever state they had.
    /// </summary>
    public void ShowMarketDiscount()
    {
        if (GameInfo.Instance().MarketDiscountPercent <= 0)
            return;
        DiscountLabel.text = string.Format("+{0}%",GameInfo.Instance().MarketDiscountPercent.ToString());
        DiscountLabel.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Passes the room's entry fee and maximum entry gold to the invite-friend panel through
    /// ShowUiSignal.
    /// </summary>
    private void ShowFriendListUI(GameObject go)
    {
        GameSound.Instance.Play("OpenPanel1");
        ShowUiSignal.Dispatch(JackModel.RoomCfg.EntryFee, JackModel.RoomCfg.EntryMaxGold);
    }

    /// <summary>
    /// Opens the market by dispatching ShowMarketSignal with a null argument.
    /// </summary>
    private void ShowShop(GameObject go)
    {
        GameSound.Instance.Play("OpenPanel1");
        ShowMarketSignal.Dispatch(null);
    }

    /// <summary>
    /// Instantiates a UI prefab under parentNode at local origin and unit scale, and returns null
    /// if the asset or its value is missing. Initialize calls GetComponent on each result without a
    /// null check, so the prefabs it requests must load.
    /// </summary>
    private GameObject LoadPrefab(string prefabName, GameObject parentNode)
    {
        Asset cfg = AssetManager.GetInstance().LoadAsset(prefabName, eAssetType.UIPrefab);
        if (cfg == null || cfg.Value == null)
        {
            return null;
        }
        GameObject go = cfg.Instantiate() as GameObject;
        go.transform.parent = parentNode.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// 显示奖励提示
    /// </summary>
    /// <param name="str">提示奖励字符串</param>
    public void ShowTips(string str)
    {
        // Activates the reward panel if it is hidden and replaces its text; repeated calls just
        // overwrite the label.
        if (!RewardTipPanel.activeSelf)
            RewardTipPanel.SetActive(true);
        RewardTipLabel.text = str;
    }

    /// <summary>
    /// 隐藏奖励提示
    /// </summary>
    public void CloseTips()
    {
        // Hides the reward panel; calling it when the panel is already hidden does nothing.
        if (RewardTipPanel.activeSelf)
            RewardTipPanel.SetActive(false);
    }


    /// <summary>
    /// Must run after injection and before table events are handled. It instantiates the
    /// grab-banker, bet, result and friend-apply views under the "CenterRoot" object, subscribes
    /// the envelope events, then calls ShowGameMainView. That call registers the table events and
    /// draws the table from the model. The sub-views are created first because ResetGameInfo and
    /// RefreshGameInfo may hide them or start their countdowns.
    /// </summary>
    public void Initialize()
    {
        Instance = this;

        GameObject centerRootObj = GameObject.Find("CenterRoot");

        // The chips area stays hidden until a betting countdown or the local player's bet shows
        // it.
        roomAllChips.SetActive(false);
        GameObject qzObj = LoadPrefab("BlackJackGameQZ", centerRootObj);
        _qzView = qzObj.GetComponent<BlackJackQiangZhuangView>();
        _qzView.Initialize();
        _qzView.Hide();

        GameObject xzObj = LoadPrefab("BlackJackGameXiaZhu", centerRootObj);
        _xiaZhuView = xzObj.GetComponent<BlackJackXiaZhuView>();
        // The bet view is deactivated before its Initialize call, while the result view is
        // activated before its own.
        _xiaZhuView.gameObject.SetActive(false);
        _xiaZhuView.Initialize();

        GameObject resultObj = LoadPrefab("BlackJackResultView", centerRootObj);
        resultObj.SetActive(true);
        _resultView = resultObj.GetComponent<BJackResultView>();
        _resultView.Initialize();

        GameObject friendApplyObj = LoadPrefab("FriendApplyList", centerRootObj);
        _friendApplyView = friendApplyObj.GetComponent<AddFriendApplyView>();
        // The friend-apply view receives the injected friend model and both friend-list signals;
        // FlyEnvelop later passes this view to each envelope.
        _friendApplyView.Init(FriendModel, applyAddFriendsList_Signal, updateAddFriendList_Signal);

        // Any click on the rule panel scales it back to zero; the panel itself stays active.
        UIEventListener.Get(RuleObj).onClick = delegate(GameObject go)
        {
            ShowRulePanel(false);
        };

        // These two envelope events are removed only in OnDestroy, not in RemoveEventListener, so
        // they survive a RemoveEventListener/InitEvnetListener cycle.
        Messenger<uint, uint>.AddListener("Event_4040", FlyEnvelop);
        Messenger<uint, uint>.AddListener("Event_4041", EnveLopOpera);

        // ShowGameMainView draws the table before HideHomeUI closes lobby overlays and before
        // LockAllRoom.Dispatch(false) is sent.
        ShowGameMainView();
        HideHomeUI();

        LockAllRoom.Dispatch(false);
    }

    /// <summary>
    /// Closes lobby overlays that can still be open when the table appears: market, Facebook
    /// invite, gold broken and wheel panel. Each overlay is closed only if its child exists. The
    /// roots "GlobalObject" and "UI Root(2D)" themselves must exist, because their results are used
    /// without a null check.
    /// </summary>
    private void HideHomeUI()
    {
        GameObject globalobj = GameObject.Find("GlobalObject");
        Transform marketobj = globalobj.transform.FindChild("MarketUI");
        if (marketobj != null)
        {
            MarketMediator mediator = marketobj.GetComponent<MarketMediator>();
            mediator.OnClose();
        }
        Transform facebookobj = globalobj.transform.FindChild("FacebookInviteUI");
        if (facebookobj != null)
        {
            FacebookInviteUI view = facebookobj.GetComponent<FacebookInviteUI>();
            view.SetVisible(false);
        }
        Transform goldBroken = globalobj.transform.FindChild("GoldBrokenUI");
        if (goldBroken != null)
        {
            GoldBrokenUI broken = goldBroken.GetComponent<GoldBrokenUI>();
            broken.OnCloseUI();
        }
        GameObject uirootobj = GameObject.Find("UI Root(2D)");
        Transform wheelobj = uirootobj.transform.FindChild("WheelPanel");
        if (wheelobj != null)
        {
            WheelPanel panel = wheelobj.GetComponent<WheelPanel>();
            panel.Close();
        }
    }



    /// <summary>
    /// 装载CHIP库
    /// </summary>
    public void LoadChipMgr()
    {
        // Gives each of the five seats' chip managers the same prefab dictionary from
        // chipCollection. Call it after playerHeadView holds all five views.
        for (int i = 0; i < 5; i++)
        {
            playerHeadView[i].ChipMgr.ChipPrefabDic = chipCollection.GetChipPrefabDic();
        }
    }

    /// <summary>
    /// Instantiates the treasure panel under "GlobalObject/UI Root(2D)" at unit scale.
    /// OnBtnTreasureClick opens the stored panel and OnDestroy destroys it; if the asset is
    /// missing, TreasurePanelObj keeps its old value.
    /// </summary>
    public void LoadTreasurePanelUI()
    {
        Asset cfg = AssetManager.GetInstance().LoadAsset("TreasurePanelUI", eAssetType.UIPrefab);
        if (cfg != null && cfg.Value != null)
        {
            if (TreasurePanelObj != null)
            {
            }
            TreasurePanelObj = cfg.Instantiate() as GameObject;
            if (TreasurePanelObj != null)
            {
                TreasurePanelObj.transform.parent = GameObject.Find("GlobalObject/UI Root(2D)").transform;
                TreasurePanelObj.transform.localScale = Vector3.one;
            }
        }
    }

    /// <summary>
    /// 加载玩家信息
    /// </summary>
    public void LoadPlayerInfo_0()
    {
        // Loads the owner head prefab into slot 0 as a child of this view and leaves it active,
        // unlike slots 1 to 4, which are loaded inactive. If the asset fails to load, the slot
        // keeps its previous entry. Each loader binds the same click and signal handlers that
        // Start binds.
        Asset asset = AssetManager.GetInstance().LoadAsset("OwnerPlayerInfo", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            GameObject obj = asset.Instantiate() as GameObject;
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                playerHeadView[0] = obj.GetComponent<BlackJackPlayerHeadView>();

                UIEventListener.Get(playerHeadView[0].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
                playerHeadView[0].HandleSignal.AddListener(OnHeadViewHandleSignal);

                obj.SetActive(true);
            }
        }
    }


    /// <summary>
    /// 加载玩家信息
    /// </summary>
    public void LoadPlayerInfo_1()
    {
        // Same steps as slot 0, using the right-side prefab for slot 1; the new object starts
        // inactive.
        Asset asset = AssetManager.GetInstance().LoadAsset("RightPlayerInfo", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            GameObject obj = asset.Instantiate() as GameObject;
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                playerHeadView[1] = obj.GetComponent<BlackJackPlayerHeadView>();
         
                UIEventListener.Get(playerHeadView[1].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
                playerHeadView[1].HandleSignal.AddListener(OnHeadViewHandleSignal);

                obj.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 加载玩家信息
    /// </summary>
    public void LoadPlayerInfo_2()
    {
        // Same steps as slot 0, using the top-right prefab for slot 2; the new object starts
        // inactive.
        Asset asset = AssetManager.GetInstance().LoadAsset("TopRightPlayerInfo", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            GameObject obj = asset.Instantiate() as GameObject;
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                playerHeadView[2] = obj.GetComponent<BlackJackPlayerHeadView>();

                UIEventListener.Get(playerHeadView[2].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
                playerHeadView[2].HandleSignal.AddListener(OnHeadViewHandleSignal);

                obj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 加载玩家信息
    /// </summary>
    public void LoadPlayerInfo_3()
    {
        // Same steps as slot 0, using the top-left prefab for slot 3; the new object starts
        // inactive.
        Asset asset = AssetManager.GetInstance().LoadAsset("TopLeftPlayerInfo", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            GameObject obj = asset.Instantiate() as GameObject;
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                playerHeadView[3] = obj.GetComponent<BlackJackPlayerHeadView>();

                UIEventListener.Get(playerHeadView[3].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
                playerHeadView[3].HandleSignal.AddListener(OnHeadViewHandleSignal);

                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 加载玩家信息
    /// </summary>
    public void LoadPlayerInfo_4()
    {
        // Same steps as slot 0, using the left-side prefab for slot 4; the new object starts
        // inactive.
        Asset asset = AssetManager.GetInstance().LoadAsset("LeftPlayerInfo", eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            GameObject obj = asset.Instantiate() as GameObject;
            if (obj != null)
            {
                obj.transform.parent = transform;
                obj.transform.localScale = Vector3.one;
                playerHeadView[4] = obj.GetComponent<BlackJackPlayerHeadView>();

                UIEventListener.Get(playerHeadView[4].playerHeadTex.gameObject).onClick = new UIEventListener.VoidDelegate(ShowUserProfileClick);
                playerHeadView[4].HandleSignal.AddListener(OnHeadViewHandleSignal);

                obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Head views raise string signals; only "WarningTime" is acted on, with a device vibration.
    /// Every other string is ignored.
    /// </summary>
    void OnHeadViewHandleSignal(string obj)
    {
        if (obj == "WarningTime")
        {
            GameUtil.Vibrate();
        }
    }

    #endregion
    /// <summary>
    /// 添加监听事件
    /// </summary>
    private void InitEvnetListener()
    {
        // Registers every table event exactly once, guarded by _InitEvent. Each AddListener here
        // has a matching RemoveListener in RemoveEventListener with the same event name, generic
        // signature and method. Any handler added here needs the same counterpart there.
        if (!_InitEvent)
        {
            Messenger<uint>.AddListener("Event_4017", OnBJackGameWaitCountDown);
            Messenger<uint>.AddListener("Event_4006", OnBJackGameCountDown);
            Messenger.AddListener("Event_4007", OnBJackGameStart);
            Messenger<uint>.AddListener("Event_4009", OnBJackGamePlayerEnter);
            Messenger<uint, int>.AddListener("Event_4018", OnBJackGameQZ);
            Messenger<uint, byte>.AddListener("Event_4019", OnBJackGameQZEnd);
            Messenger<uint, int>.AddListener("Event_4021", OnBJackGamePlayerXiazhuNotify);
            Messenger.AddListener("Event_4022", OnBJackGameXiazhuEndNotify);
            Messenger<uint, CBJTableData>.AddListener("Event_4023", OnBJackGameNeedReqCard);
            Messenger<BJNotifyParaGameGiveCard>.AddListener("Event_4024", OnBJackGameGiveCard);
            Messenger<uint, int>.AddListener("Event_4014", OnBJackGamePlayerOut);
            Messenger<BJNotifyParaPlayerExit>.AddListener("Event_4010", OnBJackGamePlayerLeave);
            Messenger<BJNotifyParaGameEnd>.AddListener("Event_4008", OnBJackGameEnd);
            Messenger.AddListener("Event_4001", OnChangeTableSuc);
            Messenger.AddListener("Event_4002", OnLeaveRoomSuc);
            Messenger.AddListener("Event_4003", OnFetchRoomSuc);
            Messenger<BJNotifyParaTalkOnTable>.AddListener("Event_4025", OnBJackGameChat);
            Messenger.AddListener("Event_4027", OnRobotGameEnd);
            Messenger<int>.AddListener("Event_3000", OnGameEventArrive);
            Messenger.AddListener("Event_4028", OnRobotPlayerInfoRefresh);
            Messenger<uint>.AddListener("Event_4030", OnCheckPlayerInfo);
            Messenger<BJNotifyParaUserAttrChange>.AddListener("Event_4035", RefreshPlayerAttr);

            PlayerBroken.AddListener(OnPlayerBroken);
            QuestSignal.AddListener(OnUpdateMissionCompleteSign);
            _InitEvent = true;
        }
    }
    /// <summary>
         /// 移除监听事件
         /// </summary>
    private void RemoveEventListener()
    {
        // Removes exactly the delegates registered above and clears the guard. Removing with a
        // different generic argument list than the one used to add would leave the listener
        // registered.
        if (_InitEvent)
        {
            Messenger<uint>.RemoveListener("Event_4017", OnBJackGameWaitCountDown);
            Messenger<uint>.RemoveListener("Event_4006", OnBJackGameCountDown);
            Messenger.RemoveListener("Event_4007", OnBJackGameStart);
            Messenger<uint>.RemoveListener("Event_4009", OnBJackGamePlayerEnter);
            Messenger<uint, int>.RemoveListener("Event_4018", OnBJackGameQZ);
            Messenger<uint, byte>.RemoveListener("Event_4019", OnBJackGameQZEnd);
            Messenger<uint, int>.RemoveListener("Event_4021", OnBJackGamePlayerXiazhuNotify);
            Messenger.RemoveListener("Event_4022", OnBJackGameXiazhuEndNotify);
            Messenger<uint, CBJTableData>.RemoveListener("Event_4023", OnBJackGameNeedReqCard);
            Messenger<BJNotifyParaGameGiveCard>.RemoveListener("Event_4024", OnBJackGameGiveCard);
            Messenger<uint, int>.RemoveListener("Event_4014", OnBJackGamePlayerOut);
            Messenger<BJNotifyParaPlayerExit>.RemoveListener("Event_4010", OnBJackGamePlayerLeave);
            Messenger<BJNotifyParaGameEnd>.RemoveListener("Event_4008", OnBJackGameEnd);
            Messenger.RemoveListener("Event_4001", OnChangeTableSuc);
            Messenger.RemoveListener("Event_4002", OnLeaveRoomSuc);
            Messenger.RemoveListener("Event_4003", OnFetchRoomSuc);
            Messenger<BJNotifyParaTalkOnTable>.RemoveListener("Event_4025", OnBJackGameChat);
            Messenger.RemoveListener("Event_4027", OnRobotGameEnd);
            Messenger<int>.RemoveListener("Event_3000", OnGameEventArrive);
            Messenger.RemoveListener("Event_4028", OnRobotPlayerInfoRefresh);
            Messenger<uint>.RemoveListener("Event_4030", OnCheckPlayerInfo);
            Messenger<BJNotifyParaUserAttrChange>.RemoveListener("Event_4035", RefreshPlayerAttr);
            PlayerBroken.RemoveListener(OnPlayerBroken);
            QuestSignal.RemoveListener(OnUpdateMissionCompleteSign);
            _InitEvent = false;
        }
    }

    /// <summary>
    /// Opens a profile panel for the given uin. The local player goes to ProfilePanelOwn, anyone
    /// else to ProfilePanel, and a panel opens only when the player is in the model and the panel's
    /// scale is zero. The outer object is set to scale one at once, and the inner "Profile_bg"
    /// tweens to one over 0.3 s.
    /// </summary>
    private void OnCheckPlayerInfo(uint UserID)
    {
        var player = _jackModel.GetPlayerByUin(UserID);

        if (UserID != GameInfo.Instance().Uin)
        {
            if (player != null && ProfilePanel != null && ProfilePanel.transform.localScale == Vector3.zero)
            {
                ProfilePanel.GetComponent<ProfilePanel>().RefreshNormal(player, JackModel.RoomCfg.ID);

                ProfilePanel.transform.localScale = new Vector3(1f, 1f, 1f);
                _rootProfilePanel.DOScale(new Vector3(1f, 1f, 1f), 0.3f);

                // The panel for another player also loads the room's expressions and magic counts
                // after being filled.
                ProfilePanel.GetComponent<ProfilePanel>().InitExpression(JackModel.RoomCfg.ID);
                ProfilePanel.GetComponent<ProfilePanel>().InitMagicCount();
            }
        }
        else
        {
            if (player != null && ProfilePanelOwn != null && ProfilePanelOwn.transform.localScale == Vector3.zero)
            {
                ProfilePanelOwn.GetComponent<ProfilePanelOwn>().RefreshNormal(player, JackModel.RoomCfg.ID);
                ProfilePanelOwn.transform.localScale = new Vector3(1f, 1f, 1f);
                _rootProfilePanelOwn.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            }
        }
    }

    /// <summary>
    /// Acts only during a tutorial; it refreshes the head and name of every non-null seat that is
    /// not the local player.
    /// </summary>
    private void OnRobotPlayerInfoRefresh()
    {
        if (TutorialSystem.GetInstance().IsTutorial)
        {
            for (int i = 0; i < playerHeadView.Length; ++i)
            {
                BlackJackPlayerHeadView headView = playerHeadView[i];
                if (headView != null && headView._playerUin != GameInfo.Instance().Uin)
                {
                    headView.RefreshHeadAndName(true);
                }
            }
        }
    }

    /// <summary>
    /// Quest signal handler. It ignores the command and parameter and only recomputes the treasure
    /// badge, once the model is available.
    /// </summary>
    private void OnUpdateMissionCompleteSign(string cmd, object parm)
    {
        if (_jackModel == null)
            return;

        UpdateTaskState();
    }

    /// <summary>
    /// The treasure badge shows when either pending-reward counter in GameInfo is above zero.
    /// </summary>
    private void UpdateTaskState()
    { 
        treasureTips.SetActive(GameInfo.Instance().HaveRewardTask > 0 || GameInfo.Instance().HaveRewardTreasure > 0);
    }

    /// <summary>
    /// 显示用户详细信息
    /// </summary>
    /// <param name="go"></param>
    private void ShowUserProfileClick(GameObject go)
    {
    }

    /// <summary>
    /// World position of the seat's "ChatBubbleTag" child, used for chat bubbles. It returns
    /// Vector3.zero for an index outside the array or a missing tag, so callers get the origin
    /// instead of an exception.
    /// </summary>
    public Vector3 GetBubbleBindPos(int index)
    {
        if (index < 0 || index >= playerHeadView.Length)
        {
            return Vector3.zero;
        }
        Transform tag = playerHeadView[index].playerHeadObj.transform.FindChild("ChatBubbleTag"); 
        if (tag == null)
        {
            Log.E(ELogTag.Luck25, "bubbleTag not found!");
            return Vector3.zero;
        }
        return tag.position;
    }
    /// <summary>
    /// Same lookup as GetBubbleBindPos for the "EmotionTag" child; out-of-range indexes and missing
    /// tags also give Vector3.zero.
    /// </summary>
    public Vector3 GetEmotionBindPos(int index)
    {
        if (index < 0 || index >= playerHeadView.Length)
        {
            return Vector3.zero;
        }
        Transform tag = playerHeadView[index].playerHeadObj.transform.FindChild("EmotionTag");
        if (tag == null)
        {
            Log.E(ELogTag.BlackJack, "emotionTag not found!");
            return Vector3.zero;
        }
        return tag.position;
    }

    /// <summary>
    /// 获取玩家头像
    /// </summary>
    public Vector3 GetHeadPicPos(int index)
    {
        // Returns the seat head's transform position, or Vector3.zero when the index is out of
        // range.
        if (index < 0 || index >= playerHeadView.Length)
        {
            return Vector3.zero;
        }
        return playerHeadView[index].GetHeadTrans().position;
    }

    /// <summary>
    /// 显示游戏场景
    /// </summary>
    public void ShowGameMainView()
    {
        // Order matters. Listeners are registered first, ResetGameInfo then clears the heads,
        // stops timers and coroutines, and RefreshGameInfo rebuilds the heads and restarts the
        // countdown matching TableStatus.
        InitEvnetListener();

        // 重置场上信息
        ResetGameInfo();
        // 加载场上信息
        RefreshGameInfo();
        UpdateTaskState();
    }
	
	/// <summary>
	/// Tears down in this order: sounds, table listeners, treasure panel and chat side bar. Then it
	/// broadcasts "Event_501" with 0, removes the envelope events and clears envelopes. Last come
	/// the head listeners, model and controller. Instance is cleared at the end.
	/// </summary>
	void OnDestroy()
    {
        GameSound.Instance.StopAllSounds(false);
		Log.D(ELogTag.BlackJack,"Luck25GameMainView OnDestroy:");
        RemoveEventListener();

        Destroy(TreasurePanelObj);

        if (ChatSideBarView)
        {
            Destroy(ChatSideBarView.gameObject);
            this.ChatSideBarView = null;
        }

        // "Event_501" is the same event the chat and expression buttons broadcast with 1 and 2.
        Messenger<int>.Broadcast("Event_501", 0);

        Messenger<uint, uint>.RemoveListener("Event_4040", FlyEnvelop);
        Messenger<uint, uint>.RemoveListener("Event_4041", EnveLopOpera);

        EnvelopsClear();

        // Indexes five heads directly, so playerHeadView must still hold five non-null views here.
        for (int i = 0; i < 5; i++)
        {
            playerHeadView[i].HandleSignal.RemoveListener(OnHeadViewHandleSignal);
        }
        // BJackInitFinish is reset and the controller destroyed, so the model and controller are
        // not left half-set for the next table screen.
        JackModel.BJackInitFinish = false;
        BJackController.GetInstance().Destroy();

        Instance = null;
    }

    /// <summary>
    /// 进入游戏界面刷新界面
    /// </summary>
    private void RefreshGameInfo()
    {
        // Rebuilds the table from the model after a reset. It sets the room labels, shows or
        // closes each of the five seats, and sets the local player's prompts from their status. It
        // then restarts the countdown matching TableStatus. ShowGameMainView, OnFetchRoomSuc and
        // OnChangeTableSuc call it right after ResetGameInfo.
        ShowInviteFriendUI();
        _isStandUp = false;
        if (!GameInfo.Instance().isOnTutorial)
        { 
            _entryFee = JackModel.RoomCfg.EntryFee;
        }
        matchLab.text = JackModel.RoomCfg.Name;
        baseScoreLab.text = LauguageMgr.GetInstance().ShowText("00077_BaseScoreLab") + JackModel.RoomCfg.TaxGold.ToString();
        // The mode label picks one of two localized texts depending on whether game_mode equals
        // 1006.
        playTypeLab.text = JackModel.GetTableData().game_mode == 1006 ? LauguageMgr.GetInstance().ShowText("00342_GameModeTip") : LauguageMgr.GetInstance().ShowText("00343_GameModeTip");

        // Loops over server seats 0 to 4; GetPlayerPosIndx maps each to the local head slot used
        // for drawing.
        for (int i = 0; i < 5; i++)
        {
            CBJPlayerInfo adObj = JackModel.GetPlayerBySeat(i);
            // The running sum of TaxGold × banker_multi × multi_bet below includes every seated
            // player. RereshTipCount at the end recomputes the total without the banker and
            // overwrites it.
            int localSeat = JackModel.GetPlayerPosIndx(i);
            if (adObj != null)
            {
                //当前桌子上的总筹码
                GameInfo.Instance().RoomTipsCount += JackModel.RoomCfg.TaxGold * _jackModel.GetTableData().banker_multi * adObj.multi_bet;
                playerHeadView[localSeat].ShowPlayerHead(adObj);
                // Once the round is past status 1, a local player who is invalid or groggy gets no
                // card buttons and a "waiting" tip in place of the status line.
                if (adObj.uid == GameInfo.Instance().Uin && JackModel.TableStatus >= 2)
                {
                    if (adObj.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID || adObj.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_GROGGY)
                    {
                        Log.D(ELogTag.BlackJack, "RefreshGameInfo Tastatus:" + JackModel.TableStatus + ", Uin:" + adObj.uid);
                        RefreshOptBtnStatus(0);
                        gameFirstTipRoot.SetActive(true);
                        string str = LauguageMgr.GetInstance().ShowText("00128_WaitingFor");
                        gameFirstLab.text = str;
                        gameStatusLab.gameObject.SetActive(false);
                    }
                }

                Log.D(ELogTag.BlackJack, "RefreshGameInfo adObj.status:" + adObj.status + ", Uin:" + adObj.uid);
                // For an active player, the banker badge is shown. For the local active player,
                // the per-second card-request countdown restarts and the hit/stand buttons are
                // re-evaluated.
                if (adObj.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_ACTIVE)
                {
                    if (JackModel.IsBanker((uint) adObj.uid))
                    {
                        playerHeadView[localSeat].banker.SetActive(true);
                    }
                    if (adObj.uid == GameInfo.Instance().Uin )
                    {
                        gameFirstTipRoot.SetActive(false);
                        InvokeRepeating("RefreshReqPokerCountDown", 0f, 1f);
                        //刷新是否要牌按键的状态
                        RefreshOptBtnStatus(1);
                     }
                }
                else if (adObj.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_READY)
                {
                    // A ready local player gets no card buttons, no entry-fee tip and no status
                    // tip.
                    if (adObj.uid == GameInfo.Instance().Uin )
                    {
                        RefreshOptBtnStatus(0);
                        gameFirstTipRoot.SetActive(false);
                        ShowGameStatusTip(false);
                    }
                }

            }
            else
            {
                playerHeadView[localSeat].ClosePlyaerHead();
            }
        }
        RereshTipCount();

        // Each status branch reuses the live event handler for that phase, so a refetch resumes
        // the same countdown a live event would start. Status 6 only hides the card buttons.
        if (JackModel.TableStatus == 0)//等待房间开启
        {
            GameStart.SetActive(false);
            OnBJackGameWaitCountDown(_jackModel.StartTime);
        }
        else if (JackModel.TableStatus == 1)//倒计时开始
        {
            OnBJackGameCountDown(_jackModel.StartTime);
        }
        else if (JackModel.TableStatus == 2)//倒计时抢庄
        {
            ShowQiangZhuangCountDown();
        }
        else if (JackModel.TableStatus == 3)//倒计时下注
        {
            ShowXiaZhuCountDown();
        }
        else if (JackModel.TableStatus == 6)//本局结束-再来一局倒计时
        {
            RefreshOptBtnStatus(0);
        }
    }

    /// <summary>
    /// Shows or hides the hit/stand buttons for the local player. The hit button is disabled at 21
    /// points or more, using GetTotalPointByUin(..., false). With status 0 the buttons are hidden.
    /// With any other status the total is read again with true, and above 21 a request with 0, the
    /// same request the stand button sends, goes out and the buttons stay hidden. Example: a
    /// true-total of 23 stands automatically.
    /// </summary>
    private void RefreshOptBtnStatus(int status)
    {
        int totalPoints = JackModel.GetTotalPointByUin(GameInfo.Instance().Uin, false);
        Log.I(ELogTag.BlackJack, "myTotalPoint = {0}", totalPoints);

        // Returns early when the hit button is missing, but only after the point total has been
        // read and logged.
        if (needCard == null)
        {
            return;
        }

        if (totalPoints >= 21)
        {
            needCard.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            needCard.GetComponent<UIButton>().isEnabled = true;
        }

        if (status == 0)
        {
          
            cardState.SetActive(false);
        }
        else
        {
            int totalPoint = JackModel.GetTotalPointByUin(GameInfo.Instance().Uin, true);
            if (totalPoint > 21)
            {
                Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
                GameSvrLogic.Instance().ReqTOUserRequestCard(0);
                cardState.SetActive(false);
                return;
            }
            cardState.SetActive(true);
        }
    }

    /// <summary>
    /// 返回大厅按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void BackToHomeClick(GameObject go)
    {
        // Leave sequence shared with the menu and gold callbacks: reset the model, broadcast
        // "Event_4002" (the event this view handles with OnLeaveRoomSuc), then send the leave
        // request to the server.
        JackModel.Reset();
        Messenger.Broadcast("Event_4002");
        GameSvrLogic.Instance().ReqTOUserLeaveRoom();
    }

    /// <summary>
    /// 主菜单按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void ShowMenuClick(GameObject go)
    {
        // Builds the pop-up menu each time it is opened, with Exit, Change Table and Rules. The
        // entries are keyed by their localized text.
        GameSound.Instance.Play("CommonConfirm");
        MenuController menuCtrl = MenuController.GetInstance();
        Dictionary<string, Action> menuItemDic = new Dictionary<string, Action>();  // 退出 换桌 玩法
        Dictionary<string, string>normalItemDic = new Dictionary<string,string>();
        menuItemDic.Add(LauguageMgr.GetInstance().ShowText("00083_Exit"), () =>
        {
            // A player still in the current game must confirm before leaving; the cancel callback
            // does nothing.
            if (DataReader.GetInstance().GetBJackModel().IsPlayerInGame(GameInfo.Instance().Uin))
            {
                MessageManager.GetInstance().Dialog(
                   LauguageMgr.GetInstance().ShowText("00082_ExitRoom"),
                   () =>
                   {
                       JackModel.Reset();
                       Messenger.Broadcast("Event_4002");
                       GameSvrLogic.Instance().ReqTOUserLeaveRoom();
                   },
                   () =>
                   {
                     
                   });
            }
            else
            {
                JackModel.Reset();
                Messenger.Broadcast("Event_4002");
                GameSvrLogic.Instance().ReqTOUserLeaveRoom();
            }
        });
        menuItemDic.Add(LauguageMgr.GetInstance().ShowText("00085_ChangeTable"), () =>
        {
            // A stood-up player re-enters the same room, and only when IsGoldEnough passes;
            // otherwise IsGoldEnough has already opened fast buy. A seated player in a game cannot
            // switch, and anyone else must confirm before a switch request is sent.
            if (_isStandUp)
            {
		if (IsGoldEnough())
		{
			GameSvrLogic.Instance().ReqTOUserEnterRoom(DataReader.GetInstance().GetBJackModel().RoomId,
						GameInfo.BlackJackMode.NORMAL);
		}
            }
            else
            {
                if (JackModel.IsPlayerInGame(GameInfo.Instance().Uin))
                {
                    MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00084_NoChangeTable"), null,null);
                }
                else
                {
                    MessageManager.GetInstance().Dialog(
                        LauguageMgr.GetInstance().ShowText("00086_ChangeTable"),
                        () =>{                              GameSvrLogic.Instance().ReqTOUserSwitchTable();},
                        () =>{});
                }
            }
        });
        menuItemDic.Add(LauguageMgr.GetInstance().ShowText("00124_Patterns"), () =>
        {
            ShowRulePanel(true);
        });
        menuCtrl.InitImageMenuItem(menuItemDic);
        menuCtrl.ShowMenu();
    }

    /// <summary>
    /// Activates the rule panel if needed and tweens its scale to one (show) or zero (hide) over
    /// 0.3 s. When hidden, the panel stays active at zero scale.
    /// </summary>
    private void ShowRulePanel(bool IsShow)
    {
        if (!RuleObj.activeSelf)
            RuleObj.SetActive(true);
        if (IsShow)
        {
            RuleObj.transform.DOScale(Vector3.one, 0.3f);
        }
        else
        {
            RuleObj.transform.DOScale(Vector3.zero, 0.3f);
        }
    }

    /// <summary>
    /// 退出房间成功
    /// </summary>
    private void OnLeaveRoomSuc()
    {
        // Handler for "Event_4002": resets the model, clears the friend list, stands the player up
        // locally and plays the leave sound.
        JackModel.Reset();
	ClearFriendInfoListSinal.Dispatch();
        GameSvrLogic.Instance().PlayerStand();
        GameSound.Instance.Play("21_LeavRoom");
        // Loads HomeScene only while the blackjack scene is the loaded level, so the same event
        // arriving elsewhere does not reload the lobby.
        if (Application.loadedLevelName == "BlackJackScene")
        {
            SceneManager.GetInstance().LoadLevel("HomeScene", false);
        }
    }

    /// <summary>
    /// 重新加载信息成功
    /// </summary>
    private void OnFetchRoomSuc()
    {
        //重置游戏协议数据
        BJackController.GetInstance().ClearNotifyData();
        // Runs after a room refetch. Cached notify data is cleared in the controller, then the
        // table is reset and redrawn from fresh model data, as in ShowGameMainView without
        // re-registering events.
        ResetGameInfo();
        RefreshGameInfo();
    }

    /// <summary>
    /// 机器人游戏结束
    /// </summary>
    private void OnRobotGameEnd()
    {
        // Robot round over: ReSetGameUI stands the player up and re-seats only the local player.
        // IsGoldEnough is called for its side effect of opening fast buy when gold is short, and
        // its result is ignored. Two seconds later DoRobotGameEnd tries to rejoin.
        ReSetGameUI();
        IsGoldEnough();
        changeTabBtn.SetActive(true);
        // ChangeTableClick and CancelAllCountDown both cancel this pending call, so a manual click
        // or a reset within the two seconds prevents the automatic one.
        Invoke("DoRobotGameEnd", 2);
    }

    private void DoRobotGameEnd()
    {
        // Because ReSetGameUI set _isStandUp, ChangeTableClick here sends an enter-room request
        // once gold is enough, not a table switch.
        ChangeTableClick(null);
    }

    /// <summary>
    /// 切换桌子成功
    /// </summary>
    private void OnChangeTableSuc()
    {
	// Same reset and redraw as OnFetchRoomSuc, plus clearing the cached friend list, since the
	// table's players have changed.
	ClearFriendInfoListSinal.Dispatch();
        //重置游戏协议数据
        BJackController.GetInstance().ClearNotifyData();
        ResetGameInfo();
        RefreshGameInfo();
    }

    /// <summary>
    /// 是否需要牌
    /// </summary>
    /// <param name="sender"></param>
    private void OnBtnNeedCardClick(GameObject sender)
    {
        // Hit: hides the buttons before sending request 1, so a second tap cannot send it twice.
        GameSound.Instance.Play("CommonConfirm");
        cardState.SetActive(false);
        Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
        GameSvrLogic.Instance().ReqTOUserRequestCard(1);
    }

    /// <summary>
    /// 是否需要牌
    /// </summary>
    /// <param name="sender"></param>
    private void OnBtnDontNeedCardClick(GameObject sender)
    {
        // Stand: in the tutorial all sounds are paused first. The buttons are hidden, the hurry
        // sound stopped, and request 0 sent.
        if (GameInfo.Instance().isOnTutorial)
        {
            GameSound.Instance.PauseAll();
        }
        GameSound.Instance.Play("CommonConfirm");
        cardState.SetActive(false);
        GameSound.Instance.StopSound("Luck25Hurry");
        Log.D(ELogTag.BlackJack, "ReqTOUserRequestCard 1");
        GameSvrLogic.Instance().ReqTOUserRequestCard(0);
    }

    #region 切换桌子
    /// <summary>
    /// 换桌按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void ChangeTableClick(GameObject go)
    {
        // Stood-up players re-enter the room if gold is enough; seated players request a table
        // switch with no confirmation. The pending robot-end rejoin is then cancelled.
        GameSound.Instance.Play("CommonConfirm");
        if (_isStandUp)
        {
            if (IsGoldEnough())
            {
                GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId, GameInfo.BlackJackMode.NORMAL);
            }
        }
        else
        {

            GameSvrLogic.Instance().ReqTOUserSwitchTable();
        }

        CancelInvoke("DoRobotGameEnd");
    }
    #endregion

    #region 游戏流程相关
    

    /// <summary>
    /// 本局开始倒计时开始
    /// </summary>
    /// <param name="uStartTime"></param>
    private void OnBJackGameWaitCountDown(uint uStartTime)
    {
        // Waiting-for-start phase. ResetGameInfo has just cancelled every countdown, so the
        // IsInvoking check finds none and a fresh repeating RefreshWaitCountDown starts.
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameWaitCountDown() uStartTime =" + uStartTime);
        ResetGameInfo();

        ShowGameStatusTip(true);

        // The first text is formatted with the raw uStartTime argument. The repeating call starts
        // at 0 s, so RefreshWaitCountDown replaces it on its first tick with the computed seconds.
        string strCountDown = String.Format(LauguageMgr.GetInstance().ShowText("00127_WaitingFor"), uStartTime);
        gameStatusLab.text = strCountDown;
        gameStatusLab.gameObject.SetActive(true);

        // 显示切换桌子
        changeTabBtn.SetActive(true);
      

        if (!IsInvoking("RefreshWaitCountDown"))
        {
            InvokeRepeating("RefreshWaitCountDown", 0f, 1f);
        }
        else
        {
            Log.D(ELogTag.BlackJack,"BlackJackGameMainView->OnBJackGameWaitCountDown() IsInvoking(RefreshWaitCountDown)");
        }
        
    }

    /// <summary>
    /// Seconds left = wait_count_down_time minus the seconds elapsed between the model's StartTime
    /// (converted from UTC) and server time, truncated toward zero. Example: 10 configured, 3.4
    /// elapsed → (int)6.6 = 6. At 0 or below, every countdown is cancelled, which also hides the
    /// status tip. Nothing is shown while the game config is missing.
    /// </summary>
    private void RefreshWaitCountDown()
    {
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        if (cfg != null)
        {
            DateTime dateTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
            DateTime serverTime = TimeHelper.ServerTime();
            TimeSpan ts = serverTime - dateTime;
            int countDown = (int)(cfg.wait_count_down_time - ts.TotalSeconds);

            ShowGameStatusTip(true);

            string strCountDown = String.Format(LauguageMgr.GetInstance().ShowText("00127_WaitingFor"),countDown);
            gameStatusLab.text = strCountDown;
            if (countDown <= 0)
            {
                CancelAllCountDown();
            }
        }
    }

    /// <summary>
    /// 倒计时开始
    /// </summary>
    /// <param name="uStartTime"></param>
    private void OnBJackGameCountDown(uint uStartTime)
    {
        // Start countdown phase. The waiting countdown is cancelled explicitly before the reset,
        // then the start countdown begins if none is running.
        CancelInvoke("RefreshWaitCountDown");
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameCountDown() uStartTime =" + uStartTime);
        ResetGameInfo();

        ShowGameStatusTip(true);

        if (!IsInvoking("RefreshGameStartCountDown"))
        {
            InvokeRepeating("RefreshGameStartCountDown", 0f, 1f);
        }
        // The countdown sound is stopped by RefreshGameStartCountDown when the count reaches zero,
        // or by OnBJackGameStart.
        GameSound.Instance.Play("Countdown", 2.0f, true, SoundType.Type_Sound, true, true);
    }

    /// <summary>
    /// Same elapsed-time formula as RefreshWaitCountDown, using game_start_count_down_time. At zero
    /// or below it stops all sounds and cancels every countdown.
    /// </summary>
    private void RefreshGameStartCountDown()
    {
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        if (cfg != null)
        {
            DateTime dateTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
            DateTime serverTime = TimeHelper.ServerTime();
            TimeSpan ts = serverTime - dateTime;
            int gameGameStartCountDown = (int)(cfg.game_start_count_down_time - ts.TotalSeconds);
            string strStatus = String.Format(LauguageMgr.GetInstance().ShowText("00126_GameStart"), gameGameStartCountDown);
            gameStatusLab.text = strStatus;
            gameStatusLab.gameObject.SetActive(true);

            if (gameGameStartCountDown <= 0)
            {
                GameSound.Instance.StopAllSounds(false);
                CancelAllCountDown();
            }
        }
    }

    /// <summary>
    /// 本局开始
    /// </summary>
    private void OnBJackGameStart()
    {
        // Round start. It stops sounds and countdowns, closes any open dialog, zeroes the chip
        // total and hides change-table. It then refreshes money and head masks for each listed
        // player, and deals the first card 2.5 s later.
        GameSound.Instance.StopAllSounds(false);
        CancelAllCountDown();
        MessageManager.GetInstance().CloseDialog();
        if (_waitStartGame)
        {
            _waitStartGame = false;
            ResetGameInfo();
        }
        
        ResetTipCount();

        changeTabBtn.SetActive(false);

        GameSound.Instance.Play("21_Begin");

        // Returns after the sound when there is no table data, so neither the ticket tip nor
        // dealing happens then.
        CBJTableData tableData = JackModel.GetTableData();
        if (tableData == null)
            return;

        if (!_hasShowTicket)
        {
            ShowTicketFee();
            _hasShowTicket = true;
        }

        UpdateTaskState();

        // Profile panels are refreshed only for the uin each panel currently shows, so an open
        // panel tracks the new money.
        for (int i = 0; i < tableData.player_count; i++)
        {
            CBJPlayerInfo playerData = tableData.player_list[i];
            int localIndex = _jackModel.GetPlayerPosIndx(playerData.seat_id);

            if(localIndex >= 0 && localIndex < playerHeadView.Length)
            {
                playerHeadView[localIndex].RefreshPlayerMoney(playerData.money);
                playerHeadView[localIndex].RefreshHeadMask();
            }
            if (playerData.uid != GameInfo.Instance().Uin)
            {
                if (playerData.uid == ProfilePanel.GetComponent<ProfilePanel>()._uin)
                {
                    ProfilePanel.GetComponent<ProfilePanel>().RefreshNormal(playerData, JackModel.RoomCfg.ID);
                }
            }
            else
            {
                if (playerData.uid == ProfilePanelOwn.GetComponent<ProfilePanelOwn>()._uin)
                {
                    ProfilePanelOwn.GetComponent<ProfilePanelOwn>().RefreshNormal(playerData, JackModel.RoomCfg.ID);
                }
            }
        }

        // The 2.5 s delay matches ShowTicketFee's Invoke of HideTicketFee, so the fee tip
        // disappears as the first card flies.
        StartCoroutine(DispachFirstRound(2.5f));
    }

    /// <summary>
    /// Skipped in the tutorial. It shows "cost fee" text followed by the config ticket value, and
    /// hides it again after 2.5 s. If the config is missing, the tip root is shown with its old
    /// text.
    /// </summary>
    private void ShowTicketFee()
    {
        if (TutorialSystem.GetInstance().IsTutorial)
            return;
        gameFirstTipRoot.SetActive(true);
        CBJGameConfig gameConfig = _jackModel.GetGameConfigData();
        if (gameConfig == null)
            return;
        string str = LauguageMgr.GetInstance().ShowText("00129_CostFee");
        str += gameConfig.ticket.ToString();
        gameFirstLab.text = str;
        
        Invoke("HideTicketFee", 2.5f);
    }

    private void HideTicketFee()
    {
        gameFirstTipRoot.SetActive(false);
    }

    /// <summary>
    /// Deals card index 0 to every seated player. Outside the guided game it then schedules the
    /// grab-banker countdown after all cards have flown. In the guided game, grab-banker is started
    /// instead by the tutorial event handled in OnGameEventArrive.
    /// </summary>
    IEnumerator DispachFirstRound(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        int count = DispatchPokerOneByOne(0);

        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            StartCoroutine("DelayQZ", count * DispatchTimeInterval + 0.5f);
        }
    }

    /// <summary>
    /// Deals card cardIndex in seat order starting at first_need_card_seat and wrapping at 5.
    /// Example: a first seat of 3 visits seats 3, 4, 0, 1, 2. Empty and invalid seats are skipped
    /// and do not advance the delay. Returns how many players were dealt.
    /// </summary>
    int DispatchPokerOneByOne(int cardIndex)
    {
        CBJTableData tableData = JackModel.GetTableData();
        int count = 0;
        for (int i = 0; i < 5; i++)
        {
            int seatIndex = (tableData.first_need_card_seat + i) % 5;
            CBJPlayerInfo info = JackModel.GetPlayerBySeat(seatIndex);
            if (info == null || info.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
            {
                continue;
            }
            StartCoroutine(DispatchPoker(info, DispatchTimeInterval * count, cardIndex));
            ++count;
        }
        return count;
    }

    /// <summary>
    /// After its delay, builds the card from the byte at cardIndex in the player's card array and
    /// hands it to that player's local head view to animate.
    /// </summary>
    IEnumerator DispatchPoker(CBJPlayerInfo info, float delayTime, int cardIndex)
    {
        yield return new WaitForSeconds(delayTime);
        Log.D(ELogTag.BlackJack,"转换值前：cardIndex:{0}  ArrayIndex:{1}  tranformcardindex:{2}", cardIndex,info.card_char_array[cardIndex].ToString(), BlackJackCardBase.tranformCardIndex(info.card_char_array[cardIndex]));
        int localSeat = JackModel.GetPlayerPosIndx(info.seat_id);
        BlackJackCardBase card = new BlackJackCardBase(info.card_char_array[cardIndex]);
        Log.D(ELogTag.BlackJack,"转换后值：cardIndex:{0} cardNum:{1}", card.CardIndex, card.CardNum);
        playerHeadView[localSeat].DispatchPoker(card);
    }

    /// <summary>
    /// Started by name so it can be found by string; it only waits, then shows the grab-banker
    /// countdown.
    /// </summary>
    IEnumerator DelayQZ(float time)
    {
        yield return new WaitForSeconds(time);
        ShowQiangZhuangCountDown();
    }

    /// <summary>
    /// Grab-banker phase. Countdowns are cancelled and every listed player's head info refreshed
    /// first. The countdown view is started only when the controller is in the QZ state, config and
    /// view exist, and the local player is present and not invalid.
    /// </summary>
    private void ShowQiangZhuangCountDown()
    {
        CancelAllCountDown();
        // 隐藏切换桌子按钮
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);
        //刷新玩家倍数
        CBJTableData tableData = JackModel.GetTableData();
        if (tableData != null)
        {
            for (int i = 0; i < tableData.player_count; i++)
            {
                CBJPlayerInfo playerData = tableData.player_list[i];
                int localIndex = _jackModel.GetPlayerPosIndx(playerData.seat_id);
                if (localIndex >= 0 && localIndex < playerHeadView.Length)
                {
                    Log.D(ELogTag.BlackJack, "下注ShowQiangZhuangCountDown  playerUin:{0}  playerMuli_bet:{1}", playerData.uid, playerData.multi_bet);
                    playerHeadView[localIndex].RefreshPlayerInfo(); 
                }
            }
        }
        // Returning here still leaves the head refresh above in effect, so a refetch in another
        // state updates the multiples without starting a countdown.
        if (BJackController.GetInstance().GameState != BJ_GAME_STATE.BJ_GAME_STATE_QZ)
        {
            return;
        }
        
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        if (cfg == null || _qzView == null)
        {
            return;
        }

        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo != null && playerInfo.status != BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
        {
            _qzView.StartCountDown(JackModel.StartTime, cfg.upbanker_count_down_time);
        }
    }
#endregion
    
    /// <summary>
    /// The invite button is re-evaluated for every entry. Only other players trigger the enter
    /// sound and get their head shown, and only once the model has their info.
    /// </summary>
    private void OnBJackGamePlayerEnter(uint uUin)
    {
        ShowInviteFriendUI();
            
        if (uUin != GameInfo.Instance().Uin)        // 其它玩家
        {
            GameSound.Instance.Play("Luck28PlayerEnter");
            // 场上添加信息
            CBJPlayerInfo playerData = JackModel.GetPlayerByUin(uUin);
            if (playerData != null)
            {
                int localSeat = JackModel.GetPlayerPosIndx(playerData.seat_id);
                playerHeadView[localSeat].ShowPlayerHead(playerData);
            }
        }
    }

    /// <summary>
    /// A player chose a grab multiple; only that seat's multiple display is refreshed, and the int
    /// argument itself is not read.
    /// </summary>
    private void OnBJackGameQZ(uint uUin, int iQZMulti)
    {
        int localSeat = JackModel.GetPlayerPosByUin(uUin);
        if (localSeat >= 0 && localSeat < playerHeadView.Length)
        {
            playerHeadView[localSeat].RefreshQZMultiple();
        }
    }

    /// <summary>
    /// Grab-banker result. The banker uin is stored, the grab view hidden, and every head
    /// refreshed. Then the full mask is shown and the GrabBanker animation plays; its callback,
    /// OnQZPlayEnd, moves on to betting.
    /// </summary>
    private void OnBJackGameQZEnd(uint uUin, byte bBankerMulti)
    {
        CurrBankID = uUin;

        _qzView.Hide();
        // 隐藏切换桌子按钮
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);
        //刷新玩家倍数
        CBJTableData tableData = JackModel.GetTableData();
        if (tableData != null)
        {
            
                for (int i = 0; i < tableData.player_count; i++)
                {
                    CBJPlayerInfo playerData = tableData.player_list[i];
                    int localIndex = _jackModel.GetPlayerPosIndx(playerData.seat_id);
                    if (localIndex >= 0 && localIndex < playerHeadView.Length)
                    {
                        Log.D(ELogTag.BlackJack, "下注OnBJackGameQZEnd  playerUin:{0}  playerMuli_bet:{1}", playerData.uid, playerData.multi_bet);
                        playerHeadView[localIndex].RefreshPlayerInfo(); 
                    }
                }
            }
        // The mask stays up until ShowXiaZhuCountDown or OnBJackGameXiazhuEndNotify hides it.
        TotalMask.SetActive(true);
        //创建抢庄闪烁
        transform.GetComponent<GrabBanker>().ShowGrabBanker(OnQZPlayEnd);
    }
    //刷新玩家金币
    private void RefreshPlayerAttr(BJNotifyParaUserAttrChange ttrData)
    {
        // Money-change notification. The head's money and, if ProfilePanel shows this uin, that
        // panel's money are both updated. ProfilePanelOwn is not updated here.
        if (JackModel == null || playerHeadView == null)
            return;
        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin((uint)ttrData.uid);
        if (playerInfo != null)
        {
            int localSeat = _jackModel.GetPlayerPosIndx(playerInfo.seat_id);
            if (localSeat >= 0 && localSeat < playerHeadView.Length)
            {
                playerHeadView[localSeat].RefreshMoney(ttrData.money);
            }
            if (ttrData.uid == ProfilePanel.GetComponent<ProfilePanel>()._uin)
            {
                ProfilePanel.GetComponent<ProfilePanel>().RefreshMoney(ttrData.money);
            }
        }
    }

    /// <summary>
    /// 抢庄结束
    /// </summary>
    private void OnQZPlayEnd()
    {
        // Runs when the grab-banker animation finishes. It plays the banker sound, starts the
        // betting countdown, then broadcasts "Event_4026" and "Event_507" for other listeners.
        GameSound.Instance.StopAllSounds(false);
        //抢庄结束音效
        GameSound.Instance.Play("21_BankerFinal");
        ShowXiaZhuCountDown();

        Messenger.Broadcast("Event_4026");
        Messenger.Broadcast("Event_507");
    }

    /// <summary>
    /// 显示下注倒计时
    /// </summary>
    private void ShowXiaZhuCountDown()
    {
        // Betting phase, shown only in the BET controller state and with game config present. It
        // hides the grab-banker UI and refreshes banker and grab multiples on every head. Each
        // non-banker head then gets a countdown frame. Finally the local bet view starts.
        if (BJackController.GetInstance().GameState != BJ_GAME_STATE.BJ_GAME_STATE_BET)
        {
            return;
        }
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        if (cfg == null)
        {
            return;
        }
        TotalMask.SetActive(false);
        _qzView.Hide();
        transform.GetComponent<GrabBanker>().Hide();
        // Elapsed seconds since StartTime are passed to each head, so a refetch mid-phase resumes
        // the frame instead of restarting it.
        DateTime dateTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
        DateTime serverTime = TimeHelper.ServerTime();
        TimeSpan ts = serverTime - dateTime;
        //刷新倍数
        CBJTableData tableData = JackModel.GetTableData();

        for (int i = 0; i < tableData.player_count; i++)
        {
            CBJPlayerInfo playerData = tableData.player_list[i];
            int localSeat = JackModel.GetPlayerPosByUin((uint)playerData.uid);
            if (localSeat < 0 || localSeat >= playerHeadView.Length)
            { 
                continue;
            }
            //刷新庄家抢庄倍数
            playerHeadView[localSeat].RefreshBanker();
            playerHeadView[localSeat].RefreshQZMultiple();
           
            // The frame length passed to non-banker heads is dealer_card_count_down_time, not
            // bet_count_down_time.
            if (!JackModel.IsBanker((uint)playerData.uid))
            {
                //开始计时
                playerHeadView[localSeat].RefreshCoutDownFrame(cfg.dealer_card_count_down_time,(float)ts.TotalSeconds);
            }
        }
        CBJPlayerInfo localPlayerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (localPlayerInfo == null)
        {
            return;
        }
        // Invalid local players and the banker start the bet view with true. Other players start
        // it with false, and outside the guided game they also hear the bet-time voice. All three
        // cases show the chips area.
        if (localPlayerInfo.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
        {
            roomAllChips.SetActive(true);
            _xiaZhuView.StartCountDown(true, JackModel.StartTime, cfg.bet_count_down_time);
        }
        else
        {
            if (JackModel.IsBanker(GameInfo.Instance().Uin))
            {
                roomAllChips.SetActive(true);
                _xiaZhuView.StartCountDown(true, JackModel.StartTime, cfg.bet_count_down_time);
            }
            else
            {
                if (!TutorialSystem.GetInstance().IsGuideGame)
                {
                    GameSound.Instance.Play("21_Game_BetTime_famale", 1.0f, false, SoundType.Type_Sound, true, true);    
                }
                roomAllChips.SetActive(true);
                _xiaZhuView.StartCountDown(false, JackModel.StartTime, cfg.bet_count_down_time);
            }
        }
    }


    /// <summary>
    /// Zeroes the shared RoomTipsCount and the label showing it.
    /// </summary>
    public void ResetTipCount()
    {
        GameInfo.Instance().RoomTipsCount = 0;
        TipCount.text = GameInfo.Instance().RoomTipsCount.ToString();
    }

    /// <summary>
    /// Chip total = sum over non-banker players of multi_bet × TaxGold × banker_multi. Example:
    /// TaxGold 100 and banker_multi 2 with two players betting ×3 and ×1 → 600 + 200 = 800. The
    /// result overwrites RoomTipsCount.
    /// </summary>
    public void RereshTipCount()
    {
        int tips = 0;
        for (int i = 0; i < _jackModel.GetTableData().player_list.Count; i++)
        {
            CBJPlayerInfo adObj = _jackModel.GetTableData().player_list[i];
            if (adObj != null && adObj.uid != _jackModel.GetTableData().banker_uid)
            {
                tips += (adObj.multi_bet * _jackModel.RoomCfg.TaxGold * _jackModel.GetTableData().banker_multi);
            }
        }
        GameInfo.Instance().RoomTipsCount = tips;
        TipCount.text = GameInfo.Instance().RoomTipsCount.ToString();
    }



    /// <summary>
    /// A player placed a bet. That seat's bet multiple is refreshed and its countdown frame cleared
    /// with (0, 0), then the chip total is recomputed.
    /// </summary>
    private void OnBJackGamePlayerXiazhuNotify(uint uin, int bet_multi)
    {
        int localSeat = JackModel.GetPlayerPosByUin(uin);
        if (localSeat >= 0 && localSeat < playerHeadView.Length)
        {
            Log.D(ELogTag.Tutorial,"新手引导测试：OnBJackGamePlayerXiazhuNotify");
            playerHeadView[localSeat].RefreshXZMultiple();
            playerHeadView[localSeat].RefreshCoutDownFrame(0, 0);
        }
        RereshTipCount();
    }

    /// <summary>
    /// Betting over. The banker's multiple is refreshed while CurrBankID is still banker, the chip
    /// total recomputed, and the grab and bet UI hidden. Each head's frame is cleared, and the
    /// second card is dealt 0.5 s later.
    /// </summary>
    private void OnBJackGameXiazhuEndNotify()
    {
        //刷新庄家倍数的显示
        if (JackModel.IsBanker(CurrBankID))
        {
            int localSeat = JackModel.GetPlayerPosByUin(CurrBankID);
            if (localSeat >= 0 && localSeat < playerHeadView.Length)
            {
                playerHeadView[localSeat].RefreshXZMultiple_Bank();
            }
        }
        RereshTipCount();
        changeTabBtn.SetActive(false);
        GameStart.SetActive(false);

        TotalMask.SetActive(false);
        _qzView.Hide();
        transform.GetComponent<GrabBanker>().Hide();
        CBJTableData tableData = JackModel.GetTableData();
        CancelAllCountDown();
        //到发底牌时停止闪动显示
        _xiaZhuView.Hide();
        
        for (int i = 0; i < tableData.player_count; i++)
        {
            CBJPlayerInfo playerData = tableData.player_list[i];
            int localSeat = JackModel.GetPlayerPosByUin((uint)playerData.uid);
            if (localSeat < 0 || localSeat >= playerHeadView.Length)
            {
                continue;
            }
            //刷新庄家抢庄倍数
            playerHeadView[localSeat].RefreshBanker();
            //刷新倍数
            playerHeadView[localSeat].RefreshCoutDownFrame(0, 0);
            // Heads whose chip manager reports chips already created skip the bet multiple
            // refresh, so their chips are not built again.
            if (!playerHeadView[localSeat].ChipMgr.isCreatCoin)
            { 
              playerHeadView[localSeat].RefreshXZMultiple(); 
            }
        }

        // CancelAllCountDown above does not stop coroutines, so this second-round deal is not cut
        // off by it.
        StartCoroutine(DispatchSecondRound(0.5f));
    }

    IEnumerator DispatchSecondRound(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        DispatchPokerOneByOne(1);
    }

    /// <summary>
    /// Card-request turn. Both arguments are only logged; the state is read from the model.
    /// Countdowns and every coroutine of this view are stopped, including any deal still waiting.
    /// Then each head's cards, points and request frame are refreshed, and the per-second request
    /// countdown restarts.
    /// </summary>
    private void OnBJackGameNeedReqCard(uint uUin, CBJTableData stTableData)
    {
        Log.D(ELogTag.BlackJack, "OnBJackGameNeedReqCard uUin:{0}", uUin); 
        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null)
        { 
            return;
        }
        CancelAllCountDown();
        StopAllCoroutines();
        //开始计时
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        CBJTableData _data = JackModel.GetTableData();
        DateTime dateTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
        DateTime serverTime = TimeHelper.ServerTime();
        TimeSpan ts = serverTime - dateTime;
        //UI上倒计时
        int refreshCountDown = (int)(cfg.dealer_card_count_down_time - ts.TotalSeconds);
        //刷新牌
        for (int i = 0; i < _data.player_count; i++)
        {
            CBJPlayerInfo playerData = _data.player_list[i];
            int localSeat = JackModel.GetPlayerPosByUin((uint)playerData.uid);
            if (localSeat < 0 || localSeat >= playerHeadView.Length)
            {
                continue;
            }
            playerHeadView[localSeat].RefreshPokers();
            playerHeadView[localSeat].RefreshNowPoint();
            playerHeadView[localSeat].RefreshCoutDownFrame(cfg.dealer_card_count_down_time, (float)ts.TotalSeconds);
        }
        // Cleared so that this turn can vibrate and play the hurry sound once when under five
        // seconds remain.
        IsWarninged = false;
        InvokeRepeating("RefreshReqPokerCountDown", 0f, 1f);
        if (!GameInfo.Instance().isOnTutorial)
        {
            GameSound.Instance.Play("21_TakeCardPlease");
        }
        
        // Invalid local players get no buttons; everyone else goes through RefreshOptBtnStatus(1),
        // which can stand automatically above 21.
        if (playerInfo.status != BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
        {
            RefreshOptBtnStatus(1);
        }
        else
        {
            RefreshOptBtnStatus(0);
        }

    }


    /// <summary>
    /// Ticks once a second during a request turn. Seconds left = dealer_card_count_down_time minus
    /// elapsed time. At zero it hides the buttons (not in the guided game), stops the hurry sound
    /// and cancels countdowns. With a missing player or config it stops at once.
    /// </summary>
    private void RefreshReqPokerCountDown()
    {
        CBJGameConfig cfg = JackModel.GetGameConfigData();
        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null || cfg == null)
        {
            cardState.SetActive(false);
            CancelAllCountDown();
            return;
        }
        CBJTableData _data = JackModel.GetTableData();
        DateTime dateTime = TimeHelper.ConvertUtcToDateTime(JackModel.StartTime);
        DateTime serverTime = TimeHelper.ServerTime();
        TimeSpan ts = serverTime - dateTime;
        int reqPokerCountDown = (int)(JackModel.GetGameConfigData().dealer_card_count_down_time - ts.TotalSeconds);
        if (reqPokerCountDown <= 0)
        {
            if (!TutorialSystem.GetInstance().IsGuideGame)
            {
                cardState.SetActive(false);
            }
            GameSound.Instance.StopSound("Luck25Hurry");
            CancelAllCountDown();
        }
        // Example: 15 configured, 10.3 elapsed → 4, which is under 5; with buttons visible and no
        // warning yet, the device vibrates and the hurry sound loops. The sound is stopped by the
        // zero branch, by the stand button, by game end or by reset.
        if (reqPokerCountDown < TIMER_WARNING_TIME && cardState.activeSelf && !IsWarninged)
        {
            IsWarninged = true;
            GameUtil.Vibrate();
            GameSound.Instance.Play("Luck25Hurry", 1.0f,true);   
        }
    }

    /// <summary>
    /// Handles a dealt card or a stand for a seat that can be mapped. The seat is checked again
    /// after the delay, because the model can change meanwhile.
    /// </summary>
    private void OnBJackGameGiveCard(BJNotifyParaGameGiveCard stGameGiveCard)
    {
        int localSeat = JackModel.GetPlayerPosByUin((uint)stGameGiveCard.uid);
        if (localSeat >= 0)
        {
            StartCoroutine(DelayGiveCard(stGameGiveCard, 0f));
        }
    }

    /// <summary>
    /// A given card is animated onto the head; a stand resets that head's request countdown.
    /// Reaching five cards marks the player as not needing cards before their need/don't-need badge
    /// is refreshed.
    /// </summary>
    IEnumerator DelayGiveCard(BJNotifyParaGameGiveCard stGameGiveCard, float timeDelay)
    {
         yield return new WaitForSeconds(timeDelay);
         int localSeat = JackModel.GetPlayerPosByUin((uint)stGameGiveCard.uid);
         if (localSeat < 0 || localSeat >= playerHeadView.Length)
         {
             yield break; 
         }
         if (stGameGiveCard.is_give_card)
         {
             BlackJackCardBase cardBase = new BlackJackCardBase(stGameGiveCard.new_card);
             playerHeadView[localSeat].DispatchPoker(cardBase);
         }
         else
         {
             playerHeadView[localSeat].ResetReqCardCountDown();
         }
         CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin((uint)stGameGiveCard.uid);
         if (playerInfo == null)
         {
             yield break; 
         }
         if (playerInfo.card_count >= 5)
         {
             playerInfo.is_not_need_card = true;
         }
         playerHeadView[localSeat].RefreshNeedDontCard();
         //自己发牌后刷新是否要牌按钮
         if (stGameGiveCard.uid == GameInfo.Instance().Uin && playerInfo.card_count < 5 && stGameGiveCard.is_give_card)
         {
             StartCoroutine(ContinueNeedCard(0.5f));
         }
    }
    /// <summary>
    /// Re-evaluates the local hit/stand buttons after the wait; this coroutine is cut off if
    /// StopAllCoroutines runs first.
    /// </summary>
    IEnumerator ContinueNeedCard(float time)
    {
        yield return new WaitForSeconds(time);
        RefreshOptBtnStatus(1);
        yield return 0;
    }



    /// <summary>
    /// Only out type 2 is handled: the head shows PlayerOut and a give-up voice plays, when the uin
    /// is found in the info cache.
    /// </summary>
    private void OnBJackGamePlayerOut(uint uUin, int bOutType)
    {
        if (bOutType == 2)
        {
            CBJPlayerInfo playerData = JackModel.GetPlayerByUin(uUin);
            if (playerData != null)
            {
                int localSeat = JackModel.GetPlayerPosIndx(playerData.seat_id);
                playerHeadView[localSeat].PlayerOut();
                int nMin = 1;
                int nMax = 3;
                // Random.Range with int bounds excludes the upper bound, so (1, 3) yields 1 or 2
                // and the clip is "...giveup01..." or "...giveup02...".
                int randNum = UnityEngine.Random.Range(nMin, nMax);
                //随机数等于最大值 
                if (randNum == nMax)
                {
                    randNum = nMin;
                    Log.E(ELogTag.Luck25, "random == nMax");
                }
                if (GameInfo.Instance().palyerID2Info.ContainsKey(uUin))
                {
                    // msex 2 selects the "_famale" clip; every other value selects "_male".
                    if (GameInfo.Instance().palyerID2Info[uUin].msex == 2)
                    {
                        GameSound.Instance.Play("Luck28_Game_giveup0" + randNum + "_famale"); 
                    }
                    else
                    {
                        GameSound.Instance.Play("Luck28_Game_giveup0" + randNum + "_male");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Player left. The invite button is re-evaluated a frame later through ShowInviteFriend. For
    /// the local player, the reason code picks a dialog or scene change. For another player, their
    /// head is closed when the model still has their info.
    /// </summary>
    private void OnBJackGamePlayerLeave(BJNotifyParaPlayerExit  leaveData)
    {
        StartCoroutine(ShowInviteFriend());

        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin((uint)leaveData.uid);
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGamePlayerLeave()");
        // 自己
        if (leaveData.uid == GameInfo.Instance().Uin)
        {
            // The local player is always stood up locally, before the reason is examined.
            GameSvrLogic.Instance().PlayerStand();
            // 用户主动退出
            if (leaveData.reason == 0)
            {
            }
            // 多开被踢
            else if (leaveData.reason >= 50 && leaveData.reason <= 65)
            {
                 // For reasons 50 to 65 the text key is built from the code: reason 52 gives
                 // "00152_LeaveData". Confirming loads the lobby when the blackjack scene is
                 // loaded, and the dialog's close button has no callback.
                 MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText(LauguageMgr.GetInstance().ShowText(string.Format("001{0}_LeaveData", leaveData.reason))),
                        () =>
                        {
                            if (Application.loadedLevelName == "BlackJackScene")
                            {
                                SceneManager.GetInstance().LoadLevel("HomeScene", false);
                            }
                        }, null, DialogMessage.CloseBtnCB.None);
            }
            // 单玩家＋机器人游戏结束，自动重开游戏，1~3秒后开始
            else if (leaveData.reason == 1)
            {
                // Reason 1 marks the player as stood up and asks whether to play again. Confirming
                // sends an enter-room request when the model exists, or else goes to the lobby;
                // declining goes to the lobby.
                _isStandUp = true;
                // 游戏结束, 再来一局
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00087_ChangeTable"),
                    () =>
                {
                    if (JackModel != null)
                    {
                        GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId, GameInfo.BlackJackMode.NORMAL);
                    }
                    else
                    {
                        if (Application.loadedLevelName == "BlackJackScene")
                        {
                            SceneManager.GetInstance().LoadLevel("HomeScene", false);
                        }
                    }
                }, () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                });
            }
            // 机器人站起
            else if (leaveData.reason == 2)
            {
                // Reason 2 only marks the player as stood up, which later makes change-table
                // re-enter the room.
                _isStandUp = true;
            }
            else if (leaveData.reason == 3)
            {
                // Reasons 3, 4 and 6 show a dialog whose confirm loads the lobby. Reason 5 loads
                // it at once. Any other code only stands the player up.
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00088_EndError"), () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                }, null);
            }
            else if (leaveData.reason == 4)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00165_LeaveData"), () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                }, null);
            }
            else if (leaveData.reason == 5)
            {
              if (Application.loadedLevelName == "BlackJackScene")
                {
                    SceneManager.GetInstance().LoadLevel("HomeScene", false);
                }
            }
            else if (leaveData.reason == 6)
            {
                MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00089_NoOperate"), () =>
                {
                    if (Application.loadedLevelName == "BlackJackScene")
                    {
                        SceneManager.GetInstance().LoadLevel("HomeScene", false);
                    }
                }, null, DialogMessage.CloseBtnCB.CallBack1);
            }
            
        }
        else if (JackModel != null && playerInfo != null)
        {
            int localSeat = JackModel.GetPlayerPosIndx(playerInfo.seat_id);
            playerHeadView[localSeat].ClosePlyaerHead();
        }
    }

    /// <summary>
    /// Round end. The buttons are hidden and every countdown and coroutine stopped, and the end
    /// data is stored on the model. Each head's cards, points and frame are refreshed. The hidden
    /// cards and experience from the result are merged into the table data, which is synced back.
    /// Playback then starts 0.5 s later and the money check runs.
    /// </summary>
    private void OnBJackGameEnd(BJNotifyParaGameEnd endNotify)
    {
        GameSvrLogic.Instance().PlayerGet();
        cardState.SetActive(false);
        CancelAllCountDown();
        StopAllCoroutines();
        Log.D(ELogTag.BlackJack, "BlackJackGameMainView->OnBJackGameEnd()");

        JackModel.GameEndData = endNotify;
        CBJTableData tableData = JackModel.GetTableData();
        for (int i = 0; i < tableData.player_count; i++)
        {
            CBJPlayerInfo playerData = tableData.player_list[i];
            int localSeat = JackModel.GetPlayerPosByUin((uint)playerData.uid);
            if (localSeat < 0 || localSeat >= playerHeadView.Length)
            {
                continue;
            }
            playerHeadView[localSeat].RefreshPokers();
            playerHeadView[localSeat].RefreshNowPoint();
            playerHeadView[localSeat].RefreshCoutDownFrame(0, 0);
        }
        RefreshOptBtnStatus(0);
        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            for (int j = 0; j < tableData.player_count; j++)
            {
                if (tableData.player_list[j].uid == endNotify.players_res[i].uid)
                {
                    // Slot 0 of the card array is replaced with the hidden card from the result,
                    // so later point totals include it.
                    tableData.player_list[j].card_char_array[0] = (byte)endNotify.players_res[i].hidden_card;
                    // strinfo holds UTF-8 JSON for PlayerInfo. It is parsed, its Exp replaced with
                    // the result's exp, and re-serialised into the same field.
                    string tempstr = Encoding.UTF8.GetString(tableData.player_list[j].strinfo); ;
                    PlayerInfo roomplayerInfo = JsonConvert.DeserializeObject<PlayerInfo>(tempstr);
                    roomplayerInfo.Exp = (uint)endNotify.players_res[i].exp;
                    string playerinfojson = JsonConvert.SerializeObject(roomplayerInfo);
                    tableData.player_list[j].strinfo = Encoding.UTF8.GetBytes(playerinfojson);
                }
            }
        }
        
        // Sync must happen before PlayGameEnd runs, since that coroutine reads points and money
        // from the model.
        JackModel.SyncTableData(tableData);

        // Status 6 makes a later RefreshGameInfo, after a refetch, take the end-of-round branch
        // and only hide the card buttons.
        _jackModel.TableStatus = 6;
        StartCoroutine(PlayGameEnd(endNotify, 0.5f));
        GameSound.Instance.StopSound("Luck25Hurry");
        JudgeIsBroken();
        Log.D(ELogTag.BlackJack, "OnBJackGameEnd end");
    }

    /// <summary>
    /// Money check for the local player after a round. Below the bankruptcy line, the gold-broken
    /// view opens after 3 s. Below the entry fee, the fast-buy panel opens at once with
    /// OnBuyGoldCallBack.
    /// </summary>
    private void JudgeIsBroken()
    {
        Log.D(ELogTag.BlackJack, "JudgeIsBroken start");
        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        if (playerInfo.money < GameConfig.BankruptcyMoney)
        {
            StartCoroutine(DelayOpenGoldBroken());
        }
        else if (playerInfo.money < _entryFee)
        {
            FastBuySignal.Dispatch(JackModel.RoomCfg.EntryFee, OnBuyGoldCallBack);
        }
        Log.D(ELogTag.BlackJack, "JudgeIsBroken end");
    }

    /// <summary>
    /// Opens the gold-broken view with the config's basic score; OnGetReliefCallBack runs when it
    /// closes.
    /// </summary>
    private IEnumerator DelayOpenGoldBroken()
    {
        yield return new WaitForSeconds(3);
        GoldBrokenViewSignal.Dispatch("CMD_SHOW_VIEW",JackModel.GetGameConfigData().basic_score,OnGetReliefCallBack);
    }

    /// <summary>
    /// After relief, the local player's money is checked again. Still bankrupt means leave the
    /// room. Still under the entry fee means fast buy again. Otherwise a stood-up player re-enters
    /// the room. The bool argument is not read.
    /// </summary>
    private void OnGetReliefCallBack(bool obj)
    {
        CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (playerInfo == null)
        {
            return;
        }
        if (playerInfo.money < GameConfig.BankruptcyMoney)
        {
            JackModel.Reset();
            Messenger.Broadcast("Event_4002");
            GameSvrLogic.Instance().ReqTOUserLeaveRoom();
        }
        else if (playerInfo.money < _entryFee)
        {
            FastBuySignal.Dispatch(JackModel.RoomCfg.EntryFee, OnBuyGoldCallBack);
        }
        else if (_isStandUp)
        {
             GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId, GameInfo.BlackJackMode.NORMAL);
        }
    }

    /// <summary>
    /// Finds a player's result by uin and returns the last match, or null when that uin has no
    /// result.
    /// </summary>
    private CBJPlayerResInfo GetResInfoByUin(BJNotifyParaGameEnd endNotify,uint Uin)
    {
        CBJPlayerResInfo resInfo = null;
        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            if (endNotify.players_res[i].uid == Uin)
            {
                resInfo = endNotify.players_res[i];
            }
        }
        return resInfo;
    }

    /// <summary>
    /// Plays the end of round. It finds the banker and reveals hidden cards around the table, shows
    /// the local win or loss, and flies losers' chips to the banker. Winners then receive chips
    /// from the banker, money labels and profile panels are updated, and after 5 s the chips are
    /// cleared. The delays between steps give each animation time to finish.
    /// </summary>
    IEnumerator PlayGameEnd(BJNotifyParaGameEnd endNotify, float time)
    {
        yield return new WaitForSeconds(time);
        CBJPlayerResInfo bankeResInfo = null;
        int bankerSeat = 0;
        int tempseat = 0;
        // 找到庄家的结算信息与座位
        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            // Banker lookup goes through the results list, so bankerSeat stays 0 and playback
            // stops if the banker has no result.
            var player = JackModel.GetPlayerByUin((uint)endNotify.players_res[i].uid);
            if (player != null && player.uid == JackModel.GetTableData().banker_uid)
            {
                bankeResInfo = endNotify.players_res[i];
                bankerSeat = JackModel.GetPlayerPosByUin((uint)endNotify.players_res[i].uid);
                tempseat = bankerSeat;
                bankerPoint = playerHeadView[bankerSeat].playerHeadTex.gameObject.transform.position;
                break;
            }
        }

        //桌子上没有庄家的数据，就不走后续的流程
        if (bankeResInfo == null)
            yield break;

        // Reveal order starts one local seat after the banker and wraps after 4. Example: banker
        // at 3 → 4, 0, 1, 2, 3, so the banker reveals last. Empty seats are skipped without
        // waiting.
        tempseat = tempseat + 1;
        //从庄家的下家开始依次翻开底牌
        for (int i = 0; i < 5; i++)
        {
            if (tempseat > 4)
                tempseat = 0;
            CBJPlayerResInfo resInfo = GetResInfoByUin(endNotify, playerHeadView[tempseat]._playerUin);
            if (resInfo != null)
            {
                int index = resInfo.hidden_card;
                BlackJackCardBase poker = new BlackJackCardBase(index);
                playerHeadView[tempseat].ShowHiddenCard(poker);
                yield return new WaitForSeconds(0.3f);
                int point = JackModel.GetTotalPointByUin((uint)resInfo.uid, false);
                playerHeadView[tempseat].RefreshNowPoint();
                // Every revealed total is drawn with winFont, and the flag passed is whether the
                // banker's result is positive.
                playerHeadView[tempseat].ShowTotalPoint((bankeResInfo.money > 0), winFont);
                playerHeadView[tempseat].HideNeedDontCard();
                // Seat 4 waits only DispatchTimeInterval (0.2 s) after its reveal; every other
                // seat waits 0.4 s.
                yield return new WaitForSeconds(tempseat == 4 ? DispatchTimeInterval : 0.4f);
            }
            tempseat++;
        }

        CBJPlayerInfo myInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (myInfo == null) yield break;
        yield return new WaitForSeconds(0.5f);
        // An invalid local player sees no result screen. A result of 0 or more counts as victory,
        // below 0 as failure.
        if (myInfo.status != BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
        {
            CBJPlayerResInfo myResInfo = GetResInfoByUin(endNotify, GameInfo.Instance().Uin);
            if (myResInfo == null)
            {
            }
            else if (myResInfo.money >= 0)
            {
                _resultView.ShowResult(GameResultType.Victory);
                GameSound.Instance.Play("21_Win");
            }
            else if (myResInfo.money < 0)
            {
                _resultView.ShowResult(GameResultType.Failure);
                GameSound.Instance.Play("21_Failure");
            }
            if (myResInfo != null)
            {
                int currpoint = _jackModel.GetTotalPointByUin(GameInfo.Instance().Uin, false);
                // The share record gets a 4 s value, the win flag, and whether the local player
                // ended on exactly 21 points with two cards.
                ShareManager.Instance.RecordGameEnd(4f, myResInfo.money >= 0, currpoint == 21 && 2 == myInfo.card_count);
            }
        }
        uint bankerUin = (uint)JackModel.GetTableData().banker_uid;
        CBJTableData table = JackModel.GetTableData();
        yield return new WaitForSeconds(4.0f);  // 上面显示输赢过程需要4s,此处等其结束
        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            // A result whose player is gone from the model triggers ChipFlyToZJ, flying every
            // seat's chips to the banker point. Invalid players are skipped.
            var player = JackModel.GetPlayerByUin((uint)endNotify.players_res[i].uid);
            if (player == null)
            {
                ChipFlyToZJ();
                continue;
            }

            if (player.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
                continue;

            if (!JackModel.IsBanker((uint)endNotify.players_res[i].uid))
            {
                int fromLocalSeat = JackModel.GetPlayerPosByUin((uint)endNotify.players_res[i].uid);
                CBJPlayerInfo playerInfo = _jackModel.GetPlayerByUin((uint)endNotify.players_res[i].uid);
                // targetcoins = banker_multi × multi_bet × 100; for example ×2 × ×3 gives 600.
                // Only the comparison below reads it.
                int targetcoins = JackModel.GetTableData().banker_multi * playerInfo.multi_bet*100;    // 庄家 * 玩家 * （底猪）

                int toLocalSeat = JackModel.GetPlayerPosByUin(bankerUin);
                if (fromLocalSeat >= 0 && fromLocalSeat < playerHeadView.Length &&
                    toLocalSeat >= 0 && toLocalSeat < playerHeadView.Length)
                {
                    // Every non-banker with a valid seat pair sends chips to the banker's head,
                    // whatever their result. Only losers also show their negative coin change.
                    DelayFlyGold(fromLocalSeat, toLocalSeat, 0.5f); // 玩家流向庄家
                    if (endNotify.players_res[i].money < 0)
                    {
                        if (endNotify.players_res[i].money < -targetcoins)
                        {
                        }
                        playerHeadView[fromLocalSeat].ShowCoinChange(endNotify.players_res[i].money, 1.5f);
                    }
                }
            }
        }


        yield return new WaitForSeconds(1.5f);	// 流向庄家金币,此处等其结束
        for (int i = 0; i < endNotify.players_res.Count; i++)
        {
            var player = JackModel.GetPlayerByUin((uint)endNotify.players_res[i].uid);
            if (player == null)
            {
                continue;
            }

            if (player.status == BJ_PLAYER_STATE.BJ_PLAYER_STATE_INVALID)
                continue;

            if (!JackModel.IsBanker((uint)endNotify.players_res[i].uid))
            {
                // Winners are paid in separate coroutines started together, so their flights from
                // the banker run in parallel.
                StartCoroutine(BankerFlyCoin(endNotify, bankerUin, i));
            }
        }
        // The banker's own change is shown on bankerSeat, found at the start of this coroutine.
        CBJPlayerResInfo bankInfo = GetResInfoByUin(endNotify, (uint)JackModel.GetTableData().banker_uid);
        if (bankInfo != null)
        {
            playerHeadView[bankerSeat].ShowCoinChange(bankInfo.money, 1.5f);
        }
        //刷新玩家金币
        for (int i = 0; i < table.player_count; i++)
        {
            CBJPlayerInfo playerInfo = table.player_list[i];
            int localSeat = JackModel.GetPlayerPosIndx(table.player_list[i].seat_id);
            if (localSeat >= 0 && localSeat < playerHeadView.Length)
            {
                playerHeadView[localSeat].RefreshPlayerMoney(table.player_list[i].money);
            }
            if (playerInfo.uid != GameInfo.Instance().Uin)
            {
                if (ProfilePanel.GetComponent<ProfilePanel>()._uin == playerInfo.uid)
                {
                    ProfilePanel.GetComponent<ProfilePanel>().RefreshNormal(playerInfo, JackModel.RoomCfg.ID);
                }
            }
            else
            {
                if (ProfilePanelOwn.GetComponent<ProfilePanelOwn>()._uin == playerInfo.uid)
                {
                    ProfilePanelOwn.GetComponent<ProfilePanelOwn>().RefreshNormal(playerInfo, JackModel.RoomCfg.ID);
                }
            }
        }
        // The try block keeps an exception during chip clearing from ending the coroutine with an
        // error; it is logged instead.
        yield return new WaitForSeconds(5.0f);                             // 流向庄家金币,此处等其结束
        try
        {
            GameInfo.Instance().RoomTipsCount = 0;                          // 所有玩家金币流向庄家后,设置筹码及包裹上筹码数清0
            TipCount.text = GameInfo.Instance().RoomTipsCount.ToString();
            roomAllChips.SetActive(false);                              // 隐藏投注区域所有筹码
            for (int i = 0; i < playerHeadView.Length; i++)
            {
                playerHeadView[i].ChipMgr.ClearChips();
            }
        }
        catch (Exception e)
        {
            Log.D(ELogTag.BlackJack, "exception:"+ e.Message.ToString());
        }

    }

    /// <summary>
    /// Pays one winner from the results list, after a one-frame wait. Despite the names, chips are
    /// created at the banker (toLocalSeat) for the winnings amount and flown from the banker's head
    /// to the winner's (fromLocalSeat). The list is cleared on landing. The coin change is shown
    /// even when the seats fail the range check.
    /// </summary>
    IEnumerator BankerFlyCoin(BJNotifyParaGameEnd endNotify,uint bankerUin,int i)
    {
        // 庄家流向玩家
        yield return null;
        if (endNotify.players_res[i].money > 0)                             // 赢
        {
            int fromLocalSeat = JackModel.GetPlayerPosByUin((uint)endNotify.players_res[i].uid);
            int toLocalSeat = JackModel.GetPlayerPosByUin(bankerUin);
            if (toLocalSeat < playerHeadView.Length && fromLocalSeat < playerHeadView.Length &&
                toLocalSeat >= 0 && fromLocalSeat >= 0)
            {
                ArrayList coins = new ArrayList();
                playerHeadView[toLocalSeat].ChipMgr.CreateChips1(ref coins, endNotify.players_res[i].money);
                playerHeadView[toLocalSeat].ChipMgr.GoldFly(playerHeadView[toLocalSeat].playerHeadTex.gameObject.transform.position, playerHeadView[fromLocalSeat].playerHeadTex.gameObject.transform.position,
                    coins, delegate
                    {
                        coins.Clear();
                    });
            }
            int localSeat = JackModel.GetPlayerPosByUin((uint)endNotify.players_res[i].uid);
            playerHeadView[localSeat].ShowCoinChange(endNotify.players_res[i].money, 1.5f);
        }
    }
    //通过赢钱流向庄家
    void ChipFlyToZJ()
    {
        // Flies each of the five seats' chips from their head to bankerPoint; PlayGameEnd calls it
        // once per result whose player is missing from the model.
        for (int i = 0; i < playerHeadView.Length; i++)
        {
            playerHeadView[i].ChipMgr.CoinFly_2(playerHeadView[i].playerHeadTex.gameObject.transform.position,bankerPoint);
        }
    }


    /// <summary>
    /// Starts a chip flight only when the source seat is in range and both seats have a uin other
    /// than 0; otherwise it logs and returns. The time argument is not used, and the flight starts
    /// at once.
    /// </summary>
    void DelayFlyGold(int fromLocalSeat, int toLoacalSeat, float time)
    {
        if (fromLocalSeat < 0 || fromLocalSeat >= playerHeadView.Length ||
            toLoacalSeat < 0)
        {
            return;
        }
        if (playerHeadView[fromLocalSeat]._playerUin == 0)
        {
            Log.D(ELogTag.BlackJack, "BlackJackGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", fromLocalSeat);
            return; 
        }
        if (playerHeadView[toLoacalSeat]._playerUin == 0)
        {
            Log.D(ELogTag.BlackJack, "BlackJackGameMainView DelayFlyGold playerUin == 0 LocalSeat = {0}", toLoacalSeat);
            return; 
        }
        StartCoroutine(FlyGold(fromLocalSeat,toLoacalSeat));
    }


    /// <summary>
    /// Flies 40 as ChipFly's count argument from the source head to the target head. On landing,
    /// the target's win-gold display is shown and scheduled to hide.
    /// </summary>
    IEnumerator FlyGold(int fromLocalSeat,int toLoacalSeat)
    {
        if (fromLocalSeat >=0 && toLoacalSeat >= 0)
        {
            GameObject fromObj = playerHeadView[fromLocalSeat].playerHeadTex.gameObject;
            GameObject toObj = playerHeadView[toLoacalSeat].playerHeadTex.gameObject;
            BlackJackPlayerHeadView playerView = playerHeadView[toLoacalSeat];
            playerHeadView[fromLocalSeat].ChipMgr.ChipFly(fromObj.transform.position, toObj.transform.position,40, () =>
            {
                playerView.SetWinGlodShow(true);
                playerView.HideWinGoldLater();
            });
        }
       yield return 0;
    }

    /// <summary>
    /// Chat notification. The message is converted into ChatNotifyData for the sender's seat, with
    /// bubble and emotion anchors and the head picture widget, and broadcast as "Event_503". A
    /// sender missing from the model, or a head without its root object, produces nothing.
    /// </summary>
    private void OnBJackGameChat(BJNotifyParaTalkOnTable talkData)
    {
        var playerInfo = JackModel.GetPlayerByUin((uint)talkData.src_uid);
        if (playerInfo != null)
        {
            int index = JackModel.GetPlayerPosIndx(playerInfo.seat_id);
            GameObject rootObj = playerHeadView[index].playerHeadObj;
            int offsetX = (index == 2 ? -100 : 130);
            if (rootObj != null)
            {
                ChatNotifyData data = new ChatNotifyData();
                data.nTableID = (short)talkData.tid;
                data.nRoomID = (short)talkData.room_id;
                data.iSrcUin = talkData.src_uid;
                data.nType = (short)talkData.chat_type;
                data.nTalkID = (short)talkData.chat_id;
                // Raw message bytes are copied only when present, with nMsgLength set to the byte
                // count; id fields are narrowed to short.
                if (talkData.chat_message != null && talkData.chat_message.Length > 0)
                {
                    data.nMsgLength = (short)talkData.chat_message.Length;
                    Array.Copy(talkData.chat_message, data.szMsg, data.nMsgLength);
                }
                data.iDstUin = talkData.dst_uid;
                data.rootObj = rootObj;
                data.seatIndex = index;
                data.bubblePos = GetBubbleBindPos(index);
                data.emotionPos = GetEmotionBindPos(index);
                data.emotionBase = rootObj.transform.FindChild("HeadBg/HeadPic").GetComponent<UIWidget>();
                Messenger<ChatNotifyData>.Broadcast("Event_503", data);
            }
        }
    }

    /// <summary>
    /// Leaves the table state for a lone local player. The player is stood up, every player is
    /// cleared from the model, and the local player is re-added at seat 0 with current pocket
    /// coins. Buttons are then hidden and the table reset.
    /// </summary>
    private void ReSetGameUI()
    {
        Log.D(ELogTag.BlackJack, "ReSetGameUI called");
        _isStandUp = true;

        _jackModel.ClearPlayerInfo();

        PlayerModel playModel = DataReader.GetInstance().GetPlayerModel();
        if (playModel != null)
        {
            CBJPlayerInfo newPlayerInfo = new CBJPlayerInfo();
            newPlayerInfo.uid = (int)GameInfo.Instance().Uin;
            newPlayerInfo.seat_id = 0;
            newPlayerInfo.money = playModel.PlayerPocketInfo.llCoin64;
            _jackModel.SyncPlayerInfo(newPlayerInfo);
        }
        RefreshOptBtnStatus(0);
        ResetGameInfo();
    }
    /// <summary>
    /// 重置游戏界面数据
    /// </summary>
    private void ResetGameInfo()
    {
        // Clears the table view without touching the model. Each occupied seat's head is resynced
        // and reset, and empty ones are closed. Prompts and sub-views are hidden, countdowns
        // cancelled and all coroutines stopped. Null checks let it run before every referenced
        // object is set up.
        Log.D(ELogTag.BlackJack, "ResetGameInfo");
        if (JackModel != null && playerHeadView != null)
        {
            for (int i = 0; i < 5; i++)
            {
                CBJPlayerInfo adObj = JackModel.GetPlayerBySeat(i);
                int localSeat = JackModel.GetPlayerPosIndx(i);
                if (adObj != null)
                {
                    playerHeadView[localSeat].SyncPlayerInfo(adObj);
                    playerHeadView[localSeat].Reset();
                }
                else
                {
                    playerHeadView[localSeat].ClosePlyaerHead();
                }
            }
        }

        ResetTipCount();
        
        if (GameStart != null)
            GameStart.SetActive(false);
        
        if (_qzView != null && _qzView.gameObject != null)
            _qzView.gameObject.SetActive(false);
        if (_xiaZhuView != null && _xiaZhuView.gameObject != null)
            _xiaZhuView.gameObject.SetActive(false);
        
        if (changeTabBtn != null)
            changeTabBtn.SetActive(false);
        if (cardState != null)
        {
            cardState.SetActive(false);
        }
        ShowGameStatusTip(false);

        if (gameFirstTipRoot != null)
        {
            gameFirstTipRoot.SetActive(false);
        }

        CancelAllCountDown();

        // Stops every coroutine of this view, including dealing, giving cards and end-of-round
        // playback, so a reset mid-animation leaves none of them running.
        StopAllCoroutines();

        if (btnTask != null)
        {
            btnTask.SetActive(!TutorialSystem.GetInstance().IsTutorial);
        }
        GameSound.Instance.StopSound("Luck25Hurry");
    }

    /// <summary>
    /// No-op in the guided game, so tutorial screens keep whatever the tip showed.
    /// </summary>
    void ShowGameStatusTip(bool bShow)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
            return;
        gameStatusTipRoot.SetActive(bShow);
        tipsBg.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// 取消所有倒计时
    /// </summary>
    private void CancelAllCountDown()
    {
        // Hides the status tip and cancels the repeating countdowns and the pending robot rejoin
        // by name. Each string must match its method name exactly, or that timer keeps running.
        ShowGameStatusTip(false);
        CancelInvoke("RefreshWaitCountDown");
        CancelInvoke("RefreshGameStartCountDown");
        CancelInvoke("RefreshReqPokerCountDown");
        //跳转到大厅已经不再跳转倒计时
        CancelInvoke("DoRobotGameEnd");
    }

    /// <summary>
    /// Triggered by PlayerBroken; it copies the pocket coins into the local player's model entry
    /// and head.
    /// </summary>
    public void OnPlayerBroken()
    {
        RefreshLocalPlayerInfo();
    }

    /// <summary>
    /// Shows a level-up tip built from info under this view, passing 8 to ShowTips; it does nothing
    /// if the prefab fails to load.
    /// </summary>
    public void On_UpdateUserLevel(string info)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("LevelUpTips", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        GameObject obj = asset.Instantiate() as GameObject;
        if (obj != null)
        {
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);

            LevelUpTips tips = obj.GetComponent<LevelUpTips>();
            tips.ShowTips(info, 8);
        }
    }

    //刷新本地玩家的金币数值
    private void RefreshLocalPlayerInfo()
    {
        // Overwrites the model's money for the local player with the player model's pocket coins,
        // then redraws their head when the seat maps into range.
        var player = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
        if (player != null)
        {
            int localSeat = JackModel.GetPlayerPosIndx(player.seat_id);
            player.money = DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64;
            if (localSeat >= 0 && localSeat < playerHeadView.Length)
            {
                playerHeadView[localSeat].RefreshPlayerMoney(player.money);
            }
        }
    }

    public void OnTOHeartBeat(int ping)
    {
    }


    /// <summary>
    /// Ignored in the guided game. Resuming while seated asks the server to refetch the room, and
    /// OnFetchRoomSuc then redraws it. Pausing, or resuming while stood up, only resets every
    /// occupied head's card-request countdown.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (TutorialSystem.GetInstance().IsGuideGame)
            return;
        Log.D(ELogTag.BlackJack, "OnApplicationPause..." + pause);
        if (!pause && !_isStandUp)
        {
            GameSvrLogic.Instance().ReqTOUserFetchRoom();
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                CBJPlayerInfo adObj = JackModel.GetPlayerBySeat(i);
                int localSeat = JackModel.GetPlayerPosIndx(i);
                if (adObj != null)
                {
                    playerHeadView[localSeat].ResetReqCardCountDown();
                }
            }
        }
    }
    /// <summary>
    /// Opens the chat side bar by broadcasting "Event_501" with 1; the expression button uses 2.
    /// </summary>
    private void OnBtnChatClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 1);
    }

    /// <summary>
    /// Opens the treasure panel only if LoadTreasurePanelUI has created it.
    /// </summary>
    public void OnBtnTreasureClick(GameObject obj)
    {
        if (TreasurePanelObj != null)
        {
            TreasurePanelObj.GetComponent<TreasurePanel>().Open();
        }
    }

    private void OnBtnExpressionClick(GameObject obj)
    {
        Messenger<int>.Broadcast("Event_501", 2);
    }


    //检查用户金币是否够用
    bool IsGoldEnough()
    {
        // Returns false without a room config or player model. When pocket coins are below the
        // entry fee, it opens fast buy with OnBuyGoldCallBack before returning false, so callers
        // get that side effect too.
        if (JackModel.RoomCfg == null)
            return false;
        PlayerModel playerModel = DataReader.GetInstance().GetPlayerModel();
        if (playerModel == null)
        {
            return false;
        }
        if (playerModel.PlayerPocketInfo.llCoin64 < JackModel.RoomCfg.EntryFee)
        {
            FastBuySignal.Dispatch(JackModel.RoomCfg.EntryFee, OnBuyGoldCallBack);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fast-buy result. Declining leaves the room. Confirming re-checks the model's money: still
    /// under _entryFee reopens fast buy, so it repeats until the player has enough or declines.
    /// With enough money, a stood-up player re-enters the room.
    /// </summary>
    private void OnBuyGoldCallBack(bool bConfirm)
    {
        if (!bConfirm)
        {
            JackModel.Reset();
            Messenger.Broadcast("Event_4002");
            GameSvrLogic.Instance().ReqTOUserLeaveRoom();
        }
        else
        {
            CBJPlayerInfo playerInfo = JackModel.GetPlayerByUin(GameInfo.Instance().Uin);
            if (playerInfo == null)
            {
                return;
            }
            if (playerInfo.money < _entryFee)
            {
                FastBuySignal.Dispatch(JackModel.RoomCfg.EntryFee, OnBuyGoldCallBack);
            }
            else if (_isStandUp)
            {
               GameSvrLogic.Instance().ReqTOUserEnterRoom(JackModel.RoomId, GameInfo.BlackJackMode.NORMAL);
            }
        }
    }


    #region //新手引导

    /// <summary>
    /// 游戏事件通知 引导系统
    /// </summary>
    /// <param name="param"></param>
    public void OnGameEventArrive(int param)
    {
        // Tutorial events arrive as ints through "Event_3000" and are cast to TutorialEvent.
        // Unlisted values and the game-enter value do nothing.
        TutorialEvent gameEvent = (TutorialEvent)param;
        Log.D(ELogTag.Event, "BlackJackGameMainView Param:" + param);
        switch (gameEvent)
        {
            case TutorialEvent.Black_2Match_GameEnter:
            break;
            // In the tutorial, grab-banker is started by this event instead of DelayQZ, which
            // DispachFirstRound skips in the guided game.
            case TutorialEvent.Black_Match_ShowGrabBanker:  // 新手引导提示玩家抢庄
                ShowQiangZhuangCountDown();
                ShowQiangZhuangTutorialTip();
                break;
            case TutorialEvent.Black_1Match_GrabBankerEnd: // 庄家抢完，隐藏提示    第一局庄家只有玩家自己
                HideTutorialTip();
                break;
            case TutorialEvent.Black_2Match_ShowXiaZhu://显示下注倒计时 
                ShowXiaZhuTutorialTip();
                break;
            case TutorialEvent.Black_2Match_XiaZhuEnd:
                HideTutorialTip();
                break;
            case TutorialEvent.Black_Match_FirstWantCard: //新手引导提示玩家需要牌
                ShowWantCardTutorialTip();
                break;
            case TutorialEvent.Black_Match_WantCardEnd: // 不要牌，隐藏提示
                HideTutorialTip();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Activates mask objects at fixed paths under this view. Each path must exist, since the
    /// result of Find is used without a null check.
    /// </summary>
    private void DisEnableHeadBtn()
    {
        base.transform.Find("RightPlayerInfo/AnchorRoot/root/PlayerHead/HeadBg/mask2").gameObject.SetActive(true);
        base.transform.Find("LeftPlayerInfo/AnchorRoot/root/PlayerHead/HeadBg/mask2").gameObject.SetActive(true);
        base.transform.Find("OwnerPlayerInfo/AnchorRoot/root/PlayerHead/HeadBg/mask2").gameObject.SetActive(true);

        //遮挡上下的按钮
        base.transform.Find("Root/BottomAnchor/TutorialMask").gameObject.SetActive(true);
        base.transform.Find("Root/LeftTopAnchor/TutorialMask").gameObject.SetActive(true);
    }
    // <summary>
    // 显示 玩家 需要牌的引导提示
    // </summary>
    private void ShowWantCardTutorialTip()
    {
        // Shows the want-card tip, activates the "Mask" next to the hit button and greys the hit
        // button's sprite.
        TutorialTip.SetActive(true);
        TutorialTipLab.text = LauguageMgr.GetInstance().ShowText("00385_TutorialTip");

        needCard.transform.parent.Find("Mask").gameObject.SetActive(true);
        needCard.GetComponent<UISprite>().ShowInGray = true;
    }

    // <summary>
    // 显示 玩家 抢庄的引导提示
    // </summary>
    private void ShowQiangZhuangTutorialTip()
    {
        // Shows the grab-banker tip and disables and greys the four multiple buttons Multiple0 to
        // Multiple3. The path includes "(Clone)" because Initialize instantiates the prefab
        // without renaming it, and CenterRoot must sit under this view's "Root".
        TutorialTip.SetActive(true);
        TutorialTipLab.text = LauguageMgr.GetInstance().ShowText("00383_TutorialTip");

        GameObject multisObj = base.transform.Find("Root/CenterRoot/BlackJackGameQZ(Clone)/QZRoot/Grid").gameObject;

        for(int i=0; i<4; ++i)
        {
            GameObject child = multisObj.transform.Find("Multiple" + i).gameObject;
            child.GetComponent<BoxCollider>().enabled = false;
            child.GetComponent<UISprite>().ShowInGray = true;
        }
    }
    /// <summary>
    /// Hides the tutorial tip; the grey and mask changes made by the show methods are left in
    /// place.
    /// </summary>
    private void HideTutorialTip()
    {
        TutorialTip.SetActive(false);
    }

    private void ShowXiaZhuTutorialTip()
    {
        TutorialTip.SetActive(true);
        TutorialTipLab.text = LauguageMgr.GetInstance().ShowText("00384_TutorialTip");
    }

    #endregion
    #region  Add Friend

    /// <summary>
    /// Shows the invite button only when at least two of the five seats are empty: 3 players leave
    /// 2 empty and show it, 4 players hide it.
    /// </summary>
    private void ShowInviteFriendUI()
    {
        int onlinePlayerCount = JackModel.GetTableData().player_count;

        int maxPlayerCount = 5;

        const int emptySeatMin = 2;

        if (maxPlayerCount - onlinePlayerCount >= emptySeatMin)
            InviteFriendBtn.SetActive(true);
        else
            InviteFriendBtn.SetActive(false);

    }

    /// <summary>
    /// Waits one frame before re-evaluating, so the leave notification handler has returned before
    /// the player count is read.
    /// </summary>
    IEnumerator ShowInviteFriend()
    {
        yield return null;
        ShowInviteFriendUI();
    }

    /// <summary>
    /// Flies a gift envelope from one player to another: instantiate it under this view at the
    /// sender's position, record both uids, and let the envelope fly to the receiver's position.
    /// Envelopes addressed to the local player are also tracked in envelopList for EnveLopOpera.
    /// </summary>
    public void FlyEnvelop(uint startUid, uint endUid)
    {
        Asset pocketGift = AssetManager.GetInstance().LoadAsset("EnvelopPrefab", eAssetType.UIPrefab);
          
        if (pocketGift == null || pocketGift.Value == null)
            return;
        
         GameObject go = pocketGift.Instantiate() as GameObject;
          
        if (go == null)
            return;
        
        go.name = "EnvelopPrefab";

        Vector2 startPos = Vector2.zero, endPos = Vector2.zero;
        // Positions come from BJackController by uid into Vector2 values; they stay zero if the
        // controller does not set them.
        BJackController.GetInstance().GetPlayerPos(startUid,ref startPos);
        BJackController.GetInstance().GetPlayerPos(endUid, ref endPos);

        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = startPos;


        EnvelopView envelopView = go.GetComponent<EnvelopView>();
        envelopView.srcUid = startUid;
        envelopView.desUid = endUid;

        if (endUid == GameInfo.Instance().Uin)
            envelopList.Add(envelopView);

        envelopView.FlyComplete(_friendApplyView, envelopList, endPos);



    }

    /// <summary>
    /// Called from OnDestroy; after this the list reference is null.
    /// </summary>
    void EnvelopsClear()
    {
        envelopList.Clear();
        envelopList = null;
    }


    /// <summary>
    /// Handles an envelope action between two uins. An envelope sent by desUin is destroyed at
    /// once. An envelope sent by srcUin is destroyed only after the server confirms the two are
    /// already friends.
    /// </summary>
    void EnveLopOpera(uint srcUin,uint desUin)
    {
        foreach (EnvelopView item in envelopList)
        {
            if (desUin == item.srcUid)
            {
                item.DestoryEnvelop(envelopList);
            }

            if (srcUin == item.srcUid)
            {
                // The friend check is asynchronous: the envelope is destroyed inside the callback,
                // which captures the current loop item.
                GameSvrLogic.Instance().GetIsFriends((int)srcUin, (isFriend,cannotDelete) =>
                {
                //isFriend 不需要二次确认直接拒绝
                if (isFriend)
                    {
                        item.DestoryEnvelop(envelopList);
                    }
                });
            }
        }
    }

    #endregion


}
