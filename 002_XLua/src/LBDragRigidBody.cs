/// <summary>
/// line: 刚体拖动，并提供锚点力的几种方式
/// </summary>
using UnityEngine;

/// <summary>
/// 在程序中真的拖动无物理碰撞的物体（作用力实时反映到刚体组件上）
/// 缺点： 当拖动幅度较大时，可能会出现抖动
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class LBDragRigidBody : MonoBehaviour
{
    public delegate void EventDragRigidBody(LBDragRigidBody sender);

    public bool UseGravity = false;       //开启重力

    public float Drag = 10f;                //刚体阻力
    public float AngularDrag = 3f;          //角阻力
    public bool IsCenter = true;            //所受力作用点为物体中心(未经测试)
    /// <summary>
    /// When IsCenter is set, this picks the rigidbody's world center of mass (true) or the
    /// transform position (false). When IsCenter is clear, the anchor is the point the press hit
    /// and this flag is not read.
    /// </summary>
    public bool IsMassCenter = true;        //所受力作用点为质心(默认)，否则为鼠标点击点
    /// <summary>
    /// The pulling force is the anchor-to-target offset times Spring times mass, so the velocity
    /// change it produces does not depend on mass.
    /// </summary>
    public float Spring = 1f;               //弹力

    public bool OpenAngularLimit = false;           //开启角阻力
    public float AngularLimitRadius = 0.1f;         //角阻力有效半径
    /// <summary>
    /// Each physics step inside AngularLimitRadius removes AngularDamping × deltaTime of the
    /// angular velocity, clamped to 0–1: 15 × 0.02 removes 30% per step.
    /// </summary>
    public float AngularDamping = 15f;              //角阻力系数，值越大抖动越小，但跟随性越差

    public int Tag = 0;                     //辨识符

    /// <summary>
    /// Scales each axis of the target's motion away from the press point; a zero component keeps
    /// the target fixed along that axis.
    /// </summary>
    public Vector3 MoveScale = Vector3.one;         //移动缩放

    public ForceMode DragForceMode = ForceMode.Impulse;        //施加力模式
    //是否开启防抖
    public bool IsOpenAntiShake = false;

    /// <summary>
    /// At press time the anchor is moved this many units toward the camera, and that depth is what
    /// the drag target keeps.
    /// </summary>
    public float ApproachDistance = 5;                               //躲避距离

    public Camera eventCamera;
    //防抖材质，无弹性、无摩擦
    private static PhysicMaterial mAntiShakeMaterial = null;
    public event EventDragRigidBody OnTouchBegin;                   //当触摸按下时
    public event EventDragRigidBody OnTouchEnd;                     //当触摸抬起时
    public event EventDragRigidBody OnMoving;                       //当触摸移动时(触发这个事件)
    public event EventDragRigidBody OnDragging;                     //正在拖拽中(触发这个事件)

    protected int mCurrentTouchID = int.MinValue;                   //当前触摸ID

    /// <summary>
    /// Read in SaveRigidbodyState on press and written back in RestoreRigidbodyState on release;
    /// the material is only saved when IsOpenAntiShake is set.
    /// </summary>
    protected float mOldDrag;                                       //旧的阻力
    protected bool mOldUseGravity;                                  //是否开启重力
    protected float mOldAngularDrag;                                //旧的角阻力
    protected PhysicMaterial mOldPhysicMaterial;                    //旧的材质

    /// <summary>
    /// Anchor stored in the body's local space so it turns with the body; FixedUpdate converts it
    /// back to world each step.
    /// </summary>
    protected Vector3 mForceAnchorLocal = Vector3.zero;             //力作用点
    protected Vector3 mTargetPointWorld = Vector3.zero;             //世界坐标作用点
    protected Vector3 mCurScreenPos = Vector3.zero;                 //当前屏幕坐标
    protected Vector3 mTouchPointWorld = Vector3.zero;              //触摸点坐标

    /// <summary>
    /// Grab depth as a multiple of the camera-to-near-plane distance, set on press and used to push
    /// screen rays out to that depth.
    /// </summary>
    protected float mNearPlaneRatio = 1.0f;
    protected bool mIsDragging = false;

    void Awake()
    {
        // The anti-shake material is static, so the first instance to wake creates it and every
        // instance shares it.
        if (mAntiShakeMaterial == null)
        {
            mAntiShakeMaterial = new PhysicMaterial();
            mAntiShakeMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
            mAntiShakeMaterial.bounceCombine = PhysicMaterialCombine.Minimum;
            mAntiShakeMaterial.bounciness = 0f;
            mAntiShakeMaterial.staticFriction = 0f;
            mAntiShakeMaterial.dynamicFriction = 0f;
        }
    }
    //在物理更新中，统一设置刚体受力
    void FixedUpdate()
    {
        // Runs only while a press that hit the body is held; OnDrag updates mCurScreenPos between
        // steps.
        if (mIsDragging)
        {
            Ray ray = Camera.main.ScreenPointToRay(mCurScreenPos);
            //根据射线计算新的目标点
            mTargetPointWorld = Camera.main.transform.position + (ray.origin - Camera.main.transform.position).magnitude * mNearPlaneRatio * ray.direction.normalized;
            Vector3 deltaVec = mTargetPointWorld - mTouchPointWorld;
            // The offset is taken from mTouchPointWorld, the same projection made at press time; a
            // MoveScale of (1, 0, 1) keeps the target at the press height.
            mTargetPointWorld = mTouchPointWorld + new Vector3(deltaVec.x * MoveScale.x, deltaVec.y * MoveScale.y, deltaVec.z * MoveScale.z);
            Vector3 anchorWorld, targetForce;
            anchorWorld = gameObject.transform.localToWorldMatrix.MultiplyPoint(mForceAnchorLocal);
            targetForce = mTargetPointWorld - anchorWorld;
            // Force grows linearly with the remaining offset and is applied at the anchor, so an
            // off-centre anchor also spins the body.
            GetComponent<Rigidbody>().AddForceAtPosition(targetForce * Spring * GetComponent<Rigidbody>().mass, anchorWorld, DragForceMode);
            if (OpenAngularLimit && AngularLimitRadius > targetForce.magnitude)
            {
                GetComponent<Rigidbody>().angularVelocity -= GetComponent<Rigidbody>().angularVelocity * Mathf.Clamp(AngularDamping * Time.deltaTime, 0f, 1f);
            }
            if (OnDragging != null)
            {
                OnDragging(this);
            }
        }
    }

    void OnPress(bool isPressed)
    {
        // Only the finger that began the drag can release it; int.MinValue means no finger is
        // held, and -1 is the mouse.
        int touchID = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
        if (mCurrentTouchID == int.MinValue || mCurrentTouchID == touchID)
        {
            mCurrentTouchID = touchID;
            if (isPressed)
            {
                // Save must run before Apply, or release would put back the drag settings instead
                // of the originals.
                SaveRigidbodyState();
                ApplyRigidbodyState();

                mCurScreenPos = Input.mousePosition;
                mCurScreenPos.z = Camera.main.nearClipPlane;
                RaycastHit hit;
                // A press that misses still fires OnTouchBegin and keeps the applied settings
                // until release, but mIsDragging stays false, so FixedUpdate adds no force.
                if (WJUtils.IsScreenPointHitGameObject(mCurScreenPos, gameObject, Camera.main, out hit, false))
                {
                    // Only a press that hits the body sets the anchor the drag pulls.
                    mIsDragging = true;
                    if (IsCenter)
                    {
                        mTargetPointWorld = IsMassCenter ? GetComponent<Rigidbody>().worldCenterOfMass : transform.position;
                    }
                    else
                    {
                        mTargetPointWorld = hit.point;
                    }
                    Ray ray = Camera.main.ScreenPointToRay(mCurScreenPos);

                    //计算躲避距离
                    Vector3 direction = (Camera.main.transform.position - mTargetPointWorld).normalized;
                    // Distance from the camera to a point ApproachDistance nearer than the anchor,
                    // divided by the near-plane distance: an anchor 10 away, ApproachDistance 5
                    // and near plane 0.5 give 5 / 0.5 = 10.
                    mNearPlaneRatio = (Camera.main.transform.position - (mTargetPointWorld + direction * ApproachDistance)).magnitude / (Camera.main.transform.position - ray.origin).magnitude;
                    mForceAnchorLocal = gameObject.transform.worldToLocalMatrix.MultiplyPoint(mTargetPointWorld);
                    // This is the same projection FixedUpdate makes, so the first step's offset
                    // from this point is zero.
                    mTouchPointWorld = Camera.main.transform.position + (ray.origin - Camera.main.transform.position).magnitude * mNearPlaneRatio * ray.direction.normalized;
                }
                if (OnTouchBegin != null)
                {
                    OnTouchBegin(this);
                }
            }
            else
            {
                // Restores what the press saved; mCurrentTouchID goes back to int.MinValue so any
                // finger can start the next drag.
                RestoreRigidbodyState();
                mCurrentTouchID = int.MinValue;
                mIsDragging = false;
                if (OnTouchEnd != null)
                {
                    OnTouchEnd(this);
                }
            }
        }
    }


    void OnDrag(Vector2 delta)
    {
        // Only stores the pointer; the force that follows it is applied in FixedUpdate.
        mCurScreenPos = Input.mousePosition;
        mCurScreenPos.z = Camera.main.nearClipPlane;
        if (OnMoving != null)
        {
            OnMoving(this);
        }
    }

    /// <summary>
    /// 设置刚体属性
    /// </summary>
    protected void ApplyRigidbodyState()
    {
        GetComponent<Rigidbody>().drag = Drag;
        GetComponent<Rigidbody>().angularDrag = AngularDrag;
        GetComponent<Rigidbody>().useGravity = UseGravity;
        if (IsOpenAntiShake)
        {
            GetComponent<Collider>().sharedMaterial = mAntiShakeMaterial;
        }
    }

    /// <summary>
    /// 存储刚体属性
    /// </summary>
    protected void SaveRigidbodyState()
    {
        mOldDrag = GetComponent<Rigidbody>().drag;
        mOldAngularDrag = GetComponent<Rigidbody>().angularDrag;
        mOldUseGravity = GetComponent<Rigidbody>().useGravity;
        //如果开启了防抖
        if (IsOpenAntiShake)
        {
            mOldPhysicMaterial = GetComponent<Collider>().sharedMaterial;
        }
    }
    /// <summary>
    /// 恢复刚体属性
    /// </summary>
    protected void RestoreRigidbodyState()
    {
        GetComponent<Rigidbody>().drag = mOldDrag;
        GetComponent<Rigidbody>().angularDrag = mOldAngularDrag;
        GetComponent<Rigidbody>().useGravity = mOldUseGravity;
        //如果开启了防抖就恢复材质
        if (IsOpenAntiShake)
        {
            GetComponent<Collider>().sharedMaterial = mOldPhysicMaterial;
        }
    }

    /// <summary>
    /// 移除焦点
    /// </summary>
    public void RemoveFoucs()
    {
    }
}
