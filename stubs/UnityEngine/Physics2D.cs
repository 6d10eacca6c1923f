// Stand-in for Unity's 2D physics: a plain step each frame (gravity, velocity, spin) and circle triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public float gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual float Reach => 0;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Reach => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Runs once per frame with the frame's own time; Unity steps physics at a fixed timestep,
        /// which can be zero or several times per frame.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.simulated))
            {
                body.velocity += gravity * body.gravityScale * deltaTime;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
                var euler = body.transform.rotation.eulerAngles;
                body.transform.rotation = Quaternion.Euler(euler.x, euler.y, (euler.z + body.angularVelocity * deltaTime) % 360);
            }

            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders.Where(Moves))
            {
                // Unlike Unity, two solid colliders never push apart or get OnCollisionEnter2D;
                // only trigger entry is sent, never stay or exit.
                foreach (var b in colliders.Where(c => c != a && (a.isTrigger || c.isTrigger)))
                {
                    var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    var gap = (Vector2)(a.transform.position - b.transform.position);
                    if (gap.magnitude >= a.Reach + b.Reach || !now.Add(pair) || touching.Contains(pair)) continue;
                    a.gameObject.SendAll("OnTriggerEnter2D", b);
                    b.gameObject.SendAll("OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        private static bool Moves(Collider2D collider) => collider.GetComponent<Rigidbody2D>()?.simulated == true;

        internal static void Clear() => touching.Clear();
    }
}
