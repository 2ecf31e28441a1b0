/*
 * Keeps a single set of named millisecond timers that is advanced by Unity's fixed-step loop.
 * Timers are kept in a dictionary for lookup and in a key list that holds registration order and
 * is walked each tick. A Ticker component on the "GlobalObject" scene object calls OnTimerManager
 * from FixedUpdate. That component is enabled when the first timer registers and disabled when the
 * last one is removed, so ticks run only while timers exist. Each tick adds the fixed step, in
 * milliseconds, to every timer and lets it fire. A timer whose repeat count is nonzero is removed
 * once it has fired that many times.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTimer
{
    private static GameTimer m_instance = null;
    private static object m_lockHelper = new object();
    private Dictionary<string, TimerItem> m_dicTimer;
    private List<string> m_listKey;

    private Ticker m_ticker;

    private GameTimer()
    {
        m_dicTimer = new Dictionary<string, TimerItem>();
        m_listKey = new List<string>();

        // If no "GlobalObject" exists when the instance is first built, m_ticker stays null,
        // StartTick and StopTick do nothing, and no timer ever advances.
        GameObject goGlobalObject = GameObject.Find("GlobalObject");
        if (goGlobalObject != null)
        {
            m_ticker = goGlobalObject.GetComponent<Ticker>();
            if (!m_ticker)
            {
                m_ticker = goGlobalObject.AddComponent<Ticker>();
                // A newly added ticker starts disabled; Register turns it on when the first timer
                // arrives.
                m_ticker.enabled = false;
            }
        }
    }

    public static GameTimer GetInstance()
    {
        if (m_instance == null)
        {
            lock (m_lockHelper)
            {
                if (m_instance == null)
                    m_instance = new GameTimer();
            }
        }

        return m_instance;
    }

    public bool Contains(string name)
    {

        if (m_dicTimer.ContainsKey(name))
            return true;
        else
            return false;
    }

    /// <summary>
    /// 不能在此方法里再调用注册方法 但是可以调用删除方法
    /// </summary>
    public bool Register(string name, float ms, int repeatCount, OnTimerDelegate callback)
    {

        if (!m_dicTimer.ContainsKey(name))
        {
            m_listKey.Add(name);
            m_dicTimer.Add(name, new TimerItem(name, ms, repeatCount, callback));
            // Only the change from zero timers to one starts ticking; later registrations find the
            // ticker already running.
            if (m_listKey.Count == 1)
                StartTick();       

            return true;
        }
        else
        {
            return false;
        }
    }

    public void UnRegister(string name)
    {

        if (m_dicTimer != null && m_dicTimer.ContainsKey(name))
        {
            m_listKey.Remove(name);
            m_dicTimer.Remove(name);
            Log.D(ELogTag.PreLoadSys, "UnRegister 定时器：" + name);
            if (m_dicTimer.Count == 0)
            {
                StopTick();              
            }
        }
    }

    public void OnTimerManager()
    {
        if (m_listKey == null || m_listKey.Count == 0)
            return;

        for (int i = 0; i < m_listKey.Count; i++)
        {
            if (m_dicTimer.ContainsKey(m_listKey[i]))
            {
                TimerItem it = m_dicTimer[m_listKey[i]];
                // Time.fixedDeltaTime is in seconds, so multiplying by 1000 puts it in the same
                // milliseconds as the interval given to Register; a 0.02 s step adds 20.
                it.TimeElapse += Time.fixedDeltaTime * 1000;

                it.Handler();

                // A RepeatCount of 0 means the timer repeats until unregistered; with 3, it is
                // removed right after its third firing.
                if (it.RepeatCount!=0 && it.CurrCount == it.RepeatCount)
                {
                    UnRegister(it.Name);
                    // UnRegister removes this key from m_listKey, which shifts the next key into
                    // index i; stepping back keeps that key from being skipped this tick.
                    i--;
                }
            }
        }
    }

    private void StartTick()
    {
        if (m_ticker)
            m_ticker.enabled = true;
    }

    private void StopTick()
    {
        if (m_ticker)
            m_ticker.enabled = false;
    }

    public TimerItem TryGetTimerItem(string key)
    {
        TimerItem ti = null;
        if (m_dicTimer.ContainsKey(key))
        {
            ti = m_dicTimer[key];
        }
        return ti;
    }
}

public class Ticker : MonoBehaviour
{
    void FixedUpdate()
    {
        GameTimer.GetInstance().OnTimerManager();
    }
}
