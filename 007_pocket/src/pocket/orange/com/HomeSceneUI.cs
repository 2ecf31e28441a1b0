using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The lobby placed in HomeScene: the player's name, level and coins, a button per lobby
    /// module with its badge, the three blackjack mode buttons and the room picker.
    /// </summary>
    public class HomeSceneUI : View
    {
        /// <summary>
        /// Asks for the rank lists again (rank rows dispatch it after a like or a help request).
        /// </summary>
        public static Signal reqGetRank_Signal = new Signal();

        /// <summary>
        /// True while the lobby was entered from a table, so the room list keeps its place.
        /// </summary>
        public static bool fromBJ;

        public UILabel NameLabel;
        public UILabel LevelLabel;
        public UILabel CoinLabel;

        public GameObject MailBtn;
        public GameObject FriendBtn;
        public GameObject RankBtn;
        public GameObject TaskBtn;
        public GameObject ActivityBtn;
        public GameObject SignInBtn;
        public GameObject WheelBtn;
        public GameObject SettingBtn;
        public GameObject MarketBtn;

        public GameObject MailRedIcon;
        public GameObject FriendRedIcon;
        public GameObject TaskRedIcon;
        public GameObject ActivityRedIcon;

        public GameObject NormalModeBtn;
        public GameObject ClassicalModeBtn;
        public GameObject CrazyModeBtn;

        public ChoiceRoomPanel ChoiceRoomPanel;

        /// <summary>
        /// Carries the module button that was clicked.
        /// </summary>
        public Signal<GameObject> ModuleSignal = new Signal<GameObject>();

        /// <summary>
        /// Carries the blackjack mode whose button was clicked.
        /// </summary>
        public Signal<GameInfo.BlackJackMode> ModeSignal = new Signal<GameInfo.BlackJackMode>();

        public void Init()
        {
            foreach (GameObject btn in new GameObject[] { MailBtn, FriendBtn, RankBtn, TaskBtn, ActivityBtn, SignInBtn, WheelBtn, SettingBtn, MarketBtn })
            {
                UIEventListener.Get(btn).onClick = go => ModuleSignal.Dispatch(go);
            }
            UIEventListener.Get(NormalModeBtn).onClick = go => ModeSignal.Dispatch(GameInfo.BlackJackMode.BlackJack_Normal);
            UIEventListener.Get(ClassicalModeBtn).onClick = go => ModeSignal.Dispatch(GameInfo.BlackJackMode.BlackJack_Classical);
            UIEventListener.Get(CrazyModeBtn).onClick = go => ModeSignal.Dispatch(GameInfo.BlackJackMode.BlackJack_Crazy);
        }

        public void SetPlayer(string nickName, int level)
        {
            NameLabel.text = nickName;
            LevelLabel.text = level.ToString();
        }

        public void SetMoney(long money)
        {
            CoinLabel.text = PlayerDataUtil.MoneyFormats(money);
        }

        public void SetBadges(bool mail, bool friend, bool task, bool activity)
        {
            MailRedIcon.SetActive(mail);
            FriendRedIcon.SetActive(friend);
            TaskRedIcon.SetActive(task);
            ActivityRedIcon.SetActive(activity);
        }

        /// <summary>
        /// Shows the room list of the current blackjack mode.
        /// </summary>
        public void ShowRooms()
        {
            ChoiceRoomPanel.RoomHomeMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
            ChoiceRoomPanel.ShowChoiceRoomView();
        }

        public void LockRooms(bool isLock)
        {
            ChoiceRoomPanel.LockBlackJackAllRoom(isLock);
        }
    }
}
