// Stand-in for Unity's physics components (Rigidbody, colliders, Collision, RaycastHit): they hold
// their values and raycast with real math; nothing is simulated (player/ reports collisions with `hit`).
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        bool sleeping;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
            set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
        }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>No simulation: a force only changes the velocity it would give in one physics step.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            velocity += Change(force, mode);
            sleeping = false;
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            angularVelocity += Change(torque, mode);
            sleeping = false;
        }
        Vector3 Change(Vector3 f, ForceMode mode)
        {
            float m = mass > 0 ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Impulse: return f / m;
                case ForceMode.VelocityChange: return f;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                default: return f * (Time.fixedDeltaTime / m);
            }
        }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void WakeUp() { sleeping = false; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
    }

    public class Collision
    {
        public Collision(Collider other, Vector3 relativeVelocity = default(Vector3)) { collider = other; this.relativeVelocity = relativeVelocity; }
        public Collider collider { get; private set; }
        public Vector3 relativeVelocity { get; private set; }
    }

    public class Collider : Component
    {
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public bool isTrigger { get; set; }

        /// <summary>The ray's first hit on this collider within maxDistance; a ray starting inside misses, as in Unity.</summary>
        public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            if (!_enabled || destroyed || !gameObject.activeInHierarchy) return false;
            if (!Cast(ray, out float dist, out Vector3 normal) || dist < 0 || dist > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(dist), normal = normal, distance = dist, collider = this };
            return true;
        }
        /// <summary>The shape's test: distance along the ray (unit direction) and world normal.</summary>
        protected virtual bool Cast(Ray ray, out float dist, out Vector3 normal) { dist = 0; normal = Vector3.zero; return false; }

        /// <summary>Ray against a box in this transform's local space (scale included): slab test.</summary>
        protected bool CastLocalBox(Ray ray, Vector3 center, Vector3 size, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            Matrix4x4 inv = transform.worldToLocalMatrix;
            Vector3 o = inv.MultiplyPoint3x4(ray.origin), d = inv.MultiplyVector(ray.direction);
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - Math.Abs(size[i]) * 0.5f, hi = center[i] + Math.Abs(size[i]) * 0.5f;
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo || o[i] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                float s = -1f;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; s = 1f; }
                if (t1 > tNear) { tNear = t1; axis = i; sign = s; }
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar || tFar < 0) return false;
            }
            if (axis < 0 || tNear < 0) return false;
            // the local face normal goes to world through the inverse transpose
            Vector3 n = Vector3.zero; n[axis] = sign;
            normal = new Vector3(inv[0, 0] * n.x + inv[1, 0] * n.y + inv[2, 0] * n.z,
                                 inv[0, 1] * n.x + inv[1, 1] * n.y + inv[2, 1] * n.z,
                                 inv[0, 2] * n.x + inv[1, 2] * n.y + inv[2, 2] * n.z).normalized;
            dist = tNear;
            return true;
        }
        /// <summary>Ray (unit direction) against a world sphere: the entry distance, if in front.</summary>
        internal static bool CastSphere(Ray ray, Vector3 c, float r, out float dist)
        {
            dist = 0;
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), k = Vector3.Dot(oc, oc) - r * r;
            float disc = b * b - k;
            if (disc < 0 || k < 0) return false;
            dist = -b - (float)Math.Sqrt(disc);
            return dist >= 0;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        protected override bool Cast(Ray ray, out float dist, out Vector3 normal) { return CastLocalBox(ray, center, size, out dist, out normal); }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        protected override bool Cast(Ray ray, out float dist, out Vector3 normal)
        {
            normal = Vector3.zero;
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            if (!CastSphere(ray, c, r, out dist)) return false;
            normal = (ray.GetPoint(dist) - c).normalized;
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>The axis of the height: 0 X, 1 Y, 2 Z.</summary>
        public int direction { get; set; } = 1;
        /// <summary>Ray against the sphere-swept segment: the finite cylinder of the body and the two end spheres.</summary>
        protected override bool Cast(Ray ray, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.zero;
            Vector3 s = transform.lossyScale;
            int a1 = (direction + 1) % 3, a2 = (direction + 2) % 3;
            float r = Math.Abs(radius) * Math.Max(Math.Abs(s[a1]), Math.Abs(s[a2]));
            float half = Math.Max(Math.Abs(height * s[direction]) * 0.5f - r, 0f);
            Vector3 axis = Vector3.zero; axis[direction] = 1f;
            Vector3 c = transform.TransformPoint(center), u = (transform.rotation * axis).normalized;
            Vector3 A = c - u * half, B = c + u * half, d = ray.direction, o = ray.origin;
            float best = float.PositiveInfinity;
            if (half > 0)
            {
                Vector3 ba = B - A, oa = o - A;
                float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, d), baoa = Vector3.Dot(ba, oa);
                float qa = baba - bard * bard, qb = baba * Vector3.Dot(oa, d) - baoa * bard;
                float qc = baba * Vector3.Dot(oa, oa) - baoa * baoa - r * r * baba, h = qb * qb - qa * qc;
                if (qa > 1e-9f && h >= 0)
                {
                    float t = (-qb - (float)Math.Sqrt(h)) / qa, y = baoa + t * bard;
                    if (t >= 0 && y > 0 && y < baba) best = t;
                }
            }
            if (CastSphere(ray, A, r, out float ta) && ta < best) best = ta;
            if (half > 0 && CastSphere(ray, B, r, out float tb) && tb < best) best = tb;
            if (float.IsInfinity(best)) return false;
            Vector3 p = ray.GetPoint(best);
            float k = Mathf.Clamp(Vector3.Dot(p - A, u), 0f, 2f * half);
            normal = (p - (A + u * k)).normalized;
            dist = best;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        /// <summary>No mesh data here: the ray is tested against the transform's unit box (local bounds -0.5..0.5).</summary>
        protected override bool Cast(Ray ray, out float dist, out Vector3 normal) { return CastLocalBox(ray, Vector3.zero, Vector3.one, out dist, out normal); }
    }
}
