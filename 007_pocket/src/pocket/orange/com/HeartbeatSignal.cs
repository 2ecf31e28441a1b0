using strange.extensions.signal.impl;


namespace pocket.orange.com
{
    //定时排队请求
    public class HeartbeatSignal : Signal<int, ulong, int>
    {

    }
}
