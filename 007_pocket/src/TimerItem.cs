/*
 * One named timer run by GameTimer. The elapsed milliseconds are fed in from outside. When Handler
 * finds the total has reached the interval, it resets the total, increments the fire count and
 * calls the callback with the new count and the elapsed time. The repeat count is only stored;
 * GameTimer compares it with CurrCount.
 */
using UnityEngine;

public class TimerItem
{
    private string m_name;
    private int m_repeatCount;

    private int m_currCount;
    private float m_timeElapse;

    private float m_interval;
    private OnTimerDelegate m_callback;

    public TimerItem(string name, float interval, int repeatCount, OnTimerDelegate callback)
    {
        m_name = name;
        m_interval = interval;
        m_repeatCount = repeatCount;
        m_callback = callback;
        m_timeElapse = 0f;
    }

    public void Handler()
    {
        if (m_interval <= m_timeElapse)
        {
            // Elapsed time past the interval is not carried over: with a 50 ms interval and 20 ms
            // steps it fires at 60, and the next count starts again from 0.
            float tempElapse = m_timeElapse;
            m_timeElapse = 0f;

            m_currCount++;
            if (m_callback != null)
                m_callback(m_currCount, tempElapse);
        }
    }

    public float TimeElapse
    {
        get { return m_timeElapse; }
        set { m_timeElapse = value; }
    }

    public int CurrCount
    {
        get { return m_currCount; }
    }

    public int RepeatCount
    {
        get
        {
            return m_repeatCount;
        }
    }

    public string Name
    {
        get
        {
            return m_name;
        }
    }
}
