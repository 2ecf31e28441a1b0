using UnityEngine;
using Newtonsoft.Json.Linq;
using Firebase;

/// <summary>
/// 提前预载
/// </summary>
public class PreloadItem
{
    /// <summary>
    /// 文件名称
    /// </summary>
    public string AssetName;
    /// <summary>
    /// bundlePath
    /// </summary>
    public string BallLevel;
    /// <summary>
    /// 文件类型
    /// </summary>
    public eAssetType AssetType;
}

/// <summary>
/// 常驻
/// </summary>
public class PermanentItem
{
    /// <summary>
    /// bundlePath
    /// </summary>
    public string BundlePathKey;
    /// <summary>
    /// 文件名称
    /// </summary>
    public string AssetName;
    /// <summary>
    /// 文件类型
    /// </summary>
    public eAssetType AssetType;
    /// <summary>
    /// 是否加载成功
    /// </summary>
    public bool IsLoaded;
}
