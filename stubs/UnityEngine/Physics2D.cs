// Stand-in for Unity's 2D physics: bodies move by velocity and gravity, box colliders overlap,
// and the trigger and collision messages go out once when two colliders start to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 HalfSize => Vector2.zero;
        internal Vector2 Center => transform.TransformPoint(offset);
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        /// <summary>
        /// Checks an axis-aligned box around the centre, so a rotated collider counts as unrotated
        /// in this stub, unlike Unity, which tests the rotated box.
        /// </summary>
        public bool OverlapPoint(Vector2 p)
        {
            Vector2 c = Center, h = HalfSize;
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        public static bool autoSimulation = true;

        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static bool Simulate(float step)
        {
            foreach (Rigidbody2D body in Engine.SceneComponents<Rigidbody2D>())
            {
                body.velocity += gravity * body.gravityScale * step;
                body.transform.position += (Vector3)(body.velocity * step);
            }
            Collider2D[] colliders = Engine.SceneComponents<Collider2D>().Where(c => c.enabled).ToArray();
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2) || !Overlap(p.Item1, p.Item2, out _));
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb || touching.Contains((a, b)) || !Overlap(a, b, out Vector2 push)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        touching.Add((a, b));
                        Engine.Send(a.gameObject, "OnTriggerEnter2D", b, true, false);
                        Engine.Send(b.gameObject, "OnTriggerEnter2D", a, true, false);
                        continue;
                    }
                    // Only a body meeting a collider without a body is moved and bounced; two
                    // bodies that collide keep overlapping and moving in this stub, unlike Unity,
                    // which separates them and changes their velocities.
                    if (rb == null) PushOut(ra, push);
                    else if (ra == null) PushOut(rb, -push);
                    else touching.Add((a, b));
                    Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b }, true, false);
                    Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a }, true, false);
                }
            return true;
        }

        // The push moves a out of b along the axis of least overlap.
        static bool Overlap(Collider2D a, Collider2D b, out Vector2 push)
        {
            Vector2 d = a.Center - b.Center, h = a.HalfSize + b.HalfSize;
            float ox = h.x - Math.Abs(d.x), oy = h.y - Math.Abs(d.y);
            push = ox < oy ? new Vector2(d.x < 0 ? -ox : ox, 0) : new Vector2(0, d.y < 0 ? -oy : oy);
            return ox > 0 && oy > 0;
        }

        // A body that meets a collider without a body is pushed back out and its velocity reflected.
        static void PushOut(Rigidbody2D body, Vector2 push)
        {
            body.transform.position += (Vector3)push;
            Vector2 v = body.velocity;
            if (push.x != 0 && Math.Sign(v.x) != Math.Sign(push.x)) v.x = -v.x;
            if (push.y != 0 && Math.Sign(v.y) != Math.Sign(push.y)) v.y = -v.y;
            body.velocity = v;
        }
    }
}
