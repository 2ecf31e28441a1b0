/*
 * Popup UI identifiers numbered 0 to 5, marked with a fixed COM Guid attribute.
 */
using System.Runtime.InteropServices;
namespace pocket.orange.com
{
    [Guid("2288F392-4DCF-4433-9C18-BBB958581059")]
    public enum UIName
    {
        ACTIVITY = 0,
        DAILYGOLD,
        SIGNREWARD,
        BACKPACK,
        BROKEN,
        ACTIVITYPOPUP
    }
}
