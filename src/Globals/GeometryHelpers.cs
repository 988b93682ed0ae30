using System;
using System.Linq;
using VectorDraw.Geometry;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Globals
{
    public static class GeometryHelpers
    {
        // These routines only work for points in 2 dimensions, but circles/sphere in 3d will be limited as such
        // Returns 0 when the circles do not intersect, 1 when they touch at one point and 2 when they intersect at two points.
        public static int IntersectCircleCircle2D(gPoint centre1, double r1, gPoint centre2, double r2, out gPoint intPt1, out gPoint intPt2)
        {
            // Intialise output variables
            intPt1 = null;
            intPt2 = null;

            // find length of vector from centre1 to centre2
            double dist = gPoint.Distance2D(centre1, centre2);

            // case where circles too far away not to be separate, or circles share the same centre
            if (DoublesTest.GreaterThan(dist, r1 + r2, epsilon) || DoublesTest.IsZero(dist, epsilon))
            {
                return 0;
            }

            else
            {
                // Circles are sperated or intersect lets check to see if circle inside another
                double max = Math.Max(r1, r2);
                double min = Math.Min(r1, r2);

                // circles sperated, but one inside another - with no intersection
                if (DoublesTest.LessThan(dist + min, max, epsilon))
                {
                    return 0;
                }

                // circles intersect at one point, but one inside another, 
                if (DoublesTest.Equal(dist, r1 + r2, epsilon) || DoublesTest.Equal(dist, max - min, epsilon))
                {
                    double scale = (r1 < r2 && !DoublesTest.Equal(dist, r1 + r2, epsilon)) ? -r1 : r1;
                    intPt1 = centre1 + new gPoint( new Vector(centre1, centre2) * scale);
                    return 1;
                }

                // circles intersect at two points
                else
                {
                    // a = (Math.Sqrt((-d+r1-r2)*(-d-r1+r2)*(-d+r1+r2)*(d+r1+r2)))/d
                    // this allows for a scalable alternative of calculating, the cross product of bearing between circle centres and third point
                    double a = Math.Sqrt((-dist + r1 - r2) * (-dist - r1 + r2) * (-dist + r1 + r2) * (dist + r1 + r2)) / dist;


                    // a * 0.5 = Math.Sqrt(r1 * r1 - ( ((d * d - r2 * r2 + r1 * r1) / (2.0 * d))^2))
                    // where b = ((d * d - r2 * r2 + r1 * r1) / (2.0 * d)), and this b, fits within range of Math.Atan2
                    double b = (dist * dist - r2 * r2 + r1 * r1) / (2 * dist);

                    // angle at centre1 between the line of centres and each intersection point
                    double mid = Math.Atan2(a / 2, b);

                    // lets get the angle from center of circle1 towards center of circle2 so we know the absolute angle
                    double centreBearing = VectorDraw.Geometry.Globals.GetAngle(centre1, centre2);

                    // now we know the absolute angle for when we subtract or add our mid throw value, we can simply project off centre1 at radius of circle1
                    intPt1 = gPoint.Polar(centre1, centreBearing + mid, r1);
                    intPt2 = gPoint.Polar(centre1, centreBearing - mid, r1);
                    return 2;
                }

            }

        }

        private const double epsilon = 0.000001;

        /// <summary>
        /// Calculate the surface azimuth of a Vector
        /// 
        /// Solely calculated from a X-Y plane perspective, with no Z-Knowledge
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static double VectorBearing(Vector v)
        {
            // Bearings from due north increase to the east of due north
            // Angles in plink vectors are based clockwise from due east
            // We also translate the x-y planes to make bearing absolute 
            // Equation: b + a (based upon perspective)
            // b = (2 * PI - PI/4) (to make 0 degrees Due North, as Plink angle 0 degrees is Due East)
            // a = ( 2 * PI) - (angle) (to make bearings increase in a clockwise movement)

            // safeguard in case users does not pass a valid vector.
            if ((Vector)v != null)
            {
                // safeguard to ensure we do not return Bearing of 0 instead of 90 or 270
                if (DoublesTest.IsZero(v.x, epsilon) && DoublesTest.IsZero(v.y, epsilon))
                {
                    return 0;
                }
                else
                {
                    return VectorDraw.Geometry.Globals.RadiansToDegrees
                        (
                            (7.853981633974483 - v.Angle2DDirection()) % 6.283185307179586
                        );
                }
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Caluclate the surface Elevation of a Vector,
        /// 
        /// Alculated as the Z component of Vector as percent of length of X-Y component of vector length.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static double VectorElevation(Vector v)
        {
            // safeguard in case users does not pass a valid vector.
            if ((Vector)v != null)
            {
                // First we need distance along X-Y plane
                double xySurfaceDistance = Math.Sqrt(v.x * v.x + v.y * v.y);

                //safeguards for elevation calculation
                if (DoublesTest.IsZero(xySurfaceDistance, epsilon))
                {
                    return v.z > 0 ? 90 : -90;
                }
                else if (DoublesTest.IsZero(v.z, epsilon))
                {
                    return 0;
                }
                else
                {
                    // Perform Elevation Trigonometry and translate to degrees
                    return VectorDraw.Geometry.Globals.RadiansToDegrees(Math.Atan(v.z / xySurfaceDistance));
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Create a Unit Vector
        /// 
        /// Constructed using a Bearing Notation and Elevation Notation
        /// </summary>
        /// <param name="bearing"></param>
        /// <param name="elevation"></param>
        /// <returns></returns>
        public static Vector CreatePolarUnitVector(double bearing, double elevation)
        {
            // Safeguard ssituation where bearing is 90 degrees and elevation is 90, we arent concerned about bearing.
            if (DoublesTest.Equal(elevation, 90, epsilon))
            {
                return new Vector(0, 0, 1);
            }
            else if (DoublesTest.Equal(elevation, -90, epsilon))
            {
                return new Vector(0, 0, -1);
            }
            else
            {
                // Safeguard step
                Vector v = new Vector(
                    Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(bearing)),
                    Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(bearing)),
                    Math.Tan(VectorDraw.Geometry.Globals.DegreesToRadians(elevation)));

                v.Normalize();
                return v;
            }

        }

        /// <summary>
        /// Find the Minimum bounding rectangle for the given point set.
        /// </summary>
        /// <param name="points">Points to get the bounding rectangle for.</param>
        /// <returns>The four corner points of the minimal area rectangle enclosing the convex hull of the points.</returns>
        public static gPoints GetMinimalBoundingRectangle(gPoints points)
        {
            gPoints hull = classConvexHull.ConvexHull(points);
            int[] controlPoints = GetInitialControlPoints(hull);
            int currentControlPoint = -1;
            double minArea = double.MaxValue;
            gPoints minRectangle = null;

            // We need to iterate over the hull edges, and mark when we visit the parallel point. We then continue to iterate until each parallel edge has been visited
            bool[] visited = new bool[hull.Count];
            for (int i = 0; i < hull.Count; i++)
            {
                if (currentControlPoint >= 0) controlPoints[currentControlPoint] = (controlPoints[currentControlPoint] + 1) % hull.Count;
                currentControlPoint = GetNextEdge(hull, controlPoints);
                visited[controlPoints[currentControlPoint]] = true;
                //  get the corners of the minimal bounding rectangle
                gPoints rectangle = GetBoundingRectangle(hull, controlPoints, currentControlPoint);

                // keep the rectangle if it is smaller than the current one
                double rectangleArea = rectangle.Area();
                if (rectangleArea < minArea)
                {
                    minArea = rectangleArea;
                    minRectangle = rectangle;
                }

            }

            return minRectangle;
        }

        private static gPoints GetBoundingRectangle(gPoints hull, int[] controlPoints, int currentControlPoint)
        {
            // Empty polygon for the four corners
            gPoints boundingRectangle = new gPoints();

            // get the v[0 1] vector
            Vector edgeVector = GetSegmentVector(hull, controlPoints[currentControlPoint]);

            // get the direction those points are travelling in
            // the side v[3 0] is p[N)
            // the side v[2 3] is p[W]
            // the side v[1 2] is p[S]
            // the side v[0 1] is p[E] (original)
            Vector edgeDirection;
            switch (currentControlPoint)
            {
                case 1:
                    edgeDirection = new Vector(-edgeVector.y, edgeVector.x, 0);
                    break;
                case 2:
                    edgeDirection = new Vector(-edgeVector.x, -edgeVector.y, 0);
                    break;
                case 3:
                    edgeDirection = new Vector(edgeVector.y, -edgeVector.x, 0);
                    break;
                default:
                    edgeDirection = new Vector(edgeVector.x, edgeVector.y, 0);
                    break;
            }

            Vector edgeVectorPlus90 = new Vector(edgeDirection.y, -edgeDirection.x, 0);
            Vector edgeVectorPlus180 = new Vector(-edgeDirection.x, -edgeDirection.y, 0);
            Vector edgeVectorPlus270 = new Vector(-edgeDirection.y, edgeDirection.x, 0);

            gPoint calculationStep = new gPoint();

            // intersection of the sides through control points 0 and 1
            VectorDraw.Geometry.Globals.IntersectionLL2D(hull[controlPoints[0]], hull[controlPoints[0]] + edgeDirection, hull[controlPoints[1]], hull[controlPoints[1]] + edgeVectorPlus90, calculationStep);
            boundingRectangle.Add(new gPoint(calculationStep));

            // intersection of the sides through control points 1 and 2
            VectorDraw.Geometry.Globals.IntersectionLL2D(hull[controlPoints[1]], hull[controlPoints[1]] + edgeVectorPlus90, hull[controlPoints[2]], hull[controlPoints[2]] + edgeVectorPlus180, calculationStep);
            boundingRectangle.Add(new gPoint(calculationStep));

            // intersection of the sides through control points 2 and 3
            VectorDraw.Geometry.Globals.IntersectionLL2D(hull[controlPoints[2]], hull[controlPoints[2]] + edgeVectorPlus180, hull[controlPoints[3]], hull[controlPoints[3]] + edgeVectorPlus270, calculationStep);
            boundingRectangle.Add(new gPoint(calculationStep));

            // intersection of the sides through control points 3 and 0
            VectorDraw.Geometry.Globals.IntersectionLL2D(hull[controlPoints[3]], hull[controlPoints[3]] + edgeVectorPlus270, hull[controlPoints[0]], hull[controlPoints[0]] + edgeDirection, calculationStep);
            boundingRectangle.Add(new gPoint(calculationStep));

            return boundingRectangle;
        }

        // Determine the next unvisited edge to consider next

        // v[i]->v[i+1] produce u[0] = (v[i+1].x - v[i].x, v[i+1].y - v[i].y, 0)

        // Argmax of Dot Product between edgeVector and desired direction
        // u[0].v[1] = u.x
        // u[1].<-v[1] = -1 * u.y
        // u[2].<-v[2] = -1 * u.x
        // u[3].+v[3] = u.y
        /// <summary>
        /// Determines the next point in the control point series to be processed to ensure we reach the min-area rect.
        /// </summary>
        /// <param name="hull"></param>
        /// <param name="controlPoints"></param>
        /// <returns></returns>
        private static int GetNextEdge(gPoints hull, int[] controlPoints)
        {
            Vector v0 = GetSegmentVector(hull, controlPoints[0]);
            Vector v1 = GetSegmentVector(hull, controlPoints[1]);
            Vector v2 = GetSegmentVector(hull, controlPoints[2]);
            Vector v3 = GetSegmentVector(hull, controlPoints[3]);

            double u30x = v0.x; // *1
            double u30y = v0.y; // *1
            double u21x = -v1.y; // *-1
            double u21y = v1.x; // *-1 * -1
            double u32x = -v2.x; // *-1 * -1
            double u32y = -v2.y; // *-1
            double u03x = v3.y; // *1
            double u03y = -v3.x; // *1 * -1

            // Args max
            double dirX = 1;
            double dirY = 0;
            int next = -1;

            // Start heading right
            if (u30x >= 0 && u30y >= 0)
            {
                if (u30x * dirY < dirX * u30y)
                {
                    dirX = u30x;
                    dirY = u30y;
                    next = 0;
                }
            }
            // start heading down
            if (u21x >= 0 && u21y >= 0)
            {
                if (u21x * dirY < dirX * u21y)
                {
                    dirX = u21x;
                    dirY = u21y;
                    next = 1;
                }
            }

            // start heading left
            if (u32x >= 0 && u32y >= 0)
            {
                if (u32x * dirY < dirX * u32y)
                {
                    dirX = u32x;
                    dirY = u32y;
                    next = 2;
                }
            }

            // start heading up
            if (u03x >= 0 && u03y >= 0)
            {
                if (u03x * dirY < dirX * u03y)
                {
                    dirX = u03x;
                    dirY = u03y;
                    next = 3;
                }
            }
            return next;
        }

        /// <summary>
        /// Computes the segment vector from point i to i+1.
        /// </summary>
        /// <returns>Vector pointing from point i to i+1.</returns>
        private static Vector GetSegmentVector(gPoints hull, int i)
        {
            return new Vector(hull[(i + 1) % hull.Count] - hull[i]);
        }

        // To find the earliest argmin and argmax point occurance

        // Fit a rectangle around it
        //           fb +(min-y)
        //          +-------+
        //   fl +(min-x)  fr +(max-x)
        //          +-------+
        //           
        //           ft +(max-y)
        /// <summary>
        /// Calculates the initial control points in the convex hull for L, T, R and B
        /// </summary>
        /// <param name="hull">A convex shape defined by points</param>
        /// <returns>Control points in array L(0), T(1), R(2) and B(3)</returns>
        private static int[] GetInitialControlPoints(gPoints hull)
        {
            double mf = hull[0].x;
            double mr = mf;
            double mb = hull[0].y;
            double mt = mb;

            int fl = 0;
            int fr = 0;
            int ft = 0;
            int fb = 0;

            for (int i = 1; i < hull.Count; i++)
            {
                if (mf > hull[i].x)
                {
                    mf = hull[i].x;
                    fl = i;
                }
                if (mr < hull[i].x)
                {
                    mr = hull[i].x;
                    fr = i;
                }
                if (mb > hull[i].y)
                {
                    mb = hull[i].y;
                    fb = i;
                }
                if (mt < hull[i].y)
                {
                    mt = hull[i].y;
                    ft = i;
                }
            }

            return new int[] { fl, ft, fr, fb };
        }
    }
}
