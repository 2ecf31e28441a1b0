/*
 * Signal that carries a command string and a payload to RoundQuestUI; the constants are the
 * command strings.
 */
namespace pocket.orange.com
{
    public class RoundQuestSignal : strange.extensions.signal.impl.Signal<string, object>
    {
        //随机任务数
        public const string CMD_ROUND_TIME_COUNT_QUEST = "CMD_ROUND_TIME_COUNT_QUEST";
        //开局任务
        public const string CMD_GAME_START_QUEST = "CMD_GAME_START_QUEST";
        //领奖
        public const string CMD_GET_REWARD = "CMD_GET_REWARD";

        /// <summary>
        /// Its string value differs from the constant's name, so listeners must compare against the
        /// constant.
        /// </summary>
        public const string CMD_INIT_LUCK_VIEW_QUEST_ICON_BTN = "CMD_INIT_ROUND_QUEST_ICON_BUTTON";
    }
}
