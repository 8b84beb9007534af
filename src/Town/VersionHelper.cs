/*
 * Downloads every bundle of one level that a JSON config on GameConfig.HOST lists and stores each
 * as id_version in a "bundles" folder beside GamePrefs.FilePath. The config is fetched lazily on
 * first read. DownloadLevelAssetBundle skips files already on disk at the listed size and starts a
 * BundleLoader per missing bundle, which streams on a thread-pool task. A coroutine on a temporary
 * GameObject then polls each frame until every loader has ended, clears the busy flag and runs the
 * callback or shows a failure hint. _busy, _loaders and _onDone are shared between the call and
 * that coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

//需要下载的资源包 (来自 Builder_VersionBundle)
public class VersionBundle
{
    public string id;
    public uint size;
}

public interface IBundleLoader
{
    VersionBundle versionBundle { get; }
    bool isLoadEnd { get; }
    float GetProgress();
}

/// <summary>
/// 分包下载: 从 CDN (GameConfig.HOST) 读 Builder_VersionBundleConfig, 下载某一级的包并保存在本地.
/// </summary>
public class VersionHelper
{
    public const string CONFIG_FILE = "Builder_VersionBundleConfig.json";
    public static VersionHelper instance = new VersionHelper();
    /// <summary>
    /// One client serves the config and every bundle request, and the 20-second timeout applies to
    /// each request.
    /// </summary>
    private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

    private Builder_VersionBundleConfig _config;
    private List<BundleLoader> _loaders;
    private Action _onDone;
    private bool _busy;

    public string BundleDir
    {
        // Example: if GamePrefs.FilePath sits in folder D, bundles go to D/bundles.
        get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(GamePrefs.FilePath)), "bundles"); }
    }

    public Builder_VersionBundleConfig Config
    {
        get
        {
            if (_config == null)
            {
                // Result blocks the calling thread until the config arrives or the request fails.
                // A failure is logged and leaves _config null, so the next read tries again.
                try { _config = JsonMapper.ToObject<Builder_VersionBundleConfig>(_http.GetStringAsync(GameConfig.HOST + CONFIG_FILE).Result); }
                catch (Exception e) { Debug.LogError("bundle config: " + e.GetBaseException().Message); }
            }
            return _config;
        }
    }

    private List<Builder_VersionBundle> _LevelBundles(int level)
    {
        var list = new List<Builder_VersionBundle>();
        if (Config != null)
            foreach (var b in Config.bundles) if (b.level == level) list.Add(b);
        return list;
    }

    private string _LocalPath(Builder_VersionBundle b) { return Path.Combine(BundleDir, b.id + "_" + b.version); }

    private bool IsBundleKept(Builder_VersionBundle b)
    {
        var f = new FileInfo(_LocalPath(b));
        // The version is part of the file name, so a new version counts as missing. A file of
        // another length, such as a partial one, is downloaded again.
        return f.Exists && f.Length == b.size;
    }

    public bool IsFinishDownloadGift()
    {
        var list = _LevelBundles(9);
        // Level 9 is fixed here. The Count check is needed because TrueForAll on an empty list
        // returns true. The result is false while any download is running.
        return !_busy && list.Count > 0 && list.TrueForAll(IsBundleKept);
    }

    public bool IsDownloading()
    {
        return _busy;
    }

    /// <summary>
    /// 下载该级缺少的包; 下载中再调用则换成新的回调并返回正在下载的包. 都在本地时立即回调.
    /// </summary>
    public List<IBundleLoader> DownloadLevelAssetBundle(int level, Action onDone)
    {
        if (IsDownloading())
        {
            // The level argument is ignored here: only the callback is replaced, and the loaders
            // already running are returned.
            _onDone = onDone;
            return new List<IBundleLoader>(_loaders);
        }
        if (Config == null)
        {
            Hint.Show(Basic.Managers.OTManager.Get("download_failed"));
            // Null means the config could not be loaded, which is distinct from the empty list
            // returned when nothing is missing.
            return null;
        }
        var missing = _LevelBundles(level).FindAll(b => !IsBundleKept(b));
        if (missing.Count == 0)
        {
            // Runs synchronously, before the caller gets the empty list.
            if (onDone != null) onDone();
            return new List<IBundleLoader>();
        }
        _onDone = onDone;
        _loaders = new List<BundleLoader>();
        Directory.CreateDirectory(BundleDir);
        foreach (var b in missing) _loaders.Add(new BundleLoader(b, GameConfig.HOST + b.url, _LocalPath(b)));
        _busy = true;
        var go = new GameObject("VersionHelper");
        // BundleRunner only hosts the coroutine, and _WaitAll destroys its object when done.
        go.AddComponent<BundleRunner>().StartCoroutine(_WaitAll(go));
        // Returned as a copy, so callers cannot change the list _WaitAll polls.
        return new List<IBundleLoader>(_loaders);
    }

    private IEnumerator _WaitAll(GameObject go)
    {
        while (_loaders.Exists(l => !l.isLoadEnd)) yield return null;
        UnityEngine.Object.Destroy(go);
        bool ok = _loaders.TrueForAll(l => l.ok);
        // The callback is taken, and the flags are cleared, before it runs, so the callback itself
        // may start a new download.
        Action done = _onDone;
        _onDone = null;
        _busy = false;
        // If any loader failed, the hint is shown and the callback is dropped.
        if (!ok) Hint.Show(Basic.Managers.OTManager.Get("download_failed"));
        else if (done != null) done();
    }

    private class BundleRunner : MonoBehaviour { }

    private class BundleLoader : IBundleLoader
    {
        public VersionBundle versionBundle { get; private set; }
        /// <summary>
        /// Written on the worker task and read on the main thread by isLoadEnd and GetProgress.
        /// </summary>
        private volatile bool _end;
        private long _read;
        public bool ok;

        public bool isLoadEnd { get { return _end; } }

        public float GetProgress()
        {
            if (_end) return 1f;
            // Example: size 2048 with 1024 bytes read gives 0.5. A size of 0 reports 0 until the
            // load ends, and then 1.
            return versionBundle.size > 0 ? Math.Min(1f, System.Threading.Interlocked.Read(ref _read) / (float)versionBundle.size) : 0f;
        }

        public BundleLoader(Builder_VersionBundle b, string url, string path)
        {
            versionBundle = new VersionBundle { id = b.id, size = (uint)b.size };
            // The load runs on the thread pool, so the constructor returns at once.
            Task.Run(() => _Load(url, path));
        }

        private async Task _Load(string url, string path)
        {
            try
            {
                // ResponseHeadersRead lets the body be read in 1024-byte chunks, so _read and the
                // progress grow as data arrives.
                using (var resp = await _http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                using (var s = await resp.Content.ReadAsStreamAsync())
                {
                    // A non-success status throws and ends in the catch below, with ok left false.
                    resp.EnsureSuccessStatusCode();
                    var ms = new MemoryStream();
                    var buf = new byte[1024];
                    int n;
                    while ((n = await s.ReadAsync(buf, 0, buf.Length)) > 0)
                    {
                        ms.Write(buf, 0, n);
                        System.Threading.Interlocked.Add(ref _read, n);
                    }
                    // The whole body is buffered in memory first. A length other than the listed
                    // size throws, so no file is written.
                    if (ms.Length != versionBundle.size) throw new IOException("size " + ms.Length + " != " + versionBundle.size);
                    File.WriteAllBytes(path, ms.ToArray());
                    ok = true;
                }
            }
            catch (Exception e) { Debug.LogError("bundle " + url + ": " + e.GetBaseException().Message); }
            finally { _end = true; }
        }
    }
}
