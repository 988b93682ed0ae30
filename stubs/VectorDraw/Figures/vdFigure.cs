// Stand-in for VectorDraw (a CAD system that can't be had here): drawable figures and shapes.
// The stand-in does not render; Draw exists for overriding and calling.
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdFigure : vdPrimary
    {
        public enum VisibilityEnum { Visible = 0, visShow = 0, Invisible = 1, visHide = 1 }
        public enum TransparencyMethodEnum { Default = 0, Alpha = 1, Color = 2 }

        /// <summary>The polygon area type as seen from figures (figure code names it where System.Drawing is imported too).</summary>
        public class Region : VectorDraw.Render.Region
        {
            public Region(gPoints points) : base(points) { }
        }

        vdColor mPenColor = new vdColor(System.Drawing.Color.White) { ByLayer = true };
        vdLayer mLayer;
        vdLineType mLineType;
        double mLineTypeScale = 1.0;
        VdConstLineWeight mLineWeight = VdConstLineWeight.vdLnWtByLayer;
        double mPenWidth;
        string mURL = "", mToolTip = "";
        VisibilityEnum mVisibility = VisibilityEnum.Visible;
        Draw3DFlagEnum mDraw3DFlag = Draw3DFlagEnum.Default;
        byte mFadeEffect;
        TransparencyMethodEnum mTransparency = TransparencyMethodEnum.Default;
        bool mHighLight, mShowGrips;
        protected Box mBoundBox;

        public vdColor PenColor { get { return mPenColor; } set { AddHistory("PenColor", value); mPenColor = value; } }
        public vdLayer Layer { get { return mLayer; } set { AddHistory("Layer", value); mLayer = value; } }
        public vdLineType LineType { get { return mLineType; } set { mLineType = value; } }
        public double LineTypeScale { get { return mLineTypeScale; } set { mLineTypeScale = value; } }
        public VdConstLineWeight LineWeight { get { return mLineWeight; } set { mLineWeight = value; } }
        public double PenWidth { get { return mPenWidth; } set { mPenWidth = value; } }
        public string URL { get { return mURL; } set { mURL = value; } }
        public string ToolTip { get { return mToolTip; } set { mToolTip = value; } }
        public VisibilityEnum visibility { get { return mVisibility; } set { AddHistory("visibility", value); mVisibility = value; } }
        public Draw3DFlagEnum Draw3DFlag { get { return mDraw3DFlag; } set { mDraw3DFlag = value; } }
        public byte FadeEffect { get { return mFadeEffect; } set { mFadeEffect = value; } }
        public TransparencyMethodEnum TransparencyMethod { get { return mTransparency; } set { mTransparency = value; } }
        public bool HighLight { get { return mHighLight; } set { mHighLight = value; } }
        public bool ShowGrips { get { return mShowGrips; } set { mShowGrips = value; } }

        /// <summary>Sets layer, colour, line type and weight from the document's current settings.</summary>
        public override void setDocumentDefaults()
        {
            base.setDocumentDefaults();
            if (Document == null) return;
            mLayer = Document.ActiveLayer;
            mPenColor = new vdColor(System.Drawing.Color.White) { ByLayer = true };
            mLineWeight = VdConstLineWeight.vdLnWtByLayer;
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            vdFigure f = _from as vdFigure;
            if (f == null) return;
            if (thisdocument != null && Document == null) SetUnRegisterDocument(thisdocument);
            mPenColor = f.mPenColor == null ? null : f.mPenColor.Clone();
            mLayer = MapLayer(f.mLayer, thisdocument ?? Document); mLineType = MapLineType(f.mLineType, thisdocument ?? Document);
            mLineTypeScale = f.mLineTypeScale;
            mLineWeight = f.mLineWeight; mPenWidth = f.mPenWidth; mVisibility = f.mVisibility;
            mDraw3DFlag = f.mDraw3DFlag; mFadeEffect = f.mFadeEffect; mTransparency = f.mTransparency;
        }

        /// <summary>The layer of the same name in doc when the layer belongs to another document.</summary>
        static vdLayer MapLayer(vdLayer l, vdDocument doc)
        {
            if (l == null || doc == null || l.Document == null || ReferenceEquals(l.Document, doc)) return l;
            return doc.Layers.Add(l.Name);
        }

        static vdLineType MapLineType(vdLineType l, vdDocument doc)
        {
            if (l == null || doc == null || l.Document == null || ReferenceEquals(l.Document, doc)) return l;
            return doc.LineTypes.FindName(l.Name);
        }

        /// <summary>A copy for the document, on the layer of the same name there.</summary>
        public override vdPrimary Clone(vdDocument document)
        {
            vdFigure copy = (vdFigure)base.Clone(document);
            copy.mLayer = MapLayer(mLayer, document ?? Document);
            copy.mLineType = MapLineType(mLineType, document ?? Document);
            return copy;
        }

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            return table != null && (ReferenceEquals(table, mLayer) || ReferenceEquals(table, mLineType));
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            if (args.BreakOnObject != null && (ReferenceEquals(args.BreakOnObject, mLayer) || ReferenceEquals(args.BreakOnObject, mLineType)))
                args.IsObjectFound = true;
        }

        /// <summary>The stand-in does not render: nothing is painted.</summary>
        public virtual void Draw(vdRender render) { }

        public virtual void Invalidate() { }

        public override void Update() { mBoundBox = null; }

        /// <summary>World points that bound the figure.</summary>
        protected internal virtual void AddBoundPoints(Box box) { }

        public virtual Box BoundingBox
        {
            get
            {
                Box b = new Box();
                AddBoundPoints(b);
                mBoundBox = b;
                return mBoundBox;
            }
        }

        public virtual gPoints GetGripPoints() { return new gPoints(); }

        /// <summary>Moves the figure by (dx,dy,dz) for the given grip indexes.</summary>
        public virtual void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0) return;
            Matrix m = new Matrix();
            m.TranslateMatrix(dx, dy, dz);
            Transformby(m);
        }

        public virtual void Transformby(Matrix mat) { }

        /// <summary>Simple figures explode into a copy of themselves; shapes into their entities.</summary>
        public virtual vdEntities Explode()
        {
            vdEntities ents = new vdEntities();
            ents.SetUnRegisterDocument(Document);
            return ents;
        }

        public event EventHandler<GripEventArgs> OnGetGripPoints;
        public event EventHandler<GripEventArgs> OnMoveGripPointsAt;

        public void RaiseOnGetGripPoints(gPoints points)
        {
            if (OnGetGripPoints != null) OnGetGripPoints(this, new GripEventArgs { Points = points });
        }

        public void RaiseOnMoveGripPointsAt(Int32Array indexes, double dx, double dy, double dz)
        {
            if (OnMoveGripPointsAt != null) OnMoveGripPointsAt(this, new GripEventArgs { Indexes = indexes, Offset = new Vector(dx, dy, dz) });
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mPenColor, "PenColor");
            if (mLayer != null) serializer.Serialize(mLayer.Handle, "LayerHandle");
            if (mLineType != null) serializer.Serialize(mLineType.Handle, "LineTypeHandle");
            serializer.Serialize(mLineTypeScale, "LineTypeScale");
            serializer.Serialize(mLineWeight, "LineWeight");
            serializer.Serialize(mPenWidth, "PenWidth");
            serializer.Serialize(mVisibility, "visibility");
            serializer.Serialize(mURL, "URL");
            serializer.Serialize(mToolTip, "ToolTip");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            switch (fieldname)
            {
                case "PenColor": mPenColor = (vdColor)value; return true;
                case "LayerHandle": if (!deserializer.IsCopy) mLayer = deserializer.FindTable<vdLayer>((vdHandle)value); return true;
                case "LineTypeHandle": if (!deserializer.IsCopy) mLineType = deserializer.FindTable<vdLineType>((vdHandle)value); return true;
                case "LineTypeScale": mLineTypeScale = (double)value; return true;
                case "LineWeight": mLineWeight = (VdConstLineWeight)value; return true;
                case "PenWidth": mPenWidth = (double)value; return true;
                case "visibility": mVisibility = (VisibilityEnum)value; return true;
                case "URL": mURL = (string)value; return true;
                case "ToolTip": mToolTip = (string)value; return true;
            }
            return false;
        }
    }

    public class GripEventArgs : EventArgs
    {
        public gPoints Points;
        public Int32Array Indexes;
        public Vector Offset;
    }

    /// <summary>Arguments of the table-dependency search.</summary>
    public class vdTableDependeciesArgs
    {
        public vdTableDependeciesArgs(vdPrimary breakOnObject) { BreakOnObject = breakOnObject; }
        public vdPrimary BreakOnObject { get; private set; }
        public bool IsObjectFound { get; set; }
    }
}

namespace VectorDraw.Render
{
    public enum Draw3DFlagEnum { Default = 0, DrawLines = 1, DrawFaces = 2 }
}
