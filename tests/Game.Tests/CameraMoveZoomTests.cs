/*
 * Drives an LBCameraMoveZoom with simulated touches, one engine frame per touch step, and checks
 * where the camera lands. A one-finger drag pans it by the ground distance under the finger. A
 * pinch moves it along its view, keeps the ground point under the pinch fixed, and stops at
 * MinCameraDis and MaxCameraDis. A move target outside GroundRegionPolys is pulled back to the
 * region's edge.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraMoveZoomTests : EngineTest
    {
        /// <summary>A camera 20 above the ground looking straight down.</summary>
        static LBCameraMoveZoom NewCamera()
        {
            var go = new GameObject("Camera") { tag = "MainCamera" };
            go.transform.position = new Vector3(0f, 20f, 0f);
            go.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
            var zoom = go.AddComponent<LBCameraMoveZoom>();
            EngineHost.Frame();
            return zoom;
        }

        static Vector3 GroundUnder(Camera camera, Vector2 screen)
        {
            var ray = camera.ScreenPointToRay(screen);
            new Plane(Vector3.up, Vector3.zero).Raycast(ray, out float d);
            return ray.GetPoint(d);
        }

        static void Touches(TouchPhase phase, params float[] xs)
        {
            // Every finger gets the same phase and the row y = 540, with finger i at xs[i]; the
            // frame after that lets the component read them.
            for (int i = 0; i < xs.Length; i++) Input.SetTouch(i, new Vector2(xs[i], 540f), phase);
            EngineHost.Frame();
        }

        [Fact]
        public void OneFingerDragPansByTheGroundDelta()
        {
            var zoom = NewCamera();

            Touches(TouchPhase.Began, 960f);
            Touches(TouchPhase.Moved, 1060f);
            zoom.FixPositionToDest();

            // At height 20 the view spans 20·tan 30° ≈ 11.55 units from the screen centre to its
            // edge, which is 540 px, so a 100 px drag covers 100/540·11.55 ≈ 2.14 units and the
            // camera moves the opposite way.
            float groundDelta = 100f / 540f * 20f * Mathf.Tan(30f * Mathf.Deg2Rad);
            Assert.Equal(-groundDelta, zoom.transform.position.x, 3);
            Assert.Equal(20f, zoom.transform.position.y, 3);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void PinchMovesAlongForwardKeepingThePinchPointAndStopsAtTheLimits()
        {
            var zoom = NewCamera();
            zoom.ZoomInRatio = 60f;
            var camera = zoom.GetComponent<Camera>();
            var focus = GroundUnder(camera, new Vector2(1160f, 540f));

            Touches(TouchPhase.Began, 1060f, 1260f);
            Touches(TouchPhase.Moved, 960f, 1360f);
            zoom.FixPositionToDest();
            // The finger gap grows from 200 to 400 px, so the camera closes in by 200/1920 of the
            // screen width times ZoomInRatio: 6.25, which leaves 13.75.
            Assert.Equal(20f - 200f / 1920f * 60f, zoom.CalcDistanceOfPointToGround(zoom.transform.position), 3);
            Assert.True((GroundUnder(camera, new Vector2(1160f, 540f)) - focus).magnitude < 1e-3f);

            // A 1920 px gap asks for far more zoom than the limit allows, so the height is
            // clamped.
            Touches(TouchPhase.Moved, 0f, 1920f);
            zoom.FixPositionToDest();
            Assert.Equal(zoom.MinCameraDis, zoom.CalcDistanceOfPointToGround(zoom.transform.position), 3);

            Touches(TouchPhase.Moved, 1060f, 1260f);
            zoom.FixPositionToDest();
            Assert.Equal(zoom.MaxCameraDis, zoom.CalcDistanceOfPointToGround(zoom.transform.position), 3);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void TargetOutsideTheGroundRegionIsPulledBackToItsEdge()
        {
            var zoom = NewCamera();
            // A 20 by 20 square around the origin, so the target's x = 30 lies outside it and z =
            // 5 lies inside.
            zoom.GroundRegionPolys = new[] { new Vector2(-10f, -10f), new Vector2(10f, -10f), new Vector2(10f, 10f), new Vector2(-10f, 10f) };

            zoom.MoveToTarget(new Vector3(30f, 0f, 5f));
            zoom.FixPositionToDest();

            var centre = GroundUnder(zoom.GetComponent<Camera>(), new Vector2(960f, 540f));
            Assert.Equal(10f, centre.x, 3);
            Assert.Equal(5f, centre.z, 3);
        }
    }
}
