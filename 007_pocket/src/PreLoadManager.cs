/*
 * Reads the PreLoadConfig asset and uses it in three ways. It builds per-level lists of assets to
 * load when a level loads. It builds key sets whose assets are kept (IsStay), either for the whole
 * game or for one game cache type. It also builds a global list that is loaded in the background
 * one asset at a time. AssetManager.AddAsset calls OnAssetLoaded for each newly registered asset,
 * and ProcessCacheAssets switches the active cache type and releases assets kept for the previous
 * one. Initialize must run first to parse the config and start the background load; afterwards
 * "Event_10000" starts or stops that load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using pocket.orange.com;
using System.Xml;
using UnityEngine;
using System.Security;

public class PreLoadManager
{
    /// <summary>
    /// True while the background coroutine runs; stops PreloadGlobalSilence(true) from starting a
    /// second one.
    /// </summary>
    private bool _isPreloadingGlobal;
    /// <summary>
    /// Level name mapped to the items to load for it, filled by ReadSceneNode.
    /// </summary>
    public Dictionary<string, List<PreloadItem>> PreloadMap;
    /// <summary>
    /// Global background-load items keyed by bundle path key; OnPreLoaded removes each finished
    /// one, so Count is the number still outstanding.
    /// </summary>
    public Dictionary<string, PermanentItem> GlobalPreloadMap;
    /// <summary>
    /// Unity treats a yielded int like null, so each yield of this value waits one frame.
    /// </summary>
    const int FramesPerCnt = 20;
    /// <summary>
    /// Keys whose assets are kept for the whole game, whatever the current cache type.
    /// </summary>
    private readonly HashSet<string> _globalCacheAssets = new HashSet<string>();
    /// <summary>
    /// Keys to keep for each non-global cache type.
    /// </summary>
    private readonly Dictionary<CacheType, HashSet<string>> _cacheAssets = new Dictionary<CacheType, HashSet<string>>();
    /// <summary>
    /// Assets marked IsStay under the current non-global type; ProcessCacheAssets clears their flag
    /// when the type changes.
    /// </summary>
    private readonly List<Asset> _oldCached = new List<Asset>();
    /// <summary>
    /// Current cache type; while it is Global, OnAssetLoaded checks only _globalCacheAssets.
    /// </summary>
    private CacheType _cacheType = CacheType.Global;
    
    /// <summary>
    /// Set to false when a background load is issued and back to true by OnPreLoaded, so only one
    /// background load is in flight at a time.
    /// </summary>
    private bool _canLoad;
    /// <summary>
    /// Snapshot of GlobalPreloadMap, so OnPreLoaded can remove entries while the coroutine walks
    /// the items.
    /// </summary>
    private readonly List<PermanentItem> _tmpItems = new List<PermanentItem>();
    /// <summary>
    /// Kept so StopCoroutine can stop this exact routine.
    /// </summary>
    private IEnumerator _preloadRoutine;

    private static readonly object LockHelper = new object();
    private static PreLoadManager _instance;
    
    private PreLoadManager()
    {
        PreloadMap = new Dictionary<string, List<PreloadItem>>();
        GlobalPreloadMap = new Dictionary<string, PermanentItem>();    
    }

    public bool IsReady
    {
        get
        {
            // True once at most three global items remain, and also while the map is empty, such
            // as before the config is read.
            return GlobalPreloadMap.Count <= 3;
        }
    }
	/// <summary>
	/// Same double-checked creation as AssetManager.GetInstance.
	/// </summary>
	public static PreLoadManager GetInstance()
	{
        if (_instance == null)
        {
            lock (LockHelper)
            {
                if (_instance == null)
                {
                    _instance = new PreLoadManager();
                }
            }
        }
		return _instance;
	}
    public void Initialize()
    {
        // Must come before the preload start, which does nothing while GlobalPreloadMap is empty.
        LoadPreLoadConfigSmall();
        //预加载常驻的公共资源
        PreloadGlobalSilence(true);
        Messenger<bool>.AddListener("Event_10000", this.PreloadGlobalSilence);
    }

    public void Destroy()
    {
        Messenger<bool>.RemoveListener("Event_10000", this.PreloadGlobalSilence);
        // The next GetInstance builds a fresh manager with empty maps; a running background
        // coroutine is not stopped here.
        _instance = null;
    }

    public void ProcessCacheAssets(string level)
    {
        var newType = CacheType.Global;
        // Only "BlackJackScene" has an effect; any other level returns early and leaves the type
        // and kept assets unchanged.
        if (level == "BlackJackScene")
        {
            newType = CacheType.BlackJack;
        }
        else
        {
            return;
        }
        if (_cacheType != newType)
        {
            // Clearing IsStay on the previous type's assets lets a later
            // AssetManager.DisposeAllAsset free them.
            for (int i = 0; i < _oldCached.Count; i++)
            {
                _oldCached[i].IsStay = false;
            }
            _oldCached.Clear();
        }
        _cacheType = newType;
    }


    public void OnLoadLevel(string level)
    {
        // Without a CoroutineManager instance the level preload is skipped.
        if (CoroutineManager.Instance == null)
        {
            return;
        }
        CoroutineManager.Instance.StartCoroutine(Load(level));
    }



    public void OnAssetLoaded(Asset asset)
    {
        // Global keys take priority; otherwise only the set for the current non-global type is
        // checked.
        if (_globalCacheAssets.Contains(asset.BundlePathKey))
        {
            asset.IsStay = true;
        }
        else if (_cacheType != CacheType.Global)
        {
            CheckAsset(_cacheType, asset);
        }
    }

    /// <summary>
    /// Marks the asset IsStay if its key is in the set for this type, and records it for release on
    /// the next type change.
    /// </summary>
    private void CheckAsset(CacheType type, Asset asset)
    {
        HashSet<string> target;
        if (!_cacheAssets.TryGetValue(type, out target))
        {
            return;
        }
        if (target.Contains(asset.BundlePathKey))
        {
            asset.IsStay = true;
            if (type != CacheType.Global)
            {
                _oldCached.Add(asset);
            }
        }
    }

    /// <summary>
    /// Parses the config with XMLReader into a SecurityElement tree; any non-zero result aborts.
    /// Top-level "scene" children fill PreloadMap, "permanent" children fill the keep sets and
    /// GlobalPreloadMap, and other tags are ignored. Only PreloadMap is cleared first.
    /// </summary>
    void LoadPreLoadConfigSmall()
    {
        PreloadMap.Clear();
        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 0 {0}", Environment.TickCount);
        Asset asset = AssetManager.GetInstance().LoadAsset("PreLoadConfig", eAssetType.GameCig, null);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 1 {0}", Environment.TickCount);
        TextAsset tAsset = asset.Value as TextAsset;
        if (tAsset == null)
        {
            return;
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 2 {0}", Environment.TickCount);
        byte[] byteArray = tAsset.bytes;
        SecurityElement dataNode = null;
        tagTResHeadAll file = null;

        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 3 {0}", Environment.TickCount);

        int iRetLoad = XMLReader.LoadFromMomory(ref byteArray, ref file, ref dataNode);
        if (iRetLoad != 0)
        {
            return;
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 4 {0}", Environment.TickCount);


        if (dataNode.Children.Count > 0)
        {
            for (int i = 0; i < dataNode.Children.Count; i++)
            {
                SecurityElement scene = dataNode.Children[i] as SecurityElement;
                if (scene == null)
                {
                    continue;
                }

                switch (scene.Tag)
                {
                    case "scene":
                        ReadSceneNode(scene);                        
                        break;
                    case "permanent":
                        ReadPermanentNode(scene);
                        break;
                }
            }
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfigSmall 5 {0}", Environment.TickCount);
    }

    /// <summary>
    /// Items without asset_name or asset_type are skipped. asset_type must be an integer, which is
    /// cast to eAssetType, and a repeated key makes GlobalPreloadMap.Add throw.
    /// </summary>
    void ReadPreloadCacheNode(CacheType cacheType, SecurityElement dataNode) {
        // read each item
        for (int i = 0; i < dataNode.Children.Count; i++)
        {
            SecurityElement item = dataNode.Children[i] as SecurityElement;
            if(item == null){
                continue;
            }
            string assetName = item.Attribute("asset_name");
            if(string.IsNullOrEmpty(assetName)) {
                continue;
            }
            PermanentItem data = new PermanentItem();
            data.AssetName = assetName;
            string assetType = item.Attribute("asset_type");
            if(string.IsNullOrEmpty(assetType)) {
                continue;
            }
            data.AssetType = (eAssetType)int.Parse(assetType);
            data.BundlePathKey = AssetManager.GetInstance().GetBundlePath(data.AssetName, data.AssetType);
            GlobalPreloadMap.Add(data.BundlePathKey, data);
        }        
    }

    void ReadCacheNode(CacheType cacheType, SecurityElement dataNode)
    {
        // asset_name is not checked here; a missing name formats as empty, so the key is just the
        // folder prefix.
        HashSet<string> target = new HashSet<string>();
        // read each item
        for (int i = 0; i < dataNode.Children.Count; i++)
        {
            SecurityElement item = dataNode.Children[i] as SecurityElement;
            if (item == null)
            {
                continue;
            }
            string assetName = item.Attribute("asset_name");
            string assetType = item.Attribute("asset_type");
            if (string.IsNullOrEmpty(assetType))
            {
                continue;
            }
            eAssetType type = (eAssetType)int.Parse(assetType);
            string key = (AssetManager.GetInstance().GetBundlePath(assetName, type));
            target.Add(key);
        }
        // Global sets are merged. For other types, a second cache node of the same type makes
        // _cacheAssets.Add throw.
        if (cacheType == CacheType.Global)
        {
            _globalCacheAssets.UnionWith(target);
        }
        else
        {
            _cacheAssets.Add(cacheType, target);
        }
    }

    void ReadPermanentNode(SecurityElement dataNode)
    {
        for (int i = 0; i < dataNode.Children.Count; i++)
        {
            SecurityElement item = dataNode.Children[i] as SecurityElement;
            if (item == null)
            {
                continue;
            }
            // The type attribute chooses the cache type; unrecognised values stay Global.
            // "Preload" items go to the background list, while all others become keep sets.
            var type = CacheType.Global;
            string tType = item.Attribute("type");
            if (tType.Equals("blackjack"))
            {
                type = CacheType.BlackJack;
            }
            else if (tType.Equals("luck25"))
            {
                type = CacheType.Luck25;
            }
            else if (tType.Equals("hundred"))
            {
                type = CacheType.Hundred;
            }
            else if (tType.Equals("stuffy")) {
                type = CacheType.StuffyBrand;
            }else if(tType.Equals("Preload"))
            {
                type = CacheType.Preload;
            }
            if(type == CacheType.Preload) {
                ReadPreloadCacheNode(type, item);
            } else {
                ReadCacheNode(type, item);
            }
        }
    }

    void ReadSceneNode(SecurityElement dataNode)
    {
        List<PreloadItem> preLoadList = new List<PreloadItem>();
        string level = dataNode.Attribute("level");
        // A scene without a level attribute is ignored. A repeated level makes PreloadMap.Add
        // throw.
        if (string.IsNullOrEmpty(level))
        {
            return;
        }
        // The list is registered before it is filled, so the items added below appear in
        // PreloadMap.
        PreloadMap.Add(level, preLoadList);

        for (int i = 0; i < dataNode.Children.Count; i++)
        {
            SecurityElement item = dataNode.Children[i] as SecurityElement;
            if (item == null)
            {
                continue;
            }
            PreloadItem preItem = new PreloadItem();
            string strItem = null;
            strItem = item.Attribute("asset_name");
            if (!string.IsNullOrEmpty(strItem))
                preItem.AssetName = strItem;

            // Missing attributes leave defaults: a null BallLevel means the item loads at every
            // graphics level.
            strItem = item.Attribute("asset_type");


            if (!string.IsNullOrEmpty(strItem))
                preItem.AssetType = (eAssetType)int.Parse(strItem);

            strItem = item.Attribute("ball_level");
            if (!string.IsNullOrEmpty(strItem))
                preItem.BallLevel = strItem;
            preLoadList.Add(preItem);
        }
    }

    /// <summary>
    /// Reads the same config layout with XmlDocument: data/scene/item for levels and
    /// data/permanent/cache/item for keep sets and the background list. Cache nodes without a type
    /// attribute, and items without a name or type, are skipped.
    /// </summary>
    void LoadPreLoadConfig()
    {
        Log.I(ELogTag.Login, "LoadPreLoadConfig 0 {0}", Environment.TickCount);
        Asset asset = AssetManager.GetInstance().LoadAsset("PreLoadConfig", eAssetType.GameCig, null);
        if (asset == null || asset.Value == null)
        {
            return;
        }

        Log.I(ELogTag.Login, "LoadPreLoadConfig 1 {0}", Environment.TickCount);
        TextAsset tAsset = asset.Value as TextAsset;
        if (tAsset == null)
        {
            return;
        }

        Log.I(ELogTag.Login, "LoadPreLoadConfig 2 {0}", Environment.TickCount);
        XmlReader reader = XmlReader.Create(new StringReader(tAsset.text));
        XmlDocument doc = new XmlDocument();
        doc.Load(reader);

        Log.I(ELogTag.Login, "LoadPreLoadConfig 3 {0}", Environment.TickCount);
        XmlNode node = doc.SelectSingleNode("data");
        if (node == null)
        {
            return;
        }

        Log.I(ELogTag.Login, "LoadPreLoadConfig 4 {0}", Environment.TickCount);
        XmlNodeList scenes = node.SelectNodes("scene");
        Log.I(ELogTag.Login, "LoadPreLoadConfig 5 {0}", Environment.TickCount);
        for (int i = 0; i < scenes.Count; i++)
        {
            XmlNode scene = scenes[i];
            XmlNodeList items = scene.SelectNodes("item");
            List<PreloadItem> preLoadList = new List<PreloadItem>();
            if (items != null)
            {
                for (int j = 0; j < items.Count; j++)
                {
                    XmlNode item = items[j];
                    PreloadItem preItem = new PreloadItem();
                    if (item.Attributes["asset_name"] != null)
                    {
                        preItem.AssetName = item.Attributes["asset_name"].Value.ToString();
                    }
                    if (item.Attributes["asset_type"] != null)
                    {
                        preItem.AssetType = (eAssetType)int.Parse(item.Attributes["asset_type"].Value);
                    }
                    if (item.Attributes["ball_level"] != null)
                    {
                        preItem.BallLevel = item.Attributes["ball_level"].Value;
                    }
                    preLoadList.Add(preItem);
                }
            }

            // A scene node without a level attribute throws here, unlike ReadSceneNode.
            PreloadMap.Add(scene.Attributes["level"].Value.ToString(), preLoadList);
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfig 6 {0}", Environment.TickCount);

        XmlNode permanent = node.SelectSingleNode("permanent");
        if (permanent == null)
        {
            return;
        }
        XmlNodeList caches = permanent.SelectNodes("cache");
        if (caches != null)
        {
            for (int i = 0; i < caches.Count; i++)
            {
                var type = CacheType.Global;
                if (caches[i].Attributes["type"] == null)
                {
                    continue;
                }
                string tType = caches[i].Attributes["type"].Value;
                if (tType.Equals("blackjack"))
                {
                    type = CacheType.BlackJack;
                }
                else if (tType.Equals("luck25"))
                {
                    type = CacheType.Luck25;
                }
                else if (tType.Equals("hundred"))
                {
                    type = CacheType.Hundred;
                }
                else if (tType.Equals("stuffy"))
                {
                    type = CacheType.StuffyBrand;
                }
                else if(tType.Equals("Preload"))
                {
                    type = CacheType.Preload;
                }
                HashSet<string> target = new HashSet<string>();
                XmlNodeList items = caches[i].SelectNodes("item");
                if(type == CacheType.Preload)
                {
                    for (int j = 0; items != null && j < items.Count; j++)
                    {
                        XmlNode item = items[j];
                        if (item == null || (item.Attributes == null))
                        {
                            continue;
                        }
                        if(item.Attributes["asset_name"] == null) {
                            continue;
                        }
                        PermanentItem data = new PermanentItem();
                        data.AssetName = item.Attributes["asset_name"].Value;
                        if(item.Attributes["asset_type"] == null) {
                            continue;
                        }
                        data.AssetType = (eAssetType)int.Parse(item.Attributes["asset_type"].Value);
                        data.BundlePathKey = AssetManager.GetInstance().GetBundlePath(data.AssetName, data.AssetType);
                        GlobalPreloadMap.Add(data.BundlePathKey, data);
                    }
                }
                else
                {
                    for (int j = 0; items != null && j < items.Count; j++)
                    {
                        XmlNode item = items[j];
                        if (item == null || (item.Attributes == null))
                        {
                            continue;
                        }
                        if (item.Attributes["asset_name"] == null)
                        {
                            continue;
                        }
                        string assetName = item.Attributes["asset_name"].Value;
                        if (item.Attributes["asset_type"] == null)
                        {
                            continue;
                        }
                        eAssetType atype = (eAssetType)int.Parse(item.Attributes["asset_type"].Value);
                        string key = AssetManager.GetInstance().GetBundlePath(assetName, atype);
                        target.Add(key);
                    }
                    if (type == CacheType.Global)
                    {
                        _globalCacheAssets.UnionWith(target);
                    }
                    else
                    {
                        _cacheAssets.Add(type, target);
                    }
                }
            }
        }
        Log.I(ELogTag.Login, "LoadPreLoadConfig 7 {0}", Environment.TickCount);
    }

    public IEnumerator Load(string level)
    {
        if (null == PreloadMap || !PreloadMap.ContainsKey(level))
        {
            yield break;
        }
        // Items that carry a ball_level are loaded only when it matches this string.
        var ballLevel = GameInfo.Instance().GraphicLevel == GameInfo.EGraphicLevelEnum.LOW ? "low" : "high";
        if (level == "HomeScene")
        {
            // Entering the home scene releases the GAME bundle group and makes sure MAIN is
            // loaded.
            AssetManager.GetInstance().DisposePreAssets(AssetManager.PreAssetsEmun.GAME);
            AssetManager.GetInstance().LoadPreAssetBundle(AssetManager.PreAssetsEmun.MAIN);
        }
        Log.D(ELogTag.PreLoadSys, "Begin preload asset");
        List<PreloadItem> preLoadList = PreloadMap[level];
        foreach (PreloadItem item in preLoadList)
        {
            if (item.AssetType == eAssetType.Audio)
            {
                // Audio names have the form "kind:file". For "Sound:click", PreLoadSoundFile gets
                // "click" as a sound; any other kind is treated as music.
                var soundAgrs = item.AssetName.Split(':');
                var type = soundAgrs[0].Equals("Sound") ? SoundType.Type_Sound : SoundType.Type_Music;
                GameSound.Instance.PreLoadSoundFile(soundAgrs[1], type);
                continue;
            }
            Log.D(ELogTag.PreLoadSys, "Begin Preload resources , Load item " + item.AssetName);
            if (item.BallLevel != null)
            {
                if (item.BallLevel == ballLevel)
                {
                    // Every load here is synchronous, so the whole list finishes within one frame
                    // before the end-of-frame wait.
                    AssetManager.GetInstance().LoadAsset(item.AssetName, item.AssetType, null);
                }
            }
            else
            {
                AssetManager.GetInstance().LoadAsset(item.AssetName, item.AssetType, null);
            }
        }
        Log.D(ELogTag.PreLoadSys, "End preload asset");
        yield return new WaitForEndOfFrame();
    }

    public void PreloadGlobalSilence(bool bStartOrStop)
    {
        // Starting does nothing if a run is active or nothing is left to load. Stopping always
        // resets the flag and stops the saved routine if there is one.
        if (bStartOrStop)
        {
            if (_isPreloadingGlobal)
                return;
            if (GlobalPreloadMap.Count > 0)
            {
                _isPreloadingGlobal = true;
                _preloadRoutine = CoPreloadGlobal();
                CoroutineManager.Instance.StartCoroutine(_preloadRoutine);
                Log.I(ELogTag.PreLoadSys, "PreloadGlobalSilence started!");
            }
        }
        else
        {
            _isPreloadingGlobal = false;
            if (_preloadRoutine != null)
            {
                CoroutineManager.Instance.StopCoroutine(_preloadRoutine);
                _preloadRoutine = null;
            }
            Log.I(ELogTag.PreLoadSys, "PreloadGlobalSilence stopped!");
        }
    }

    public IEnumerator CoPreloadGlobal()
    {
        // Waits one frame before taking the snapshot.
        yield return FramesPerCnt;
        _canLoad = true;
        _tmpItems.Clear();
        if (null == GlobalPreloadMap || GlobalPreloadMap.Count <= 0)
        {
            Log.I(ELogTag.PreLoadSys, "查找测试编辑器崩溃原因");
        }
        Dictionary<string, PermanentItem>.Enumerator enumerator = GlobalPreloadMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            _tmpItems.Add(enumerator.Current.Value);
        }

        // idx advances only when a load is issued. While the gate is closed, the loop yields a
        // frame and retries the same item. If an asset never reaches IsDone, the gate stays closed
        // until PreloadGlobalSilence(false) stops the routine.
        for (int idx = 0; idx < _tmpItems.Count; )
        {
            if(!_canLoad) {
                yield return 0;
                continue;
            }
            _canLoad = false;
            PermanentItem item = _tmpItems[idx++];
            // If the asset is already cached and done, LoadAssetAsync calls OnPreLoaded at once,
            // reopening the gate before the yield below.
            AssetManager.GetInstance().LoadAssetAsync(item.AssetName, item.AssetType, OnPreLoaded);
            yield return FramesPerCnt;
        }
        // After all items are issued, Unity's background loading priority is lowered to Low.
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        _isPreloadingGlobal = false;
        yield return 0;
    }

    public void OnPreLoaded(Asset asset)
    {
        // Only a finished asset reopens the gate, is kept for the whole game and leaves
        // GlobalPreloadMap, which lowers the count IsReady reads.
        if (asset.IsDone)
        {
            _canLoad = true;
            asset.IsStay = true;
            GlobalPreloadMap.Remove(asset.BundlePathKey);
            Log.I(ELogTag.PreLoadSys, "{0} PreLoaded", asset.AssetName);
        }
    }
}
