// Stand-in for VectorDraw (a CAD system that can't be had here): a custom figure made of entities built by
// FillShapeEntities, placed by its object coordinate system (Origin, Rotation, Scales, ExtrusionVector).
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdShape : vdFigure
    {
        gPoint mOrigin = new gPoint();
        double mRotation;
        Vector mScales = new Vector(1, 1, 1);
        Vector mExtrusion = new Vector(0, 0, 1);
        vdEntities mShapeEntities;

        public virtual gPoint Origin { get { return mOrigin; } set { AddHistory("Origin", value); mOrigin = value; } }
        public virtual double Rotation { get { return mRotation; } set { AddHistory("Rotation", value); mRotation = value; } }
        public virtual Vector Scales { get { return mScales; } set { mScales = value; } }
        public virtual Vector ExtrusionVector { get { return mExtrusion; } set { mExtrusion = value; } }

        /// <summary>Object to world: scale, rotate about Z, extrusion coordinate system, then move to Origin.</summary>
        public Matrix ECSMatrix
        {
            get
            {
                Matrix m = new Matrix();
                Vector s = Scales ?? new Vector(1, 1, 1);
                m.ScaleMatrix(s.x, s.y, s.z);
                m.RotateZMatrix(Rotation);
                m.ApplyECS2WCS(ExtrusionVector);
                m.TranslateMatrix(Origin ?? new gPoint());
                return m;
            }
        }

        /// <summary>Builds the shape's entities in object coordinates.</summary>
        public virtual void FillShapeEntities(ref vdEntities entities) { }

        /// <summary>The entities of the shape (object coordinates), built again after each Update when next needed.</summary>
        public vdEntities ShapeEntities
        {
            get
            {
                if (mShapeEntities == null) Rebuild();
                return mShapeEntities;
            }
        }

        void Rebuild()
        {
            vdEntities ents = new vdEntities();
            ents.SetUnRegisterDocument(Document);
            mShapeEntities = ents;
            if (Document == null) return;
            Document.UndoHistory.PushEnable(false);
            try { FillShapeEntities(ref ents); }
            finally { Document.UndoHistory.PopEnable(); }
            mShapeEntities = ents ?? new vdEntities();
        }

        public override void Update()
        {
            base.Update();
            mShapeEntities = null;
        }

        protected internal override void AddBoundPoints(Box box)
        {
            Matrix m = ECSMatrix;
            foreach (vdFigure f in ShapeEntities)
            {
                Box b = f.BoundingBox;
                if (!b.IsEmpty) box.AddBox(m.Transform(b));
            }
            if (box.IsEmpty && Origin != null) box.AddPoint(Origin);
        }

        public override gPoints GetGripPoints()
        {
            gPoints g = new gPoints();
            g.Add(new gPoint());
            ECSMatrix.Transform(g);
            return g;
        }

        /// <summary>Moves Origin (through the virtual setter) and turns Rotation with the matrix.</summary>
        public override void Transformby(Matrix mat)
        {
            if (mat == null || mat.IsUnitMatrix()) return;
            gPoint o = Origin ?? new gPoint();
            Origin = mat.Transform(o);
            Vector x = mat.Transform(new Vector(Math.Cos(Rotation), Math.Sin(Rotation), 0));
            double r = Globals.FixAngle(Math.Atan2(x.y, x.x));
            if (Math.Abs(Globals.FixAngle(r - Rotation)) > 1e-12 && Math.Abs(Globals.FixAngle(r - Rotation) - Globals.VD_TWOPI) > 1e-12)
                Rotation = r;
        }

        /// <summary>The shape's entities as world-placed copies, not registered to the document.</summary>
        public override vdEntities Explode()
        {
            vdEntities ret = base.Explode();
            Matrix m = ECSMatrix;
            foreach (vdFigure f in ShapeEntities)
            {
                vdFigure c = f.Clone(Document) as vdFigure;
                if (c == null) continue;
                c.Transformby(m);
                ret.AddItem(c);
            }
            return ret;
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mOrigin, "Origin");
            serializer.Serialize(mRotation, "Rotation");
            serializer.Serialize(mScales, "Scales");
            serializer.Serialize(mExtrusion, "ExtrusionVector");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            switch (fieldname)
            {
                case "Origin": mOrigin = (gPoint)value; return true;
                case "Rotation": mRotation = (double)value; return true;
                case "Scales": mScales = (Vector)value; return true;
                case "ExtrusionVector": mExtrusion = (Vector)value; return true;
            }
            return false;
        }
    }
}
