/*
 * Declares the task signal, which carries a command string and a payload, along with three
 * command-name constants. Also declares an achievement signal and a skip signal that carries an
 * ActivityEntryGotoType target.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class TaskSignal : Signal<string, object>
    {
        public const string CMD_REQ_QUEST_DATA = "CMD_REQ_QUEST_DATA";
        public const string CMD_RSP_ONE_QUEST_PRIZE = "CMD_RSP_ONE_QUEST_PRIZE";
        public const string CMD_RSP_ONE_KEY_GET_PARIZE = "CMD_RSP_ONE_KEY_GET_PARIZE";
    }

    public class OpenAchievementSignal : Signal { }

    public class QuesSkiptSignal : Signal<ActivityEntryGotoType> { }
}
