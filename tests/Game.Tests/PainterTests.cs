/*
 * Tests the TexturePainter subclasses on an offscreen canvas. NewPainter sets up a 100x100 screen
 * and an orthographic main camera, adds a painter of the given type with a black 64x64 canvas and
 * a white pen, and runs a frame so it can auto-initialise. Screen turns canvas pixels into screen
 * positions, and Drag feeds Drawing points along a row and ends with EndDraw. Results are read
 * back from the painter's render textures through Texture2DIO.
 */
using System;
using SkeletonPainter;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PainterTests : EngineTest
    {
        // A 100x100 screen seen by an orthographic camera of half height 0.5 (100 pixels a unit): the
        // 64x64 canvas quad spans screen pixels 18..82, so canvas pixel (x, y from the bottom) is
        // screen pixel (x + 18, y + 18).
        static TexturePainter NewPainter(Type kind, params Color[] penColors)
        {
            EngineHost.SetScreen(100, 100);
            var cam = new GameObject("Camera") { tag = "MainCamera" };
            cam.transform.position = new Vector3(0f, 0f, -10f);
            var camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 0.5f;
            // This texture is registered before the first frame, in which the auto-initialising
            // painter sets itself up.
            EngineHost.RegisterResource("ParticleTexture/Auto", new Texture2D(16, 16));

            var painter = (TexturePainter)new GameObject("Painter").AddComponent(kind);
            painter.CanvasSize = new Vector2(64, 64);
            painter.CanvasColor = Color.black;
            painter.PenTexs = new Texture[] { Filled(6, 6, Color.white) };
            painter.SourceTex = Filled(4, 4, Color.white);
            painter.PenColors = penColors;
            painter.ParticleSetting = ScriptableObject.CreateInstance<SpineParticleSetting>();
            painter.IsAutoInit = true;
            EngineHost.Frame();
            return painter;
        }

        static Texture2D Filled(int w, int h, Color c)
        {
            var t = new Texture2D(w, h);
            // ConvertAll ignores each element of the new array and fills every slot with c.
            t.SetPixels(Array.ConvertAll(new Color[w * h], _ => c));
            return t;
        }

        /// <summary>
        /// For example, canvas pixel (10, 20) becomes screen position (28, 38).
        /// </summary>
        static Vector3 Screen(float x, float y) => new Vector3(x + 18f, y + 18f, 0f);

        static void Drag(TexturePainter painter, float y, float fromX, float toX, float step)
        {
            // The loop includes toX: a drag from 10 to 50 in steps of 4 visits 10, 14, …, 50,
            // eleven points.
            for (float x = fromX; x <= toX; x += step) painter.Drawing(Screen(x, y));
            painter.EndDraw();
        }

        static Color Pixel(RenderTexture rt, int x, int y) => Texture2DIO.RenderTextureToTexture2D(rt).GetPixel(x, y);

        [Theory]
        [InlineData(typeof(LinePainter))]
        [InlineData(typeof(SprayPainter))]
        [InlineData(typeof(GlitterLinePainter))]
        [InlineData(typeof(ScribblePainter))]
        [InlineData(typeof(SequenceImagePainter))]
        public void DragPaintsAlongItsPathOnly(Type kind)
        {
            var painter = NewPainter(kind, Color.red);

            Drag(painter, 20f, 10f, 50f, 4f);

            var canvas = Texture2DIO.RenderTextureToTexture2D(painter.Rt);
            // The checked pixels 12, 16, …, 48 lie between the drag points, so a non-black value
            // shows the stroke is joined between samples. Row 50 and column 60 are far from the
            // path.
            for (int x = 12; x <= 48; x += 4) Assert.NotEqual(Color.black, canvas.GetPixel(x, 20));
            Assert.Equal(Color.black, canvas.GetPixel(30, 50));
            Assert.Equal(Color.black, canvas.GetPixel(60, 20));
            // Only the line painter must lay the pen colour exactly; the other kinds just have to
            // mark the path.
            if (kind == typeof(LinePainter)) Assert.Equal(Color.red, canvas.GetPixel(30, 20));
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void ColourfulLineCyclesThroughThePenColours()
        {
            var painter = NewPainter(typeof(LinePainter), Color.red, Color.blue);
            painter.ChangeRate = 30f;
            painter.DrawLerpDamp = 0.5f;

            // With a step of 56 the drag gives only x = 4 and x = 60, one long move. Along it,
            // both pen colours must appear.
            Drag(painter, 20f, 4f, 60f, 56f);

            var canvas = Texture2DIO.RenderTextureToTexture2D(painter.Rt);
            bool red = false, blue = false;
            for (int x = 4; x < 60; x++)
            {
                var c = canvas.GetPixel(x, 20);
                // The thresholds accept only clearly red or clearly blue pixels, and not blends.
                red |= c.r > 0.8f && c.b < 0.2f;
                blue |= c.b > 0.8f && c.r < 0.2f;
            }
            Assert.True(red && blue);
        }

        [Fact]
        public void ParticleStrokesMarkTheMaskLayer()
        {
            var painter = NewPainter(typeof(LinePainter), Color.green);
            painter.DrawParticle = true;

            painter.ClickDraw(Screen(10f, 10f));
            Drag(painter, 40f, 10f, 50f, 4f);

            Assert.Equal(Color.green, Pixel(painter.Rt, 10, 10));
            // The click and the drag both leave MaskC in the mask layer, while (30, 25), away from
            // both strokes, must read DMaskC.
            Assert.Equal(TexturePainter.MaskC, Pixel(painter.PMRt, 10, 10));
            Assert.Equal(TexturePainter.MaskC, Pixel(painter.PMRt, 30, 40));
            Assert.Equal(TexturePainter.DMaskC, Pixel(painter.PMRt, 30, 25));
        }

        [Fact]
        public void SequenceStampsOneFramePerChangeRateOfDrag()
        {
            var painter = NewPainter(typeof(SequenceImagePainter), Color.red);
            painter.ChangeRate = 20f;

            // From a press at 4: short moves, and one long move.
            painter.ClickDraw(Screen(4f, 20f));
            // Here the drag moves 10 at a time from 4 to 54. Below it, a single move covers the
            // same 50.
            Drag(painter, 20f, 4f, 54f, 10f);
            painter.ClickDraw(Screen(4f, 40f));
            Drag(painter, 40f, 4f, 54f, 50f);

            var canvas = Texture2DIO.RenderTextureToTexture2D(painter.Rt);
            // With ChangeRate 20 from a press at 4, frames land at x = 24 and 44, and x = 14 and
            // 34 between them stay black. This holds for both the short moves (y = 20) and the
            // long one (y = 40).
            foreach (int y in new[] { 20, 40 })
            {
                Assert.Equal(Color.red, canvas.GetPixel(24, y));
                Assert.Equal(Color.red, canvas.GetPixel(44, y));
                Assert.Equal(Color.black, canvas.GetPixel(14, y));
                Assert.Equal(Color.black, canvas.GetPixel(34, y));
            }
        }

        [Fact]
        public void ColorTestPicksTheMaskThenTheBucketFillsAndClearGivesTheCanvasBack()
        {
            var painter = NewPainter(typeof(BucketPainter), Color.yellow);
            var mask = new Texture2D(64, 64);
            // The left half of the mask, x < 32, is white, and the right half keeps the new
            // texture's default.
            for (int x = 0; x < 32; x++)
                for (int y = 0; y < 64; y++) mask.SetPixel(x, y, Color.white);
            painter.MaskTex = mask;

            Assert.True(painter.ColorTest(Screen(10f, 30f)));
            Assert.False(painter.ColorTest(Screen(50f, 30f)));
            // x = 10 is inside the white half, 50 is outside it, and 65 lies past the 64-pixel
            // canvas.
            Assert.False(painter.ColorTest(Screen(65f, 30f)));

            painter.ClickDraw(Screen(10f, 30f));
            // The fill starts at (10, 30) and must reach (5, 60), elsewhere in the same white
            // region.
            Assert.Equal(Color.yellow, Pixel(painter.Rt, 5, 60));

            painter.ClearCanvas();
            Assert.Equal(Color.black, Pixel(painter.Rt, 5, 60));
            // After clearing, no render texture may be left active.
            Assert.Null(RenderTexture.active);
        }
    }
}
