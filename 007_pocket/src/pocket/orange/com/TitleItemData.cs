/*
 * Plain pairing of a title's item config with whether it is equipped, false by default.
 */
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    public class TitleItemData
    {
        public TItemInfoCfg RefItemCfg;
        public bool isEquip = false;
    }
}
