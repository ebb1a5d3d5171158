// Stand-in for the Unity engine (Unity is the host of src/ and is not here): plain physics. Colliders
// are axis-aligned boxes around their object's position, the ground is the plane y = 0, rigidbodies
// and navigation agents move straight by their velocity or toward their destination.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

        // Half the box along each axis.
        internal virtual Vector3 extents { get { return Vector3.zero; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 extents
        {
            get { Vector3 s = transform.localScale; return new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2; }
        }
    }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded { get; private set; }

        internal override Vector3 extents { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }

        // Moves until a solid collider is in the way, never below the ground.
        public void Move(Vector3 motion)
        {
            float length = motion.magnitude;
            Collider blocker = null;
            Vector3 direction = length > 0 ? motion / length : Vector3.zero;
            foreach (Collider c in Physics.Colliders())
                if (c != this && !c.isTrigger && Physics.Enters(transform.position, direction, length, c.transform.position, c.extents + extents, out float distance, out Vector3 normal))
                {
                    blocker = c;
                    // Motion ends just short of the nearest blocker and the rest of it is dropped,
                    // where Unity's CharacterController slides along what it hits.
                    length = Math.Max(distance - 0.001f, 0);
                }
            Vector3 p = transform.position + direction * length;
            p.y = Math.Max(p.y, extents.y);
            transform.position = p;
            // Only y = 0 counts as ground, so standing on top of a box leaves isGrounded false,
            // unlike Unity, where any collider touched below during Move sets it.
            isGrounded = p.y <= extents.y + 0.001f;
            if (blocker) gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = blocker, moveDirection = direction });
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Force goes straight into velocity, with no mass or time in it, and nothing adds gravity;
        /// Unity's default ForceMode.Force scales the force by time over mass.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
        public Rigidbody rigidbody;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out RaycastHit hit, maxDistance); }

        // The nearest solid collider the ray enters within its range; one holding the ray's start is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            if (direction.magnitude == 0) return false;
            direction = direction / direction.magnitude;
            foreach (Collider c in Colliders())
                if (!c.isTrigger && Enters(origin, direction, maxDistance, c.transform.position, c.extents, out float distance, out Vector3 normal))
                {
                    hit = true;
                    maxDistance = distance;
                    hitInfo = new RaycastHit { point = origin + direction * distance, normal = normal, transform = c.transform, rigidbody = c.attachedRigidbody };
                }
            return hit;
        }

        internal static List<Collider> Colliders()
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        // Whether a ray from outside the box (center ± half) enters it within range: how far, and the face's normal.
        internal static bool Enters(Vector3 from, Vector3 direction, float range, Vector3 center, Vector3 half, out float distance, out Vector3 normal)
        {
            float[] o = { from.x - center.x, from.y - center.y, from.z - center.z }, d = { direction.x, direction.y, direction.z }, h = { half.x, half.y, half.z }, n = new float[3];
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int face = 0;
            for (int i = 0; i < 3; i++)
                if (d[i] == 0) { if (Math.Abs(o[i]) >= h[i]) far = -1; }
                else
                {
                    float a = (-h[i] - o[i]) / d[i], b = (h[i] - o[i]) / d[i];
                    if (Math.Min(a, b) > near) { near = Math.Min(a, b); face = i; }
                    far = Math.Min(far, Math.Max(a, b));
                }
            n[face] = -Math.Sign(d[face]);
            normal = new Vector3(n[0], n[1], n[2]);
            distance = near;
            return near >= 0 && near <= far && near <= range;
        }

        // Between FixedUpdate and Update: bodies and agents move, and new overlaps with triggers are told.
        internal static void Step()
        {
            foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy).ToList())
            {
                foreach (Rigidbody body in o.components.OfType<Rigidbody>())
                    if (!body.isKinematic) body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                foreach (NavMeshAgent agent in o.components.OfType<NavMeshAgent>())
                    if (agent.enabled) agent.Walk();
            }
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Vector3 gap = a.transform.position - b.transform.position, reach = a.extents + b.extents;
                    // Pairs fire even when neither side has a Rigidbody or controller, which Unity
                    // requires, and no OnTriggerExit or OnTriggerStay is ever sent.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                        && Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z)
                    {
                        now.Add((a, b));
                        if (touching.Contains((a, b))) continue;
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            touching = now;
        }
    }
}

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public NavMeshPathStatus pathStatus;
        Vector3? destination;

        public float remainingDistance { get { return destination.HasValue ? Vector3.Distance(transform.position, destination.Value) : 0; } }

        public void SetDestination(Vector3 target) { destination = target; }

        // Each frame: straight toward the destination at its speed, stopping exactly on it.
        internal void Walk()
        {
            if (!destination.HasValue) return;
            float left = remainingDistance, step = speed * Time.deltaTime;
            Vector3 p = transform.position;
            transform.position = left <= step ? destination.Value : p + (destination.Value - p) / left * step;
        }
    }
}
