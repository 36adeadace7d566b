// Stand-in for the engine: 2D bodies, colliders and the overlap query; no solid-body collisions.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float mass = 1;

        public Vector2 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// Velocity changes at once in this stub; Unity applies the force during the next physics
        /// step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (1 / mass) * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        internal virtual bool Touches(Vector2 center, float radius) => false;
        internal virtual bool Overlaps(Collider2D other) => false;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Touches(Vector2 center, float radius) => (center - (Vector2)transform.position).magnitude < this.radius + radius;
        internal override bool Overlaps(Collider2D other) => other.Touches(transform.position, radius);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Touches(Vector2 center, float radius)
        {
            Vector2 position = transform.position;
            var nearest = new Vector2(Math.Clamp(center.x, position.x - size.x / 2, position.x + size.x / 2),
                Math.Clamp(center.y, position.y - size.y / 2, position.y + size.y / 2));
            return (center - nearest).magnitude < radius;
        }

        internal override bool Overlaps(Collider2D other)
        {
            if (!(other is BoxCollider2D box))
                return other.Overlaps(this);
            Vector2 distance = box.transform.position - transform.position;
            return Math.Abs(distance.x) < (size.x + box.size.x) / 2 && Math.Abs(distance.y) < (size.y + box.size.y) / 2;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only circle and box colliders can be found here, placed at their transform's position
        /// with offset, rotation and scale ignored; Unity tests each collider's real shape.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Engine.components.OfType<Collider2D>()
            .Where(c => c.enabled && c.gameObject.activeInHierarchy && c.Touches(point, radius)).ToArray();
    }
}
