/// <summary>
/// line: 流动波
/// </summary>
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-wave state read by CalcWaveDepth; UpdateWaves advances Time each frame, and every other
/// field is set once in AddWaveInLocalPosition.
/// </summary>
public class LBWaveInfo
{
    public float Time;          //波经历时间

    public float MoveSpeed;     //波移动速度
    public float MaxRange;      //波最大振幅
    public float Frequency;     //波频率

    public float Duration;      //波持续时间，若为-1则永久存在

    public float Damping;       //波阻尼
    public float DestoryDamping;//波消散时的阻尼系数
    public float DestoryDelay;  //波销毁延迟

    /// <summary>
    /// Local x and z of the wave source on the surface plane.
    /// </summary>
    public Vector2 Position;    //波所在位置
}
/// <summary>
/// Builds a disc-shaped water mesh around the object's origin, clipped by raycasts against
/// EdgeLayerMask, with a flat bottom and a side wall. Each frame it raises the surface vertices by
/// the sum of the active waves and recomputes normals. Waves come from presses on its collider or
/// from the AddWave methods.
/// </summary>
public class LBFluidWave : MonoBehaviour
{
    public delegate void EventNotify(LBFluidWave sender);

    public bool IsDebug = false;            //是否调式模式
    //地面基础高度
    public float BaseHeight
    {
        get
        {
            return mBaseHeight;
        }
        set
        {
            mBaseHeight = value;
            // Only flags the change; UpdateHeight rebuilds the surface rings, edge rays and
            // collider on the next Update.
            mBaseHeightDirty = true;
        }
    }

    //基础地面颜色
    public Color Color
    {
        get
        {
            return mColor;
        }
        set
        {
            mColor = value;
            // Before Start there is no renderer yet; the stored value is applied when
            // InitMeshAndMeshRender creates the material.
            if (mMeshRender != null)
            {
                mMeshRender.GetComponent<Renderer>().material.color = mColor;
            }
        }
    }

    //水波平滑度
    public float SmoothValue
    {
        get
        {
            return mSmoothValue;
        }
        set
        {
            mSmoothValue = value;
            if (mMeshRender != null)
            {
                mMeshRender.GetComponent<Renderer>().material.SetFloat("_Smooth", mSmoothValue);
            }
        }
    }

    /// <summary>
    /// Precision is the vertex count per ring and PrecisionCircle the ring count. Both size the
    /// arrays once in Start and are read again by the per-frame loops, so they must not change
    /// after Start.
    /// </summary>
    public int Precision = 12;              //水平面精度
    public int PrecisionCircle = 15;        //水平面精度  
    /// <summary>
    /// AddWaveInLocalPosition drops new waves once this many are active.
    /// </summary>
    public int MaxWaveCount = 10;           //最大波数
    
    public float MoveSpeed = 5;               //波速度
    public float MaxRange = 1f;             //最大范围
    public float Frequency = 3;               //频率

    /// <summary>
    /// These are the defaults for the short AddWave overloads; a Duration of 1 makes those waves
    /// fade, unlike the -1 default of the long overloads.
    /// </summary>
    public float Duration = 1f;             //存在时间
    public float Damping = 0.1f;            //阻尼
    public float DestoryDamping = 0.5f;     //销毁减弱值
    public float DestoryDelay = 6f;         //销毁延迟

    /// <summary>
    /// Edge rays reach at most this far, in world units, from the center at base height.
    /// </summary>
    public float MaxRadius = 10f;           //最大半径

    /// <summary>
    /// Layers the edge rays stop on; -1 includes every layer.
    /// </summary>
    public LayerMask EdgeLayerMask = -1;    //边界图层
    protected Mesh mMesh;                   //网格
    protected MeshRenderer mMeshRender;     //网格渲染
    protected Vector3[] mVertices;          //顶点
    protected Color[] mColors;              //顶点颜色
    protected Vector3[] mNormals;           //法线
    protected int[] mIndices;               //顶点索引
    /// <summary>
    /// Index of the outermost surface ring's last vertex; indices 0 through it are the moving
    /// surface.
    /// </summary>
    protected int mWaveVerticeEndIndex;     //波结束点位置
    protected Vector3[] mRayTests;          //射线测试
    protected bool mBaseHeightDirty = false;//基础高度修改
    protected float mBaseHeight = 1f;       //基础高度
    protected Color mColor = new Color(0.1f, 0.8f, 1f, 0.9f);   //颜色
    protected float mSmoothValue = 5;       //平滑值
    /// <summary>
    /// Flat box added on the first height update and sized to the edge points, so presses can hit
    /// the surface.
    /// </summary>
    protected BoxCollider mCollider;
    protected List<LBWaveInfo> mWaves = new List<LBWaveInfo>(); //波信息列表
    public event EventNotify OnTouch;                           //触摸屏幕时

    void Start()
    {
        mBaseHeightDirty = true;
        InitMeshAndMeshRender();
        // The mesh must exist first, since InitVertices assigns its vertices and triangles.
        InitVertices();
    }
    
    protected void InitMeshAndMeshRender()
    {
        mMesh = new Mesh();
        gameObject.AddComponent<MeshFilter>().mesh = mMesh;
        mMeshRender = gameObject.AddComponent<MeshRenderer>();
        mMeshRender.GetComponent<Renderer>().material = new Material(Shader.Find("LBShader/Fluid Wave"));        
        mMeshRender.GetComponent<Renderer>().material.color = Color;
        mMeshRender.GetComponent<Renderer>().material.SetFloat("_Smooth", SmoothValue);
    }

    protected void InitVertices()
    {
        // Layout: 0 is the top center, 1..Precision*PrecisionCircle are the surface rings (ring i,
        // slot j at 1 + i*Precision + j), the next Precision are the bottom rim at y 0, and the
        // last is the bottom center. With 12 and 15 that is 1 + 180 + 12 + 1 = 194.
        int verticeCount = Precision * PrecisionCircle + Precision + 2;
        mWaveVerticeEndIndex = Precision * PrecisionCircle;
        mVertices = new Vector3[verticeCount];
        mColors = new Color[verticeCount];
        mNormals = new Vector3[verticeCount];
        for (int i = 0; i < verticeCount; ++i)
        {            
            mVertices[i] = Vector3.zero;
            mColors[i] = Color.white;
            mNormals[i] = Vector3.up;
        }
        // mRayTests must be allocated before UpdateHeight, which fills it at base height to place
        // the rings.
        mRayTests = new Vector3[Precision];
        mBaseHeightDirty = true;
        UpdateHeight();
        // Edge rays are then recast from the local origin, and their points, flattened to y 0,
        // become the bottom rim.
        CalcEdgeRayTests(Vector3.zero);
        for (int i = 0; i < Precision; ++i)
        {
            mVertices[mWaveVerticeEndIndex + 1 + i] = mRayTests[i];
            mVertices[mWaveVerticeEndIndex + 1 + i].y = 0;
        }

        mVertices[mVertices.Length - 1] = Vector3.zero;

        // Top fan 3P, ring quads 6P per gap, bottom fan 3P and side wall 6P; with P 12 and 15
        // rings that is 144 + 14 × 72 = 1152.
        int indicesCount = 3 * Precision * 4 + (PrecisionCircle - 1) * Precision * 6;
        mIndices = new int[indicesCount];
        
        //三角网格
        int indiceIndex = 0;
        //第一层的三角化
        for (int i = 0; i < Precision; ++i)
        {
            // Fan from the top center to the first ring; the last triangle wraps its next vertex
            // back to index 1.
            mIndices[indiceIndex++] = 0;
            mIndices[indiceIndex++] = i == Precision - 1 ? i + 2 - Precision : i + 2;
            mIndices[indiceIndex++] = i + 1;
        }
        //中间层的三角化，已经三角化的层除外
        for (int i = 0; i < PrecisionCircle - 1; ++i)
        {
            for (int j = 0; j < Precision; ++j)
            {
                // Two triangles per quad between ring i and ring i+1; at j = Precision-1 the next
                // vertex wraps to the start of its ring.
                mIndices[indiceIndex++] = 1 + Precision * i + j;
                mIndices[indiceIndex++] = j == Precision - 1 ? Precision * i + 2 + j : Precision + Precision * i + 2 + j;
                mIndices[indiceIndex++] = Precision + Precision * i + 1 + j;
                mIndices[indiceIndex++] = 1 + Precision * i + j;
                mIndices[indiceIndex++] = j == Precision - 1 ? 2 + Precision * i + j - Precision : 2 + Precision * i + j;
                mIndices[indiceIndex++] = j == Precision - 1 ? 2 + Precision * i + j : 2 + Precision * i + Precision + j;
            }
        }

        //最后一层的三角化
        for (int i = 0; i < Precision; ++i)
        {
            // Fan around the bottom center over the rim vertices.
            mIndices[indiceIndex++] = mVertices.Length - 1;
            mIndices[indiceIndex++] = mWaveVerticeEndIndex + i + 1;
            mIndices[indiceIndex++] = i == Precision - 1 ? mWaveVerticeEndIndex + i + 2 - Precision : mWaveVerticeEndIndex + i + 2;
        }
        
        //最后一层的倒数第二层的三角化
        for (int i = 0; i < Precision; ++i)
        {
            // Side wall: each quad joins rim vertex i to vertex i of the outermost ring, Precision
            // indices below it.
            mIndices[indiceIndex++] = mWaveVerticeEndIndex + 1 + i;
            mIndices[indiceIndex++] = mWaveVerticeEndIndex + 1 + i - Precision;
            mIndices[indiceIndex++] = i == Precision - 1 ? mWaveVerticeEndIndex + 2 + i - Precision : mWaveVerticeEndIndex + 2 + i;
            mIndices[indiceIndex++] = mWaveVerticeEndIndex + 1 + i - Precision;
            mIndices[indiceIndex++] = i == Precision - 1 ? mWaveVerticeEndIndex + 2 + i - Precision - Precision : mWaveVerticeEndIndex + 2 + i - Precision;
            mIndices[indiceIndex++] = i == Precision - 1 ? mWaveVerticeEndIndex + 2 + i - Precision : mWaveVerticeEndIndex + 2 + i;

        }
        // Vertex data is assigned before triangles, so every index already refers to an existing
        // vertex.
        mMesh.colors = mColors;
        mMesh.vertices = mVertices;
        mMesh.normals = mNormals;
        mMesh.triangles = mIndices;
    }

    /// <summary>
    /// 计算边界射线测试点
    /// </summary>
    /// <param name="srcPoint">源点</param>
    protected void CalcEdgeRayTests(Vector3 srcPoint)
    {
        // Precision directions evenly spread around a unit circle in local x-z at the source
        // height, taken to world space.
        float radOffset = 2 * 3.14f / Precision;
        for (int i = 0; i < Precision; ++i)
        {
            mRayTests[i].y = srcPoint.y;
            mRayTests[i].x = Mathf.Cos(i * radOffset);
            mRayTests[i].z = Mathf.Sin(i * radOffset);
            mRayTests[i] = gameObject.transform.localToWorldMatrix.MultiplyPoint(mRayTests[i]);
        }
        srcPoint = gameObject.transform.localToWorldMatrix.MultiplyPoint(srcPoint);
        RaycastHit hitInfo;
        for (int i = 0; i < Precision; ++i)
        {
            // Each ray stops on the first EdgeLayerMask collider within MaxRadius; otherwise the
            // point is placed MaxRadius along the direction. Results are returned in local space.
            if (Physics.Raycast(srcPoint, mRayTests[i] - srcPoint, out hitInfo,
                                              MaxRadius, EdgeLayerMask))
            {
                mRayTests[i] = hitInfo.point;
            }
            else
            {
                mRayTests[i] = srcPoint + (mRayTests[i] - srcPoint).normalized * MaxRadius;
            }
            mRayTests[i] = gameObject.transform.worldToLocalMatrix.MultiplyPoint(mRayTests[i]);
        }     
    }
    
    void Update()
    {
        // Order matters: heights and rings first, then wave displacement on those positions, then
        // wave aging, then normals from the displaced vertices.
        UpdateHeight();
        UpdateVertices();
        UpdateWaves();
        UpdateNormals();
    }
    
    /// <summary>
    /// 更新高度
    /// </summary>
    protected void UpdateHeight()
    {
        // Runs only when flagged, so edge raycasts happen on start and after BaseHeight changes,
        // not every frame.
        if (mBaseHeightDirty == true)
        {
            Vector3 srcPoint = new Vector3(0, mBaseHeight, 0);
            CalcEdgeRayTests(srcPoint);
            int vertexIndex = 1;
            float ratio = 1f / PrecisionCircle;

            mVertices[0] = srcPoint;
            for (int i = 0; i < PrecisionCircle; ++i)
            {
                float ratioOffset = ratio * (i + 1);
                for (int j = 0; j < Precision; ++j)
                {
                    // Ring i sits at fraction (i+1)/PrecisionCircle from the center to the edge
                    // point, so the outermost ring lies on the edge.
                    mVertices[vertexIndex++] = Vector3.Lerp(srcPoint, mRayTests[j], ratioOffset);
                }
            }
            mMesh.vertices = mVertices;
            mBaseHeightDirty = false;
            //设置box碰撞器
            if (mCollider == null)
            {
                mCollider = gameObject.AddComponent<BoxCollider>();
            }
            float x1 = float.MaxValue;
            float z1 = float.MaxValue;
            float x2 = float.MinValue;
            float z2 = float.MinValue;
            for (int i = 0; i < Precision; ++i)
            {
                x1 = Mathf.Min(mRayTests[i].x, x1);
                z1 = Mathf.Min(mRayTests[i].z, z1);
                x2 = Mathf.Max(mRayTests[i].x, x2);
                z2 = Mathf.Max(mRayTests[i].z, z2);
            }
            // Zero-height box covering the bounding rectangle of the edge points, at base height.
            mCollider.size = new Vector3(x2 - x1, 0f, z2 - z1);
            mCollider.center = new Vector3((x2 + x1) / 2f, BaseHeight, (z2 + z1) / 2f);
        }
    }

    /// <summary>
    /// 更新顶点位置
    /// </summary>
    protected void UpdateVertices()
    {
        // Resets the top center and all ring vertices to base height, adds every wave, and clamps
        // at 0 so the surface never goes below local y 0, the height of the bottom.
        for (int i = 0; i <= mWaveVerticeEndIndex; ++i)
        {
            mVertices[i].y = mBaseHeight;
            for (int j = 0; j < mWaves.Count; ++j)
            {
                mVertices[i].y += CalcWaveDepth(mWaves[j], new Vector2(mVertices[i].x, mVertices[i].z));
            }
            mVertices[i].y = Mathf.Max(0, mVertices[i].y);
        }
        mMesh.vertices = mVertices;        
    }

    /// <summary>
    /// 更新波动
    /// </summary>
    protected void UpdateWaves()
    {
        // At most one expired wave is removed per frame, the last one found; a Duration below 0
        // never expires.
        int deletedIndex = -1;
        for (int i = 0; i < mWaves.Count; ++i)
        {
            mWaves[i].Time += Time.deltaTime;
            // A wave expires once Time passes Duration + DestoryDelay: Duration 1 and DestoryDelay
            // 6 remove it after 7 seconds.
            if (mWaves[i].Duration >= 0 && mWaves[i].Time > mWaves[i].Duration
                 && mWaves[i].Time - mWaves[i].Duration >= mWaves[i].DestoryDelay)
            {
                deletedIndex = i;
            }
        }
        if (deletedIndex != -1)
        {
            mWaves.RemoveAt(deletedIndex);
        }

    }

    /// <summary>
    /// 更新法线
    /// </summary>
    protected void UpdateNormals()
    {
        // The center normal sums the cross products of each adjacent pair of first-ring vertices,
        // wrapping from the last back to index 1.
        mNormals[0] = Vector3.zero;
        for (int i = 1; i <= Precision; ++i)
        {
            if (Precision == i)
            {
                mNormals[0] += Vector3.Cross(mVertices[1] - mVertices[0], mVertices[i] - mVertices[0]);
            }
            else
            {
                mNormals[0] += Vector3.Cross(mVertices[i + 1] - mVertices[0], mVertices[i] - mVertices[0]);
            }
        }
        mNormals[0].Normalize();
        int normalIndex = 1;
        // Each ring vertex sums four cross products with its next, outward, previous and inward
        // neighbours. The first ring's inward neighbour is the center, and the outermost ring's
        // outward neighbour is the rim vertex below it.
        for (int i = 0; i < PrecisionCircle; ++i)
        {
            for (int j = 0; j < Precision; ++j)
            {
                mNormals[normalIndex] = Vector3.zero;
                if (i == 0)
                {
                    // j = Precision-1 wraps next to the ring start; j = 0 wraps previous to the
                    // ring end.
                    if (j == Precision - 1)
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1 - Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - 1] - mVertices[normalIndex],
                            mVertices[0] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[0] - mVertices[normalIndex],
                            mVertices[normalIndex + 1 - Precision] - mVertices[normalIndex]);
                    }
                    else if (j == 0)
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision - 1] - mVertices[normalIndex],
                            mVertices[0] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[0] - mVertices[normalIndex],
                            mVertices[normalIndex + 1] - mVertices[normalIndex]);
                    }
                    else
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - 1] - mVertices[normalIndex],
                            mVertices[0] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[0] - mVertices[normalIndex],
                            mVertices[normalIndex + 1] - mVertices[normalIndex]);
                    }
                }
                else
                {
                    if (j == Precision - 1)
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1 - Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - 1] - mVertices[normalIndex],
                            mVertices[normalIndex - Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + 1 - Precision] - mVertices[normalIndex]);
                    }
                    else if (j == 0)
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision - 1] - mVertices[normalIndex],
                            mVertices[normalIndex - Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + 1] - mVertices[normalIndex]);
                    }
                    else
                    {
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + 1] - mVertices[normalIndex],
                            mVertices[normalIndex + Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex + Precision] - mVertices[normalIndex],
                            mVertices[normalIndex - 1] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - 1] - mVertices[normalIndex],
                            mVertices[normalIndex - Precision] - mVertices[normalIndex]);
                        mNormals[normalIndex] += Vector3.Cross(mVertices[normalIndex - Precision] - mVertices[normalIndex],
                            mVertices[normalIndex + 1] - mVertices[normalIndex]);
                    }
                }
                mNormals[normalIndex].Normalize();
                normalIndex++;
            }
        }


        // Only the surface normals change; the rim and bottom center keep the up normal set in
        // InitVertices.
        mMesh.normals = mNormals;

        if (IsDebug)
        {
            for (int i = 0; i < mNormals.Length; ++i)
            {
                Debug.DrawLine(transform.localToWorldMatrix.MultiplyPoint(mVertices[i]),
                    transform.localToWorldMatrix.MultiplyPoint(mVertices[i] + mNormals[i]), Color.red);
            }
            Debug.Log("Wave Count: " + mWaves.Count);
        }
    }

    /// <summary>
    /// 计算波深度
    /// </summary>
    /// <param name="waveSource">波源码</param>
    /// <param name="point">Y轴为0的平面坐标点，假设y都为0</param>
    protected float CalcWaveDepth(LBWaveInfo waveSource, Vector2 point)
    {
        //计算点到波原点的距离
        float distance, localTime;
        // The wave reaches a point after distance / MoveSpeed; before that, localTime is clamped
        // to 0, so the sine gives 0.
        distance = (point - waveSource.Position).magnitude;
        //计算点传到极点的反向差值
        localTime = distance / waveSource.MoveSpeed;
        localTime = waveSource.Time - localTime;
        localTime = Mathf.Max(localTime, 0);
        float realMaxRange;
        if (waveSource.Duration >= 0 && localTime > waveSource.Duration)
        {
            // Past Duration the amplitude shrinks by DestoryDamping per second; a negative
            // Duration skips this.
            realMaxRange = waveSource.MaxRange - (localTime - waveSource.Duration) * waveSource.DestoryDamping;
        }
        else
        {
            realMaxRange = waveSource.MaxRange;
        }
        realMaxRange -= waveSource.Damping * distance;
        realMaxRange = Mathf.Max(0, realMaxRange);
        // Example: MoveSpeed 5, Time 1 and distance 2 give localTime 0.6. MaxRange 1 minus Damping
        // 0.1 × 2 gives 0.8, and Frequency 3 gives 0.8 × sin(1.8) ≈ 0.78.
        return realMaxRange * Mathf.Sin(localTime * waveSource.Frequency);
    }

    /// <summary>
    /// 添加某一位置的波动
    /// </summary>
    /// <param name="pos">添加的位置</param>
    public void AddWaveInLocalPosition(Vector2 pos)
    {
        AddWaveInLocalPosition(pos, MoveSpeed, MaxRange, Frequency, Damping, Duration, DestoryDamping, DestoryDelay);
    }

    /// <summary>
    /// 将指定位置波纹
    /// </summary>
    /// <param name="pos">位置</param>
    public void AddWaveInLocalPosition(Vector2 pos, float moveSpeed, float maxRange, float frequency, float damping = 0.1f, 
                                                                    float duration = -1.0f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        // A full list silently drops the new wave.
        if (MaxWaveCount <= mWaves.Count)
        {
            return;
        }
        LBWaveInfo wi = new LBWaveInfo();
        wi.Time = 0;
        wi.MoveSpeed = moveSpeed;
        wi.MaxRange = maxRange;
        wi.Frequency = frequency;
        wi.Position = pos;
        wi.Duration = duration;
        wi.Damping = damping;
        wi.DestoryDamping = destoryDamping;
        wi.DestoryDelay = destoryDelay;
        mWaves.Add(wi);
    }

    public void AddWaveInWorldPosition(Vector3 pos)
    {
        AddWaveInWorldPosition(pos, MoveSpeed, MaxRange, Frequency, Damping, Duration, DestoryDamping, DestoryDelay);
    }

    public void AddWaveInWorldPosition(Vector3 pos, float moveSpeed, float maxRange, float frequency, float damping = 0.1f,
                                                                    float duration = -1.0f, float destoryDamping = 0.1f, float destoryDelay = 5f)
    {
        //转换为本地坐标
        Vector3 localPos = transform.worldToLocalMatrix.MultiplyPoint(pos);
        // The world point is taken to local space and its y dropped, since waves live on the x-z
        // plane.
        AddWaveInLocalPosition(new Vector2(localPos.x, localPos.z), moveSpeed, maxRange, frequency, damping, duration, destoryDamping, destoryDelay);
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            RaycastHit hitInfo;
            // The mouse position follows the first touch, so a finger or the mouse both press.
            Ray testRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Raycast over all layers; a wave starts only when the nearest hit belongs to this
            // object, and only on press, not release.
            if (Physics.Raycast(testRay, out hitInfo)
                && hitInfo.transform.gameObject == gameObject)
            {
                AddWaveInWorldPosition(hitInfo.point);
                if (OnTouch != null)
                {
                    OnTouch(this);
                }
            }
        }
    }

    void OnDragStart()
    {
    }

    void OnDrag(Vector2 delta)
    {
    }

    void OnDragEnd()
    {
    }
}
