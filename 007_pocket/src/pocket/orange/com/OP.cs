/*
 * Two-member operation code, where ADD is 0 and therefore the default value.
 */
namespace pocket.orange.com
{
    public enum OP
    {
        ADD = 0,

        REMOVE = 1
    }
}
