// Stand-in for VectorDraw (a CAD system that can't be had here): a list of points.
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class gPoints : List<gPoint>
    {
        public gPoints() { }
        public gPoints(gPoint p) { Add(p); }
        public gPoints(IEnumerable<gPoint> pts) : base(pts) { }

        public void Add(double x, double y, double z) { Add(new gPoint(x, y, z)); }
        public void RemoveAll() { Clear(); }
        public gPoints Clone()
        {
            gPoints ret = new gPoints();
            foreach (gPoint p in this) ret.Add(p == null ? null : p.Clone());
            return ret;
        }

        /// <summary>Length of the polyline through the points.</summary>
        public double Length()
        {
            double len = 0;
            for (int i = 1; i < Count; i++) len += this[i - 1].Distance3D(this[i]);
            return len;
        }

        public void Translate(double dx, double dy, double dz)
        {
            foreach (gPoint p in this) { p.x += dx; p.y += dy; p.z += dz; }
        }

        /// <summary>Repeats the first point at the end if the list is not closed.</summary>
        public void makeClosed()
        {
            if (Count > 1 && !(this[0] == this[Count - 1])) Add(this[0].Clone());
        }

        /// <summary>Area enclosed by the points in XY.</summary>
        public double Area() { return Math.Abs(SignedArea()); }

        /// <summary>Signed XY area (positive when counter-clockwise).</summary>
        public double SignedArea()
        {
            double a = 0;
            for (int i = 0, j = Count - 1; i < Count; j = i++) a += (this[j].x * this[i].y) - (this[i].x * this[j].y);
            return a / 2;
        }

        public int FindItem(gPoint p, double eq)
        {
            for (int i = 0; i < Count; i++) if (this[i].AreEqual(p, eq)) return i;
            return -1;
        }

        public gPoints GetTransformCopy(Matrix mat)
        {
            gPoints ret = Clone();
            mat.Transform(ret);
            return ret;
        }

        public Box GetBox()
        {
            Box b = new Box();
            b.AddPoints(this);
            return b;
        }

        /// <summary>Convex outline (hull) of the points in XY, counter-clockwise.</summary>
        public gPoints GetOutlineBoundary()
        {
            List<gPoint> pts = new List<gPoint>(this);
            pts.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
            gPoints hull = new gPoints();
            if (pts.Count < 3) { hull.AddRange(pts); return hull; }
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (gPoint p in pts)
                {
                    while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                        hull.RemoveAt(hull.Count - 1);
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
                pts.Reverse();
            }
            return hull;
        }

        static double Cross(gPoint o, gPoint a, gPoint b) { return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x); }

        /// <summary>True if p lies inside the closed polygon the points describe (XY, even-odd).</summary>
        public bool IsPointInside(gPoint p)
        {
            bool inside = false;
            for (int i = 0, j = Count - 1; i < Count; j = i++)
            {
                gPoint a = this[i], b = this[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }
    }
}
