// Plane geometry for the stand-in's 2D colliders: where a segment first enters a polygon.
using System;
using UnityEngine;

namespace StandIn
{
    static class Geometry
    {
        /// <summary>The fraction of the way from a to b at which the segment first meets the polygon: 0 when a lies inside, infinity when it misses.</summary>
        internal static float SegmentEntry(Vector2[] poly, Vector2 a, Vector2 b)
        {
            if (poly.Length < 3) return float.PositiveInfinity;
            if (Inside(poly, a)) return 0f;
            float best = float.PositiveInfinity;
            for (int i = 0; i < poly.Length; i++)
            {
                float t = Cross(a, b, poly[i], poly[(i + 1) % poly.Length]);
                if (t < best) best = t;
            }
            return best;
        }

        static bool Inside(Vector2[] poly, Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
            {
                Vector2 a = poly[i], b = poly[j];
                if (OnSegment(a, b, p)) return true;
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }

        static bool OnSegment(Vector2 a, Vector2 b, Vector2 p)
        {
            float cross = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
            if (Math.Abs(cross) > 1e-6f) return false;
            return p.x >= Math.Min(a.x, b.x) - 1e-6f && p.x <= Math.Max(a.x, b.x) + 1e-6f
                && p.y >= Math.Min(a.y, b.y) - 1e-6f && p.y <= Math.Max(a.y, b.y) + 1e-6f;
        }

        /// <summary>Where segment a-b crosses segment c-d, as a fraction of a-b, or infinity.</summary>
        static float Cross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            Vector2 r = b - a, s = d - c;
            float den = r.x * s.y - r.y * s.x;
            if (Math.Abs(den) < 1e-9f) return float.PositiveInfinity;
            Vector2 ac = c - a;
            float t = (ac.x * s.y - ac.y * s.x) / den;
            float u = (ac.x * r.y - ac.y * r.x) / den;
            return t >= 0 && t <= 1 && u >= 0 && u <= 1 ? t : float.PositiveInfinity;
        }
    }
}
