using System;
namespace pocket.orange.com
{
    public class ItemUseData
    {
        public Int32 itemId;
        public bool useFlag;
        public bool turnUsed;

        public ItemUseData()
        {
        }
    }
}
