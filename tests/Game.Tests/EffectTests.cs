/*
 * Tests three effect scripts. LBSpriteSheet swaps a renderer's texture for tiles of a sprite sheet
 * at a set rate and waves mesh vertices up and down. FgtMaterialGradient drives _TintColor along a
 * gradient over time and starts again from clear when re-enabled. EffectLevel.DealLevel
 * deactivates objects according to the current quality level.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectTests : EngineTest
    {
        /// <summary>
        /// Tile colours in frame order: top left, top right, bottom left, bottom right.
        /// </summary>
        static readonly Color[] TileColours = { Color.red, Color.green, Color.blue, Color.white };

        [Fact]
        public void SpriteSheetPlaysItsTilesAtItsRateAndWavesTheVertices()
        {
            // A 4x4 sheet of 2x2 tiles; frame 0 is the top left tile, frame 1 the top right.
            var sheet = new Texture2D(4, 4);
            for (int y = 0; y < 4; y++)
                for (int x = 0; x < 4; x++) sheet.SetPixel(x, y, TileColours[x / 2 + (1 - y / 2) * 2]);
            var rest = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
            var go = new GameObject("sheet");
            var filter = go.AddComponent<MeshFilter>();
            filter.sharedMesh = new Mesh { vertices = rest, triangles = new[] { 0, 2, 1, 1, 2, 3 } };
            var renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material(Shader.Find("Unlit/Texture")) { mainTexture = sheet };
            var sprite = go.AddComponent<LBSpriteSheet>();
            sprite.TileX = 2;
            sprite.TileY = 2;
            // Frames is the playback rate: 6 tiles a second, wrapping after the four tiles.
            sprite.Frames = 6;

            for (int n = 0; n <= 4; n++)
            {
                // Sampling halfway through each 1/6 s frame keeps timing rounding off the frame
                // boundaries; sample n must show tile n % 4.
                EngineHost.Frames(n == 0 ? 5 : 10); // (n + 0.5) / 6 seconds
                var frame = (Texture2D)renderer.material.mainTexture;
                Assert.Equal(2, frame.width);
                Assert.Equal(TileColours[n % 4], frame.GetPixel(1, 1));
            }

            // The wave moves only y, within WaveRange either way; vertex 0 must have moved.
            var waved = filter.mesh.vertices;
            for (int i = 0; i < rest.Length; i++)
            {
                Assert.Equal(rest[i].x, waved[i].x);
                Assert.InRange(waved[i].y - rest[i].y, -sprite.WaveRange, sprite.WaveRange);
            }
            Assert.NotEqual(rest[0].y, waved[0].y);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void MaterialGradientTintFollowsTheGradientAndRestartsWhenRecycled()
        {
            var go = new GameObject("fx");
            var renderer = go.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
            var effect = go.AddComponent<FgtMaterialGradient>();
            effect.Gradient = new Gradient();
            // Red to blue with alpha 1 to 0. The 0.5 s step must give the midpoint (0.5, 0, 0.5,
            // 0.5) within 0.001.
            effect.Gradient.SetKeys(
                new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.blue, 1f) },
                new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(0f, 1f) });

            EngineHost.Step(0.5f);
            Color tint = renderer.material.GetColor("_TintColor");
            Assert.True(((Vector4)tint - new Vector4(0.5f, 0f, 0.5f, 0.5f)).magnitude < 0.001f, tint.ToString());

            // Disabling and re-enabling, as when recycled, resets the tint to clear; 0.25 s later
            // blue must be 0.25.
            go.SetActive(false);
            go.SetActive(true);
            Assert.Equal(Color.clear, renderer.material.GetColor("_TintColor"));
            EngineHost.Step(0.25f);
            Assert.Equal(0.25f, renderer.material.GetColor("_TintColor").b, 3);
        }

        /// <summary>
        /// Quality 2 hides nothing, 1 hides only MiddleLevelHideObj, 0 hides both lists.
        /// </summary>
        [Theory]
        [InlineData(2, true, true)]
        [InlineData(1, false, true)]
        [InlineData(0, false, false)]
        public void DealLevelHidesTheObjectsOfTheQualityLevel(int quality, bool middleShown, bool lowShown)
        {
            var middle = new GameObject("middle");
            var low = new GameObject("low");
            var level = new GameObject("fx").AddComponent<EffectLevel>();
            level.MiddleLevelHideObj = new[] { middle };
            level.LowLevelHideObj = new[] { low };
            QualitySettings.SetQualityLevel(quality);

            level.DealLevel();

            Assert.Equal(middleShown, middle.activeSelf);
            Assert.Equal(lowShown, low.activeSelf);
        }
    }
}
