/*
 * Splits a mesh into two meshes along a plane and closes each cut with a flat cap. CutMesh stores
 * the plane, and PreVertex sorts each original vertex into side 0 or side 1, recording where it
 * landed. CalcMesh then runs once per side. It keeps, trims or drops each triangle, adding
 * interpolated cut vertices that neighbouring triangles share through a per-call edge list. It
 * then sorts those cut vertices around their centroid, copies them, gives the copies planar UVs
 * and fans them into a cap. The two per-side vertex lists are shared state: PreVertex resets them
 * and CalcMesh grows them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 把Mesh根据Plane切成两份
/// </summary>
public class LBMeshCutter
{  
    /// <summary>
    /// Where an original vertex ended up: Side is 0 or 1, and Index is its position in
    /// mSideVertexInfo[Side], which is also its index in that side's output mesh.
    /// </summary>
    protected struct VertexMapping
    {
        public int Side;
        public int Index;
         
        public VertexMapping(int side, int index)
        {
            Side = side;
            Index = index;
        }
    }

    /// <summary>
    /// A class rather than a struct, so CalcUvsFromSideVertex can overwrite Uv in place through the
    /// list indexer.
    /// </summary>
    protected class VertexInfo
    {
        public Vector3 Pos;
        public Vector2 Uv;

        public VertexInfo(Vector3 pos, Vector2 uv)
        {
            Pos = pos;
            Uv = uv;
        }
    }

    /// <summary>
    /// Records one crossing edge by its two original vertex indices, matched in either order by
    /// IsEqual, plus the side-list index of the vertex made on it, so the two triangles sharing
    /// that edge reuse one cut vertex instead of each adding their own.
    /// </summary>
    protected class CutEdge
    {
        public int VertexIndex1;
        public int VertexIndex2;
        public int CutPointSideIndex;

        public CutEdge(int vindex1, int vindex2, int cutpointsideindex)
        {
            VertexIndex1 = vindex1;
            VertexIndex2 = vindex2;
            CutPointSideIndex = cutpointsideindex;
        }

        public bool IsEqual(int index1, int index2)
        {
            return (index1 == VertexIndex1 && index2 == VertexIndex2) ||
                (index1 == VertexIndex2 && index2 == VertexIndex1);
        }
    }

    /// <summary>
    /// One cut vertex waiting to be capped; SortEdge fills SectionPos with its plane coordinates
    /// and Dot with its angular sort key, and being a class those writes stick through the list.
    /// </summary>
    protected class ConvexHullPoint
    {
        public Vector2 SectionPos;
        public int SideVertexIndex;
        public float Dot;

        public ConvexHullPoint(int sideVertexIndex)
        {
            SideVertexIndex = sideVertexIndex;
            SectionPos = Vector2.zero;
        }
    }

    //0为左侧点，以单位法向量为正方向
    protected List<VertexInfo>[] mSideVertexInfo = new List<VertexInfo>[] { new List<VertexInfo>(), new List<VertexInfo>() };
    /// <summary>
    /// One entry per original vertex, in the same order as mVerties.
    /// </summary>
    protected List<VertexMapping> mVertiesMappings;
    protected Vector3[] mVerties;
    protected Vector2[] mUvs;
    protected int[] mTriangles;
    /// <summary>
    /// Compared directly against mesh.vertices, so it must be given in the mesh's local space.
    /// </summary>
    protected Plane mLocalPlane;

    //预处理映射关系
    protected void PreVertex(Mesh mesh)
    {
        mVerties = mesh.vertices;
        // mUvs is indexed in step with the vertices below, so the mesh must carry one UV per
        // vertex.
        mUvs = mesh.uv;
        mTriangles = mesh.triangles;

        mVertiesMappings = new List<VertexMapping>();
        // Clearing here is what lets a cutter be reused; CalcMesh only ever appends to these
        // lists.
        mSideVertexInfo[0].Clear();
        mSideVertexInfo[1].Clear();

        for (int i = 0; i < mVerties.Length; i++)
        {
            // GetSide is true only for points strictly on the normal's side, so vertices lying on
            // the plane go to side 0.
            int side = mLocalPlane.GetSide(mVerties[i]) ? 1 : 0;
            mSideVertexInfo[side].Add(new VertexInfo(mVerties[i], mUvs[i]));
            mVertiesMappings.Add(new VertexMapping(side, mSideVertexInfo[side].Count - 1));
        }
    }

    //计算面片
    protected Mesh CalcMesh(int side, Vector2 uvOffset, Vector2 uvSize, bool isQuad, bool isCenter)
    {
        List<int> triangles;
        // One entry per distinct crossing edge; after the triangle loop these form the outline of
        // the section on this side.
        List<ConvexHullPoint> cutPoints = new List<ConvexHullPoint>();
        List<CutEdge> cutEdges;

        // Local to this call, so each side creates its own cut vertices in its own list.
        cutEdges = new List<CutEdge>();
        triangles = new List<int>();


        //1.根据投影进行切割
        for (int i = 0; i < mTriangles.Length; i += 3)
        {
            // Each triangle is judged by how many corners lie on this side: 3 keeps it, 2 becomes
            // a quad of two triangles, 1 becomes a smaller triangle, and 0 drops it because no
            // branch handles that count.
            int[] vIndices = new int[] { mTriangles[i], mTriangles[i + 1], mTriangles[i + 2] };
            int count = 0;
            int[] sideIndices = new int[3];
            int[] otherSideIndices = new int[3];

            int index = 0;
            int otherIndex = 0;

            //找到这个三角形属于切出来哪一部分
            for (int j = 0; j < vIndices.Length; j++)
            {
                // Both index arrays keep the corners in the triangle's own order, which the
                // winding choices below rely on.
                if (mVertiesMappings[vIndices[j]].Side == side)
                {
                    sideIndices[index++] = vIndices[j];
                    count++;
                }
                else
                {
                    otherSideIndices[otherIndex++] = vIndices[j];
                }
            }


            //三个点均属于这个局域，切在这个局域里面的情况
            if (count == 3)
            {
                // Indices are remapped into this side's vertex list.
                triangles.Add(mVertiesMappings[vIndices[0]].Index);
                triangles.Add(mVertiesMappings[vIndices[1]].Index);
                triangles.Add(mVertiesMappings[vIndices[2]].Index);
            }
            else if (count == 2)
            {
                //两个点属于这个局域，切出两个新的点，需要4个顶点组建两个三角形
                int[] points = new int[4];

                //index来计算法线（平行法线方向变换拓扑）
                points[0] = mVertiesMappings[sideIndices[0]].Index;
                points[1] = mVertiesMappings[sideIndices[1]].Index;

                //切割边
                CutEdge cut = QueryCutEdge(ref cutEdges, sideIndices[0], otherSideIndices[0]);
                if (cut != null)
                {
                    points[2] = cut.CutPointSideIndex;
                }
                else
                {
                    //创建新的点
                    VertexInfo newPoint = CalcCutPoint(sideIndices[0], otherSideIndices[0]);
                    // The new vertex's index is the list length before the add.
                    points[2] = mSideVertexInfo[side].Count;
                    mSideVertexInfo[side].Add(newPoint);

                    cutEdges.Add(new CutEdge(sideIndices[0], otherSideIndices[0], points[2]));
                    cutPoints.Add(new ConvexHullPoint(points[2]));
                }

                cut = QueryCutEdge(ref cutEdges, sideIndices[1], otherSideIndices[0]);
                if (cut != null)
                {
                    points[3] = cut.CutPointSideIndex;
                }
                else
                {
                    //创建新的点
                    VertexInfo newPoint = CalcCutPoint(sideIndices[1], otherSideIndices[0]);
                    points[3] = mSideVertexInfo[side].Count;
                    mSideVertexInfo[side].Add(newPoint);

                    cutEdges.Add(new CutEdge(sideIndices[1], otherSideIndices[0], points[3]));
                    cutPoints.Add(new ConvexHullPoint(points[3]));
                }

                //分两种情况，第一种就是顶点idx11外推，1->3->4, 1->4->2
                //第二种就是顶点idx10外推， 0->2->3, 0->3->1
                //3条边只有一个可以确定，而两个可以确定的要么被切割过，要么就是原来trangles中定义的

                if (vIndices[0] == otherSideIndices[0])
                {
                    triangles.Add(points[2]);
                    triangles.Add(points[0]);
                    triangles.Add(points[1]);


                    triangles.Add(points[2]);
                    triangles.Add(points[1]);
                    triangles.Add(points[3]);

                }
                else if (vIndices[1] == otherSideIndices[0])
                {

                    triangles.Add(points[0]);
                    triangles.Add(points[2]);
                    triangles.Add(points[1]);

                    triangles.Add(points[1]);
                    triangles.Add(points[2]);
                    triangles.Add(points[3]);
                }
                else
                {
                    triangles.Add(points[0]);
                    triangles.Add(points[1]);
                    triangles.Add(points[3]);

                    triangles.Add(points[0]);
                    triangles.Add(points[3]);
                    triangles.Add(points[2]);
                }


            }
            else if (count == 1)
            {
                //一个点属了这个局域，切出来两个点，需要3个顶点
                //切割点只有一个可以确定，另外两个新点就好
                //0->2->1

                int[] points = new int[3];

                points[0] = mVertiesMappings[sideIndices[0]].Index;

                //切割边
                CutEdge cut = QueryCutEdge(ref cutEdges, sideIndices[0], otherSideIndices[0]);
                if (cut != null)
                {
                    points[1] = cut.CutPointSideIndex;
                }
                else
                {
                    //创建新的点
                    VertexInfo newPoint = CalcCutPoint(sideIndices[0], otherSideIndices[0]);
                    points[1] = mSideVertexInfo[side].Count;
                    mSideVertexInfo[side].Add(newPoint);

                    cutEdges.Add(new CutEdge(sideIndices[0], otherSideIndices[0], points[1]));
                    cutPoints.Add(new ConvexHullPoint(points[1]));
                }

                cut = QueryCutEdge(ref cutEdges, sideIndices[0], otherSideIndices[1]);
                if (cut != null)
                {
                    points[2] = cut.CutPointSideIndex;
                }
                else
                {
                    //创建新的点
                    VertexInfo newPoint = CalcCutPoint(sideIndices[0], otherSideIndices[1]);
                    points[2] = mSideVertexInfo[side].Count;
                    mSideVertexInfo[side].Add(newPoint);

                    cutEdges.Add(new CutEdge(sideIndices[0], otherSideIndices[1], points[2]));
                    cutPoints.Add(new ConvexHullPoint(points[2]));
                }

                // Same rule for one kept corner: its slot in the original order sets the rotation,
                // e.g. order far1, kept, far2 gives (cut toward far1, kept, cut toward far2).
                if (vIndices[0] == sideIndices[0])
                {
                    triangles.Add(points[0]);
                    triangles.Add(points[1]);
                    triangles.Add(points[2]);
                }
                else if (vIndices[1] == sideIndices[0])
                {

                    triangles.Add(points[1]);
                    triangles.Add(points[0]);
                    triangles.Add(points[2]);
                }
                else
                {

                    triangles.Add(points[2]);
                    triangles.Add(points[0]);
                    triangles.Add(points[1]);
                }

            }
        }


        // 2.根据切割点创建能覆盖的凸包，取圆周。给出每个顶点的Uv,一个接口计算一个localUv，最后再一个接口计算最终的Uv
        if (cutPoints.Count >= 3)
        {
            // 创建假凸包，给予每个cutpoint点的Dot，用以确定切割出面片的排列顺序
            SortEdge(ref cutPoints, side);

            // Fewer than three cut vertices cannot enclose an area, so no cap is built then. The
            // cap uses fresh copies starting at this index rather than the cut vertices
            // themselves, so it gets its own planar UVs while the side faces keep the interpolated
            // ones.
            int sideStartIndex = mSideVertexInfo[side].Count;

            for (int i = 0; i < cutPoints.Count; i++)
            {
                VertexInfo edge = mSideVertexInfo[side][cutPoints[i].SideVertexIndex];

                mSideVertexInfo[side].Add(new VertexInfo(edge.Pos, edge.Uv));
            }

            // Only vertices from sideStartIndex on are remapped, which is just the cap copies.
            CalcUvsFromSideVertex(side, sideStartIndex, uvOffset, uvSize, isQuad, isCenter);

            //create triangles
            for (int i = 0; i < cutPoints.Count - 1; i++)
            {
                // The cap is a fan from the first sorted vertex through each consecutive pair,
                // which covers the section as intended when it is convex. l1 and l2 give the turn
                // at vertex i, and its sign against the plane normal decides the winding, so the
                // direction of the sort does not matter.
                Vector3 l1 = mSideVertexInfo[side][sideStartIndex + i].Pos - mSideVertexInfo[side][sideStartIndex].Pos;
                Vector3 l2 = mSideVertexInfo[side][sideStartIndex + i + 1].Pos - mSideVertexInfo[side][sideStartIndex + i].Pos;

                int index1, index2, index3;

                bool criss = Vector3.Dot(Vector3.Cross(l1, l2), mLocalPlane.normal) > 0;

                index1 = sideStartIndex;

                index2 = 0;
                index3 = 0;

                // The order makes Cross(b - a, c - a) of each cap triangle point along the plane
                // normal for side 0 and against it for side 1, so each cap faces out of its piece
                // toward the other side.
                if (side == 1)
                {
                    if (criss)
                    {
                        index2 = sideStartIndex + i + 1;
                        index3 = sideStartIndex + i;
                    }
                    else
                    {
                        index2 = sideStartIndex + i;
                        index3 = sideStartIndex + i + 1;
                    }
                }
                else
                {
                    if (criss)
                    {
                        index2 = sideStartIndex + i;
                        index3 = sideStartIndex + i + 1;
                    }
                    else
                    {
                        index2 = sideStartIndex + i + 1;
                        index3 = sideStartIndex + i;
                    }

                }


                triangles.Add(index1);
                triangles.Add(index2);
                triangles.Add(index3);
            }
        }

        int[] triangle = triangles.ToArray();


        Vector3[] vertices;
        Vector2[] uvs;
        // The output holds every vertex of this side, including original ones that no kept
        // triangle uses.
        vertices = new Vector3[mSideVertexInfo[side].Count];
        uvs = new Vector2[vertices.Length];

        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = mSideVertexInfo[side][i].Pos;
            uvs[i] = mSideVertexInfo[side][i].Uv;
        }


        // Only positions, triangles and UVs are assigned here; normals are not set.
        return new Mesh()
        {
            vertices = vertices,
            triangles = triangle,
            uv = uvs
        };
    }

    //计算切割出来的mesh的uv
    protected void CalcUvsFromSideVertex(int side, int startIndex, Vector2 uvOffset, Vector2 uvSize, bool isQuad, bool isCenter)
    {
        // Builds an in-plane basis: x is up × normal, or normal × forward when the normal is
        // parallel to up (Unity's == on Vector3 is approximate), and y is normal × x. SortEdge
        // builds the same basis, so the UVs and the sort agree.
        Vector3 x = Vector3.Cross(Vector3.up, mLocalPlane.normal);
        if (x == Vector3.zero)
        {
            x = Vector3.Cross(mLocalPlane.normal, Vector3.forward);
        }

        Vector3 y = Vector3.Cross(mLocalPlane.normal, x);
        x.Normalize();
        y.Normalize();

        Vector2 minV = Vector2.one * float.MaxValue;
        Vector2 maxV = -Vector2.one * float.MaxValue;

        for (int i = startIndex; i < mSideVertexInfo[side].Count; i++)
        {
            // Each position is projected onto the basis to get its 2D coordinate in the plane,
            // measured from the mesh origin, while the bounds are tracked.
            mSideVertexInfo[side][i].Uv.x = Vector3.Dot(mSideVertexInfo[side][i].Pos, x);
            mSideVertexInfo[side][i].Uv.y = Vector3.Dot(mSideVertexInfo[side][i].Pos, y);

            minV = Vector2.Min(minV, mSideVertexInfo[side][i].Uv);
            maxV = Vector2.Max(maxV, mSideVertexInfo[side][i].Uv);
        }

        Vector2 delta = maxV - minV;

        // 建立正方形的Uv
        if (isQuad)
        {
            // Pads the shorter axis equally at both ends to make the box square; e.g. delta (4, 2)
            // gives length 4 and span (0, 1), so y grows by 1 at each end.
            float length = Mathf.Max(delta.x, delta.y);
            Vector2 span = new Vector2(length - delta.x, length - delta.y) / 2;
            minV -= span;
            maxV += span;
        }

        // 建立居中的Uv
        if (isCenter)
        {
            // Runs after the square padding and makes the box symmetric about the origin on each
            // axis; e.g. min (-1, 2) and max (3, 5) become min (-3, -5) and max (3, 5).
            Vector2 length = new Vector2(Mathf.Max(Mathf.Abs(maxV.x), Mathf.Abs(minV.x)), Mathf.Max(Mathf.Abs(maxV.y), Mathf.Abs(minV.y)));
            minV = -length;
            maxV = length;
        }

        delta = maxV - minV;

        //正规化后修正
        for (int i = startIndex; i < mSideVertexInfo[side].Count; i++)
        {
            // Maps the box to 0..1, then into the rectangle from uvOffset to uvOffset + uvSize;
            // e.g. coordinate (1, 1) with min (0, 0), delta (2, 4), uvSize (0.5, 0.5) and uvOffset
            // (0.5, 0) gives (0.75, 0.125).
            Vector2 uv;
            uv = mSideVertexInfo[side][i].Uv;
            uv -= minV;
            uv = new Vector2(uv.x / delta.x, uv.y / delta.y);
            uv = new Vector2(uv.x * uvSize.x, uv.y * uvSize.y);
            uv += uvOffset;

            mSideVertexInfo[side][i].Uv = uv;
        }
    }


    //查找切割线
    protected CutEdge QueryCutEdge(ref List<CutEdge> edges, int index1, int index2)
    {
        // Returns the first edge matching the pair in either order, or null.
        CutEdge result = null;

        for (int i = 0; i < edges.Count; i++)
        {
            if (edges[i].IsEqual(index1, index2))
            {
                result = edges[i];
                break;
            }
        }

        return result;
    }

    //计算线段和平面交点
    protected VertexInfo CalcCutPoint(int vIndex1, int vIndex2)
    {
        VertexInfo info = new VertexInfo(Vector3.zero, Vector2.zero);

        // vIndex1 is the corner on the side being built, so the ray leaves that side toward the
        // other corner.
        Vector3 direction = mVerties[vIndex2] - mVerties[vIndex1];
        float length = direction.magnitude;
        float outEnter;

        //线段与平面的交点
        // A vertex lying on the plane belongs to half 0; a ray starting there hits at distance 0,
        // which Raycast does not count as a hit.
        if (mLocalPlane.Raycast(new Ray(mVerties[vIndex1], direction.normalized), out outEnter) ||
            mLocalPlane.GetDistanceToPoint(mVerties[vIndex1]) == 0f)
        {
            //通过线性插值计算pos uv
            float lerpFactor = outEnter / length;
            // Raycast's distance is measured along a unit direction, so dividing by the edge
            // length gives the fraction along the edge. E.g. corners 1 above and 3 below the
            // plane, on an edge along the normal, give distance 1, length 4 and factor 0.25; the
            // UV is blended by the same factor.
            info.Pos = Vector3.Lerp(mVerties[vIndex1], mVerties[vIndex2], lerpFactor);
            info.Uv = Vector2.Lerp(mUvs[vIndex1], mUvs[vIndex2], lerpFactor);
        }
        else
        {
            // On a miss the returned vertex keeps a zero position and a zero UV.
            Debug.LogError("Must hit!");
        }

        return info;
    }


    /// <summary>
    /// Orders the cut vertices by angle around their centroid, using the same plane basis as
    /// CalcUvsFromSideVertex.
    /// </summary>
    protected void SortEdge(ref List<ConvexHullPoint> edges, int side)
    {
        Vector3 x = Vector3.Cross(Vector3.up, mLocalPlane.normal);
        if (x == Vector3.zero)
        {
            x = Vector3.Cross(mLocalPlane.normal, Vector3.forward);
        }

        Vector3 y = Vector3.Cross(mLocalPlane.normal, x);
        x.Normalize();
        y.Normalize();

        //1.变换到平面坐标系,左手坐标系 
        Vector2 center = Vector2.zero;
        for (int i = 0; i < edges.Count; i++)
        {
            edges[i].SectionPos.x = Vector3.Dot(x, mSideVertexInfo[side][edges[i].SideVertexIndex].Pos);
            edges[i].SectionPos.y = Vector3.Dot(y, mSideVertexInfo[side][edges[i].SideVertexIndex].Pos);

            center += edges[i].SectionPos;
        }
        // Needs at least one entry; CalcMesh calls this only with three or more.
        center /= edges.Count;

        for (int i = 0; i < edges.Count; i++)
        {
            Vector2 dir = (edges[i].SectionPos - center).normalized;
            // The key is cos θ above the centroid and -2 - cos θ at or below it, so it runs from
            // -3 to 1 without a jump, and ascending order walks clockwise in (x, y). E.g.
            // directions at 0°, 90°, 180° and 270° get -3, 0, -1 and -2, and sort as 0°, 270°,
            // 180°, 90°.
            if (dir.y > 0)
            {
                edges[i].Dot = Vector2.Dot(Vector2.right, dir);
            }
            else
            {
                edges[i].Dot = -2 - Vector2.Dot(Vector2.right, dir);
            }
        }

        edges.Sort((a, b) =>
        {
            return a.Dot.CompareTo(b.Dot);
        });
    }

    /////////外界调用
    //把一个mesh根据A面切割成为两个
    public void CutMesh(Mesh mesh, Plane localPlane, out Mesh mesh1, out Mesh mesh2, Vector2 uvOffset, Vector2 uvSize, bool isQuad, bool isCenter)
    {
        // mesh1 is side 0 (behind the plane, plus vertices on it) and mesh2 is side 1. PreVertex
        // must run before each pair of CalcMesh calls, because CalcMesh appends to the lists that
        // PreVertex resets. The UV arguments affect only the cap vertices.
        mLocalPlane = localPlane;

        PreVertex(mesh);

        mesh1 = CalcMesh(0, uvOffset, uvSize, isQuad, isCenter);
        mesh2 = CalcMesh(1, uvOffset, uvSize, isQuad, isCenter);
    }
}
