using UnityEngine;

/// <summary>
/// Values 1 to 3 match TO_TALK_TYPE member for member.
/// </summary>
public enum BJackCrazyTalkType {
    /// <summary>
    /// BlackJackCrazy 快捷道具
    /// </summary>
    BJ_TALK_EXPRESS=1,
    /// <summary>
    /// BlackJackCrazy 快捷短语
    /// </summary>
    BJ_TALK_QUICK_TALK=2,
    /// <summary>
    /// BlackJackCrazy 炫彩表情
    /// </summary>
    BJ_TALK_MAGIC_EXPRESS=3,
}
