/*
 * Draws a contour line: a polyline with a numeric contour value, shown as a quadratic-spline copy
 * of the polyline plus repeated text labels of the rounded value along it. The private mBasePLine
 * holds the vertices, and the wrapper properties expose the base figure's properties, with origin,
 * rotation and scales fixed and grips disabled. Rendering and exploding both go through
 * ObjectFigureEntitiesFill with undo recording paused, so the generated polyline and texts stay
 * out of the undo history. Only the vertices and the contour value are serialized; everything
 * drawn is rebuilt from them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace BLASTPlanSystem.DrawingObjects
{
    class bpContourLine : vdShape, IvdProxyFigure, IvdProxySerializer
    {
        /// <summary>
        /// Target spacing between labels along the line, one for metre documents and one for other
        /// units; the label count is the line length divided by it, rounded up.
        /// </summary>
        public const double TEXT_POINT_LENGTH_UNITS_METRIC = 30.0;
        public const double TEXT_POINT_LENGTH_UNITS_FEET = 90.0;

        /// <summary>
        /// Holds the geometry only; it is drawn through copies made in ObjectFigureEntitiesFill.
        /// </summary>
        private vdPolyline mBasePLine = null;
        private double mContourValue = 0.0;


        public bpContourLine()
        {
            mBasePLine = new vdPolyline();
        }

        #region vdPolyline Wrappers
        [System.ComponentModel.Browsable(false)]
        public Vertexes VertexList
        {
            get { return mBasePLine.VertexList; }
            set { mBasePLine.VertexList = value; }
        }
        #endregion

        #region bp Properties
        [System.ComponentModel.Browsable(false)]
        public double ContourValue
        {
            get { return mContourValue; }
            set { mContourValue = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double Length
        {
            // Measured on the unsplined base polyline.
            get { return mBasePLine.Length(); }
        }
       
        #endregion

        #region vdFigure Wrappers
        [System.ComponentModel.Browsable(false)]
        public vdHandle Handle
        {
            get { return base.Handle; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.Constants.VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set { base.visibility = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }
        #endregion

        #region vdPrimary Wrappers
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            // Setting Label also sets ToolTip, so the hover text follows the label.
            set { base.Label = value; base.ToolTip = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdXProperties XProperties
        {
            get { return base.XProperties; }
            // Writes are ignored; the base figure's collection is returned.
            set { }
        }
        #endregion

        #region vdShape Wrappers
        [System.ComponentModel.Browsable(false)]
        public vdColor PenColor
        {
            get { return base.PenColor; }
            // Writes are ignored; the pen colour comes from the base class.
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            // Rotation, Origin and Scales report identity values and ignore writes; placement is
            // carried by the vertex coordinates instead.
            get { return 0.0; }
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        public override gPoint Origin
        {
            get { return new gPoint(); }
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        public override Vector Scales
        {
            get { return new Vector(1.0,1.0,1.0); }
            set { }
        }
        #endregion

        
        #region _Serialization Implementation...
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);

            // The vertex list and contour value are the only fields this class adds to the stream;
            // the names must match DeSerialize.
            serializer.Serialize(mBasePLine.VertexList, "VertexList");
            serializer.Serialize(mContourValue, "ContourValue");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            else if (fieldname == "VertexList")
                mBasePLine.VertexList = (Vertexes)value;
            else if (fieldname == "ContourValue")
                mContourValue = (double)value;
            else    // Not found
                return false;

            return true;
        }
        #endregion
        

        #region _Overrides...
        public override VectorDraw.Geometry.Box BoundingBox
        {
            get
            {
                // Rebuilt from the vertices on every read, so it follows vertex edits with no
                // invalidation; an empty vertex list gives an empty box.
                mBoundBox = new Box();

                foreach(Vertex vertex in mBasePLine.VertexList)
                {
                    mBoundBox.AddPoint(vertex.VertexPoint);
                }

                return mBoundBox;
            }
        }

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            // Vertices are transformed in place before the base call, since the fixed Origin and
            // Rotation cannot carry the transform.
            mat.Transform(mBasePLine.VertexList);

            base.Transformby(mat);
        }

        public override void FillShapeEntities(ref VectorDraw.Professional.vdCollections.vdEntities entities)
        {
            // Undo recording is paused while child entities are built, and PopEnable in finally
            // restores it even if filling throws.
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                this.ObjectFigureEntitiesFill(ref entities);
            }

            finally
            {
                this.Document.UndoHistory.PopEnable();
            }

        }

        public override gPoints GetGripPoints()
        {
            // No grip points are offered and MoveGripPointsAt ignores moves, so the line cannot be
            // reshaped by grip editing.
            gPoints pnts = new gPoints();

            return pnts;
        }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            return;
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpContourLine srcLine = _from as bpContourLine;
            if (srcLine == null)
                return;

            // The vertex list is cloned so the two lines share no vertices; sources that are not
            // contour lines copy only the base properties.
            this.VertexList = (Vertexes)srcLine.VertexList.Clone();
            this.ContourValue = srcLine.ContourValue;
        }
        #endregion

        #region _Internal Implementation...
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            // The owning document's settings supply the largest hole radius for the text height;
            // the unit choice below reads the active document's settings instead.
            BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);

            // First Line Instance(Acad cannot support XData)
            vdPolyline newLine = new vdPolyline();
            newLine.MatchProperties(this, this.Document);
            // The drawn polyline has its own vertex clone and the quadratic spline flag, so
            // smoothing applies only to what is shown, while mBasePLine keeps straight segments
            // for placing labels.
            newLine.VertexList = (Vertexes)mBasePLine.VertexList.Clone();
            newLine.PenColor = this.PenColor;

            newLine.SPlineFlag = VectorDraw.Professional.Constants.VdConstSplineFlag.vdSplineQuadratic;

            // A white pen is marked as the foreground colour instead of staying fixed white.
            if (newLine.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
            {
                newLine.PenColor.IsForGround = true;
            }

            entities.AddItem(newLine);

            double origAdjustDist = newLine.Length();

            // Create the line label...
            List<gPoint> labelPoints = new List<gPoint>();

            int labelCount = 0;

            if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
            {
                // Example: a 100 m line in a metre document gives ceiling(100 / 30) = 4 labels.
                labelCount = (int)Math.Ceiling(mBasePLine.Length() / TEXT_POINT_LENGTH_UNITS_METRIC);
            }
            else
            {
                labelCount = (int)Math.Ceiling(mBasePLine.Length() / TEXT_POINT_LENGTH_UNITS_FEET);
            }

            // Dividing by labelCount + 1 keeps labels off both ends: for 100 m and 4 labels the
            // step is 20, so labels sit at 20, 40, 60 and 80. A zero-length line gives no labels.
            double step = mBasePLine.Length() / (labelCount + 1);

            double distAlong = step;

            for (int ptCount = 0; ptCount < labelCount; ptCount++)
            {
                labelPoints.Add(mBasePLine.getPointAtDist(distAlong));
                distAlong += step;
            }

            // Create the text
            foreach (gPoint labelPoint in labelPoints)
            {
                // The tolerance finds the segment under the label point; a point that matches no
                // segment gets no label.
                int segment = mBasePLine.SegmentIndexFromPoint(labelPoint,1e-3);
                if (segment < 0)
                    continue;

                vdLine perpLine = (vdLine)mBasePLine.GetFigureAtSegmentIndex(segment);

                // The label is rotated to the direction of the straight segment it sits on, from
                // that segment's start point to its end point.
                double labelAngle = VectorDraw.Geometry.Globals.GetAngle(perpLine.StartPoint, perpLine.EndPoint);

                vdText text = new vdText();
                text.MatchProperties(this, this.Document);

                text.setDocumentDefaults();

                entities.AddItem(text);

                text.setDocumentDefaults();
                text.InsertionPoint = labelPoint;
                // Text height scales with hole size; a largest hole radius of 0.05 and a scale
                // factor of 2 give a height of 0.2.
                text.Height = docSettings.LargestHoleRadius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;
                text.PenColor.CopyFrom(this.PenColor);

                if (text.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                {
                    text.PenColor.IsForGround = true;
                }

                // The format prints the value rounded to a whole number with no group separators,
                // so 123.6 shows as 124.
                text.TextString = mContourValue.ToString("######0");

                text.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorCenter;
                text.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerCenter;

                text.Rotation = labelAngle;
            }
        }
        #endregion

        #region Explodation Implementation
        public override vdEntities Explode()
        {
            vdEntities outEntities = new vdEntities();
            // The returned collection is not registered with the document, and undo pausing is
            // skipped when there is no document.
            outEntities.SetUnRegisterDocument(this.Document);

            if (this.Document != null)
                this.Document.UndoHistory.PushEnable(false);

            try
            {
                // Fill the entities...
                if (!Layer.Frozen) 
                {
                    // Reached only when the layer is not frozen; a frozen layer returns an empty
                    // collection.
                    ObjectFigureEntitiesFill(ref outEntities);
                }
            }
            finally
            {
                if (this.Document != null)
                    this.Document.UndoHistory.PopEnable();
            }

            return outEntities;
        }
        #endregion

    }
}
