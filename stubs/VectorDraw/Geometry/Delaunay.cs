// Stand-in for VectorDraw (a CAD system that can't be had here): triangles and a Delaunay triangulation
// (Bowyer-Watson in XY; z values are carried on the input points).
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class gTriangle
    {
        public gPoint P1, P2, P3;
        public gTriangle(gPoint p1, gPoint p2, gPoint p3) { P1 = p1; P2 = p2; P3 = p3; }

        internal double cx, cy, r2;
        internal void Circum()
        {
            double d = 2 * (P1.x * (P2.y - P3.y) + P2.x * (P3.y - P1.y) + P3.x * (P1.y - P2.y));
            double s1 = P1.x * P1.x + P1.y * P1.y, s2 = P2.x * P2.x + P2.y * P2.y, s3 = P3.x * P3.x + P3.y * P3.y;
            if (Math.Abs(d) < 1e-300) { cx = cy = 0; r2 = double.MaxValue; return; }
            cx = (s1 * (P2.y - P3.y) + s2 * (P3.y - P1.y) + s3 * (P1.y - P2.y)) / d;
            cy = (s1 * (P3.x - P2.x) + s2 * (P1.x - P3.x) + s3 * (P2.x - P1.x)) / d;
            r2 = (P1.x - cx) * (P1.x - cx) + (P1.y - cy) * (P1.y - cy);
        }
    }

    [Serializable]
    public class gTriangles : List<gTriangle>
    {
        public void RemoveItem(gTriangle t) { Remove(t); }
        public void RemoveAll() { Clear(); }
        public void AddItem(gTriangle t) { Add(t); }
    }

    public static class Delaunay
    {
        /// <summary>Delaunay triangulation of the points (duplicates in XY are dropped). precision is unused.</summary>
        public static gTriangles Triangulate(gPoints points, int precision)
        {
            gTriangles result = new gTriangles();
            List<gPoint> pts = new List<gPoint>();
            foreach (gPoint p in points)
            {
                bool dup = false;
                foreach (gPoint q in pts) if (Math.Abs(p.x - q.x) < 1e-9 && Math.Abs(p.y - q.y) < 1e-9) { dup = true; break; }
                if (!dup) pts.Add(p);
            }
            if (pts.Count < 3) return result;

            Box b = new Box();
            b.AddPoints(pts);
            double dm = Math.Max(b.Width, b.Height) * 1000 + 1;
            gPoint mid = b.MidPoint;
            gPoint s1 = new gPoint(mid.x - dm, mid.y - dm), s2 = new gPoint(mid.x + dm, mid.y - dm), s3 = new gPoint(mid.x, mid.y + dm);
            List<gTriangle> tris = new List<gTriangle>();
            gTriangle super = new gTriangle(s1, s2, s3);
            super.Circum();
            tris.Add(super);

            foreach (gPoint p in pts)
            {
                List<gTriangle> bad = new List<gTriangle>();
                foreach (gTriangle t in tris)
                    if (InCircle(t, p, s1, s2, s3)) bad.Add(t);
                // boundary edges of the cavity: edges not shared by two bad triangles
                List<gPoint[]> edges = new List<gPoint[]>();
                foreach (gTriangle t in bad)
                {
                    foreach (gPoint[] e in new[] { new[] { t.P1, t.P2 }, new[] { t.P2, t.P3 }, new[] { t.P3, t.P1 } })
                    {
                        int found = edges.FindIndex(f => (ReferenceEquals(f[0], e[0]) && ReferenceEquals(f[1], e[1])) || (ReferenceEquals(f[0], e[1]) && ReferenceEquals(f[1], e[0])));
                        if (found >= 0) edges[found] = null; else edges.Add(e);
                        edges.RemoveAll(f => f == null);
                    }
                }
                foreach (gTriangle t in bad) tris.Remove(t);
                foreach (gPoint[] e in edges)
                {
                    gTriangle nt = new gTriangle(e[0], e[1], p);
                    nt.Circum();
                    tris.Add(nt);
                }
            }
            foreach (gTriangle t in tris)
            {
                if (IsSuper(t.P1, s1, s2, s3) || IsSuper(t.P2, s1, s2, s3) || IsSuper(t.P3, s1, s2, s3)) continue;
                // counter-clockwise order
                if (Globals.isLeft(t.P1, t.P2, t.P3) < 0) { gPoint tmp = t.P2; t.P2 = t.P3; t.P3 = tmp; }
                result.Add(t);
            }
            return result;
        }

        static bool IsSuper(gPoint p, gPoint a, gPoint b, gPoint c) { return ReferenceEquals(p, a) || ReferenceEquals(p, b) || ReferenceEquals(p, c); }

        /// <summary>
        /// True if p is inside the triangle's circumcircle. A triangle with one corner of the enclosing triangle is treated
        /// as if that corner were infinitely far: its circle becomes the half-plane beyond its real edge.
        /// </summary>
        static bool InCircle(gTriangle t, gPoint p, gPoint s1, gPoint s2, gPoint s3)
        {
            bool g1 = IsSuper(t.P1, s1, s2, s3), g2 = IsSuper(t.P2, s1, s2, s3), g3 = IsSuper(t.P3, s1, s2, s3);
            if ((g1 ? 1 : 0) + (g2 ? 1 : 0) + (g3 ? 1 : 0) == 1)
            {
                gPoint a = g1 ? t.P2 : g2 ? t.P3 : t.P1, b = g1 ? t.P3 : g2 ? t.P1 : t.P2, g = g1 ? t.P1 : g2 ? t.P2 : t.P3;
                double side = Globals.isLeft(a, b, p), gs = Globals.isLeft(a, b, g);
                double tol = 1e-12 * (Math.Abs(b.x - a.x) + Math.Abs(b.y - a.y)) * (Math.Abs(p.x - a.x) + Math.Abs(p.y - a.y) + 1);
                if (Math.Abs(side) <= tol)
                {
                    double dx = b.x - a.x, dy = b.y - a.y, u = ((p.x - a.x) * dx + (p.y - a.y) * dy) / (dx * dx + dy * dy);
                    return u > 0 && u < 1;
                }
                return side > 0 == gs > 0;
            }
            double ex = p.x - t.cx, ey = p.y - t.cy;
            return ex * ex + ey * ey < t.r2;
        }
    }
}

namespace VectorDraw.Render
{
    /// <summary>A closed polygon area.</summary>
    public class Region
    {
        readonly VectorDraw.Geometry.gPoints mPoints;
        public Region(VectorDraw.Geometry.gPoints points) { mPoints = points ?? new VectorDraw.Geometry.gPoints(); }
        public bool IsPointInside(VectorDraw.Geometry.gPoint p) { return mPoints.IsPointInside(p); }
    }
}
