/*
 * Keeps the cards and the point total for each table area, with one card grid, total label and
 * label root per index. DispatchPoker deals one animated card after a delay and counts it as
 * pending. ClearPokers raises the area's clear version, and any deal scheduled before that is then
 * dropped. RefreshPokers rebuilds an area at once from a card list. ShowHiddenCard sets values on
 * cards already placed and flips them. After every change, RefreshNowPoint recomputes the
 * blackjack total with GetTotalPoint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pocket.orange.com;

public class BJackCrazyPokerManager
{
    private List<GameObject> _nowPointRootList;
    private List<UILabel> _nowPointList;
    private List<UIGrid> _pokerGridList;
    private List<List<BlackJackPokersView>> _pokerList;
    private List<int> _isDispatchPoker;
    private List<System.Action<int>> _dispatchEnd;
    private List<int> _clearVersion;

    public Vector3 PokerBoxPos = Vector3.zero;

    /// <summary>
    /// The three arrays must be non-null and the same length. If not, it logs an error and returns
    /// with every list left unassigned.
    /// </summary>
    public BJackCrazyPokerManager(GameObject[] pointRoots, UILabel[] pointList, UIGrid[] pokerGrids)
    {
        if(null == pointRoots || null == pointList || null == pokerGrids)
        {
            Log.E(ELogTag.BlackJack, "初始化BJackCrazyPokerManager参数错误");
            return;
        }
        if(pointRoots.Length != pointList.Length || pointRoots.Length != pokerGrids.Length)
        {
            Log.E(ELogTag.BlackJack, "初始化BJackCrazyPokerManager参数错误");
            return;
        }

        _nowPointRootList = new List<GameObject>(pointRoots);
        _nowPointList = new List<UILabel>(pointList);
        _pokerGridList = new List<UIGrid>(pokerGrids);
        _pokerList = new List<List<BlackJackPokersView>>();
        _isDispatchPoker = new List<int>();
        _dispatchEnd = new List<System.Action<int>>();
        _clearVersion = new List<int>();


        for(int i = 0; i < _pokerGridList.Count; i++)
        {
            // Each area gets its own card list, pending count, last deal callback and clear
            // version, all matched by index.
            _pokerList.Add(new List<BlackJackPokersView>());

            // Counts deals that are scheduled but not yet landed; ClearPokers resets it to zero and
            // bumps the clear version, which makes pending deal coroutines stop.
            _isDispatchPoker.Add(0);
            _dispatchEnd.Add(null);
            _clearVersion.Add(0);
        }
    }

    /// <summary>
    /// 清空上局牌局
    /// </summary>
    /// <param name="index">区域</param>
    public void ClearPokers(int index)
    {
        _isDispatchPoker[index] = 0;
        _clearVersion[index]++;

        // Destroys the card objects, then empties the list, so GetTotalPoint drops to 0 and
        // RefreshNowPoint hides the total.
        for(int i = 0; i < _pokerList[index].Count; i++)
        {
            if(null != _pokerList[index][i])
            {
                GameObject.Destroy(_pokerList[index][i].gameObject);
            }
        }
        _pokerList[index].Clear();

        _isDispatchPoker[index] = 0;
        RefreshNowPoint(index);
    }

    /// <summary>
    /// 刷卡
    /// </summary>
    /// <param name="index">区域</param>
    /// <param name="card_char_array">牌组</param>
    public void ShowHiddenCard(int index, List<int> card_char_array)
    {
        // Every face-down card flips after 0.5 s. The total refreshes after the same delay, so it
        // shows only once the faces show.
        float delay = 0.5f;
        for (int i = 0; i < _pokerList[index].Count; i++) {
            if (null != _pokerList[index][i]) {
                // Card i takes the value at card_char_array[i], so the array needs at least as
                // many entries as the area has cards.
                _pokerList[index][i].cardData.SetCardValue(BlackJackCardBase.tranformCardIndex(card_char_array[i]));
                _pokerList[index][i].RefreshCard();
                _pokerList[index][i].SwingPoke(POKER_STATE.POKER_FRONT, true, delay);
            }
        }
        CoroutineManager.Instance.StartCoroutine(DelayRefreshNowPoints(index, delay));
    }

    IEnumerator DelayRefreshNowPoints(int index, float delay)
    {
        yield return new WaitForSeconds(delay);
        RefreshNowPoint(index);
    }

    public void RefreshPokers(int index, List<int> card_char_array)
    {
        // The rebuild is skipped when the count and every card index already match, so repeated
        // identical updates cost nothing.
        bool bNeedRefresh = false;
        if(card_char_array.Count != _pokerList[index].Count)
        {
            bNeedRefresh = true;
        }
        else
        {
            for(int i = 0; i < _pokerList[index].Count; i++)
            {
                if(_pokerList[index][i].cardData.CardIndex != BlackJackCardBase.tranformCardIndex(card_char_array[i]))
                {
                    bNeedRefresh = true;
                    break;
                }
            }
        }
        if(!bNeedRefresh)
        {
            return;
        }

        ClearPokers(index);
        for(int i = 0; i < card_char_array.Count; i++)
        {
            BlackJackCardBase card = new BlackJackCardBase(card_char_array[i]);
            BlackJackPokersView pokerView = LoadPoker(index, card);
            if(null == pokerView)
            {
                Log.E(ELogTag.BlackJack, "BlackJackPlayerHeadView RefreshPoker pokerView==null!!");
                return;
            }
            // Card index 0 means the value is unknown, so it is shown face down.
            if(card.CardIndex != 0)
            {
                
                pokerView.SwingPoke(POKER_STATE.POKER_FRONT, false, 0.3f);
            }
            else
            {
                pokerView.SwingPoke(POKER_STATE.POKER_BACK, false, 0.3f);
            }
            pokerView.gameObject.SetActive(true);
        }

        SortDepth(index);

        // The grid is only repositioned with two or more cards. A single card keeps its place from
        // GetNextPokerLocalPos.
        if(card_char_array.Count > 1)
        {
            this._pokerGridList[index].repositionNow = true;
        }
        RefreshNowPoint(index);
    }

    /// <summary>
    /// 发牌
    /// </summary>
    public void DispatchPoker(int index, int cardIndex, System.Action<int> dispatchEnd, float delay)
    {
        // Counted as pending before the coroutine starts, so a ClearPokers in the meantime can
        // cancel it.
        _isDispatchPoker[index]++;

        BlackJackCardBase card = new BlackJackCardBase(cardIndex);
        CoroutineManager.Instance.StartCoroutine(DispatchPoker(index, card, dispatchEnd, delay));
    }

    IEnumerator DispatchPoker(int index, BlackJackCardBase poker, System.Action<int> dispatchEnd, float delay)
    {
        // Captured before the wait, so comparing it after the wait shows whether the area was
        // cleared during the delay.
        int version = _clearVersion[index];
        yield return new WaitForSeconds(delay);

        // A count of zero or a changed clear version here means the area was cleared after this
        // deal was scheduled, so the card is skipped.
        if(_isDispatchPoker[index] <= 0 || version != _clearVersion[index])
        {
            yield break;
        }
        --_isDispatchPoker[index];

        BlackJackPokersView pokerView = LoadPoker(index, poker);
        if(null == pokerView)
        {
            yield break;
        }

        GameSound.Instance.Play("21_Deal", 1f, false, SoundType.Type_Sound, false, false);

        pokerView.gameObject.SetActive(true);
        pokerView.gameObject.transform.localScale = BJackDefine.GamePokerOtherScale;
        DealOnePoker(pokerView,BJackDefine.GamePokerOtherScale);
        // Only one callback is kept per area, so a later deal replaces an earlier one's callback
        // before that card finishes.
        this._dispatchEnd[index] = dispatchEnd;

        SortDepth(index);
        yield return DelaySwingPoker(index,pokerView);
    }

    IEnumerator DelaySwingPoker(int index, BlackJackPokersView pokerView)
    {
        // Waits 0.2 s for the deal tween, then 0.3 s for the flip, before reading the total, so
        // the points shown match the visible cards.
        yield return new WaitForSeconds(0.2f);
        if(null == pokerView)
        {
            yield break;
        }
        if(pokerView.cardData.CardIndex != 0)
        {
           
            pokerView.SwingPoke(POKER_STATE.POKER_FRONT, true, 0.3f);
        }
        yield return new WaitForSeconds(0.3f);
        if(null == this._pokerGridList[index])
        {
            yield break;
        }

        //翻牌后刷新并修正每次发完牌后的数值
        RefreshNowPoint(index);

        //发完牌后刷新
        if(_isDispatchPoker[index] == 0)
        {
            this._pokerGridList[index].Reposition();
        }

        if(null != _dispatchEnd[index])
        {
            // Calls the area's most recently stored callback with 1 once the card has landed and
            // the total is refreshed.
            this._dispatchEnd[index](1);
        }
    }

    /// <summary>
    /// 播放发牌动画
    /// </summary>
    public void DealOnePoker(BlackJackPokersView pokersView,Vector3 scale)
    {
        DealPoker dealPoker = pokersView.pokerRoot.GetComponent<DealPoker>();
        // Animates the card from PokerBoxPos over 0.4 s with an InQuad ease. The bool tells the
        // animation whether the card's value is known (index not 0).
        dealPoker.DealOnePoker(pokersView.transform,pokersView.cardData.CardIndex != 0,0.4f, PokerBoxPos ,DG.Tweening.Ease.InQuad);

    }

    /// <summary>
    /// 重置层级
    /// </summary>
    private void SortDepth(int index)
    {
        // Card i gets depth 2500 + 4*i, for example 2500, 2504, 2508, so each later card draws
        // above the one before.
        int depth = 2500;
        for (int i = 0; i < _pokerList[index].Count; ++i)
        {
            _pokerList[index][i].SetDepth(depth, false);
            depth += 4;
        }
    }

    /// <summary>
    /// 添加牌到区域
    /// </summary>
    public BlackJackPokersView LoadPoker(int index, BlackJackCardBase poker)
    {
        Asset obj = AssetManager.GetInstance().LoadAsset("BlackJackGamePokers", eAssetType.UIPrefab, null);
        if (null == obj || null == obj.Value)
        {
            return null;
        }

        if (null == _pokerGridList[index])
        {
            return null;
        }

        // The position is taken before the card is added to the list, so GetNextPokerLocalPos sees
        // the count without this card.
        GameObject pokerView = obj.Instantiate() as GameObject;
        pokerView.transform.parent = _pokerGridList[index].transform;
        pokerView.transform.localPosition = GetNextPokerLocalPos(index);
        pokerView.transform.localScale = BJackDefine.GamePokerOtherScale;
        // Created inactive, and the caller shows it at the right moment of its animation.
        pokerView.SetActive(false);

        BlackJackPokersView bpView = pokerView.GetComponent<BlackJackPokersView>();
        bpView.cardData = poker;
        // Added to the area's list at once, so totals and ClearPokers include it even before it is
        // shown.
        this._pokerList[index].Add(bpView);
        bpView.RefreshCard();

        return bpView;
    }

    /// <summary>
    /// 得到下一张牌的本地坐标
    /// </summary>
    private Vector3 GetNextPokerLocalPos(int index)
    {
        // With step s, the first two cards sit at -s/2 and +s/2, and card n (from 0) after that at
        // n*s. For example, s=40 gives -20, 20, 80, 120.
        int jianxi = BJackDefine.BJackCrazyPokersStep ;
        if (this._pokerList[index].Count == 0)
        {
            return new Vector3(jianxi / -2f, 0f, 0f);
        }
        else if (this._pokerList[index].Count == 1)
        {
            return new Vector3(jianxi / 2f, 0f, 0f);
        }
        else
        {
            return new Vector3(this._pokerList[index].Count * jianxi, 0f, 0f);
        }
    }



    /// <summary>
    /// 设置显示区域的总点数
    /// </summary>
    public void RefreshNowPoint(int index)
    {
        if (null == this._nowPointRootList[index])
        {
            return;
        }

        //获取总点数
        int totalPoint = GetTotalPoint(index);

        // Above 21, ShowBombPointSign is called and the total label is hidden. A total of 0 with
        // no cards also hides it.
        if (totalPoint > 21)
        {
            ShowBombPointSign(index, true);
            _nowPointRootList[index].SetActive(false);
        }
        else
        {
            if (totalPoint <= 0)
            {
                _nowPointRootList[index].SetActive(false);
            }
            else
            {
                _nowPointRootList[index].SetActive(true);
                _nowPointList[index].text = totalPoint.ToString();
            }
        }
        
    }

    /// <summary>
    /// 计算牌数总和
    /// </summary>
    public int GetTotalPoint(int index)
    {
        // Aces count 11 at first, and any card number of 10 or above counts 10. Then 10 is taken
        // off per ace while the total is above 21. For example, A, A, 9 gives 31, then 21. K, 7, A
        // gives 28, then 18.
        int goodPoint = 0;
        int aceNum = 0;
        int AceValue = 11;

        for (int i = 0; i < this._pokerList[index].Count; i++)
        {
            if (this._pokerList[index][i].cardData.CardNum == 1)
            {
                aceNum++;
                goodPoint += AceValue;
            }
            else if (this._pokerList[index][i].cardData.CardNum >= 10)
            {
                goodPoint += 10;
            }
            else
            {
                goodPoint += this._pokerList[index][i].cardData.CardNum;
            }
        }

        for (int i = 0; i < aceNum; i++)
        {
            if (goodPoint <= 21)
            {
                break;
            }
            goodPoint = goodPoint - (AceValue - 1);
        }

        return goodPoint;
    }

    public void ShowBombPointSign(int index, bool show)
    {
    }
}
