/*
 * Link kind codes, where LINK is 0 and is therefore the default.
 */
namespace pocket.orange.com
{
    public enum ParaTypeEnum
    {
        LINK = 0,
        WEB_LINK = 1
    }
}
