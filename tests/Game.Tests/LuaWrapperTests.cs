/*
 * Each test here starts Lua through LuaTests.StartLua and keeps the env in a field that Dispose
 * frees. A test runs one wrapper from Lua and checks either the returned values or the C# state
 * the call left behind. The upload test points the helper at a LocalHttpServer and reads what
 * arrived, and the PromoteManager test waits frames for its data before calling it.
 */
using System.Linq;
using MoreGame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;
using Xunit;

namespace Game.Tests
{
    /// <summary>The remaining wrappers, called from Lua: WJUtils, GameManager, the upload helper, PromoteManager, event triggers.</summary>
    public class LuaWrapperTests : EngineTest
    {
        LuaEnv env;

        public override void Dispose()
        {
            env?.Dispose();
            base.Dispose();
        }

        [Fact]
        public void ClosestPointOnLineGivesPointAndWhetherItFallsOnTheSegment()
        {
            env = LuaTests.StartLua();
            var r = env.DoString(@"local V = CS.UnityEngine.Vector2
                local a, b = V(0, 0), V(4, 0)
                local on, c, t = CS.WJUtils.ClosestPointOnLine(V(1, 3), a, b)
                local off, c2, t2 = CS.WJUtils.ClosestPointOnLine(V(6, 1), a, b)
                return on, c, t, off, c2, t2");
            // For the point (1, 3), the segment (0,0)–(4,0) gives the closest point (1, 0) at t =
            // 1/4 = 0.25, which is on the segment. For (6, 1), t = 6/4 = 1.5 falls past the end,
            // so the point is clamped to (4, 0) and the first value is false.
            Assert.Equal(new object[] { true, new Vector2(1, 0), 0.25, false, new Vector2(4, 0), 1.5 }, r);
        }

        [Fact]
        public void RewardVideoUnlockKeyFromLuaIsSeenByCSharpUntilCleared()
        {
            env = LuaTests.StartLua();
            env.DoString("CS.WJUtils.PlayGetFreeRewardVideo('page3')");
            // Lua starts the reward video for key page3, and C# closes it with true, which must
            // unlock page3 and record it as the last lock key.
            WJNative.CloseRewardVideo(true);
            Assert.True(WJUtils.IsGetFreeUnlocked("page3"));
            Assert.Equal("page3", WJUtils.GetLastRewardVideoLockKey());
            // page4 is set and then cleared along with everything else, so afterwards neither key
            // reads as unlocked.
            env.DoString("CS.WJUtils.SetGetFreeUnlocked('page4', true) CS.WJUtils.ClearGetFreeUnlocked()");
            Assert.False(WJUtils.IsGetFreeUnlocked("page3"));
            Assert.False(WJUtils.IsGetFreeUnlocked("page4"));
        }

        [Fact]
        public void StartGameRaisesOnStartGameCallbackWithTheGame()
        {
            env = LuaTests.StartLua();
            var r = env.DoString(@"local gm = CS.GameManager()
                local started
                gm:onStartGameCallback('+', function() started = gm.localGameStateInfo.lastGame end)
                gm:StartGame('games/dino')
                return started");
            Assert.Equal("games/dino", r[0]);
        }

        [Fact]
        public void OnStartGameCallbackWithAnotherOperatorRaisesInvalidArguments()
        {
            env = LuaTests.StartLua();
            // An operator other than '+' is not accepted, and the wrapper's error comes back
            // through pcall.
            var r = env.DoString("local gm = CS.GameManager() return pcall(gm.onStartGameCallback, gm, '*', function() end)");
            Assert.Equal(new object[] { false, "invalid arguments to GameManager.onStartGameCallback!" }, r);
        }

        [Fact]
        public void UploadMessageReachesServerAndIsSentAgainAfterAFailure()
        {
            using (var server = new LocalHttpServer())
            {
                // Uploads go to the local server. The message path answers 503 first so the helper
                // has a failure to recover from.
                Game.ColoringDraw.Data.UploadDataHelper.UploadUrl = server.Url + "/upload";
                server.Answer("/upload/message", "busy", 503);
                env = LuaTests.StartLua();
                env.DoString(@"local H = CS.Game.ColoringDraw.Data.UploadDataHelper
                    H.ResentIntervals = 0.2
                    H.UploadMessage(H.GetUrl(H.UploadType.Message), '{""page"":3}')");
                FramesUntil(() => server.Requests.Count == 1);
                // The route changes only after the first failed request has arrived, so the second
                // request is the retry and gets 200.
                server.Answer("/upload/message", "ok");
                FramesUntil(() => server.Requests.Count == 2);
                var sent = server.Requests.Last();
                Assert.Equal("POST", sent.Method);
                // The body arrives exactly as Lua passed it, posted with a JSON content type.
                Assert.Equal("{\"page\":3}", sent.Body);
                Assert.Equal("application/json", sent.Headers["Content-Type"]);
            }
        }

        [Fact]
        public void PromoteManagerGetRandomIconReturnsAnIconOfTheData()
        {
            // Data is set before the instance is fetched, and the loop waits frames until the
            // entry data is ready.
            PromoteService.Data = "{\"icons\":[{\"launchUrl\":\"https://store/a\"},{\"launchUrl\":\"https://store/b\"}]}";
            var pm = PromoteManager.Instance;
            FramesUntil(() => pm.IsEntryDataReady);
            env = LuaTests.StartLua();
            env.Global.Set("pm", pm);
            var r = env.DoString("return pm:GetRandomIcon().launchUrl");
            // The choice is random, so either of the two launch URLs is accepted.
            Assert.Contains(r[0], new object[] { "https://store/a", "https://store/b" });
        }

        [Fact]
        public void AddOnPointerClickLuaCallbackRunsWhenTheTriggerGetsAClick()
        {
            var button = new GameObject("button", typeof(RectTransform), typeof(Image));
            button.transform.SetParent(new GameObject("Canvas", typeof(Canvas)).transform, false);
            env = LuaTests.StartLua();
            env.Global.Set("trigger", button.AddComponent<EventTrigger>());
            env.DoString(@"clicks, downs = 0, 0
                trigger:AddOnPointerClick(function() clicks = clicks + 1 end)
                trigger:AddOnPointerDown(function() downs = downs + 1 end)");
            // The tap gives one click and one down. Lua then calls OnPointerClick directly for a
            // second click, and each Add call has left one entry in triggers.
            EngineHost.Tap(button);
            var r = env.DoString("trigger:OnPointerClick(nil) return clicks, downs, trigger.triggers.Count");
            Assert.Equal(new object[] { 2, 1, 2 }, r);
            Assert.Empty(EngineHost.Errors);
        }
    }
}
