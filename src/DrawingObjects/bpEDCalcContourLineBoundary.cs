/*
 * Defines a VectorDraw custom shape that stores a vertex list and a handle to a master contour
 * line, and draws itself as one dark red polyline built from those vertices. Serialize writes the
 * vertices and the handle under fixed field names, and DeSerialize reads them back under the same
 * names. FillShapeEntities clones the stored vertices, sets every cloned vertex's z to the
 * document's timing-object offset and adds the result to the drawn entities. Most inherited
 * properties are hidden from property grids, rotation and scale are fixed, there are no grip
 * points, and Explode yields nothing.
 */
using System;

using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpEDCalcContourLineBoundary : vdShape
    {
        /// <summary>
        /// Holds the shape's vertices: VertexList reads and writes through it, serialization
        /// persists its VertexList, and FillShapeEntities and MatchProperties clone from it.
        /// </summary>
        private vdPolyline mBasePLine = null;
        /// <summary>
        /// Persisted under the name "MasterContourLineHandle"; nothing else in this class reads it,
        /// and it stays null until it is assigned or deserialized.
        /// </summary>
        private vdHandle mMasterContourLineHandle = null;

        #region vdShape methods...
        [System.ComponentModel.Browsable(false)]
        public override double Rotation { get { return 0; } set { } }
        [System.ComponentModel.Browsable(false)]
        public override Vector Scales { get { return new Vector(1, 1, 1); } set { } }
        [System.ComponentModel.Browsable(false)]
        public override gPoint Origin { get { return base.Origin; } set { base.Origin = new gPoint(value); } }
        [System.ComponentModel.Browsable(false)]
        public vdColor PenColor { get { return base.PenColor; } }
        [System.ComponentModel.Browsable(false)]
        public override Vector ExtrusionVector { get { return base.ExtrusionVector; } set { base.ExtrusionVector = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdHandle Handle { get { return base.Handle; } }
        [System.ComponentModel.Browsable(false)]
        public bool HighLight { get { return base.HighLight; } set { base.HighLight = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdLayer Layer { get { return base.Layer; } set { base.Layer = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdLineType LineType { get { return base.LineType; } set { base.LineType = value; } }
        [System.ComponentModel.Browsable(false)]
        public double LineTypeScale { get { return base.LineTypeScale; } set { base.LineTypeScale = value; } }
        [System.ComponentModel.Browsable(false)]
        public VdConstLineWeight LineWeight { get { return base.LineWeight; } set { base.LineWeight = value; } }
        [System.ComponentModel.Browsable(false)]
        public double PenWidth { get { return base.PenWidth; } set { base.PenWidth = value; } }
        [System.ComponentModel.Browsable(false)]
        public string URL { get { return base.URL; } set { base.URL = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdFigure.VisibilityEnum visibility { get { return base.visibility; } set { base.visibility = value; } }
        [System.ComponentModel.Browsable(false)]

        public string ToolTip { get { return base.ToolTip; } set { base.ToolTip = value; } }

        [System.ComponentModel.Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag { get { return base.Draw3DFlag; } set { base.Draw3DFlag = value; } }
        [System.ComponentModel.Browsable(false)]
        public byte FadeEffect { get { return base.FadeEffect; } set { base.FadeEffect = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod { get { return base.TransparencyMethod; } set { base.TransparencyMethod = value; } }
        [System.ComponentModel.Browsable(false)]
        public vdXProperties XProperties { get { return base.XProperties; } }
        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public vdColor Colour
        {
            get { return PenColor; }
            set
            {
                // Copies into the existing PenColor object instead of replacing it, then raises
                // the modify notification under "PenColor" and refreshes the shape.
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
        }
        [System.ComponentModel.Browsable(false)]
        public Vertexes VertexList
        {
            // Both accessors go through mBasePLine, so BasePLine must not be null when VertexList
            // is used.
            get { return mBasePLine.VertexList; }
            set { mBasePLine.VertexList = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public vdPolyline BasePLine
        {
            get { return mBasePLine; }
            set { mBasePLine = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public vdHandle MasterContourLineHandle
        {
            get { return mMasterContourLineHandle; }
            set { mMasterContourLineHandle = value; }
        }
        #endregion

        #region Constructor(s) and Destructor

        //Default constructor for the class
        public bpEDCalcContourLineBoundary()
        {
            // Starts with an empty polyline so that VertexList, DeSerialize and MatchProperties
            // always have a target to write into.
            mBasePLine = new vdPolyline();
        }

        ~bpEDCalcContourLineBoundary()
        {
        }
        #endregion

        #region SerializeFunct and DeSerialize code...

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            // The names written here must match the strings checked in DeSerialize, or the values
            // are not restored on load.
            serializer.Serialize(mBasePLine.VertexList, "VertexList");
            serializer.Serialize(mMasterContourLineHandle, "MasterContourLineHandle");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // The base class gets the first chance at each field; only fields it does not consume
            // fall through to the two names below.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            else
            {
                if (fieldname == "VertexList")
                    mBasePLine.VertexList = (Vertexes)value;
                else if (fieldname == "MasterContourLineHandle")
                    mMasterContourLineHandle = (vdHandle)value;
                else
                    return false;
                // Returning true marks the field as consumed; any other name returns false above.
                return true;
            }
        }
        #endregion

        #region vdShapeMethods

        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo recording is off while the temporary border polyline is built, and the finally
            // block restores it even if building fails.
            Document.UndoHistory.PushEnable(false);

            try
            {
                Globals.bpDocumentSettings DocSettings = Globals.bpDocumentSettings.GetDocumentSettingsObject(Document);

                //Create a border object and match its properties with the contour line then set its color to red and copy the vertex list across then add it
                //into the entity list
                if (mBasePLine.VertexList.Count >= 3)
                {
                    // Reached only with three or more stored vertices; with two or fewer, nothing
                    // is added and the shape draws nothing.
                    vdFigure Borderpline = new vdPolyline();
                    // Copies this shape's display properties, such as layer and line type, onto
                    // the border; the colour is then overwritten below.
                    Borderpline.MatchProperties(this, Document);

                    // Both branches assign DarkRed, so the border colour is the same whatever the
                    // background setting.
                    if (DocSettings.DrawingBackgroundColour == Globals.GlobalDefines.eDrawingBackgroundColour.Black)
                    {
                        Borderpline.PenColor.SystemColor = System.Drawing.Color.DarkRed;
                    }
                    else
                    {
                        Borderpline.PenColor.SystemColor = System.Drawing.Color.DarkRed;
                    }

                    ((vdPolyline)(Borderpline)).VertexList = (Vertexes)mBasePLine.VertexList.Clone();

                    // Works on the clone, so the stored vertices keep their own z values; for
                    // example, a stored vertex (10, 5, 0) with an offset of 2 is drawn at (10, 5,
                    // 2).
                    foreach (Vertex vert in ((vdPolyline)(Borderpline)).VertexList) //set the z-offset of each vertex point
                    {
                        vert.z = DocSettings.ZOffsetForTimingObjects;
                    }

                    entities.AddItem(Borderpline);
                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        #endregion

        #region vdShapeEventsDispatcher...

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        #endregion
        #region OVERRIDE THINGS YOU NEED
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }
        public override void Update()
        {
            base.Update();
        }
        #endregion

        #region MatchProperties/Transform/GripPtMove/Click Functions
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            // Base properties are always copied first; the vertices are copied only when the
            // source is another boundary of this type.
            if (_from is bpEDCalcContourLineBoundary == false)
                return;

            bpEDCalcContourLineBoundary from = (bpEDCalcContourLineBoundary)_from;
            // Cloning keeps the two shapes from sharing one vertex list, so editing one does not
            // change the other.
            mBasePLine.VertexList = (Vertexes)from.VertexList.Clone();
        }

        public override void Transformby(Matrix mat)
        {
            // An identity matrix returns at once, without calling the base transform.
            if (mat.IsUnitMatrix()) return;
            Matrix ECSMatrix2 = ECSMatrix * mat;
            MatrixProperties matProperties = ECSMatrix2.Properties;
            // The actual transform is left to vdShape; nothing in this method changes the stored
            // vertex list.
            base.Transformby(mat);
        }

        public override gPoints GetGripPoints()
        {
            // The list stays empty, so transforming it has no effect and the shape shows no grips.
            gPoints ret = new gPoints();
            ECSMatrix.Transform(ret);
            return ret;
        }

        /// <summary>
        /// Ignores every index and offset, so dragging grips never changes the shape.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            //moving grip points is not allowed
        }

        #endregion

        #region Burden Object dependency stuff..
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted shape reports no dependency on any table object; otherwise the answer
            // comes from the base class.
            if (Deleted) return false;

            if (base.IsTableObjectDependOn(table))
                return true;

            return false;
        }
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // When a specific object is being searched for and has already been found, the walk
            // stops here.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            if (Deleted)
                return;

            base.GetTableDependecies(args);
        }
        #endregion

        #region Pseudo explode, returns no entities
        public override vdEntities Explode()
        {
            // Undo is pushed and popped with nothing in between, so the returned collection is
            // always empty and exploding produces no entities.
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);
            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (Document != null)
                Document.UndoHistory.PopEnable();
            return entities;
        }
        #endregion
    }
}
