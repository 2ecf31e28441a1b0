/*
 * Contract for the local player's pocket info, bankruptcy counters and gold lock, plus lookups of
 * other players' info by uin.
 */
using Pocket;
namespace pocket.orange.com
{
    public interface IPlayerModel
    {



        CPocketPlayerInfo PlayerPocketInfo { get; set; }

        int BrokenLeft { get; set; }

        bool IsFirstBroken { get; set; }

        bool IsGoldLock { get; set; }

        CPocketPlayerInfo GetOtherPocketInfo(uint uin);
    }
}
