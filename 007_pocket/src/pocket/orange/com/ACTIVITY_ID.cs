/*
 * Lists activity type codes as one enum with explicit values in two runs, 1 to 12 with gaps and 30
 * to 35, so a code maps to a member only by exact value.
 */
namespace pocket.orange.com
{
    public enum ACTIVITY_ID
    {
        ACTIVITY_TYPE_LOGIN_SEND = 1,
        ACTIVITY_TYPE_FIRST_CHARGE = 2,
        ACTIVITY_TYPE_LOTTERY = 4,
        ACTIVITY_TYPE_SINGLE_CHALLENGE = 5,
        ACTIVITY_TYPE_TOTAL_CHARGE = 6,
        ACTIVITY_TYPE_WEALTH_RANKING = 7,
        ACTIVITY_TYPE_POINTS_RANKING = 8,
        ACTIVITY_TYPE_RECORD_CHARGE = 9,
        ACTIVITY_TYPE_TOTAL_LOGIN = 11,
        ACTIVITY_TYPE_LOTTERY_INFO = 12,
        ACTIVITY_TYPE_TREASUREBOX = 30,
        ACTIVITY_TYPE_SLOTS = 31,
        ACTIVITY_TYPE_WHEEL = 32,
        ACTIVITY_TYPE_TASK_GIFT = 33,
        ACTIVITY_TYPE_LUCK25 = 34,
        ACTIVITY_TYPE_ONLINE_REWARD_BOX = 35,
    }
}
