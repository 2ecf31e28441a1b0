using System;
using System.Collections;
using System.Security;

namespace com.orange.ixvelin.bgame
{
    /// <summary>
    /// Where a quest shows; the kind is the id's small type (IDUtil.GetItemSmallTypeByID).
    /// </summary>
    public enum EShowInFaceType
    {
        DAYLYTASK = 1,
    }

    /// <summary>
    /// A quest: when it begins ("yyyy-MM-dd HH:mm:ss", TimeHelper.GetUTCFromTimeStr) and, for daily
    /// quests, the hour of the day it starts again.
    /// </summary>
    public class TQuestCfg : TConfig
    {
        public int ID;
        public string BeginTime;
        public int BeginHour;
    }

    public class QuestCfgLoader : XmlCfgLoader<TQuestCfg>
    {
        public QuestCfgLoader() : base("QuestCfg", "ID") { }
    }

    /// <summary>
    /// A level: the experience that ends it (rows ascend by ID).
    /// </summary>
    public class TExperienceCfg : TConfig
    {
        public int ID;
        public int NeedExp;
    }

    public class ExperienceCfgLoader : XmlCfgLoader<TExperienceCfg>
    {
        public ExperienceCfgLoader() : base("ExperienceCfg", "ID") { }
    }

    /// <summary>One room's prize of a round quest: how many of the quest's PrizeItem.</summary>
    public class TQuestScenePrize
    {
        public int PrizeItemCnt;
    }

    /// <summary>
    /// A round quest at a table: its text, the prize item (coins or diamonds) and a prize per room,
    /// ScenePrize[(RoomId - 1) % SceneCount].
    /// </summary>
    public class TRandomQuestInTFCfg : TConfig
    {
        public int ID;
        public string DescAll;
        public int PrizeItem;
        public int SceneCount;
        public TQuestScenePrize[] ScenePrize;
    }

    /// <summary>
    /// Loads "RandomQuestInTFCfg": rows &lt;TRandomQuestInTFCfg&gt; with ID, DescAll, PrizeItem,
    /// SceneCount and one &lt;ScenePrize&gt;&lt;PrizeItemCnt&gt;n&lt;/PrizeItemCnt&gt;&lt;/ScenePrize&gt;
    /// per room, in room order. Int32.Parse throws on text that is not a number.
    /// </summary>
    public class RandomQuestInTFCfgLoader : IConfigLoader
    {
        tagTResHeadAll resHeadAll;
        ArrayList DataList = new ArrayList();
        Hashtable DataMap = new Hashtable();

        public string ConfigName
        {
            get { return "RandomQuestInTFCfg"; }
        }

        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            DataList.Clear();
            DataMap.Clear();
            if (buffer == null)
            {
                return -1;
            }
            SecurityElement root = null;
            int ret = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref root);
            if (ret != 0)
            {
                return ret;
            }
            for (int i = 0; i < root.Children.Count; i++)
            {
                SecurityElement node = root.Children[i] as SecurityElement;
                if (node == null || node.Tag != "TRandomQuestInTFCfg" || node.Children == null)
                {
                    continue;
                }
                TRandomQuestInTFCfg row = new TRandomQuestInTFCfg();
                ArrayList prizes = new ArrayList();
                foreach (SecurityElement field in node.Children)
                {
                    switch (field.Tag)
                    {
                        case "ID":
                            row.ID = Int32.Parse(field.Text);
                            break;
                        case "DescAll":
                            row.DescAll = field.Text;
                            break;
                        case "PrizeItem":
                            row.PrizeItem = Int32.Parse(field.Text);
                            break;
                        case "SceneCount":
                            row.SceneCount = Int32.Parse(field.Text);
                            break;
                        case "ScenePrize":
                            TQuestScenePrize prize = new TQuestScenePrize();
                            SecurityElement cnt = field.SearchForChildByTag("PrizeItemCnt");
                            if (cnt != null)
                            {
                                prize.PrizeItemCnt = Int32.Parse(cnt.Text);
                            }
                            prizes.Add(prize);
                            break;
                    }
                }
                row.ScenePrize = (TQuestScenePrize[])prizes.ToArray(typeof(TQuestScenePrize));
                DataList.Add(row);
                DataMap[row.ID] = row;
            }
            return 0;
        }

        public ArrayList GetConfigList()
        {
            return DataList;
        }

        public Hashtable GetConfigMap()
        {
            return DataMap;
        }
    }
}
