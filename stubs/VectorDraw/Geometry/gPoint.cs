// Stand-in for VectorDraw (a CAD system that can't be had here): the 3D point type.
using System;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class gPoint
    {
        public double x, y, z;

        public gPoint() { }
        public gPoint(double x, double y) { this.x = x; this.y = y; }
        public gPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public gPoint(Vector v) { x = v.x; y = v.y; z = v.z; }
        public gPoint(gPoint p) { if (p != null) { x = p.x; y = p.y; z = p.z; } }

        public void CopyFrom(gPoint p) { x = p.x; y = p.y; z = p.z; }
        public gPoint Clone() { return new gPoint(x, y, z); }

        public static double Distance2D(gPoint a, gPoint b) { return a.Distance2D(b); }
        public static double Distance3D(gPoint a, gPoint b) { return a.Distance3D(b); }
        public double Distance2D(gPoint p) { double dx = p.x - x, dy = p.y - y; return Math.Sqrt(dx * dx + dy * dy); }
        public double Distance3D(gPoint p) { double dx = p.x - x, dy = p.y - y, dz = p.z - z; return Math.Sqrt(dx * dx + dy * dy + dz * dz); }
        public double GetAngle(gPoint p) { return Globals.GetAngle(this, p); }

        /// <summary>The point at angle (radians, in XY) and distance from this one.</summary>
        public gPoint Polar(double angle, double dist) { return new gPoint(x + Math.Cos(angle) * dist, y + Math.Sin(angle) * dist, z); }
        public static gPoint Polar(gPoint p, double angle, double dist) { return p.Polar(angle, dist); }
        public static gPoint MidPoint(gPoint a, gPoint b) { return new gPoint((a.x + b.x) / 2, (a.y + b.y) / 2, (a.z + b.z) / 2); }

        public bool AreEqual(gPoint p) { return AreEqual(p, Globals.DefaultPointEquality); }
        public bool AreEqual(gPoint p, double eq)
        {
            return !ReferenceEquals(p, null) && Math.Abs(p.x - x) <= eq && Math.Abs(p.y - y) <= eq && Math.Abs(p.z - z) <= eq;
        }

        /// <summary>Distance (2D) from this point to the infinite line through p1, p2.</summary>
        public double DistanceFromLine(gPoint p1, gPoint p2)
        {
            double len = p1.Distance2D(p2);
            if (len < Globals.DefaultPointEquality) return Distance2D(p1);
            return Math.Abs((p2.x - p1.x) * (p1.y - y) - (p1.x - x) * (p2.y - p1.y)) / len;
        }

        public static gPoint operator +(gPoint a, gPoint b) { return new gPoint(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static gPoint operator -(gPoint a, gPoint b) { return new gPoint(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static gPoint operator +(gPoint a, Vector v) { return new gPoint(a.x + v.x, a.y + v.y, a.z + v.z); }
        public static gPoint operator *(double d, gPoint a) { return new gPoint(a.x * d, a.y * d, a.z * d); }
        public static gPoint operator *(gPoint a, double d) { return new gPoint(a.x * d, a.y * d, a.z * d); }
        public static gPoint operator /(gPoint a, double d) { return new gPoint(a.x / d, a.y / d, a.z / d); }

        public static bool operator ==(gPoint a, gPoint b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.AreEqual(b);
        }
        public static bool operator !=(gPoint a, gPoint b) { return !(a == b); }
        public override bool Equals(object obj) { return this == (obj as gPoint); }
        public override int GetHashCode() { return 0; }
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", x, y, z);
        }
    }
}
