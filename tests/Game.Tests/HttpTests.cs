/*
 * Tests HttpManager.POST against a LocalHttpServer. A send package names its path through
 * MessageAPI and is posted as JSON. The answer is parsed into the package's RelevantRevPackage,
 * which is passed to onOk. Requests run one after another, and a failed request, a throwing
 * callback, a BREAK from HttpResponser, KillSession or a missing DataConvertor each drop only
 * their own request.
 */
using System.Linq;
using LitJson;
using TORVILOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HttpTests : EngineTest
    {
        /// <summary>
        /// One server for the class; the constructor points HTTP_HOST_IP at it and drains requests
        /// left by earlier tests.
        /// </summary>
        static readonly LocalHttpServer Server = new LocalHttpServer();

        class WordRev : HttpRevPackage
        {
            public string word;
            public override void SerializeFromJson(JsonData jsonData) { word = (string)jsonData["word"]; }
        }

        class WordSend : HttpSendPackage
        {
            public string api;
            public string word;
            /// <summary>
            /// The same instance every time, so the test can check that onOk receives exactly this
            /// package.
            /// </summary>
            readonly WordRev rev = new WordRev();
            public override string MessageAPI { get { return api; } }
            public override HttpRevPackage RelevantRevPackage { get { return rev; } }
        }

        class Blocker : IHttpResponser
        {
            /// <summary>
            /// Returns BREAK only for /api/blocked, so that request never reaches the server.
            /// </summary>
            public override HttpResponseResult OnNotifyBeforePost(HttpSendPackage p) => p.MessageAPI == "/api/blocked" ? HttpResponseResult.BREAK : HttpResponseResult.CONTINUE;
            public override HttpResponseResult OnNotifyResponseSucceed(HttpSession s) => HttpResponseResult.CONTINUE;
            public override HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage p) => HttpResponseResult.CONTINUE;
        }

        public HttpTests()
        {
            HttpManager.HTTP_HOST_IP = Server.Url;
            while (Server.Requests.TryDequeue(out _)) { }
        }

        public override void Dispose()
        {
            // HttpResponser is static; clearing it keeps the Blocker from affecting later tests.
            HttpManager.HttpResponser = null;
            base.Dispose();
        }

        [Fact]
        public void Post_sends_the_package_and_the_answer_reaches_onOk()
        {
            Server.Answer("/api/echo", "{\"word\":\"hello\"}");
            var send = new WordSend { api = "/api/echo", word = "hi" };
            HttpRevPackage got = null;
            HttpManager.POST(send, r => got = r, e => Assert.Fail(e));

            FramesUntil(() => got != null);

            Assert.Same(send.RelevantRevPackage, got);
            Assert.Equal("hello", ((WordRev)got).word);
            var request = Server.Requests.Single();
            Assert.Equal("POST", request.Method);
            Assert.Equal("/api/echo", request.Path);
            // The public word field is posted in the JSON body.
            Assert.Equal("hi", (string)JsonMapper.ToObject(request.Body)["word"]);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void A_server_error_or_a_failing_callback_leaves_the_next_request_to_be_sent()
        {
            Server.Answer("/api/broken", "", 500);
            Server.Answer("/api/echo", "{\"word\":\"next\"}");
            string error = null;
            HttpRevPackage got = null;
            HttpManager.POST(new WordSend { api = "/api/broken" }, r => Assert.Fail("no answer expected"), e => error = e);
            // This callback throws; the third request must still be sent and answered.
            HttpManager.POST(new WordSend { api = "/api/echo" }, r => throw new System.InvalidOperationException("callback"));
            HttpManager.POST(new WordSend { api = "/api/echo" }, r => got = r);

            FramesUntil(() => got != null);

            // The 500 status reaches the error callback as the start of its message.
            Assert.StartsWith("500", error);
            Assert.Equal("next", ((WordRev)got).word);
        }

        [Fact]
        public void A_hook_or_a_kill_stops_a_request()
        {
            Server.Answer("/api/echo", "{\"word\":\"w\"}");
            HttpManager.HttpResponser = new Blocker();
            HttpRevPackage got = null;
            HttpManager.POST(new WordSend { api = "/api/blocked" }, r => Assert.Fail("blocked"));
            HttpManager.POST(new WordSend { api = "/api/killed" }, r => Assert.Fail("killed"));
            // Killed before it is sent, so only /api/echo arrives.
            HttpManager.KillSession("/api/killed");
            HttpManager.POST(new WordSend { api = "/api/echo" }, r => got = r);

            FramesUntil(() => got != null);

            Assert.Equal(new[] { "/api/echo" }, Server.Requests.Select(r => r.Path));
        }

        [Fact]
        public void Without_a_converter_the_request_is_dropped_and_the_queue_goes_on()
        {
            Server.Answer("/api/echo", "{\"word\":\"w\"}");
            HttpRevPackage got = null;
            HttpManager.POST(new WordSend { api = "/api/blocked" }, r => Assert.Fail("no converter"));
            // Cleared after the POST; the test waits for the logged error before restoring the
            // converter, and the dropped request never reaches the server.
            HttpManager.DataConvertor = null;
            FramesUntil(() => EngineHost.Errors.Count > 0);

            HttpManager.DataConvertor = new JsonHttpDataConvertor();
            HttpManager.POST(new WordSend { api = "/api/echo" }, r => got = r);
            FramesUntil(() => got != null);

            Assert.Equal(new[] { "/api/echo" }, Server.Requests.Select(r => r.Path));
        }
    }
}
