using System;
using System.Collections;
using System.Reflection;
using System.Security;

namespace com.orange.ixvelin.bgame
{
    /// <summary>
    /// Reads one config table (Resources/XML/&lt;ConfigName&gt;.xml) through XMLReader: every
    /// root child named like the row type is a row, and each of its child tags fills the row's
    /// field of that name. DataList keeps the file order, DataMap is keyed by the key field, whose
    /// integer value is found from any integer type (a short talk id finds an int ID).
    /// </summary>
    public abstract class XmlCfgLoader<T> : IConfigLoader where T : TConfig, new()
    {
        private tagTResHeadAll resHeadAll;
        private ArrayList DataList = new ArrayList();
        private Hashtable DataMap = new Hashtable(new KeyComparer());
        private readonly string _configName;
        private readonly FieldInfo _keyField;

        protected XmlCfgLoader(string configName, string keyField)
        {
            _configName = configName;
            _keyField = typeof(T).GetField(keyField);
        }

        public string ConfigName
        {
            get { return _configName; }
        }

        /// <summary>
        /// Tags that match no field are skipped. A value that does not parse as the field's type
        /// fails the whole table; rows read before it stay.
        /// </summary>
        public int ReadDataFromXmlBuffer(ref byte[] buffer)
        {
            DataList.Clear();
            DataMap.Clear();
            if (buffer == null)
                return -1;

            SecurityElement root = null;
            int ret = XMLReader.LoadFromMomory(ref buffer, ref resHeadAll, ref root);
            if (ret != 0)
                return ret;

            string rowTag = typeof(T).Name;
            for (int i = 0; i < root.Children.Count; i++)
            {
                SecurityElement node = root.Children[i] as SecurityElement;
                if (node == null || node.Tag != rowTag)
                    continue;
                T row = new T();
                for (int j = 0; j < node.Children.Count; j++)
                {
                    SecurityElement field = (SecurityElement)node.Children[j];
                    FieldInfo info = typeof(T).GetField(field.Tag);
                    if (info == null)
                        continue;
                    try
                    {
                        info.SetValue(row, Convert.ChangeType(field.Text ?? string.Empty, info.FieldType));
                    }
                    catch (FormatException)
                    {
                        Log.E(ELogTag.Config, "{0}: bad {1} '{2}'", _configName, field.Tag, field.Text);
                        return -3;
                    }
                }
                DataList.Add(row);
                // A repeated key keeps the later row in the map.
                DataMap[_keyField.GetValue(row)] = row;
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

        /// <summary>Integer keys compare by value, whatever their type; other keys as they are.</summary>
        private class KeyComparer : IEqualityComparer
        {
            public new bool Equals(object x, object y)
            {
                return object.Equals(Value(x), Value(y));
            }

            public int GetHashCode(object key)
            {
                return Value(key).GetHashCode();
            }

            private static object Value(object key)
            {
                TypeCode code = Convert.GetTypeCode(key);
                return code >= TypeCode.SByte && code <= TypeCode.UInt64 ? Convert.ToDecimal(key) : key;
            }
        }
    }

    /// <summary>
    /// A tip shown while a scene loads.
    /// </summary>
    public class TLoadingTipsCfg : TConfig
    {
        public int ID;
        public string Tips;
    }

    public class LoadingTipsCfgLoader : XmlCfgLoader<TLoadingTipsCfg>
    {
        public LoadingTipsCfgLoader() : base("LoadingTipsCfg", "ID") { }
    }

    /// <summary>
    /// An emoticon of the chat box.
    /// </summary>
    public class TEmotionCfg : TConfig
    {
        public int ID;
        public string Name;
        public string Icon;
    }

    public class EmotionCfgLoader : XmlCfgLoader<TEmotionCfg>
    {
        public EmotionCfgLoader() : base("EmotionCfg", "ID") { }
    }

    public enum ETalkCfgType
    {
        ETALKCFG_TYPE_BIAOQING = 1,
    }

    /// <summary>
    /// A table chat entry: a text or an expression (TalkType) for a home game mode (ModeType).
    /// For expressions Content names the effect, VoiceMale the icon sprite and VoiceFamale the
    /// two sounds "first,second" ("none" for no sound).
    /// </summary>
    public class TChatCfg : TConfig
    {
        public int Key;
        public int TalkType;
        public int ModeType;
        public string Content;
        public string VoiceMale;
        public string VoiceFamale;
    }

    public class ChatCfgLoader : XmlCfgLoader<TChatCfg>
    {
        public ChatCfgLoader() : base("ChatCfg", "Key") { }
    }

    /// <summary>
    /// A tutorial step: its text and the sound played with it.
    /// </summary>
    public class TTutorialCfg : TConfig
    {
        public int ID;
        public string Content;
        public string Sound;
    }

    public class TutorialCfgLoader : XmlCfgLoader<TTutorialCfg>
    {
        public TutorialCfgLoader() : base("TutorialCfg", "ID") { }
    }

    /// <summary>
    /// A packaged reward: the event that grants it (a RewardConfigType) and that event's
    /// parameter. No table of them is registered with ConfigManager.
    /// </summary>
    public class TPackageRewardCfg : TConfig
    {
        public int RewardEvent;
        public int EventPara;
    }
}
