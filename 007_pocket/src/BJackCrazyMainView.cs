/*
 * Drives the table screen of this blackjack-style betting game. Init must run with a model before
 * use, because it takes the config that sets the chip amounts, the bet labels and the room texts.
 * Clicks on the bet buttons turn into (type, param, amount) signals. Bets are shown back through
 * ShowBetCount, which sums them into two six-slot lists, one for the whole table and one for the
 * local player. RecordCountCopy snapshots the player's slots, and the repeat-bet button can replay
 * that snapshot once.
 */
using UnityEngine;
using DG.Tweening;
using GAF.Core;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using pocket.orange.com;

/// <summary>
/// Each six-slot list maps a bet (type, param) to index (type-1)*2+(param-1), so BetButtons[i]
/// stands for type i/2+1 and param i%2+1.
/// </summary>
public class BJackCrazyMainView : MonoBehaviour
{

    public GameObject CenterRoot;

    //右上角按钮
    public GameObject ChangeTableBtn;
    public GameObject BackBtn;
    public GameObject OpenRankBtn;
    public GameObject OpenMarketBtn;
    public UILabel DiscountLabel;
    public GameObject OpenTreasureBtn;
    public GameObject OpenChatBoxBtn;
    public GameObject OpenAllUserBtn;
    public GameObject OpenTrendChartBtn;
    public UILabel BaseScoreLab;

    public UILabel ScenePositionLab;

    //倒计时区域
    public GameObject CountDownGo;
    public GameObject CountDownEffect;
    public UILabel CountDownLab;
    public UILabel CountDownTimeLab;
    public GAFBakedMovieClip CountDownFrame;

    //宝箱红点
    public GameObject TreasureRedIcon;

    //各区域点数
    public GameObject[] NowPointGos;
    public UILabel[] NowPoints;

    //各区域牌组
    public UIGrid[] PokerGrids;

    //各区注池
    public UILabel[] AllCountLabs;
    public UILabel[] MyCountLabs;

    //选择按钮
    public UIButton[] SelectButtons;
    public UIToggle[] SelectToggles;
    public UILabel[] SelectButtonLabs;
    public GameObject[] SelectBtnEffectObjs;

    //投注按钮
    public UIButton[] BetButtons;
    public BoxCollider[] ButtonBoxs;

    //玩家位置
    public Transform[] PlayerPosition;
    //区域筹码生成点
    public Transform[] ChipsRoot;

    //尾巴层0-右侧恢复点击按钮
    public GameObject[] EffectObjs;

    // 续投按钮
    public UIButton RecordBetButton;

    //##################################################
    public BJackCrazyBankerView BankerView;//庄家视图
    public BJackCrazyHeadView OneSelfHeadView;//自己头像视图
    public BJackCrazyAwardPotView AwardPotView;


    /// <summary>
    /// Each menu and button signal is dispatched here, and its listeners carry out the action.
    /// </summary>
    public Signal SignalMenuExit = new Signal();
    public Signal SignalMenuChangeTable = new Signal();
    public Signal SignalStandUp = new Signal();
    public Signal SignalRuleOpen = new Signal();
    public Signal SignalSwitchTable = new Signal();
    /// <summary>
    /// Arguments are type (1 to 3), param (1 or 2) and the chip amount in selectBetCount.
    /// </summary>
    public Signal<int, int, long> SignalBetButtonClick = new Signal<int, int, long>();
    public Signal<GameObject> SignalSelectButtonClick = new Signal<GameObject>();

    private BJackCrazyGameConfig _config;
    /// <summary>
    /// The chip amount sent with each bet is bet_multi_list[k] * basic_score for the chip button
    /// picked. Zero or less blocks betting.
    /// </summary>
    private long selectBetCount = 0;
    private BJackCrazyModel Model;
    /// <summary>
    /// Set once the snapshot has been replayed, so a second press does nothing. RecordCountCopy
    /// resets it.
    /// </summary>
    private bool isRecorded = false;
    /// <summary>
    /// Running totals per bet slot for all players. Six slots are created by ListInit.
    /// </summary>
    public List<long> allCountList = new List<long>();
    public List<long> myCountList = new List<long>();
    /// <summary>
    /// A copy of myCountList taken by RecordCountCopy, which the repeat-bet button replays.
    /// </summary>
    public List<long> recordCountList = new List<long>();
    public long myBetCount = 0;

    void Start()
    {
        // Listeners are wired in Start, but the handlers read _config, so Init must have run
        // before any click reaches them.
        EventRegister();
    }

    //用于初始化界面
    public void Init(BJackCrazyModel model)
    {
        _config = model.GameConfig;
        this.Model = model;
        GameInfoInit();
        // Defaults to the first chip, for example multiplier 2 and basic score 100 give 200.
        // SetButtonEffect(0) below keeps the highlight in step with this.
        selectBetCount = _config.bet_multi_list[0] * _config.basic_score;
        NowPointGosInit();
        SelectButtonLabInit();
        BetCountInit();
        ResetEffectObjs();
        // Betting colliders start disabled, and SetBetButtons(true) opens them.
        SetBetButtons(false);
        ShowMarketDiscount();
        SetButtonEffect(0);
        CountDownFrame.gameObject.SetActive(false);
    }

    //添加监听
    void EventRegister()
    {
        UIEventListener.Get(BackBtn).onClick = ShowMenuClick;
        UIEventListener.Get(RecordBetButton.gameObject).onClick = OnRecordBetButtonClick;
        for (int i = 0; i < BetButtons.Length; i++)
        {
            UIEventListener.Get(BetButtons[i].gameObject).onClick = OnBetButtonsClick;
        }
        for (int i = 0; i < SelectButtons.Length; i++)
        {
            UIEventListener.Get(SelectButtons[i].gameObject).onClick = OnSelectButtonClick;
        }
    }

    /// <summary>
    /// 返回按钮监听
    /// </summary>
    void ShowMenuClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);

        MenuController menu = MenuController.GetInstance();
        Dictionary<string, System.Action> menuItems = new Dictionary<string, System.Action>();
        // Each menu entry's text is its dictionary key, so the three texts must differ or Add
        // throws.
        menuItems.Add(LauguageMgr.GetInstance().ShowText("00083_Exit"), delegate()
        {
            SignalMenuExit.Dispatch();
        });
        menuItems.Add(LauguageMgr.GetInstance().ShowText("00085_ChangeTable"), delegate()
        {
            SignalMenuChangeTable.Dispatch();
        });
        menuItems.Add(LauguageMgr.GetInstance().ShowText("00124_Patterns"), delegate()
        {
            SignalRuleOpen.Dispatch();
        });
        menu.InitImageMenuItem(menuItems);
        menu.ShowMenu();
    }

    //处理投注按钮监听
    void OnBetButtonsClick(GameObject go)
    {
        // No chip amount is chosen, so the click is ignored.
        if (selectBetCount <= 0)
        {
            return;
        }

        // Disables only the seventh collider in ButtonBoxs on every bet. Within this class only
        // SetBetButtons turns it back on.
        ButtonBoxs[6].enabled = false;

        // A GameObject that matches none of the six buttons dispatches nothing.
        if (go == BetButtons[0].gameObject)
        {
            SignalBetButtonClick.Dispatch(1, 1, selectBetCount);
        }
        else if (go == BetButtons[1].gameObject)
        {
            SignalBetButtonClick.Dispatch(1, 2, selectBetCount);
        }
        else if (go == BetButtons[2].gameObject)
        {
            SignalBetButtonClick.Dispatch(2, 1, selectBetCount);
        }
        else if (go == BetButtons[3].gameObject)
        {
            SignalBetButtonClick.Dispatch(2, 2, selectBetCount);
        }
        else if (go == BetButtons[4].gameObject)
        {
            SignalBetButtonClick.Dispatch(3, 1, selectBetCount);
        }
        else if (go == BetButtons[5].gameObject)
        {
            SignalBetButtonClick.Dispatch(3, 2, selectBetCount);
        }
        
    }

    //处理续投按钮点击
    void OnRecordBetButtonClick(GameObject go)
    {
        if (this.isRecorded) return;
        this.isRecorded = true;

        // Each recorded amount is pushed through selectBetCount in turn, and the player's chip
        // choice is restored afterwards.
        long oldbetcount = this.selectBetCount;
        for (int i = 0; i < recordCountList.Count; i++)
        {
            // Only slots with a positive amount are replayed. BetButtons[i] is the button for slot
            // i, so each amount goes back to the same (type, param).
            if (recordCountList[i] > 0)
            {
                selectBetCount = recordCountList[i];
                OnBetButtonsClick(BetButtons[i].gameObject);
            }
        }
        this.selectBetCount = oldbetcount;
    }

    //选择按钮
    void OnSelectButtonClick(GameObject go)
    {
		// The signal fires for any clicked select button, even one whose name matches no case
		// below, which leaves the amount unchanged.
		SignalSelectButtonClick.Dispatch (go);
        switch (go.name)
        {
            case "Button1":
                {
                    // For example, with bet_multi_list {1, 5, 10} and basic_score 100, Button1 to
                    // Button3 give 100, 500 and 1000.
                    selectBetCount = _config.bet_multi_list[0] * _config.basic_score;
                    SetButtonEffect(0);
                    break;
                }
            case "Button2":
                {
                    selectBetCount = _config.bet_multi_list[1] * _config.basic_score;
                    SetButtonEffect(1);
                    break;
                }
            case "Button3":
                {
                    selectBetCount = _config.bet_multi_list[2] * _config.basic_score;
                    SetButtonEffect(2);
                    break;
                }
        }
    }

    /// <summary>
    /// Lights the effect at index and switches every other one off, so exactly one chip looks
    /// selected when index is in range.
    /// </summary>
    void SetButtonEffect(int index)
    {
        for (int i = 0; i < SelectBtnEffectObjs.Length; i++)
        {
            if (index == i)
            {
                SelectBtnEffectObjs[i].SetActive(true);
            }
            else
            {
                SelectBtnEffectObjs[i].SetActive(false);
            }
        }
    }
    #region 显示上半部分控件

    public void ShowMarketDiscount()
    {
        // The label is only ever shown, never hidden here, so it stays up if the discount later
        // drops to zero.
        if (GameInfo.Instance().MarketDiscountPercent <= 0)
            return;
        string text = string.Format("+{0}%", GameInfo.Instance().MarketDiscountPercent.ToString());
        DiscountLabel.text = text;
        DiscountLabel.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化头像
    /// </summary>
    public void PlayerOwnInfoInit(BJackCrazyPlayerInfo info)
    {
        OneSelfHeadView.SyncPlayerInfo(info);
    }
    #endregion

    #region 游戏信息
    //房间信息
    void GameInfoInit()
    {
        BaseScoreLab.text = LauguageMgr.GetInstance().ShowText("00701_BetMax") + PlayerDataUtil.MoneyToString(_config.max_bet, 4);
        // Only room levels 101 to 103 set the position text. Any other level leaves the label as
        // it was.
        switch (_config.room_level)
        {
            case 101: ScenePositionLab.text = LauguageMgr.GetInstance().ShowText("00620_ScenePosition"); break;
            case 102: ScenePositionLab.text = LauguageMgr.GetInstance().ShowText("00621_ScenePosition"); break;
            case 103: ScenePositionLab.text = LauguageMgr.GetInstance().ShowText("00622_ScenePosition"); break;
        }
    }
    #endregion
    #region 是否显示积分尾巴
    /// <summary>
    /// 重置尾巴显示隐藏
    /// </summary>
    public void ResetEffectObjs()
    {
        for (int i = 0; i < EffectObjs.Length; i++)
        {
            EffectObjs[i].SetActive(false);
        }
    }
    #endregion
    #region 牌点初始化
    /// <summary>
    /// 隐藏当前牌点
    /// </summary>
    public void NowPointGosInit()
    {
        for (int i = 0; i < NowPointGos.Length; i++)
        {
            NowPointGos[i].SetActive(false);
        }
    }
    #endregion
    #region 投注相关
    /// <summary>
    /// 初始化选择按钮的文字
    /// </summary>
    void SelectButtonLabInit()
    {
        for (int i = 0; i < SelectButtonLabs.Length; i++)
        {
            // The label count must not exceed bet_multi_list's length, since the same index reads
            // both.
            SelectButtonLabs[i].text = (_config.bet_multi_list[i] * _config.basic_score).ToString();
            SelectButtonLabs[i].text = PlayerDataUtil.PriceFormats(_config.bet_multi_list[i] * _config.basic_score);
        }
    }

    //投注,和,对子初始化
    public void BetCountInit()
    {
        // Empties the label text and hides the player's own amount boxes, then zeros both bet
        // lists and the player's total for a new round.
        for (int i = 0; i < AllCountLabs.Length; i++)
        {
            AllCountLabs[i].text = string.Empty;
        }
        for (int i = 0; i < MyCountLabs.Length; i++)
        {
            MyCountLabs[i].text = string.Empty;
            MyCountLabs[i].parent.gameObject.SetActive(false);
        }
        ListInit(allCountList);
        ListInit(myCountList);
        myBetCount = 0;
    }

    /// <summary>
    /// 保存投注信息
    /// </summary>
    public void RecordCountCopy()
    {
        // Re-arms the repeat-bet button and copies the current slot amounts by value, so later
        // changes to myCountList don't alter the snapshot.
        isRecorded = false;
        recordCountList.Clear();
        for (int i = 0; i < myCountList.Count; i++)
        {
            recordCountList.Add(myCountList[i]);
        }
    }

    /// <summary>
    /// 设置投注按钮开启关闭
    /// </summary>
    public void SetBetButtons(bool enable)
    {
        for (int i = 0; i < ButtonBoxs.Length; i++)
        {
            ButtonBoxs[i].enabled = enable;
        }
    }

    /// <summary>
    /// Adds money to the matching slot in allCountList, and also in myCountList when isOwn is true.
    /// It then rewrites the labels for every slot above zero. For example, ShowBetCount(2, 1, 500,
    /// true) adds 500 to slot 2 of both lists and 500 to myBetCount.
    /// </summary>
    public void ShowBetCount(int type, int param, long money, bool isOwn = false)
    {
        if (isOwn)
        {
            SetBetCount(type, param, money, myCountList);
            this.myBetCount += money;
        }

        SetBetCount(type, param, money, allCountList);
        for (int i = 0; i < allCountList.Count; i++)
        {
            // Slots at zero keep whatever text they had, which BetCountInit clears at round start.
            if (allCountList[i] > 0)
            {
                SetLabel(AllCountLabs[i], allCountList[i]);
            }
        }
        for (int i = 0; i < myCountList.Count; i++)
        {
            if (myCountList[i] > 0)
            {
                SetLabel(MyCountLabs[i], myCountList[i]);
                if (!MyCountLabs[i].parent.gameObject.activeSelf)
                {
                    MyCountLabs[i].parent.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// A type or param out of range adds nothing. The list needs six entries, which ListInit
    /// provides.
    /// </summary>
    private void SetBetCount(int type, int param, long money, List<long> list)
    {
        if (type == 1)
        {
            if (param == 1)
            {
                list[0] += money;
            }
            else if (param == 2)
            {
                list[1] += money;
            }
        }
        else if (type == 2)
        {
            if (param == 1)
            {
                list[2] += money;
            }
            else if (param == 2)
            {
                list[3] += money;
            }
        }
        else if (type == 3)
        {
            if (param == 1)
            {
                list[4] += money;
            }
            else if (param == 2)
            {
                list[5] += money;
            }
        }
    }

   

    void SetLabel(UILabel label, long money)
    {
        label.text = money.ToString();
    }
    #endregion

    #region 倒计时
    /// <summary>
    /// 倒计时
    /// </summary>
    public void ShowCountDown(string str, int time)
    {
        // Any {0} placeholder in str is replaced with nothing, and the seconds go in a separate
        // label with an "s" suffix.
        CountDownLab.text = string.Format(str, string.Empty);
        CountDownTimeLab.text = time.ToString() + "s";
        CountDownGo.SetActive(true);
    }

    /// <summary>
    /// 隐藏倒数动画
    /// </summary>
    public void HideCountDown()
    {
        CountDownGo.SetActive(false);
    }
    #endregion


    /// <summary>
    /// 宝箱红点显示
    /// </summary>
    public void ShowTreasureRedIcon(bool active)
    {
        TreasureRedIcon.SetActive(active);
    }

    /// <summary>
    /// 重置List数据
    /// </summary>
    public void ListInit(List<long> list)
    {
        // An empty list is filled with six zeros. A list that already has entries keeps its length
        // and has each entry set to zero.
        if (list.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                list.Add(0);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i] = 0;
        }
    }
}
