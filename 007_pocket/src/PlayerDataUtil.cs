/*
 * Static helpers that turn raw player and economy values into display text and lookups. Names
 * arrive as bytes or strings, get cleaned, go through a cached UI label's text processing, and can
 * be cut by SubString. Several numeric formatters scale large counts into short forms, using
 * either fixed letter suffixes or localized suffixes fetched from LauguageMgr by key. Level
 * lookups read the TExperienceCfg list from ConfigManager on every call and walk it sorted by ID.
 * The only shared state is the NickHelper label, which is searched for lazily on name lookups
 * until it is found.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.orange.ixvelin.bgame;
using pocket.orange.com;

public class PlayerDataUtil
{
    /// <summary>
    /// Cut-off used by GetPlayerName when sub is true. It is counted in SubString's character
    /// units, not bytes.
    /// </summary>
    public const int PLAYER_NAME_LENGTH = 10;

    /// <summary>
    /// Found under the UI camera and then cached. It stays null, and the scene is searched again on
    /// each call, until the object exists.
    /// </summary>
    private static UILabel NickHelper = null;

    /// <summary>
    /// Decodes the bytes with CByteArray2String.Convent and defers to the string overload, so both
    /// overloads give the same empty result: "-" when useDefault is true, otherwise an empty
    /// string.
    /// </summary>
    public static string GetPlayerName(byte[] bytes, bool useDefault = true, bool sub = false)
    {
        if (bytes == null || bytes.Length == 0)
        {
            return useDefault ? "-" : string.Empty;
        }

        string currentPlayerName = CByteArray2String.Convent(bytes);
        return GetPlayerName(currentPlayerName, useDefault, sub);
    }

    public static string GetPlayerName(string playerName, bool useDefault = true, bool sub = false)
    {
        if (string.IsNullOrEmpty(playerName))
        {
            return useDefault ? "-" : string.Empty;
        }

        // Line breaks are stripped before the label sees the text, so the name stays on one line.
        playerName = playerName.Replace("\n", string.Empty);

        if(NickHelper == null)
        {
            GameObject cam = GameObject.Find("UI Root(2D)/Camera");
            if (cam != null)
            {
                Transform helperTran = cam.transform.Find("NickHelper");
                if(helperTran != null)
                {
                    NickHelper = helperTran.GetComponent<UILabel>();
                }
            }
        }

        // Assigning text and reading processedText back lets the label apply its own text
        // processing to the name. Without a label the name passes through unchanged.
        if (NickHelper != null)
        {
            NickHelper.text = playerName;
            playerName = NickHelper.processedText;
        }
        

        // Example: a 13-character name with sub true becomes its first 10 characters plus "...". A
        // name of exactly 10 characters is kept whole.
        if (sub)
        {
            if (playerName.Length > PLAYER_NAME_LENGTH)
            {
                playerName = string.Format("{0}...", SubString(playerName, 0, PLAYER_NAME_LENGTH, false));
            }
        }

        return playerName;
    }

    /// <summary>
    /// Walks the UTF-8 bytes one character at a time, taking the sequence length from the lead
    /// byte's high bits (2, 3 or 4, otherwise 1), so a cut never splits a multi-byte sequence.
    /// charIndex counts characters. With chineseChar true, each multi-byte character counts as 2,
    /// so count measures width. Example: "中ab" with startIndex 0 and count 2 returns "中" when
    /// chineseChar is true and "中a" when it is false.
    /// </summary>
    public static string SubString(string str, int startIndex, int count, bool chineseChar = false)
    {
        if (string.IsNullOrEmpty(str)) return string.Empty;

        byte[] byteArr = System.Text.Encoding.UTF8.GetBytes(str);

        int byteLen = byteArr.Length;

        bool status = false;  // 当前是否读取到开始的值
        int i = 0;
        int pos = 0;

        int charIndex = 0;
        int start = 0;
        int end = startIndex + count;

        // pos advances by the previous character's byte length i, moving from one lead byte to the
        // next.
        for (; pos < byteLen; pos += i)
        {
            byte b = byteArr[pos];
            i = 1;

            if ((b & 0xf0) == 0x00)
            {
                i = 1;
            }
            else if ((b & 0xe0) == 0xc0)
            {//双字节
                i = 2;
            }
            else if ((b & 0xf0) == 0xe0) //three
            {
                i = 3;
            }
            else if ((b & 0xf8) == 0xf0) //four
            {
                i = 4;
            }

            // The end test runs before the current character is counted, so the character at which
            // charIndex already reaches end is left out. A wide character that starts below end is
            // kept even if it overruns it.
            if (status)
            {
                if (charIndex >= end)
                {
                    return System.Text.Encoding.UTF8.GetString(byteArr, start, pos - start);
                }
            }
            else
            {
                if (charIndex >= startIndex)
                {
                    status = true;
                    start = pos;
                }
            }

            if (chineseChar)
            {
                charIndex += (i > 1 ? 2 : 1);
            }
            else
            {
                charIndex += 1;
            }
        }

        

        // When the string ends before startIndex + count is reached, this returns the shorter
        // tail; it returns empty when startIndex is past the end.
        if (status)
        {
            return System.Text.Encoding.UTF8.GetString(byteArr, start, byteLen - start);
        }
        return string.Empty;
    }

    /// <summary>
    /// Example: 123456789 gives "1.23" plus the 00145_MathFigure text. 2345678 is divided by 10000
    /// with the fraction dropped, giving "234" plus the 00028_NumberLbl text. With min true, that
    /// second branch already starts at 10000.
    /// </summary>
    public static string GetItemCountString2(long num, bool min = false)
    {
        if (num >= 100000000)
        {
            float res = num / 100000000.0f;
            string yiStr = LauguageMgr.GetInstance().ShowText("00145_MathFigure");
            return string.Format("{0:F2}{1}", res, yiStr);
        }
        else if (num >= 1000000 || (min && num >= 10000))
        {
            num = (long)(num/10000);
            string wanStr = LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
            return string.Format("{0}{1}", num, wanStr);
        }
        else
        {
            return num.ToString();
        }
    }

    public static string GetItemCountString(long num, bool min = false)
    {
        return  PlayerMoneyToString(num);
    }

    /// <summary>
    /// Above 10^12, shows whole billions with B; above 10^9, whole millions with M, both with N0
    /// group separators. Example: 2500000000 gives "2,500M". Smaller values go to
    /// PlayerMoneyToString.
    /// </summary>
    public static string MoneyToString(long num, int d = 4)
    {
        if (num > 1000000000000)
        {
            return (num/1000000000).ToString("N0")+"B";
        }
        else if (num > 1000000000)
        {
            return (num/1000000).ToString("N0")+"M";
        }
        else
        {
            return PlayerMoneyToString(num);
        }
    }

    /// <summary>
    /// Keeps hundredths of the large unit, and the trailing zeros choose 0, 1 or 2 decimals.
    /// Examples: 150000000 becomes 150, giving "1.5", and 200000000 gives "2", both plus the
    /// 00145_MathFigure text. The lower branch keeps tenths, so 15300 becomes 15, giving "1.5".
    /// Division truncates: 199999999 gives "1.99".
    /// </summary>
    public static string MoneyToString2(long num, int d = 4)
    {
        if (num >= 100000000)
        {
            num = num/1000000;
            string yiStr = LauguageMgr.GetInstance().ShowText("00145_MathFigure");
            if (num % 100 == 0)
            {
                return string.Format("{0}{1}", (num / 100).ToString("D"), yiStr);
            }
            else if (num % 10 == 0)
            {
                return string.Format("{0}{1}", (num / 100.0).ToString("F1"), yiStr);
            }
            else
            {
                return string.Format("{0}{1}", (num / 100.0).ToString("F2"), yiStr);
            }
        }
        else if (num >= 10000)
        {
            num = num / 1000;
            string wanStr = LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
            if (num % 10 == 0)
            {
                return string.Format("{0}{1}", (num / 10).ToString("D"), wanStr);
            }
            else
            {
                return string.Format("{0}{1}", (num / 10.0).ToString("F1"), wanStr);
            }
        }
        else
        {
            return num.ToString("F0");
        }
    }

    /// <summary>
    /// convert money to a formatted string 
    /// </summary>
    /// <param name="money"> the value of money</param>
    public static string MoneyFormats(long money)
    {
        if (money > 1000000000000)
        {
            return (money/1000000000).ToString("N0") + "B";
        }
        else if (money > 1000000000)
        {
            return (money/1000000).ToString("N0") + "M";
        }
        else
        {
            return money.ToString("N0");
        }
    }

    /// <summary>
    /// The float quotient uses default ToString, so 1500 gives "1.5K" and decimals follow float
    /// precision. Values from 10^6 up to just below 10^10 use M, so 5e9 gives "5000M".
    /// </summary>
    public static string PriceFormats(float money)
    {
        if (money >= 10000000000)
        {
            return (money / 1000000000).ToString() + "B";
        }
        if (money >= 1000000)
        {
            return (money / 1000000).ToString() + "M";
        }
        if (money >= 1000)
        {
            return (money / 1000).ToString() + "K";
        }
        return money.ToString();
    }

    /// <summary>
    /// From 1000000, dividing by 10000 keeps hundredths of a million: 1230000 gives "1.23M" and
    /// 2000000 gives "2M". From 1000 it keeps tenths of a thousand: 1500 gives "1.5K" and 1040
    /// gives "1K". Results truncate and never round up.
    /// </summary>
    public static string PlayerMoneyToString(long num)
    {
        if (num >= 1000000)
        {
            num = num / 10000;
            string wanStr = "M";
            if (num % 100 == 0)
            {
                return string.Format("{0}{1}", (num / 100).ToString("D"), wanStr);
            }
            else if (num % 10 == 0)
            {
                return string.Format("{0}{1}", (num / 100.0).ToString("F1"), wanStr);
            }
            else
            {
                return string.Format("{0}{1}", (num / 100.0).ToString("F2"), wanStr);
            }
        }
        else if (num >= 1000)
        {
            num = num / 100;
            string wanStr = "K";
            if (num % 10 == 0)
            {
                return string.Format("{0}{1}", (num / 10).ToString("D"), wanStr);
            }
            else
            {
                return string.Format("{0}{1}", (num / 10.0).ToString("F1"), wanStr);
            }
        }
        else
        {
            return num.ToString("F0");
        }
    }

    /// <summary>
    /// Whole units only, with remainders dropped. Example: 250000000 gives "2" with the
    /// 00145_MathFigure text, and 99999 gives "9" with the 00028_NumberLbl text.
    /// </summary>
    public static string MoneyToStringFromQuestType(long num)
    {
        if (num >= 100000000)
        {
            num = num / 100000000;
            string yiStr = LauguageMgr.GetInstance().ShowText("00145_MathFigure");
            return string.Format("{0}{1}", num, yiStr);
        }
        else if (num >= 10000)
        {
            num = num / 10000;
            string wanStr = LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
            return string.Format("{0}{1}", num, wanStr);
        }
        else
        {
            return num.ToString("F0");
        }
    }

    /// <summary>
    /// Integer division drops the remainder: 2500 gives "2" followed by the 00146_MathFigure text.
    /// </summary>
    public static string GetSelectRoomCountString(int num)
    {
        if (num >= 10000)
        {
            return num / 10000 + LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
        }
        else if (num >= 1000)
        {
            return num/1000 + LauguageMgr.GetInstance().ShowText("00146_MathFigure");
        }
        else
        {
            return num.ToString();
        }
    }

    /// <summary>
    /// Keeps one truncated decimal. Example: 123456789 becomes 12, giving "1.2". 1234567 becomes
    /// 1234, giving "123.4" with the 00028_NumberLbl text.
    /// </summary>
    public static string GetHundredCountString(ulong num)
    {
        if (num >= 100000000)
        {
            num = (ulong)(num / 10000000);
            return (num / 10.0).ToString("N1") + LauguageMgr.GetInstance().ShowText("00145_MathFigure");
        }
        else if (num >= 1000000)
        {
            num = (ulong)(num / 1000);
            return (num / 10.0).ToString("N1") + LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
        }
        else
        {
            return num.ToString("N0");
        }
    }

    /// <summary>
    /// Same thresholds as MoneyToStringFromQuestType, with whole units and no decimals.
    /// </summary>
    public static string GetHundredCountStringInt(ulong num)
    {
        if (num >= 100000000)
        {
            num = (ulong)(num / 100000000);
            return string.Format("{0}{1}", num.ToString(), LauguageMgr.GetInstance().ShowText("00145_MathFigure"));
        }
        else if (num >= 10000)
        {
            num = (ulong)(num / 10000);
            return string.Format("{0}{1}", num.ToString(), LauguageMgr.GetInstance().ShowText("00028_NumberLbl"));
        }
        else
        {
            return num.ToString();
        }
    }

    /// <summary>
    /// Same scaling as GetHundredCountString, but the number and the unit come back separately.
    /// Returns true only when a unit was set. On false, sUnit keeps whatever the caller passed in.
    /// </summary>
    public static bool GetCountString(long num, ref string sNum, ref string sUnit)
    {
        if (num >= 100000000)
        {
            num = num / 10000000;
            sUnit = LauguageMgr.GetInstance().ShowText("00145_MathFigure");
            sNum = (num / 10.0).ToString("N1");
            return true;
        }
        else if (num >= 1000000)
        {
            num = num / 1000;
            sUnit = LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
            sNum = (num / 10.0).ToString("N1");
            return true;
        }
        else
        {
            sNum = num.ToString();
            return false;
        }
    }

    /// <summary>
    /// Shows an integer when the price divides evenly, otherwise one decimal: 10 and 4 give "2.5".
    /// duration must be nonzero, because zero makes the % throw DivideByZeroException.
    /// </summary>
    public static string CountPrice(int price, int duration)
    {
        if (price % duration == 0)
        {
            return (price / duration).ToString();
        }
        return ((double)price / duration).ToString("f1");
    }

    /// <summary>
    /// Treats each row's NeedExp as a cumulative threshold. Returns the first ID whose NeedExp
    /// exceeds exp, sets nextExp to the remaining amount and rewrites exp as progress past the
    /// previous row. Example: rows (1,100) and (2,300) with exp 150 return 2, with nextExp 150 and
    /// exp 50. If exp meets every row, the last ID is returned and both refs are untouched. A
    /// missing or empty config gives 0.
    /// </summary>
    public static int GetLvFromExp(ref int exp, ref int nextExp)
    {
        var list = new List<TExperienceCfg>();
        ArrayList configList = ConfigManager.GetInstance().GetConfigList<TExperienceCfg>();
        if (configList == null) return 0;
        for (int idx = 0; idx < configList.Count; idx++)
        {
            TExperienceCfg expItem = (TExperienceCfg)configList[idx];
            list.Add(expItem);
        }
        // Sorting by ID makes the walk independent of the order the config was loaded in.
        list = list.OrderBy(o => o.ID).ToList();
        var count = list.Count;
        int id = 0;
        int beforeVal = 0;
        for (int i = 0; i < count; i++)
        {
            TExperienceCfg item = list[i];
            if (exp < item.NeedExp)
            {
                nextExp = item.NeedExp - exp;
                exp -= beforeVal;
                return item.ID;
            }
            id = item.ID;
            beforeVal = item.NeedExp;
        }
        return id;
    }

    /// <summary>
    /// Same walk as the ref overload, without rewriting exp or reporting the remainder.
    /// </summary>
    public static int GetLvFromExp(int exp)
    {
        var list = new List<TExperienceCfg>();
        ArrayList configList = ConfigManager.GetInstance().GetConfigList<TExperienceCfg>();
        if (configList == null) return 0;
        for (int idx = 0; idx < configList.Count; idx++)
        {
            TExperienceCfg expItem = (TExperienceCfg)configList[idx];
            list.Add(expItem);
        }
        list = list.OrderBy(o => o.ID).ToList();
        var count = list.Count;
        int id = 0;
        for (int i = 0; i < count; i++)
        {
            TExperienceCfg item = list[i];
            if (exp < item.NeedExp)
            {
                return item.ID;
            }
            id = item.ID;
        }
        return id;
    }

    /// <summary>
    /// 获取HEAD URL
    /// </summary>
    public static string GetHeadUrl(byte[] bytes)
    {
        // The decoded string is returned as it is.
        return GetHeadUrl(CByteArray2String.Convent(bytes));
    }

    /// <summary>
    /// The key is the MD5 of the URL text computed by CalculateMD5.
    /// </summary>
    public static string GetKeyFromHeadUrl(string url)
    {
        return CalculateMD5.GetMD5(url);
    }

    public static string GetHeadUrl(string str)
    {
        return str;
    }

    /// <summary>
    /// Uses the head URL cached for uin. An empty URL or an unmatched host gives Guest. The first
    /// host check gives WX and the second gives QQ.
    /// </summary>
    public static LoginMode GetLoginModeByUin(ulong uin)
    {
        string url = InfoCache.Instance().GetCacheHeadUrl(uin);
        if (string.IsNullOrEmpty(url))
        {
            return LoginMode.Guest;
        }
        if (url.Contains("wx.qlogo.cn"))
        {
            return LoginMode.WX;
        }
        if (url.Contains("q.qlogo.cn"))
        {
            return LoginMode.QQ;
        }
        return LoginMode.Guest;
    }

    /// <summary>
    /// Maps a single digit 0–9 to one Chinese numeral character. Any other value gives an empty
    /// string, so multi-digit discounts must be split by the caller.
    /// </summary>
    public static string GetRenewDiscountStr(int discount)
    {
        switch (discount)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return "七";
            case 8:
                return "八";
            case 9:
                return "九";
            case 0:
                return "零";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Explicit client type codes win first. Any other code falls back to this device's GameInfo
    /// client type: Android gives 1, iPad or iPhone give 0, and anything else gives 1.
    /// </summary>
    public static int ClientTypeToPlatId(int clientType)
    {
        if (clientType == 64)
        {//android pad
            return 1; 
        }
        if (clientType == 13 || clientType == 65)
        {
            return 0;
        }
        if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_ANDROID)
        {
            return 1;
        }
        if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPAD || GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPHONE)
        {
            return 0;
        }
        return 1;
    }

    /// <summary> 
    /// 获取一键开始的场
    /// </summary>
    public static int GetQuickStartRoomId(List<RoomShow> cfgList, ref RoomShow pvpMatchCfg)
    {
        // Cleared first so it is null on every failure return. The SceneId comes from the first
        // room, in list order, whose jump range holds the player's coins. A MaxJumpGold of 0 means
        // no upper bound.
        pvpMatchCfg = null;
        PlayerModel model = DataReader.GetInstance().GetPlayerModel();
        if (model == null)
        {
            return -1;
        }
        if (cfgList == null || cfgList.Count == 0)
        {
            return -1;
        }
        long coin = model.PlayerPocketInfo.llCoin64;
        int minEnterCoin = int.MaxValue;
        for (int i = 0; i < cfgList.Count; i++)
        {
            RoomShow cfg = cfgList[i];
            if (cfg.EntryFee < minEnterCoin)
            {
                minEnterCoin = (int)cfg.EntryFee;
            }
            if (coin>= cfg.MinJumpGold)
            {
                if (coin< cfg.MaxJumpGold || cfg.MaxJumpGold == 0)
                {
                    pvpMatchCfg = cfg;
                    return cfg.SceneId;
                }
            }
        }
        // The loop only finishes without returning when no room matched, so minEnterCoin covers
        // every room here. -2 means the coins are below the cheapest EntryFee; -1 means no match
        // for another reason.
        if (coin < minEnterCoin)
        {
            return -2;
        }
        return -1;
    }
}
