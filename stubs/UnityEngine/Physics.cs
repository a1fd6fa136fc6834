// Stands in for Unity's physics: rigid bodies with gravity and drag, box colliders that move with
// their objects, resting on the top of solid boxes, trigger and collision messages, and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse, VelocityChange, Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;

        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
    }

    // A box, centred on its object.
    public class Collider : Component
    {
        /// <summary>
        /// Always an axis-aligned box of this size that ignores the object's rotation and scale,
        /// unlike Unity's BoxCollider, which turns and scales with its transform.
        /// </summary>
        public Vector3 size = Vector3.one;
        public bool isTrigger;
        internal Vector3 min => transform.position - size / 2;
        internal Vector3 max => transform.position + size / 2;
        internal bool Holds(Vector3 p) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        internal bool Overlaps(Collider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        // Below this speed a body resting on a solid box stops.
        const float sleepSpeed = 0.2f;
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static IEnumerable<T> All<T>(List<GameObject> objects) => objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

        internal static void Step(List<GameObject> objects)
        {
            float dt = Time.deltaTime;
            var colliders = All<Collider>(objects);
            foreach (var body in All<Rigidbody>(objects))
            {
                var box = body.GetComponent<Collider>();
                var place = body.transform;
                body.velocity = (body.velocity + gravity * dt) * Math.Clamp(1 - body.drag * dt, 0, 1);
                place.position += body.velocity * dt;
                bool resting = false;
                var touching = colliders.Where(c => c != box && box.Overlaps(c)).ToList();
                // Pairs that stop touching are forgotten without a message: no OnTriggerExit or
                // OnCollisionExit is sent, unlike Unity.
                contacts.RemoveWhere(pair => pair.Item1 == box && !touching.Contains(pair.Item2));
                foreach (var other in touching)
                {
                    bool first = contacts.Add((box, other));
                    if (other.isTrigger)
                    {
                        string message = first ? "OnTriggerEnter" : "OnTriggerStay";
                        other.SendMessage(message, box, SendMessageOptions.DontRequireReceiver);
                        body.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
                        continue;
                    }
                    // A solid box always lifts the body onto its top, whichever side it entered
                    // from, where Unity would push it out along the shallowest overlap.
                    place.position.y = other.max.y + box.size.y / 2;
                    body.velocity.y = Math.Max(body.velocity.y, 0);
                    resting = true;
                    // Only OnCollisionEnter is sent. Unity also sends OnCollisionStay while the
                    // pair keeps touching.
                    if (first)
                    {
                        body.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject }, SendMessageOptions.DontRequireReceiver);
                        other.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject }, SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (resting && body.velocity.magnitude < sleepSpeed) body.velocity = Vector3.zero;
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (var box in All<Collider>(GameObject.all).Where(c => !c.Holds(origin)))
            {
                // Slab test: the part of the ray inside the box on each axis.
                float near = 0, far = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
                        continue;
                    }
                    float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }
    }
}
