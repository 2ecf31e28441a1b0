/// <summary>
/// A plain data record of a player's identity, currency, experience, win and loss counts, tip count
/// and room.
/// </summary>
[UnityEngine.SerializeField]
public class PlayerInfo
{
    public uint UserID;
    public string NickName;
    public int msex;
    public string micon;
    public uint Exp;
    public long money;
    public int level;
    public uint wintimes;
    public uint losetimes;
    public uint diamond;
    public long maxmoney;
    public long maxwmoney;
    public int TipTimes;
    public int RoomID;
}
