/*
 * Drives one blackjack seat's on-screen state: the head, name and balance, the cards of one hand
 * or two split hands, the point total, the win or loss popup, the turn countdown ring and the chip
 * labels. Table code calls ShowPlayerHead to bind a player, and then DispatchPoker for animated
 * single deals or RefreshPokers to rebuild hands from server card lists. DispatchPoker sets
 * _isDispatchPoker until its coroutine finishes, and the next list-based RefreshPokers skips its
 * comparison while that flag is set. Seat index 2 gets its own layout, scales and the own chips
 * view; every other seat uses the shared ones. Update only runs the countdown ring.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using pocket.orange.com;

public class BJackClassicalHeadView : MonoBehaviour
{
    public GameObject palyerInfoButton; //玩家详情按钮
    public GameObject playerHeadObj;//玩家头像
    public BlackJackTableGoldMgr ChipMgr;//下注显示
    public UITexture playerHeadTex;//头像
    public UILabel playerNameLab;//玩家名字
    public UILabel playerMoneyLab;//玩家金钱
    public GameObject winMoneyObj;//赢取金额
    public GameObject winMoneyLab;//赢取金额label
    public GameObject winMoneyEffect;//赢取特效
    public GameObject CountDownEffect;//指示器
    public UISprite CountDownFrame;//指示器框
    public UISprite CountDownMask;//指示器遮罩
    public GameObject CountDownStar;//指示器星点

    /// <summary>
    /// Countdown length and elapsed seconds. RefreshCoutDownFrame sets them and Update advances the
    /// elapsed time each frame while the ring is shown.
    /// </summary>
    public float _countDownTotalTime;
    public float _countDownCurTime;

    public GameObject mask;//蒙版
    public uint _playerUin;
    public int seatIndex;
    public UILabel SitDownLabel;//坐下文字



    /// <summary>
    /// Latest DealPoker component used for a deal animation; DealOnePoker replaces it on every
    /// card.
    /// </summary>
    private DealPoker _curDealPoker;
    private bool _isDispatchPoker = false;//是否处于发牌状态 发牌时阻挡刷新
    /// <summary>
    /// Callback stored by DispatchPoker and invoked with 1 by DelaySwingPoker once the card has
    /// landed and the points are refreshed.
    /// </summary>
    private System.Action<int> _dispatchEnd;
    private Texture _defaultTex = null;
    
    private int first_need_card_seat;//本局开局后，要第一个到要牌的位置用于显示头像UI信息
    public BJackClassicalPokerView pokerView;
    public BJackClassicalPokerView pokerView2;
    public UIFont AddCoinFont;
    public UIFont SubCoinFont;
    public Transform ChatBubblePosition;
    public Transform EmotionPosition;
    public UIWidget EmotionBaseWidget;
    public GameObject SitDownGo;
    
    public BJackClassicalChipsInfoOwnView ChipsInfoOwnView;
    public BJackClassicalChipsInfoView ChipsInfoView;

    /// <summary>
    /// Split flag from the last DispatchPoker call; GetNextPokerLocalPos reads it to pick the card
    /// step for seat 2.
    /// </summary>
    private bool _isSplited = false;
    void Awake()
    {
        // Keeps the head texture assigned in the scene before any player head replaces it.
        _defaultTex = playerHeadTex.mainTexture;
    }

    //初始化
    public void Init()
    {
        SitDownLabel.text = LauguageMgr.GetInstance().ShowText("00583_BJC_SitDown");
    }

    public void OnRegister()
    {
        //点击头像，显示玩家信息
        EventDelegate.Add(palyerInfoButton.GetComponent<UIButton>().onClick, OnClickPlayerInfo);  
    }

    public void UnRegister()
    {
        //移除点击头像的回调
        EventDelegate.Remove(palyerInfoButton.GetComponent<UIButton>().onClick, OnClickPlayerInfo);  
    }

    //显示头像和名字
    public void ShowPlayerHead(BJackClassicalModel Model,BJackClassicalPlayerInfo playerInfo)
    {
        // Clears cards, chips, highlights and the countdown from any earlier occupant before the
        // new player's data is applied.
        Reset();
        first_need_card_seat = Model.TableData.first_need_card_seat;
        _playerUin = (uint)playerInfo.uid;
        playerHeadObj.SetActive(true);
        SitDownGo.SetActive(false);
        RefreshPlayerInfo(playerInfo);
    }

    /// <summary>
    /// Scores a hand the blackjack way. An ace counts 11, cards of 10 or more count 10, and the
    /// rest count face value. Then one ace at a time drops to 1 while the sum is over 21. For A, A,
    /// 9 the first pass gives 31, one ace drops it to 21 and the loop stops. For A, K, 5, 9 the sum
    /// is 35 and, with one ace, it ends at 25. An empty hand returns 0.
    /// </summary>
    private int GetTotalPoint(BJackClassicalPokerView _pokerView)
    {
        int totalpoint = 0;
        int ace_count = 0;
      
        for (int i = 0; i < _pokerView.pokersList.Count; i++)
        {
            if (_pokerView.pokersList[i].cardData.CardNum == 1)
            {
                ++ace_count;
                totalpoint += 11;
            }
            else if (_pokerView.pokersList[i].cardData.CardNum >= 10)
            {
                totalpoint += 10;
            }
            else
            {
                totalpoint += _pokerView.pokersList[i].cardData.CardNum;
            }
        }
        // Each pass turns one ace from 11 to 1, and it stops as soon as the total is 21 or less.
        for (int i = 0; i < ace_count; ++i)
        {
            if (totalpoint <= 21)
                break;
            totalpoint -= 10;
        }
        
        return totalpoint;
    }

    //发牌
    public void DispatchPoker(BJackClassicalPlayerInfo playerInfo,BlackJackCardBase poker, BJackClassicalPokerView _pokerView, System.Action<int> dispatchEnd = null)
    {
        // Saved before LoadPoker, because GetNextPokerLocalPos reads _isSplited to place the new
        // card.
        _isSplited = playerInfo.is_splited;
        BlackJackPokersView pokerView = LoadPoker(poker, _pokerView);
        
        Log.D(ELogTag.BlackJack,"正常发牌 uid: {0}  牌值：{1}  Index:{2} Type:{3}", _playerUin, poker.CardNum, poker.CardIndex,poker.CardShape);
        // LoadPoker returns null when the prefab asset fails to load; no animation, flag or
        // callback is set in that case.
        if (pokerView == null)
        {
            Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView DispatchPoker pokerView == null");
            return;
        }
        // 发牌动画
        GameSound.Instance.Play("21_Deal");

        // Blocks the list-based RefreshPokers from comparing cards until DelaySwingPoker clears
        // it.
        _isDispatchPoker = true;
        pokerView.gameObject.SetActive(true);
        // Seat 2 deals toward the larger own-card scale; other seats start at the mini scale and
        // animate to the other-seat scale.
        if (seatIndex == 2)
        {
            pokerView.gameObject.transform.localScale = BJackDefine.GamePokerOwn1Scale;
            DealOnePoker(pokerView, BJackDefine.GamePokerOwn1Scale);
        }
        else
        {
            pokerView.gameObject.transform.localScale = BJackDefine.MiniPokerScaleVec;
            DealOnePoker(pokerView, BJackDefine.GamePokerOtherScale);
        }
        


        // Only the newest callback is kept, so a second dispatch before the first coroutine ends
        // replaces the pending callback.
        _dispatchEnd = dispatchEnd;
        SortDepth(_pokerView);
        StartCoroutine(DelaySwingPoker(pokerView, playerInfo, _pokerView));
    }

    /// <summary>
    /// Runs after a dealt card starts moving. It waits 0.1 s, flips the card face up unless its
    /// index is 0 (index 0 stays on its back), waits another 0.2 s, then updates the point label,
    /// re-lays the grid, clears the dispatch flag and fires the stored callback.
    /// </summary>
    private IEnumerator DelaySwingPoker(BlackJackPokersView pokerView, BJackClassicalPlayerInfo playerInfo, BJackClassicalPokerView _pokerView)
    {
        yield return new WaitForSeconds(0.1f);

        // Catches a card object destroyed during the wait, for example by RefreshPokers or
        // ResetPokers.
        if (pokerView == null)
        {
            yield break;
        }
        if (pokerView.cardData.CardIndex != 0)
        {
            pokerView.SwingPoke(POKER_STATE.POKER_FRONT, true, 0.3f);
        }

        yield return new WaitForSeconds(0.2f);
        RefreshNowPoint(_pokerView, playerInfo);
        _pokerView._pokerGrid.Reposition();
        _isDispatchPoker = false;
        if (_dispatchEnd != null)
        {
            _dispatchEnd(1);
        }
    }

    /// <summary>
    /// Hands the card's transform to the DealPoker on its pokerRoot, with a 0.4 s duration and the
    /// target scale.
    /// </summary>
    public void DealOnePoker(BlackJackPokersView pokersView, Vector3 scale)
    {
        _curDealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
        _curDealPoker.DealOnePoker(pokersView.transform, true,scale, 0.4f);
    }

    /// <summary>
    /// Places the next card by the count of cards already held times a step. Seats whose hand
    /// playerIndex is 1 or 2 use the reversed step. Seat 2 uses its own step when split, or 0 when
    /// not split, which stacks all of its cards at the origin before the grid repositions them.
    /// With 3 cards held and step s, the new card goes to x = 3 * s.
    /// </summary>
    private Vector3 GetNextPokerLocalPos(BJackClassicalPokerView _pokerView)
    {
        int offect = BJackDefine.BJackClassicalPokersStep;
        if (_pokerView.playerIndex == 1 || _pokerView.playerIndex == 2)
        {
            offect = BJackDefine.BJackClassicalPokersStepRevert;
        }

        if (seatIndex == 2)
        {
            if (_isSplited)
            {
                offect = BJackDefine.BJackClassicalPokersMyStep;
            }
            else
            {
                offect = 0;
            }
        }

        return new Vector3(_pokerView.pokersList.Count * offect, 0, 0);
    }

    /// <summary>
    /// Instantiates one card under the hand's pokersObj at the next slot and adds it to pokersList.
    /// It is left inactive so callers can animate or flip it first. Returns null if the prefab
    /// cannot be loaded.
    /// </summary>
    public BlackJackPokersView LoadPoker(BlackJackCardBase poker, BJackClassicalPokerView _pokerView)
    {
        Asset bundle = AssetManager.GetInstance().LoadAsset("BlackJackGamePokers", eAssetType.UIPrefab);
        if (bundle == null || bundle.Value == null)
        {
            return null;
        }
        GameObject pokerObj = bundle.Instantiate() as GameObject;
        pokerObj.transform.parent = _pokerView.pokersObj.transform;

        pokerObj.transform.localPosition = GetNextPokerLocalPos(_pokerView);
        if (seatIndex == 2)
        {
            pokerObj.transform.localScale = BJackDefine.GamePokerOwn1Scale;
        }
        else
        {
            pokerObj.transform.localScale = BJackDefine.GamePokerOtherScale;
        }
        

        // Hidden until DispatchPoker or RefreshPokers has set its scale or face and activates it.
        pokerObj.SetActive(false);
        BlackJackPokersView pokerView = pokerObj.GetComponent<BlackJackPokersView>();
        pokerView.cardData = poker;

        _pokerView.pokersList.Add(pokerView);

        // From the sixth card on, the current cell width is scaled by 4/count to squeeze the row.
        // The width is the one already stored, so each extra card shrinks it again.
        if (_pokerView.pokersList.Count > 5)
        {
            _pokerView.pokersObj.GetComponent<UIGrid>().cellWidth = _pokerView.pokersObj.GetComponent<UIGrid>().cellWidth*4/_pokerView.pokersList.Count;
        }


        pokerView.RefreshCard();

        return pokerView;
    }

    /// <summary>
    /// Gives each card a render depth by position. For hands with playerIndex 1 or 2 the depth runs
    /// 40, 36, 32 and so on, so later cards draw beneath earlier ones. For other hands it runs 6,
    /// 10, 14 and so on, so later cards draw on top.
    /// </summary>
    private void SortDepth(BJackClassicalPokerView _pokerView)
    {
        if (_pokerView.playerIndex == 1 || _pokerView.playerIndex == 2)
        {
            int curDepth = 40;
            for (int i = 0; i < _pokerView.pokersList.Count; i++)
            {
                _pokerView.pokersList[i].SetDepth(curDepth, true);
                curDepth -= 4;
            }
        }
        else
        {
            int curDepth = 6;
            for (int i = 0; i < _pokerView.pokersList.Count; i++)
            {
                _pokerView.pokersList[i].SetDepth(curDepth, false);
                curDepth += 4;
            }
        }
    }

    /// <summary>
    /// Rebuilds the hand(s) from the player's server card arrays. A split hand uses
    /// card_char_array_s1 for the first view and s2 for the second. An unsplit hand uses only
    /// card_char_array, and pokerView2 keeps whatever it held. Both point labels are refreshed
    /// either way.
    /// </summary>
    public void RefreshPokers(BJackClassicalPlayerInfo playerInfo)
    {
        if (playerInfo.is_splited)
        {
            // Seat 2's split layout is a left-pivoted grid with the split step. Past 5 cards the
            // width becomes 168 divided by the count using integer division, so 6 cards give 28
            // and 7 give 24.
            if (seatIndex == 2)
            {
                pokerView.transform.localPosition = BJackDefine.GamePokerOwnPos2;
                pokerView._pokerGrid.transform.localPosition = BJackDefine.GamePokerGridOwnPos;
                pokerView._pokerGrid.GetComponent<UIGrid>().pivot = UIWidget.Pivot.TopLeft;
                pokerView._pokerGrid.GetComponent<UIGrid>().cellWidth = BJackDefine.BJackClassicalPokersMyStep;
                if (pokerView.pokersList.Count > 5)
                {
                    pokerView._pokerGrid.GetComponent<UIGrid>().cellWidth = 168/pokerView.pokersList.Count;
                }
            }
            RefreshPokers(playerInfo.card_char_array_s1, pokerView);
            RefreshPokers(playerInfo.card_char_array_s2, pokerView2);

        }
        else
        {
            RefreshPokers(playerInfo.card_char_array, pokerView);
        }
        RefreshNowPoint(pokerView,playerInfo);
        RefreshNowPoint(pokerView2,playerInfo);
    }
    /// <summary>
    /// Rebuilds a single hand only when it differs from card_char_array. It differs when the count
    /// is not the same, or when any CardIndex is not equal to tranformCardIndex of the matching
    /// entry. While a deal is in progress the comparison is skipped, so nothing is rebuilt, and the
    /// flag is cleared. The rebuild destroys all cards, then loads each code again without
    /// animation: index 0 shows its back and the others show their faces.
    /// </summary>
    public void RefreshPokers(List<int> card_char_array, BJackClassicalPokerView _pokerView)
    {
        bool needRefresh = false;
        if (!_isDispatchPoker)
        {
            if (card_char_array.Count != _pokerView.pokersList.Count)
            {
                needRefresh = true;
            }
            else
            {
                for (int i = 0; i < _pokerView.pokersList.Count; i++)
                {
                    if (_pokerView.pokersList[i].cardData.CardIndex != BlackJackCardBase.tranformCardIndex(card_char_array[i]))
                    {
                        needRefresh = true;
                        break;
                    }
                }
            }
        }
        // Cleared whether or not a refresh happened, so a call made during a deal ends the
        // blocking early.
        _isDispatchPoker = false;
        if (!needRefresh)
        {
            return;
        }

        for (int i = 0; i < _pokerView.pokersList.Count; i++)
        {
            if (_pokerView.pokersList[i] != null)
            {
                Destroy(_pokerView.pokersList[i].gameObject);
            }
        }

        _pokerView.pokersList.Clear();

        for (int i = 0; i < card_char_array.Count; i++)
        {
            BlackJackCardBase card = new BlackJackCardBase(card_char_array[i]);
            BlackJackPokersView pokerView = LoadPoker(card, _pokerView);
            // A failed prefab load stops the rebuild, and the hand keeps only the cards loaded so
            // far.
            if (pokerView == null)
            {
                Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView RefreshPoker pokerView==null!!");
                return;
            }
            if (card.CardIndex != 0)
            {
                pokerView.SwingPoke(POKER_STATE.POKER_FRONT, false, 0.3f);
            }
            else
            {
                pokerView.SwingPoke(POKER_STATE.POKER_BACK, false, 0.3f);
            }

            pokerView.gameObject.SetActive(true);
        }
        SortDepth(_pokerView);
        // The grid layout pass is requested only for two or more cards.
        if (card_char_array.Count > 1)
        {
            _pokerView._pokerGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Amount for the popup. It is written by ShowCoinChange and read only after the delay, so a
    /// second call inside the delay makes both popups show the later amount.
    /// </summary>
    int tempNum = 0;

    /// <summary>
    /// Schedules the win or loss popup after time seconds. effectEnable turns on the win effect for
    /// positive amounts only.
    /// </summary>
    public void ShowCoinChange(int num, float time = 0f, bool effectEnable = false)
    {
        tempNum = num;
        StartCoroutine(StartShowCoinChange(time, effectEnable));
    }

    /// <summary>
    /// Chooses the sign, font and effect from tempNum. A positive amount gets a "+" and the add
    /// font, and may play the effect. A negative amount gets a "-" and the sub font. Zero hides the
    /// popup and ends. The magnitude is formatted without its sign and the popup hides itself 2 s
    /// later. For -1500 the label is "-" followed by the formatted 1500.
    /// </summary>
    IEnumerator StartShowCoinChange(float delay, bool effectEnable)
    {
        yield return new WaitForSeconds(delay);
        Log.I(ELogTag.BlackJack, "StartShowCoinChange tempNum = {0},uin = {1}",tempNum, _playerUin);
        winMoneyEffect.SetActive(false);
        winMoneyObj.SetActive(true);
        UILabel lalbe = winMoneyLab.GetComponent<UILabel>();
        string str = string.Empty;
        if (tempNum > 0)
        {
            str = "+";
            lalbe.bitmapFont = AddCoinFont;
            winMoneyEffect.SetActive(effectEnable);
            winMoneyLab.GetComponent<Animator>().Play("WinMoneyLab");
        }
        else if (tempNum < 0)
        {
            str = "-";
            lalbe.bitmapFont = SubCoinFont;
            winMoneyEffect.SetActive(false);
            winMoneyLab.GetComponent<Animator>().Play("WinMoneyLab");
        }
        else
        {
            winMoneyObj.SetActive(false);
            yield break;
        }
        if (tempNum < 0)
        {
            str += PlayerDataUtil.PlayerMoneyToString(-tempNum);
        }
        else
        {
            str += PlayerDataUtil.PlayerMoneyToString(tempNum);
        }
        
        lalbe.text = str;

        float time = 2;
        Invoke("HideCoinChange", time);
    }

    public void HideCoinChange()
    {
        winMoneyObj.SetActive(false);
    }

    /// <summary>
    /// Destroys every card object of a hand and empties its list; null entries are skipped.
    /// </summary>
    public void ResetPokers(BJackClassicalPokerView _pokerView)
    {
        for (int i = 0; i < _pokerView.pokersList.Count; i++)
        {
            if (_pokerView.pokersList[i] != null)
            {
                Destroy(_pokerView.pokersList[i].gameObject);
            }
        }

        _pokerView.pokersList.Clear();
    }

    //重置
    public void Reset()
    {
        ChipMgr.ClearChips();
        playerHeadObj.SetActive(true);
        CountDownEffect.SetActive(false);

        RestPokerViewActive(pokerView);
        RestPokerViewActive(pokerView2);

        ResetPlayerHeadStatus(pokerView);
        ResetPlayerHeadStatus(pokerView2);
        
        RestChipsInfoView();

        ResetPokers(pokerView);
        ResetPokers(pokerView2);

        ResetPokerGridPos();

        ResetReqCardCountDown();
    }

    //重置牌的显示
    private void RestPokerViewActive(BJackClassicalPokerView _pokerView)
    {
        Log.D(ELogTag.BlackJackClassical, "RestPokerViewActive  playerHeadIndex:{0}", _pokerView.playerIndex);
        _pokerView.pokersOpenBombSp.SetActive(false);
        _pokerView.pokerNowPointObj.SetActive(false);

        // FullPointEffect may be unassigned on some hand views, so it is checked before use.
        if (_pokerView.FullPointEffect)
        {
            _pokerView.FullPointEffect.SetActive(false);
        }

        _pokerView.PokerHighLight.SetActive(false);
        _pokerView.PokerMask.SetActive(false);
    }

    /// <summary>
    /// Marks the active split hand: the one being played is highlighted and the other masked. When
    /// the seat is not operating or not split, both hands are cleared. cur_opr_split equal to 1
    /// selects the first hand; any other value selects the second.
    /// </summary>
    public void UpdatePokerViewHighLight(BJackClassicalPlayerInfo playerInfo, bool isOpring)
    {

        if (playerInfo==null||pokerView==null||pokerView2==null)
        {
            return;
        }

        if ((!isOpring)||(!playerInfo.is_splited)) 
        {
            pokerView.PokerHighLight.SetActive(false);
            pokerView.SetPokerMaskEnable(false);

            pokerView2.PokerHighLight.SetActive(false);
            pokerView2.SetPokerMaskEnable(false);
            return;
        }

        if (playerInfo.cur_opr_split==1)
        {
            pokerView.PokerHighLight.SetActive(true);
            pokerView.SetPokerMaskEnable(false);

            pokerView2.PokerHighLight.SetActive(false);
            pokerView2.SetPokerMaskEnable(true);
        }
        else
        {
            pokerView.PokerHighLight.SetActive(false);
            pokerView.SetPokerMaskEnable(true);

            pokerView2.PokerHighLight.SetActive(true);
            pokerView2.SetPokerMaskEnable(false);
        }

    }

    /// <summary>
    /// Re-binds both hand views by name from this object's siblings; Find returns null if a name is
    /// absent, and GetComponent would then throw.
    /// </summary>
    public void RestPokerView()
    {
        pokerView = this.transform.parent.Find("BJackClassicalPokerView").GetComponent<BJackClassicalPokerView>();
        pokerView2 = this.transform.parent.Find("BJackClassicalPokerView2").GetComponent<BJackClassicalPokerView>();
    }



    //刷新蒙版
    public void RefreshMask(BJackClassicalPlayerInfo playerInfo)
    {
        if (playerInfo != null)
        {
            mask.SetActive(playerInfo.status == BJackClassicalPlayerState.BJ_PLAYER_NOT_IN_GAME);
        }
    }

    //计算出牌堆的中心位置
    private bool CalcPokerCenterPos(BJackClassicalPokerView _pokerView, ref Vector3 pos)
    {
        if (_pokerView._pokerGrid == null || _pokerView.pokersList == null)
        {
            return false;
        }

        Vector3 localCenter = Vector3.zero;
        float offect = _pokerView.pokersList.Count * _pokerView._pokerGrid.cellWidth / 2 - _pokerView._pokerGrid.cellWidth/2;
        localCenter.x = offect;

        pos = _pokerView._pokerGrid.transform.TransformPoint(localCenter);

        return true;
    }

    //刷新当前的点数
    public void RefreshNowPoint(BJackClassicalPokerView _pokerView, BJackClassicalPlayerInfo info)
    {
        Log.D(ELogTag.BlackJackClassical,"刷新点数  _pokerView:{0}", _pokerView.ToString());
        int total = GetTotalPoint(_pokerView);
        Log.D(ELogTag.BlackJackClassical,"点数： Point:{0}", total.ToString());

        if (total > BJackDefine.FullPoint)
        {
            Log.D(ELogTag.BlackJackClassical,"point > BJackDefine.FullPoint");
            ShowBombPointSign(true, _pokerView);
            _pokerView.pokerNowPointObj.SetActive(false);
        }
        //点数为0，隐藏显示
        else if (total <= 0)
        {
            _pokerView.pokerNowPointObj.SetActive(false);
        }
        else
        {
            _pokerView.pokerNowPointObj.SetActive(true);
            _pokerView.pokerNowPointLab.text = total.ToString();
            _pokerView.pokerNowPointObj.GetComponent<UIGrid>().repositionNow = true;
            if (BJackClassicalUtil.GetBlackJack(info))
            {
                GameSound.Instance.Play("21Point",1,false,SoundType.Type_Sound,true);
            }
        }
    }
    //刷新结算数据
    public void RefreshResult(BJackClassicalPlayerInfo playerInfo, BJackClassicalPokerView _pokerView)
    {
        // Only players not in the game have their bust sign, result points and popup hidden; other
        // statuses leave them as they are.
        if (playerInfo.status == BJackClassicalPlayerState.BJ_PLAYER_NOT_IN_GAME)
        {
            _pokerView.pokersOpenBombSp.SetActive(false);
            _pokerView.pokersResultPointObj.SetActive(false);
            winMoneyObj.SetActive(false);
        }
    }

    public void SyncPlayerInfo(BJackClassicalPlayerInfo playerInfo)
    {
        _playerUin = (uint)playerInfo.uid;
    }

    /// <summary>
    /// Vacates the seat: the uin becomes 0 and head and sit-down are hidden. StopAllCoroutines
    /// cancels pending deal and popup coroutines, so a deal cut short this way keeps
    /// _isDispatchPoker set until the next list refresh. Cards and chips are then cleared.
    /// </summary>
    public void ClosePlayerHead()
    {
        _playerUin = 0;
        playerHeadObj.SetActive(false);
        SitDownGo.gameObject.SetActive(false);
        StopAllCoroutines();

        if (pokerView != null)
        {
            CloseHead(pokerView);
        }

        if (pokerView2 != null)
        {
            CloseHead(pokerView2);
        }

        CloseChipsInfo();
    }

    /// <summary>
    /// Destroys this hand's cards, empties the list, then lets the view close itself.
    /// </summary>
    public void CloseHead(BJackClassicalPokerView _pokerView)
    {
        for (int i = 0; i < _pokerView.pokersList.Count; i++)
        {
            Destroy(_pokerView.pokersList[i].gameObject);
        }
        _pokerView.pokersList.Clear();
        _pokerView.Close();
    }
    //刷新蒙版
    public void RefreshHeadMask(BJackClassicalPlayerInfo playerInfo)
    {
        mask.SetActive(playerInfo.status == BJackClassicalPlayerState.BJ_PLAYER_NOT_IN_GAME);
    }
    //刷新头像和名字
    public void RefreshHeadAndName(bool force = false)
    {
        Log.D(ELogTag.BlackJack,"初始化名字和头像");
        if (GameInfo.Instance().palyerID2Info != null && GameInfo.Instance().palyerID2Info.ContainsKey(_playerUin))
        {
            PlayerInfo getPlayer = GameInfo.Instance().palyerID2Info[_playerUin];
            {
                if (getPlayer != null)
                {
                    OnRefreshPlayerInfo(getPlayer);
                }
            }
        }
    }
    //刷新玩家信息
    public void RefreshPlayerInfo(BJackClassicalPlayerInfo playerInfo)
    {
        if (playerInfo == null)
            return;

        //头像url
        List<uint> uinList = new List<uint>();
        uinList.Add(_playerUin);
        
        RefreshHeadAndName();

        RefreshPlayerMoney(playerInfo.money);
    }

    //刷新玩家信息
    private void OnRefreshPlayerInfo(PlayerInfo getPlayer)
    {
        if (getPlayer != null)
        {
            //名字
            string str = PlayerDataUtil.GetPlayerName(getPlayer.NickName);
            string headUrl = PlayerDataUtil.GetHeadUrl(getPlayer.micon);
            //头像
            if (string.IsNullOrEmpty(str) || str == "-")
            {
                playerNameLab.text = "-";
            }
            else
            {
                playerNameLab.text = str;
            }

            playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, playerHeadTex, (succ) =>
            {
                if (!succ)
                {
                    playerHeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                }
            });
        }
    }

    public void ShowBombPointSign(bool bBomb, BJackClassicalPokerView _pokerView)
    {
        _pokerView.pokersOpenBombSp.SetActive(bBomb);
        if (bBomb)
        {
            GameSound.Instance.Play("Luck25BombPoint");
        }
    }

    public void SetFirstBetShow(bool bShow)
    {
    }
    public void RefreshFirstBetSign(BJackClassicalPlayerInfo info)
    {
        // Compares the first seat to take a card this round, captured in ShowPlayerHead, with this
        // player's seat.
        SetFirstBetShow(first_need_card_seat == info.seat_id);
    }
    //刷新玩家余额
    public void RefreshPlayerMoney(long money)
    {
        // The balance is formatted by PlayerDataUtil.MoneyToString with 4 as its second argument;
        // RefreshMoney does the same.
        string str = PlayerDataUtil.MoneyToString(money,4);

        playerMoneyLab.text = str;
    }
    //重置要牌倒计时
    public void ResetReqCardCountDown()
    {
        CountDownEffect.SetActive(false);
    }
    //玩家退出
    public void PlayerOut()
    {
        ResetReqCardCountDown();
    }
    //重置玩家状态
    public void ResetPlayerHeadStatus(BJackClassicalPokerView _pokerView)
    {
        _pokerView.pokersResultPointObj.SetActive(false);
        ShowBombPointSign(false, _pokerView);
    }

    public Transform GetHeadTrans()
    {
        return playerHeadTex.transform;
    }

    internal void RefreshMoney(long money)
    {
        string str = PlayerDataUtil.MoneyToString(money,4);

        playerMoneyLab.text = str;
    }

    /// <summary>
    /// Starts or restarts the turn ring. A total of 0 or less leaves it hidden. Otherwise the fill
    /// starts at cur/total and the ring is shown so Update animates it. With 3 s gone of 15 s the
    /// fill starts at 0.2.
    /// </summary>
    public void RefreshCoutDownFrame(float totalTime = 0f, float curTime = 0f)
    {
        CountDownEffect.SetActive(false);
        _countDownTotalTime = totalTime;
        _countDownCurTime = curTime;

        if (_countDownTotalTime <= 0)
        {
            return;
        }
        float value = _countDownCurTime / _countDownTotalTime;
        CountDownMask.fillAmount = CountDownFrame.fillAmount = value;
        
        CountDownEffect.SetActive(true);
    }

    void Update()
    {
        // The ring's active state doubles as the timer-running flag.
        if (CountDownEffect.activeSelf)
        {
            _countDownCurTime += Time.deltaTime;
            Vector3 tempV = Vector3.zero;

            // Places the star on the ring vertex nearest the fill edge. The edge angle is the
            // clamped fill (plus 0.03 while the fill is below 0.95) times 2π, and its direction is
            // (sin, cos), so 0 points up and the angle grows clockwise. For fill 0.25 the angle is
            // 0.28 * 2π ≈ 1.76 rad and the direction is about (0.98, -0.19). Each vertex is
            // normalized and the one closest to that direction wins.
            if (CountDownFrame.geometry.verts.size >= 1)
            {
                float fillAmount = CountDownFrame.fillAmount < 0.95f ? 0.03f : 0;
                double ojb = Mathf.Clamp01(CountDownFrame.fillAmount) + fillAmount;
                ojb *= Mathf.PI * 2;
                Vector3 dir = new Vector3((float)System.Math.Sin(ojb), (float)System.Math.Cos(ojb), 0f);
                dir = dir.normalized;

                tempV = CountDownFrame.geometry.verts[0];
                for (int i = 1; i < CountDownFrame.geometry.verts.size; i++)
                {
                    if (Vector3.Distance(CountDownFrame.geometry.verts[i].normalized, dir) < Vector3.Distance(tempV.normalized, dir))
                    {
                        tempV = CountDownFrame.geometry.verts[i];
                    }
                }

                CountDownStar.SetActive(true);
                // Vertices are local to the frame, so the frame's local position is added to put
                // the star in the same space.
                CountDownStar.transform.localPosition = tempV + CountDownFrame.transform.localPosition;
            }
            else
            {
                CountDownStar.SetActive(false);
            }

            // Same ratio as in RefreshCoutDownFrame, using the advanced elapsed time. The ring
            // fades from green to red as it fills, and the mask keeps that color at alpha 0.7.
            float value = _countDownCurTime / _countDownTotalTime;
            CountDownMask.fillAmount = CountDownFrame.fillAmount = value;

            Color tempColor = Color.Lerp(Color.green, Color.red, CountDownFrame.fillAmount);
            CountDownMask.color = CountDownFrame.color = tempColor;
            tempColor = CountDownMask.color;
            tempColor.a = 0.7f;
            CountDownMask.color = tempColor;

            // When time runs out, elapsed is reset and the ring hidden, which also stops further
            // Update work.
            if (_countDownCurTime > _countDownTotalTime)
            {
                _countDownCurTime = 0;
                CountDownEffect.SetActive(false);
            }
        }
    }

    //点击头像后，显示玩家信息
    private void OnClickPlayerInfo()
    {
        // Broadcasts this seat's uin on the "Event_4030" channel; a uin of 0 is sent as is.
        Log.D(ELogTag.BlackJackClassical, "_playerUin: " + _playerUin);
        GameSound.Instance.Play("21_Game_PlayerInfo_Open");
        Messenger<uint>.Broadcast("Event_4030", _playerUin);
    }

    public void SetHeadActive(bool isActive)
    {
        playerHeadTex.parent.gameObject.SetActive(isActive);
        playerNameLab.gameObject.SetActive(isActive);
        playerMoneyLab.gameObject.SetActive(isActive);
    }

    public void SetSitDownActive(bool isActive)
    {
        SitDownGo.SetActive(isActive);
    }

    public void ClearHeadData()
    {
        playerNameLab.text = string.Empty;
        playerMoneyLab.text = string.Empty;
    }

    public void ChangeSeat()
    {
    }

    public void ShrinkSeat()
    {
    }

    public void RevertSeat()
    {
    }

    /// <summary>
    /// Splits a two-card start. The second card moves from the first hand's list to the second's,
    /// is reparented and slides over 0.5 s to the second hand's x. For seat 2 the first hand also
    /// switches to the split layout and its first card slides to that grid's x. Both totals are
    /// recomputed, and seat 2 also splits its chip display. Fewer than 2 cards or a null second
    /// card does nothing.
    /// </summary>
    public void SplitCards(BJackClassicalPlayerInfo info)
    {
        Log.D(ELogTag.BlackJackClassical, "分牌动画 splitCards() 1");
        if (pokerView.pokersList.Count < 2||pokerView.pokersList[1]==null)
        {
            return;
        }
        Log.D(ELogTag.BlackJackClassical, "分牌动画 splitCards() 2");
        BlackJackPokersView targetCard = pokerView.pokersList[1];
        pokerView2.pokersList.Add(targetCard);

        // The card is added to the second list before it is removed from the first, so it is held
        // in a list at every moment.
        pokerView.pokersList.Remove(targetCard);

        targetCard.transform.parent = pokerView2.pokersObj.transform;

        
        MoveCard(targetCard.transform, pokerView2.pokersObj.transform.position.x);

        if (seatIndex == 2)
        {
            // After the removal the first hand's only remaining card is at index 0.
            targetCard = pokerView.pokersList[0];
            pokerView.transform.localPosition = BJackDefine.GamePokerOwnPos2;
            pokerView._pokerGrid.transform.localPosition = BJackDefine.GamePokerGridOwnPos;
            pokerView._pokerGrid.GetComponent<UIGrid>().pivot = UIWidget.Pivot.TopLeft;
            pokerView._pokerGrid.GetComponent<UIGrid>().cellWidth = BJackDefine.BJackClassicalPokersMyStep;
            if (pokerView.pokersList.Count > 5)
            {
                pokerView._pokerGrid.GetComponent<UIGrid>().cellWidth = 168/pokerView.pokersList.Count;
            }
            MoveCard(targetCard.transform, pokerView._pokerGrid.transform.position.x);
        }


        RefreshNowPoint(pokerView, info);
        RefreshNowPoint(pokerView2, info);

        if (seatIndex == 2)
        {
            ChipsInfoOwnView.SplitChipsAllCount();
        }
        
    }

    private Tweener _curMoveTweener = null;
    /// <summary>
    /// Tweens a card's world x with OutQuart easing. Only the newest tween is held, and its
    /// completion clears the reference.
    /// </summary>
    private void MoveCard(Transform target,float endpos_x)
    {
        _curMoveTweener = target.DOMoveX(endpos_x, 0.5f).SetEase(Ease.OutQuart).OnComplete(MoveTweenCompleted);


    }
    private void MoveTweenCompleted()
    {
        _curMoveTweener = null;
    }

    /// <summary>
    /// Restores seat 2's unsplit layout: base position, grid origin, centered pivot and the unsplit
    /// step. Other seats are left as they are.
    /// </summary>
    public void ResetPokerGridPos()
    {
        if (seatIndex == 2)
        {
            pokerView.transform.localPosition = BJackDefine.GamePokerOwnPos1;
            pokerView.pokersObj.GetComponent<UIGrid>().transform.localPosition = Vector3.zero;
            pokerView._pokerGrid.GetComponent<UIGrid>().pivot = UIWidget.Pivot.Center;
            pokerView._pokerGrid.GetComponent<UIGrid>().cellWidth = BJackDefine.BJackClassicalPokersMyStep_2;
        }
    }

    //筹码信息相关
    public void InitChipsInfoView()
    {
        if (seatIndex == 2)
        {
            ChipsInfoOwnView = transform.parent.GetComponentInChildren<BJackClassicalChipsInfoOwnView>();
            ChipsInfoView = null;
        }
        else
        {
            ChipsInfoOwnView = null;
            ChipsInfoView = transform.parent.GetComponentInChildren<BJackClassicalChipsInfoView>();
        }
    }

    /// <summary>
    /// Leaves the bonus chip area shown with its counts cleared and the all-bet chip area hidden.
    /// </summary>
    public void RestChipsInfoView()
    {
        SetChips13Active(true);
        SetChipsAllActive(false);
    }

    public void HideAllChips()
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.ChipsAllLeftGo.SetActive(false);
            ChipsInfoOwnView.ChipsAllRightGo.SetActive(false);
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.ChipsAllGo.SetActive(false);
        }
    }

    //全押筹码
    public void SetChipsAllActive(bool isActive)
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.ChipsAllLeftGo.SetActive(isActive);
            ChipsInfoOwnView.ChipsAllLeftCount.text = string.Empty;
            ChipsInfoOwnView.ChipsAllRightCount.text = string.Empty;
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.ChipsAllGo.SetActive(isActive);
            ChipsInfoView.ChipsAllCount.text =string.Empty;
        }
    }
    public void ClearChipsAllText()
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.ChipsAllLeftCount.text = string.Empty;
            ChipsInfoOwnView.ChipsAllRightCount.text = string.Empty;
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.ChipsAllCount.text = string.Empty;
        }
    }

    /// <summary>
    /// Shows the bet amounts. An unsplit own seat fills only the left count. A split own seat shows
    /// the right chip and fills bet_money_s1 on the left and bet_money_s2 on the right. Other seats
    /// show bet_money. Through Tirm0 a zero bet shows as blank text.
    /// </summary>
    public void RefreshChipsAll(BJackClassicalPlayerInfo info)
    {
        if (ChipsInfoOwnView != null)
        {
            SetChipsAllActive(true);
            if (!info.is_splited)
            {
                ChipsInfoOwnView.ChipsAllLeftCount.text = Tirm0(info.bet_money);
            }
            else
            {
                ChipsInfoOwnView.SplitChipsAllCount();
                ChipsInfoOwnView.ChipsAllRightGo.SetActive(true);
                ChipsInfoOwnView.ChipsAllLeftCount.text = Tirm0(info.bet_money_s1);
                ChipsInfoOwnView.ChipsAllRightCount.text = Tirm0(info.bet_money_s2);

            }
        }
        else if (ChipsInfoView != null)
        {
            SetChipsAllActive(true);
            ChipsInfoView.ChipsAllCount.text = Tirm0(info.bet_money);
        }
    }

    /// <summary>
    /// Only affects other seats; SetOwnChipsInsuranceActive is the own-seat counterpart.
    /// </summary>
    public void SetChipsInsuranceActive(bool isActive)
    {
        if (ChipsInfoView != null)
        {
            ChipsInfoView.InsuranceChipsGo.SetActive(isActive);
        }
    }

    public void SetOwnChipsInsuranceActive(bool isActive)
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.InsuranceChipsGo.SetActive(isActive);
        }
    }

    public void RefreshChipsInsurance(BJackClassicalPlayerInfo info)
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.InsuranceChipsCount.text = info.insurance_money.ToString();
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.InsuranceChipsCount.text = info.insurance_money.ToString();
        }
    }

    //附加牌型
    public void SetChips13Active(bool isActive)
    {
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.Chips13Go.SetActive(isActive);
            ChipsInfoOwnView.ChipsAdd13Go.SetActive(false);
            ChipsInfoOwnView.ChipsMinus13Go.SetActive(false);
            ChipsInfoOwnView.ChipsAdd13Count.text=string.Empty;
            ChipsInfoOwnView.ChipsMinus13Count.text = string.Empty;
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.Chips13Go.SetActive(isActive);
            ChipsInfoView.ChipsAdd13Go.SetActive(false);
            ChipsInfoView.ChipsMinus13Go.SetActive(false);
            ChipsInfoView.ChipsAdd13Count.text = string.Empty;
            ChipsInfoView.ChipsMinus13Count .text= string.Empty;
        }
    }

    /// <summary>
    /// Shows the bonus result. Both markers are hidden first, and nothing more is shown when
    /// thirteen_money is 0 or less. thirteen_type 1 uses the add marker and any other type the
    /// minus marker, with the amount as text.
    /// </summary>
    public void RefreshChips13Info(BJackClassicalPlayerInfo playerInfo)
    {
        Log.D(ELogTag.BlackJackClassical, "RefreshChips13Info thirteen_type:{0}", playerInfo.thirteen_type);
        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.ChipsAdd13Go.SetActive(false);
            ChipsInfoOwnView.ChipsMinus13Go.SetActive(false);

            if (playerInfo.thirteen_money <= 0)
            {
                return;
            }
            if (playerInfo.thirteen_type == 1)
            {
                ChipsInfoOwnView.ChipsAdd13Count.text = playerInfo.thirteen_money.ToString();
                ChipsInfoOwnView.ChipsAdd13Go.SetActive(true);
            }
            else
            {
                Log.D(ELogTag.BlackJackClassical, "RefreshChips13Info ");
                ChipsInfoOwnView.ChipsMinus13Count.text = playerInfo.thirteen_money.ToString();
                ChipsInfoOwnView.ChipsMinus13Go.SetActive(true);
            }
        }
        else if (ChipsInfoView != null)
        {
            ChipsInfoView.ChipsAdd13Go.SetActive(false);
            ChipsInfoView.ChipsMinus13Go.SetActive(false);
            if (playerInfo.thirteen_money <= 0)
            {
                return;
            }
            if (playerInfo.thirteen_type == 1)
            {
                ChipsInfoView.ChipsAdd13Count.text = playerInfo.thirteen_money.ToString();
                ChipsInfoView.ChipsAdd13Go.SetActive(true);
            }
            else
            {
                ChipsInfoView.ChipsMinus13Count.text = playerInfo.thirteen_money.ToString();
                ChipsInfoView.ChipsMinus13Go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides all chip groups on whichever panel is bound, then asks the own panel to reset its own
    /// state.
    /// </summary>
    public void CloseChipsInfo()
    {
        SetChips13Active(false);
        SetChipsAllActive(false);

        SetChipsInsuranceActive(false);
        SetOwnChipsInsuranceActive(false);

        if (ChipsInfoOwnView != null)
        {
            ChipsInfoOwnView.Rest();
        }
        
    }

    /// <summary>
    /// Maps 0 to an empty string so chip labels go blank instead of showing "0"; negative and
    /// positive values print as numbers.
    /// </summary>
    public string Tirm0(long money)
    {
        if (money == 0)
        {
            return string.Empty;
        }
        else
        {
            return money.ToString();
        }
    }
}
