/*
 * Tests the inverse-kinematics processors (the CCD solver, the blended animated variant and the
 * look-at) on bone transforms built in code. Chain makes a straight chain of bones, and Processor
 * puts an IKProcessor subclass on the root, aimed at a fixed world position with ten iterations.
 * Each test then lets the engine host run frames or time before it checks where the tail or head
 * ended up. RestPose resets every local rotation each Update, so what the tests read is the IK
 * result laid over a freshly reset pose.
 */
using TALVAREN;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IKTests : EngineTest
    {
        /// <summary>Plays the animation's part: puts every bone below it back to its rest pose each Update.</summary>
        class RestPose : MonoBehaviour
        {
            void Update()
            {
                // GetComponentsInChildren includes the object's own transform, so the root or head
                // is reset along with every bone below it.
                foreach (var t in GetComponentsInChildren<Transform>()) t.localRotation = Quaternion.identity;
            }
        }

        /// <summary>A chain of bones one unit apart along +y, from the root at the origin.</summary>
        static Bone[] Chain(GameObject root, int count)
        {
            var bones = new Bone[count];
            var parent = root.transform;
            for (int i = 0; i < count; i++)
            {
                // Bone 0 reuses the root's own transform, so the chain starts at the origin. With
                // count 3 the tail rests at (0, 2, 0), which is the rest point the blend test
                // uses.
                var t = i == 0 ? parent : new GameObject("bone" + i).transform;
                // Passing false to SetParent keeps local values, so each bone lands exactly one
                // unit above its parent whatever the parent's world pose.
                if (i > 0) { t.SetParent(parent, false); t.localPosition = Vector3.up; }
                bones[i] = new Bone { Trans = t };
                parent = t;
            }
            return bones;
        }

        static T Processor<T>(GameObject root, Bone[] bones, Vector3 target) where T : IKProcessor
        {
            var ik = root.AddComponent<T>();
            ik.Bones = bones;
            ik.TargetType = IKProcessor.IKTailType.Position;
            ik.IKTailPos = target;
            ik.IterationNum = 10;
            return ik;
        }

        [Fact]
        public void CcdBringsTheTailToAReachableTarget()
        {
            var root = new GameObject("root");
            var bones = Chain(root, 3);
            // The target's distance from the root is sqrt(1 + 1 + 0.25) = 1.5, which is inside the
            // two-unit reach of three bones, so the solver can put the tail on it.
            var target = new Vector3(1f, 1f, 0.5f);
            Processor<IKCCD>(root, bones, target).Play();

            EngineHost.Frame();

            Assert.True(Vector3.Distance(bones[2].Trans.position, target) < 0.01f, bones[2].Trans.position.ToString("F3"));
        }

        [Fact]
        public void AnimBlendsInOnPlayAndBackToTheAnimationOnStop()
        {
            var root = new GameObject("root");
            root.AddComponent<RestPose>();
            var bones = Chain(root, 3);
            var target = new Vector3(1f, 1f, 0f);
            var rest = new Vector3(0f, 2f, 0f);
            var ik = Processor<IKAnim>(root, bones, target);

            // After a one-second step the tail must sit on the target.
            ik.Play(0.2f, 0f);
            EngineHost.Step(1f);
            Assert.True(Vector3.Distance(bones[2].Trans.position, target) < 0.01f);

            ik.Stop(0.2f);
            // The check comes halfway through a 0.2 stop. The tail must lie away from both the
            // target and the rest point, which are sqrt(2) ≈ 1.41 apart.
            EngineHost.Step(0.1f);
            Assert.True(Vector3.Distance(bones[2].Trans.position, target) > 0.1f);
            Assert.True(Vector3.Distance(bones[2].Trans.position, rest) > 0.1f);
            // This brings the total to 0.6 s after Stop, by which time the tail must be back on
            // the animation's rest point.
            EngineHost.Step(0.5f);
            Assert.True(Vector3.Distance(bones[2].Trans.position, rest) < 0.001f);
        }

        [Theory]
        [InlineData(30f, 30f)]
        [InlineData(90f, 45f)]
        public void LookAtTurnsTheHeadUpToItsLimit(float targetAngle, float expectedTurn)
        {
            var head = new GameObject("head");
            head.AddComponent<RestPose>();
            var eye = new GameObject("lookat").transform;
            eye.SetParent(head.transform, false);
            eye.localPosition = Vector3.forward;
            // The target lies in the horizontal plane, five units out, turned targetAngle degrees
            // about y from forward.
            var target = Quaternion.Euler(0f, targetAngle, 0f) * Vector3.forward * 5f;
            var ik = Processor<IKLookAt>(head, new[] { new Bone { Trans = head.transform }, new Bone { Trans = eye } }, target);

            ik.Play();
            EngineHost.Step(2f);

            // With 30° the head turns fully and no angle is left. With 90° it stops at 45°, and
            // the remaining 45° stays between the head's forward and the target. The precision of
            // 0 compares rounded whole degrees.
            Assert.Equal(expectedTurn, Vector3.Angle(Vector3.forward, head.transform.forward), 0);
            Assert.Equal(targetAngle - expectedTurn, Vector3.Angle(target, head.transform.forward), 0);
        }
    }
}
