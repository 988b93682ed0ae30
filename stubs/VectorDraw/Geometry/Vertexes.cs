// Stand-in for VectorDraw (a CAD system that can't be had here): polyline vertices (point plus bulge).
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class Vertex : gPoint
    {
        public double Bulge;

        public Vertex() { }
        public Vertex(gPoint p) : base(p) { }
        public Vertex(gPoint p, double bulge) : base(p) { Bulge = bulge; }
        public Vertex(double x, double y, double z) : base(x, y, z) { }
        public Vertex(Vertex v) : base(v) { Bulge = v.Bulge; }

        public gPoint VertexPoint { get { return new gPoint(x, y, z); } set { x = value.x; y = value.y; z = value.z; } }
        public gPoint AsgPoint() { return new gPoint(x, y, z); }
        public new Vertex Clone() { return new Vertex(this); }
    }

    [Serializable]
    public class Vertexes : List<Vertex>
    {
        public Vertexes() { }
        public Vertexes(gPoints pts) { foreach (gPoint p in pts) base.Add(new Vertex(p)); }
        public Vertexes(Vertexes verts) { foreach (Vertex v in verts) base.Add(new Vertex(v)); }

        public void Add(gPoint p) { base.Add(p as Vertex ?? new Vertex(p)); }
        public void Add(double x, double y, double z, double bulge) { base.Add(new Vertex(new gPoint(x, y, z), bulge)); }
        public void AddRange(gPoints pts) { foreach (gPoint p in pts) base.Add(new Vertex(p)); }
        public void RemoveAll() { Clear(); }
        public Vertexes Clone() { return new Vertexes(this); }

        public void makeClosed()
        {
            if (Count > 1 && !(this[0] == this[Count - 1])) base.Add(new Vertex(this[0]));
        }

        public gPoints AsgPoints()
        {
            gPoints r = new gPoints();
            foreach (Vertex v in this) r.Add(v.AsgPoint());
            return r;
        }

        public Box GetBox()
        {
            Box b = new Box();
            foreach (Vertex v in this) b.AddPoint(v);
            return b;
        }
    }
}
