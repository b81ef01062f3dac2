/*
 * Tests KeyBoardEventsHandler's Escape key: with no action set it sends one
 * ACTION_VOID_CONFIRM_QUIT action to the native side, and once an action is set it runs that
 * action instead.
 */
using MainApp.Scripts.Common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EscapeKeyTests : EngineTest
    {
        /// <summary>
        /// Down and up on separate frames, so the press is seen once.
        /// </summary>
        static void PressEscape()
        {
            Input.SetKey(KeyCode.Escape, true);
            EngineHost.Frame();
            Input.SetKey(KeyCode.Escape, false);
            EngineHost.Frame();
        }

        [Fact]
        public void EscapeRunsTheSetActionElseAsksTheNativeSideToQuit()
        {
            new GameObject("Keys").AddComponent<KeyBoardEventsHandler>();
            // A frame lets the handler start before the Main scene is reported loaded.
            EngineHost.Frame();
            EngineHost.SendSceneLoaded("Main");

            PressEscape();
            Assert.Single(WJNative.Actions);
            Assert.Equal(WJUtils.ACTION_VOID_CONFIRM_QUIT, WJNative.Actions[0].Key);

            int ran = 0;
            KeyBoardEventsHandler.SetEscapeAction(() => ran++);
            PressEscape();
            Assert.Equal(1, ran);
            // Still one native action: the set action replaced the quit request.
            Assert.Single(WJNative.Actions);
        }
    }
}
