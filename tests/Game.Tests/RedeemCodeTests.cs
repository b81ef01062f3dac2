/*
 * Drives the redeem-code dialog opened through RedeemCodeManager.Show, with a LocalHttpServer
 * standing in for the redeem endpoint. Each test builds the dialog prefab, opens it, types a code
 * and taps submit. It then checks the request the server saw, the message boxes raised and the
 * value passed to the result callback. That value is captured in mUsed, which stays null until the
 * callback runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The redeem-code dialog against a local redeem server.</summary>
    public class RedeemCodeTests : EngineTest
    {
        /// <summary>
        /// One server per test instance; xUnit builds a new instance for each test.
        /// </summary>
        readonly LocalHttpServer mServer = new LocalHttpServer();

        public RedeemCodeTests()
        {
            // Points the static redeem URL at this test's server before any dialog is opened.
            RedeemCodeScript.RedeemUrl = mServer.Url + "/validate";
        }

        public override void Dispose()
        {
            // Stops the server before the engine test is torn down.
            mServer.Dispose();
            base.Dispose();
        }

        /// <summary>The dialog prefab with the parts the script is given.</summary>
        internal static void RegisterDialog(string path)
        {
            var root = EngineHost.NewAsset(path);
            root.AddComponent<RectTransform>();
            var s = root.AddComponent<RedeemCodeScript>();
            s.container = Ui<RectTransform>("container", root.transform, 0, 0);
            s.maskLayer = Ui<Image>("mask", root.transform, 0, 0).rectTransform;
            // The mask is made large, 3000 by 3000.
            s.maskLayer.sizeDelta = new Vector2(3000, 3000);
            s.titleText = Ui<Text>("title", s.container, 0, 200);
            s.inputBar = Ui<InputField>("input", s.container, 0, 100);
            s.submitBtn = Ui<Image>("submit", s.container, 0, -100);
            s.btnText = Ui<Text>("label", s.submitBtn.transform, 0, 0);
            s.closeBtn = Ui<Image>("close", s.container, 300, 300);
            s.congratContainer = Ui<RawImage>("congrat", root.transform, 0, 0);
            s.congratImg = Ui<RawImage>("img", s.congratContainer.transform, 0, 0);
            s.congratContainer.gameObject.SetActive(false);
            EngineHost.RegisterPrefab(path, root);
        }

        int? mUsed;

        /// <summary>
        /// Opens the dialog with the "RedeemCodeP" prefab and a callback that records the result.
        /// It then advances half a second before handing the dialog back.
        /// </summary>
        RedeemCodeScript Open()
        {
            RegisterDialog("RedeemCodeP");
            new GameObject("Canvas", typeof(Canvas));
            // A Canvas exists first, so the dialog has somewhere to be placed.
            var dialog = RedeemCodeManager.Show(false, r => mUsed = r).GetComponent<RedeemCodeScript>();
            EngineHost.Step(0.5f);
            return dialog;
        }

        /// <summary>
        /// Sets the field text directly, then taps submit as a user would.
        /// </summary>
        static void Enter(RedeemCodeScript dialog, string code)
        {
            dialog.inputBar.text = code;
            Tap(dialog.submitBtn);
        }

        [Fact]
        public void AFiveDigitCodeSendsNothingAndAsksForSixDigits()
        {
            var dialog = Open();
            // Before any input the field shows the placeholder text.
            Assert.Equal("Tap to enter", dialog.inputBar.text);
            Enter(dialog, "12345");
            EngineHost.Step(0.2f);
            Assert.Equal(new[] { "Please enter a 6-digit code." }, WJNative.MessageBoxes);
            // A short code raises only the message box: no request reaches the server and the
            // callback never runs.
            Assert.Empty(mServer.Requests);
            Assert.Null(mUsed);
        }

        [Fact]
        public void AGrantedCodeIsPostedAsJsonShowsTheRewardAndCloses()
        {
            mServer.Answer("/validate", "{\"message\":\"ok\",\"code\":200,\"data\":0}");
            var reward = new Texture2D(2, 2);
            EngineHost.RegisterResource("imgs/congrat_en", reward);
            var dialog = Open();

            // The spaces around the code are expected to be trimmed, and the leading zero is kept
            // because the code is sent as a JSON string.
            Enter(dialog, " 012345 ");
            FramesUntil(() => mUsed != null);
            var request = mServer.Requests.Single();
            Assert.Equal("POST", request.Method);
            Assert.Equal("{\"deviceId\":\"device-0001\",\"bundleId\":\"com.example.game\",\"channel\":\"GOOGLE_PLAY\",\"code\":\"012345\"}", request.Body);
            Assert.StartsWith("application/json", request.Headers["Content-Type"]);
            // The server's data 0 is passed straight to the callback.
            Assert.Equal(0, mUsed);
            Assert.True(dialog.congratContainer.gameObject.activeSelf);
            // The reward image is the resource registered under imgs/congrat_en.
            Assert.Same(reward, dialog.congratImg.texture);

            EngineHost.Step(4f);
            // After four more seconds the dialog has been destroyed; Unity objects compare false
            // once destroyed.
            Assert.False(dialog);
            Assert.Empty(EngineHost.Errors);
        }

        [Theory]
        [InlineData(1, "This code is invalid.")]
        [InlineData(2, "This code has already been used.")]
        public void ARefusedCodeShowsItsMessageAndReportsIt(int answer, string message)
        {
            // The server's data value picks the refusal, with 1 for invalid and 2 for already
            // used; the message field is left empty.
            mServer.Answer("/validate", "{\"message\":\"\",\"code\":200,\"data\":" + answer + "}");
            var dialog = Open();
            Enter(dialog, "123456");
            FramesUntil(() => mUsed != null);
            Assert.Equal(answer, mUsed);
            Assert.Equal(new[] { message }, WJNative.MessageBoxes);
            // On a refusal the mask is hidden but the dialog itself stays alive.
            Assert.False(dialog.maskLayer.gameObject.activeSelf);
            Assert.True(dialog);
        }

        [Fact]
        public void OnlyOneDialogAtATimeAndCloseLetsTheNextShowMakeANewOne()
        {
            var first = Open().gameObject;
            RegisterDialog("RedeemCodeL");
            // While a dialog is open, Show returns that same object even though a different prefab
            // is now registered.
            Assert.Same(first, RedeemCodeManager.Show(true));

            RedeemCodeManager.Close();
            // After Close, Show builds a new dialog from the "RedeemCodeL" prefab.
            var next = RedeemCodeManager.Show(true);
            Assert.NotSame(first, next);
            Assert.StartsWith("RedeemCodeL", next.name);
            EngineHost.Step(0.5f);
            // The closed dialog is gone once half a second has passed.
            Assert.False(first);
        }
    }
}
