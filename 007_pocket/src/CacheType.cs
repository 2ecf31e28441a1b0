/*
 * Names cache buffers by purpose; Max follows the last real entry, so its value, 6, counts them.
 */
using UnityEngine;

public enum CacheType
{
    Global,                        
    Preload,                        //预加载缓冲区(不再会删除该缓冲区)
    Luck25,                         //比大小活动缓冲区
    BlackJack,                      //21点缓冲区
    Hundred,                        //百人游戏缓冲区
    StuffyBrand,                    //5怪客户端资源缓存
    Max
};
