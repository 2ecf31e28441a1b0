/*
 * A single endless reel built on NGUI's UIWrapContent, with three recycled item labels. Update
 * scrolls the parent scroll view each frame until the position, measured in items modulo 10, lies
 * within _minFloat of _target. It then marks itself finished and calls the callback. UpdateItem
 * relabels each item as it wraps so the digits continue in sequence. A string target shows that
 * text on every item and adds three items of extra travel.
 */
using System;
using UnityEngine;

public class BJackCrazyEndlessWrapContent : UIWrapContent
{
    /// <summary>
    /// The three item labels, one per child, all having a child named "Label".
    /// </summary>
    private UILabel[] _labels;

    private UIPanel _mPanel;
    private UIScrollView _mScroll;
    private float _target;
    private bool _finishTarget = false;
    private Action<BJackCrazyEndlessWrapContent> _finishCallback;

    private bool _isTargetStr = false;
    private float _targetStrMov = 0;

    /// <summary>
    /// Tolerance, in item units, for counting the reel as stopped on the target.
    /// </summary>
    private float _minFloat = 0.005f;

    /// <summary>
    /// Per-frame scroll step in local units. _speed2 is the slower step used on the final approach.
    /// </summary>
    private Vector3 _speed = new Vector3(0, 10, 0);
    private Vector3 _speed2 = new Vector3(0, 1, 0);

    /// <summary>
    /// The digit currently held by each of the three items.
    /// </summary>
    private int[] _valArr = { 0, 1, 2 };

    private string _targetStr = string.Empty;

    // Use this for initialization
    void Awake()
    {
        _mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        _mScroll = _mPanel.GetComponent<UIScrollView>();

        _labels = new UILabel[3];
        _labels[0] = transform.GetChild(0).FindChild("Label").GetComponent<UILabel>();
        _labels[1] = transform.GetChild(1).FindChild("Label").GetComponent<UILabel>();
        _labels[2] = transform.GetChild(2).FindChild("Label").GetComponent<UILabel>();

        for (int i = 0; i < _labels.Length; i++)
        {
            _labels[i].text = _valArr[i].ToString();
        }
    }

    /// <summary>
    /// Called when an item wraps around; it gets the digit that follows its neighbour, or the
    /// string target in string mode.
    /// </summary>
    protected override void UpdateItem(Transform item, int index)
    {
        UILabel label = item.GetComponentInChildren<UILabel>();

        _valArr[index] = GetNextVal(index);
        if (!_isTargetStr)
        {
            label.text = string.Format("{0}", _valArr[index]);
        }
        else
        {
            label.text = _targetStr;
        }
    }

    /// <summary>
    /// Moving up, item 0 takes item 2's digit plus one, so 9 becomes (10 + 10) % 10 = 0. Moving
    /// down subtracts one, and adding 10 turns -1 into 9.
    /// </summary>
    private int GetNextVal(int index)
    {
        int val = 0;
        if (_speed.y < 0)
        {
            if (index == 0)
            {
                val = _valArr[1] - 1;
            }
            else if (index == 1)
            {
                val = _valArr[2] - 1;
            }
            else
            {
                val = _valArr[0] - 1;
            }
        }
        else
        {
            if (index == 0)
            {
                val = _valArr[2] + 1;
            }
            else if (index == 1)
            {
                val = _valArr[0] + 1;
            }
            else
            {
                val = _valArr[1] + 1;
            }
        }

        val = (val + 10) % 10;

        return val;
    }

    // Update is called once per frame
    void Update()
    {
        if (_finishTarget)
        {
            return;
        }

        // The stop window wraps at 10. For a target of 0, l becomes 9.995 and r becomes 0.005, so
        // l > r and the reel keeps moving while the position is strictly between them.
        float l = _target - _minFloat;
        float r = _target + _minFloat;
        l = (l + 10) % 10;
        r = (r + 10) % 10;

        if (l > r)
        {
            if ((GetCurNum() > r && GetCurNum() < l) || _targetStrMov > 0)
            {
                var step = GetMoveStep(_speed);
                // Counts down the remaining extra travel required by a string target.
                _targetStrMov -= Math.Abs(step.y);
                _mScroll.MoveRelative(step);
            }
            else
            {
                FinishTarget();
            }
        }
        else
        {
            if (GetCurNum() > r || GetCurNum() < l || _targetStrMov > 0)
            {
                var step = GetMoveStep(_speed);
                _targetStrMov -= Math.Abs(step.y);
                _mScroll.MoveRelative(step);
            }
            else
            {
                FinishTarget();
            }
        }
    }

    /// <summary>
    /// When _targetStrMov is negative and the position is within one step of the target, either
    /// directly or across the 9-to-0 wrap, the slower _speed2 step is used.
    /// </summary>
    private Vector3 GetMoveStep(Vector3 speed)
    {
        float num = speed.y / itemSize;
        if (_targetStrMov < 0)
        {
            if (Math.Abs(GetCurNum() - _target) < num || Math.Abs(GetCurNum() - _target) > 10 - num)
            {
                return _speed2;
            }
        }

        return speed;
    }

    /// <summary>
    /// Converts the panel's y offset into item units within 0 to 10. For example, with itemSize 100
    /// and y = -250, this gives -2.5, which shifts to 7.5.
    /// </summary>
    public float GetCurNum()
    {
        if (_mPanel.cachedTransform.localPosition.y < 0)
        {
            return ((10 + _mPanel.cachedTransform.localPosition.y % (itemSize * 10) / itemSize) % 10);
        }
        else
        {
            return _mPanel.cachedTransform.localPosition.y % (itemSize * 10) / itemSize;
        }
    }

    public void SetTarget(float target, Action<BJackCrazyEndlessWrapContent> callback = null)
    {
        // Normalises any float target into 0 to 10.
        target = Mathf.Abs(target) % 10;
        this._target = target;
        this._finishCallback = callback;
        this._finishTarget = false;

        // Switching back from a string target forces three items of travel so the string labels
        // scroll out of view.
        if (_isTargetStr)
        {
            _isTargetStr = false;
            _targetStrMov = itemSize * 3;
        }
    }

    public void SetTarget(string target, Action<BJackCrazyEndlessWrapContent> callback = null)
    {
        _targetStr = target;
        this._finishCallback = callback;
        this._finishTarget = false;
        _isTargetStr = true;
        _targetStrMov = itemSize * 3;
        // A string target moves the stop position three items past the previous target.
        _target = (Math.Abs(_target + 3) % 10);
    }

    public void SetSpeed(float speed)
    {
        this._speed = new Vector3(0, speed, 0);
    }

    private void FinishTarget()
    {
        // Marked finished before the callback runs, so Update stops even if the callback starts
        // another reel.
        _finishTarget = true;
        if (_finishCallback != null)
        {
            _finishCallback(this);
        }
    }
}
