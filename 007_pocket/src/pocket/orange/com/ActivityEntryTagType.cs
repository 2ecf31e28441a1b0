/*
 * Tag kinds for an activity entry, with 0 meaning no tag.
 */
namespace pocket.orange.com
{
    public enum ActivityEntryTagType
    {
        ACTIVITY_ENTRY_TAG_NULL = 0,
        ACTIVITY_ENTRY_TAG_HOT  = 1,
        ACTIVITY_ENTRY_TAG_NEW  = 2,
        ACTIVITY_ENTRY_TAG_TIME = 3
    } 
}
