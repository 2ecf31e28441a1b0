namespace pocket.orange.com.Game
{
    /// <summary>Ids of the common hall messages, as the heartbeat handler names them.</summary>
    public enum EnumBackGameServer
    {
        SSKxxxVALUE_COMMON_MSG_ID_HEARTBEAT = ProctolId.ID_JOKER_HEART_BEAT,
    }

    /// <summary>Target entity of a message (the hall is the game server entity).</summary>
    public enum EMsgTargetType
    {
        EMT_HALL = EntityTypes.FE_GAME_SERVER,
    }
}

/// <summary>
/// Bits of the sign-in reply's dwFunctionSwitchMask; a set bit hides the feature.
/// </summary>
public enum ELoginMask : uint
{
    MONTHCARD = 1,
    SHARE = 2,
    ACTIVITY = 4,
    VIP = 8,
    NEW_TUTORIAL = 16,
}
