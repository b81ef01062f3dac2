/*
 * Pans and pinch-zooms a camera over a horizontal ground plane at GroundHeight from touch input.
 * Gesture handlers and the public methods only change mDestPosition, and CameraMoving then eases
 * the real transform toward it each frame. Several methods briefly place the camera at
 * mDestPosition to ray-cast from where it will end up, then put it back within the same call.
 * Panning keeps the ground point at the viewport centre inside GroundRegionPolys, and zooming
 * keeps the distance along the view between MinCameraDis and MaxCameraDis.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class LBCameraMoveZoom : MonoBehaviour
{
    /// <summary>
    /// Raised during pinch zoom with the distance from the new destination to the ground along the
    /// camera's forward direction.
    /// </summary>
    public delegate void EventZoomInOut(LBCameraMoveZoom sender, float disOfCameraToGround);
    public event EventZoomInOut OnZoom;         // disOfCameraToGround：相机与地面的距离

    /// <summary>
    /// Scales the ground-plane drag offset; the default -1 moves the camera against the finger, so
    /// the ground appears to follow it.
    /// </summary>
    public float MoveRatio = -1.0f;
    public float ZoomInRatio = 1.0f;
    public float GroundHeight = 0.0f;
    public float MoveSmoothness = 1.0f;
    public Vector2[] GroundRegionPolys = new Vector2[0];
    public float MinCameraDis = 10f;
    public float MaxCameraDis = 50f;
    public bool CanMove = true;
    public bool CanZoom = true;
    public bool IsUiObstacle = true;
    public LayerMask ObstacleLayer = new LayerMask();

    protected Plane mGroundPlane;
    protected Vector3 mDestPosition;
    protected Vector2 mLastScreenPos;
    protected Vector3 mLastHitGroundPos;
    protected float m2PointDistance;
    /// <summary>
    /// True while the current touches started on UI or on an ObstacleLayer object; all gesture
    /// handling is skipped until every touch has ended or been cancelled.
    /// </summary>
    protected bool mIsObstacleTouched;
    protected bool mPause;
    protected float mSimulateDis;
    protected Vector3 mLastMousePosition = Vector3.zero;
    #region unity life

    void Start()
    {
        mPause = false;
        mGroundPlane = new Plane(Vector3.up, new Vector3(0, GroundHeight, 0));
        mDestPosition = transform.position;
        mLastScreenPos = Vector2.zero;
        m2PointDistance = 0f;
        mIsObstacleTouched = false;
        mDestPosition = ClampCameraDis(mDestPosition, transform.forward, MinCameraDis, MaxCameraDis);
    }


    void Update()
    {
        if (mPause) return;

        ProcessTouch();
        CameraMoving();
    }
    #endregion

    #region private
    protected void ProcessTouch()
    {
        // Stays blocked while any touch is still active; with no touches, or all of them ended,
        // the block lifts and this frame's touches are processed below.
        if (mIsObstacleTouched)     // UI阻挡触摸
        {
            if (Input.touchCount != 0)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    if (Input.touches[i].phase != TouchPhase.Ended && Input.touches[i].phase != TouchPhase.Canceled)
                    {
                        return;
                    }
                }
            }
            mIsObstacleTouched = false;
        }
        else
        {
            bool hasBeganTouch = false;
            Vector3 touchPos = Vector3.zero;
            if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
            {
                hasBeganTouch = true;
                touchPos = Input.touches[0].position;
            }
            if (hasBeganTouch)
            {
                // Any collider hit from the UI camera counts as blocking, whatever its layer.
                if (IsUiObstacle)
                {
                    Ray ray = UGUITools.UICamera().ScreenPointToRay(touchPos);
                    mIsObstacleTouched = Physics.Raycast(ray);
                }
                if (!mIsObstacleTouched)
                {
                    Ray ray = GetComponent<Camera>().ScreenPointToRay(touchPos);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit))
                    {
                        // Layer mask test: an object on layer 8 blocks only if bit 1 << 8 = 256 is
                        // set in ObstacleLayer.
                        mIsObstacleTouched = ((1 << hit.transform.gameObject.layer) & ObstacleLayer.value) != 0;
                    }
                    else
                    {
                        mIsObstacleTouched = false;
                    }
                }
            }

        }

        if (mIsObstacleTouched) return;

        if (Input.touchCount == 2)
        {
            Touch firstTouch = Input.touches[0];
            Touch secondTouch = Input.touches[1];
            bool firstEnded = firstTouch.phase == TouchPhase.Ended || firstTouch.phase == TouchPhase.Canceled;
            bool secondEnded = secondTouch.phase == TouchPhase.Ended || secondTouch.phase == TouchPhase.Canceled;
            // When one finger lifts, the remaining finger's position becomes the start of a
            // single-finger drag, so the view does not jump.
            if (firstEnded || secondEnded)
            {
                OnDoubleTouchEnd(firstEnded ? secondTouch.position : firstTouch.position, 0f);
                return;
            }

            if (firstTouch.phase == TouchPhase.Began || secondTouch.phase == TouchPhase.Began)
            {
                // Dividing by screen size makes the pinch distance a fraction of the screen:
                // fingers at opposite corners give about 1.414 at any resolution.
                Vector2 p1 = new Vector2(firstTouch.position.x / Screen.width, firstTouch.position.y / Screen.height);
                Vector2 p2 = new Vector2(secondTouch.position.x / Screen.width, secondTouch.position.y / Screen.height);
                OnDoubleTouchBegin((firstTouch.position + secondTouch.position) / 2f, (p1 - p2).magnitude);
            }
            else if (firstTouch.phase == TouchPhase.Moved || secondTouch.phase == TouchPhase.Moved)
            {
                Vector2 p1 = new Vector2(firstTouch.position.x / Screen.width, firstTouch.position.y / Screen.height);
                Vector2 p2 = new Vector2(secondTouch.position.x / Screen.width, secondTouch.position.y / Screen.height);
                OnDoubleMoving((p1 - p2).magnitude);
            }
        }
        else if (Input.touchCount == 1)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Moved)
            {
                OnSingleMoving(touch.position);
            }
            else if (touch.phase == TouchPhase.Began)
            {
                OnSingleTouchBegin(touch.position);
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                OnSingleTouchEnd(touch.position);
            }
        }
    }

    /// <summary>
    /// Tests the destination rather than the current position by moving the camera there for the
    /// ray-cast and restoring it afterwards. If the ground point at the viewport centre lies
    /// outside GroundRegionPolys, the destination shifts by the offset that moves that point to its
    /// nearest edge point.
    /// </summary>
    protected void LimitMoving()
    {
        Vector3 pos;
        Vector3 oPos = GetComponent<Camera>().transform.position;
        GetComponent<Camera>().transform.position = mDestPosition;
        CalcHitGroundPointByViewPoint(new Vector2(0.5f,0.5f), out pos);
        if (!WJUtils.IsPointInPoly(new Vector2(pos.x, pos.z), GroundRegionPolys))
        {
            mDestPosition += FixedPointToGroundRegionEdge(pos) - pos;
        }
        GetComponent<Camera>().transform.position = oPos;
    }

    //限制相机与地面的距离范围
    protected Vector3 ClampCameraDis(Vector3 curPos, Vector3 lookat, float minDis, float maxDis)
    {
        float inDis;
        if (curPos.y > GroundHeight)
        {
            Ray ray = new Ray(curPos, lookat);
            mGroundPlane.Raycast(ray, out inDis);
            // inDis is the distance along the view to the ground; at 60 with maxDis 50 the point
            // moves 10 forward, and at 5 with minDis 10, GetPoint(-5) moves it 5 back.
            if (inDis > maxDis)
            {
                curPos = ray.GetPoint(inDis - maxDis);
            }
            else if (inDis < minDis)
            {
                curPos = ray.GetPoint(inDis - minDis);
            }
        }
        else
        {
            // At or below the ground, the ray is cast backwards to the plane and the point is set
            // minDis beyond it along that reversed direction.
            Ray ray = new Ray(curPos, -lookat);
            mGroundPlane.Raycast(ray, out inDis);
            curPos = ray.GetPoint(minDis + inDis);
        }
        return curPos;
    }

    protected void CameraMoving()
    {
        if (transform.position != mDestPosition)
        {
            if (MoveSmoothness > 0)
            {
                // Lerp by deltaTime times MoveSmoothness closes a fixed fraction of the remaining
                // gap each frame, e.g. 0.016 s × 5 = 8%, so the camera slows as it arrives; zero
                // or less snaps.
                transform.position = Vector3.Lerp(transform.position, mDestPosition, Time.deltaTime * MoveSmoothness);
            }
            else
            {
                transform.position = mDestPosition;
            }

        }
    }

    /// <summary>
    /// Both ground helpers return false and leave groundPoint at zero when the ray does not reach
    /// the plane, e.g. when looking at or above the horizon.
    /// </summary>
    protected bool CalcHitGroundPointByViewPoint(Vector2 viewPoint, out Vector3 groundPoint)
    {
        groundPoint = Vector3.zero;
        Ray ray = GetComponent<Camera>().ViewportPointToRay(viewPoint);
        float hitDis;
        if (mGroundPlane.Raycast(ray, out hitDis))
        {
            groundPoint = ray.GetPoint(hitDis);
            return true;
        }
        return false;
    }

    protected bool CalcHitGroundPointByScreenPos(Vector2 screenPoint, out Vector3 groundPoint)
    {
        groundPoint = Vector3.zero;
        Ray ray = GetComponent<Camera>().ScreenPointToRay(screenPoint);
        float hitDis;
        if (mGroundPlane.Raycast(ray, out hitDis))
        {
            groundPoint = ray.GetPoint(hitDis);
            return true;
        }
        return false;
    }

    protected Vector3 FixedPointToGroundRegionEdge(Vector3 groundPoint)
    {
        Vector2 p = new Vector2(groundPoint.x, groundPoint.z);
        float shortDistance = float.MaxValue;
        Vector2 closestPoint;
        float outDis;
        // Walks each edge from the previous vertex j to vertex i, wrapping from last to first, and
        // keeps the nearest point on any edge, placed at GroundHeight. With no vertices, the input
        // point comes back unchanged.
        for (int i = 0, j = GroundRegionPolys.Length - 1; i < GroundRegionPolys.Length; j = i++)
        {
            WJUtils.ClosestPointOnLine(p, GroundRegionPolys[i], GroundRegionPolys[j], out closestPoint, out outDis);
            outDis = (closestPoint - p).magnitude;
            if (outDis < shortDistance)
            {
                groundPoint = new Vector3(closestPoint.x, GroundHeight, closestPoint.y);
                shortDistance = outDis;
            }
        }

        return groundPoint;
    }
    #endregion

    #region touch events
    // 单点点击开始
    protected void OnSingleTouchBegin(Vector2 posInScreen)
    {
        mLastScreenPos = posInScreen;
    }

    // 单点移动
    protected void OnSingleMoving(Vector2 posInScreen)
    {
        if (!CanMove) return;

        Vector3 p1, p2;
        // The start position advances only when both points hit the ground, so a missed frame is
        // folded into the next successful delta.
        if (CalcHitGroundPointByScreenPos(mLastScreenPos, out p1) && CalcHitGroundPointByScreenPos(posInScreen, out p2))
        {
            mDestPosition += (p2 - p1) * MoveRatio;
            mLastScreenPos = posInScreen;
            LimitMoving();
        }
    }

    // 单点点击结束
    protected void OnSingleTouchEnd(Vector2 posInScreen)
    {

    }

    // 两点点击开始
    protected void OnDoubleTouchBegin(Vector2 focusInScreen, float d)
    {
        // The pinch midpoint and its ground point stay fixed for the whole pinch; OnDoubleMoving
        // only updates the distance.
        CalcHitGroundPointByScreenPos(focusInScreen, out mLastHitGroundPos);
        mLastScreenPos = focusInScreen;
        m2PointDistance = d;
    }

    // 两点点击移动
    protected void OnDoubleMoving(float d)
    {
        if (!CanZoom) return;
        // Spreading the fingers raises d and moves the camera forward: a change of 0.1 with
        // ZoomInRatio 1 moves it 0.1 units along forward.
        mDestPosition += transform.forward * (d - m2PointDistance) * ZoomInRatio;
        mDestPosition = ClampCameraDis(mDestPosition, transform.forward, MinCameraDis, MaxCameraDis);
        Vector3 oPos = GetComponent<Camera>().transform.position;
        GetComponent<Camera>().transform.position = mDestPosition;

        Vector3 focusGroundPos;
        CalcHitGroundPointByScreenPos(mLastScreenPos, out focusGroundPos);

        GetComponent<Camera>().transform.position = oPos;

        if (OnZoom != null)
        {
            OnZoom(this, CalcDistanceOfPointToGround(mDestPosition));
        }

        // Shifts the destination within the ground plane so the ground point under the pinch
        // midpoint stays where it was; the height is unchanged, so the distance sent to OnZoom
        // still holds.
        mDestPosition += mLastHitGroundPos - focusGroundPos;

        m2PointDistance = d;
    }

    // 两点点击结束
    protected void OnDoubleTouchEnd(Vector2 focusInScreen, float d)
    {
        mLastScreenPos = focusInScreen;
    }
    #endregion

    #region public interface 
    // 计算点到地面的距离
    public float CalcDistanceOfPointToGround(Vector3 pos)
    {
        Ray ray = new Ray(pos, transform.forward);
        float hitDis;
        if (mGroundPlane.Raycast(ray, out hitDis))
        {
            return hitDis;
        }
        return 0f;
    }

    public void Pause()
    {
        mPause = true;
    }


    public void Play(bool needSavePos = true)
    {
        mPause = false;
        // Touches already down at resume count as blocked, so they cannot start a gesture until
        // lifted; saving the position keeps the camera from gliding back to an old destination.
        mIsObstacleTouched = true;
        if (needSavePos)
        {
            SavePosition();
        }
    }

    public void SavePosition()
    {
        mDestPosition = transform.position;
    }

    public void FixPositionToDest()
    {
        transform.position = mDestPosition;
    }

    // 在屏幕上视口指定区域限制目标物件
    public void LimitTargetInViewPortRegion(Vector3 targetPosInWorld, float minvpX = 0.1f, float minvpY = 0.1f, float maxvpX = 0.9f, float maxvpY = 0.9f)
    {
        LimitTargetInViewPortRegion(targetPosInWorld, new Vector2(minvpX, minvpY), new Vector2(maxvpX, maxvpY));
    }

    public void LimitTargetInViewPortRegion(Vector3 targetPosInWorld, Vector2 screenMinViewPort, Vector2 screenMaxViewPort)
    {
        Vector3 oPos = GetComponent<Camera>().transform.position;
        GetComponent<Camera>().transform.position = mDestPosition;

        float hitDis;
        // The target is projected from the destination onto the ground along the camera-to-target
        // ray and then clamped into the viewport rectangle. If it was outside, the destination
        // moves so the target lands on the rectangle's edge, e.g. x 0.95 with max 0.9 ends at 0.9.
        Ray ray = new Ray(GetComponent<Camera>().transform.position, (targetPosInWorld - GetComponent<Camera>().transform.position).normalized);
        mGroundPlane.Raycast(ray, out hitDis);
        targetPosInWorld = ray.GetPoint(hitDis);

        Vector2 viewPort = GetComponent<Camera>().WorldToViewportPoint(targetPosInWorld);
        Vector2 fixedViewPort = new Vector2(Mathf.Clamp(viewPort.x, screenMinViewPort.x, screenMaxViewPort.x), Mathf.Clamp(viewPort.y, screenMinViewPort.y, screenMaxViewPort.y));
        
        if (viewPort != fixedViewPort)
        {
            Vector3 hoverGroundTargetPos;
            CalcHitGroundPointByViewPoint(fixedViewPort, out hoverGroundTargetPos);
            mDestPosition += targetPosInWorld - hoverGroundTargetPos;
        }
        GetComponent<Camera>().transform.position = oPos;
        LimitMoving();
    }

    //把目标区域移动到屏幕中心
    public void MoveToTarget(Vector3 targetPosInWorld)
    {
        MoveToTarget(targetPosInWorld, new Vector2(0.5f, 0.5f));
    }
    // 把目标区域先移动到视口指定位置
    public void MoveToTarget(Vector3 targetPosInWorld, Vector2 ancInViewPort)
    {
        Vector3 oPos = GetComponent<Camera>().transform.position;
        GetComponent<Camera>().transform.position = mDestPosition;

        Vector3 hoverGroundTargetPos;
        CalcHitGroundPointByViewPoint(ancInViewPort, out hoverGroundTargetPos);
        // Moves the ground point under the anchor onto the target; any height of the target above
        // GroundHeight is carried into the destination as well.
        mDestPosition += targetPosInWorld - hoverGroundTargetPos;

        GetComponent<Camera>().transform.position = oPos;
        LimitMoving();
    }

    //设置相机与地面的距离
    public void SetCameraDisToGround(float d)
    {
        Ray ray = new Ray(transform.position, transform.forward);
        float inDis;
        mGroundPlane.Raycast(ray, out inDis);
        d = Mathf.Clamp(d, MinCameraDis, MaxCameraDis);
        // The ground point is taken along forward from the current position, not the destination;
        // d is clamped, e.g. 80 with MaxCameraDis 50 gives 50.
        mDestPosition = ray.GetPoint(inDis) - transform.forward * d;
    }
    #endregion
}
