/*
 * Shows queued warning messages one at a time in a panel. ShowStayWarning enqueues a message and
 * displays it at once when nothing is on screen. While a message is up, FixedUpdate counts down
 * WaitForClose seconds and refreshes a label with the remaining whole seconds and the number still
 * queued. A click on the panel counts only after the countdown reaches zero; it then either shows
 * the next queued message, restarting the countdown, or hides the panel once the queue is empty.
 * Awake stores the most recently woken instance in the static Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StayWarningDialog : MonoBehaviour
{
    public static StayWarningDialog Instance;

    // 个人推送强提示播放时间
    public int WaitForClose = 2;
    // 多条强提示信息队列
    private Queue<string> _warningMessage = new Queue<string>();

    private float _currentWaitForClose;
    // 消息窗口内容
    private string _currentWarningMessage;
    // 消息窗口是否正在显示
    private bool _showing = false;

    public GameObject Info;
    public UILabel ErrorLabel;
    public UILabel CountLabel;

    void Awake ()
    {
        Instance = this;
    }

    void Start ()
    {
        UIEventListener.Get(Info).onClick += ClickCloseStay;

    }

    public void ShowStayWarning(string warningInfo)
    {
        _warningMessage.Enqueue(warningInfo);        

        // While a message is showing, new ones wait in the queue until the panel is clicked after
        // its countdown.
        if (! IsShowing)
        {
            ShowImpl();
        }
    }

    private void ShowImpl ()
    {
        if (_warningMessage.Count == 0)
        {
            return;
        }

        _currentWarningMessage = _warningMessage.Dequeue();
        _currentWaitForClose = WaitForClose;
        _showing = true;
       
        //文字
        ErrorLabel.text = _currentWarningMessage;
        
        this.Info.SetActive(true);
        
    }
   
    public bool IsShowing
    {
        get
        {
            return _showing;
        }
    }

    void ClickCloseStay(GameObject go)
    {
        // Clicks made while the countdown is still running are ignored.
        if (_currentWaitForClose <= 0)
        {
            if(_warningMessage.Count != 0)
            {
                ShowImpl();
                return;
            }
            _currentWaitForClose = 0;
            _showing = false;
            _currentWarningMessage = string.Empty;
        
            this.Info.SetActive(false);
        }
    }

    void FixedUpdate ()
    {
        if (!_showing) return;
        if (_currentWaitForClose > 0)
        {
            // Counts down by the frame step; with WaitForClose 2 the label shows 1 and then 0,
            // because the value is cut to an int.
            _currentWaitForClose -= Time.deltaTime;
            CountLabel.text = string.Format(LauguageMgr.GetInstance().ShowText("00002_CountLabel"), (int)_currentWaitForClose, _warningMessage.Count);
        }
        else
        {
            // Once the countdown is over, the second localized text is used, still filled with the
            // clamped seconds and the queue size.
            CountLabel.text = string.Format(LauguageMgr.GetInstance().ShowText("00003_CountLabel"), (int)_currentWaitForClose, _warningMessage.Count);
        }
    }
}
