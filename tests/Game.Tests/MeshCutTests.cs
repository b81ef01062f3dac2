/*
 * Cuts a unit cube mesh with LBMeshCutter through its centre and checks the two halves. Cube
 * builds eight corners from the bits of their index, with twelve triangles. AssertClosedHalf
 * requires every vertex to be on its side of the plane, the triangle area vectors to cancel (no
 * hole), and the signed volume to be +0.5, which also fixes the winding.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MeshCutTests : EngineTest
    {
        internal static Mesh Cube()
        {
            var v = new Vector3[8];
            var uv = new Vector2[8];
            for (int i = 0; i < 8; i++)
            {
                // Bit 0 of i gives x, bit 1 gives y and bit 2 gives z, each mapped to ±0.5. For
                // example, i = 5 (binary 101) gives (0.5, -0.5, 0.5).
                v[i] = new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f);
                // The UV takes the x and y bits, so the corners cover the unit square.
                uv[i] = new Vector2(i & 1, (i >> 1) & 1);
            }
            return new Mesh
            {
                vertices = v,
                uv = uv,
                triangles = new[] { 0, 6, 2, 0, 4, 6, 1, 3, 7, 1, 7, 5, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 0, 3, 1, 0, 2, 3, 4, 5, 7, 4, 7, 6 }
            };
        }

        /// <summary>Checks one half: all on its side, closed (face areas cancel), outward, half the cube.</summary>
        static void AssertClosedHalf(Mesh m, Plane plane, float side)
        {
            var v = m.vertices;
            var t = m.triangles;
            Assert.Equal(v.Length, m.uv.Length);
            // The 1e-4 tolerance lets vertices created on the cut plane pass on either side.
            foreach (var p in v) Assert.True(plane.GetDistanceToPoint(p) * side > -1e-4f, p.ToString("F3"));
            Vector3 area = Vector3.zero;
            float volume = 0f;
            for (int i = 0; i < t.Length; i += 3)
            {
                // For a closed surface the cross products, each twice a face's area vector, sum to
                // zero.
                area += Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]);
                // Each term is the signed volume of the tetrahedron from the origin to a face. The
                // sum is the enclosed volume, so half the unit cube gives 0.5, and reversed
                // winding would give -0.5.
                volume += Vector3.Dot(v[t[i]], Vector3.Cross(v[t[i + 1]], v[t[i + 2]])) / 6f;
            }
            Assert.True(area.magnitude < 1e-3f, "open: " + area.ToString("F3"));
            Assert.Equal(0.5f, volume, 3);
        }

        [Theory]
        [InlineData(1f, 0.5f, 0.25f)]
        [InlineData(1f, -1f, 0f)] // through four of the cube's vertices
        public void CubeCutThroughCentreGivesTwoClosedHalves(float nx, float ny, float nz)
        {
            var plane = new Plane(new Vector3(nx, ny, nz), Vector3.zero);

            new LBMeshCutter().CutMesh(Cube(), plane, out Mesh behind, out Mesh front, Vector2.zero, Vector2.one, true, true);

            AssertClosedHalf(behind, plane, -1f);
            AssertClosedHalf(front, plane, 1f);
            Assert.Empty(EngineHost.Errors);
        }
    }
}
