/*
 * Value type pairing an item ID and flag with a byte action code.
 */
namespace pocket.orange.com
{
    public struct ItemFlagData
    {
        // 道具id
        public int itemId;
        // 道具动作类型0增1去
        public byte operType;
        // 道具标记
        public int flag;
    }
}
