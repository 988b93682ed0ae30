// Stand-in for VectorDraw (a CAD system that can't be had here): rotation quaternion.
using System;

namespace VectorDraw.Geometry
{
    public class Quaternion
    {
        public double w = 1, x, y, z;

        public Quaternion() { }

        /// <summary>The shortest rotation taking direction from onto direction to.</summary>
        public Quaternion(Vector from, Vector to)
        {
            Vector a = from.Clone(), b = to.Clone();
            a.Normalize(); b.Normalize();
            Vector c = a.Cross(b);
            double d = a.Dot(b);
            if (d < -1 + 1e-12)
            {
                Vector axis = Math.Abs(a.x) < 0.9 ? new Vector(1, 0, 0).Cross(a) : new Vector(0, 1, 0).Cross(a);
                axis.Normalize();
                w = 0; x = axis.x; y = axis.y; z = axis.z;
                return;
            }
            w = 1 + d; x = c.x; y = c.y; z = c.z;
            double n = Math.Sqrt(w * w + x * x + y * y + z * z);
            w /= n; x /= n; y /= n; z /= n;
        }

        /// <summary>Rotation angles about X, Y and Z (radians) of the quaternion.</summary>
        public Vector getRotations()
        {
            double rx = Math.Atan2(2 * (w * x + y * z), 1 - 2 * (x * x + y * y));
            double sy = 2 * (w * y - z * x);
            double ry = Math.Abs(sy) >= 1 ? Math.PI / 2 * Math.Sign(sy) : Math.Asin(sy);
            double rz = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (y * y + z * z));
            return new Vector(rx, ry, rz);
        }
    }
}
