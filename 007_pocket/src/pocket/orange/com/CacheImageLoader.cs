/*
 * Loads images into UITexture widgets from three layers in turn. The first is an in-memory cache
 * of up to 100 textures kept in recency order. Next come PNG files under the temporary cache
 * folder that are less than 7 days old. Last is a download by URL with up to three attempts.
 * callbackTextures remembers the URL each widget most recently asked for, so a result is applied
 * and its callback fired only if the widget still wants that URL. requestedDic tracks URLs being
 * downloaded, with start times, to cap parallel downloads at five, make duplicate URLs wait, and
 * expire entries after 20 seconds. Downloaded textures are written back as PNG files, and all
 * state is static.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    class CacheImageLoader
    {
        /// <summary>
        /// Once either flag turns false it is never set back to true here, so a failed directory
        /// creation or file write stops further disk caching for the rest of the process.
        /// </summary>
        static bool _createDirSuccess = true;
        static bool _writeFileSuccess = true;

        /// <summary>
        /// Maps key to texture; orderList holds the same keys, least recently used first, and
        /// eviction takes from its front.
        /// </summary>
        static Dictionary<string, Texture2D> cacheTexture2Ds = new Dictionary<string, Texture2D>();
        //根据加载顺序排序缓存文件列表
        static List<string> orderList = new List<string>();
        //key : texture , value : url
        static Dictionary<UITexture, string> callbackTextures = new Dictionary<UITexture, string>();
        public static Dictionary<uint, string> callbackTextures_2 = new Dictionary<uint, string>();

        //根据文件头标记判断每种gif格式，再采用合适的解码器转换gif为Texture
        static byte[] GIF_HEADER_FLAGS = new byte[] {0x47, 0x49, 0x46};

        public CacheImageLoader()
        {

        }

        private const int MIN_VALID_SIZE = 10;

        #region Public Methods
        const int REPEAT_COUNT = 3;
        const int TEXTURE_MAX_CACHE_COUNT = 100; // 最大缓存图片数量
        const int MAX_REQUEST_NUM = 5;
        /// <summary>
        /// URL mapped to the time stamp when its download was registered; entries older than
        /// TIME_OUT_SECOND are dropped by removeTimeoutRequest and the waits in LoadImage.
        /// </summary>
        static Dictionary<string, int> requestedDic = new Dictionary<string, int>();

        /// <summary>
        /// Deletes the folder recursively and logs any failure; textures already in memory stay
        /// cached.
        /// </summary>
        public static void ClearCacheImageFolder()
        {
            string cachePath = GetCachePath();
            if (Directory.Exists(cachePath))
            {
                try
                {
                    Directory.Delete(cachePath, true);
                }
                catch (System.Exception e)
                {
                    Log.E(ELogTag.Cache, "Delete dir {0} error: {1}", cachePath, e.ToString());
                }
            }
        }

        // key : 端游传过来的url，url : 头像加载url
        public static void LoadCacheImage(string key, string url, UITexture texture, Callback<bool> callback = null)
        {
            // A null widget gets callback(false) at once and is never registered.
            if (texture == null)
            {
                if (callback != null)
                    callback(false);
                return;//防止切场景后加载头像报错
            }
            // 设置回调函数
            if (callbackTextures.ContainsKey(texture))
                callbackTextures.Remove(texture);
            // Registered before the URL check, so even an empty URL replaces the widget's earlier
            // request and stops that request from applying.
            callbackTextures[texture] = url;

            if (url == null || url.Length == 0)
            {
                if (callback != null)
                    callback(false);
                return;
            }
            Texture2D cacheTexture = null;

            // A memory hit applies the texture and fires the callback synchronously; a miss starts
            // the LoadImage coroutine, and the callback fires when it ends.
            cacheTexture = GetCacheTexture2D(key);
            if (cacheTexture == null)
            {
                CoroutineManager.Instance.StartCoroutine(LoadImage(key, url, texture, callback));

            }
            else
            {
                handleTexture(url, texture, cacheTexture);
                HandleCallback(url, texture, callback, cacheTexture);
            }

        }

        /// <summary>
        /// A hit moves the key to the end of orderList, so it becomes the last candidate for
        /// eviction.
        /// </summary>
        private static Texture2D GetCacheTexture2D(string key)
        {
            if (cacheTexture2Ds.ContainsKey(key))
            {
                // 更新排序
                orderList.Remove(key);
                orderList.Add(key);
                return cacheTexture2Ds[key];
            }

            return null;
        }

        /// <summary>
        /// Lookup that leaves the recency order unchanged; LoadImage uses it to test whether a step
        /// has filled the cache.
        /// </summary>
        private static Texture2D GetCacheTexture2DNoSort(string key)
        {
            if (cacheTexture2Ds.ContainsKey(key))
            {
                return cacheTexture2Ds[key];
            }
            return null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 从服务器以链接方式加载图片
        /// </summary>
        static IEnumerator LoadImageFromUrl(string url, string key, UITexture texture)
        {
            //下载服务器图片重试机制(重试三次)
            for (int i = 0; i < REPEAT_COUNT; i++)
            {
                // Each attempt makes a new request; an error string only logs, and the loop moves
                // on to the next attempt.
                WWW www_server = new WWW(url);
                yield return www_server;
                if (!string.IsNullOrEmpty(www_server.error))
                {
                    Log.D(ELogTag.Cache, "LoadImage {0} error: {1}", url, www_server.error);
                }
                else
                {
                    Texture2D cacheTexture = www_server.texture;

                    if (cacheTexture != null)
                    {
                        if (cacheTexture.width < MIN_VALID_SIZE || cacheTexture.height < MIN_VALID_SIZE)
                        {
                            //非法大小的情况
                            cacheTexture = null;
                            byte[] bytes = www_server.bytes;
                            // Too few bytes to test the header, so this attempt counts as failed
                            // and the loop tries again.
                            if (bytes == null || bytes.Length < 4)
                                continue;

                            //判断下载文件是否是猫的gif动态图片
                            int headerLen = GIF_HEADER_FLAGS.Length;
                            bool isGifData = true;
                            for (int j = 0; j < headerLen; j++)
                            {
                                if (GIF_HEADER_FLAGS[j] != bytes[j])
                                {
                                    isGifData = false;
                                    break;
                                }
                            }

                            // An undersized texture that is not GIF data also goes on to the next
                            // attempt.
                            if (!isGifData)
                                continue;
                            //猫的gif动态图片 
                            MemoryStream stream = new MemoryStream(bytes);
                            // Only frame 0 of the GIF becomes the texture.
                            cacheTexture = GifHelper.GifToTexture(stream, 0);//get the first frame texture
                            stream.Close();
                            stream.Dispose();
                            stream = null;

                        }
                        if (texture != null)
                        {
                            // Only sets the image if the widget still wants this URL; the callback
                            // itself fires later, in LoadImage.
                            handleTexture(url, texture, cacheTexture);
                        }

                        AddCacheTexture(key, cacheTexture);
                        // The first usable result ends the retries; if all three attempts fail,
                        // nothing is cached and LoadImage sees a miss.
                        break;
                    }
                    else
                    {
                        www_server.Dispose();
                        www_server = null;
                    }
                }
            }
        }
        private static void handleTexture(string url, UITexture texture, Texture2D texture_2D)
        {
            if (callbackTextures.ContainsKey(texture) && url.Equals(callbackTextures[texture]))
            {
                texture.mainTexture = texture_2D;
            }
        }
        /// <summary>
        /// 从已经缓存到本地的文件加载图片
        /// </summary>
        static IEnumerator LoadImageFromFile(string fileName, string cachePath, string key, string url, UITexture texture)
        {
            if (File.Exists(fileName) == true)
            {//从本地载入图片
                // Builds the same cachePath + key location as fileName in LoadImage, in file URL
                // form, so WWW can read it.
                string newUrl = System.String.Format("file:///{0}{1}", cachePath, key);
                System.DateTime lastWriteTime = System.IO.File.GetLastWriteTime(fileName);
                System.TimeSpan timeSpan = System.DateTime.Now - lastWriteTime;

                //如果没过期，本地载入
                if (timeSpan.TotalDays < 7)
                {
                    WWW www_local = new WWW(newUrl);
                    yield return www_local;
                    Texture2D cacheTexture = www_local.texture;
                    if (cacheTexture != null)
                    {
                        if (texture != null)
                        {
                            handleTexture(url, texture, cacheTexture);
                        }

                        AddCacheTexture(key, cacheTexture);
                    }
                    www_local.Dispose();
                    www_local = null;
                }
            }
        }

        /// <summary>
        /// Keys are gathered into removeKeys first because removing from a Dictionary while
        /// enumerating its Keys throws. Example: a request registered at 100 is dropped when now is
        /// 121, since 121 - 100 &gt; 20.
        /// </summary>
        private static void removeTimeoutRequest()
        {
            Log.W(ELogTag.Cache, "removeTimeoutRequest start");
            int nowTime = TimeHelper.GetNowDateTimeStamp();
            removeKeys.Clear();
            //遍历
            foreach (string reqKey in requestedDic.Keys)
            {
                int reqTime = requestedDic[reqKey];
                if (nowTime - reqTime > TIME_OUT_SECOND)
                {
                    removeKeys.Add(reqKey);
                }
            }
            int removeLen = removeKeys.Count;
            if (removeLen > 0)
            {
                for (int i = 0; i < removeLen; i++)
                {
                    string rKey = removeKeys[i];
                    requestedDic.Remove(rKey);
                    Log.W(ELogTag.Cache, "加载图片超时:{0}", rKey);
                }
            }
        }

        const float _waitForSeconds = 0.1f;
        static List<string> removeKeys = new List<string>();
        //20秒超时
        const int TIME_OUT_SECOND = 20;
        /// <summary>
        /// Tries the disk file first. If that misses, it waits out any download of the same URL or
        /// a full set of five downloads, checks the cache again, downloads if still needed, writes
        /// the result to disk, and finally runs HandleCallback in every case.
        /// </summary>
        static IEnumerator LoadImage(string key, string url, UITexture texture, Callback<bool> callback)
        {
            Log.W(ELogTag.Cache, "LoadImage start");
            string cachePath = GetCachePath();

            Texture2D cacheTexture = null;
            string fileName = System.String.Format("{0}{1}", cachePath, key);

            // 先从本地缓存文件加载图片
            yield return CoroutineManager.Instance.StartCoroutine(LoadImageFromFile(fileName, cachePath, key, url, texture));

            cacheTexture = GetCacheTexture2DNoSort(key);

            if (cacheTexture == null)
            {
                removeTimeoutRequest();
                //检查是否该url已经正在下载中
                if (requestedDic.ContainsKey(url))
                {
                    // Polls every 0.1 seconds until the other coroutine removes the URL after its
                    // download or the entry passes 20 seconds and is removed here.
                    while (requestedDic.ContainsKey(url))
                    {
                        int nowTime = TimeHelper.GetNowDateTimeStamp();
                        int reqTime = requestedDic[url];
                        if (nowTime - reqTime > TIME_OUT_SECOND)
                        {
                            requestedDic.Remove(url);
                            Log.W(ELogTag.Cache, "加载图片超时:{0}", url);
                        }
                        else
                        {
                            yield return new WaitForSeconds(_waitForSeconds);
                        }
                    }
                }
                else
                {
                    //正在下载的数量超过5个,等待
                    while (requestedDic.Count >= MAX_REQUEST_NUM)
                    {
                        yield return new WaitForSeconds(_waitForSeconds);
                        removeTimeoutRequest();
                    }
                }

                // Another coroutine may have cached this key while this one waited, which makes
                // the download unnecessary.
                cacheTexture = GetCacheTexture2DNoSort(key);
                //开始下载
                if (cacheTexture == null)
                {
                    // Checked because Dictionary.Add throws on a key that is already present.
                    if (!requestedDic.ContainsKey(url))
                    {
                        requestedDic.Add(url, TimeHelper.GetNowDateTimeStamp());
                    }

                    yield return CoroutineManager.Instance.StartCoroutine(LoadImageFromUrl(url, key, texture));
                    //下载成功，移除进程
                    requestedDic.Remove(url);
                }

                // A texture that reached memory in this branch is written to disk, including one
                // downloaded by another coroutine; a hit from the disk file skips this whole
                // block.
                cacheTexture = GetCacheTexture2DNoSort(key);

                if (cacheTexture != null)
                {
                    //保存头像到本地
                    if (!Directory.Exists(cachePath) && _createDirSuccess)
                    {
                        // Cleared before the attempt and set again only if CreateDirectory returns
                        // a value, so an exception leaves disk caching off.
                        _createDirSuccess = false;
                        try
                        {
                            DirectoryInfo di = Directory.CreateDirectory(cachePath);
                            if (di != null)
                                _createDirSuccess = true;
                        }
                        catch (Exception e)
                        {
                            Log.E(ELogTag.Cache, "创建目录失败：{0}，Exception: {1}", cachePath, e.Message);
                        }
                    }

                    if (_createDirSuccess && _writeFileSuccess)
                    {
                        byte[] bytes = cacheTexture.EncodeToPNG();
                        try
                        {
                            File.WriteAllBytes(fileName, bytes);
                        }
                        catch (Exception e)
                        {
                            Log.E(ELogTag.Cache, "保存文件失败：{0}，Exception: {1}", fileName, e.Message);
                            _writeFileSuccess = false;
                        }
                    }
                }
            }
            // Also reached when nothing loaded, so a widget that still wants this URL gets
            // callback(false).
            HandleCallback(url, texture, callback, cacheTexture);
        }

        private static void HandleCallback(string url, UITexture texture, Callback<bool> callback, Texture2D cacheTexture)
        {
            //已经加载出图片,在判断是否需要更换图片
            if (texture != null && callbackTextures.ContainsKey(texture) && url.Equals(callbackTextures[texture]))
            {
                //更新图片
                if (null != texture && null != cacheTexture)
                {
                    texture.mainTexture = cacheTexture;
                }
                if (callback != null)
                {
                    //图片若为null同样执行回调函数
                    callback(cacheTexture != null);
                }
                //回调后移除引用
                callbackTextures.Remove(texture);
            }
        }

        static string GetCachePath()
        {
            // Ends with a slash, so callers append the key directly to form the file name.
            return System.String.Format("{0}/ImageCache/", Application.temporaryCachePath);
        }

        /// <summary>
        /// 缓存图片数量超过100，移除最早的一个图片
        /// </summary>
        static void AddCacheTexture(string key, Texture2D texture2D)
        {
            if (!cacheTexture2Ds.ContainsKey(key))
            {
                //添加缓存
                cacheTexture2Ds[key] = texture2D;

                while (orderList.Count >= TEXTURE_MAX_CACHE_COUNT)
                {
                    cacheTexture2Ds.Remove(orderList[0]);
                    orderList.RemoveAt(0);
                }
                orderList.Add(key);
            }
            else
            {
                // 更新排序
                orderList.Remove(key);
                orderList.Add(key);
            }
        }
        #endregion
    }
}
