// Stand-in for VectorDraw (a CAD system that can't be had here): text, rectangles, images, polyfaces, viewports
// and block inserts, with the properties the program sets and bounding boxes from their points.
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>A figure placed by an insertion point, a size and a rotation.</summary>
    public partial class vdPlacedFigure : vdFigure
    {
        gPoint mInsertion = new gPoint();
        double mRotation;
        vdHatchProperties mHatch;

        public gPoint InsertionPoint { get { return mInsertion; } set { AddHistory("InsertionPoint", value); mInsertion = value; } }
        public virtual double Rotation { get { return mRotation; } set { AddHistory("Rotation", value); mRotation = value; } }
        public vdHatchProperties HatchProperties { get { return mHatch; } set { mHatch = value; } }

        /// <summary>Width and height of the figure in its own axes (before rotation).</summary>
        protected virtual void GetSize(out double w, out double h) { w = 0; h = 0; }
        /// <summary>Offset of the lower-left corner from the insertion point (own axes).</summary>
        protected virtual gPoint LowerLeftOffset(double w, double h) { return new gPoint(); }

        public gPoints GetCorners()
        {
            double w, h;
            GetSize(out w, out h);
            gPoint o = LowerLeftOffset(w, h);
            gPoints p = new gPoints { new gPoint(o.x, o.y), new gPoint(o.x + w, o.y), new gPoint(o.x + w, o.y + h), new gPoint(o.x, o.y + h) };
            Matrix m = new Matrix();
            m.RotateZMatrix(mRotation);
            m.TranslateMatrix(mInsertion);
            m.Transform(p);
            return p;
        }

        protected internal override void AddBoundPoints(Box box) { box.AddPoints(GetCorners()); }
        public override gPoints GetGripPoints() { return new gPoints { mInsertion.Clone() }; }

        public override void Transformby(Matrix mat)
        {
            Vector x = mat.Transform(new Vector(Math.Cos(mRotation), Math.Sin(mRotation), 0));
            double scale = mat.Properties.GetScaleXY();
            InsertionPoint = mat.Transform(mInsertion);
            mRotation = Globals.FixAngle(Math.Atan2(x.y, x.x));
            if (Math.Abs(scale - 1) > 1e-12) Scale(scale);
        }

        protected virtual void Scale(double factor) { }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mInsertion, "InsertionPoint");
            serializer.Serialize(mRotation, "Rotation");
            if (mHatch != null) serializer.Serialize(mHatch, "HatchProperties");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "InsertionPoint") mInsertion = (gPoint)value;
            else if (fieldname == "Rotation") mRotation = (double)value;
            else if (fieldname == "HatchProperties") mHatch = (vdHatchProperties)value;
            else return false;
            return true;
        }
    }

    public partial class vdText : vdPlacedFigure
    {
        string mText = "";
        double mHeight = 1;

        public vdText() { }
        public vdText(vdDocument doc, string text, gPoint insertion, double height)
        {
            SetUnRegisterDocument(doc); setDocumentDefaults(); mText = text; InsertionPoint = insertion; mHeight = height;
        }

        public string TextString { get { return mText; } set { AddHistory("TextString", value); mText = value ?? ""; } }
        public double Height { get { return mHeight; } set { AddHistory("Height", value); mHeight = value; } }
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; }
        public gPoint AlignmentPoint { get; set; } = new gPoint();
        public vdTextstyle Style { get; set; }
        public double WidthFactor { get; set; } = 1;

        public override void setDocumentDefaults()
        {
            base.setDocumentDefaults();
            if (Document != null) Style = Document.TextStyles.Standard;
        }

        /// <summary>Plain text metrics: each character is 0.8 of the height wide (the stand-in has no fonts).</summary>
        protected override void GetSize(out double w, out double h)
        {
            int longest = 0;
            foreach (string line in mText.Split('\n')) longest = Math.Max(longest, line.TrimEnd('\r').Length);
            w = longest * mHeight * 0.8 * WidthFactor;
            h = mHeight * Math.Max(1, mText.Split('\n').Length);
        }

        protected override gPoint LowerLeftOffset(double w, double h)
        {
            double x = 0, y = 0;
            switch (HorJustify)
            {
                case VdConstHorJust.VdTextHorCenter: case VdConstHorJust.VdTextAlignMid: x = -w / 2; break;
                case VdConstHorJust.VdTextHorRight: x = -w; break;
            }
            switch (VerJustify)
            {
                case VdConstVerJust.VdTextVerCenter: y = -h / 2; break;
                case VdConstVerJust.VdTextVerTop: y = -h; break;
                case VdConstVerJust.VdTextVerBottom: y = -mHeight * 0.2; break;
            }
            if (HorJustify == VdConstHorJust.VdTextAlignMid) y = -h / 2;
            return new gPoint(x, y);
        }

        protected override void Scale(double factor) { mHeight *= factor; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mText, "TextString");
            serializer.Serialize(mHeight, "Height");
            serializer.Serialize(HorJustify, "HorJustify");
            serializer.Serialize(VerJustify, "VerJustify");
            serializer.Serialize(AlignmentPoint, "AlignmentPoint");
            serializer.Serialize(WidthFactor, "WidthFactor");
            if (Style != null) serializer.Serialize(Style.Handle, "StyleHandle");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            switch (fieldname)
            {
                case "TextString": mText = (string)value; return true;
                case "Height": mHeight = (double)value; return true;
                case "HorJustify": HorJustify = (VdConstHorJust)value; return true;
                case "VerJustify": VerJustify = (VdConstVerJust)value; return true;
                case "AlignmentPoint": AlignmentPoint = (gPoint)value; return true;
                case "WidthFactor": WidthFactor = (double)value; return true;
                case "StyleHandle": Style = deserializer.FindTable<vdTextstyle>((vdHandle)value) ?? (deserializer.Document == null ? null : deserializer.Document.TextStyles.Standard); return true;
            }
            return false;
        }
    }

    /// <summary>A rectangle from InsertionPoint (lower left) with Width and Height, turned by Rotation.</summary>
    public partial class vdRect : vdPlacedFigure
    {
        public double Width { get; set; }
        public double Height { get; set; }

        protected override void GetSize(out double w, out double h) { w = Width; h = Height; }
        protected override void Scale(double factor) { Width *= factor; Height *= factor; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(Width, "Width");
            serializer.Serialize(Height, "Height");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "Width") Width = (double)value;
            else if (fieldname == "Height") Height = (double)value;
            else return false;
            return true;
        }
    }

    /// <summary>A raster image of an image definition, placed like a rectangle.</summary>
    public partial class vdImage : vdRect
    {
        public vdImageDef ImageDefinition { get; set; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            if (ImageDefinition != null) serializer.Serialize(ImageDefinition.Handle, "ImageDefinitionHandle");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname != "ImageDefinitionHandle") return false;
            ImageDefinition = deserializer.FindTable<vdImageDef>((vdHandle)value);
            return true;
        }
    }

    /// <summary>A block reference placed at InsertionPoint.</summary>
    public partial class vdInsert : vdPlacedFigure
    {
    }

    /// <summary>A paper-space window onto the model, centred at Center.</summary>
    public partial class vdViewport : vdFigure
    {
        public gPoint Center { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }

        protected internal override void AddBoundPoints(Box box)
        {
            box.AddPoint(new gPoint(Center.x - Width / 2, Center.y - Height / 2, Center.z));
            box.AddPoint(new gPoint(Center.x + Width / 2, Center.y + Height / 2, Center.z));
        }

        public override void Transformby(Matrix mat) { Center = mat.Transform(Center); }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(Center, "Center");
            serializer.Serialize(Width, "Width");
            serializer.Serialize(Height, "Height");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "Center") Center = (gPoint)value;
            else if (fieldname == "Width") Width = (double)value;
            else if (fieldname == "Height") Height = (double)value;
            else return false;
            return true;
        }
    }

    /// <summary>A mesh of faces; each face names 4 vertex indexes (1-based, negative = hidden edge) and a colour.</summary>
    public partial class vdPolyface : vdFigure
    {
        gPoints mVertexes = new gPoints();
        Int32Array mFaces = new Int32Array();

        public gPoints VertexList { get { return mVertexes; } set { mVertexes = value; } }
        public Int32Array FaceList { get { return mFaces; } set { mFaces = value; } }

        public void AddFaceItem(int v1, int v2, int v3, int v4, int color)
        {
            mFaces.AddRange(new[] { v1, v2, v3, v4, color });
        }

        protected internal override void AddBoundPoints(Box box) { box.AddPoints(mVertexes); }
        public override void Transformby(Matrix mat) { mat.Transform(mVertexes); }

        /// <summary>Cuts the faces by the plane through origin with the given normal and keeps the part behind it.</summary>
        public void Slice(gPoint origin, Vector normal)
        {
            gPoints verts = new gPoints();
            Int32Array faces = new Int32Array();
            for (int f = 0; f + 4 < mFaces.Count; f += 5)
            {
                List<gPoint> poly = new List<gPoint>();
                for (int k = 0; k < 4; k++)
                {
                    int idx = Math.Abs(mFaces[f + k]) - 1;
                    if (idx < 0 || idx >= mVertexes.Count) continue;
                    gPoint p = mVertexes[idx];
                    if (poly.Count == 0 || !(poly[poly.Count - 1] == p)) poly.Add(p);
                }
                if (poly.Count > 1 && poly[0] == poly[poly.Count - 1]) poly.RemoveAt(poly.Count - 1);
                List<gPoint> kept = new List<gPoint>();
                for (int i = 0; i < poly.Count; i++)
                {
                    gPoint a = poly[i], b = poly[(i + 1) % poly.Count];
                    double da = new Vector(a - origin).Dot(normal), db = new Vector(b - origin).Dot(normal);
                    if (da <= 0) kept.Add(a);
                    if ((da < 0 && db > 0) || (da > 0 && db < 0)) kept.Add(vdCurve.Lerp(a, b, da / (da - db)));
                }
                if (kept.Count == 4)
                {
                    int b0 = verts.Count;
                    verts.AddRange(kept);
                    faces.AddRange(new[] { b0 + 1, b0 + 2, b0 + 3, b0 + 4, mFaces[f + 4] });
                    continue;
                }
                // the kept piece as a fan of triangles
                for (int t = 1; t + 1 < kept.Count; t++)
                {
                    int b0 = verts.Count;
                    verts.Add(kept[0]); verts.Add(kept[t]); verts.Add(kept[t + 1]);
                    faces.AddRange(new[] { b0 + 1, b0 + 2, b0 + 3, b0 + 1, mFaces[f + 4] });
                }
            }
            mVertexes = verts;
            mFaces = faces;
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mVertexes, "VertexList");
            serializer.Serialize(mFaces, "FaceList");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "VertexList") mVertexes = (gPoints)value;
            else if (fieldname == "FaceList") mFaces = (Int32Array)value;
            else return false;
            return true;
        }
    }
}
