/*
 * Mediates the lobby scene view. OnRegister builds the view and the shared popups, fills in the
 * player, coins and badges, and subscribes to the view's buttons and the game's signals. It then
 * picks what to open on arrival. Handlers either open a module, by creating it through
 * Pocket3DContext and then dispatching the signal its mediator waits for, or update counters in
 * GameInfo. RefreshBadges is the one place that draws the badges from those counters.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    /// <summary>
    /// The lobby hub: opens each lobby module the way its mediator listens (ShowUISignal and the
    /// module signals), keeps the coins and the badges current, and shows the room list of the
    /// chosen blackjack mode.
    /// </summary>
    public partial class HomeSceneMediator : Mediator
    {
        [Inject]
        public HomeSceneUI View { get; set; }
        [Inject]
        public IPlayerModel PlayerModel { get; set; }
        [Inject]
        public ShowUISignal ShowUISignal { get; set; }
        [Inject]
        public ShowSignInUISignal ShowSignInUISignal { get; set; }
        [Inject]
        public OpenWheelSignal OpenWheelSignal { get; set; }
        [Inject]
        public GameSettingCtrSignal GameSettingCtrSignal { get; set; }
        [Inject]
        public ShowMarketSignal ShowMarketSignal { get; set; }
        [Inject]
        public FastBuyGoldSignal FastBuyGoldSignal { get; set; }
        [Inject]
        public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }
        [Inject]
        public UpdateFriendGiftIconSignal UpdateFriendGiftIconSignal { get; set; }
        [Inject]
        public UpdateActivityRedIconSignal UpdateActivityRedIconSignal { get; set; }
        [Inject]
        public TaskSignal TaskSignal { get; set; }
        [Inject]
        public UpdateMainPlayerMoney_Signal UpdateMainPlayerMoney_Signal { get; set; }
        [Inject]
        public QuesSkiptSignal QuesSkiptSignal { get; set; }
        [Inject]
        public UICloseSignal UICloseSignal { get; set; }
        [Inject]
        public CloseActivityPanel_Signal CloseActivityPanel_Signal { get; set; }
        [Inject]
        public LockAllRoomSignal LockAllRoomSignal { get; set; }

        public override void OnRegister()
        {
            // The view is set up before anything below touches its labels, buttons or signals.
            View.Init();
            // The bankruptcy relief window for the room lists' money check (DataReader.ApplyBroken).
            Pocket3DContext.CreateModuleUI<GoldBrokenUI>(View.gameObject, false);
            // The profile card that friend rows, rank rows and settings open.
            Pocket3DContext.CreateModuleUI<UserProfileUI>();
            GameInfo info = GameInfo.Instance();
            string prev = SceneManager.PrevSceneName;
            // A static flag on HomeSceneUI, true only when the previous scene was one of the three
            // blackjack scenes.
            HomeSceneUI.fromBJ = prev == "BlackJackScene" || prev == "BlackJackClassicalScene" || prev == "BlackJackCrazyScene";

            View.SetPlayer(info.NickName, info.level);
            // The pocket info's coin count is used when it is loaded; GameInfo.money is the
            // fallback.
            View.SetMoney(PlayerModel.PlayerPocketInfo != null ? PlayerModel.PlayerPocketInfo.llCoin64 : info.money);
            RefreshBadges();

            View.ModuleSignal.AddListener(OnModule);
            View.ModeSignal.AddListener(OnMode);
            View.ChoiceRoomPanel.FastBuyGold.AddListener(OnFastBuyGold);
            View.ChoiceRoomPanel.OpenMarket.AddListener(OnOpenMarket);
            RspMailUnReadNumSignal.AddListener(OnMailUnRead);
            UpdateFriendGiftIconSignal.AddListener(OnFriendGiftIcon);
            // Both activity signals only repaint the badges.
            UpdateActivityRedIconSignal.AddListener(RefreshBadges);
            TaskSignal.AddListener(OnTask);
            UpdateMainPlayerMoney_Signal.AddListener(OnMoney);
            QuesSkiptSignal.AddListener(OnQuestSkip);
            UICloseSignal.AddListener(OnUIClose);
            CloseActivityPanel_Signal.AddListener(RefreshBadges);
            // View.LockRooms is added directly, so this signal reaches the view without a handler
            // here.
            LockAllRoomSignal.AddListener(View.LockRooms);
            AddNoticeListeners();

            // Coming back from a blackjack table while the lobby mode is still blackjack reopens
            // the room list. The day login can open only when that does not apply.
            if (HomeSceneUI.fromBJ && GameState.GetInstance().CurGameMode == HOME_GAME_MODE.HOMEMODE_BLACKJACK)
            {
                View.ShowRooms();
            }
            else if (prev == "LoginScene" && (info.LoginAward != null || info.RegisterAward != null))
            {
                // The day login shows once after signing in.
                OpenDayLogin();
            }
            // Checked apart from the branch above, so the share panel can open alongside either
            // one.
            if (info.ShareUIEnable && ShareManager.Instance.CheckIfCanShare(ShareManager.ShareType.DAILY_SHARE))
            {
                // The daily share (the one that pays), once a day on arriving in the lobby.
                ShareManager.Instance.ShowSharePanel(ShareManager.ShareType.DAILY_SHARE, 0);
            }

            if (info.GoToBJ)
            {
                // The hall login found the player still at a table: back to it.
                info.GoToBJ = false;
                // The flag is cleared first, so a later registration of this mediator does not ask
                // again. The table id and the mode come from GameInfo.
                GameSvrLogic.Instance().ReqBJLoginRoom(info.Tid, (int)info.CurBlackJackMode);
            }
        }

        public override void OnRemove()
        {
            View.ModuleSignal.RemoveListener(OnModule);
            View.ModeSignal.RemoveListener(OnMode);
            RspMailUnReadNumSignal.RemoveListener(OnMailUnRead);
            UpdateFriendGiftIconSignal.RemoveListener(OnFriendGiftIcon);
            UpdateActivityRedIconSignal.RemoveListener(RefreshBadges);
            TaskSignal.RemoveListener(OnTask);
            UpdateMainPlayerMoney_Signal.RemoveListener(OnMoney);
            QuesSkiptSignal.RemoveListener(OnQuestSkip);
            UICloseSignal.RemoveListener(OnUIClose);
            CloseActivityPanel_Signal.RemoveListener(RefreshBadges);
            LockAllRoomSignal.RemoveListener(View.LockRooms);
            RemoveNoticeListeners();
        }

        void OnModule(GameObject btn)
        {
            // The sound plays on every click, including a button that matches nothing below and so
            // opens nothing.
            GameSound.Instance.Play("OpenPanel1");
            if (btn == View.MailBtn)
                Open<MailUI>();
            else if (btn == View.FriendBtn)
                Open<FriendListUI>();
            else if (btn == View.RankBtn)
                Open<RankUI>();
            else if (btn == View.TaskBtn)
                Open<NewTaskUI>();
            else if (btn == View.ActivityBtn)
                Open<ActivityUI>();
            else if (btn == View.SignInBtn)
                OpenDayLogin();
            else if (btn == View.WheelBtn)
                OpenWheel();
            else if (btn == View.SettingBtn)
            {
                Pocket3DContext.CreateModuleUI<GameSettingUI>();
                GameSettingCtrSignal.Dispatch(string.Empty);
            }
            else if (btn == View.MarketBtn)
                OnOpenMarket(0);
        }

        /// <summary>
        /// Creates the module before dispatching, since a module's mediator, like
        /// FriendGiftListUIMediator, opens its view only when ShowUISignal names that view's type.
        /// </summary>
        void Open<T>() where T : View
        {
            Pocket3DContext.CreateModuleUI<T>();
            ShowUISignal.Dispatch(typeof(T));
        }

        void OpenDayLogin()
        {
            Pocket3DContext.CreateModuleUI<DayLoginPanel>();
            ShowSignInUISignal.Dispatch();
        }

        void OpenWheel()
        {
            Pocket3DContext.CreateModuleUI<BigWheelInviteUI>();
            OpenWheelSignal.Dispatch();
        }

        /// <summary>The slots screen (prefab "SlotsUI") over the lobby, one at a time, with the balance.</summary>
        void OpenSlots()
        {
            // A live SlotsCtrl instance means the slots screen is already open, so a second one is
            // not made.
            if (SlotsCtrl.Instance != null)
                return;
            Asset asset = AssetManager.GetInstance().LoadAsset("SlotsUI", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
                return;
            GameObject slots = asset.Instantiate() as GameObject;
            // Placed beside the lobby view under its parent, at unit scale.
            slots.transform.parent = View.transform.parent;
            slots.transform.localScale = Vector3.one;
            slots.GetComponent<SlotsCtrl>().RefreshPlayerTreasure();
        }

        void OnOpenMarket(int tab)
        {
            Pocket3DContext.CreateModuleUI<MarketUI>();
            ShowMarketSignal.Dispatch(null);
        }

        void OnFastBuyGold(int entryFee)
        {
            // The market must exist when the player agrees to buy.
            Pocket3DContext.CreateModuleUI<MarketUI>();
            // The entry fee goes along with the signal, and the callback given here does nothing
            // with the reply.
            FastBuyGoldSignal.Dispatch(entryFee, bought => { });
        }

        void OnMode(GameInfo.BlackJackMode mode)
        {
            GameSound.Instance.Play("CommonConfirm");
            GameInfo.Instance().CurBlackJackMode = mode;
            // Setting the lobby mode here is what lets OnRegister reopen the room list after a
            // blackjack scene.
            GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
            View.ShowRooms();
        }

        void OnQuestSkip(ActivityEntryGotoType type)
        {
            // Maps an activity's goto type to the module that serves it, opening it the way the
            // lobby buttons do. Types not listed open nothing.
            switch (type)
            {
                case ActivityEntryGotoType.ACTIVITY_TASK:
                case ActivityEntryGotoType.ACTIVITY_TASK_ACTIVITY:
                    Open<NewTaskUI>();
                    break;
                case ActivityEntryGotoType.ACTIVITY_W_RANK_WEATHY:
                case ActivityEntryGotoType.ACTIVITY_W_RANK_POINT:
                case ActivityEntryGotoType.ACTIVITY_W_RANK_RECORD:
                case ActivityEntryGotoType.ACTIVITY_F_RANK_WEATHY:
                case ActivityEntryGotoType.ACTIVITY_F_RANK_POINT:
                case ActivityEntryGotoType.ACTIVITY_F_RANK_RECORD:
                    Open<RankUI>();
                    break;
                case ActivityEntryGotoType.ACTIVITY_F_SEND_GOLD:
                case ActivityEntryGotoType.ACTIVITY_INVITE_FRIEND:
                    Open<FriendListUI>();
                    break;
                case ActivityEntryGotoType.ACTIVITY_TOTAL_LOGIN:
                    OpenDayLogin();
                    break;
                case ActivityEntryGotoType.ACTIVITY_WHEEL:
                    OpenWheel();
                    break;
                case ActivityEntryGotoType.ACTIVITY_SLOTS:
                    OpenSlots();
                    break;
                case ActivityEntryGotoType.ACTIVITY_GOLD:
                case ActivityEntryGotoType.ACTIVITY_DIAMOND:
                case ActivityEntryGotoType.ACTIVITY_TOTAL_CHARGE:
                case ActivityEntryGotoType.ACTIVITY_MARKET_CUE:
                case ActivityEntryGotoType.ACTIVITY_MARKET_MAT:
                case ActivityEntryGotoType.ACTIVITY_MARKET_DESK:
                case ActivityEntryGotoType.ACTIVITY_MARKET_ITEM:
                    OnOpenMarket(0);
                    break;
            }
        }

        void OnMoney(long money)
        {
            GameInfo.Instance().money = money;
            // Both stores are updated because OnRegister reads the pocket info first and GameInfo
            // only as a fallback.
            if (PlayerModel.PlayerPocketInfo != null)
                PlayerModel.PlayerPocketInfo.llCoin64 = money;
            View.SetMoney(money);
        }

        void OnMailUnRead(byte num)
        {
            // The count itself is stored, and the mail badge shows while it is above zero.
            GameInfo.Instance().HaveNewMessage = num;
            RefreshBadges();
        }

        void OnFriendGiftIcon(bool show)
        {
            // Kept as 1 or 0, so RefreshBadges reads it like the other counters.
            GameInfo.Instance().HaveFriendMsg = show ? 1 : 0;
            RefreshBadges();
        }

        void OnTask(string cmd, object data)
        {
            // The lobby push of a task (type 5) comes with no command: a task has a reward to claim.
            if (string.IsNullOrEmpty(cmd))
                GameInfo.Instance().HaveRewardTask = Math.Max(GameInfo.Instance().HaveRewardTask, 1);
            RefreshBadges();
        }

        void OnUIClose(int panel)
        {
            // Any panel closing repaints the badges, since that panel may have changed the
            // counters.
            RefreshBadges();
        }

        void RefreshBadges()
        {
            GameInfo info = GameInfo.Instance();
            // The task badge covers both task and treasure rewards, and each badge is on while its
            // counter is above zero.
            View.SetBadges(info.HaveNewMessage > 0, info.HaveFriendMsg > 0, info.HaveRewardTask > 0 || info.HaveRewardTreasure > 0, info.HaveRewardActivity > 0);
        }
    }
}
