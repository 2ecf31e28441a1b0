namespace com.orange.ixvelin.bgame
{
    /// <summary>
    /// An item: its name and description, Limit 1 for an item that lasts a time (0 counts), its
    /// quality level (frame and name colour), and for titles the proficiency that earns it.
    /// The id's leading digits give its kind (IDUtil).
    /// </summary>
    public class TItemInfoCfg : TConfig
    {
        public int ID;
        public string Name;
        public string Desc;
        public int Limit;
        public int QualityLv;
        public int Proficiency;
    }

    public class ItemInfoCfgLoader : XmlCfgLoader<TItemInfoCfg>
    {
        public ItemInfoCfgLoader() : base("ItemInfoCfg", "ID") { }
    }
}
