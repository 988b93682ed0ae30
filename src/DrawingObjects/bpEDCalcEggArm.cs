/*
 * Draws an arm that runs out from a master egg's origin and marks it with relief value boxes. The
 * arm's direction is a base angle, chosen by its orientation, plus the master egg's rotation. Only
 * the master egg's handle, the relief value and the orientation are saved, and Update looks the
 * egg up by handle when it is not yet set. FillShapeEntities suspends undo recording while
 * ChopMainLineForReliefBoxesAndAddBoxes places boxes with relief text along the arm and returns
 * the line segments between them; ObjectFigureEntitiesFill then splits and colours those segments
 * by whether they lie inside the egg's boundary. Dragging the first grip moves the master egg and
 * dragging any other grip rotates it, so editing the arm edits the egg it belongs to.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Render;


namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Holds no geometry of its own: its position and direction come from MasterEgg, and most
    /// inherited display properties are hidden from the property grid and only forward to the base.
    /// </summary>
    public class bpEDCalcEggArm : vdShape
    {
        /// <summary>
        /// Starting relief value of a new arm, shown as text in every relief box. GetGripPoints
        /// also uses it as the distance of the first arm grip from the egg origin: 20 when the
        /// document measures in metres, tripled to 60 otherwise.
        /// </summary>
        public const double ED_EGG_ARM_RELIEF_VALUE_DEFAULT = 20.0;
        public const double ED_EGG_ARM_RELIEF_VALUE_MINIMUM = -1000.0;
        public const double ED_EGG_ARM_RELIEF_VALUE_MAXIMUM = 1000.0;

        /// <summary>
        /// Gap between successive arm grips, 10 in metres and 30 otherwise, with twenty grips
        /// placed after the egg-origin grip.
        /// </summary>
        public const double ED_EGG_ARM_GRIP_POINT_SPACING_METRIC = 10;
        public const double ED_EGG_ARM_GRIP_POINT_SPACING_IMPERIAL = 30;
        public const int ED_EGG_ARM_GRIP_POINT_COUNT = 20;
        /// <summary>
        /// Number of relief boxes along the arm; the arm is cut into this many segments before the
        /// boxes plus one tail segment.
        /// </summary>
        public const int ED_EGG_ARM_RELIEF_BOX_POINT_COUNT = 20;

        /// <summary>
        /// Distance of the first box from the egg origin and between successive box centres: 45 in
        /// metres and 135 otherwise, so twenty boxes reach 900 or 2700.
        /// </summary>
        public const double ED_EGG_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_METRIC = 45;
        public const double ED_EGG_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_IMPERIAL = 135;

        /// <summary>
        /// Relief box size in local units before BoxEcsMatrix scales it; the height, scaled the
        /// same way, also sets the gap cut from the arm line at each box.
        /// </summary>
        public const double ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT = 2.5;
        public const double ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH = 7.0;

        /// <summary>
        /// Text height before the same scaling, so text and box grow together.
        /// </summary>
        public const double ED_EGG_ARM_RELIEF_VALUE_DISPLAY_TEXT_HEIGHT = 1.0;

        /// <summary>
        /// Colour for arm parts inside the master egg's boundary; the excluded colour marks parts
        /// outside it and is the starting colour of every arm segment.
        /// </summary>
        public static System.Drawing.Color ED_EGG_ARM_INCLUDED_COLOUR = System.Drawing.Color.Cyan;
        public static System.Drawing.Color ED_EGG_ARM_EXCLUDED_COLOUR = System.Drawing.Color.Brown;

        /// <summary>
        /// Length of GetArmReferenceLine; the tail segment after the last box runs out to this
        /// distance.
        /// </summary>
        public const double ED_EGG_ARM_EXTENTS = 200000.0;
        /// <summary>
        /// Length of the shorter line from GetArmReferenceBoundsLine.
        /// </summary>
        public const double ED_EGG_ARM_BOUNDS = 50.0;

        /// <summary>
        /// Picks the arm's base angle in GetArmBaseAngle, to which the master egg's rotation is
        /// added.
        /// </summary>
        public enum eEggArmOrientation
        {
            North,
            South,
            East,
            West
        }

        /// <summary>
        /// Browsable(false) here and on the following properties keeps them out of the property
        /// grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            // Always zero; the arm's direction is read from the master egg through
            // GetArmTrueAngle, not from this shape.
            get
            {
                return 0.0;
            }

            set
            {
                // need to do this as an override might result in strange behaviour in the code base
                // changing the rotation instead of a value will cause this object to change
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override Vector Scales
        {
            // Fixed unit scale; any assigned value is discarded.
            get
            {
                return new Vector(1.0, 1.0, 1.0);
            }

            set
            {
                
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override gPoint Origin
        {
            get
            {
                return base.Origin;
            }

            set
            {
                base.Origin = new gPoint(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public new vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override Vector ExtrusionVector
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
        public new vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public new bool HighLight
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
        public new vdLayer Layer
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
        public new vdLineType LineType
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
        public new double LineTypeScale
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
        public new VdConstLineWeight LineWeight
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
        public new double PenWidth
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
        public new string URL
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
        public new vdFigure.VisibilityEnum visibility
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
        public new string ToolTip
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
        public new Draw3DFlagEnum Draw3DFlag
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
        public new byte FadeEffect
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
        public new vdFigure.TransparencyMethodEnum TransparencyMethod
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
        public new vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public new string Label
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

        /// <summary>
        /// Setting copies the incoming colour into the existing PenColor object instead of
        /// replacing it, raises the modify notification under the name PenColor, and then
        /// regenerates the shape.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdColor Colour
        {
            get
            {
                return this.PenColor;
            }

            set
            {
                this.PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
        }

        /// <summary>
        /// Filled from mMasterEggHandle in Update. Only the handle is serialized, so after loading
        /// this stays null until Update runs with a document. Drawing and grip code read all of the
        /// arm's geometry from it.
        /// </summary>
        private bpEDCalcEgg mMasterEgg = null;

        /// <summary>
        /// Saved link to the master egg, written by Serialize and looked up in Update.
        /// </summary>
        private vdHandle mMasterEggHandle = new vdHandle();

        [System.ComponentModel.Browsable(false)]
        public vdHandle MasterEggHandle
        {
            get { return mMasterEggHandle; }
            set { mMasterEggHandle = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bpEDCalcEgg MasterEgg
        {
            get
            {
                return mMasterEgg;
            }

            set
            {
                mMasterEgg = value;
            }
        }

        /// <summary>
        /// Printed as text in each relief box.
        /// </summary>
        private double mReliefValue = ED_EGG_ARM_RELIEF_VALUE_DEFAULT;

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
        /// Saved and copied with the arm; it changes only the base angle, not the egg.
        /// </summary>
        private eEggArmOrientation mArmOrientation = eEggArmOrientation.North;
        [System.ComponentModel.Browsable(false)]
        public eEggArmOrientation ArmOrientation
        {
            get { return mArmOrientation; }
            set { mArmOrientation = value; }
        }

        public bpEDCalcEggArm()
        {
        }
        ~bpEDCalcEggArm()
        {

        }
        /// <summary>
        /// Writes the egg's handle rather than the egg itself, plus relief value and orientation;
        /// these field names must match the strings checked in DeSerialize.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mMasterEggHandle, "MasterEggHandle");
            serializer.Serialize(mReliefValue, "ReliefValue");
            serializer.Serialize(mArmOrientation, "ArmOrientation");
        }
        /// <summary>
        /// Base fields are tried first. Any name the base does not claim is consumed here, and
        /// names other than the three known ones are ignored.
        /// </summary>
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "MasterEggHandle")
            {
                mMasterEggHandle = (vdHandle)value;
            }
            else if (fieldname == "ReliefValue")
            {
                mReliefValue = (double)value;
            }
            else if (fieldname == "ArmOrientation")
            {
                mArmOrientation = (eEggArmOrientation)value;
            }
            return true; // return true, so the system will not save field twice
        }
        /// <summary>
        /// Regenerates the child entities with a disabled state pushed on the undo history, so
        /// building display geometry is not recorded; finally pops it even if filling throws.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            finally { this.Document.UndoHistory.PopEnable(); }
        }

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }
        /// <summary>
        /// After the base update, finds the master egg by its stored handle when a document is
        /// present and the reference is unset; the typed lookup with as leaves it null if the
        /// handle names something other than a bpEDCalcEgg.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (this.Document != null && mMasterEgg == null)
            {
                mMasterEgg = (this.Document.FindFromHandle(mMasterEggHandle, typeof(bpEDCalcEgg)) as bpEDCalcEgg);
            }

        }
        /// <summary>
        /// Copies the egg reference and handle as well as relief value and orientation, so the copy
        /// belongs to the same egg; a source that is not an arm gets only the base properties.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpEDCalcEggArm egg = (_from as bpEDCalcEggArm);
            if (egg == null)
                return;

            MasterEgg = egg.MasterEgg;
            MasterEggHandle = egg.MasterEggHandle;
            ReliefValue = egg.ReliefValue;
            ArmOrientation = egg.ArmOrientation;
        }
        public override void Transformby(Matrix mat)
        {
            // An identity matrix changes nothing, so the base transform is skipped.
            if (mat.IsUnitMatrix())
                return;

            Matrix m = ECSMatrix * mat;

            MatrixProperties mp = m.Properties;

            base.Transformby(mat);
        }

        /// <summary>
        /// Grip 0 is the master egg's origin; grips 1 to 20 lie along the arm. In metres the first
        /// is 20 out and each next one 10 further, ending at 210; otherwise they start at 60 and
        /// step 30 up to 630. With no egg, document or settings the list stays empty. All points
        /// then pass through ECSMatrix.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints wcsgrips = new gPoints();

            if (mMasterEgg != null)
            {
                if (this.Document != null)
                {
                    BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);

                    if (docSettings != null)
                    {
                        wcsgrips.Add(mMasterEgg.Origin);

                        Vector vect = GetArmVector();

                        double distance = 0;

                        if (docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                        {
                            distance = (ED_EGG_ARM_RELIEF_VALUE_DEFAULT);
                        }
                        else
                        {
                            distance = (ED_EGG_ARM_RELIEF_VALUE_DEFAULT * 3);
                        }

                        for (int i = 0; i < ED_EGG_ARM_GRIP_POINT_COUNT; i++)
                        {
                            wcsgrips.Add(mMasterEgg.Origin.Polar(vect.Angle2DDirection(), distance));
                            if (docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                distance += ED_EGG_ARM_GRIP_POINT_SPACING_METRIC;
                            }
                            else
                            {
                                distance += ED_EGG_ARM_GRIP_POINT_SPACING_IMPERIAL;
                            }
                        }
                    }
                }
            }

            ECSMatrix.Transform(wcsgrips);

            return wcsgrips;
        }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // Acts on the first index only; a move of zero on every axis does nothing.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0)) return;

            Matrix mat = new Matrix();
            mat.TranslateMatrix(dx, dy, dz);

            gPoints wcsgrips = GetGripPoints();
            // Grip 0 moves the master egg origin in x and y (dz is not applied), which carries the
            // whole arm with it.
            if (Indexes[0] == 0)
            {
                mMasterEgg.Origin += new gPoint(dx, dy);

                mMasterEgg.Update();

                this.Document.Redraw(false);
            }
            else
            {
                // Any other grip rotates the egg. The angle from the egg origin to the grip's new
                // position, minus the base angle, becomes the egg's rotation, so the arm's true
                // angle points at the dragged spot. Example: North (base 3π/2) dragged due east
                // gives 0, so the rotation is −3π/2 and the true angle is 0.
                double angle = mMasterEgg.Origin.GetAngle(wcsgrips[Indexes[0]] + new gPoint(dx, dy, 0.0));

                angle -= GetArmBaseAngle();

                mMasterEgg.Rotation = angle;

                mMasterEgg.Update();
                this.Document.Redraw(false);
            }
        }

        public override bool  IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted arm reports no dependency; otherwise the base decides.
            if(Deleted)
                return false;

	        if(base.IsTableObjectDependOn(table))
                return true;

	        return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early when a search for one object has already found it, or when this arm is
            // deleted.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;

            if (Deleted)
                return;

            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Places an unscaled relief box. It scales x and y by s = largest hole radius × 2 ×
        /// segment scale factor, orients by the arm's true angle less a quarter turn, then moves to
        /// refPoint. Scaling first keeps the scaling about the box centre. With s = 0.2 the 7 by
        /// 2.5 box becomes 1.4 by 0.5.
        /// </summary>
        private Matrix BoxEcsMatrix(gPoint refPoint, BLASTPlanSystem.Globals.bpDocumentSettings docSettings)
        {
            Matrix ecsMat = new Matrix();

            ecsMat.ScaleMatrix(docSettings.LargestHoleRadius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor, docSettings.LargestHoleRadius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor, 1);

            ecsMat.ApplyECS2WCS(new Vector(), new Vector(GetArmTrueAngle() - Math.PI / 2.0));
            ecsMat.TranslateMatrix(refPoint);

            return ecsMat;
        }

        /// <summary>
        /// Line from the egg origin, 50 units along the arm's true angle.
        /// </summary>
        public vdLine GetArmReferenceBoundsLine()
        {
            return new vdLine()
            {
                StartPoint = mMasterEgg.Origin,
                EndPoint = mMasterEgg.Origin.Polar(GetArmTrueAngle(), ED_EGG_ARM_BOUNDS)
            };
        }
        /// <summary>
        /// Same as the bounds line but 200000 long; its end point is where the tail segment stops.
        /// </summary>
        public vdLine GetArmReferenceLine()
        {
            return new vdLine()
            {
                StartPoint = mMasterEgg.Origin,
                EndPoint = mMasterEgg.Origin.Polar(GetArmTrueAngle(), ED_EGG_ARM_EXTENTS)
            };
        }
        /// <summary>
        /// Vector built from the arm's true angle; callers take its Angle2DDirection back as the
        /// direction in which to place points.
        /// </summary>
        public Vector GetArmVector()
        {
            return new Vector(GetArmBaseAngle() + mMasterEgg.Rotation);
        }

        /// <summary>
        /// Orientation base angle plus the master egg's rotation, in radians; East with rotation
        /// π/4 gives π/4.
        /// </summary>
        public double GetArmTrueAngle()
        {
            return GetArmBaseAngle() + mMasterEgg.Rotation;
        }

        /// <summary>
        /// Maps orientation to radians: North 3π/2, South π/2, East 0, West π. Any other value
        /// gives 0.
        /// </summary>
        public double GetArmBaseAngle()
        {
            double angle = 0.0;
            switch (mArmOrientation)
            {
                case eEggArmOrientation.North:
                    angle = Math.PI / 2.0 + Math.PI;
                    break;
                case eEggArmOrientation.South:
                    angle = Math.PI / 2.0;
                    break;
                case eEggArmOrientation.East:
                    angle = 0.0;
                    break;
                case eEggArmOrientation.West:
                    angle = Math.PI;
                    break;
            }
            return angle;
        }

        /// <summary>
        /// Outline of an unscaled box centred on (0,0), with corners at x ±3.5 and y ±1.25; the
        /// fifth point repeats the first to close it.
        /// </summary>
        private gPoints GetReliefBoxPoints()
        {
            gPoints points = new gPoints();

            points.Add(new gPoint(-ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2.0, ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2.0, 0.0));
            points.Add(new gPoint(-ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2.0, -ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2.0, 0.0));
            points.Add(new gPoint(ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2.0, -ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2.0, 0.0));
            points.Add(new gPoint(ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2.0, ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2.0, 0.0));
            points.Add(new gPoint(-ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_WIDTH / 2.0, ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT / 2.0, 0.0));

            return points;
        }
        /// <summary>
        /// Draws nothing while the master egg is unresolved. Otherwise it has the boxes and plain
        /// segments added, then tests each segment against a copy of the egg's boundary and
        /// recolours or splits it so parts inside are included and parts outside excluded.
        /// </summary>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);

            if (mMasterEgg != null)
            {
                // need a baseline vector
                Vector baseLineVector = GetArmVector();

                vdLine refMainLine = GetArmReferenceLine();

                gPoints coveredAreaIntersects = null;

                vdPolyline masterPoly = new vdPolyline();
                // The boundary vertices are cloned and set to the timing-object z offset before
                // the segments are tested and intersected against them.
                masterPoly.VertexList = (Vertexes)mMasterEgg.Boundary.BasePLine.VertexList.Clone();
                foreach (Vertex p in masterPoly.VertexList)
                {
                    p.z = docSettings.ZOffsetForTimingObjects;
                }

                List<vdLine> additionalLines = ChopMainLineForReliefBoxesAndAddBoxes(docSettings, ref entities, baseLineVector, refMainLine, ref coveredAreaIntersects);

                // Region from the copy's sample points, used for the inside tests on segment ends.
                Region containerPoly = new Region(masterPoly.GetSamplePoints(0, 0.0));

                foreach (vdLine liner in additionalLines)
                {
                    bool startInside = containerPoly.IsPointInside(liner.StartPoint);
                    bool endInside = containerPoly.IsPointInside(liner.EndPoint);

                    // Both ends inside: the whole segment is included.
                    if (startInside && endInside)
                    {
                        liner.PenColor.SystemColor = ED_EGG_ARM_INCLUDED_COLOUR;
                    }
                    else if (startInside && !endInside)
                    {
                        // Start inside and end outside: the first crossing splits the segment. The
                        // original keeps start to crossing as included, and a new excluded line
                        // runs from the crossing to the old end. With no crossing found the
                        // segment stays excluded.
                        gPoints interceptedPoints = new gPoints();

                        liner.IntersectWith(masterPoly, VdConstInters.VdIntOnBothOperands, interceptedPoints);

                        if (interceptedPoints.Count > 0)
                        {
                            vdLine newLine = new vdLine();
                            newLine.MatchProperties(this, this.Document);

                            entities.AddItem(newLine);
                            newLine.StartPoint = interceptedPoints[0];
                            newLine.EndPoint = liner.EndPoint;

                            newLine.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;

                            liner.EndPoint = interceptedPoints[0];
                            liner.PenColor.SystemColor = ED_EGG_ARM_INCLUDED_COLOUR;
                        }
                    }
                    else if (!startInside && endInside)
                    {
                        // Start outside and end inside: the reverse split, with the original
                        // excluded up to the first crossing and a new included line from there to
                        // the old end.
                        gPoints interceptedPoints = new gPoints();

                        liner.IntersectWith(masterPoly, VdConstInters.VdIntOnBothOperands, interceptedPoints);

                        if (interceptedPoints.Count > 0)
                        {
                            vdLine newLine = new vdLine();
                            newLine.MatchProperties(this, this.Document);

                            entities.AddItem(newLine);
                            newLine.StartPoint = interceptedPoints[0];
                            newLine.EndPoint = liner.EndPoint;

                            newLine.PenColor.SystemColor = ED_EGG_ARM_INCLUDED_COLOUR;

                            liner.EndPoint = interceptedPoints[0];
                            liner.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;
                        }
                    }
                    else
                    {
                        // may only have one intercepting point
                        gPoints interceptedPoints = new gPoints();

                        liner.IntersectWith(masterPoly, VdConstInters.VdIntOnBothOperands, interceptedPoints);

                        // Both ends outside: the middle part is included only when exactly two
                        // crossings are found. They are ordered by distance from the start, so the
                        // original keeps start to the nearer one, a new included line spans the
                        // crossings and another excluded one runs to the old end. Any other count
                        // leaves the segment excluded.
                        if (interceptedPoints.Count == 2)
                        {
                            gPoint point1 = interceptedPoints[0];
                            gPoint point2 = interceptedPoints[1];

                            if (liner.StartPoint.Distance2D(interceptedPoints[0]) > liner.StartPoint.Distance2D(interceptedPoints[1]))
                            {
                                point1 = interceptedPoints[1];
                                point2 = interceptedPoints[0];
                            }

                            vdLine newLine = new vdLine();
                            newLine.MatchProperties(this, this.Document);

                            entities.AddItem(newLine);
                            newLine.StartPoint = point1;
                            newLine.EndPoint = point2;
                            newLine.PenColor.SystemColor = ED_EGG_ARM_INCLUDED_COLOUR;

                            newLine = new vdLine();
                            newLine.MatchProperties(this, this.Document);

                            entities.AddItem(newLine);
                            newLine.StartPoint = point2;
                            newLine.EndPoint = liner.EndPoint;
                            newLine.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;

                            liner.EndPoint = point1;
                            liner.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the boxes at multiples of the display offset, each with an outline and the relief
        /// value as text, and adds the arm segments between them. It returns those 21 segments, all
        /// coloured excluded, for the caller to classify; reliefBoxCentrePoints receives each box
        /// centre.
        /// </summary>
        private List<vdLine> ChopMainLineForReliefBoxesAndAddBoxes(BLASTPlanSystem.Globals.bpDocumentSettings docSettings, ref vdEntities entities, Vector baseVector, vdLine refBaseLine, ref gPoints reliefBoxCentrePoints)
        {
            List<vdLine> results = new List<vdLine>();

            double distanceIncrement = 0.0;

            if (docSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
            {
                distanceIncrement = ED_EGG_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_METRIC;
            }
            else
            {
                distanceIncrement = ED_EGG_ARM_RELIEF_VALUE_DISPLAY_POINT_OFFSET_IMPERIAL;
            }

            // Scaled box height. Each segment stops half of it before a box centre and the next
            // one starts half of it after. Metric with s = 0.2: borderWidth is 0.5, so the first
            // segment runs from the origin to 44.75 and the next starts at 45.25.
            double borderWidth = ED_EGG_ARM_RELIEF_VALUE_DISPLAY_BOX_HEIGHT * (docSettings.LargestHoleRadius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor);

            reliefBoxCentrePoints = new gPoints();

            double distance = distanceIncrement;
            gPoint startPoint = mMasterEgg.Origin;

            // Uses the egg's own boundary, not the z-offset copy made by the caller.
            Region mainPoly = new Region(mMasterEgg.Boundary.BasePLine.GetSamplePoints(0, 0.0));

            for (int i = 0; i < ED_EGG_ARM_RELIEF_BOX_POINT_COUNT; i++)
            {
                gPoint centrePoint = mMasterEgg.Origin.Polar(baseVector.Angle2DDirection(), distance);

                reliefBoxCentrePoints.Add(centrePoint);

                gPoints boxPoints = GetReliefBoxPoints();

                Matrix mat = BoxEcsMatrix(centrePoint, docSettings);

                // transform 
                mat.Transform(boxPoints);

                System.Drawing.Color objectColour = ED_EGG_ARM_EXCLUDED_COLOUR;
                // A box, with its text, takes the included colour when its centre lies inside the
                // egg's boundary.
                if (mainPoly.IsPointInside(centrePoint))
                {
                    objectColour = ED_EGG_ARM_INCLUDED_COLOUR;
                }

                vdPolyline line = new vdPolyline();
                line.MatchProperties(this, this.Document);

                entities.AddItem(line);

                line.VertexList.AddRange(boxPoints);

                line.PenColor.SystemColor = objectColour;

                vdText newTextfigure;

                newTextfigure = new vdText();
                newTextfigure.MatchProperties(this, this.Document);
                newTextfigure.setDocumentDefaults();
                entities.AddItem(newTextfigure);
                newTextfigure.setDocumentDefaults();
                // The text sits at the box centre, top-centre justified, turned like the box and
                // scaled by the same factor.
                newTextfigure.InsertionPoint = centrePoint;
                newTextfigure.TextString = mReliefValue.ToString();
                newTextfigure.VerJustify = VdConstVerJust.VdTextVTop;
                newTextfigure.HorJustify = VdConstHorJust.VdTextHCenter;
                newTextfigure.Rotation = GetArmTrueAngle() - Math.PI / 2.0;
                newTextfigure.Height = ED_EGG_ARM_RELIEF_VALUE_DISPLAY_TEXT_HEIGHT * (docSettings.LargestHoleRadius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor);
                newTextfigure.PenColor.SystemColor = objectColour;

                // Segment end and next start sit on either side of the box centre, each half the
                // border width away.
                gPoint endPoint = mMasterEgg.Origin.Polar(baseVector.Angle2DDirection(), distance - (borderWidth / 2.0));

                gPoint nextStartPoint = mMasterEgg.Origin.Polar(baseVector.Angle2DDirection(), distance + (borderWidth / 2.0));

                vdLine newline = new vdLine();
                newline.MatchProperties(this, this.Document);
                entities.AddItem(newline);
                newline.StartPoint = startPoint;
                newline.EndPoint = endPoint;
                newline.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;
                results.Add(newline);

                startPoint = nextStartPoint;
                distance += distanceIncrement;
            }

            // Tail segment from just past the last box to the reference line's far end, 200000
            // from the origin.
            vdLine newLine1 = new vdLine();
            newLine1.MatchProperties(this, this.Document);
            entities.AddItem(newLine1);
            newLine1.StartPoint = startPoint;
            newLine1.EndPoint = refBaseLine.EndPoint;
            newLine1.PenColor.SystemColor = ED_EGG_ARM_EXCLUDED_COLOUR;
            results.Add(newLine1);

            return results;
        }

        /// <summary>
        /// Returns a new collection with no entities added to it.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities ents = new vdEntities();

            ents.SetUnRegisterDocument(this.Document);

            if (this.Document != null)
                this.Document.UndoHistory.PushEnable(false);

            if (this.Document != null)
                this.Document.UndoHistory.PopEnable();

            return ents;
        }
    }
}
