/*
 * Plays the "random banker" roulette: a highlight hops across the candidate seats and stops on the
 * seat the server already chose as banker. ShowGrabBanker reads the banker and candidates from the
 * model, builds the hop sequence in CaculaPlayList and starts a repeating timer. Each
 * ShowEffectBySeat tick lights one seat. After the last step it marks the banker and runs the
 * finish callback. Hide cancels the timer and clears every highlight except the banker's.
 */
using System.Collections.Generic;
using UnityEngine;
using pocket.orange.com;
using System.Linq;

/// <summary>
/// Holds the chosen banker's seat index (frabSeat) and the sorted seat indices of all candidates.
/// </summary>
public class GrabData
{
	public int frabSeat;
	public List<int> seatList;
	public GrabData()
	{
		seatList = new List<int>();
	}
}
public class GrabBanker : MonoBehaviour
{


	public GrabData data = new GrabData();

    private BlackJackPlayerHeadView[] playerHeadView;

	/// <summary>
	/// Number of hops in the roulette; CaculaPlayList resets it to 13, or 30 in the guide game.
	/// </summary>
	int playCount = 13;
	private List<int> playList = new List<int>();

	private int CurPlay;

    private BJackModel _jackModel;

    public delegate void onAniFinish();
    private onAniFinish onCallBack;
    public void ShowGrabBanker(onAniFinish callback = null)
    {
        onCallBack = callback;

        if (playerHeadView == null)
            playerHeadView = transform.GetComponent<BlackJackGameMainView>().playerHeadView;
        if (_jackModel == null)
            _jackModel = DataReader.GetInstance().GetBJackModel();

        // The banker's seat comes from the table data's banker_uid. The random animation only
        // dresses up this fixed result.
        data.frabSeat = _jackModel.GetPlayerPosByUin((uint)(_jackModel.GetTableData().banker_uid));

        //Banner 图标置0
        for (var i = 0; i < playerHeadView.Count(); i++)
        {
            playerHeadView[i].SetBankerSignShow(false);
        }

        // With one or no candidate there is nothing to spin: the banker seat is highlighted at
        // once and the callback runs right away.
        if (_jackModel.bCandidateCount <= 1)
        {
            playerHeadView[data.frabSeat].QZhuangRandomEffect.SetActive(true);
            if (onCallBack != null)
                onCallBack.Invoke();
            Debug.Log("GrabBanker bCandidateCount <= 1");
            return;
        }

        data.seatList.Clear();
        for (int i = 0; i < _jackModel.bCandidateCount; ++i)
        {
            var uid = (uint)(_jackModel.CandidateArray[i]);
            data.seatList.Add(_jackModel.GetPlayerPosByUin(uid));
            Log.D(ELogTag.BlackJack, "GrabBanker ShowGrabBanker Canditate[{0}] uin={1},seatPos ={2}", i, uid, data.seatList[i]);
        }
        // Sorted so the hop order follows seat order.
        data.seatList.Sort();

		CaculaPlayList ();
        PlaySpeed1();
    }

    public void Hide()
    {
        CancelInvoke("ShowEffectBySeat");
        if (playerHeadView == null)
        {
            return;
        }
        for (int i = 0; i < playerHeadView.Count(); i++)
        {
            if (i != data.frabSeat)
                playerHeadView[i].QZhuangRandomEffect.SetActive(false);
        }
    }

	/// <summary>
	/// Builds playCount entries starting at the banker's seat value and stepping down by one,
	/// wrapping below zero to the last list index, then reverses so the sequence ends on the
	/// banker. With seats [0,1,2] and banker 1 it makes 1,0,2,1,0,2,… and the reversed list ends on
	/// 1.
	/// </summary>
	public void CaculaPlayList()
	{
		if (TutorialSystem.GetInstance().IsGuideGame)
		{
			playCount = 30;
		}
		else
		{
			playCount = 13;
		}

		playList.Clear ();
		int curIndex = 0;
		for (int i = 0; i < data.seatList.Count; ++i) 
		{
			if (data.frabSeat == data.seatList [i]) 
			{
				curIndex = i;
				break;
			}
		}
	
		// If the banker seat is not in seatList, curIndex stays 0 and the sequence starts from the
		// first candidate.
		int value = data.seatList [curIndex];
		playList.Add (value);
		for (int i = 0; i < playCount - 1; i++)
		{
			value--;
			if(value < 0)
			{
				value = data.seatList.Count -1;
			}
			else if(value > data.seatList.Count -1)
			{
				value = 0;
			}
			playList.Add (data.seatList [value]);
		}
		playList.Reverse ();
	}

	private void PlaySpeed1()
	{
		// The interval spreads the hops over about 2 s (2/13 ≈ 0.154 s each), or about 5 s in the
		// guide game (5/30 ≈ 0.167 s).
		float time = 2/ (float)playCount;
		if (TutorialSystem.GetInstance().IsGuideGame)
		{
			time = 5 / (float)playCount;
		}
		else
		{
			time = 2 / (float)playCount;
		}
		CurPlay = 0;
		InvokeRepeating ("ShowEffectBySeat", time, time);
	}
	private void PlaySpeed2()
	{
	}

	private void PlaySpeed3()
	{

	}

	/// <summary>
	/// Timer tick. Once CurPlay passes the end of playList it stops the timer, clears all seats,
	/// then shows the banker sign and effects on frabSeat. Otherwise it lights the next seat in
	/// playList.
	/// </summary>
	private void ShowEffectBySeat()
	{
		if (CurPlay > (playList.Count - 1)) 
		{
			CancelInvoke("ShowEffectBySeat");
			for (int i = 0; i < playerHeadView.Count(); i++)
			{
				playerHeadView [i].QZhuangRandomEffect.SetActive (false);
				playerHeadView[i].SetBankerSignShow(false);
		    }
            playerHeadView[data.frabSeat].SetBankerSignShow(true);
            if (onCallBack != null)
                onCallBack.Invoke();
            playerHeadView[data.frabSeat].bankerEffect.SetActive(true);
            playerHeadView [data.frabSeat].QZhuangRandomEffect.SetActive (true);
			return;
		}
		int i2 = playList [CurPlay];
		for (int i = 0; i < playerHeadView.Count(); i++)
		{
			playerHeadView [i].QZhuangRandomEffect.SetActive (false);
			playerHeadView[i].SetBankerSignShow(false);
        }
		Log.D(ELogTag.BlackJack, "GrabBanker ShowEffectBySeat CurPlay ={0}", CurPlay);
		Log.D(ELogTag.BlackJack, "GrabBanker ShowEffectBySeat SetActive true:playerHeadView[{0}]  ", i2);
        GameSound.Instance.Play("21_BankerRandom", TutorialSystem.GetInstance().IsGuideGame ? 0.7f : 1);

        // CurPlay is not advanced on a missing view, so that step runs again on the next tick.
        if (playerHeadView[i2] == null)
            return;

        playerHeadView[i2].QZhuangRandomEffect.SetActive (true);
		CurPlay++;
	}
}
