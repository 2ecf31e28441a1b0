/*
 * Keeps a lazily created singleton of per-player lookups keyed by uin: nickname with head URL,
 * open id, a reverse open-id-to-uin map, and VIP type. Nickname entries are write-once, so the
 * first AddCache for a uin wins, while open ids, uins and VIP types overwrite earlier values.
 * Getters return null, 0 or NONE when nothing is stored. Clear empties only the open id and
 * nickname maps, leaving the uin and VIP maps intact.
 */
using System.Collections.Generic;
using System.Text;
// 缓存 
internal class InfoCache 
{
    class NickNameHeadUrlPair
    {
        public string name;
        public string headUrl;
    }

    // 缓存别人的Uin， nickname，url
    private Dictionary<ulong, InfoCache.NickNameHeadUrlPair> nickNameHeadUrlCache = new Dictionary<ulong,NickNameHeadUrlPair>();

    // 缓存别人的open_id， 不是自己的！！！！
    private Dictionary<ulong, string> openIdCache = new Dictionary<ulong, string>();

    // 缓存对方uin -----为了获取屏蔽用户信息
    private Dictionary<string, ulong> uinCache = new Dictionary<string, ulong>();

    //存储好友vip信息
    private Dictionary<ulong, GameInfo.VIPType> _friendVIPInfo = new Dictionary<ulong, GameInfo.VIPType>();

    private static InfoCache instance = null;
    private InfoCache()
    {
    }
    /// <summary>
    /// The constructor is private, so the instance built on the first call here is the only one.
    /// </summary>
    public static InfoCache Instance()
    {
        if(instance == null)
        {
            instance = new InfoCache();
        }
        return instance;
    }

    public void AddCache(ulong uin, byte[] nickBytes, byte[] urlBytes)
    {
        // If either array is null, nothing is cached, not even the part that is present.
        if (nickBytes == null || urlBytes == null)
        {
            return;
        }
        string strNick = CByteArray2String.Convent(nickBytes);
        string strUrl = CByteArray2String.Convent(urlBytes);
        this.AddCache(uin, strNick, strUrl);
    }
    public void AddCache(ulong uin, string nick, string url)
    {
        // An existing entry is kept as is, so a changed nickname or avatar for this uin is ignored
        // until Clear runs.
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            return;
        }
        else
        {
            NickNameHeadUrlPair pair = new NickNameHeadUrlPair();
            pair.name = nick;
            // The URL passed through PlayerDataUtil.GetHeadUrl is stored, not the raw string.
            pair.headUrl = PlayerDataUtil.GetHeadUrl(url);
            this.nickNameHeadUrlCache[uin] = pair;
        }
    }
    public string GetCacheNickName(ulong uin)
    {
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            // The raw name is stored, and GetPlayerName formats it on every read.
            return PlayerDataUtil.GetPlayerName(nickNameHeadUrlCache[uin].name, true, false);
        }
        return null;
    }
    /// <summary>
    /// On a miss the caller's array is left untouched. On a hit it is replaced with the UTF-8 bytes
    /// of the formatted cached name.
    /// </summary>
    public void HandleCacheNickName(ulong uin, ref byte[] bytes)
    {
        string nickName = InfoCache.Instance().GetCacheNickName(uin);
        if (nickName != null)
        {
            bytes = Encoding.UTF8.GetBytes(nickName);
        }
    }
    public string GetCacheHeadUrl(ulong uin)
    {
        if (nickNameHeadUrlCache.ContainsKey(uin))
        {
            return nickNameHeadUrlCache[uin].headUrl;
        }
        return null;
    }
    public void AddCacheOpenId(ulong uin, string openId)
    {
        if(openId == null)
        {
            return;
        }
        this.openIdCache[uin] = openId;
    }

    public string GetCacheOpenId(ulong uin)
    {
        if(openIdCache.ContainsKey(uin))
        {
            return openIdCache[uin];
        }
        return null;
    }

    public void AddCacheUin(ulong uin, string openId)
    {
        if (openId == null)
        {
            return;
        }
        this.uinCache[openId] = uin;
    }
    public ulong GetCacheUin(string openId)
    {
        if (uinCache.ContainsKey(openId))
        {
            return uinCache[openId];
        }
        // A miss returns 0, which callers cannot tell apart from a stored uin of 0.
        return 0UL;
    }
    
    public void AddVIPInfo(ulong uin ,GameInfo.VIPType vipinfo)
    {
        // While this flag is set, nothing is stored, so GetVIPInfo returns NONE for everyone.
        if(GameConfig.IsIOSCheckVersion)
            return;
        
        // Removing and then adding acts as an overwrite, which avoids the exception Add throws on
        // a duplicate key.
        if(_friendVIPInfo.ContainsKey(uin))
            _friendVIPInfo.Remove(uin);
        
        _friendVIPInfo.Add(uin,vipinfo);
    }
    
    public GameInfo.VIPType GetVIPInfo(ulong uin)
    {
        if(_friendVIPInfo.ContainsKey(uin))
            return _friendVIPInfo[uin];
        
        return GameInfo.VIPType.NONE;
    }
    
    
    
    public void Clear()
    {
        this.openIdCache.Clear();
        this.nickNameHeadUrlCache.Clear();
    }
}
