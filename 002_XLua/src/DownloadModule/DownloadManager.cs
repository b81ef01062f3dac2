/*
 * Keeps a local copy of a remote resource manifest in step with the server, and downloads the
 * asset bundles that the manifest marks as stale into the local resource root. Setup runs as a
 * chain of callbacks: it asks the server for the current version path, fetches the manifest under
 * that path, merges it with the saved one, then deletes local files the new manifest dropped.
 * Downloads then run as coroutines. Each one requests every stale bundle under the version path,
 * writes it to disk and saves the manifest after every file. The manifest and version path are
 * static, so every caller shares them.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;
using SimpleJson;

namespace DownloadModule
{
    public class DownloadManager : MonoSingleton<DownloadManager>
    {
        // 远程资源路径（测试）
        private const string _baseTestUrl = "http://192.168.0.26:8090/doodle";
        /// <summary>
        /// Public and static, so it can be reassigned at runtime; GetNetPath reads it only in debug
        /// builds.
        /// </summary>
        public static string BaseTestUrl = _baseTestUrl;
        // 远程资源路径
        private const string _baseUrl = "http://coloring.example/doodle";
        /// <summary>
        /// Read by GetNetPath in non-debug builds.
        /// </summary>
        public static string BaseUrl = _baseUrl;
        // 资源配置文件地址
        public const string _configPath = "/ResConfig.cfg";
        // 资源版本文件地址
        private const string _versionPathRequestPath = "/client/server/ab";

        // 远程资源当前路径地址
        private static string _versionPath = null;
        // 本地资源配置信息
        private static List<ResConfigNode> _resConfig = new List<ResConfigNode>();

        /// <summary>
        /// Pending batches for StartDownloadLoop. The running batch stays at the head until it
        /// completes, so a non-empty queue means a batch is in progress.
        /// </summary>
        private static Queue<DownloadCacheNode> _downloadCache = new Queue<DownloadCacheNode>();

        /// <summary>
        /// One batch queued by StartDownloadLoop, together with its own progress and completion
        /// callbacks.
        /// </summary>
        private class DownloadCacheNode
        {
            public string[] assetNames;
            public Action<float> updateCall;
            public Action<bool> endCall;

            public DownloadCacheNode(string[] assetNames, Action<float> updateCall, Action<bool> endCall)
            {
                this.assetNames = assetNames;
                this.updateCall = updateCall;
                this.endCall = endCall;
            }
        }

        /// <summary>
        /// 是否正在从网络上加载
        /// </summary>
        public bool IsLoading { get; private set; } = false;
        /// <summary>
        /// 是否从网络上加载失败
        /// </summary>
        public bool IsError { get; private set; } = false;
        /// <summary>
        /// 是否初始化过
        /// </summary>
        public bool IsInited { get; private set; } = false;

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // The flags are reset on every Init, so the manager starts uninitialised even when a
            // saved manifest exists; InitDownload must still run before any download.
            IsInited = false;
            IsLoading = false;
            IsError = false;
            // The saved manifest lives in the resource root. Without it _resConfig stays empty,
            // and UpdateResConfig later treats that as a first install.
            string path = DownLoadResources.GetResourceRootPath() + _configPath;
            if (File.Exists(path))
            {
                // A config that does not parse counts as none, so every bundle is fetched anew.
                _resConfig = ReadJson<List<ResConfigNode>>(path) ?? new List<ResConfigNode>();
            }
        }

        /// <summary>
        /// 初始化资源管理器
        /// </summary>
        public void InitDownload(Action<bool> endCall)
        {
            // Once setup has succeeded, the server is not queried again and the caller is told of
            // success at once.
            if (IsInited)
            {
                Debug.Log("DownloadManager: Already Inited!");
                if (endCall != null)
                {
                    endCall(true);
                }
                return;
            }
            // The order matters: the manifest URL is built from the version path, and redundant
            // files are removed only after the merge has marked them. IsInited is set only when
            // both steps succeed, so a failure lets a later call retry.
            GetCurrentVersionPath((b) => {
                if (b)
                {
                    DownLoadResConfig((_b) =>{
                        if (_b)
                        {
                            RemoveRedundancy();
                            IsInited = true;
                        }
                        if (endCall != null)
                        {
                            endCall(_b);
                        }
                    });
                }
                else
                {
                    if (endCall != null)
                    {
                        endCall(false);
                    }
                }
            });
        }

        /// <summary>
        /// 获取远程路径
        /// </summary>
        /// <param name="addVersionPath">是否添加资源版本路径</param>
        private string GetNetPath(bool addVersionPath = true)
        {
            // Debug builds use the test base. With addVersionPath false, the null operand
            // concatenates as an empty string, which gives just the base; the version-path request
            // is built this way.
            return (Debug.isDebugBuild? BaseTestUrl: BaseUrl) + (addVersionPath ? _versionPath : null);
        }

        /// <summary>
        /// 获取当前最新资源版本所在的路径
        /// </summary>
        private void GetCurrentVersionPath(Action<bool> callback)
        {
            // _versionPath is static, so once fetched it is reused. A failed fetch stores null, so
            // the next call asks the server again.
            if (!string.IsNullOrEmpty(_versionPath))
            {
                callback(true);
                return;
            }
            StartCoroutine(GetVersionPath(GetNetPath(false) + _versionPathRequestPath, (b, s) => { 
                _versionPath = s;
                print("_versionPath = " + _versionPath);
                callback(b);
            }));
        }

        /// <summary>
        /// 下载最新资源版本所在的路径
        /// </summary>
        private IEnumerator GetVersionPath(string url, Action<bool, string> callback)
        {
            IsLoading = true;
            IsError = false;
            WWW w = new WWW(url);
            yield return w;
            VersionPathRequest rc = new VersionPathRequest();
            // The reply counts as successful only if it parses as a VersionPathRequest and its
            // code is 200; a parse failure also leads to the Get Fail branch.
            if (w.isDone && StringToJson(w.text, out rc) && rc.code == 200)
            {
                // Android and the Windows editor take the second entry of data, and any other
                // platform takes the first. For example, with two entries, Android gets
                // data[1].path and iOS gets data[0].path.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if (rc.data.Count > 1)
                    {
                        Debug.Log("DownloadManager: Get Successed!  " + rc.data[1].path);
                        callback(true, rc.data[1].path);
                    }
                    else
                    {
                        Debug.Log("DownloadManager: Get Successed!  Data is Null!");
                        callback(false, null);
                    }
                }
                else
                {
                    if (rc.data.Count > 0)
                    {
                        Debug.Log("DownloadManager: Get Successed!  " + rc.data[0].path);
                        callback(true, rc.data[0].path);
                    }
                    else
                    {
                        Debug.Log("DownloadManager: Get Successed!  Data is Null!");
                        callback(false, null);
                    }
                }
                // These flags are reset after the callback has run, so code inside the callback
                // still sees IsLoading as true.
                IsLoading = false;
                IsError = false;
            }
            else {
                IsLoading = false;
                IsError = true;
                Debug.Log("DownloadManager: Get Fail!");
                callback(false, null);
            }
        }

        /// <summary>
        /// 检查资源是否需要下载
        /// </summary>
        /// <param name="path"> u3d路径（相对于Assets/StreamingAssets）</param>
        public bool CheckAsset(string path, bool isRemote = true)
        {
            ResConfigNode rcn;
            // isRemote picks the key for the lookup: the manifest path used in download URLs, or
            // the local unityPath.
            if (isRemote)
            {
                rcn = _resConfig.Find((r) => { return r.path.Equals(path); });
            }
            else
            {
                rcn = _resConfig.Find((r) => { return r.unityPath.Equals(path); });
            }
            if (rcn != null)
            {
                // Returns true only for entries marked for download (updateType 2); an unknown
                // path logs an error and returns false.
                return rcn.updateType == 2;
            }
            else
            {
                Debug.LogError("DownloadManager: " + path + "  can not found!");
            }
            return false;
        }

        /// <summary>
        /// 开始下载（未初始化时先下载最新的配置文件）
        /// </summary>
        /// <param name="assetBundleNames">AssetBundle相对路径</param>
        public void StartDownload(string[] assetBundleNames, Action<float> updateCall, Action<bool> endCall)
        {
            // A null or empty list fails at once, without starting setup.
            if (assetBundleNames == null || assetBundleNames.Length == 0)
            {
                Debug.Log("DownloadManager: Download Null!");
                endCall(false);
                return;
            }
            // IsLoading is raised before any asynchronous work, so callers see a busy state even
            // while setup runs.
            IsLoading = true;
            // Without setup, the download waits for InitDownload, and a setup failure is reported
            // as a failed download.
            if (!IsInited)
            {
                InitDownload((b) => {
                    if (b)
                    {
                        DownLoad(assetBundleNames, updateCall, endCall);
                    }
                    else
                    {
                        endCall(false);
                    }
                });
            }
            else
            {
                DownLoad(assetBundleNames, updateCall, endCall);
            }
        }

        public void StartDownloadLoop(string[] assetBundleNames, Action<float> updateCall, Action<bool> endCall)
        {
            if (assetBundleNames == null || assetBundleNames.Length == 0)
            {
                Debug.Log("DownloadManager: Download Null!");
                if (endCall != null)
                {
                    endCall(false);
                }
                return;
            }
            _downloadCache.Enqueue(new DownloadCacheNode(assetBundleNames, updateCall, endCall));
            // Only the enqueue that finds the queue empty starts the loop. Later calls just wait,
            // because the running batch stays at the head until it finishes.
            if (_downloadCache.Count == 1)
            {
                LoopDownload();
            }
        }

        private void LoopDownload()
        {
            // Peek rather than Dequeue keeps Count at one or more during the run, which stops
            // StartDownloadLoop from starting a second loop.
            DownloadCacheNode node = _downloadCache.Peek();
            StartDownload(node.assetNames, node.updateCall, (b) => {
                _downloadCache.Dequeue();
                if (node.endCall != null)
                {
                    node.endCall(b);
                }
                // A failed batch is put back at the tail after its endCall has fired, so it is
                // retried after the others; for example, queue [A, B] with A failing becomes [B,
                // A].
                if (!b)
                {
                    _downloadCache.Enqueue(node);
                }
                if (_downloadCache.Count > 0)
                {
                    LoopDownload();
                }
            });
        }

        private void DownLoad(string[] assetBundleNames, Action<float> updateCall, Action<bool> endCall)
        {
            Queue<PathPair> queue = new Queue<PathPair>();
            foreach (string bundleName in assetBundleNames)
            {
                Debug.Log("DownloadManager:" + bundleName + " 加入队列");
                // Names are matched on unityPath. Only entries marked 2 are queued, pairing the
                // remote path (the request) with unityPath (the local target).
                ResConfigNode rcn = _resConfig.Find((n)=> { return n.unityPath == bundleName; });
                if (rcn != null && rcn.updateType == 2)
                {
                    queue.Enqueue(new PathPair(rcn.path, rcn.unityPath));
                }
                else
                {
                    Debug.Log("DownloadManager:" + bundleName + "不需要下载");
                }
            }
            // When nothing needs fetching, the batch ends with success and no coroutine is
            // started.
            if (queue.Count == 0)
            {
                IsLoading = false;
                if (endCall != null)
                {
                    endCall(true);
                }
                return;
            }
            StartDownLoadQueue(queue, updateCall, endCall);
        }

        /// <summary>
        /// 下载远程资源配置
        /// </summary>
        private void DownLoadResConfig(Action<bool> endCall)
        {
            // The manifest URL is the version path plus the config name, used as is with no base
            // URL. The target is the same file that Init reads.
            StartCoroutine(DoDownLoadResConfig(new PathPair(_versionPath + _configPath, DownLoadResources.GetResourceRootPath() + "//ResConfig.cfg"), endCall));
        }
        private IEnumerator DoDownLoadResConfig(PathPair pp, Action<bool> endCall)
        {
            IsLoading = true;
            IsError = false;
            WWW w = new WWW(pp.OriginPath);
            yield return w;
            // IsLoading drops as soon as the response arrives, before parsing.
            IsLoading = false;
            if (w.isDone && string.IsNullOrEmpty(w.error))
            {
                CheckAndCreatePath(pp.TargetPath);
                List<ResConfigNode> tempConfig = new List<ResConfigNode>();
                // The body is decoded as UTF-8 and parsed. A parse error reports failure and
                // leaves the in-memory and saved manifest untouched.
                if (StringToJson(System.Text.Encoding.UTF8.GetString(w.bytes), out tempConfig))
                {
                    UpdateResConfig(tempConfig);
                    SaveJson(pp.TargetPath, _resConfig);
                    if (endCall != null)
                    {
                        endCall(true);
                    }
                }
                else
                {
                    if (endCall != null)
                    {
                        endCall(false);
                    }
                }
            }
            else
            {
                IsError = true;
                Debug.Log("DownloadManager: DownLoad ResConfig Fail!");
                if (endCall != null)
                {
                    endCall(false);
                }
            }
        }
        private void CheckAndCreatePath(string path)
        {
            string filepath = Path.GetDirectoryName(path);
            // Path.GetDirectoryName gives an empty string for a bare file name, and that case is
            // skipped.
            if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
        }
        private void UpdateResConfig(List<ResConfigNode> tempConfig)
        {
            // A null remote list leaves the current manifest as it is.
            if (tempConfig == null)
            {
                return;
            }
            // An empty local manifest means nothing has been downloaded yet, so every remote entry
            // is marked 2.
            if (_resConfig.Count == 0)
            {
                print("_resConfig.Count: New");
                foreach (ResConfigNode rcn in tempConfig)
                {
                    rcn.updateType = 2;
                }
            }
            else {
                print("_resConfig.Count: Update");
                // A working copy of the old entries. Each match is removed from it, so what
                // remains are the entries the server no longer lists.
                List<ResConfigNode> _tempList = new List<ResConfigNode>(_resConfig);
                foreach (ResConfigNode tNode in tempConfig)
                {
                    ResConfigNode oNode = _tempList.Find((n) => { return n.unityPath == tNode.unityPath; });
                    // New entries, and entries whose vesrion differs, are marked 2. Unchanged ones
                    // keep their old state, so a bundle still pending from an earlier run stays 2
                    // and a downloaded one stays 0.
                    if (oNode == null || !oNode.vesrion.Equals(tNode.vesrion))
                    {
                        tNode.updateType = 2;
                    }
                    else
                    {
                        tNode.updateType = oNode.updateType;
                    }
                    if (oNode != null)
                    {
                        _tempList.Remove(oNode);
                    }
                }
                print("_resConfig.Count: Delete");
                // Dropped entries get 1 and are appended so RemoveRedundancy can find their files;
                // for example, old {a v1, b v1} and new {a v2, c v1} give a 2, c 2, b 1.
                foreach (ResConfigNode rcn in _tempList)
                {
                    rcn.updateType = 1;
                }
                tempConfig.AddRange(_tempList);
            }
            _resConfig.Clear();
            _resConfig = new List<ResConfigNode>(tempConfig);
            foreach (ResConfigNode rcn in _resConfig)
            {
                print(rcn.path + "      " + rcn.updateType);
            }
            SaveJson(DownLoadResources.GetResourceRootPath() + "//ResConfig.cfg", _resConfig);
        }
        private void RemoveRedundancy()
        {
            // Walks backwards so that removing index i does not shift entries not yet visited.
            for(int i = _resConfig.Count - 1; i > -1; i--)
            {
                ResConfigNode rcn = _resConfig[i];
                if (rcn.updateType == 1)
                {
                    string path = DownLoadResources.GetResourceRootPath() + "/" + rcn.unityPath;
                    // A file is deleted only if it exists and resolves inside the resource root,
                    // and only then is its entry dropped; an entry whose file is absent keeps
                    // updateType 1 in the manifest.
                    if(!string.IsNullOrEmpty(path) && IsUnderResourceRoot(path) && File.Exists(path))
                    {
                        File.Delete(path);
                        _resConfig.Remove(rcn);
                    }
                }
            }
            SaveJson(DownLoadResources.GetResourceRootPath() + "//ResConfig.cfg", _resConfig);
        }

        /// <summary>
        /// 检查路径是否位于资源根目录内
        /// </summary>
        private static bool IsUnderResourceRoot(string path)
        {
            try
            {
                // The root gets exactly one trailing separator, so a sibling such as root2/x fails
                // the prefix test against root. GetFullPath resolves .. segments before the
                // comparison.
                string root = Path.GetFullPath(DownLoadResources.GetResourceRootPath())
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception e)
            {
                Debug.LogError("DownloadManager:" + e.Message);
                return false;
            }
        }

        private bool JsonToString(object json, out string str)
        {
            str = null;
            try {
                str = SimpleJson.SimpleJson.SerializeObject(json);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("DownloadManager:" + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Prints the raw text first. Returns false with default(T) when deserialising throws.
        /// </summary>
        private bool StringToJson<T>(string str,out T json)
        {
            try
            {
                print(str);
                json = SimpleJson.SimpleJson.DeserializeObject<T>(str);
                return true;
            }
            catch (Exception e)
            {
                json = default(T);
                Debug.LogError("DownloadManager:" + e.Message);
            }
            return false;
        }

        private void SaveJson(string _fileName, object _obj)
        {
            // FileMode.Create truncates an existing file, so each save rewrites the whole
            // manifest.
            FileStream file = new FileStream(_fileName, FileMode.Create);
            string str = string.Empty;
            JsonToString(_obj, out str);//序列化对象
            byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
            file.Write(bytes, 0, bytes.Length);
            file.Flush();
            file.Close();
        }

        private T ReadJson<T>(string _fileName)
        {
            string str = File.ReadAllText(_fileName);
            T json;
            // The parse result is ignored, so a bad file yields default(T), which is null for the
            // list type that Init passes.
            StringToJson<T>(str, out json);
            return json;//反序列化为对象
        }

        private void Unload()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        private void StartDownLoadQueue(Queue<PathPair> queue, Action<float> updateCall, Action<bool> endCall)
        {
            StartCoroutine(DoDownLoadQueue(queue, updateCall, endCall));
        }

        private IEnumerator DoDownLoadQueue(Queue<PathPair> queue, Action<float> updateCall, Action<bool> endCall)
        {
            IsLoading = true;
            IsError = false;
            // A float, so that the progress division gives a fraction.
            float downloadedCount = 0;
            int count = queue.Count;
            while (queue.Count > 0)
            {
                PathPair _pp = queue.Dequeue();
                Debug.Log("DownloadManager: Request " + _versionPath + _pp.OriginPath);
                // Each entry is looked up again by remote path and its state rechecked, because
                // another batch may have fetched the same bundle after this queue was built.
                ResConfigNode rcn = _resConfig.Find((n) => { return _pp.OriginPath.Equals(n.path); });
                if (rcn.updateType != 2)
                {
                    Debug.Log("DownloadManager: " + rcn.path + " don not need downloading.");
                    continue;
                }
                // Targets that resolve outside the resource root are skipped and do not count
                // toward progress.
                if (!IsUnderResourceRoot(DownLoadResources.GetResourceRootPath() + "/" + _pp.TargetPath))
                {
                    Debug.LogError("DownloadManager: " + _pp.TargetPath + " is outside the resource root.");
                    continue;
                }
                // The request URL is the version path plus the entry path, matching the log line
                // above.
                WWW www = new WWW(_versionPath + _pp.OriginPath);
                while (!www.isDone)
                {
                    if (updateCall != null)
                    {
                        Debug.Log("DownloadManager: Progress  = " + ((www.progress + downloadedCount) / count));
                        // Overall progress blends finished files with the current one; for
                        // example, with 4 files, 1 done and the current one at 0.5, it is (0.5 +
                        // 1) / 4 = 0.375.
                        updateCall((www.progress + downloadedCount) / count);
                    }
                    yield return new WaitForEndOfFrame();
                }
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                    string _targetPath = DownLoadResources.GetResourceRootPath() + "/" + _pp.TargetPath;
                    CheckAndCreatePath(_targetPath);
                    File.WriteAllBytes(_targetPath, www.bytes);
                    downloadedCount++;
                    if (updateCall != null)
                    {
                        updateCall(downloadedCount / count);
                    }
                    // Marking 0 and saving after every file means an interrupted batch resumes
                    // with only the remaining bundles still marked 2.
                    rcn.updateType = 0;
                    SaveJson(DownLoadResources.GetResourceRootPath() + "//ResConfig.cfg", _resConfig);
                    Debug.Log("DownloadManager: Save To " + _pp.TargetPath);
                }
                else
                {
                    // The first failed file ends the whole batch. That file and any not yet
                    // reached keep updateType 2 for a later attempt.
                    if (endCall != null)
                    {
                        endCall(false);
                    }
                    IsLoading = false;
                    IsError = true;
                    yield break;
                }
            }
            if (endCall != null)
            {
                endCall(true);
            }
            IsLoading = false;
            IsError = false;
        }
    }
}
