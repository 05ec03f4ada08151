// Stand-in for the Unity engine: plain 2D physics of boxes, gravity and contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public override string ToString() => "velocity " + velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Half => new Vector2(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2);

        internal float Distance(Vector2 point)
        {
            float dx = Math.Max(Math.Abs(point.x - transform.position.x) - Half.x, 0);
            float dy = Math.Max(Math.Abs(point.y - transform.position.y) - Half.y, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        // Touching counts, so a body at rest stays in contact.
        internal bool Overlaps(BoxCollider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) <= Half.x + other.Half.x &&
            Math.Abs(transform.position.y - other.transform.position.y) <= Half.y + other.Half.y;
    }

    /// <summary>
    /// Carries no contact data, unlike Unity's Collision2D.
    /// </summary>
    public class Collision2D
    {
    }

    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

        static IEnumerable<BoxCollider2D> Colliders() => Engine.Live().SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled);

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Distance(point) <= radius).ToArray();

        internal static void Step()
        {
            foreach (var body in Engine.Live().SelectMany(o => o.GetComponents<Rigidbody2D>()))
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.Translate(body.velocity * Time.deltaTime);
            }
            var all = Colliders().ToList();
            var now = all.SelectMany((a, i) => all.Skip(i + 1).Where(b => a.gameObject != b.gameObject && a.Overlaps(b)).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in now)
            {
                if (Solid(a, b))
                {
                    Land(a, b);
                    Land(b, a);
                }
                // Messages go to any overlapping pair, even with no Rigidbody2D on either side.
                // Unity sends them only where at least one side has a Rigidbody2D.
                if (!contacts.Contains((a, b)))
                {
                    Tell(a, b, Solid(a, b) ? "OnCollisionEnter2D" : "OnTriggerEnter2D");
                }
            }
            // Only solid pairs get an exit message, where Unity also sends OnTriggerExit2D when
            // triggers part.
            foreach (var (a, b) in contacts.Where(c => !now.Contains(c) && Solid(c.Item1, c.Item2)))
            {
                Tell(a, b, "OnCollisionExit2D");
            }
            contacts = now;
        }

        static bool Solid(BoxCollider2D a, BoxCollider2D b) => !a.isTrigger && !b.isTrigger;

        // Each side gets a contact where both are solid, else the other collider.
        static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            Engine.Send(a.gameObject, message, Solid(a, b) ? new Collision2D() : b);
            Engine.Send(b.gameObject, message, Solid(a, b) ? new Collision2D() : a);
        }

        // A body falling onto a solid box stops on top of it.
        static void Land(BoxCollider2D a, BoxCollider2D b)
        {
            var body = a.GetComponent<Rigidbody2D>();
            if (body != null && body.velocity.y <= 0 && a.transform.position.y > b.transform.position.y)
            {
                a.transform.position.y = b.transform.position.y + b.Half.y + a.Half.y;
                body.velocity.y = 0;
            }
        }
    }
}
