// Stand-in for VectorDraw (a CAD system that can't be had here): axis-aligned bounding box.
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class Box
    {
        gPoint mMin, mMax;

        public Box() { }
        public Box(gPoint a, gPoint b) { AddPoint(a); AddPoint(b); }
        public Box(Box b) { AddBox(b); }

        public bool IsEmpty { get { return mMin == null; } }
        public gPoint Min { get { return mMin == null ? new gPoint() : mMin.Clone(); } }
        public gPoint Max { get { return mMax == null ? new gPoint() : mMax.Clone(); } }
        public gPoint LowerLeft { get { return Min; } }
        public gPoint UpperRight { get { return Max; } }
        public gPoint UpperLeft { get { gPoint p = Min; p.y = Max.y; return p; } }
        public gPoint LowerRight { get { gPoint p = Max; p.y = Min.y; return p; } }
        public double Left { get { return Min.x; } }
        public double Right { get { return Max.x; } }
        public double Bottom { get { return Min.y; } }
        public double Top { get { return Max.y; } }
        public double Width { get { return IsEmpty ? 0 : mMax.x - mMin.x; } }
        public double Height { get { return IsEmpty ? 0 : mMax.y - mMin.y; } }
        public double Thickness { get { return IsEmpty ? 0 : mMax.z - mMin.z; } }
        public gPoint MidPoint { get { return IsEmpty ? new gPoint() : gPoint.MidPoint(mMin, mMax); } }

        public void Empty() { mMin = mMax = null; }

        public void AddPoint(gPoint p)
        {
            if (p == null) return;
            if (mMin == null) { mMin = p.Clone(); mMax = p.Clone(); return; }
            mMin.x = Math.Min(mMin.x, p.x); mMin.y = Math.Min(mMin.y, p.y); mMin.z = Math.Min(mMin.z, p.z);
            mMax.x = Math.Max(mMax.x, p.x); mMax.y = Math.Max(mMax.y, p.y); mMax.z = Math.Max(mMax.z, p.z);
        }
        public void AddPoints(IEnumerable<gPoint> pts) { foreach (gPoint p in pts) AddPoint(p); }
        public void AddBox(Box b) { if (b != null && !b.IsEmpty) { AddPoint(b.mMin); AddPoint(b.mMax); } }

        /// <summary>Grows the box by w on every side.</summary>
        public void AddWidth(double w)
        {
            if (IsEmpty) return;
            mMin.x -= w; mMin.y -= w; mMin.z -= w; mMax.x += w; mMax.y += w; mMax.z += w;
        }

        /// <summary>Replaces the box by the box of its transformed corners.</summary>
        public void TransformBy(Matrix mat)
        {
            if (IsEmpty) return;
            Box b = mat.Transform(this);
            mMin = b.mMin; mMax = b.mMax;
        }

        public bool PointInBox(gPoint p)
        {
            return !IsEmpty && p.x >= mMin.x && p.x <= mMax.x && p.y >= mMin.y && p.y <= mMax.y;
        }

        public gPoints GetCorners()
        {
            gPoints r = new gPoints();
            if (IsEmpty) return r;
            foreach (double z in new[] { mMin.z, mMax.z })
            {
                r.Add(mMin.x, mMin.y, z); r.Add(mMax.x, mMin.y, z); r.Add(mMax.x, mMax.y, z); r.Add(mMin.x, mMax.y, z);
            }
            return r;
        }

        public Box Clone() { Box b = new Box(); b.AddBox(this); return b; }
    }
}
