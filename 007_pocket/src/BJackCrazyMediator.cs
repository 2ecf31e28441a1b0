/*
 * Drives the crazy blackjack table screen: it builds every table view from UI prefabs under "UI
 * Root", wires their buttons and global messages, and redraws heads, cards, bet chips and results
 * from the injected model. Data flows one way: notification handlers elsewhere update Model and
 * then call the public methods here (ResetAllView after a re-request, FlyChipsToDesk per bet
 * notice, SettleGame at round end, GameEndReset for the next round). Seats are addressed by the
 * index from Model.GetPlayerPosIndx, which picks the head view in HeadViews; slot 0 is the local
 * player. Bet areas are addressed by type*2+param, which picks the MainView.ChipsRoot entry.
 * Delayed steps use Invoke and coroutines on this mediator, and OnRemove cancels them.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using pocket.orange.com;

public class BJackCrazyMediator : strange.extensions.mediation.impl.Mediator
{
    /// <summary>
    /// Table state read by every redraw method; it must already hold TableData and GameConfig
    /// before the views are drawn.
    /// </summary>
    [Inject] public BJackCrazyModel Model { get; set; }
    [Inject] public ShowMarketSignal ShowMarketSignal { get; set; }
    [Inject] public TaskSignal QuestSignal { get; set; }
    [Inject] public IFriendModel FriendModel { get; set; }
    [Inject] public ApplyAddFriendsList_Signal applyAddFriendsList_Signal { get; set; }
    [Inject] public UpdateAddFriendList_Signal updateAddFriendList_Signal { get; set; }
    [Inject] public GoldBrokenViewSignal GoldBrokenViewSignal { get; set; }

    /// <summary>
    /// Parent for every view made by CreateView, found by name in CreateUI.
    /// </summary>
    public GameObject _root;

    public BJackCrazyMainView MainView;
    /// <summary>
    /// Slot 0 is the local player's head taken from MainView; slots 1..n are created one per
    /// MainView.PlayerPosition. Seat indexes at or beyond the length are skipped by each caller.
    /// </summary>
    public BJackCrazyHeadView[] HeadViews;
    public BJackResultView ResultView;

    public BJackCrazyPokerManager PokerManager;
    public BJackCrazyChipsManager ChipsManager;

    public BJackCrazyAllPlayerView AllPlayerView;
    public TreasurePanel TreasurePanel;
    public BJackCrazyRankView RankView;
    public BJackCrazyTrendView TrendView;
    public ProfilePanel ProfilePanelOther;
    public ProfilePanelOwn ProfilePanelOwn;
    public BJackCrazyAwardPotDetailView AwardPotDetailView;
    public AddFriendApplyView _friendApplyView;

    public BJackCrazyChatSideBarUI ChatSideBarView;

    public BJackCrazyPotSettle AwardPotSettle;

    public BJackCrazyRuleView RuleView;

    /// <summary>
    /// Holds only envelopes whose receiver is the local player, so DestroyOwnEnvelop and
    /// EnveLopOpera act on those alone.
    /// </summary>
    private List<EnvelopView> envelopList = new List<EnvelopView>();
    /// <summary>
    /// Bet notifications waiting to be animated; UpdatePlayerOprFlyChips drains it at once, and
    /// ClearAllChips and the settle flight also empty it.
    /// </summary>
    private List<BJackCrazyNotifyParaPlayerOpr> _playerOprList = new List<BJackCrazyNotifyParaPlayerOpr>();
    /// <summary>
    /// Chip widget depth starts here and grows by one per chip, so later chips draw above earlier
    /// ones in the same pile.
    /// </summary>
    private const int CHIPS_ALL_BASE_DEPTH = 10;

    /// <summary>
    /// Builds all views first, because the button handlers below dereference MainView and the other
    /// panels that CreateUI assigns.
    /// </summary>
    public override void OnRegister()
    {
        CreateUI();

        // Each of these buttons plays the same open sound and then opens its panel; the rank and
        // trend panels are created lazily on their first click.
        UIEventListener.Get(MainView.OpenMarketBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  ShowMarketSignal.Dispatch(null); };
        UIEventListener.Get(MainView.OpenTreasureBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  TreasurePanel.Open(); };
        UIEventListener.Get(MainView.OpenChatBoxBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  Messenger<int>.Broadcast("Event_501", 1); };
        UIEventListener.Get(MainView.OpenRankBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  OpenRankView(); };
        UIEventListener.Get(MainView.OpenAllUserBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  AllPlayerView.Open(); };
        UIEventListener.Get(MainView.OpenTrendChartBtn).onClick = delegate { GameSound.Instance.Play("OpenPanel1");  OpenTrendView(); };
        // The pot detail view is filled from the model's current pot wins and total at click time,
        // not at register time.
        MainView.AwardPotView.SignalOpenAwardPotDetail.AddListener(() =>
        {
            GameSound.Instance.Play("OpenPanel1");
            AwardPotDetailView.Open(Model.PlayerPotWinInfo, Model.TableData.table_pot_total_money);
           
        });

        // Every subscription here has a matching removal in OnRemove; a new listener needs both,
        // or it keeps firing into a destroyed mediator.
        QuestSignal.AddListener(UpdateMissionCompleteSign);

        Messenger<uint>.AddListener("Event_4030", OnCheckPlayerInfo);

        Messenger<uint, uint>.AddListener("Event_4040", FlyEnvelop);

        Messenger<uint, uint>.AddListener("Event_4041", EnveLopOpera);
    }

    /// <summary>
    /// Undoes OnRegister. StopAllCoroutines and CancelInvoke drop pending card reveals, chip
    /// flights, result banners and pot settles that were scheduled with delays. TreasurePanel is
    /// destroyed on its own because it sits under "GlobalObject/UI Root(2D)", not under _root, so
    /// it does not go away with the table views.
    /// </summary>
    public override void OnRemove()
    {
        QuestSignal.RemoveListener(UpdateMissionCompleteSign);
        Messenger<int>.Broadcast("Event_501", 0);
        Messenger<uint>.RemoveListener("Event_4030", OnCheckPlayerInfo);
        Messenger<uint, uint>.RemoveListener("Event_4040", FlyEnvelop);
        Messenger<uint, uint>.RemoveListener("Event_4041", EnveLopOpera);
        StopAllCoroutines();
        CancelInvoke();
        GameObject.Destroy(TreasurePanel.gameObject);
    }


    /// <summary>
    /// Creation order matters: MainView must exist first, since the poker manager, head slots and
    /// chat bar read its grids, positions and banker view.
    /// </summary>
    private void CreateUI()
    {
        _root = GameObject.Find("UI Root");

        MainView = CreateView<BJackCrazyMainView>("BJackCrazyMainView");
        MainView.Init(Model);
        // Cards are dealt from the banker's send-poker root, so its world position is captured
        // here as the start point of the deal animation.
        PokerManager = new BJackCrazyPokerManager(MainView.NowPointGos, MainView.NowPoints, MainView.PokerGrids);
        PokerManager.PokerBoxPos = MainView.BankerView.SendPokerRoot.transform.position;

        // One more slot than PlayerPosition, because slot 0 reuses the head already inside
        // MainView and gets Register instead of Init.
        HeadViews = new BJackCrazyHeadView[MainView.PlayerPosition.Length + 1];
        HeadViews[0] = MainView.OneSelfHeadView;
        HeadViews[0].Register();
        for (int i = 1; i < HeadViews.Length; i++)
        {
            HeadViews[i] = CreateView<BJackCrazyHeadView>("BJackCrazyHeadView");
            // Each remote head is parented to its seat anchor and zeroed so it sits exactly on
            // that seat.
            HeadViews[i].transform.parent = MainView.PlayerPosition[i - 1];
            HeadViews[i].transform.localPosition = Vector3.zero;
            HeadViews[i].Init();
        }

        ResultView = CreateView<BJackResultView>("BlackJackResultView");

        RuleView = CreateView<BJackCrazyRuleView>("BJackCrazyRuleView");

        ChipsManager = CreateView<BJackCrazyChipsManager>("BJackCrazyChipsManager");
        // The shared chip class gets its flight parent here; chips reparent under it while flying.
        BJackClassicalChip.FlyChipsParent = BJackCrazyChipsManager.FlyChipsParent.transform;

        AllPlayerView = CreateView<BJackCrazyAllPlayerView>("BJackCrazyAllPlayerView");

        _friendApplyView = CreateView<AddFriendApplyView>("FriendApplyList");
        _friendApplyView.Init(FriendModel, applyAddFriendsList_Signal, updateAddFriendList_Signal);

        ProfilePanelOther = CreateView<ProfilePanel>("ProfilePanelOther");
        ProfilePanelOwn = CreateView<ProfilePanelOwn>("ProfilePanelOwn");
        // A zero scale marks a profile panel as closed; OnCheckPlayerInfo opens a panel only while
        // its scale is still zero.
        ProfilePanelOther.transform.localScale = Vector3.zero;
        ProfilePanelOwn.transform.localScale = Vector3.zero;

        AwardPotDetailView = CreateView<BJackCrazyAwardPotDetailView>("BJackCrazyAwardPotDetailView");

        // The chat bar is built as an empty object with the component added by code, unlike the
        // prefab-based views.
        GameObject chatObj = new GameObject();
        chatObj.name = "CrazyChatSideBarUI";
        chatObj.transform.parent = _root.transform;
        ChatSideBarView = chatObj.AddComponent<BJackCrazyChatSideBarUI>();
        ChatSideBarView.Initialize(_root);

        LoadTreasurePanelUI();

        HideHomeUI();
    }
    /// <summary>
    /// Loads a prefab by name, parents it under _root at zero position and unit scale, and returns
    /// its T component. When the asset or its value is missing it returns default(T), which is null
    /// for component types.
    /// </summary>
    private T CreateView<T>(string PrefabName)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset(PrefabName, eAssetType.UIPrefab);

        if (asset == null || asset.Value == null)
        {
            return default(T);
        }

        GameObject tempObj = asset.Instantiate() as GameObject;
        tempObj.transform.parent = _root.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;
        return tempObj.GetComponent<T>();
    }
    /// <summary>
    /// Parented under the separate 2D UI root, not _root, which is why OnRemove destroys it by
    /// hand.
    /// </summary>
    public void LoadTreasurePanelUI()
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("TreasurePanelUI", eAssetType.UIPrefab);

        if (asset != null && asset.Value != null)
        {
            GameObject go = asset.Instantiate() as GameObject;
            go.transform.parent = GameObject.Find("GlobalObject/UI Root(2D)").transform;
            go.transform.localScale = Vector3.one;
            TreasurePanel = go.GetComponent<TreasurePanel>();
        }
    }

    /// <summary>
    /// Closes home-screen panels that may still be open when the table loads. Each panel is looked
    /// up by child name and skipped when absent, so any subset of them may exist.
    /// </summary>
    private void HideHomeUI()
    {
        GameObject _GlobalObject = GameObject.Find("GlobalObject");

        //CloseMarketUI
        Transform m_MarketUITransform = _GlobalObject.transform.FindChild("MarketUI");
        if (m_MarketUITransform != null)
        {
            MarketMediator objContainer = m_MarketUITransform.GetComponent<MarketMediator>();
            objContainer.OnClose();
        }

        //CloseInviteUI
        Transform m_FacebookInviteUITransform = _GlobalObject.transform.FindChild("FacebookInviteUI");
        if (m_FacebookInviteUITransform != null)
        {

            FacebookInviteUI objContainer = m_FacebookInviteUITransform.GetComponent<FacebookInviteUI>();
            objContainer.SetVisible(false);
        }

        //CloseGoldBrokenUI
        Transform m_GoldBrokenUITransform = _GlobalObject.transform.FindChild("GoldBrokenUI");
        if (m_GoldBrokenUITransform != null)
        {
            GoldBrokenUI objContainer = m_GoldBrokenUITransform.GetComponent<GoldBrokenUI>();
            objContainer.OnCloseUI();
        }

        //CloseWelfareUI
        GameObject UiRoot_G_Obj = GameObject.Find("UI Root(2D)");
        Transform m_WheelPanel = UiRoot_G_Obj.transform.FindChild("WheelPanel");
        if (m_WheelPanel != null)
        {
            WheelPanel objContainer = m_WheelPanel.GetComponent<WheelPanel>();
            objContainer.Close();
        }
    }

    /// <summary>
    /// Lazy creation: the first call instantiates the prefab at zero scale and opens it; later
    /// calls reuse the same instance.
    /// </summary>
    private void OpenRankView()
    {
        if (RankView != null)
        {
            RankView.OpenPanel();
        }
        else
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("BJackCrazyRankView", eAssetType.UIPrefab);

            if (asset != null && asset.Value != null)
            {
                GameObject go = asset.Instantiate() as GameObject;
                go.transform.parent = _root.transform;
                go.transform.localScale = Vector3.zero;
                RankView = go.GetComponent<BJackCrazyRankView>();
                RankView.OpenPanel();
            }
        }
    }

    /// <summary>
    /// Same lazy pattern as the rank view, plus a one-time Init with the model before the first
    /// open.
    /// </summary>
    private void OpenTrendView()
    {
        if (TrendView != null)
        {
            TrendView.OpenPanel();
        }
        else
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("BJackCrazyTrendView", eAssetType.UIPrefab);

            if (asset != null && asset.Value != null)
            {
                GameObject go = asset.Instantiate() as GameObject;
                go.transform.parent = _root.transform;
                go.transform.localScale = Vector3.zero;
                TrendView = go.GetComponent<BJackCrazyTrendView>();
                TrendView.Init(Model);
                TrendView.OpenPanel();
            }
        }
    }
    /// <summary>
    /// Invoke finds its target by method name, so renaming the parameterless OpenAwardPotSettle
    /// breaks this delayed call.
    /// </summary>
    public void OpenAwardPotSettle(float delay)
    {
        Invoke("OpenAwardPotSettle", delay);
    }
    /// <summary>
    /// The settle view is created on first use and then reused; it always shows the pot wins of the
    /// latest game-end notice.
    /// </summary>
    private void OpenAwardPotSettle()
    {
        if (null == AwardPotSettle)
        {
            AwardPotSettle = CreateView<BJackCrazyPotSettle>("BJackCrazyPotSettle");
        }

        AwardPotSettle.Open(Model.NotifyGameEndData.pot_win_array);
    }

    /// <summary>
    /// The treasure button shows its red mark when either the reward-task count or the
    /// reward-treasure count is above zero.
    /// </summary>
    public void UpdateMissionCompleteSign(string cmd, object parm)
    {
        MainView.ShowTreasureRedIcon(GameInfo.Instance().HaveRewardTask > 0 || GameInfo.Instance().HaveRewardTreasure > 0);
    }


    /// <summary>
    /// Opens the local player's own profile when the id is the local uin, otherwise the
    /// other-player profile. Nothing happens if the player is not in the model or the panel is
    /// already open (scale not zero). The panel scale jumps to one and its inner root tweens to
    /// full size over 0.3 s.
    /// </summary>
    private void OnCheckPlayerInfo(uint UserID)
    {
        Log.D(ELogTag.BlackJackClassical, "OnCheckPlayerInfo userID:{0}", UserID.ToString());
        BJackCrazyPlayerInfo playerInfo = Model.GetPlayerInfo(UserID);

        if (UserID != GameInfo.Instance().Uin)
        {
            if (playerInfo != null && null != ProfilePanelOther
                && ProfilePanelOther.transform.localScale == Vector3.zero)
            {
                ProfilePanelOther.RefreshCrazy(playerInfo,Model.TableData.tid);
                ProfilePanelOther.transform.localScale = new Vector3(1f, 1f, 1f);
                ProfilePanelOther._root.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
                ProfilePanelOther.InitExpression(Model.TableData.tid);
                ProfilePanelOther.InitMagicCount();
            }
        }
        else
        {
            if (playerInfo != null && null != ProfilePanelOwn
                && ProfilePanelOwn.transform.localScale == Vector3.zero)
            {
                ProfilePanelOwn.RefreshCrazy(playerInfo, Model.TableData.tid);
                ProfilePanelOwn.transform.localScale = new Vector3(1f, 1f, 1f);
                ProfilePanelOwn._root.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            }
        }
    }

    /// <summary>
    /// 重新请求消息后重置界面
    /// </summary>
    public void ResetAllView()
    {
        //玩家状态
        UpdatePlayerInfo();

        //刷新牌
        UpdateCards();

        //桌面上已下的筹码
        ChipsManager.Clear();
        // Chips are cleared first and then rebuilt from the model's bet totals, so a re-request
        // never doubles the piles.
        UpdateDeskChips();

        //刷新完成的任务
        UpdateMissionCompleteSign(string.Empty, null);
        // The pot display is set straight from the table total, without animation.
        MainView.AwardPotView.SetCurPotValue(Model.TableData.table_pot_total_money);
    }

    /// <summary>
    /// 显示牌
    /// </summary>
    public void UpdateCards()
    {
        // A null card array counts as zero areas, so every grid gets cleared below.
        int cnt = Model.TableData.cards_array == null ? 0 : Model.TableData.cards_array.Count;

        for (var i = 0; i < cnt; i++)
        {
            // Each entry redraws the grid named by its card_area.
            PokerManager.RefreshPokers(
                Model.TableData.cards_array[i].card_area,
                Model.TableData.cards_array[i].card_char_array);
        }

        // Grids from the entry count upward are emptied; e.g. with 2 entries and 4 grids, grids 2
        // and 3 are cleared.
        for (var i = cnt; i < MainView.PokerGrids.Length; i++)
        {
            PokerManager.ClearPokers(i);
        }
    }

    /// <summary>
    /// 更新玩家剩余金额
    /// </summary>
    public void UpdatePlayerMoney()
    {
        var plist = Model.TableData.player_list;
        // Heads are updated by seat; a seat index outside HeadViews is skipped.
        foreach (var playerInfo in plist)
        {
            int pos = Model.GetPlayerPosIndx(playerInfo.seat_id);
            if (HeadViews.Length > pos)
            {
                //更新玩家头像中钱
                HeadViews[pos].UpdateHeadMoney(playerInfo.money);
            }
        }
    }

    /// <summary>
    /// 发牌动画
    /// </summary>
    public void SendPokerAnim()
    {
        // Dealing starts at the grid after the model's first-deal index and wraps around the grid
        // count.
        int idx = Model.TableData.first_deal_card_index;

        for (var i = 0; i < MainView.PokerGrids.Length; i++)
        {
            // Each grid gets two face-down cards, 0.2 s apart, and each grid starts 0.6 s after
            // the previous one. Example with 4 grids and first index 2: grid 2 at 0 and 0.2 s,
            // grid 3 at 0.6 and 0.8 s, grid 0 at 1.2 and 1.4 s, grid 1 at 1.8 and 2.0 s.
            float t1 = i * 0.6f;
            float t2 = t1 + 0.2f;
            int ind = (idx + i) % MainView.PokerGrids.Length;
            PokerManager.ClearPokers(ind);
            PokerManager.DispatchPoker(ind, 0, null, t1);
            PokerManager.DispatchPoker(ind, 0, null, t2);
        }
    }

    /// <summary>
    /// 翻开所有牌
    /// </summary>
    /// <param name="cards">0 庄 1 玩家1 2 玩家2 3 玩家3</param>
    public void ShowAllHiddenCard(List<BJackCrazyCardsInfo> cards)
    {
        // Needs at least four entries, because entries 1 to 3 are compared with entry 0 below.
        float delayTime = 0.0f;

        for (int index = 0; index < cards.Count; ++index)
        {
            List<int> _cardList = new List<int>();
            // The card values are copied into a new list for the coroutine, which reads them after
            // a delay.
            _cardList.AddRange(cards[index].card_char_array);

            if (index == 0)
            {
                // Entry 0 turns over 1 s after the others, which turn over at once.
                delayTime = 1.0f;
            }
            else
            {
                delayTime = 0.0f;
            }
            StartCoroutine(DelayShowHiddenCard(cards[index].card_area, _cardList, delayTime));
        }

        // Win and loss effects are chosen right away from the final cards, not after the delayed
        // reveal.
        CompareCard(cards[1].card_char_array, cards[0].card_char_array, cards[1].card_area);
        CompareCard(cards[2].card_char_array, cards[0].card_char_array, cards[2].card_area);
        CompareCard(cards[3].card_char_array, cards[0].card_char_array, cards[3].card_area);
    }

    IEnumerator DelayShowHiddenCard(int card_area, List<int> cardVals, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        PokerManager.ShowHiddenCard(card_area, cardVals);        
    }


    /// <summary>
    /// 更新玩家信息
    /// </summary>
    public void UpdatePlayerInfo()
    {
        //隐藏所有玩家信息
        HideAllPlayerInfo();
        //显示已坐下玩家信息
        for (int i = 0; i < Model.TableData.player_list.Count; i++)
        {
            var pInfo = Model.TableData.player_list[i];
            PlayerEnter(pInfo);
        }
    }

    private void HideAllPlayerInfo()
    {
        //隐藏头像与座位
        for (int i = 0; i < HeadViews.Length; i++)
        {
            HeadViews[i].ShowHead(false);
        }
    }

    /// <summary>
    /// 新玩家进入
    /// </summary>
    public void PlayerEnter(BJackCrazyPlayerInfo info)
    {
        // The head gets its data before it is shown, so it never shows stale info.
        var playerPosIdx = Model.GetPlayerPosIndx(info.seat_id);

        //玩家头像
        if (HeadViews.Length > playerPosIdx)
        {
            HeadViews[playerPosIdx].SyncPlayerInfo(info);
            HeadViews[playerPosIdx].ShowHead(true);
        }
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    public void PlayerLeave(BJackCrazyPlayerInfo info)
    {
        if (null == info)
        {
            return;
        }

        // The local player's head is never hidden by a leave notice.
        if (info.uid == GameInfo.Instance().Uin)
        {
            return;
        }
        int playerPosIdx = Model.GetPlayerPosIndx(info.seat_id);

        if (HeadViews.Length > playerPosIdx)
        {
            HeadViews[playerPosIdx].ShowHead(false);
        }
    }

    /// <summary>
    /// 一局游戏结束，重置界面
    /// </summary>
    public void GameEndReset()
    {
        // Resets effects, bet records and bet counts, then clears every card grid and every chip,
        // ready for the next round.
        MainView.ResetEffectObjs();
        //初始化表记录
        MainView.RecordCountCopy();

        //显示注码不正确情况，初始化赌注
        MainView.BetCountInit();

        //隐藏牌
        for (int i = 0; i < MainView.PokerGrids.Length; i++)
        {
            PokerManager.ClearPokers(i);
        }

        //移除筹码
        ClearAllChips();
    }

    /// <summary>
    /// 游戏结算
    /// </summary>
    public void SettleGame(BJackCrazyNotifyParaGameEnd gameEndData)
    {
        // For each result whose uid is in the model, the head shows its coin change after 6 s. For
        // the local player, a win, loss or draw banner also appears after 1 s.
        var playerList = gameEndData.players_res;

        //显示各玩家输赢
        foreach (var player in playerList)
        {
            BJackCrazyPlayerInfo info = Model.GetPlayerInfo((uint)player.uid);
            if (info == null)
            {
                continue;
            }

            int pos = Model.GetPlayerPosIndx(info.seat_id);

            if (info.uid == GameInfo.Instance().Uin)
            {
                if (player.bet_turn_money > 0)
                {
                    // Invoke resolves these by method name, so ShowWin, ShowFailure and
                    // ShowDogfall must keep their names.
                    Invoke("ShowWin",1f);
                }
                else if (player.bet_turn_money < 0)
                {
                    Invoke("ShowFailure", 1f);
                }
                else
                {
                    Invoke("ShowDogfall", 1f);
                }

                // The share record waits 4 s, or 10 s when the game end carries pot wins, giving
                // the pot settle (opened at 8 s) time to play first.
                float sharedelay = 4f;
                if (Model.NotifyGameEndData.pot_win_array != null
                    && 0 < Model.NotifyGameEndData.pot_win_array.Count)
                {
                    sharedelay = 10f;
                }
                ShareManager.Instance.RecordGameEnd(sharedelay, player.bet_turn_money > 0);
            }
            if (HeadViews.Length > pos)
            {
                HeadViews[pos].ShowCoinChange(player.bet_turn_money, 6.0f);
            }

        }

        // The round's timeline is: hidden cards flip at once (entry 0 after 1 s), chips leave the
        // desk at 4 s, and pot settlement opens at 8 s when present.
        ShowAllHiddenCard(Model.NotifyGameEndData.cards_array);
        
        FlyChipsFromDesk(4.0f);

        if (Model.NotifyGameEndData.pot_win_array != null
            && 0 < Model.NotifyGameEndData.pot_win_array.Count)
        {
            OpenAwardPotSettle(8f);
        }
    }


    void ShowWin()
    {
        ResultView.ShowResult(GameResultType.Victory);        
        GameSound.Instance.Play("21_Win");
    }
    void ShowFailure()
    {
        ResultView.ShowResult(GameResultType.Failure);        
        GameSound.Instance.Play("21_Failure");
    }
    void ShowDogfall()
    {
        ResultView.ShowResult(GameResultType.Dogfall);        
        GameSound.Instance.Play("21_Dogfall");
    }

    /// <summary>
    /// 生成随机筹码位置
    /// </summary>
    private Vector3 GetRandomChipPosition()
    {
        // A random local offset inside a 100 by 80 box, used to spread chips over a bet area.
        return new Vector3(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(-40, 40), 0);
    }

    private Vector3 GetRandomChipPositionHeadView()
    {
        // A tighter 40 by 40 offset, used around heads and the banker's chip root.
        return new Vector3(UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(-20, 20), 0);
    }
    /// <summary>
    /// 根据coin值计算用几个筹码
    /// </summary>
    private int GetCoinToChipsNum(long coin)
    {
        var chipsNum = 1;

        if (coin >= Model.GameConfig.bet_multi_list[2]*Model.GameConfig.basic_score)
        {
            chipsNum =2 + (int)coin / (Model.GameConfig.bet_multi_list[2] * Model.GameConfig.basic_score);
        }
        else if (coin >= Model.GameConfig.bet_multi_list[1] * Model.GameConfig.basic_score)
        {
            chipsNum = 1 + (int)coin / (Model.GameConfig.bet_multi_list[1] * Model.GameConfig.basic_score);
        }

        return Math.Min(chipsNum, 20);
    }


    /// <summary>
    /// A seat with no head view, such as the index 9 used for unknown players, falls back to the
    /// all-users button, so chips still have a start or end point.
    /// </summary>
    public Transform GetPlayerPosition(int playerPos)
    {
        if (HeadViews.Length > playerPos)
        {
            return HeadViews[playerPos].Root.transform;
        }
        return MainView.OpenAllUserBtn.transform;
    }

    public void ClearAllChips()
    {
        // Bet areas 0 to 5 are cleared by fixed index.
        for (int i = 0; i < 6; ++i)
        {
            ChipsManager.DestroyChipUnderObj(MainView.ChipsRoot[i].gameObject);
        }
        _playerOprList.Clear();
    }
    public void UpdateDeskChips()
    {
        for (int i = 0; i < 6; ++i)
        {
            // Areas with no bet record or a zero total keep their existing chips, since the
            // destroy below runs only for areas that have a bet.
            var betInfo = Model.GetTotalBetInArea(i);
            if (betInfo == null)
            {
                continue;
            }
            long areaChip = betInfo.bet_money;
            if (areaChip == 0)
            {
                continue;
            }
            long chipsNum = GetCoinToChipsNum(areaChip);
            ChipsManager.DestroyChipUnderObj(MainView.ChipsRoot[i].gameObject);
            // The pile is rebuilt from scratch at a random spread, with depth rising by chip
            // order.
            List<BJackClassicalChip> chips = ChipsManager.CreateChips(chipsNum, MainView.ChipsRoot[i]);
            for (int k = 0; k < chips.Count; ++k)
            {
                chips[k].transform.localScale = Vector3.one;
                chips[k].transform.localPosition = GetRandomChipPosition();
                chips[k].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + k;
            }
            // Area index i maps back to bet type and param: 0 and 1 go to (1, 1..2), 2 and 3 to
            // (2, 1..2), 4 and 5 to (3, 1..2).
            if (i < 2)
            {
                MainView.ShowBetCount(1, i+1, areaChip);
            }
            else if (i >= 2 && i < 4)
            {
                MainView.ShowBetCount(2, i-1, areaChip);
            }
            else
            {
                MainView.ShowBetCount(3, i-3, areaChip);
            }
        }
    }

    public void FlyChipsToDesk(BJackCrazyNotifyParaPlayerOpr playerOpr)
    {
        _playerOprList.Add(playerOpr);
        UpdatePlayerOprFlyChips();
    }

    /// <summary>
    /// Sums every buffered bet by seat and area, so several notices for the same player and area
    /// become one chip flight. The local player's bets are left out of this.
    /// </summary>
    private void UpdatePlayerOprFlyChips()
    {
        Dictionary<int, long> oprMoneyDic = new Dictionary<int, long>();
        foreach (BJackCrazyNotifyParaPlayerOpr playerOpr in _playerOprList)
        {
            foreach (BJackCrazyPlayerOprInfo info in playerOpr.player_bet_array)
            {
                if (info.uid == GameInfo.Instance().Uin)
                {//自己的注码无需飞行
                    continue;
                }
                // Unknown players use seat 9, so their chips start from the all-users button.
                int playerIndex = 9;//默认一个不存在的位置
                int type = info.opr_type - 1;
                int param = info.opr_param - 1;
                BJackCrazyPlayerInfo player = Model.GetPlayerInfo((uint)info.uid);
                if (player != null)
                {
                    playerIndex = Model.GetPlayerPosIndx(player.seat_id);
                }
                // Packs seat, type and param into one key, with type in 0..2 and param in 0..1.
                // Example: seat 3, type 1, param 0 gives 18+2+0 = 20; decoding gives 20/6 = 3,
                // then 20%6 = 2, then 2/2 = 1 and 2%2 = 0.
                int dictKey = playerIndex * 6 + type * 2 + param;
                if (oprMoneyDic.ContainsKey(dictKey))
                {
                    oprMoneyDic[dictKey] += info.opr_money;
                }
                else
                {
                    oprMoneyDic[dictKey] = info.opr_money;
                }
            }
        }
        // The buffer is emptied before the flights start, so each notice is animated only once.
        _playerOprList.Clear();
        // Only the first flight of a batch plays the chip sound, so many bets landing together
        // make one sound.
        bool flag = true;
        foreach (KeyValuePair<int, long> pair in oprMoneyDic)
        {
            int tempKey = pair.Key;
            int playerIndex = tempKey / 6;
            tempKey = tempKey % 6;
            int betType = tempKey / 2;
            tempKey = tempKey % 2;
            int betParam = tempKey;
            FlyToDesk(playerIndex, betType, betParam, pair.Value, flag);
            if (flag)
            {
                flag = false;
            }
        }
    }

    /// <summary>
    /// Chips are created under the player's head near its center, then fly to a random spot on the
    /// area's root, starting 0.05 s apart and fading in.
    /// </summary>
    public void FlyToDesk(int playerPos, int type, int param, long money, bool sound)
    {
        Transform target = MainView.ChipsRoot[type * 2 + param];
        // Depth continues above the chips already in the area, so new chips draw over the existing
        // pile.
        int currentChipCount = ChipsManager.GetAllChipInObj(target.gameObject, true).Count;

        List<BJackClassicalChip> chips = ChipsManager.CreateChips(GetCoinToChipsNum(money), GetPlayerPosition(playerPos));
        for (int k = 0; k < chips.Count; ++k)
        {
            chips[k].transform.localScale = Vector3.one;
            chips[k].transform.localPosition = GetRandomChipPositionHeadView();
            chips[k].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + k + currentChipCount;
            Vector3 flyTo = GetRandomChipPosition();
            chips[k].FlyTo(flyTo, target, 0.3f, 0.5f, 0.05f * k);
            chips[k].SetAlpha(0f, 1f);
            chips[k].SetPlaySound(k == 0 && sound, "21_Gold4");
        }
    }
    public void FlyChipsFromDesk(float delay)
    {
        StartCoroutine(DelayFlyChipsFromDesk(delay));
    }
    /// <summary>
    /// Re-checks the model and the view after the wait, since the round data or the table may be
    /// gone by then.
    /// </summary>
    private IEnumerator DelayFlyChipsFromDesk(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (Model == null
            || Model.NotifyGameEndData == null
            || null == MainView
            || null == MainView.gameObject)
        {
            yield break;
        }
        List<BJackCrazyBetInfo> allBetList = GetAllAreaBet();
        List<int> allChipsList = GetAllChipInDesk();
        Dictionary<int, long> opMoneyDic = new Dictionary<int, long>();
        List<BJackCrazyPlayerResInfo> players_res = Model.NotifyGameEndData.players_res;

        bool sound = true;
        foreach (BJackCrazyPlayerResInfo playerRes in players_res)
        {
            int playerPos = 9;
            BJackCrazyPlayerInfo player = Model.GetPlayerInfo((uint)playerRes.uid);
            if (player != null)
            {
                playerPos = Model.GetPlayerPosIndx(player.seat_id);
            }
            // Each winner first gets 10 new chips from the banker, 1 s later; only the first
            // winner's flight plays sound.
            if (0 < playerRes.bet_turn_money)
            {
                BankerChipToPlayer(GetPlayerPosition(playerPos), sound, 1f);
                if (sound)
                {
                    sound = false;
                }
            }
            foreach (BJackCrazyBetInfo betInfo in playerRes.bet_array)
            {
                int type = betInfo.bet_type - 1;
                int param = betInfo.bet_param - 1;
                //找到之前玩家下注的对应注，加到字典中
                int indx = type * 2 + param;
                // Areas whose total has a negative multiple are skipped, so their chips stay for
                // the banker sweep below.
                if (0 > allBetList[indx].bet_multiple)
                {
                    continue;
                }
                // Same seat and area key packing as in UpdatePlayerOprFlyChips.
                int dictKey = playerPos * 6 + type * 2 + param;

                if (opMoneyDic.ContainsKey(dictKey))
                {
                    opMoneyDic[dictKey] += betInfo.bet_money;
                }
                else
                {
                    opMoneyDic[dictKey] = betInfo.bet_money;
                }
            }
        }
        _playerOprList.Clear();
        sound = true;
        foreach (KeyValuePair<int, long> pair in opMoneyDic)
        {
            int tempKey = pair.Key;
            int playerPos = tempKey / 6;
            tempKey = tempKey % 6;
            int type = tempKey / 2;
            tempKey = tempKey % 2;
            int param = tempKey;
            int indx = type * 2 + param;
            // The player's share of the chips equals their share of the area's money, rounded up.
            // Example: a 300 bet in an area totalling 1000 that holds 8 chips returns ceil(2.4) =
            // 3 chips.
            int compute = (int)Math.Ceiling(pair.Value * 1.0f / allBetList[indx].bet_money * allChipsList[indx]);
            FlyChipsFromDesk(MainView.ChipsRoot[indx], GetPlayerPosition(playerPos), compute, 0f, sound);
            if (sound)
            {
                sound = false;
            }
        }

        // This runs after the payout flights have been scheduled. Chips already taken for players
        // were moved under FlyChipsParent when their flight was set, so the banker sweep takes only
        // the chips left on the areas.
        FlyAllChipsToBanker(0f);
    }

    /// <summary>
    /// Reorders the table's bet areas so that list index equals type*2+param, matching the
    /// ChipsRoot and chip-count lists.
    /// </summary>
    private List<BJackCrazyBetInfo> GetAllAreaBet()
    {
        List<BJackCrazyBetInfo> temp = new List<BJackCrazyBetInfo>();
        if (Model.TableData != null && Model.TableData.bet_area_array != null)
        {
            BJackCrazyBetInfo[] betAreaList = new BJackCrazyBetInfo[Model.TableData.bet_area_array.Count];
            for (int i = 0; i < Model.TableData.bet_area_array.Count; ++i)
            {
                BJackCrazyBetInfo kBetInfo = Model.TableData.bet_area_array[i];
                // The computed index must fall below the array's count, or the write fails.
                int index = (kBetInfo.bet_type - 1) * 2 + (kBetInfo.bet_param - 1);
                betAreaList[index] = kBetInfo;
            }
            temp.AddRange(betAreaList);
        }
        return temp;
    }
    /// <summary>
    /// Counts chips on each area in ChipsRoot order, taken before any flight starts.
    /// </summary>
    private List<int> GetAllChipInDesk()
    {
        List<int> temp = new List<int>();
        for (int i = 0; i < MainView.ChipsRoot.Length; ++i)
        {
            temp.Add(ChipsManager.GetAllChipInObj(MainView.ChipsRoot[i].gameObject, true).Count);
        }
        return temp;
    }
    private void FlyChipsFromDesk(Transform from, Transform to, int num, float delay, bool sound)
    {
        // Takes at most num chips from the front of the pile; if fewer exist it takes all, and
        // with none it does nothing.
        List<BJackClassicalChip> chips = ChipsManager.GetAllChipInObj(from.gameObject, true);
        if (chips.Count < num)
        {
            num = chips.Count;
        }
        if (num == 0)
        {
            return;
        }
        chips.RemoveRange(num, chips.Count - num);
        // Flight starts are staggered 0.05 s apart. Above 20 chips the step becomes 1/count, so
        // the whole batch starts within about 1 s; for example 40 chips step 0.025 s.
        float baseTime = 20 < chips.Count ? 1.0f / chips.Count : 0.05f;
        for (int j = 0; j < chips.Count; ++j)
        {
            // The random offset goes through the target's TransformVector, so the spread scales
            // with the target's transform.
            Vector3 trueTo = to.position + to.TransformVector(GetRandomChipPositionHeadView());
            chips[j].FlyTo(trueTo, null, 0.2f, 0.3f, delay + baseTime * j);
            chips[j].SetAlpha(1.0f, 1f);
            chips[j].SetPlaySound(j == 0 && sound, "21_Gold3");
        }
    }

    /// <summary>
    /// Sweeps every chip still parented on any area to the banker's chip root, with the same
    /// stagger rule. Only the very first chip across all areas plays sound.
    /// </summary>
    private void FlyAllChipsToBanker(float delay)
    {
        bool flag = true;
        for (int i = 0; i < MainView.ChipsRoot.Length; ++i)
        {
            List<BJackClassicalChip> chips = ChipsManager.GetAllChipInObj(MainView.ChipsRoot[i].gameObject, true);
            if(chips.Count == 0)
            {
                continue;
            }
            float baseTime = 20 < chips.Count ? 1.0f / chips.Count : 0.05f;
            for (int j = 0; j < chips.Count; ++j)
            {
                Vector3 changeBasePos = MainView.BankerView.chipsRootObj.transform.position + MainView.BankerView.chipsRootObj.transform.TransformVector(GetRandomChipPositionHeadView());
                chips[j].FlyTo(changeBasePos, null, 0.2f, 0.3f, delay + baseTime * j);
                chips[j].SetAlpha(1.0f, 1f);
                chips[j].SetPlaySound(flag, "21_Gold3");
                if (flag)
                {
                    flag = false;
                }
            }
        }
    }

    //庄家筹码飞到赢钱的玩家
    private void BankerChipToPlayer(Transform to, bool sound, float delay = 0f)
    {
        // Always 10 chips, whatever the win amount; they fade in at the banker and fly to the
        // player.
        List<BJackClassicalChip> chips = ChipsManager.CreateChips(10, MainView.BankerView.chipsRootObj.transform);
        for (int k = 0; k < chips.Count; ++k)
        {
            chips[k].transform.localScale = Vector3.one;
            chips[k].transform.localPosition = GetRandomChipPositionHeadView();
            chips[k].ChipWidget.depth = CHIPS_ALL_BASE_DEPTH + k;
            Vector3 trueTo = to.position + to.TransformVector(GetRandomChipPositionHeadView());
            chips[k].SetAlpha(0f, 1f);
            chips[k].FlyTo(trueTo, null, 0.3f, 0.5f, delay + 0.05f * k);
            chips[k].SetPlaySound(k == 0 && sound, "21_Gold3");
        }
    }

    //飞红包
    public void FlyEnvelop(uint startUid, uint endUid)
    {
        var startPlayer = Model.GetPlayerInfo(startUid);
        if (startPlayer == null)
            return;

        var endPlayer = Model.GetPlayerInfo(endUid);
        if (endPlayer == null)
            return;

        var startPlayerIdx = Model.GetPlayerPosIndx(startPlayer.seat_id);
        var endPlayerIdx = Model.GetPlayerPosIndx(endPlayer.seat_id);
        if (startPlayerIdx >= HeadViews.Length || endPlayerIdx >= HeadViews.Length)
            return;

        Asset asset = AssetManager.GetInstance().LoadAsset("EnvelopPrefab", eAssetType.UIPrefab);

        if (asset == null || asset.Value == null)
            return;

        GameObject env = asset.Instantiate() as GameObject;
        if (env == null)
            return;

        env.name = "EnvelopPrefab";

        Vector3 startPos = HeadViews[startPlayerIdx].HeadPic.transform.position;
        Vector3 endPos = HeadViews[endPlayerIdx].HeadPic.transform.position;

        env.transform.parent = ChipsManager.transform;

        env.transform.position = startPos;

        env.transform.localScale = Vector3.one;
        EnvelopView envelopView = env.GetComponent<EnvelopView>();
        envelopView.srcUid = startUid;
        envelopView.desUid = endUid;

        // Only envelopes sent to the local player are kept for later removal.
        if (endUid == GameInfo.Instance().Uin)
            envelopList.Add(envelopView);

        envelopView.FlyComplete(_friendApplyView, envelopList, endPos);

        // Runs the same removal rules as a received envelope notice, right after this flight
        // starts.
        EnveLopOpera(startUid, endUid);
    }

    public void EnvelopsClear()
    {
        envelopList.Clear();
        envelopList = null;
    }
    /// <summary>
    /// Destroys the game objects of the tracked envelopes and empties the list.
    /// </summary>
    public void DestroyOwnEnvelop()
    {
        if (envelopList.Count > 0)
        {
            foreach (EnvelopView _envelop in envelopList)
            {
                UnityEngine.Object.Destroy(_envelop.gameObject);
            }
        }
        envelopList.Clear();
    }

    /// <summary>
    /// For each tracked envelope: if the new receiver is that envelope's sender, the envelope is
    /// removed. If the new sender is that envelope's sender, a friendship query runs and the
    /// envelope is removed only when the answer says they are friends, which can arrive later.
    /// </summary>
    private void EnveLopOpera(uint srcUin, uint desUin)
    {
        foreach (EnvelopView item in envelopList)
        {
            if (desUin == item.srcUid)
            {
                item.DestoryEnvelop(envelopList);
            }

            if (srcUin == item.srcUid)
            {
                GameSvrLogic.Instance().GetIsFriends((int)srcUin, (isFriend, cannotDelete) =>
                {
                    if (isFriend)
                        item.DestoryEnvelop(envelopList);
                });
            }
        }
    }

    /// <summary>
    /// Compares only two-card hands; if either hand has more than two cards, no effect is shown.
    /// </summary>
    void CompareCard(List<int> cardList1, List<int> cardList2, int cardVal)
    {
        if (cardList1.Count > 2)
            return;
        if (cardList2.Count > 2)
            return;

        int result = CompareCardPoint(cardList1, cardList2);

        // Areas 1 to 3 each own a pair of effect objects: the first for a win over the second
        // hand, the second for a loss. A tie turns on neither.
        switch (cardVal)
        {
            case 1:
                if (result == 1)
                    MainView.EffectObjs[0].SetActive(true);
                else if (result == -1)
                    MainView.EffectObjs[1].SetActive(true);
                break;
            case 2:
                if (result == 1)
                    MainView.EffectObjs[2].SetActive(true);
                else if (result == -1)
                    MainView.EffectObjs[3].SetActive(true);
                break;
            case 3:
                if (result == 1)
                    MainView.EffectObjs[4].SetActive(true);
                else if (result == -1)
                    MainView.EffectObjs[5].SetActive(true);
                break;

        }
    }

    /// <summary>
    /// Returns 1, 0 or -1 by total points. Equal totals other than 21 tie; equal 21s are split by
    /// BlackJackType, so a higher type wins.
    /// </summary>
    int CompareCardPoint(List<int> cardList1, List<int> cardList2)
    {
        int point1 = BJackClassicalUtil.GetTotalPoint(cardList1);
        int point2 = BJackClassicalUtil.GetTotalPoint(cardList2);

        if (point1 == point2)
        {
            if (point1 != 21)
            {
                return 0;
            }
            else
            {
                if(BlackJackType(cardList1) == BlackJackType(cardList2))
                {
                    return 0;
                }                
                else if(BlackJackType(cardList1) > BlackJackType(cardList2))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        else
        {
            return point1 > point2 ? 1 : -1;
        }
    }

    /// <summary>
    /// Returns 0 when value 11 is absent. Otherwise it looks at the first two cards: 2 if both are
    /// spades, 1 for any other pair of suits.
    /// </summary>
    int BlackJackType(List<int> cardList)
    {
        if (cardList.Contains(11))
        {
            BlackJackCardBase card0 = new BlackJackCardBase(cardList[0]);
            BlackJackCardBase card1 = new BlackJackCardBase(cardList[1]);

            if (card0.CardShape == card1.CardShape)
            {
                if(card0.CardShape == eCardShape.Spade)
                {
                    return 2;
                }else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The broke-gold view opens 3 s after the call, with the table's basic score and the caller's
    /// callback.
    /// </summary>
    public void OpenGoldBroken(Action<bool> callback)
    {
        StartCoroutine(DelayOpenGoldBroken(callback));
    }
    IEnumerator DelayOpenGoldBroken(Action<bool> callback)
    {
        yield return new WaitForSeconds(3f);
        GoldBrokenViewSignal.Dispatch("CMD_SHOW_VIEW",Model.GameConfig.basic_score,callback);
    }
}
