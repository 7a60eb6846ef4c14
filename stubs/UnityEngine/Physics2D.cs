// Stand-in for Unity's 2D physics queries: the enabled 2D colliders of active objects (a box by size
// and offset, a polygon by its points, both in the object's space) tested by Raycast and Linecast.
// A query that starts inside a collider hits it at distance 0; the hit nearest the start wins.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2[] LocalCorners() { return new Vector2[0]; }

        internal Vector2[] WorldCorners()
        {
            Vector2[] local = LocalCorners();
            Vector2[] world = new Vector2[local.Length];
            for (int i = 0; i < local.Length; i++) world[i] = transform.TransformPoint(local[i] + offset);
            return world;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2[] LocalCorners()
        {
            float hx = size.x / 2, hy = size.y / 2;
            return new[] { new Vector2(-hx, -hy), new Vector2(hx, -hy), new Vector2(hx, hy), new Vector2(-hx, hy) };
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        internal override Vector2[] LocalCorners() { return points; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 d = direction.magnitude > 0 ? direction * (1f / direction.magnitude) : Vector2.zero;
            // In Unity an infinite distance has no limit. Here such a ray ends 100000 units from
            // the origin, so a collider lying wholly beyond that is missed, unlike in Unity.
            float reach = float.IsInfinity(distance) ? 100000f : distance;
            return Cast(origin, origin + d * reach, reach);
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            return Cast(start, end, (end - start).magnitude);
        }

        static RaycastHit2D Cast(Vector2 a, Vector2 b, float length)
        {
            RaycastHit2D best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Engine.ActiveColliders())
            {
                float t = Geometry.SegmentEntry(c.WorldCorners(), a, b);
                if (float.IsInfinity(t)) continue;
                if (t < bestT || (t == bestT && Engine.IsAbove(c, best.collider)))
                {
                    bestT = t;
                    best = new RaycastHit2D { collider = c, point = a + (b - a) * t, distance = t * length };
                }
            }
            return best;
        }
    }
}
