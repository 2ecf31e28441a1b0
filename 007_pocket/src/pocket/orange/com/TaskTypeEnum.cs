/*
 * Task categories numbered implicitly from 0 in declaration order, so DAILY is the default.
 */
namespace pocket.orange.com
{

    public enum TaskTypeEnum
    {
        DAILY = 0,
        ACTIVITY,
        WEEKLY,
        GROWN
    }
}
