/*
 * Tests for three physics scripts running on the test engine host: dragging a rigidbody through
 * press and drag messages, a fluid mesh that ripples where it is pressed, and a tool that cuts a
 * mesh body in two. Each test builds its scene from new game objects and then advances the host by
 * single frames, frame counts or timed steps. It then asserts on rigidbody velocity, mass or
 * position, or on mesh vertices and normals. Most tests also check that the host logged no errors.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PhysicsScriptTests : EngineTest
    {
        /// <summary>
        /// Tags the object "MainCamera" so that Camera.main, used by the fluid tests for screen
        /// conversions, finds this camera.
        /// </summary>
        static Camera MainCamera(Vector3 position, Quaternion rotation)
        {
            var go = new GameObject("Camera") { tag = "MainCamera" };
            go.transform.SetPositionAndRotation(position, rotation);
            return go.AddComponent<Camera>();
        }

        /// <summary>
        /// Runs once with mouse input and once with touch input; the flag is passed through to
        /// Point.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DragPullsTheBodyTowardsTheDraggedPoint(bool mouse)
        {
            // The camera sits 10 units behind the origin and looks along +z, so the body at the
            // origin is in view.
            var camera = MainCamera(new Vector3(0f, 0f, -10f), Quaternion.identity);
            var body = new GameObject("Body");
            body.AddComponent<BoxCollider>();
            body.AddComponent<LBDragRigidBody>();
            // Lets the added components initialise before any press reaches them.
            EngineHost.Frame();

            Point(mouse, new Vector2(960f, 540f), TouchPhase.Began);
            body.SendMessage("OnPress", true);
            Point(mouse, new Vector2(1160f, 540f), TouchPhase.Moved);
            // The press and the drag go to the body as messages after Point sets the input
            // position, so the script can read both.
            body.SendMessage("OnDrag", new Vector2(200f, 0f));
            // The grab point is pulled ApproachDistance (5) towards the camera, and follows the finger at that depth.
            var dragged = camera.ScreenToWorldPoint(new Vector3(1160f, 540f, 5f));
            EngineHost.Frame();

            var rb = body.GetComponent<Rigidbody>();
            // The body starts at the origin, so its velocity must point at the dragged point to
            // within 1 degree; the failure message prints the velocity.
            Assert.True(Vector3.Angle(rb.velocity, dragged - Vector3.zero) < 1f, rb.velocity.ToString("F3"));
            EngineHost.Frames(30);
            // After 30 more frames the body must have covered more than half of the way from the
            // origin to the dragged point.
            Assert.True((dragged - body.transform.position).magnitude < dragged.magnitude * 0.5f);
            body.SendMessage("OnPress", false);
            // Releasing the press must leave the rigidbody's drag at 0.
            Assert.Equal(0f, rb.drag);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void PressOnFluidRaisesARippleFallingWithTimeAndDistance()
        {
            // The camera is 20 units up and pitched 90 degrees, so it looks straight down at the
            // surface.
            MainCamera(new Vector3(0f, 20f, 0f), Quaternion.Euler(90f, 0f, 0f));
            var wall = new GameObject("Wall").AddComponent<BoxCollider>();
            wall.transform.position = new Vector3(3f, 1f, 0f);
            // The wall's face towards the origin is at x 3 - 0.1 = 2.9, which is where the outer
            // ring must stop towards +x.
            wall.size = new Vector3(0.2f, 4f, 20f);
            var fluid = new GameObject("Fluid").AddComponent<LBFluidWave>();
            EngineHost.Frame();

            // Ring r, direction j (12 directions from +x) is vertex 1 + 12 r + j; the outer ring is 14.
            var mesh = fluid.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(2.9f, mesh.vertices[1 + 12 * 14].x, 3);
            // Direction 3 of 12 is 90 degrees from +x, so this vertex lies on +z, where no wall
            // clips the ring and it reaches 10.
            Assert.Equal(10f, mesh.vertices[1 + 12 * 14 + 3].z, 2);

            Input.SetTouch(0, Camera.main.WorldToScreenPoint(new Vector3(1f, 1f, 0f)), TouchPhase.Began);
            fluid.SendMessage("OnPress", true);
            // Runs the given number of frames and returns the largest height change of one vertex
            // from BaseHeight seen in them.
            float Peak(int vertex, int frames)
            {
                float peak = 0f;
                for (int i = 0; i < frames; i++)
                {
                    EngineHost.Frame();
                    peak = Mathf.Max(peak, Mathf.Abs(mesh.vertices[vertex].y - fluid.BaseHeight));
                }
                return peak;
            }
            // Near: ring 4 towards +x (x 0.97). Far: ring 5 towards -x (x -4, 5 from the press).
            float near = Peak(1 + 12 * 4, 60);
            float far = Peak(1 + 12 * 5 + 6, 60);
            // These are the 60 frames after the first peak, which shows how much the ripple has
            // decayed with time.
            float nearLate = Peak(1 + 12 * 4, 60);
            Assert.True(near > 0.9f, "near " + near);
            // The far vertex must move, but by less than 70 % of the near one, so the ripple falls
            // off with distance.
            Assert.True(far > 0.2f && far < near * 0.7f, "far " + far);
            Assert.True(nearLate < near * 0.5f, "late " + nearLate);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void MousePressAtTheCentreRaisesARoundRipple()
        {
            MainCamera(new Vector3(0f, 20f, 0f), Quaternion.Euler(90f, 0f, 0f));
            var fluid = new GameObject("Fluid").AddComponent<LBFluidWave>();
            // A small surface: its normals are the sums of short cross products.
            fluid.MaxRadius = 1f;
            EngineHost.Frame();

            // The press comes from the mouse this time, at the world centre (0, 1, 0).
            Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(0f, 1f, 0f)));
            fluid.SendMessage("OnPress", true);
            EngineHost.Frames(10);

            // Ring 4 towards +x (direction 0) and towards +z (direction 3) rise and tilt alike.
            var mesh = fluid.GetComponent<MeshFilter>().sharedMesh;
            Assert.True(Mathf.Abs(mesh.vertices[1 + 12 * 4].y - fluid.BaseHeight) > 0.1f);
            // A round ripple gives matching normal y components on the +x and +z sides, to 3
            // decimals.
            Assert.Equal(mesh.normals[1 + 12 * 4].y, mesh.normals[1 + 12 * 4 + 3].y, 3);
            Assert.Empty(EngineHost.Errors);
        }

        /// <summary>
        /// Builds a 10-mass cube with mesh, mesh collider and rigidbody. Gravity is off, so any
        /// velocity afterwards comes from the cut alone. One frame lets the cutting tool
        /// initialise.
        /// </summary>
        static LBCuttingTool NewCube(Vector3 position)
        {
            var go = new GameObject("Cube");
            go.transform.position = position;
            var mesh = MeshCutTests.Cube();
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshCollider>().sharedMesh = mesh;
            var rb = go.AddComponent<Rigidbody>();
            rb.mass = 10f;
            rb.useGravity = false;
            var tool = go.AddComponent<LBCuttingTool>();
            EngineHost.Frame();
            return tool;
        }

        [Fact]
        public void CutSplitsTheMassByBoundsAndPushesThePiecesApart()
        {
            var tool = NewCube(new Vector3(5f, 0f, 0f));

            // With the cube at x 5, cutting at 5.3 leaves a 0.2-wide front piece, as checked
            // below. The mass then splits by bounds width, 10 × 0.8 = 8 behind and 10 × 0.2 = 2 in
            // front.
            tool.Cut(new Plane(Vector3.right, new Vector3(5.3f, 0f, 0f)), out GameObject behind, out GameObject front);
            EngineHost.Frame();

            Assert.Equal(8f, behind.GetComponent<Rigidbody>().mass, 3);
            Assert.Equal(2f, front.GetComponent<Rigidbody>().mass, 3);
            // The pieces move apart along the plane normal: behind towards -x, front towards +x.
            Assert.True(behind.GetComponent<Rigidbody>().velocity.x < 0f && front.GetComponent<Rigidbody>().velocity.x > 0f);
            Assert.Equal(0.2f, front.GetComponent<MeshCollider>().sharedMesh.bounds.size.x, 3);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void CutThrowsAwayAndDiscardsThePieceBelowTheMinimumMass()
        {
            var tool = NewCube(new Vector3(5f, 0f, 0f));
            // The front piece's mass of 2 is below 2.5, so it is the piece discarded; the 8-mass
            // piece behind stays.
            tool.DiscardMinMass = 2.5f;

            tool.Cut(new Plane(Vector3.right, new Vector3(5.3f, 0f, 0f)), out GameObject behind, out GameObject front);
            EngineHost.Frame();

            // Thrown along its push direction (+x, in world space) plus DiscardForceDir (1, 1, 1).
            var v = front.GetComponent<Rigidbody>().velocity;
            Assert.True(Vector3.Angle(v, new Vector3(2f, 1f, 1f)) < 0.5f, v.ToString("F3"));
            // The discarded piece's collider is made a trigger.
            Assert.True(front.GetComponent<Collider>().isTrigger);
            EngineHost.Step(tool.DiscardDelay + 0.1f);
            // Unity's overloaded == reports a destroyed object as null, so this checks the piece
            // was destroyed after DiscardDelay.
            Assert.True(front == null);
            Assert.True(behind != null);
        }
    }
}
