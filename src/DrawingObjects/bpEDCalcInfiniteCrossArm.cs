/*
 * Draws one arm of a cross-shaped relief layout as a generated shape, and lets the user drag the
 * arm's grips to move or turn the cross that owns it. The arm holds a handle to its master cross,
 * which `Update` resolves into a cached reference. All geometry is then derived from the cross's
 * origin, rotation and boundary, plus this arm's fixed orientation. When the figure is filled, a
 * long reference line is cut into 21 segments with 20 labelled relief boxes between them. Each
 * box, label and segment is coloured cyan inside the cross boundary and brown outside it. Grip
 * edits write back to the master cross and redraw the document; they never change the arm's own
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
    /// <summary>
    /// Shape entity whose geometry is rebuilt from its master cross each time it is filled, so its
    /// own rotation and scale are fixed and the visible state lives in the cross.
    /// </summary>
    public class bpEDCalcInfiniteCrossArm : vdShape
    {
        /// <summary>
        /// Inside the master cross's boundary, boxes, labels and line pieces are drawn in this
        /// colour; outside it they use the excluded colour below.
        /// </summary>
        public static Color ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR = Color.Cyan;
        public static Color ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR = Color.Brown;

        /// <summary>
        /// Relief value shown by default in every box on a new arm; the minimum and maximum below
        /// give its bounds.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DEFAULT = 20;
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_MINIMUM = -1000;
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_MAXIMUM = 1000;

        /// <summary>
        /// Distance between consecutive grip points along the arm, in drawing units; the imperial
        /// value is three times the metric one.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_GRIP_POINT_SPACING_METRIC = 10;
        public const double ED_INFINITE_CROSS_ARM_GRIP_POINT_SPACING_IMPERIAL = 30;

        /// <summary>
        /// Number of grips placed along the arm after the origin grip, and number of relief boxes
        /// drawn along the arm.
        /// </summary>
        public const int ED_INFINITE_CROSS_ARM_GRIP_POINT_COUNT = 20;
        public const int ED_INFINITE_CROSS_ARM_RELIEF_BOX_POINT_COUNT = 20;


        /// <summary>
        /// Distance from the cross origin to the first relief box centre, and also the step between
        /// box centres; metric 45, imperial 135.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_METRIC = 45;
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_IMPERIAL = 135;

        /// <summary>
        /// Relief box size and text height in unscaled units; they are multiplied by twice the
        /// document's largest hole radius times the global segment scale factor.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT = 2.5;
        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH = 7;

        public const double ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_TEXT_HEIGHT = 1;

        /// <summary>
        /// Length of the arm's reference line, long enough to act as an unbounded ray from the
        /// cross origin.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_EXTENTS = 200000;
        /// <summary>
        /// Length of the short bounds reference line returned by GetArmReferenceBoundsLine.
        /// </summary>
        public const double ED_INFINITE_CROSS_ARM_BOUNDS = 50;

        /// <summary>
        /// Fixed direction of this arm relative to its cross; GetArmBaseAngle maps each value to a
        /// base angle in radians.
        /// </summary>
        public enum eCrossArmOrientation
        {
            North,
            South,
            East,
            West,
        };


        /// <summary>
        /// Cached master cross, filled lazily in Update from the handle below; only the handle is
        /// serialized, so this stays null after loading until Update runs with a document.
        /// </summary>
        private bpEDCalcInfiniteCross mMasterInfiniteCross = null;
        private vdHandle mMasterInfiniteCrossHandle = new vdHandle();

        /// <summary>
        /// Number written into every relief box label of this arm.
        /// </summary>
        private double mReliefValue = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DEFAULT;
        private eCrossArmOrientation mArmOrientation = eCrossArmOrientation.North;

        public bpEDCalcInfiniteCrossArm() : base()
        {
        }
        ~bpEDCalcInfiniteCrossArm()
        {
        }

        /// <summary>
        /// Writes base data first, then the master handle, relief value and orientation; the field
        /// names must match those tested in DeSerialize or the values are lost on load.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);

            serializer.Serialize(mMasterInfiniteCrossHandle, "MasterInfiniteCrossHandle");
            serializer.Serialize(mReliefValue, "ReliefValue");

            serializer.Serialize(mArmOrientation, "ArmOrientation");
        }

        /// <summary>
        /// Lets the base class claim its fields first; returns false for any name not handled here,
        /// so the deserializer can report or skip it.
        /// </summary>
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "MasterInfiniteCrossHandle")
                mMasterInfiniteCrossHandle = (vdHandle)value;
            else if (fieldname == "ReliefValue")
                mReliefValue = (double)value;
            else if (fieldname == "ArmOrientation")
                mArmOrientation = (eCrossArmOrientation)value;
            else
                return false;

            return true;
        }
        /// <summary>
        /// Undo recording is switched off while the generated lines, boxes and texts are built, so
        /// regenerating the figure adds nothing to undo history; the finally block restores it even
        /// if filling throws.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        /// <summary>
        /// Rotation is always zero and the setter ignores input, because the arm's direction comes
        /// from its orientation plus the master cross's rotation.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Scale is fixed at 1,1,1 and cannot be set, so box and text sizes depend only on document
        /// settings.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Vector Scales
        {
            get
            {
                return new Vector(1, 1, 1);
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override VectorDraw.Geometry.gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            // Stores a new gPoint built from the value rather than the caller's instance, so later
            // edits to the passed point do not move the arm.
            set
            {
                base.Origin = new gPoint(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdObjects.vdColor PenColor
        {
            get { return base.PenColor; }
        }

        [System.ComponentModel.Browsable(false)]
        public override VectorDraw.Geometry.Vector ExtrusionVector
        {
            get
            {
                return base.ExtrusionVector;
            }
            set
            {
                base.ExtrusionVector = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdObjects.vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HighLight
        {
            get
            {
                return base.HighLight;
            }
            set
            {
                base.HighLight = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLayer Layer
        {
            get
            {
                return base.Layer;
            }
            set
            {
                base.Layer = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLineType LineType
        {
            get
            {
                return base.LineType;
            }
            set
            {
                base.LineType = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double LineTypeScale
        {
            get
            {
                return base.LineTypeScale;
            }
            set
            {
                base.LineTypeScale = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.Constants.VdConstLineWeight LineWeight
        {
            get
            {
                return base.LineWeight;
            }
            set
            {
                base.LineWeight = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double PenWidth
        {
            get
            {
                return base.PenWidth;
            }
            set
            {
                base.PenWidth = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string URL
        {
            get
            {
                return base.URL;
            }
            set
            {
                base.URL = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum visibility
        {
            get
            {
                return base.visibility;
            }
            set
            {
                base.visibility = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
        {
            get
            {
                return base.Draw3DFlag;
            }
            set
            {
                base.Draw3DFlag = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public byte FadeEffect
        {
            get
            {
                return base.FadeEffect;
            }
            set
            {
                base.FadeEffect = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get
            {
                return base.TransparencyMethod;
            }
            set
            {
                base.TransparencyMethod = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdCollections.vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get
            {
                return base.Label;
            }
            set
            {
                base.Label = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public vdColor Colour
        {
            get
            {
                return PenColor;
            }
            // Copies into the existing pen colour object instead of replacing it, then raises the
            // modify notification and rebuilds the figure so the change shows.
            set
            {
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
        }
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

        /// <summary>
        /// After the base update, resolves the master cross from its handle once; once the cached
        /// reference is set it is not looked up again, even if the handle changes.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if(Document != null && mMasterInfiniteCross == null)
            {
                mMasterInfiniteCross = (bpEDCalcInfiniteCross)Document.FindFromHandle(mMasterInfiniteCrossHandle, typeof(bpEDCalcInfiniteCross));
            }
        }

        /// <summary>
        /// Copies the master reference and handle along with the relief value and orientation, so
        /// the copy shares the same master cross object as the source arm.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpEDCalcInfiniteCrossArm arm = _from as bpEDCalcInfiniteCrossArm;
            if (arm == null)
                return;

            MasterInfiniteCross = arm.MasterInfiniteCross;
            MasterInfiniteCrossHandle = arm.MasterInfiniteCrossHandle;
            ReliefValue = arm.ReliefValue;
            
            ArmOrientation = arm.ArmOrientation;            
        }

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            // An identity matrix leaves the arm unchanged, so the base transform is skipped.
            if (mat.IsUnitMatrix())
                return;
            VectorDraw.Geometry.Matrix m1 = ECSMatrix * mat;
            VectorDraw.Geometry.MatrixProperties mproperties = m1.Properties;
            base.Transformby(mat);
        }

        /// <summary>
        /// Returns the cross origin as grip 0, then 20 grips along the arm's direction. They start
        /// 20 units out for metric documents or 60 for imperial, stepping by 10 or 30; metric grips
        /// sit at 20, 30, ... 210. With no master, document or settings the list stays empty.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints pts = new gPoints();
            if(MasterInfiniteCross != null)
            {
                if (Document != null)
                {
                    BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(Document);
                    if (docSettings != null)
                    {
                        gPoint pt = null;
                        pts.Add(MasterInfiniteCross.Origin);

                        Vector baseVector = GetArmVector();

                        double factor = 0;

                        if(docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                        {
                            factor = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DEFAULT;
                        }
                        else
                        {
                            factor = 60;
                        }

                        for (int i = 0; i < ED_INFINITE_CROSS_ARM_GRIP_POINT_COUNT; i++)
                        {

                            pt = MasterInfiniteCross.Origin.Polar(baseVector.Angle2DDirection(), factor);
                            
                            pts.Add(pt);

                            if (docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                factor += ED_INFINITE_CROSS_ARM_GRIP_POINT_SPACING_METRIC;
                            }
                            else
                            {
                                factor += ED_INFINITE_CROSS_ARM_GRIP_POINT_SPACING_IMPERIAL;
                            }
                        }

                    }
                }               
            }

            // Grips are computed in world positions from the master origin, and then passed
            // through this entity's ECS matrix before being returned.
            ECSMatrix.Transform(pts);
            return pts;
        }

        /// <summary>
        /// Only the first selected grip is acted on. A zero move or an empty selection does
        /// nothing, and every other path assumes MasterInfiniteCross is set.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
                return;

            Matrix m = new Matrix();
            m.TranslateMatrix(dx, dy, dz);
            gPoints pts = GetGripPoints();

            // Grip 0 is the cross origin: the whole cross is shifted by dx and dy, and dz is
            // ignored.
            if(Indexes[0] == 0)
            {
                MasterInfiniteCross.Origin += new gPoint(dx , dy);

                MasterInfiniteCross.Update();
                Document.Redraw(false);
            }
            else
            {
                // Any other grip turns the cross. The new rotation is the angle from the origin to
                // the dragged grip's new spot, minus this arm's base angle. For example, dragging
                // a North arm grip (base 1.5π) to a point due east of the origin (angle 0) sets
                // the cross rotation to -1.5π.
                double angle = MasterInfiniteCross.Origin.GetAngle(pts[Indexes[0]] + new gPoint(dx, dy, 0));
                angle -= GetArmBaseAngle();
                MasterInfiniteCross.Rotation = angle;

                MasterInfiniteCross.Update();
                Document.Redraw(false);
            }           
        }

        /// <summary>
        /// A deleted arm reports no table dependencies; otherwise the base class decides.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;

            if (base.IsTableObjectDependOn(table))
                return true;

            return false;
        }
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early when a search for a particular object has already found it, and adds
            // nothing for deleted arms.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;

            if (Deleted)
                return;

            base.GetTableDependecies(args);
        }


        /// <summary>
        /// Builds the box placement matrix in three steps. It first scales unit box coordinates by
        /// twice the largest hole radius times the segment scale factor. It then rotates by the
        /// arm's true angle minus a quarter turn, so the box's local height axis lies along the
        /// arm. Finally it moves the result to refPoint.
        /// </summary>
        private Matrix BoxEcsMatrix(gPoint refPoint, BLASTPlanSystem.Globals.bpDocumentSettings docSettings)
        {
            Matrix res = new Matrix();

            res.ScaleMatrix((docSettings.LargestHoleRadius * 2) * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor,
                (docSettings.LargestHoleRadius * 2) * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor, 1);

            res.ApplyECS2WCS(new Vector(), new Vector(GetArmTrueAngle() - 1.5707963267948966));

            res.TranslateMatrix(refPoint);

            return res;
        }

        /// <summary>
        /// Line from the cross origin running 50 units along the arm's true angle; requires
        /// MasterInfiniteCross to be set.
        /// </summary>
        public vdLine GetArmReferenceBoundsLine()
        {
            vdLine refBaseLine = new vdLine
            {
                StartPoint = MasterInfiniteCross.Origin,
                EndPoint = MasterInfiniteCross.Origin.Polar(GetArmTrueAngle(), ED_INFINITE_CROSS_ARM_BOUNDS)
            };

            return refBaseLine;
        }
        /// <summary>
        /// Line from the cross origin running 200000 units along the arm; the last segment produced
        /// in ChopMainLineForReliefBoxesAndAddBoxes ends at this line's end point.
        /// </summary>
        public vdLine GetArmReferenceLine()
        {
            vdLine refBaseLine = new vdLine
            {
                StartPoint = MasterInfiniteCross.Origin,
                EndPoint = MasterInfiniteCross.Origin.Polar(GetArmTrueAngle(), ED_INFINITE_CROSS_ARM_EXTENTS)
            };

            return refBaseLine;
        }

        /// <summary>
        /// Unit vector for the arm direction: the orientation's base angle plus the master cross
        /// rotation, the same angle GetArmTrueAngle returns.
        /// </summary>
        public Vector GetArmVector()
        {
            return new Vector(GetArmBaseAngle() + MasterInfiniteCross.Rotation);
        }

        public double GetArmTrueAngle()
        {
            return GetArmBaseAngle() + MasterInfiniteCross.Rotation;
        }

        /// <summary>
        /// Base angles in radians: North 1.5π, South π/2, East 0, West π; the cross rotation is
        /// added to this to get the true angle.
        /// </summary>
        public double GetArmBaseAngle()
        {
            double angle = 0;
            switch(ArmOrientation)
            {
                case eCrossArmOrientation.North:
                    angle = (Math.PI * 1.5);
                    break;
                case eCrossArmOrientation.South:
                    angle = Math.PI / 2.0;
                    break;
                case eCrossArmOrientation.East:
                    angle = 0;
                    break;
                case eCrossArmOrientation.West:
                    angle = Math.PI;
                    break;
            }
            return angle;
        }

        /// <summary>
        /// Five corners of a 7 by 2.5 rectangle centred on the origin; the last point repeats the
        /// first so the polyline closes.
        /// </summary>
        private gPoints GetReliefBoxPoints()
        {
            gPoints pts = new gPoints();

            pts.Add(new gPoint(-ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2, ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2 - 0, 0));
            pts.Add(new gPoint(-ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2, -ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2, 0));
            pts.Add(new gPoint(ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2, -ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2, 0));
            pts.Add(new gPoint(ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2, ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2, 0));
            pts.Add(new gPoint(-ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2, ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2, 0));

            return pts;
        }

        /// <summary>
        /// Cuts the arm into segments around its relief boxes, then splits each segment where it
        /// crosses the master cross boundary. Pieces inside are coloured cyan and pieces outside
        /// brown. Segments arrive brown from the chopping step and only change colour or split
        /// here.
        /// </summary>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(Document);

            if(MasterInfiniteCross != null)
            {
                Vector baseVector = GetArmVector();

                vdLine refBaseRotatedLine = GetArmReferenceLine();

                gPoints reliefBoxCentrePoints = null;

                vdPolyline clippingBoundsPolyline = new vdPolyline();
                // Works on a clone of the boundary vertices so that setting z below does not
                // change the master cross's own boundary.
                clippingBoundsPolyline.VertexList = (Vertexes)MasterInfiniteCross.Boundary.BasePLine.VertexList.Clone();

                foreach (Vertex v in clippingBoundsPolyline.VertexList)
                {
                    // Lifts the clipping outline to the document's timing-object z offset.
                    v.z = docSettings.ZOffsetForTimingObjects;
                }

                List<vdLine> listOfArmLines = ChopMainLineForReliefBoxesAndAddBoxes(docSettings, ref entities, baseVector, refBaseRotatedLine, out reliefBoxCentrePoints);

                // Region built from the boundary's sampled points, used only to test whether each
                // segment's end points lie inside.
                Region reg = new Region(clippingBoundsPolyline.GetSamplePoints(0,0));

                foreach (vdLine l in listOfArmLines)
                {
                    bool isPointInsideStart = reg.IsPointInside(l.StartPoint);
                    bool isPointInsideEnd = reg.IsPointInside(l.EndPoint);

                    // Start inside and end outside: the piece from the start to the first crossing
                    // stays cyan, and a new brown line runs from the crossing to the old end. If
                    // no crossing is found, the segment keeps its brown colour.
                    if (isPointInsideStart && isPointInsideEnd)
                    {
                        // lines is within, just need to set the colour to cyan
                        l.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR;
                    }
                    else if(isPointInsideStart && !isPointInsideEnd)
                    {
                        // need to break into two lines
                        gPoints intersection = new gPoints();
                        l.IntersectWith(clippingBoundsPolyline, VdConstInters.VdIntOnBothOperands, intersection);
                        if(intersection.Count > 0)
                        {
                            vdLine clippedLine = new vdLine();
                            clippedLine.MatchProperties(this, Document);
                            entities.AddItem(clippedLine);

                            // The new line must take l.EndPoint before l is shortened to the
                            // crossing point; swapping these steps would give the new line zero
                            // length.
                            clippedLine.StartPoint = intersection[0];
                            clippedLine.EndPoint = l.EndPoint;
                            clippedLine.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;

                            l.EndPoint = intersection[0];
                            l.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR;
                        }
                    }
                    else if (!isPointInsideStart && isPointInsideEnd)
                    {
                        // need to break into two lines
                        gPoints intersection = new gPoints();
                        l.IntersectWith(clippingBoundsPolyline, VdConstInters.VdIntOnBothOperands, intersection);
                        if (intersection.Count > 0)
                        {
                            vdLine clippedLine = new vdLine();
                            clippedLine.MatchProperties(this, Document);
                            entities.AddItem(clippedLine);

                            // Start outside and end inside: the same split with the colours
                            // swapped, so the part before the crossing is brown and the part after
                            // it is cyan.
                            clippedLine.StartPoint = intersection[0];
                            clippedLine.EndPoint = l.EndPoint;
                            clippedLine.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR;

                            l.EndPoint = intersection[0];
                            l.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;
                        }
                    }
                    else
                    {
                        gPoints intersection = new gPoints();
                        l.IntersectWith(clippingBoundsPolyline, VdConstInters.VdIntOnBothOperands, intersection);
                        // Both ends outside: only a segment that crosses the boundary exactly
                        // twice is split into brown, cyan and brown pieces. Any other number of
                        // crossings leaves the segment whole and brown.
                        if (intersection.Count == 2)
                        {

                            gPoint firstPt = intersection[0];
                            gPoint secondPt = intersection[1];

                            // Orders the two crossings by distance from the segment start, so
                            // firstPt is the entry point and secondPt the exit point along the
                            // segment.
                            if (l.StartPoint.Distance2D(intersection[0]) > l.StartPoint.Distance2D(intersection[1]))
                            {
                                firstPt = intersection[1];
                                secondPt = intersection[0];
                            }

                            // need to break into three lines
                            
                            vdLine centreClippedLine = new vdLine();
                            centreClippedLine.MatchProperties(this, Document);
                            entities.AddItem(centreClippedLine);

                            centreClippedLine.StartPoint = firstPt;
                            centreClippedLine.EndPoint = secondPt;
                            centreClippedLine.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR;

                            vdLine endClippedLine = new vdLine();
                            endClippedLine.MatchProperties(this, Document);
                            entities.AddItem(endClippedLine);

                            endClippedLine.StartPoint = secondPt;
                            endClippedLine.EndPoint = l.EndPoint;
                            endClippedLine.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;

                            l.EndPoint = firstPt; ;
                            l.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Places 20 boxes at multiples of the offset: metric centres at 45, 90, ... 900. It adds
        /// one line per gap and a final line out to the reference end, returning all 21 lines for
        /// clipping. The gap at each box equals the box's scaled height along the arm. For example,
        /// with a hole radius of 0.1 and a scale factor of 10 (scale 2), the box height is 5. The
        /// first line then runs from the origin to 42.5, and the next from 47.5 to 87.5.
        /// </summary>
        private List<vdLine> ChopMainLineForReliefBoxesAndAddBoxes(BLASTPlanSystem.Globals.bpDocumentSettings docSettings, ref vdEntities entities, Vector baseVector, vdLine refBaseLine, out gPoints reliefBoxCentrePoints)
        {
            List<vdLine> res = new List<vdLine>();

            double resultLength = 0;

            if (docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
            {
                resultLength = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_METRIC;
            }
            else
            {
                resultLength = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_IMPERIAL;
            }


            // Box height scaled the same way as in BoxEcsMatrix, so the gap cut in the line
            // matches the drawn box edge along the arm.
            double boxHeight = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT * (docSettings.LargestHoleRadius * 2 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor);

            reliefBoxCentrePoints = new gPoints();

            double curLength = resultLength;
            gPoint curPt = MasterInfiniteCross.Origin;

            // Region from the unmodified boundary; each box and its label is coloured by whether
            // its centre lies inside it.
            Region reg = new Region(MasterInfiniteCross.Boundary.BasePLine.GetSamplePoints(0,0));

            for (int i = 0; i < ED_INFINITE_CROSS_ARM_RELIEF_BOX_POINT_COUNT; i++)
            {
                gPoint curCentre = MasterInfiniteCross.Origin.Polar(baseVector.Angle2DDirection(), curLength);

                reliefBoxCentrePoints.Add(curCentre);

                gPoints boxPts = GetReliefBoxPoints();
                Matrix m = BoxEcsMatrix(curCentre, docSettings);
                m.Transform(boxPts);

                Color pointColour = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;
                if (reg.IsPointInside(curCentre))
                {
                    pointColour = ED_INFINITE_CROSS_ARM_INCLUDED_COLOUR;
                }

                vdPolyline boxPline = new vdPolyline();
                boxPline.MatchProperties(this, Document);
                entities.AddItem(boxPline);
                boxPline.VertexList.AddRange(boxPts);

                boxPline.PenColor.SystemColor = pointColour;

                // The label shows the relief value centred in the box, rotated with the box and
                // scaled by the same factor as the box.
                vdText valueText = new vdText();
                valueText.MatchProperties(this, Document);
                valueText.setDocumentDefaults();
                entities.AddItem(valueText);
                valueText.setDocumentDefaults();
                valueText.InsertionPoint = curCentre;
                valueText.TextString = mReliefValue.ToString();
                valueText.VerJustify = VdConstVerJust.VdTextVerCenter;
                valueText.HorJustify = VdConstHorJust.VdTextHorCenter;
                valueText.Rotation = GetArmTrueAngle() - 1.5707963267948966;
                valueText.Height = ED_INFINITE_CROSS_ARM_RELIEF_VALUE_DISPLAY_TEXT_HEIGHT * (docSettings.LargestHoleRadius * 2 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor);
                valueText.PenColor.SystemColor = pointColour;


                gPoint lineOutPt1 = MasterInfiniteCross.Origin.Polar(baseVector.Angle2DDirection(), curLength - boxHeight / 2);
                gPoint lineOutPt2 = MasterInfiniteCross.Origin.Polar(baseVector.Angle2DDirection(), curLength + boxHeight / 2);

                vdLine lineToCentre = new vdLine();
                lineToCentre.MatchProperties(this, Document);
                entities.AddItem(lineToCentre);
                lineToCentre.StartPoint = curPt;
                lineToCentre.EndPoint = lineOutPt1;
                lineToCentre.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;
                res.Add(lineToCentre);

                // The next segment starts at the far edge of this box, and the next centre is one
                // offset further along.
                curPt = lineOutPt2;
                curLength += resultLength;
            }

            // The final segment runs from the last box's far edge to the end of the 200000-unit
            // reference line, so the arm appears unbounded.
            vdLine lastLineToCentre = new vdLine();
            lastLineToCentre.MatchProperties(this, Document);
            entities.AddItem(lastLineToCentre);
            lastLineToCentre.StartPoint = curPt;
            lastLineToCentre.EndPoint = refBaseLine.EndPoint;
            lastLineToCentre.PenColor.SystemColor = ED_INFINITE_CROSS_ARM_EXCLUDED_COLOUR;
            res.Add(lastLineToCentre);

            return res;
        }

        /// <summary>
        /// Returns an empty collection bound to the document; the undo push and pop are paired, so
        /// undo state ends as it started.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities entityColl = new vdEntities();

            entityColl.SetUnRegisterDocument(Document);

            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (Document != null)
                Document.UndoHistory.PopEnable();

            return entityColl;
        }

        /// <summary>
        /// Persisted link to the master cross; setting it does not update the cached
        /// MasterInfiniteCross reference.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdHandle MasterInfiniteCrossHandle
        {
            get
            {
                return mMasterInfiniteCrossHandle;
            }
            set
            {
                mMasterInfiniteCrossHandle = value;
            }
        }

        /// <summary>
        /// Cached master cross used by all geometry methods; most of them assume it is not null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bpEDCalcInfiniteCross MasterInfiniteCross
        {
            get
            {
                return mMasterInfiniteCross;
            }
            set
            {
                mMasterInfiniteCross = value;
            }
        }

        /// <summary>
        /// Setting this does not rebuild the figure; the new value shows in the labels the next
        /// time the shape entities are filled.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double ReliefValue
        {
            get
            {
                return mReliefValue;
            }
            set
            {
                mReliefValue = value;
            }
        }

        /// <summary>
        /// Changing the orientation changes the base angle and therefore every derived line, grip
        /// and box position on the next fill.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public eCrossArmOrientation ArmOrientation
        {
            get
            {
                return mArmOrientation;
            }
            set
            {
                mArmOrientation = value;
            }
        }
    }
}
