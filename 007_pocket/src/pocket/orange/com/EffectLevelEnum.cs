/*
 * Three ordered levels starting at 1, so the default value 0 names no member.
 */
namespace pocket.orange.com
{
    public enum EffectLevelEnum
    {
        LOW = 1 ,
        MIDDLE = 2,
        HIGH = 3,
    }
}
