// Stand-in for Unity's physics components (Rigidbody, colliders, Collision, RaycastHit): they hold
// their values and box colliders raycast with real math; nothing is simulated (player/ reports collisions with `hit`).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public bool freezeRotation { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>No simulation: a force only changes the velocity it would give in one physics step.</summary>
        public void AddForce(Vector3 force)
        {
            if (isKinematic) return;
            velocity += force * Time.fixedDeltaTime;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        /// <summary>No simulation: nothing turns.</summary>
        public void AddTorque(Vector3 torque) { }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void WakeUp() { }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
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
            if (!Cast(ray, out float dist) || dist > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(dist) };
            return true;
        }
        /// <summary>The shape's test: distance along the ray (unit direction). Rays are cast at boxes only.</summary>
        protected virtual bool Cast(Ray ray, out float dist) { dist = 0; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>Ray against the box in this transform's local space (scale included): slab test.</summary>
        protected override bool Cast(Ray ray, out float dist)
        {
            dist = 0;
            Matrix4x4 inv = transform.worldToLocalMatrix;
            Vector3 o = inv.MultiplyPoint3x4(ray.origin), d = inv.MultiplyVector(ray.direction);
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - Math.Abs(size[i]) * 0.5f, hi = center[i] + Math.Abs(size[i]) * 0.5f;
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo || o[i] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                if (t1 > tNear) tNear = t1;
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar || tFar < 0) return false;
            }
            if (tNear < 0) return false;
            dist = tNear;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }

    public class MeshCollider : Collider { }
}
