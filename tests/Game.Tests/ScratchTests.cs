/*
 * Checks LBScratch, a component on the main camera that draws tapered strips through GL. The tests
 * read GL.DrawnVertices, which are in viewport coordinates from 0 to 1. Strips come from three
 * sources: a direct AddScratch call, a followed RectTransform, and drag messages sent as the UI
 * drag handler would send them.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ScratchTests : EngineTest
    {
        /// <summary>
        /// The camera is tagged MainCamera so that Camera.main finds it, and one frame lets the
        /// component start.
        /// </summary>
        static LBScratch NewScratch()
        {
            var go = new GameObject("Camera") { tag = "MainCamera" };
            go.AddComponent<Camera>();
            var scratch = go.AddComponent<LBScratch>();
            EngineHost.Frame();
            return scratch;
        }

        [Fact]
        public void AddScratchDrawsATaperedStripAlongTheSegmentThatDiesOut()
        {
            var scratch = NewScratch();

            // A horizontal stroke across the middle of the viewport, from x 0.1 to x 0.9.
            scratch.AddScratch(new Vector2(0.1f, 0.5f), new Vector2(0.9f, 0.5f));
            EngineHost.Frame();

            var drawn = GL.DrawnVertices;
            Assert.NotEmpty(drawn);
            float tail = 0f, head = 0f;
            foreach (var v in drawn)
            {
                // Vertices may reach a little past the end point, up to 0.92, but never behind the
                // start.
                Assert.InRange(v.x, 0.1f - 1e-4f, 0.92f);
                Assert.InRange(v.y, 0.49f, 0.51f);
                // Records the widest half-width near each end: the tail below x 0.3 and the head
                // above x 0.7.
                if (v.x < 0.3f) tail = Mathf.Max(tail, Mathf.Abs(v.y - 0.5f)); else if (v.x > 0.7f) head = Mathf.Max(head, Mathf.Abs(v.y - 0.5f));
            }
            // The strip tapers, so the head must be more than three times as wide as the tail.
            Assert.True(head > 3f * tail, $"head {head} tail {tail}");

            EngineHost.Step(0.5f);
            // Half a second later the stroke has died out and nothing is drawn.
            Assert.Empty(GL.DrawnVertices);
            Assert.Empty(EngineHost.Errors);
        }

        [Fact]
        public void TrailFollowsTheUIObjectItIsGiven()
        {
            var scratch = NewScratch();
            var follower = new GameObject("Star", typeof(RectTransform));
            // At z 10, in front of the camera, so the object projects into the view.
            follower.transform.position = new Vector3(0f, 0f, 10f);
            scratch.Follow2DObject((RectTransform)follower.transform);

            // Six frames of +1 along x leave the object at x 6.
            for (int i = 0; i < 6; i++)
            {
                follower.transform.position += new Vector3(1f, 0f, 0f);
                EngineHost.Frame();
            }

            Assert.Empty(EngineHost.Errors);
            // The tip reaches ForwardLength past the newest point, along the motion (+x).
            var tip = (Vector2)Camera.main.WorldToViewportPoint(follower.transform.position) + new Vector2(scratch.ForwardLength, 0f);
            Assert.Contains(GL.DrawnVertices, v => (new Vector2(v.x, v.y) - tip).magnitude < 1e-3f);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DragAcrossTheHitTargetReportsTheHitAndDrawsTheTrail(bool mouse)
        {
            var scratch = NewScratch();
            var target = new GameObject("Target").AddComponent<BoxCollider>();
            // Puts the target under screen point (800, 540) at depth 10, on the drag's path.
            target.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(800f, 540f, 10f));
            target.size = new Vector3(0.1f, 0.1f, 0.1f);
            scratch.HitTarget = target.gameObject;
            GameObject hit = null;
            scratch.OnTriggerHit += (force, point, go) => hit = go;

            Point(mouse, new Vector2(100f, 540f), TouchPhase.Began);
            // SendMessage calls the drag handlers by name, as UI event code would; Point sets the
            // mouse or touch position first.
            scratch.SendMessage("OnDragStart");
            Point(mouse, new Vector2(900f, 540f), TouchPhase.Moved);
            scratch.SendMessage("OnDrag", new Vector2(800f, 0f));
            // The drag from x 100 to x 900 crosses the target, so OnTriggerHit reports it.
            Assert.Same(target.gameObject, hit);

            // The finger's trail follows it.
            for (float x = 1000f; x <= 1400f; x += 100f)
            {
                Point(mouse, new Vector2(x, 540f), TouchPhase.Moved);
                scratch.SendMessage("OnDrag", new Vector2(100f, 0f));
                EngineHost.Frame();
            }
            // Some vertex lies past screen x 1200 once that is converted to a viewport fraction.
            Assert.Contains(GL.DrawnVertices, v => v.x > 1200f / Screen.width);
            Assert.All(GL.DrawnVertices, v => Assert.InRange(v.y, 0.45f, 0.55f));
            Assert.Empty(EngineHost.Errors);
        }
    }
}
