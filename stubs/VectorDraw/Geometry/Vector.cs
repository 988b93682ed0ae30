// Stand-in for VectorDraw (a CAD system that can't be had here): the 3D vector type.
using System;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class Vector
    {
        public double x, y, z;

        public Vector() { }
        public Vector(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public Vector(gPoint p) { x = p.x; y = p.y; z = p.z; }
        /// <summary>Unit vector in XY at angle (radians).</summary>
        public Vector(double angle) { x = Math.Cos(angle); y = Math.Sin(angle); }
        /// <summary>Unit direction from one point to another.</summary>
        public Vector(gPoint from, gPoint to) { x = to.x - from.x; y = to.y - from.y; z = to.z - from.z; Normalize(); }

        public double Length { get { return Math.Sqrt(x * x + y * y + z * z); } }
        public void Normalize()
        {
            double l = Length;
            if (l > 0) { x /= l; y /= l; z /= l; }
        }
        public double Dot(Vector v) { return x * v.x + y * v.y + z * v.z; }
        public Vector Cross(Vector v) { return new Vector(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }
        public double Angle2DDirection() { return Globals.FixAngle(Math.Atan2(y, x)); }
        public Vector Clone() { return new Vector(x, y, z); }
        public gPoint AsgPoint() { return new gPoint(x, y, z); }

        public static explicit operator gPoint(Vector v) { return new gPoint(v.x, v.y, v.z); }
        public static Vector operator *(Vector v, double d) { return new Vector(v.x * d, v.y * d, v.z * d); }
        public static Vector operator *(double d, Vector v) { return v * d; }
        public static Vector operator +(Vector a, Vector b) { return new Vector(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector operator -(Vector a, Vector b) { return new Vector(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static bool operator ==(Vector a, Vector b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            double e = Globals.DefaultVectorEquality;
            return Math.Abs(a.x - b.x) <= e && Math.Abs(a.y - b.y) <= e && Math.Abs(a.z - b.z) <= e;
        }
        public static bool operator !=(Vector a, Vector b) { return !(a == b); }
        public override bool Equals(object obj) { return this == (obj as Vector); }
        public override int GetHashCode() { return 0; }
    }
}
