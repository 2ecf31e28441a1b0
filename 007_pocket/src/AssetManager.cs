/*
 * Caches loaded assets under a key built from asset type and name, and also loads and unloads
 * groups of asset bundles from a local share folder. GetBundlePath turns a type and name into a
 * key such as "Atlas/Foo". That key indexes _assetMap and is also the Resources path. LoadAsset
 * fills an Asset synchronously from Resources, while LoadAssetAsync relies on Asset.LoadAsync and
 * registers the result only when it reports back. Every registration goes through AddAsset, which
 * tells PreLoadManager so it can mark the asset IsStay. DisposeAllAsset then frees only the assets
 * that are not marked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// 资源管理
/// </summary>
public class AssetManager
{
    /// <summary>
    /// Lock object for the double-checked creation of the single instance in GetInstance.
    /// </summary>
    private static object _lockHelper = new object();
    /// <summary>
    /// Names the preloaded bundle groups; LoadPreAssetBundle maps each one to a subfolder under
    /// "Share/".
    /// </summary>
    public enum PreAssetsEmun{
        BASE,
        MAIN,
        GAME
    }

    /// <summary>
    /// Root folder for bundle files, assigned in the constructor as GameConfig.fileSavePath plus
    /// "android/"; it is static, so it stays empty until the first GetInstance call.
    /// </summary>
    private static string path = String.Empty;

    /// <summary>
    /// Bundles loaded for each group. A key is present only after that group's directory was found
    /// and every file was read without an exception, even if the list is empty.
    /// </summary>
    private Dictionary<PreAssetsEmun, List<AssetBundle>> preAssetbundleDic = new Dictionary<PreAssetsEmun, List<AssetBundle>>();

    /// <summary>
    /// One Asset per bundle path key from GetBundlePath; AddAsset keeps the first entry for a key.
    /// </summary>
    private Dictionary<string, Asset> _assetMap;

    private static AssetManager _instance;

    /// <summary>
    /// Only GetInstance can construct this; it also registers OnUpdate with the game timer.
    /// </summary>
    private AssetManager()
    {
        path = GameConfig.fileSavePath + "android/";
        _assetMap = new Dictionary<string, Asset>();
        GameTimer.GetInstance().Register("AssetManager.Update", 30.0f, 0, OnUpdate);
    }

    /// <summary>
    /// The outer null test avoids locking once the instance exists; the inner test stops two
    /// threads that both passed the outer one from each building an instance.
    /// </summary>
    public static AssetManager GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new AssetManager();
                }
            }
        }
        return _instance;
    }

    public void OnUpdate(int currCount, float millisecond = 0.0f)
    {
    }

    /// <summary>
    ///从本地 File 中 取出ab包 
    /// </summary>
    public void LoadPreAssetBundle(PreAssetsEmun preEnum)
    {
        // Each group is loaded at most once until DisposePreAssets removes its entry.
        if (preAssetbundleDic.ContainsKey(preEnum))
        {
            return;
        }
        // For MAIN this gives path + "Share/Main", for example ".../android/Share/Main".
        string localPath = path + "Share/";
        switch (preEnum)
        {
            case PreAssetsEmun.BASE:
                localPath += "Base";
                break;
            case PreAssetsEmun.MAIN:
                localPath += "Main";
                break;
            case PreAssetsEmun.GAME:
                localPath += "Game";
                break;
            default:
                break;
        }
        try
        {
            // A missing directory adds no entry, so a later call for the same group tries again.
            if (Directory.Exists(localPath))
            {
                List<AssetBundle> bundlelist = new List<AssetBundle>();
                DirectoryInfo bundleDI = new DirectoryInfo(localPath);
                // Only *.assetbundle files directly in the folder are read; subfolders are
                // ignored.
                FileInfo[] bundleFILE = bundleDI.GetFiles("*.assetbundle", SearchOption.TopDirectoryOnly);
                for (int j = 0; j < bundleFILE.Length; j++)
                {
                    // Each file is read fully into memory and passed to LoadFromMemory; files that
                    // yield a null bundle are skipped.
                    FileStream bundleFs = bundleFILE[j].OpenRead();
                    byte[] bundleBt = new byte[bundleFs.Length];
                    bundleFs.Read(bundleBt, 0, bundleBt.Length);
                    bundleFs.Close();
                    bundleFs.Dispose();
                    AssetBundle bundle = AssetBundle.LoadFromMemory(bundleBt);
                    if (bundle != null)
                    {                        
                        bundlelist.Add(bundle);
                    }
                }
                // If any file throws first, this Add is skipped and the group stays unrecorded,
                // while the error is logged and reported under the name "Share".
                preAssetbundleDic.Add(preEnum, bundlelist);
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
            PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr("Share");
        }
    }

    /// <summary>
    /// 卸载掉
    /// </summary>
    /// <param name="preEnum"></param>
    public void DisposePreAssets(PreAssetsEmun preEnum)
    {
        if (preAssetbundleDic.ContainsKey(preEnum))
        {
            foreach (AssetBundle bundle in preAssetbundleDic[preEnum])
            {
                if (bundle != null)
                {
                    // Unload(false) frees the bundle's data but leaves objects already taken from
                    // it; UnloadUnusedAssets afterwards frees those that nothing references.
                    bundle.Unload(false);
                }
            }
            preAssetbundleDic.Remove(preEnum);
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// 从本地文件读取并加载assetbundle
    /// </summary>
    private UnityEngine.Object LoadAssetBundle(string name, eAssetType type)
    {
        // For name "Atlas/Foo" this reads path + "Atlas/Foo.assetbundle".
        string newPath = path + name + ".assetbundle";

        UnityEngine.Object obj = null;
        try
        {
            if (File.Exists(newPath))
            {
                FileStream fs = File.OpenRead(newPath);
                byte[] buff = new byte[fs.Length];
                fs.Read(buff, 0, buff.Length);
                fs.Close();
                fs.Dispose();
                AssetBundle assetBundle = AssetBundle.LoadFromMemory(buff);
                if (assetBundle != null)
                {
                    // The main asset is returned; for atlas types the GameObject is replaced by
                    // its UIAtlas component. The bundle is then unloaded with false, so the
                    // returned object survives.
                    obj = assetBundle.mainAsset;
                    if (assetBundle.mainAsset != null)
                    {
                        if (type == eAssetType.Atlas || type == eAssetType.ThemeAtlas)
                        {
                            obj = (assetBundle.mainAsset as UnityEngine.GameObject).GetComponent<UIAtlas>();
                        }
                    }
                    assetBundle.Unload(false);
                }
            }
            else
            {
                Log.I(ELogTag.ResourceSys, "assetbundle load faild exists error，name：{0}，type：{1}", name, type.ToString());
                // When the file is missing, only Config assets fall back to Resources.Load; every
                // other type returns null. The catch block below does the same.
                if (type == eAssetType.Config)
                {
                    obj = Resources.Load(name);
                }
                PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr(name);
            }
        }
        catch (Exception)
        {
            Log.I(ELogTag.ResourceSys, "assetbundle load faild file denied，name：{0}，type：{1}", name, type.ToString());
            if (type == eAssetType.Config)
            {
                obj = Resources.Load(name);
            }
            PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr(name);
        }
        
        return obj;
    } 

    /// <summary>
    /// 保存一个资源
    /// </summary>
    /// <param name="bundleKey"></param>
    /// <param name="asset"></param>
    public void AddAsset(string bundleKey, Asset asset)
    {
        // A key that is already present is ignored, and PreLoadManager is not notified a second
        // time.
        if (_assetMap.ContainsKey(bundleKey))
            return;
        _assetMap.Add(bundleKey, asset);
        // Lets PreLoadManager set IsStay when this key appears in its keep lists.
        PreLoadManager.GetInstance().OnAssetLoaded(asset);
    }

    public void RemoveAsset(Asset asset)
    {
        // Drops the map entry only; the Asset itself is not disposed.
        _assetMap.Remove(asset.BundlePathKey);
    }

    #region Load assetbundle

    /// <summary>
    /// 同步加载
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="loadedCallBack"></param>
    public Asset LoadAsset(string assetName, eAssetType assetType, AssetLoaded loadedCallBack = null)
    {
        // A finished cached asset gets the callback at once. A pending one subscribes the callback
        // and is loaded from Resources right away. An unknown key gets a new Asset that is loaded
        // and then registered.
        string bundlePath = this.GetBundlePath(assetName, assetType);

        Asset asset = CheckAsset(bundlePath);
        if (asset != null)
        {
            if (asset.IsDone)
            {
                if (loadedCallBack != null)
                {
                    loadedCallBack(asset);
                }
                return asset;
            }
            else
            {
                // 等加载完成回调
                if (loadedCallBack != null)
                    asset.OnAssetLoaded += loadedCallBack;
                // Fills a pending asset, for example one still loading asynchronously,
                // synchronously from Resources, so it can be used on return.
                LoadAssetFromResources(asset);
                return asset;
            }
        }
        // 走resources加载
        asset = new Asset(assetName, assetType, bundlePath, loadedCallBack);
        LoadAssetFromResources(asset);
        // The asset is registered even if loading failed, with Value null and IsDone unchanged, so
        // a later LoadAsset on this key retries at the pending branch.
        AddAsset(bundlePath, asset);
        return asset;
    }

    /// <summary>
    /// 异步加载Asset
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="loadedCallBack"></param>    
    public Asset LoadAssetAsync(string assetName, eAssetType assetType, AssetLoaded loadedCallBack = null)
    {        
        Log.D(ELogTag.ResourceSys, "LoadAssetAsync assetName:" + assetName);
        // A finished cached asset gets the callback at once, and a pending one only subscribes. A
        // new Asset starts LoadAsync and is not put in _assetMap until OnAsyncAssetLoaded runs, so
        // until then CheckAsset does not find its key.
        string bundlePath = this.GetBundlePath(assetName, assetType);

        Asset asset = CheckAsset(bundlePath);
        if (asset != null)
        {
            if (asset.IsDone)
            {
                // 直接回调
                if (loadedCallBack != null)
                {
                    loadedCallBack(asset);
                }
                return asset;
            } 
            else
            {
                // 等下次异步加载完成回调
                if (loadedCallBack != null)
                    asset.OnAssetLoaded += loadedCallBack;
                return asset;
            }
            
        }
        // 新建asset
        asset = new Asset(assetName, assetType, bundlePath, loadedCallBack);
        asset.LoadAsync(OnAsyncAssetLoaded);
        return asset;
    }

    /// <summary>
    /// 异步加载完成回调
    /// </summary>
    /// <param name="asset"></param>
    private void OnAsyncAssetLoaded(Asset asset)
    {
        // If a synchronous LoadAsset registered this key first, AddAsset keeps that entry and
        // ignores this one.
        AddAsset(asset.BundlePathKey, asset);
    }

    private void LoadAssetFromResources(Asset asset)
    {
        // The Resources path is the bundle path key, for example "Atlas/Foo". Atlases and audio
        // use a typed load so the result is a UIAtlas or AudioClip rather than any object with
        // that name.
        if (asset.AssetType == eAssetType.Atlas || asset.AssetType == eAssetType.ThemeAtlas)
        {
            SetLoadAssetValue(asset, Resources.Load(asset.BundlePathKey, typeof(UIAtlas)));
        }
        else if (asset.AssetType == eAssetType.Audio)
        {
            SetLoadAssetValue(asset, Resources.Load(asset.BundlePathKey, typeof(AudioClip)));
        }
        else
        {
            SetLoadAssetValue(asset, Resources.Load(asset.BundlePathKey));
        }
    }

    /// <summary>
    /// 给资源赋值，判定是否加载成功
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="value"></param>
    private void SetLoadAssetValue(Asset asset, UnityEngine.Object value)
    {
        // IsDone becomes true only for a non-null value; a failed load keeps IsDone as it was and
        // logs a warning.
        asset.Value = value;
        if (asset.Value != null)
        {
            asset.IsDone = true;
        } 
        else
        {
            Log.W(ELogTag.ResourceSys, "资源加载失败，缺少资源：{0}，类型：{1}", asset.AssetName, asset.AssetType.ToString());            
        }
    }

    /// <summary>
    /// Returns the cached Asset for the key, or null if none is registered.
    /// </summary>
    private Asset CheckAsset(string bundlePath)
    {
        if (_assetMap.ContainsKey(bundlePath))
            return _assetMap[bundlePath];

        return null;
    }

    private bool CheckAssetBundleLoad(eAssetType eType)
    {   
        // True only for Atlas, ThemeAtlas, ThemeTexture and Config.
        if (eType == eAssetType.Atlas ||
            eType == eAssetType.ThemeAtlas ||
            eType == eAssetType.ThemeTexture ||
            eType == eAssetType.Config)
        {
            return true;
        }

        return false;
    }

    public string GetBundlePath(string assetName, eAssetType assetType)
    {
        string bundleName = string.Empty;
        // Types not listed get an empty prefix, so the key is the bare name. ThemeAtlas and
        // ThemeTexture share "Themes/". For example, ("Button", Atlas) gives "Atlas/Button".
        switch (assetType)
        {
            case eAssetType.Config:
                bundleName = "XML/";
                break;
            case eAssetType.UIPrefab:
                bundleName = "UIView/";
                break;
            case eAssetType.Atlas:
                bundleName = "Atlas/";
                break;
            case eAssetType.Common:
                bundleName = "Common/";
                break;
            case eAssetType.GameCig:
                bundleName = "GameConfig/";
                break;
            case eAssetType.Audio:
                bundleName = "Sounds/";
                break;            
            case eAssetType.Effect:
                bundleName = "Effect/";
                break;
            case eAssetType.BigTexture:
                bundleName = "BigTexture/";
                break;
            case eAssetType.ThemeAtlas:
            case eAssetType.ThemeTexture:
                bundleName = "Themes/";
                break;
        }

        return string.Format("{0}{1}", bundleName, assetName);
    }

    /// <summary>
    /// 克隆一个资源
    /// </summary>
    public UnityEngine.Object CloneAsset(Asset asset)
    {
        // Refuses to clone an unfinished or empty asset; it logs an error and returns null.
        if (asset.IsDone == false || asset.Value == null)
        {
            Log.E(ELogTag.ResourceSys, "AssetManager Clone Asset , asset value is null, asset : " + asset.AssetName);
            return null;
        }

        return asset.Instantiate();
    }

    #endregion

    /// <summary>
    /// 销毁
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="instance"></param>
    /// <param name="unload"></param>
    public void DisposeAssetInstance(Asset asset, UnityEngine.Object instance, bool unload = true)
    {
        // Hands the instance to the cached Asset for its key; does nothing if the key is not
        // cached.
        if (_assetMap.ContainsKey(asset.BundlePathKey))
        {
            _assetMap[asset.BundlePathKey].DisposeInstance(instance);
        }
    }

    /// <summary>
    /// 销毁一个资源
    /// </summary>
    /// <param name="assetName"></param>
    public void DisposeAsset(string assetName, eAssetType assetType)
    {
        string bundlePath = GetBundlePath(assetName, assetType);
        Asset asset = CheckAsset(bundlePath);
        if (asset != null)
        {
            // Disposing and then removing the entry means the next LoadAsset for this key builds a
            // fresh Asset.
            asset.Dispose();
            _assetMap.Remove(bundlePath);
        }
    }

    /// <summary>
    /// 销毁一个资源
    /// </summary>
    /// <param name="asset"></param>
    public void DisposeAsset(Asset asset)
    {
        if (asset == null)
            return;

        // Disposes the cached entry for the key, which may be a different object than the one
        // passed in.
        if (_assetMap.ContainsKey(asset.BundlePathKey))
        {
            _assetMap[asset.BundlePathKey].Dispose();
            _assetMap.Remove(asset.BundlePathKey);
        }
    }

    public void DisposeAllAsset()
    {
        // Entries are collected first and removed afterwards, because removing from a dictionary
        // during enumeration would break the enumerator. Assets marked IsStay are kept.
        List<Asset> disposeList = new List<Asset>();
        List<string> bundlePahtList = new List<string>();
        var enumerator = _assetMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            string bundlePath = enumerator.Current.Key;
            Asset asset = _assetMap[bundlePath];
            if (asset != null && !asset.IsStay)
            {
                disposeList.Add(asset);
                bundlePahtList.Add(bundlePath);
            }
        }

        int count = disposeList.Count;
        for(int i = 0;i < count;++i)
        {
            disposeList[i].Dispose();
            _assetMap.Remove(bundlePahtList[i]);
        }

        // Frees Unity objects left unreferenced by the disposals above.
        Resources.UnloadUnusedAssets();
    }
}
