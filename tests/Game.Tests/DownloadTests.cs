/*
 * Tests the bundle download path against a LocalHttpServer: DownloadManager merges the remote
 * ResConfig.cfg with the local one, downloads the bundles that changed and reports progress, and
 * DownLoadResources loads assets from them. DownLoadQueue and the Lua-side GameDownloader are
 * tested on the same server. Each test starts from an empty resource root and a server with no
 * routes, and answers only the URLs it needs. The platform list served at /client/server/ab gives
 * Server.Url/v1 as the android path, and every bundle request the tests expect is under /v1.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DownloadModule;
using LitJson;
using TORVILOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DownloadTests : EngineTest
    {
        // One server for the whole class: DownloadManager keeps the version path it was given.
        static readonly LocalHttpServer Server = new LocalHttpServer();
        /// <summary>
        /// Resource root path as DownLoadResources reports it; local configs and bundle files are
        /// written here.
        /// </summary>
        static string Root => DownLoadResources.GetResourceRootPath();

        public DownloadTests()
        {
            var settings = ScriptableObject.CreateInstance<SettingAsset>();
            settings.GameName = "Doodle";
            // isLoadFromAssetBundle is set so assets are read from the downloaded bundles.
            settings.isLoadFromAssetBundle = true;
            EngineHost.RegisterResource("SettingAsset", settings);
            DownloadManager.BaseTestUrl = DownloadManager.BaseUrl = Server.Url;
            Server.Routes.Clear();
            // The server is static and shared, so requests left by earlier tests are drained
            // before Paths() is used in assertions.
            while (Server.Requests.TryDequeue(out _)) { }
            Server.Answer("/client/server/ab", "{\"code\":200,\"message\":\"ok\",\"data\":[{\"id\":1,\"platform\":\"ios\",\"path\":\""
                + Server.Url + "/ios\"},{\"id\":2,\"platform\":\"android\",\"path\":\"" + Server.Url + "/v1\"}]}");
            // Deletes and recreates the root so no config or bundle from another test is seen as
            // local.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
        }

        /// <summary>A config listing bundles given as "name:version"; each is at /name.ab on the server.</summary>
        static string Config(params string[] bundles) => "[" + string.Join(",", bundles.Select(b => b.Split(':')).Select(b =>
            "{\"path\":\"/" + b[0] + ".ab\",\"unityPath\":\"" + b[0] + "\",\"vesrion\":\"" + b[1] + "\",\"updateType\":0}")) + "]";

        /// <summary>The local config (as downloaded before) with its bundle files.</summary>
        static void Local(params string[] bundles)
        {
            // Each listed bundle gets a file named by its unityPath and containing "old", so tests
            // can see which files are kept or deleted. In a config node the version is stored
            // under the key vesrion.
            File.WriteAllText(Root + "/ResConfig.cfg", Config(bundles));
            foreach (var b in bundles) File.WriteAllText(Root + "/" + b.Split(':')[0], "old");
        }

        static byte[] Bundle(string entry, string text)
        {
            var m = new MemoryStream();
            using (var zip = new ZipArchive(m, ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(text);
            // The ZipArchive must be disposed before ToArray so its central directory is written.
            // MemoryStream.ToArray still works on the closed stream.
            return m.ToArray();
        }

        /// <summary>
        /// Request paths in the order the server received them.
        /// </summary>
        static string[] Paths() => Server.Requests.Select(r => r.Path).ToArray();

        /// <summary>
        /// Local a:1, b:1, old:1 against remote a:1, b:2, c:1. The saved config holds a, b and c,
        /// and the file for old is deleted. Only b (newer version) and c (new) still need a
        /// download; a is unchanged and its file is kept.
        /// </summary>
        [Fact]
        public void InitDownload_merges_the_remote_config_and_deletes_vanished_bundles()
        {
            Local("a:1", "b:1", "old:1");
            Server.Answer("/v1/ResConfig.cfg", Config("a:1", "b:2", "c:1"));
            bool? result = null;

            DownloadManager.Instance.InitDownload(r => result = r);
            FramesUntil(() => result != null);

            Assert.True(result);
            var saved = JsonMapper.ToObject<List<ResConfigNode>>(File.ReadAllText(Root + "/ResConfig.cfg"));
            Assert.Equal(new[] { "a", "b", "c" }, saved.Select(n => n.unityPath).OrderBy(n => n));
            Assert.False(DownloadManager.Instance.CheckAsset("/a.ab"));
            Assert.True(DownloadManager.Instance.CheckAsset("/b.ab"));
            Assert.True(DownloadManager.Instance.CheckAsset("c", false));
            Assert.False(File.Exists(Root + "/old"));
            Assert.True(File.Exists(Root + "/a"));
        }

        [Fact]
        public void InitDownload_takes_a_corrupt_local_config_as_none()
        {
            // Truncated JSON: the local config is read as empty, so a still needs a download.
            File.WriteAllText(Root + "/ResConfig.cfg", "[{\"path\":\"/a.ab\",");
            Server.Answer("/v1/ResConfig.cfg", Config("a:1"));
            bool? result = null;

            DownloadManager.Instance.InitDownload(r => result = r);
            FramesUntil(() => result != null);

            Assert.True(result);
            Assert.True(DownloadManager.Instance.CheckAsset("a", false));
        }

        /// <summary>
        /// Only b and c are requested, and b no longer needs a download once done. Progress stays
        /// within 0 to 1 and ends at 1. LoadAsset finds bundle b from "B" and the entry
        /// pictures/cat.txt from "cat".
        /// </summary>
        [Fact]
        public void StartDownload_fetches_only_changed_bundles_and_LoadAsset_reads_them()
        {
            Local("a:1", "b:1");
            Server.Answer("/v1/ResConfig.cfg", Config("a:1", "b:2", "c:1"));
            Server.Answer("/v1/b.ab", Bundle("pictures/cat.txt", "meow"));
            Server.Answer("/v1/c.ab", Bundle("dog.txt", "woof"));
            var progress = new List<float>();
            bool? result = null;

            DownloadManager.Instance.StartDownload(new[] { "a", "b", "c" }, progress.Add, r => result = r);
            FramesUntil(() => result != null);

            Assert.True(result);
            Assert.Equal(1f, progress.Last());
            Assert.All(progress, p => Assert.InRange(p, 0f, 1f));
            Assert.DoesNotContain("/v1/a.ab", Paths());
            Assert.Contains("/v1/c.ab", Paths());
            Assert.False(DownloadManager.Instance.CheckAsset("b", false));
            Assert.Equal("meow", DownLoadResources.LoadAsset<TextAsset>("B", "cat").text);
            Assert.Equal("woof", ((TextAsset)DownLoadResources.LoadAsset(typeof(TextAsset), "c", "dog")).text);

            bool? again = null;
            // Nothing is left to fetch, so the callback runs before StartDownload returns, with no
            // frames stepped.
            DownloadManager.Instance.StartDownload(new[] { "b" }, null, r => again = r);
            Assert.True(again);
            Assert.False(DownloadManager.Instance.IsLoading);
        }

        [Fact]
        public void A_missing_bundle_ends_with_false()
        {
            // No route is set for /v1/gone.ab, so that request fails: the result is false, IsError
            // is set and gone still needs a download.
            Local();
            Server.Answer("/v1/ResConfig.cfg", Config("gone:1"));
            bool? result = null;

            DownloadManager.Instance.StartDownload(new[] { "gone" }, null, r => result = r);
            FramesUntil(() => result != null);

            Assert.False(result);
            Assert.True(DownloadManager.Instance.IsError);
            Assert.True(DownloadManager.Instance.CheckAsset("gone", false));
        }

        [Fact]
        public void StartDownloadLoop_runs_the_queued_downloads_one_after_another()
        {
            Local("a:1", "b:1");
            Server.Answer("/v1/ResConfig.cfg", Config("a:2", "b:2"));
            Server.Answer("/v1/a.ab", Bundle("x.txt", "x"));
            Server.Answer("/v1/b.ab", Bundle("y.txt", "y"));
            var ends = new List<string>();

            // The second call is queued behind the first. The callbacks come in call order, and
            // the config is fetched only once.
            DownloadManager.Instance.StartDownloadLoop(new[] { "a" }, null, r => ends.Add("a" + r));
            DownloadManager.Instance.StartDownloadLoop(new[] { "b" }, null, r => ends.Add("b" + r));
            FramesUntil(() => ends.Count == 2);

            Assert.Equal(new[] { "aTrue", "bTrue" }, ends);
            Assert.Single(Paths(), "/v1/ResConfig.cfg");
        }

        /// <summary>
        /// DownLoadQueue runs without engine frames. It saves "one", stops at the 204 answer for
        /// "empty" and reports an error, and leaves "two" in the queue. Every request is a GET.
        /// </summary>
        [Fact]
        public void DownLoadQueue_writes_each_pair_and_stops_at_a_non_OK_answer()
        {
            Server.Answer("/one", "1");
            Server.Answer("/empty", "", 204);
            Server.Answer("/two", "2");
            var queue = new Queue<PathPair>(new[] { "one", "empty", "two" }.Select(n => new PathPair(Server.Url + "/" + n, Root + "/" + n)));
            var saved = new List<string>();
            System.Exception error = null;

            new DownLoadQueue(queue, saved.Add, e => error = e).StartDownLoad();

            Assert.Equal(new[] { Root + "/one" }, saved);
            Assert.Equal("1", File.ReadAllText(Root + "/one"));
            Assert.NotNull(error);
            Assert.Single(queue);
            Assert.All(Server.Requests, r => Assert.Equal("GET", r.Method));
        }

        [Fact]
        public void GameDownloader_reports_the_launch_of_a_pack_to_Lua()
        {
            Local();
            Server.Answer("/v1/ResConfig.cfg", Config("pack:1"));
            Server.Answer("/v1/pack.ab", Bundle("x.txt", "x"));
            using (var env = LuaTests.StartLua())
            {
                // manager and d are Lua globals, not locals, so the later DoString calls can read
                // them. Right after Launch, IsDownload is true and Relaunch('pack') is false.
                var r = env.DoString(@"local P = CS.AssetBundleBrowser.AssetBundlePacker
                    manager, d = P.AssetBundleSubGameManager(), P.GameDownloader()
                    d.GamePackName, d.TotalSize = 'pack', 2000
                    manager:Launch('pack')
                    return d.IsDownload, manager:Relaunch('pack')");
                Assert.Equal(new object[] { true, false }, r);
                var progress = new List<double>();
                FramesUntil(() =>
                {
                    // Progress is sampled each frame until IsDone; sorting the list must leave it
                    // unchanged, so it never went down.
                    progress.Add((double)env.DoString("return d.CurrentProgress")[0]);
                    return (bool)env.DoString("return d.IsDone")[0];
                });
                r = env.DoString("return d.IsFailed, d.CurrentProgress, d.CurrentStateCompleteValue, d.TotalSize, manager:Relaunch('pack')");
                // When done the state is: not failed, progress and state value 1.0, TotalSize
                // still 2000, and Relaunch true.
                Assert.Equal(new object[] { false, 1.0, 1.0, 2000, true }, r);
                Assert.Equal(progress.OrderBy(p => p), progress);
                Assert.Contains("/v1/pack.ab", Paths());
            }
        }
    }
}
