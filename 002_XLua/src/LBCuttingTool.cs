/*
 * Splits a mesh object into two pieces along a world plane and gives the pieces physics. Cut turns
 * the plane into local space, has LBMeshCutter split the mesh, then clones this object once per
 * half and destroys the original. Each clone carries this component, so its own Start measures its
 * volume and InitForce pushes it away from the cut, or, at mass DiscardMinMass or below, flings it
 * off and destroys it after DiscardDelay.
 */
using UnityEngine;

public class LBCuttingTool : MonoBehaviour
{
    public bool IsCollision = false;            // 分离出来的mesh是否需要碰撞体
    public bool IsDebug = false;                // Debug模式下会显示物件的质心
    public float CutForce = 100f;

    public bool IsAutoDiscard = true;           // 是否自动丢弃太小的mesh
    public float DiscardMinMass = 0.1f;         // 可丢弃的最小质量，小于这个质量将很快消失
    public Vector3 DiscardForceDir = Vector3.one;   // 丢弃的力方向
    public float DiscardForceScale = 1f;               // 丢弃时力的参数系数
    public float DiscardDelay = 2f;

    public Vector2 SectionUvOffset = Vector2.zero;  // 分割面uv offset
    public Vector2 SectionUvSize = Vector2.one;     // 分割面uv size
    public bool IsQuad = true;                     // 是否四差树分割
    public bool IsCenter = true;                    // 是否居中分割

    protected Vector3 mCutForceDir = Vector3.zero;
    protected MeshFilter mMeshFilter;
    protected LBMeshCutter mMeshCutter;
    /// <summary>
    /// Starts locked, so Cut does nothing before Start has run; discarded pieces stay locked and
    /// cannot be cut again.
    /// </summary>
    protected bool mIsLocked = true;
    /// <summary>
    /// Stays 1 when the MeshFilter or MeshCollider is missing.
    /// </summary>
    protected float mVolume = 1f;       // 物件的体积，体积不太准，主要运用在切割产生的块之间计算mass

    #region unity life
    void Start()
    {
        mMeshCutter = new LBMeshCutter();
        mMeshFilter = GetComponent<MeshFilter>();
        if (mMeshFilter == null || (gameObject.GetComponent<MeshCollider>() == null))
        {
            Debug.LogError("Need MeshFilter and MeshCollider!");
        }
        else
        {
            var size = mMeshFilter.mesh.bounds.size;
            mVolume = size.x * size.y * size.z;
        }

        InitForce();
    }

    void OnDrawGizmos()
    {
        if (IsDebug && GetComponent<Rigidbody>())
        {
            Gizmos.color = Color.black;
            Gizmos.DrawSphere(GetComponent<Rigidbody>().worldCenterOfMass, 0.3f);
        }
    }
    #endregion

    protected void DoDestroy()
    {
        // The piece's mesh is its own (cut or instanced), so it goes with the piece.
        Object.Destroy(mMeshFilter.mesh);
        Object.Destroy(gameObject);
    }

    protected void InitForce()
    {
        if (GetComponent<Rigidbody>())
        {
            float mass = GetComponent<Rigidbody>().mass;
            // CreateNewObject sets the mass before the clone's Start, so this threshold applies to
            // the piece's share of the parent's mass.
            if (IsAutoDiscard && GetComponent<Rigidbody>().mass <= DiscardMinMass)
            {
                Vector3 worldCutForceDir = transform.localToWorldMatrix.MultiplyVector(mCutForceDir);
                // The local cut direction is turned into world space and added to DiscardForceDir;
                // scaling by mass makes the resulting acceleration independent of mass.
                GetComponent<Rigidbody>().AddForce((worldCutForceDir + DiscardForceDir) * DiscardForceScale * mass);
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                gameObject.GetComponent<Collider>().isTrigger = !IsCollision;
                Invoke("DoDestroy", DiscardDelay);
            }
            else
            {
                mIsLocked = false;
                GetComponent<Rigidbody>().AddRelativeForce(mCutForceDir * mass * CutForce);
            }
        }
        else
        {
            mIsLocked = false;
        }
    }

    protected GameObject CreateNewObject(Mesh mesh, Vector3 force)
    {
        GameObject go = Instantiate(gameObject);
        go.layer = gameObject.layer;
        go.transform.parent = gameObject.transform.parent;
        go.transform.localPosition = gameObject.transform.localPosition;
        go.transform.localRotation = gameObject.transform.localRotation;

        go.GetComponent<MeshFilter>().mesh = mesh;
        go.GetComponent<MeshCollider>().sharedMesh = mesh;

        if (GetComponent<Rigidbody>() != null)
        {
            float newVol, newMass;
            newVol = mesh.bounds.size.x * mesh.bounds.size.y * mesh.bounds.size.z;
            // Mass is split by bounding-box volume: parent mass 10, parent volume 8 and piece
            // volume 2 give 2.5, so the two pieces' masses need not add up to 10.
            newMass = GetComponent<Rigidbody>().mass * newVol / mVolume;
            go.GetComponent<Rigidbody>().mass = newMass;
            // Set before the clone's Start, which reads it in InitForce.
            go.GetComponent<LBCuttingTool>().mCutForceDir = force;
        }

        return go;
    }

    public float QueryVolume()
    {
        return mVolume;
    }

    public void Cut(Plane p, out GameObject retGo1, out GameObject retGo2)
    {
        retGo1 = null;
        retGo2 = null;
        if (!mIsLocked)
        {
            Mesh m1, m2;
            Plane cutPlane;
            // A Unity plane satisfies dot(normal, x) + distance = 0, so normal × -distance is a
            // point on it, here taken into local space.
            var planePoint = transform.InverseTransformPoint(p.normal * -p.distance);
            var planeNormal = transform.InverseTransformDirection(p.normal);
            // Multiplying the local normal by localScale keeps it perpendicular to the cut under
            // non-uniform scale; it is then renormalised.
            planeNormal.Scale(transform.localScale);
            planeNormal.Normalize();
            cutPlane = new Plane(planeNormal, planePoint);
            mMeshCutter.CutMesh(mMeshFilter.mesh, cutPlane, out m1, out m2, SectionUvOffset, SectionUvSize, IsQuad, IsCenter);
            GetComponent<MeshCollider>().sharedMesh = null;
            // The two halves get opposite push directions along the local plane normal.
            retGo1 = CreateNewObject(m1, -planeNormal);
            retGo2 = CreateNewObject(m2, planeNormal);
            // Destroyed only after both clones exist, because they are copied from this object;
            // its own mesh goes with it, as the pieces have new ones.
            Destroy(mMeshFilter.mesh);
            DestroyImmediate(gameObject);
        }
    }
}
