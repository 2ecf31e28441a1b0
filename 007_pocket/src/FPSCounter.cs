/*
 * Counts UpdateTick calls and, once at least a second has passed since the last reset, stores
 * calls per second in current and restarts counting.
 */
using System;

public class FPSCounter
{
    private long mFrameCount = 0;
    private long mLastFrameTime = 0;
    public long current;                //当前帧率

    public FPSCounter()
    { }

    //刷新
    public void UpdateTick()
    {
        ++mFrameCount;

        long now = TickToMilliSec(DateTime.Now.Ticks);
        // The first call only sets the start time.
        if (mLastFrameTime == 0)
        {
            mLastFrameTime = TickToMilliSec(DateTime.Now.Ticks);
        }

        if (now - mLastFrameTime >= 1000)
        {
            // Truncated: e.g. 90 frames over 1500 ms gives 60.
            long fps = (long)(mFrameCount * 1.0f / ((now - mLastFrameTime) / 1000.0f));
            current = fps;
            mFrameCount = 0;
            mLastFrameTime = now;
        }
    }

    public static long TickToMilliSec(long tick)
    {
        // DateTime ticks are 100 ns, so there are 10,000 per millisecond.
        return tick / 10000;
    }
}
