/*
 * Rolls a multi-reel number display one reel at a time. SetTargetValue splits the value into one
 * target digit per reel and starts reel 0. Each reel calls Show when it stops, and Show starts the
 * next reel. After the last reel, the finish callback receives CurValue.
 */
using System;
using UnityEngine;

public class BJackCrazyEndlessScrollView : MonoBehaviour
{
    public BJackCrazyEndlessWrapContent[] PotViews;

    private int _curIndex = 0;
    /// <summary>
    /// Allocated on first use with one slot per reel. Index 0 is the least significant position.
    /// </summary>
    private int[] _targetArr = null;

    public long CurValue = 0;
    private Action<long> _finishCallback;

    private void Show(BJackCrazyEndlessWrapContent ct)
    {
        // Moves on to the next reel; once every reel has stopped, the finish callback fires.
        _curIndex++;
        if (_curIndex < PotViews.Length)
        {
            PotViews[_curIndex].SetTarget(_targetArr[_curIndex], Show);
        }
        else
        {
            if (_finishCallback != null)
            {
                _finishCallback(CurValue);
            }
        }
    }

    public void SetFinishCallback(Action<long> callback)
    {
        _finishCallback = callback;
    }

    public void SetTargetValue(long v)
    {
        if (_targetArr == null)
        {
            _targetArr = new int[PotViews.Length];
        }

        CurValue = v;
        _curIndex = 0;
        // For large values, reel 0 shows a letter and the other reels show digits. For example,
        // 12,345,678 with seven reels puts "K" on reel 0 and 5,4,3,2,1,0 on reels 1 to 6. Digits
        // beyond the number of reels are dropped.
        if (CurValue > 999999999)
        {
            long temV = CurValue / 1000000;
            for (int i = 1; i < _targetArr.Length; i++)
            {
                _targetArr[i] = (int)(temV % 10);
                temV = temV / 10;
            }

            PotViews[0].SetTarget("M", Show);
        }
        else if (CurValue > 9999999)
        {
            long temV = CurValue / 1000;
            for (int i = 1; i < _targetArr.Length; i++)
            {
                _targetArr[i] = (int)(temV % 10);
                temV = temV / 10;
            }

            PotViews[0].SetTarget("K", Show);
        }
        else
        {
            long temV = CurValue;
            for (int i = 0; i < _targetArr.Length; i++)
            {
                _targetArr[i] = (int)(temV % 10);
                temV = temV / 10;
            }

            // In plain digit mode, reel 0 rolls to the lowest digit and the chain continues from
            // there.
            PotViews[0].SetTarget(_targetArr[_curIndex], Show);
        }
    }
}
