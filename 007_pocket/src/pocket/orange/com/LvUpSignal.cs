using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    //玩家是否升级
    public class LvUpSignal : Signal<uint, int>
    {

    }
}
