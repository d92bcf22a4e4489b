// Stand-in for Unity's engine: 2D physics with boxes only (bodies, colliders, contacts, raycasts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;

        /// <summary>
        /// Mass is not used, so this matches Unity's AddForce only for a body of mass 1, where
        /// Force adds force times the step and Impulse adds the force itself.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;

        internal Vector2 center => (Vector2)transform.position + offset;
        /// <summary>
        /// Scale is used but rotation is not, so a turned box stays aligned with the axes here,
        /// unlike Unity's box collider, which turns with its transform.
        /// </summary>
        internal Vector2 half => new Vector2(size.x * Math.Abs(transform.lossyScale.x), size.y * Math.Abs(transform.lossyScale.y)) * 0.5f;

        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D found) return found;
                return null;
            }
        }

        public bool IsTouchingLayers(int layerMask) =>
            Engine.Live<Collider2D>().Exists(other => other != this && (layerMask & 1 << other.gameObject.layer) != 0 && Physics2D.Touching(this, other));
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Only the collider is kept; Unity's hit also gives the point, normal and distance.
        /// </summary>
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        const float Skin = 0.01f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            Vector2 way = direction.normalized;
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D collider in Engine.Live<Collider2D>())
            {
                Vector2 min = collider.center - collider.half, max = collider.center + collider.half;
                float enter = 0, exit = distance;
                if ((layerMask & 1 << collider.gameObject.layer) != 0 && Slab(origin.x, way.x, min.x, max.x, ref enter, ref exit)
                    && Slab(origin.y, way.y, min.y, max.y, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        static bool Slab(float origin, float way, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(way) < 1e-6f) return origin >= min && origin <= max;
            float a = (min - origin) / way, b = (max - origin) / way;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }

        static Vector2 Depth(Collider2D a, Collider2D b)
        {
            Vector2 apart = a.center - b.center, reach = a.half + b.half;
            return new Vector2(reach.x - Math.Abs(apart.x), reach.y - Math.Abs(apart.y));
        }

        internal static bool Touching(Collider2D a, Collider2D b)
        {
            Vector2 depth = Depth(a, b);
            return depth.x >= -Skin && depth.y >= -Skin;
        }

        // Gravity and motion, then solid bodies pushed out of what stands still, then contact messages.
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
            {
                if (!body.isKinematic) body.velocity += gravity * body.gravityScale * Time.fixedDeltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
            List<Collider2D> colliders = Engine.Live<Collider2D>();
            // Dynamic bodies are pushed only out of static or kinematic colliders, so two dynamic
            // bodies pass through each other here, while Unity separates them; they still get
            // contact messages below.
            foreach (Collider2D mover in colliders)
                if (!mover.isTrigger && mover.body != null && !mover.body.isKinematic)
                    foreach (Collider2D wall in colliders)
                        if (!wall.isTrigger && (wall.body == null || wall.body.isKinematic)) PushOut(mover, wall);
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Only Enter and Exit are sent here; Unity also sends OnTriggerStay2D and
                    // OnCollisionStay2D on each step while the contact lasts.
                    if ((a.body != null || b.body != null) && a.body != b.body && Touching(a, b) && now.Add((a, b)) && !contacts.Contains((a, b)))
                        Message(a, b, "Enter");
                }
            foreach ((Collider2D a, Collider2D b) in contacts)
                if (!now.Contains((a, b))) Message(a, b, "Exit");
            contacts = now;
        }

        static void PushOut(Collider2D mover, Collider2D wall)
        {
            Vector2 depth = Depth(mover, wall), apart = mover.center - wall.center;
            if (depth.x <= 0 || depth.y <= 0) return;
            Rigidbody2D body = mover.body;
            if (depth.x < depth.y)
            {
                body.transform.position += new Vector3(apart.x < 0 ? -depth.x : depth.x, 0);
                body.velocity.x = 0;
            }
            else
            {
                body.transform.position += new Vector3(0, apart.y < 0 ? -depth.y : depth.y);
                body.velocity.y = 0;
            }
        }

        static void Message(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            Send(a, message, trigger ? b : (object)new Collision2D { collider = b });
            Send(b, message, trigger ? a : (object)new Collision2D { collider = a });
        }

        static void Send(Collider2D to, string message, object other)
        {
            if (to != null && to.gameObject.live) to.gameObject.SendMessage(message, other);
        }
    }
}
