using System.Collections;
using UnityEngine;

public delegate void AssetLoaded(Asset asset);

/// <summary>
/// One resource loaded from Resources under BundlePathKey, and the objects cloned from it.
/// OnAssetLoaded fires once, when IsDone becomes true; IsStay keeps the asset through
/// AssetManager.DisposeAllAsset on a scene switch.
/// </summary>
public class Asset
{
    private string _assetName;
    private eAssetType _assetType;
    private string _bundlePathKey;
    private bool _isDone;

    public event AssetLoaded OnAssetLoaded;

    public Object Value { get; set; }
    public bool IsStay { get; set; }

    public Asset(string assetName, eAssetType assetType, string bundlePath, AssetLoaded loadedCallBack)
    {
        _assetName = assetName;
        _assetType = assetType;
        _bundlePathKey = bundlePath;
        if (loadedCallBack != null)
            OnAssetLoaded += loadedCallBack;
    }

    public string AssetName { get { return _assetName; } }
    public eAssetType AssetType { get { return _assetType; } }
    public string BundlePathKey { get { return _bundlePathKey; } }

    /// <summary>
    /// Setting it true hands the asset to the waiting callbacks, each called once.
    /// </summary>
    public bool IsDone
    {
        get { return _isDone; }
        set
        {
            _isDone = value;
            if (value)
            {
                AssetLoaded callbacks = OnAssetLoaded;
                OnAssetLoaded = null;
                if (callbacks != null)
                    callbacks(this);
            }
        }
    }

    public Object Instantiate()
    {
        if (Value == null)
            return null;
        return Object.Instantiate(Value);
    }

    public void DisposeInstance(Object instance)
    {
        if (instance == null)
            return;
        Object.Destroy(instance);
    }

    /// <summary>
    /// Loads the resource over the next frame (at once when no CoroutineManager runs), then calls
    /// onDone whether it was found or not.
    /// </summary>
    public void LoadAsync(AssetLoaded onDone)
    {
        if (CoroutineManager.Instance != null)
            CoroutineManager.Instance.StartCoroutine(CoLoad(onDone));
        else
            LoadNow(onDone);
    }

    private IEnumerator CoLoad(AssetLoaded onDone)
    {
        yield return null;
        LoadNow(onDone);
    }

    private void LoadNow(AssetLoaded onDone)
    {
        if (_assetType == eAssetType.Atlas || _assetType == eAssetType.ThemeAtlas)
            Value = Resources.Load(_bundlePathKey, typeof(UIAtlas));
        else if (_assetType == eAssetType.Audio)
            Value = Resources.Load(_bundlePathKey, typeof(AudioClip));
        else
            Value = Resources.Load(_bundlePathKey);
        if (Value != null)
            IsDone = true;
        else
            Log.W(ELogTag.ResourceSys, "Asset {0} not found at {1}", _assetName, _bundlePathKey);
        if (onDone != null)
            onDone(this);
    }

    /// <summary>
    /// Drops the resource; clones already made stay in their scenes.
    /// </summary>
    public void Dispose()
    {
        Value = null;
        _isDone = false;
        OnAssetLoaded = null;
    }
}
