/*
 * Singleton that owns one loader per static config type and answers lookups by type. The private
 * constructor fixes which types exist. Initialize reads each loader's config asset as bytes
 * through the asset manager and hands the bytes to that loader, so lookups only return data after
 * it has run. GetConfigList, GetConfigListWithFilter and GetConfig pick the loader by the
 * requested type and return null for unregistered types. The reward helpers filter the package
 * reward list by event type and parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.orange.ixvelin.bgame;

/// <summary>
/// 静态配置管理
/// </summary>
public class ConfigManager
{
    /// <summary>
    /// Keyed by config class; Dictionary.Add throws if the same type is registered twice.
    /// </summary>
    private Dictionary<Type, IConfigLoader> _configMap;

    private static ConfigManager _instance;
    private static System.Object _lockHelper = new System.Object();

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigManager"/> class.
    /// </summary>
    private ConfigManager()
    {
        // 在此添加配置类型
        _configMap = new Dictionary<Type, IConfigLoader>();
		_configMap.Add(typeof(TLoadingTipsCfg), new LoadingTipsCfgLoader());
		_configMap.Add(typeof(TEmotionCfg), new EmotionCfgLoader());
        _configMap.Add(typeof(TChatCfg), new ChatCfgLoader());
        _configMap.Add(typeof(TTutorialCfg), new TutorialCfgLoader());
        _configMap.Add(typeof(TItemInfoCfg), new ItemInfoCfgLoader());
        _configMap.Add(typeof(TQuestCfg), new QuestCfgLoader());
        _configMap.Add(typeof(TExperienceCfg), new ExperienceCfgLoader());
        _configMap.Add(typeof(TRandomQuestInTFCfg), new RandomQuestInTFCfgLoader());

    }

    /// <summary>
    /// 获取配置管理器的单例实例
    /// </summary>
    /// <returns>配置管理器的实例</returns>
    public static ConfigManager GetInstance()
    {
        // Double-checked locking: the unlocked test skips the lock once the instance exists, and
        // the second test inside the lock stops two threads from both constructing it.
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new ConfigManager();
                }
            }
        }

        return _instance;
    }

    /// <summary>
    /// 初始化静态配置
    /// </summary>
    /// <returns>The initialize.</returns>
    public IEnumerator Initialize()
    {

        // Loaders are visited in dictionary enumeration order; the code sets no load order between
        // config types.
        IEnumerator configEnumerator = _configMap.GetEnumerator();
        while(configEnumerator.MoveNext()){
            KeyValuePair<Type, IConfigLoader> pairs = (KeyValuePair<Type, IConfigLoader>)configEnumerator.Current;
            IConfigLoader loader = pairs.Value;
            // buf is null when the asset or its bytes are missing, and is passed to the loader as
            // is.
            byte[] buf = this.LoadConfig(loader.ConfigName);
            loader.ReadDataFromXmlBuffer(ref buf);
        }

        // All loading happens synchronously on the first MoveNext; the coroutine yields once,
        // after every loader has been fed.
        yield return null;
    }

    /// <summary>
    /// 读取配置数据
    /// </summary>
    public byte[] LoadConfig(string configName)
    {
        // Any missing asset or empty asset value ends in a null result, with no log line on this
        // path.
        Asset asset = AssetManager.GetInstance().LoadAsset(configName, eAssetType.Config, null);
        if (asset == null || asset.Value == null)
        {
            return null;
        }

        TextAsset data = asset.Value as TextAsset;
        if (data == null)
        {
            Log.W(ELogTag.ResourceSys, "Can't read config data from {0}", configName);
            return null;
        }

        byte[] bytes = data.bytes;
        if (bytes == null)
        {
            Log.E(ELogTag.ResourceSys, "Can't get config data from {0}", configName);
            return null;
        }
        return bytes;
    }


    /// <summary>
    /// 获取配置列表
    /// </summary>
    public ArrayList GetConfigList<T>()
    {
        // Returns the loader's own list, so callers see the same ArrayList the loader holds.
        if (_configMap.ContainsKey(typeof(T)))
            return _configMap[typeof(T)].GetConfigList();
        return null;
    }


    /// <summary>
    /// 按需配置列表
    /// </summary>
    /// <returns>The config list with filter.</returns>
    /// <param name="function">Function.</param>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public List<T> GetConfigListWithFilter<T>(Predicate<T> function) where T : TConfig
    {
        ArrayList configList = this.GetConfigList<T>();
        if (configList == null)
            return null;

        List<T> resultList = new List<T>();
        for (int i = 0; i < configList.Count; i++)
        {
            // Entries that are not T become null and are skipped, so the predicate only ever sees
            // non-null T items.
            T item = configList[i] as T;
            if (item != null && function(item))
            {
                resultList.Add(item);
            }
        }

        return resultList;
    }

    /// <summary>
    /// 获取配置
    /// </summary>
    public T GetConfig<T>(object key) where T : TConfig
    {
        if (_configMap.ContainsKey(typeof(T)))
        {
            Hashtable table = _configMap[typeof(T)].GetConfigMap();
            // Hashtable lookup uses object equality, so the key's boxed type must match the stored
            // keys; for example, boxed int 5 and boxed long 5 are not equal.
            if (table.ContainsKey(key))
            {
                return table[key] as T;
            }
        }

        return null;
    }

    //多语言配置
    public string GetLanguage(string key, params System.Object[] args)
    {
        // Returns the key unchanged; args are ignored.
        return key;
    }




    /// <summary>
    /// 按奖励类型获取所有奖励配置
    /// </summary>
    /// <returns>该类型的奖励配置列表</returns>
    public List<TPackageRewardCfg> GetRewardCfg(RewardConfigType type)
    {
        List<TPackageRewardCfg> rewardList = new List<TPackageRewardCfg>();

        ArrayList configList = ConfigManager.GetInstance().GetConfigList<TPackageRewardCfg>();
        if (configList != null)
        {
            IEnumerator enumerator = configList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TPackageRewardCfg config = enumerator.Current as TPackageRewardCfg;
                // RewardEvent is compared with the enum's integer value; every matching entry is
                // collected in list order.
                if (config.RewardEvent == (int)type)
                {
                    rewardList.Add(config);
                }
            }
        }

        // rewardList is never null here; an empty result logs a config error but is still returned
        // as an empty list.
        if (rewardList == null || rewardList.Count == 0)
        {
            Log.E(ELogTag.Config, " Config Error");
        }
        return rewardList;
    }

    public TPackageRewardCfg GetRewardCfg(RewardConfigType type, int para)
    {
        ArrayList configList = ConfigManager.GetInstance().GetConfigList<TPackageRewardCfg>();
        if (configList != null)
        {
            IEnumerator enumerator = configList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                TPackageRewardCfg config = enumerator.Current as TPackageRewardCfg;
                // Returns the first entry in list order that matches both the event type and the
                // parameter, or null if none does.
                if (config.RewardEvent == (int)type && config.EventPara == para)
                {
                    return config;
                }
            }
        }
        
        return null;
    }
}
