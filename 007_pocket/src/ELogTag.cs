/*
 * Defines the log severity scale and a tag set that groups log messages by subsystem; tags carry
 * explicit consecutive values from Test 0 to Max 51.
 */
using System;

/// <summary>
/// Levels rise with severity, from Verbose 0 to Exception 7, so a threshold can be compared
/// numerically.
/// </summary>
public enum ELogLevel
{
    Verbose = 0,
    Debug = 1,
    Infomative = 2,
    Key = 3,
    Warning = 4,
    Error = 5,
    Fatal = 6,
    Exception = 7,
}

[Flags]
public enum ELogTag
{
    Test = 0,
    Event = 1,
    ResourceSys = 2,
    PreLoadSys = 3,
    SoundPlay = 4,
    UnityLog = 5,
    Task = 6,
    Login = 7,
    NetSys = 8,
    SceneLoad = 9,
    Res = 10,
    Share = 11,
    Avatar = 12,
    NetMsg = 13,
    Cache = 14,
    AI = 15,
    ReportProtocol = 16,
    PlayerInfo = 17,
    Buff = 18,
    Config = 19,
    System = 20,
    Broadcast = 21,
    UI = 22,
    Gift = 23,
    Apollo = 24,
    Home = 25,
    Item = 26,
    PvePvp = 27,
    TSDK = 28,
    StrangeIoc = 29,
    HttpReq = 30,
    ProtocolQueue = 31,
    Report = 32,
    Lottery = 33,
    Activity = 34,
    League = 35,
    Slots = 36,
    Wheel = 37,
    DataExchange = 38,
    Luck25 = 39,
    Chat = 40,
    RoundQuest = 41,
    Tutorial = 42,
    BlackJack = 43,
    Hundred = 44,
    StuffyBrand = 45,
    Title = 46,
    FaceBook = 47,
    BlackJackClassical = 48,
    BlackJackCrazy = 49,
    Market = 50,
    /// <summary>
    /// Max is 51, one past Market = 50, so it equals the number of tags before it and can bound a
    /// loop or size an array indexed by tag.
    /// </summary>
    Max = 51,
}
