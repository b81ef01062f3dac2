// Stand-in for the Unity engine's physics, in its plain part: raycasts against box colliders
// (ray/box slab test in the collider's space) and mesh colliders (ray/triangle test, front faces
// only, as Unity's default), with layer masks; a ray that starts inside a box does not hit it.
// Rigidbodies take forces in the four force modes and integrate velocity, drag, gravity and
// constraints on each fixed step; there are no contacts between bodies.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public float distance { get; set; }
        /// <summary>
        /// For a collider on a child of a body, this stub always gives the collider's own
        /// transform, unlike Unity, which gives the transform of the attached Rigidbody when there
        /// is one.
        /// </summary>
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
    }

    public enum PhysicMaterialCombine { Average = 0, Multiply = 1, Minimum = 2, Maximum = 3 }

    public class PhysicMaterial : Object
    {
        public float bounciness { get; set; }
        public float staticFriction { get; set; } = 0.6f;
        public float dynamicFriction { get; set; } = 0.6f;
        public PhysicMaterialCombine frictionCombine { get; set; }
        public PhysicMaterialCombine bounceCombine { get; set; }
    }

    public static class Physics
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        static Physics() { EngineHost.Resetting += () => gravity = new Vector3(0f, -9.81f, 0f); }

        public static bool Raycast(Ray ray) => Raycast(ray, out _, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        /// <summary>The nearest hit within maxDistance on an enabled collider of an active object whose layer is in the mask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.Raycast(ray, out var hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }

    public abstract class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var toLocal = transform.worldToLocalMatrix;
            // The local direction is not normalised, so the local ray parameter is the world distance.
            if (!RaycastLocal(toLocal.MultiplyPoint3x4(ray.origin), toLocal.MultiplyVector(ray.direction), out float t) || t > maxDistance)
                return false;
            hitInfo = new RaycastHit { m_Collider = this, point = ray.GetPoint(t), distance = t };
            return true;
        }

        /// <summary>The first hit at o + t d (t >= 0) in the collider's own space.</summary>
        internal abstract bool RaycastLocal(Vector3 o, Vector3 d, out float t);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override bool RaycastLocal(Vector3 o, Vector3 d, out float t)
        {
            const float eps = 1e-5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            t = 0f;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - Mathf.Abs(size[i]) * 0.5f, hi = center[i] + Mathf.Abs(size[i]) * 0.5f;
                if (Mathf.Abs(d[i]) < 1e-6f)
                {
                    if (o[i] < lo - eps || o[i] > hi + eps) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Mathf.Min(tmax, t2);
            }
            if (axis < 0 || tmin > tmax || tmin < 0f) return false;
            t = tmin;
            return true;
        }
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        internal override bool RaycastLocal(Vector3 o, Vector3 d, out float t)
        {
            t = float.PositiveInfinity;
            if (sharedMesh == null) return false;
            var v = sharedMesh.vertices;
            var tris = sharedMesh.triangles;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = v[tris[i]], e1 = v[tris[i + 1]] - a, e2 = v[tris[i + 2]] - a;
                var n = Vector3.Cross(e1, e2);
                if (Vector3.Dot(n, d) >= 0f) continue;
                // Moller-Trumbore.
                var p = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, p);
                if (Mathf.Abs(det) < 1e-12f) continue;
                var s = o - a;
                float u = Vector3.Dot(s, p) / det;
                if (u < 0f || u > 1f) continue;
                var q = Vector3.Cross(s, e1);
                float w = Vector3.Dot(d, q) / det, tt = Vector3.Dot(e2, q) / det;
                if (w < 0f || u + w > 1f || tt < 0f || tt >= t) continue;
                t = tt;
            }
            return !float.IsPositiveInfinity(t);
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    /// <summary>A body with a unit moment of inertia per unit of mass; its centre of mass is its local origin.</summary>
    public sealed class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 worldCenterOfMass => transform.position;

        static Rigidbody() { EngineHost.FixedStepping += StepAll; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Every mode changes the velocity at once in this stub, so the new velocity reads back
        /// straight after the call, unlike Unity, which gathers forces and applies them in the next
        /// physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += Change(force, mode);
        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force), ForceMode.Force);
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            angularVelocity += Change(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        /// <summary>The velocity change a force gives over one fixed step in the given mode.</summary>
        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f / mass * Time.fixedDeltaTime;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }

        /// <summary>
        /// Each body steps with no contacts, sleeping or kinematic state in this stub, unlike
        /// Unity, where bodies collide with colliders and resting bodies sleep.
        /// </summary>
        static void StepAll()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
            {
                var c = rb.constraints;
                var v = rb.velocity + (rb.useGravity ? Physics.gravity * dt : Vector3.zero);
                v = Freeze(v * Mathf.Clamp01(1f - rb.drag * dt), c, RigidbodyConstraints.FreezePositionX);
                var w = Freeze(rb.angularVelocity * Mathf.Clamp01(1f - rb.angularDrag * dt), c, RigidbodyConstraints.FreezeRotationX);
                rb.velocity = v;
                rb.angularVelocity = w;
                var t = rb.transform;
                t.position += v * dt;
                if (w.sqrMagnitude > 0f) t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * t.rotation;
            }
        }

        /// <summary>Zeroes the components whose freeze flags (x, y, z from the first flag on) are set.</summary>
        static Vector3 Freeze(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints first)
        {
            for (int i = 0; i < 3; i++)
                if ((c & (RigidbodyConstraints)((int)first << i)) != 0) v[i] = 0f;
            return v;
        }
    }
}
