/// <summary>
/// Keys of the chat / expression table (TChatCfg.Key) that the code treats specially: key 303 is
/// the expression drawn in two directions (its effect has _L and _R forms), as HeGuanManager and
/// the crazy room also treat it.
/// </summary>
public enum BCHAT_ENUM
{
    BCHAT_KEY_ANGRY = 303,
}
