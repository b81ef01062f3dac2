/*
 * Exercises the Texture2DIO helpers and the FixTransparency extension. The helpers cover PNG save
 * and load, bilinear zoom, and copying between textures and render textures, where the active
 * render texture is checked as well. Source textures are small grids of known colours, so each
 * expected pixel can be worked out by hand.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TextureTests : EngineTest
    {
        static Texture2D Make(int w, int h, params Color[] pixels)
        {
            var t = new Texture2D(w, h);
            // SetPixels fills row by row from y 0, so the first colours form the bottom row.
            t.SetPixels(pixels);
            return t;
        }

        static void Near(Color expected, Color actual)
        {
            // Treats colours as 4-vectors and accepts a difference of less than 0.01.
            Assert.True(((Vector4)expected - (Vector4)actual).magnitude < 0.01f, $"{expected} != {actual}");
        }

        [Fact]
        public void SavedPngLoadsBackWithItsPixels()
        {
            // Half alpha and fully clear pixels check that alpha survives the round trip.
            var src = Make(2, 2, Color.red, new Color(0, 1, 0, 0.5f), Color.blue, Color.clear);
            string path = Path.Combine(EngineHost.DataFolder, "io/saved.png");

            Texture2DIO.SaveTexture(src, path);
            var loaded = Texture2DIO.LoadTexture2DByIO(path);

            Assert.Equal(2, loaded.width);
            Assert.Equal(2, loaded.height);
            Assert.Equal(src.GetPixels32(), loaded.GetPixels32());
            // A missing file loads as null.
            Assert.Null(Texture2DIO.LoadTexture2DByIO(Path.Combine(EngineHost.DataFolder, "io/missing.png")));
        }

        [Fact]
        public void ZoomGivesNewSizeWithBilinearColours()
        {
            // Each row is black then white, so colour changes only along x.
            var src = Make(2, 2, Color.black, Color.white, Color.black, Color.white);

            // A factor of 2 turns the 2x2 texture into 4x4.
            var zoomed = Texture2DIO.ZoomTexture2D(src, 2f);

            Assert.Equal(4, zoomed.width);
            Assert.Equal(4, zoomed.height);
            Near(Color.black, zoomed.GetPixel(1, 1));
            // Pixel (2, 1) lies halfway between the black and white columns, which gives grey 0.5.
            Near(new Color(0.5f, 0.5f, 0.5f, 1f), zoomed.GetPixel(2, 1));
        }

        [Fact]
        public void FixTransparencyBleedsOnlyRealNeighbours()
        {
            // Row 0: green, clear, red; row 1: clear, clear, clear.
            var src = Make(3, 2, Color.green, Color.clear, Color.red, Color.clear, Color.clear, Color.clear);

            var fixedTex = src.FixTransparency();

            // Pixel (1, 0) has green and red neighbours, so it gets their average (0.5, 0.5, 0)
            // and its alpha stays 0.
            Near(new Color(0.5f, 0.5f, 0f, 0f), fixedTex.GetPixel(1, 0));
            // The clear neighbours of (0, 1) add nothing, so it takes only the green below it
            // rather than a diluted colour.
            Near(new Color(0f, 1f, 0f, 0f), fixedTex.GetPixel(0, 1));
            Near(new Color(1f, 0f, 0f, 0f), fixedTex.GetPixel(2, 1));
        }

        [Fact]
        public void CopiesBetweenTexturesAndRenderTextures()
        {
            var src = Make(2, 2, Color.red, Color.green, Color.blue, Color.white);
            var rt = new RenderTexture(2, 2, 0);
            var before = new RenderTexture(1, 1, 0);
            RenderTexture.active = before;

            Texture2DIO.RenderingTexture2D(src, rt);
            var back = Texture2DIO.RenderTextureToTexture2D(rt);
            var viaTemp = Texture2DIO.TextureToTexture2D(src);

            Assert.Equal(src.GetPixels32(), back.GetPixels32());
            Assert.Equal(src.GetPixels32(), viaTemp.GetPixels32());
            // These copies are expected to leave the previously active render texture in place.
            Assert.Same(before, RenderTexture.active);

            // Rect (1, 1, 1, 1) is the top-right pixel, which is white.
            var clip = Texture2DIO.ClipRenderTextureToTexture2D(rt, new Rect(1, 1, 1, 1));
            Assert.Equal(1, clip.width);
            Near(Color.white, clip.GetPixel(0, 0));
            // After the clip, no render texture is active.
            Assert.Null(RenderTexture.active);
        }
    }
}
