// Stand-in for VectorDraw (a CAD system that can't be had here): lines, arcs, circles, polylines and infinite lines.
// Measures (length, point at distance, intersections) are computed on the curve's points; arcs are sampled finely.
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdFigures
{
    public partial class vdCurve : vdFigure
    {
        vdHatchProperties mHatch;

        public vdHatchProperties HatchProperties { get { return mHatch; } set { mHatch = value; } }

        /// <summary>The curve as points (world); segments &lt;= 0 means the default resolution.</summary>
        public virtual gPoints GetSamplePoints(int segments, double tolerance) { return new gPoints(); }
        public gPoints GetSamplePoints(int segments) { return GetSamplePoints(segments, 0); }
        protected gPoints Samples { get { return GetSamplePoints(0, 0); } }

        public virtual bool IsClosed { get { return false; } }

        protected internal override void AddBoundPoints(Box box) { box.AddPoints(Samples); }

        public virtual double Length() { return Samples.Length(); }

        public virtual gPoint getPointAtDist(double dist)
        {
            gPoints s = Samples;
            if (s.Count == 0) return null;
            if (dist < 0) return null;
            for (int i = 1; i < s.Count; i++)
            {
                double d = s[i - 1].Distance3D(s[i]);
                if (dist <= d + 1e-12)
                {
                    double t = d == 0 ? 0 : dist / d;
                    return new gPoint(s[i - 1].x + (s[i].x - s[i - 1].x) * t, s[i - 1].y + (s[i].y - s[i - 1].y) * t, s[i - 1].z + (s[i].z - s[i - 1].z) * t);
                }
                dist -= d;
            }
            return dist <= 1e-9 ? s[s.Count - 1].Clone() : null;
        }

        /// <summary>Distance along the curve to the point nearest to pt.</summary>
        public virtual double getDistAtPoint(gPoint pt)
        {
            gPoints s = Samples;
            double best = double.MaxValue, at = 0, acc = 0;
            for (int i = 1; i < s.Count; i++)
            {
                double d = s[i - 1].Distance3D(s[i]);
                double t = Math.Max(0, Math.Min(1, ProjectT(s[i - 1], s[i], pt)));
                gPoint q = Lerp(s[i - 1], s[i], t);
                double e = q.Distance2D(pt);
                if (e < best) { best = e; at = acc + d * t; }
                acc += d;
            }
            return at;
        }

        /// <summary>True if pt lies on the curve (within a small tolerance); extend treats the ends as unbounded.</summary>
        public virtual bool PointOnCurve(gPoint pt, bool extend)
        {
            gPoints s = Samples;
            double tol = 1e-6 * Math.Max(1, Math.Max(Math.Abs(pt.x), Math.Abs(pt.y)));
            for (int i = 1; i < s.Count; i++)
            {
                double t = ProjectT(s[i - 1], s[i], pt);
                if (!extend) t = Math.Max(0, Math.Min(1, t));
                if (Lerp(s[i - 1], s[i], t).Distance2D(pt) <= tol) return true;
            }
            return false;
        }

        internal static double ProjectT(gPoint a, gPoint b, gPoint p)
        {
            double dx = b.x - a.x, dy = b.y - a.y, l2 = dx * dx + dy * dy;
            if (l2 == 0) return 0;
            return ((p.x - a.x) * dx + (p.y - a.y) * dy) / l2;
        }

        internal static gPoint Lerp(gPoint a, gPoint b, double t)
        {
            return new gPoint(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        /// <summary>Segments of the curve for intersections: unbounded ends for infinite lines.</summary>
        internal virtual bool ExtendStart { get { return false; } }
        internal virtual bool ExtendEnd { get { return false; } }

        /// <summary>Adds to points the XY intersections of this curve with another curve; returns true if any.</summary>
        public bool IntersectWith(vdFigure other, VdConstInters mode, gPoints points)
        {
            vdCurve c = other as vdCurve;
            if (c == null || points == null) return false;
            gPoints a = Samples, b = c.Samples;
            bool extA = mode == VdConstInters.VdIntExtendThis || mode == VdConstInters.VdIntExtendBoth;
            bool extB = mode == VdConstInters.VdIntExtendArgument || mode == VdConstInters.VdIntExtendBoth;
            int before = points.Count;
            for (int i = 1; i < a.Count; i++)
                for (int j = 1; j < b.Count; j++)
                {
                    gPoint p1 = a[i - 1], p2 = a[i], p3 = b[j - 1], p4 = b[j];
                    double d = (p2.x - p1.x) * (p4.y - p3.y) - (p2.y - p1.y) * (p4.x - p3.x);
                    if (Math.Abs(d) < 1e-300) continue;
                    double t = ((p3.x - p1.x) * (p4.y - p3.y) - (p3.y - p1.y) * (p4.x - p3.x)) / d;
                    double u = ((p3.x - p1.x) * (p2.y - p1.y) - (p3.y - p1.y) * (p2.x - p1.x)) / d;
                    const double e = 1e-12;
                    bool okT = (t >= -e || (i == 1 && (extA || ExtendStart))) && (t <= 1 + e || (i == a.Count - 1 && (extA || ExtendEnd)));
                    bool okU = (u >= -e || (j == 1 && (extB || c.ExtendStart))) && (u <= 1 + e || (j == b.Count - 1 && (extB || c.ExtendEnd)));
                    if (!okT || !okU) continue;
                    gPoint p = Lerp(p1, p2, t);
                    if (points.FindItem(p, 1e-9) < 0) points.Add(p);
                }
            return points.Count > before;
        }

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            return base.IsTableObjectDependOn(table) || (mHatch != null && mHatch.IsTableObjectDependOn(table));
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            if (mHatch != null) serializer.Serialize(mHatch, "HatchProperties");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname != "HatchProperties") return false;
            mHatch = (vdHatchProperties)value;
            return true;
        }
    }

    public partial class vdLine : vdCurve
    {
        gPoint mStart = new gPoint(), mEnd = new gPoint();

        public vdLine() { }
        public vdLine(gPoint start, gPoint end) { mStart = start; mEnd = end; }
        public vdLine(vdDocument doc, gPoint start, gPoint end) : this(start, end) { SetUnRegisterDocument(doc); setDocumentDefaults(); }

        public gPoint StartPoint { get { return mStart; } set { AddHistory("StartPoint", value); mStart = value; } }
        public gPoint EndPoint { get { return mEnd; } set { AddHistory("EndPoint", value); mEnd = value; } }

        public override gPoints GetSamplePoints(int segments, double tolerance) { return new gPoints { mStart, mEnd }; }
        public override gPoints GetGripPoints() { return new gPoints { mStart.Clone(), gPoint.MidPoint(mStart, mEnd), mEnd.Clone() }; }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null) return;
            gPoint d = new gPoint(dx, dy, dz);
            bool s = Indexes.Contains(0) || Indexes.Contains(1), e = Indexes.Contains(2) || Indexes.Contains(1);
            if (s) StartPoint = mStart + d;
            if (e) EndPoint = mEnd + d;
        }

        public override void Transformby(Matrix mat) { StartPoint = mat.Transform(mStart); EndPoint = mat.Transform(mEnd); }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mStart, "StartPoint");
            serializer.Serialize(mEnd, "EndPoint");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "StartPoint") mStart = (gPoint)value;
            else if (fieldname == "EndPoint") mEnd = (gPoint)value;
            else return false;
            return true;
        }
    }

    /// <summary>A line through BasePoint along Direction, unbounded at one or both ends.</summary>
    public partial class vdInfinityLine : vdCurve
    {
        public enum InfinityTypes { Both = 0, Ray = 1 }
        gPoint mBase = new gPoint();
        Vector mDir = new Vector(1, 0, 0);

        public vdInfinityLine() { }
        public vdInfinityLine(gPoint basePoint, Vector direction) { mBase = basePoint; mDir = direction; }

        public gPoint BasePoint { get { return mBase; } set { mBase = value; } }
        public Vector Direction { get { return mDir; } set { mDir = value; } }
        public InfinityTypes InfinityType { get; set; }

        internal override bool ExtendStart { get { return InfinityType == InfinityTypes.Both; } }
        internal override bool ExtendEnd { get { return true; } }

        public override gPoints GetSamplePoints(int segments, double tolerance)
        {
            Vector d = mDir.Clone();
            d.Normalize();
            return new gPoints { InfinityType == InfinityTypes.Both ? mBase + d * -1 : mBase.Clone(), mBase + d };
        }

        protected internal override void AddBoundPoints(Box box) { box.AddPoint(mBase); }

        public override void Transformby(Matrix mat)
        {
            gPoint p2 = mat.Transform(mBase + mDir);
            mBase = mat.Transform(mBase);
            mDir = new Vector(mBase, p2);
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mBase, "BasePoint");
            serializer.Serialize(mDir, "Direction");
            serializer.Serialize(InfinityType, "InfinityType");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "BasePoint") mBase = (gPoint)value;
            else if (fieldname == "Direction") mDir = (Vector)value;
            else if (fieldname == "InfinityType") InfinityType = (InfinityTypes)value;
            else return false;
            return true;
        }
    }

    public partial class vdArc : vdCurve
    {
        gPoint mCenter = new gPoint();
        double mRadius = 1, mStart, mEnd = Math.PI * 2;

        public gPoint Center { get { return mCenter; } set { AddHistory("Center", value); mCenter = value; } }
        public double Radius { get { return mRadius; } set { AddHistory("Radius", value); mRadius = value; } }
        public double StartAngle { get { return mStart; } set { mStart = value; } }
        public double EndAngle { get { return mEnd; } set { mEnd = value; } }

        public override gPoints GetSamplePoints(int segments, double tolerance)
        {
            if (segments <= 0) segments = 128;
            gPoints p = Globals.GetArcSamplePoints(segments, mRadius, mStart, mEnd);
            Matrix m = new Matrix();
            m.TranslateMatrix(mCenter);
            m.Transform(p);
            return p;
        }

        public override double Length() { return mRadius * Globals.FixAngle(mEnd - mStart); }

        public override void Transformby(Matrix mat)
        {
            Vector x = mat.Transform(new Vector(1, 0, 0));
            double rot = Math.Atan2(x.y, x.x);
            Center = mat.Transform(mCenter);
            Radius = mRadius * mat.Properties.GetScaleXY();
            mStart = Globals.FixAngle(mStart + rot);
            mEnd = Globals.FixAngle(mEnd + rot);
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mCenter, "Center");
            serializer.Serialize(mRadius, "Radius");
            serializer.Serialize(mStart, "StartAngle");
            serializer.Serialize(mEnd, "EndAngle");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "Center") mCenter = (gPoint)value;
            else if (fieldname == "Radius") mRadius = (double)value;
            else if (fieldname == "StartAngle") mStart = (double)value;
            else if (fieldname == "EndAngle") mEnd = (double)value;
            else return false;
            return true;
        }
    }

    public partial class vdCircle : vdCurve
    {
        gPoint mCenter = new gPoint();
        double mRadius = 1;

        public vdCircle() { }
        public vdCircle(vdDocument doc, gPoint center, double radius) { SetUnRegisterDocument(doc); setDocumentDefaults(); mCenter = center; mRadius = radius; }

        public gPoint Center { get { return mCenter; } set { AddHistory("Center", value); mCenter = value; } }
        public double Radius { get { return mRadius; } set { AddHistory("Radius", value); mRadius = value; } }
        /// <summary>Drawn facing the viewer (not used by the stand-in, which does not render).</summary>
        public bool AlignToView { get; set; }
        public override bool IsClosed { get { return true; } }

        public override gPoints GetSamplePoints(int segments, double tolerance)
        {
            if (segments <= 0) segments = 128;
            gPoints p = Globals.GetArcSamplePoints(segments, mRadius, 0, 0);
            Matrix m = new Matrix();
            m.TranslateMatrix(mCenter);
            m.Transform(p);
            return p;
        }

        public override double Length() { return 2 * Math.PI * mRadius; }

        protected internal override void AddBoundPoints(Box box)
        {
            box.AddPoint(new gPoint(mCenter.x - mRadius, mCenter.y - mRadius, mCenter.z));
            box.AddPoint(new gPoint(mCenter.x + mRadius, mCenter.y + mRadius, mCenter.z));
        }

        public override gPoints GetGripPoints() { return new gPoints { mCenter.Clone() }; }

        public override void Transformby(Matrix mat)
        {
            Center = mat.Transform(mCenter);
            Radius = mRadius * mat.Properties.GetScaleXY();
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mCenter, "Center");
            serializer.Serialize(mRadius, "Radius");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "Center") mCenter = (gPoint)value;
            else if (fieldname == "Radius") mRadius = (double)value;
            else return false;
            return true;
        }
    }

    public partial class vdPolyline : vdCurve
    {
        Vertexes mVertexes = new Vertexes();

        public vdPolyline() { }
        public vdPolyline(vdDocument doc, Vertexes vertexes) { SetUnRegisterDocument(doc); setDocumentDefaults(); mVertexes = vertexes; }

        public Vertexes VertexList { get { return mVertexes; } set { AddHistory("VertexList", value); mVertexes = value; } }
        public VdConstSplineFlag SPlineFlag { get; set; }
        public VdConstPlineFlag Flag { get; set; }
        public override bool IsClosed { get { return Flag == VdConstPlineFlag.PlFlagCLOSE; } }

        /// <summary>The vertices, with bulged segments sampled as arcs and the closing segment when closed.</summary>
        public override gPoints GetSamplePoints(int segments, double tolerance)
        {
            gPoints r = new gPoints();
            int n = mVertexes.Count;
            int last = IsClosed ? n : n - 1;
            if (n > 0) r.Add(mVertexes[0].AsgPoint());
            for (int i = 0; i < last; i++)
            {
                Vertex a = mVertexes[i], b = mVertexes[(i + 1) % n];
                gPoint c; double rad, sa, ea;
                if (Math.Abs(a.Bulge) > 1e-12 && Globals.Bulge2Arc(a, b, out c, out rad, out sa, out ea))
                {
                    int k = Math.Max(4, segments > 0 ? segments : 32);
                    double sweep = Globals.FixAngle(ea - sa), from = Globals.GetAngle(c, a);
                    double dir = a.Bulge > 0 ? 1 : -1;
                    for (int j = 1; j < k; j++)
                    {
                        double ang = from + dir * sweep * j / k;
                        r.Add(new gPoint(c.x + Math.Cos(ang) * rad, c.y + Math.Sin(ang) * rad, a.z + (b.z - a.z) * j / k));
                    }
                }
                r.Add(b.AsgPoint());
            }
            return r;
        }

        /// <summary>
        /// The polyline moved sideways by offset (straight segments; corners where the moved segments meet). A positive
        /// offset moves a closed polyline outwards, an open one to the left.
        /// </summary>
        public vdCurves getOffsetCurve(double offset)
        {
            vdCurves ret = new vdCurves();
            gPoints pts = mVertexes.AsgPoints();
            bool closed = IsClosed || (pts.Count > 2 && pts[0] == pts[pts.Count - 1]);
            if (pts.Count > 2 && pts[0] == pts[pts.Count - 1]) pts.RemoveAt(pts.Count - 1);
            if (pts.Count < 2) return ret;
            double side = closed && pts.SignedArea() > 0 ? -1 : 1;
            int nSeg = closed ? pts.Count : pts.Count - 1;
            gPoint[] a = new gPoint[nSeg], b = new gPoint[nSeg];
            for (int i = 0; i < nSeg; i++)
            {
                gPoint p = pts[i], q = pts[(i + 1) % pts.Count];
                double len = p.Distance2D(q);
                if (len == 0) len = 1;
                double nx = (q.y - p.y) / len * offset * side, ny = -(q.x - p.x) / len * offset * side;
                if (!closed) { nx = -nx; ny = -ny; }
                a[i] = new gPoint(p.x + nx, p.y + ny, p.z);
                b[i] = new gPoint(q.x + nx, q.y + ny, q.z);
            }
            Vertexes v = new Vertexes();
            for (int i = 0; i < pts.Count; i++)
            {
                int prev = i - 1, next = i;
                if (!closed && i == 0) { v.Add(a[0]); continue; }
                if (!closed && i == pts.Count - 1) { v.Add(b[nSeg - 1]); continue; }
                if (prev < 0) prev = nSeg - 1;
                gPoint x = new gPoint();
                v.Add(Globals.IntersectionLL2D(a[prev], b[prev], a[next], b[next], x) ? x : b[prev]);
            }
            vdPolyline pl = new vdPolyline();
            pl.SetUnRegisterDocument(Document);
            pl.MatchProperties(this, Document);
            pl.VertexList = v;
            pl.Flag = closed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;
            ret.AddItem(pl);
            return ret;
        }

        /// <summary>Index of the segment (from vertex i to i+1) on which pt lies, or -1.</summary>
        public int SegmentIndexFromPoint(gPoint pt, double tolerance)
        {
            int n = mVertexes.Count, last = IsClosed ? n : n - 1;
            for (int i = 0; i < last; i++)
            {
                gPoint a = mVertexes[i], b = mVertexes[(i + 1) % n];
                if (Lerp(a, b, Math.Max(0, Math.Min(1, ProjectT(a, b, pt)))).Distance2D(pt) <= tolerance) return i;
            }
            return -1;
        }

        /// <summary>The segment from vertex index to the next as a line (bulges are ignored).</summary>
        public vdFigure GetFigureAtSegmentIndex(int index)
        {
            int n = mVertexes.Count;
            if (index < 0 || index >= (IsClosed ? n : n - 1)) return null;
            vdLine l = new vdLine(mVertexes[index].AsgPoint(), mVertexes[(index + 1) % n].AsgPoint());
            l.SetUnRegisterDocument(Document);
            l.MatchProperties(this, Document);
            return l;
        }

        public override gPoints GetGripPoints() { return mVertexes.AsgPoints(); }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null) return;
            foreach (int i in Indexes)
                if (i >= 0 && i < mVertexes.Count) { mVertexes[i].x += dx; mVertexes[i].y += dy; mVertexes[i].z += dz; }
        }

        public override void Transformby(Matrix mat) { mat.Transform(mVertexes); }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mVertexes, "VertexList");
            serializer.Serialize(Flag, "Flag");
            serializer.Serialize(SPlineFlag, "SPlineFlag");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "VertexList") mVertexes = (Vertexes)value;
            else if (fieldname == "Flag") Flag = (VdConstPlineFlag)value;
            else if (fieldname == "SPlineFlag") SPlineFlag = (VdConstSplineFlag)value;
            else return false;
            return true;
        }
    }
}

namespace VectorDraw.Professional.vdCollections
{
    public partial class vdCurves : vdCollection<vdFigures.vdCurve>
    {
    }
}

namespace VectorDraw.Professional.Constants
{
    public enum VdConstPlineFlag { PlFlagOPEN = 0, PlFlagCLOSE = 1 }
}
