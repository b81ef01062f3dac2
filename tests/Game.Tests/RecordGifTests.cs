/*
 * Checks that RecordGIF, on a camera whose target texture is drawn into by hand each frame, writes
 * one GIF cropped to the board's screen rectangle and then calls SavedCall once. The board's mesh
 * bounds and the camera's orthographic size fix where the board falls on screen. The recording
 * runs between StartRecord and StopRecord while frames advance. The test then checks the file's
 * size, frame count and first-frame colour.
 */
using System.IO;
using Sdcb.SimdCodecs.Gif;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RecordGifTests : EngineTest
    {
        [Fact]
        public void RecordsTheBoardAreaIntoAGifAndCallsSavedCall()
        {
            // A 100x100 screen, 100 pixels a unit: the 0.64-unit board spans screen pixels 18..82.
            EngineHost.SetScreen(100, 100);
            var cam = new GameObject("Camera");
            cam.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            // Half-height 0.5 shows one unit over 100 pixels, which gives 100 pixels a unit.
            camera.orthographicSize = 0.5f;
            camera.targetTexture = new RenderTexture(100, 100, 0);
            cam.AddComponent<RecordGIF>();
            var board = new GameObject("Board");
            // Bounds from -0.32 to 0.32 make the board 0.64 units, or 64 pixels, wide and high.
            var mesh = new Mesh { vertices = new[] { new Vector3(-0.32f, -0.32f), new Vector3(0.32f, 0.32f), new Vector3(0.32f, -0.32f) } };
            mesh.RecalculateBounds();
            board.AddComponent<MeshFilter>().mesh = mesh;
            new GameObject("UICanvasH");
            new GameObject("GameView");
            // One frame lets the new components initialise before SavedCall is set and recording
            // starts.
            EngineHost.Frame();
            int saved = 0;
            // Counts calls; exactly one is expected after StopRecord.
            RecordGIF.SavedCall = () => saved++;

            var white = new Texture2D(1, 1);
            white.SetPixel(0, 0, Color.white);
            var paint = new Material(Shader.Find("Unlit/Texture"));
            RecordGIF.StartRecord(1f, "gifs");
            for (int i = 0; i < 8; i++)
            {
                // The renderer's part: a grey screen with the board in a colour that changes each frame.
                Graphics.SetRenderTarget(camera.targetTexture);
                // Clears colour only, not depth, to a grey background outside the board.
                GL.Clear(false, true, Color.grey);
                // The first four frames are red and the last four blue, so the first decoded frame
                // must be red.
                paint.color = i < 4 ? Color.red : Color.blue;
                // Fills exactly the board's pixel square, 18..82 on each axis.
                Graphics.DrawTexture(new Rect(18, 18, 64, 64), white, paint);
                // Restores the default target so later rendering is not drawn into the camera
                // texture.
                Graphics.SetRenderTarget(null);
                EngineHost.Frame();
            }
            RecordGIF.StopRecord();

            Assert.Equal(1, saved);
            // The folder is the second StartRecord argument, under persistentDataPath.
            var files = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "gifs"), "*.gif");
            var gif = File.ReadAllBytes(Assert.Single(files));
            var info = GifDecoder.ReadInfo(gif);
            Assert.Equal(64, info.Width);
            Assert.Equal(64, info.Height);
            // Eight rendered frames are expected to give between 3 and 5 GIF frames.
            Assert.InRange(info.FrameCount, 3, 5);
            var first = GifDecoder.Decode(gif).Rgba;
            // Pixel (32, 32) of a 64-wide RGBA image starts at byte (32 * 64 + 32) * 4 = 8320.
            int centre = (32 * 64 + 32) * 4;
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, first[centre..(centre + 4)]);
            Assert.Empty(EngineHost.Errors);
        }
    }
}
