// Stand-in for VectorDraw (a CAD system that can't be had here): geometry helper functions.
using System;

namespace VectorDraw.Geometry
{
    public static class Globals
    {
        public const double DefaultPointEquality = 1e-10;
        public const double DefaultVectorEquality = 1e-10;
        public const double DefaultAngleEquality = 1e-10;
        public const double VD_TWOPI = Math.PI * 2;

        public static double DegreesToRadians(double deg) { return deg * Math.PI / 180.0; }
        public static double RadiansToDegrees(double rad) { return rad * 180.0 / Math.PI; }

        public static bool AreEqual(double a, double b, double eq) { return Math.Abs(a - b) <= eq; }
        public static bool AreEqual(System.Drawing.Point a, System.Drawing.Point b, int eq) { return Math.Abs(a.X - b.X) <= eq && Math.Abs(a.Y - b.Y) <= eq; }

        /// <summary>Angle in [0, 2PI).</summary>
        public static double FixAngle(double a)
        {
            a = a % VD_TWOPI;
            if (a < 0) a += VD_TWOPI;
            if (a >= VD_TWOPI) a -= VD_TWOPI;
            return a;
        }

        /// <summary>Angle (radians, [0,2PI)) of the direction from p1 to p2 in XY.</summary>
        public static double GetAngle(gPoint p1, gPoint p2) { return FixAngle(Math.Atan2(p2.y - p1.y, p2.x - p1.x)); }

        /// <summary>Angle (radians, [0,2PI)) of the direction (dx, dy).</summary>
        public static double getAngleDir(double dx, double dy) { return FixAngle(Math.Atan2(dy, dx)); }

        /// <summary>&gt;0 if p is left of the line p1-p2, &lt;0 right, 0 on it.</summary>
        public static double isLeft(gPoint p1, gPoint p2, gPoint p)
        {
            return (p2.x - p1.x) * (p.y - p1.y) - (p.x - p1.x) * (p2.y - p1.y);
        }

        /// <summary>Intersection of the infinite lines p1-p2 and p3-p4 in XY, written into result.</summary>
        public static bool IntersectionLL2D(gPoint p1, gPoint p2, gPoint p3, gPoint p4, gPoint result)
        {
            double d = (p2.x - p1.x) * (p4.y - p3.y) - (p2.y - p1.y) * (p4.x - p3.x);
            if (Math.Abs(d) < 1e-300) return false;
            double t = ((p3.x - p1.x) * (p4.y - p3.y) - (p3.y - p1.y) * (p4.x - p3.x)) / d;
            result.x = p1.x + t * (p2.x - p1.x);
            result.y = p1.y + t * (p2.y - p1.y);
            result.z = p1.z + t * (p2.z - p1.z);
            return true;
        }

        /// <summary>Circle through three points (XY): centre, radius, and the arc from p1 to p2 passing through p3.</summary>
        public static bool ArcFrom3Points(gPoint p1, gPoint p2, gPoint p3, out gPoint center, out double radius, out double startAngle, out double endAngle)
        {
            center = null; radius = 0; startAngle = 0; endAngle = 0;
            double d = 2 * (p1.x * (p2.y - p3.y) + p2.x * (p3.y - p1.y) + p3.x * (p1.y - p2.y));
            if (Math.Abs(d) < 1e-12) return false;
            double s1 = p1.x * p1.x + p1.y * p1.y, s2 = p2.x * p2.x + p2.y * p2.y, s3 = p3.x * p3.x + p3.y * p3.y;
            center = new gPoint((s1 * (p2.y - p3.y) + s2 * (p3.y - p1.y) + s3 * (p1.y - p2.y)) / d,
                                (s1 * (p3.x - p2.x) + s2 * (p1.x - p3.x) + s3 * (p2.x - p1.x)) / d, p1.z);
            radius = center.Distance2D(p1);
            double a1 = GetAngle(center, p1), a2 = GetAngle(center, p2);
            // counter-clockwise arc from start to end must contain p3
            if (isLeft(p1, p2, p3) < 0) { startAngle = a1; endAngle = a2; }
            else { startAngle = a2; endAngle = a1; }
            return true;
        }

        /// <summary>Bulge (tan of a quarter of the included angle) of the arc.</summary>
        public static double Arc2Bulge(gPoint center, double radius, double startAngle, double endAngle)
        {
            return Math.Tan(FixAngle(endAngle - startAngle) / 4);
        }

        /// <summary>The arc from v1 to v2 with v1's bulge (positive = counter-clockwise).</summary>
        public static bool Bulge2Arc(Vertex v1, Vertex v2, out gPoint center, out double radius, out double startAngle, out double endAngle)
        {
            center = null; radius = 0; startAngle = 0; endAngle = 0;
            double b = v1.Bulge;
            double chord = v1.Distance2D(v2);
            if (Math.Abs(b) < 1e-12 || chord < DefaultPointEquality) return false;
            double theta = 4 * Math.Atan(b);
            radius = Math.Abs(chord / (2 * Math.Sin(theta / 2)));
            double h = chord / 2 / Math.Tan(theta / 2);
            gPoint mid = gPoint.MidPoint(v1, v2);
            double ang = GetAngle(v1, v2) + Math.PI / 2;
            center = new gPoint(mid.x + Math.Cos(ang) * h, mid.y + Math.Sin(ang) * h, v1.z);
            double a1 = GetAngle(center, v1), a2 = GetAngle(center, v2);
            if (b > 0) { startAngle = a1; endAngle = a2; } else { startAngle = a2; endAngle = a1; }
            return true;
        }

        /// <summary>True if p (at the radius) lies within the counter-clockwise arc from startAngle to endAngle.</summary>
        public static bool PointOnArc(gPoint center, double radius, double startAngle, double endAngle, gPoint p)
        {
            if (Math.Abs(center.Distance2D(p) - radius) > 1e-6 * Math.Max(1, radius)) return false;
            double a = FixAngle(GetAngle(center, p) - startAngle);
            return a <= FixAngle(endAngle - startAngle) + DefaultAngleEquality;
        }

        public static int getArcNumSegments(double resolution, double scale, double radius, double angle)
        {
            int n = (int)Math.Max(8, Math.Min(360, resolution <= 0 ? 36 : resolution));
            return n;
        }

        /// <summary>Points on the arc of the given radius around (0,0) from startAngle to endAngle (counter-clockwise).</summary>
        public static gPoints GetArcSamplePoints(int segments, double radius, double startAngle, double endAngle)
        {
            if (segments <= 0) segments = 36;
            double sweep = FixAngle(endAngle - startAngle);
            if (sweep < DefaultAngleEquality) sweep = VD_TWOPI;
            gPoints ret = new gPoints();
            for (int i = 0; i <= segments; i++)
            {
                double a = startAngle + sweep * i / segments;
                ret.Add(new gPoint(Math.Cos(a) * radius, Math.Sin(a) * radius, 0));
            }
            return ret;
        }
    }
}
