/*
 * Splits the angle at one vertex of a master contour line into two shares that always add up to
 * 100 percent. It draws a dividing line through that vertex, cut off at the master's boundary, and
 * offers grips along it so the split can be dragged. Update finds the master object from a saved
 * handle. CalculatePositions then rebuilds every derived vector, angle, grip and drawing point
 * from the master's vertices, and runs each time the shape is drawn or its grips are requested. A
 * change to a share makes the master recalculate its relief values and update. Only the vertex
 * index, the two shares and the master handle are saved.
 */
namespace BLASTPlanSystem.DrawingObjects
{
    using Geometry = VectorDraw.Geometry;

    /// <summary>
    /// Draws nothing until the master contour line has been found, because CalculatePositions,
    /// FillShapeEntities and the grip handling all need the master's vertices and boundary.
    /// </summary>
    public class bpEDCalcContourLineBiSector : VectorDraw.Professional.vdPrimaries.vdShape
    {
        #region Privates

        /// <summary>
        /// Index into the master's VertexList. CalculatePositions reads the entries at index-1 and
        /// index+1, so the index must have a vertex on each side.
        /// </summary>
        int mBaseVertexPointIndex = 0;
        /// <summary>
        /// Percentage share of the angle. The property setters keep mAngle1Proportion +
        /// mAngle2Proportion = 100, so the defaults 50/50 split the angle evenly.
        /// </summary>
        double mAngle1Proportion = 50;
        double mAngle2Proportion = 50;
        /// <summary>
        /// Point where the line on the start side meets the boundary, or a fallback point
        /// LINE_EXTENSION_DISTANCE out when there is no crossing. The public getters may return
        /// this and the end point in swapped order.
        /// </summary>
        Geometry.gPoint mPolyRefLineStartPoint = new Geometry.gPoint();
        /// <summary>
        /// Set only when the start-side line crossed the boundary on the last calculation, and then
        /// the clipped start segment is drawn. If the master has no boundary this flag keeps its
        /// earlier value.
        /// </summary>
        bool mLineStartPointValid = false;
        Geometry.gPoint mPolyRefLineEndPoint = new Geometry.gPoint();
        bool mLineEndPointValid = false;
        /// <summary>
        /// The handle is what gets saved; mMasterContourLine is found from it lazily in Update.
        /// </summary>
        VectorDraw.Professional.vdObjects.vdHandle mMasterContourLineHandle = null;
        bpEDCalcContourLine mMasterContourLine = null;

        const int MAX_GRIP_POINTS_PER_LINE_SIDE = 20;
        const double GRIP_POINT_DISTANCE = 15;
        /// <summary>
        /// Length used for the fallback reference point when a side of the line never crosses the
        /// boundary.
        /// </summary>
        const double LINE_EXTENSION_DISTANCE = 10000;
        /// <summary>
        /// Length of the two lines drawn out of the vertex while grips are shown.
        /// </summary>
        const double INFINITE_EXTENTS = 200000;

        /// <summary>
        /// Midpoints of the clipped start and end segments, recomputed whenever that side has at
        /// least one boundary crossing.
        /// </summary>
        Geometry.gPoint mRotationPointStart = new Geometry.gPoint();
        Geometry.gPoint mRotationPointEnd = new Geometry.gPoint();
        /// <summary>
        /// End points of the clipped segments drawn when grips are hidden. Each pair normally runs
        /// from the vertex to the farthest boundary crossing on that side.
        /// </summary>
        Geometry.gPoint mStartLineDrawPoint1 = new Geometry.gPoint();
        Geometry.gPoint mStartLineDrawPoint2 = new Geometry.gPoint();
        Geometry.gPoint mEndLineDrawPoint1 = new Geometry.gPoint();
        Geometry.gPoint mEndLineDrawPoint2 = new Geometry.gPoint();

        /// <summary>
        /// Signed difference of the two edge directions, mVector1 minus mVector2. Its sign and size
        /// pick the swap flags and the branch in CalculatePositions.
        /// </summary>
        double mRealAngle = 0;
        /// <summary>
        /// Unit vectors from the base vertex towards its previous and next vertices.
        /// </summary>
        Geometry.Vector mVector1 = null;
        Geometry.Vector mVector2 = null;
        /// <summary>
        /// Unit directions of the dividing line: the start-to-mid direction and the one exactly
        /// opposite (plus π).
        /// </summary>
        Geometry.Vector mLineVectorStartToMid = null;
        Geometry.Vector mLineVectorEndToMid = null;
        /// <summary>
        /// Two-way infinite lines through the vertex, used only to find boundary crossings and the
        /// start point of the lines drawn while grips are shown.
        /// </summary>
        VectorDraw.Professional.vdFigures.vdInfinityLine mDummyInfinityLineStartToMid = null;
        VectorDraw.Professional.vdFigures.vdInfinityLine mDummyInfinityLineEndToMid = null;
        /// <summary>
        /// Angular range that grips may be dragged within, always kept with min ≤ max.
        /// mControlAngle is the interior angle (at most π) that the shares divide.
        /// </summary>
        double mAngleMax = 0;
        double mAngleMin = 0;
        double mControlAngle = 0;

        /// <summary>
        /// 100 evenly spaced grip points on each half of the dividing line, rebuilt by every
        /// CalculatePositions call.
        /// </summary>
        Geometry.gPoints mGripPointsStartSide = new Geometry.gPoints();
        Geometry.gPoints mGripPointsEndSide = new Geometry.gPoints();
        /// <summary>
        /// mSwapDirections swaps which reference point is reported as start or end, and mSwapAngles
        /// swaps which share feeds Angle1 and Angle2. Both are reset by each CalculatePositions
        /// call.
        /// </summary>
        bool mSwapDirections = true;
        bool mSwapAngles = false;
        #endregion

        #region Overridden Properties

        /// <summary>
        /// Rotation always reads 0 and ignores writes, and Scales is fixed at (1,1,1), so the shape
        /// cannot be rotated or scaled through these properties. Browsable(false) hides each of
        /// these members from the property grid.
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
        [System.ComponentModel.Browsable(false)]
        public override Geometry.Vector Scales
        {
            get
            {
                return new Geometry.Vector(1, 1, 1);
            }
            set
            {

            }
        }
        [System.ComponentModel.Browsable(false)]
        public override Geometry.gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            set
            {
                // Stores a new gPoint built from the value passed in rather than that object
                // itself.
                base.Origin = new Geometry.gPoint(value);
            }
        }
        /// <summary>
        /// The new modifier hides the base PenColor with a read-only version. Colour is the
        /// writable way in.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        new public VectorDraw.Professional.vdObjects.vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public override Geometry.Vector ExtrusionVector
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
        new public VectorDraw.Professional.vdObjects.vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }
        [System.ComponentModel.Browsable(false)]
        new public bool HighLight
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
        new public VectorDraw.Professional.vdPrimaries.vdLayer Layer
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
        new public VectorDraw.Professional.vdPrimaries.vdLineType LineType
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
        new public double LineTypeScale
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
        new public VectorDraw.Professional.Constants.VdConstLineWeight LineWeight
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
        new public double PenWidth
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
        new public string URL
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
        new public VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum visibility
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
        new public string ToolTip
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
        new public VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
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
        new public byte FadeEffect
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
        new public VectorDraw.Professional.vdPrimaries.vdFigure.TransparencyMethodEnum TransparencyMethod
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
        new public VectorDraw.Professional.vdCollections.vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }
        [System.ComponentModel.Browsable(false)]
        new public string Label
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
        /// The setter copies into the existing PenColor object, raises the after-modify
        /// notification under the name "PenColor", then calls Update.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdObjects.vdColor Colour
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
        #endregion

        #region Class Properties

        /// <summary>
        /// Plain setter: changing the index only takes effect on the next CalculatePositions.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int BaseVertexPointIndex
        {
            get
            {
                return mBaseVertexPointIndex;
            }
            set
            {
                mBaseVertexPointIndex = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double Angle1Proportion
        {
            get
            {
                return mAngle1Proportion;
            }
            set
            {
                // Records the old value in undo history before changing it. The other share then
                // becomes its complement, e.g. setting 30 gives Angle2Proportion 70. If the master
                // has been found, its relief values are recalculated and it is updated.
                this.AddHistory("Angle1Proportion", value);
                mAngle1Proportion = value;
                mAngle2Proportion = 100 - mAngle1Proportion;

                if (mMasterContourLine != null)
                {
                    mMasterContourLine.CalculateContourSegmentReliefValues();
                    mMasterContourLine.Update();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double Angle2Proportion
        {
            get
            {
                return mAngle2Proportion;
            }
            set
            {
                // Mirror of Angle1Proportion: setting 70 gives Angle1Proportion 30, with the same
                // history record and master refresh.
                this.AddHistory("Angle2Proportion", value);
                mAngle2Proportion = value;
                mAngle1Proportion = 100 - mAngle2Proportion;

                if (mMasterContourLine != null)
                {
                    mMasterContourLine.CalculateContourSegmentReliefValues();
                    mMasterContourLine.Update();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Geometry.gPoint PolyRefLineStartPoint
        {
            get
            {
                // Returns the end-side point when mSwapDirections is set, which CalculatePositions
                // does when mVector1's direction is smaller than mVector2's.
                if (mSwapDirections == false)
                {
                    return mPolyRefLineStartPoint;
                }
                else
                {
                    return mPolyRefLineEndPoint;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Geometry.gPoint PolyRefLineEndPoint
        {
            get
            {
                // Opposite of PolyRefLineStartPoint: it returns the stored start point when
                // directions are swapped.
                if (mSwapDirections == false)
                {
                    return mPolyRefLineEndPoint;
                }
                else
                {
                    return mPolyRefLineStartPoint;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double Angle1
        {
            get
            {
                // Angle1 is the share's percentage of mControlAngle, in radians. E.g. a control
                // angle of π/2 with a 30 percent share gives 0.3·π/2 ≈ 0.471. When mSwapAngles is
                // set the other share is used.
                if (mSwapAngles)
                {
                    return (mControlAngle / 100) * mAngle2Proportion;
                }
                else
                {
                    return (mControlAngle / 100) * mAngle1Proportion;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double Angle2
        {
            get
            {
                // Same calculation as Angle1 with the shares in the other order, so Angle1 +
                // Angle2 always equals mControlAngle.
                if (mSwapAngles)
                {
                    return (mControlAngle / 100) * mAngle1Proportion;
                }
                else
                {
                    return (mControlAngle / 100) * mAngle2Proportion;
                }

            }
        }

        [VectorDraw.Serialize.GlobalizedCategory("PropertyCategory_Measurements")]
        [VectorDraw.Serialize.GlobalizedDisplayName("bpEDCalcContourLineBiSector_Angle1Degrees_Display")]
        [VectorDraw.Serialize.GlobalizedDescription("bpEDCalcContourLineBiSector_Angle1Degrees_Description")]
        public double Angle1Degrees
        {
            get
            {
                // Converts to degrees and rounds to two decimals for display. E.g. 0.471 radians
                // shows as 26.99 (27 degrees exactly before rounding).
                return System.Math.Round(Geometry.Globals.RadiansToDegrees(this.Angle1), 2);
            }

        }

        [VectorDraw.Serialize.GlobalizedCategory("PropertyCategory_Measurements")]
        [VectorDraw.Serialize.GlobalizedDisplayName("bpEDCalcContourLineBiSector_Angle2Degrees_Display")]
        [VectorDraw.Serialize.GlobalizedDescription("bpEDCalcContourLineBiSector_Angle2Degrees_Description")]
        public double Angle2Degrees
        {
            get
            {
                return System.Math.Round(Geometry.Globals.RadiansToDegrees(this.Angle2), 2);
            }

        }

        [VectorDraw.Serialize.GlobalizedCategory("PropertyCategory_Measurements")]
        [VectorDraw.Serialize.GlobalizedDisplayName("bpEDCalcContourLineBiSector_TotalAngleDegrees_Display")]
        [VectorDraw.Serialize.GlobalizedDescription("bpEDCalcContourLineBiSector_TotalAngleDegrees_Description")]
        public double TotalAngleDegrees
        {
            get
            {
                // Uses the value left by the last CalculatePositions call, and 0 before the first
                // one.
                return System.Math.Round(Geometry.Globals.RadiansToDegrees(mControlAngle), 2);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdObjects.vdHandle MasterContourLineHandle
        {
            get
            {
                return mMasterContourLineHandle;
            }
            set
            {
                mMasterContourLineHandle = value;
            }
        }

        #endregion

        #region Constructor & Destructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public bpEDCalcContourLineBiSector()
        {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~bpEDCalcContourLineBiSector()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Writes only the persisted state. The master object itself is found again from its handle
        /// after loading.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);

            serializer.Serialize(mBaseVertexPointIndex, "BaseVertexPointIndex");
            serializer.Serialize(mAngle1Proportion, "Angle1Proportion");
            serializer.Serialize(mAngle2Proportion, "Angle2Proportion");
            serializer.Serialize(mMasterContourLineHandle, "MasterContourLineHandle");
        }

        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are handled first. Returns false for any field name this class does not
            // know, so the caller can treat it as unhandled.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "BaseVertexPointIndex")
                mBaseVertexPointIndex = (int)value;
            else if (fieldname == "Angle1Proportion")
                mAngle1Proportion = (double)value;
            else if (fieldname == "Angle2Proportion")
                mAngle2Proportion = (double)value;
            else if (fieldname == "MasterContourLineHandle")
                mMasterContourLineHandle = (VectorDraw.Professional.vdObjects.vdHandle)value;
            else
                return false;
            return true;
        }

        public void CalculatePositions()
        {
            // Settings supply the measurement units, which set grip spacing, and the z value that
            // grips are placed at.
            Globals.bpDocumentSettings documentSettings = Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);

            if (mMasterContourLine != null)
            {
                // Requires the master's vertex list to hold the base vertex and both of its
                // neighbours.
                Geometry.gPoint pt = mMasterContourLine.VertexList[mBaseVertexPointIndex].AsgPoint();
                Geometry.gPoint pt1 = mMasterContourLine.VertexList[mBaseVertexPointIndex - 1].AsgPoint();
                Geometry.gPoint pt2 = mMasterContourLine.VertexList[mBaseVertexPointIndex + 1].AsgPoint();

                mVector1 = new Geometry.Vector(pt, pt1);
                mVector1.Normalize();
                mVector2 = new Geometry.Vector(pt, pt2);
                mVector2.Normalize();

                // Example: edges at 30° and 120° give -90°. The result is negative, so directions
                // swap, and since |−90°| ≤ 180° the angle shares swap too.
                mRealAngle = mVector1.Angle2DDirection() - mVector2.Angle2DDirection();
                mSwapDirections = false;
                mSwapAngles = false;
                if (mRealAngle < 0)
                {
                    mSwapDirections = true;
                    if (System.Math.Abs(mRealAngle) <= System.Math.PI)
                    {
                        mSwapAngles = true;
                    }
                }
                else
                {
                    // For positive differences, angles swap only when the difference is at least
                    // π. E.g. 350° and 10° give 340°, so mSwapAngles is set and mSwapDirections
                    // stays false.
                    if (System.Math.Abs(mRealAngle) >= System.Math.PI)
                    {
                        mSwapAngles = true;
                    }
                }

                // If the edges differ by at most π, the drag range is between their two directions
                // as they are.
                if (System.Math.Abs(mRealAngle) <= System.Math.PI)
                {
                    if (mVector1.Angle2DDirection() > mVector2.Angle2DDirection())
                    {
                        mAngleMin = mVector2.Angle2DDirection();
                        mAngleMax = mVector1.Angle2DDirection();
                    }
                    else
                    {
                        mAngleMin = mVector1.Angle2DDirection();
                        mAngleMax = mVector2.Angle2DDirection();
                    }
                    mControlAngle = System.Math.Abs(mRealAngle);
                }
                else
                {
                    // For a difference over π, both directions are turned by π and wrapped back
                    // below 2π. E.g. 350° and 10° become 170° (530° wrapped) and 190°.
                    if (mVector1.Angle2DDirection() > mVector2.Angle2DDirection())
                    {
                        mAngleMin = mVector2.Angle2DDirection() + System.Math.PI;
                        mAngleMax = mVector1.Angle2DDirection() + System.Math.PI;
                    }
                    else
                    {
                        mAngleMin = mVector1.Angle2DDirection() + System.Math.PI;
                        mAngleMax = mVector2.Angle2DDirection() + System.Math.PI;
                    }
                    if (mAngleMin > (System.Math.PI * 2))
                    {
                        mAngleMin = mAngleMin - (System.Math.PI * 2);
                    }
                    if (mAngleMax > (System.Math.PI * 2))
                    {
                        mAngleMax = mAngleMax - (System.Math.PI * 2);
                    }

                    mControlAngle = System.Math.Abs(mRealAngle) - (System.Math.PI);
                }

                // Keeps min ≤ max after wrapping. In the 350°/10° example, min 190° and max 170°
                // are swapped here to 170° and 190°.
                if (mAngleMin > mAngleMax)
                {
                    double tmp = mAngleMin;
                    mAngleMin = mAngleMax;
                    mAngleMax = tmp;
                }

                // This value is the one kept: the interior angle between the edges, at most π. The
                // 30°/120° case gives 90°, and the 350°/10° case gives 360° − 340° = 20°.
                if (System.Math.Abs(mRealAngle) < System.Math.PI)
                {
                    mControlAngle = System.Math.Abs(mRealAngle);
                }
                else
                {
                    mControlAngle = (System.Math.PI * 2) - System.Math.Abs(mRealAngle);
                }

                // Places the dividing direction mAngle2Proportion percent of the way from min to
                // max. E.g. min 30°, max 120°, share 50 gives 75°, and the opposite direction
                // becomes 255°.
                double newangle = mAngleMin + ((mAngleMax - mAngleMin) / 100) * mAngle2Proportion;
                double newangle1 = newangle + (System.Math.PI);

                mLineVectorStartToMid = new Geometry.Vector(newangle);
                mLineVectorStartToMid.Normalize();
                mLineVectorEndToMid = new Geometry.Vector(newangle1);
                mLineVectorEndToMid.Normalize();

                // Both infinite lines pass through the base vertex and extend both ways, so a
                // single boundary may be crossed on either side of the vertex.
                mDummyInfinityLineStartToMid = new VectorDraw.Professional.vdFigures.vdInfinityLine(
                    pt, mLineVectorStartToMid);
                mDummyInfinityLineStartToMid.PenColor.SystemColor = System.Drawing.Color.Cyan;
                mDummyInfinityLineStartToMid.InfinityType = VectorDraw.Professional.vdFigures.vdInfinityLine.InfinityTypes.Both;
                mDummyInfinityLineEndToMid = new VectorDraw.Professional.vdFigures.vdInfinityLine(
                    pt, mLineVectorEndToMid);
                mDummyInfinityLineEndToMid.PenColor.SystemColor = System.Drawing.Color.Cyan;
                mDummyInfinityLineEndToMid.InfinityType = VectorDraw.Professional.vdFigures.vdInfinityLine.InfinityTypes.Both;

                // Grips are rebuilt from scratch so that old positions are not left behind after
                // the vertex or the split moves.
                mGripPointsStartSide.RemoveAll();
                mGripPointsEndSide.RemoveAll();

                double initialGripDistance = 0;
                // Grip spacing is 10 drawing units for metres and 30 otherwise. E.g. in metres the
                // start-side grips fall at 10, 20, … 1000 from the vertex.
                if (documentSettings.MeasurementUnits == Globals.GlobalDefines.eMeasurementUnits.Metres)
                {
                    initialGripDistance = 10;
                }
                else
                {
                    initialGripDistance = 30;
                }

                double lineZ = documentSettings.ZOffsetForTimingObjects;
                for (int i = 0; i < 100; i++)
                {
                    Geometry.gPoint pt1a = Geometry.gPoint.Polar(pt, mLineVectorStartToMid.Angle2DDirection(), (i + 1) * initialGripDistance);
                    pt1a.z = lineZ;
                    Geometry.gPoint pt2a = Geometry.gPoint.Polar(pt, mLineVectorEndToMid.Angle2DDirection(), (i + 1) * initialGripDistance);
                    pt2a.z = lineZ;
                    mGripPointsStartSide.Add(pt1a);
                    mGripPointsEndSide.Add(pt2a);
                }

                // Without a master boundary no clipping happens, so the drawing points and valid
                // flags from the previous calculation remain.
                if (mMasterContourLine.Boundary != null)
                {
                    Geometry.gPoints interPoints = new Geometry.gPoints();
                    mDummyInfinityLineStartToMid.IntersectWith(mMasterContourLine.Boundary.BasePLine,
                        VectorDraw.Professional.Constants.VdConstInters.VdIntOnBothOperands,
                        interPoints);

                    Geometry.gPoints interPoints1 = new Geometry.gPoints();
                    mDummyInfinityLineEndToMid.IntersectWith(mMasterContourLine.Boundary.BasePLine,
                        VectorDraw.Professional.Constants.VdConstInters.VdIntOnBothOperands,
                        interPoints1);

                    // Reset first, so the flag is true only when this pass finds at least one
                    // crossing.
                    mLineStartPointValid = false;

                    if (interPoints.Count >= 1)
                    {
                        int indexMax = -1;
                        int indexMin = -1;
                        double maxD = 0;
                        double minD = 1000000;

                        // Finds the farthest and nearest crossings, measured in 2D from the base
                        // vertex.
                        for (int i = 0; i < interPoints.Count; i++)
                        {
                            double d = pt.Distance2D(interPoints[i]);
                            if (d > maxD)
                            {
                                indexMax = i;
                                maxD = d;
                            }
                            if (d < minD)
                            {
                                indexMin = i;
                                minD = d;
                            }
                        }

                        // With two or more crossings the segment starts at the farthest one. The
                        // nearer end is then replaced by a copy of the vertex, so the drawn
                        // segment normally runs from the vertex to the farthest crossing.
                        if (interPoints.Count >= 2)
                        {
                            mStartLineDrawPoint1 = interPoints[indexMax];
                            mStartLineDrawPoint2 = interPoints[indexMin];
                            mPolyRefLineStartPoint = interPoints[indexMax];
                            //the line doesn't always cross the boundary, so check which side it's missing on
                            if (mStartLineDrawPoint1.Distance2D(pt) > mStartLineDrawPoint2.Distance2D(pt))
                            {
                                mStartLineDrawPoint2 = (Geometry.gPoint)pt.Clone();
                            }
                            else
                            {
                                mStartLineDrawPoint1 = (Geometry.gPoint)pt.Clone();
                            }
                        }
                        else
                        {
                            // With one crossing the segment runs from that crossing to the vertex.
                            mStartLineDrawPoint1 = interPoints[indexMax];
                            mStartLineDrawPoint2 = pt;
                            mPolyRefLineStartPoint = interPoints[indexMax];
                        }
                        mRotationPointStart = Geometry.gPoint.MidPoint(mStartLineDrawPoint1, mStartLineDrawPoint2);
                        mLineStartPointValid = true;
                    }
                    else
                    {
                        // With no crossing, the reference point is placed 10000 units from the
                        // vertex in the start-to-mid direction and the segment is not drawn.
                        mPolyRefLineStartPoint = Geometry.gPoint.Polar(pt, mLineVectorStartToMid.Angle2DDirection(), LINE_EXTENSION_DISTANCE);
                    }

                    // Same clipping as the start side, applied to the opposite direction of the
                    // dividing line.
                    mLineEndPointValid = false;
                    if (interPoints1.Count >= 1)
                    {
                        int indexMax = -1;
                        int indexMin = -1;
                        double maxD = 0;
                        double minD = 1000000;

                        for (int i = 0; i < interPoints1.Count; i++)
                        {
                            double d = pt.Distance2D(interPoints1[i]);
                            if (d > maxD)
                            {
                                indexMax = i;
                                maxD = d;
                            }
                            if (d < minD)
                            {
                                indexMin = i;
                                minD = d;
                            }
                        }

                        // Same two-or-more-crossings rule as the start side: the farthest crossing
                        // is kept and the nearer end becomes the vertex.
                        if (interPoints1.Count >= 2)
                        {
                            mEndLineDrawPoint1 = interPoints1[indexMax];
                            mEndLineDrawPoint2 = interPoints1[indexMin];
                            mPolyRefLineEndPoint = interPoints1[indexMax];
                            //the line doesn't always cross the boundary, so check which side it's missing on
                            if (mEndLineDrawPoint1.Distance2D(pt) > mEndLineDrawPoint2.Distance2D(pt))
                            {
                                mEndLineDrawPoint2 = (Geometry.gPoint)pt.Clone();
                            }
                            else
                            {
                                mEndLineDrawPoint1 = (Geometry.gPoint)pt.Clone();
                            }
                        }
                        else
                        {
                            mEndLineDrawPoint1 = interPoints1[indexMax];
                            mEndLineDrawPoint2 = pt;
                            mPolyRefLineEndPoint = interPoints1[indexMax];
                        }
                        mRotationPointEnd = Geometry.gPoint.MidPoint(mEndLineDrawPoint1, mEndLineDrawPoint2);
                        mLineEndPointValid = true;
                    }
                    else
                    {
                        // No crossing on this side: the fallback point is 10000 units out along
                        // the end-to-mid direction.
                        mPolyRefLineEndPoint = Geometry.gPoint.Polar(pt, mLineVectorEndToMid.Angle2DDirection(), LINE_EXTENSION_DISTANCE);
                    }
                }
            }
        }

        public override void FillShapeEntities(ref VectorDraw.Professional.vdCollections.vdEntities entities)
        {
            // Undo recording is switched off while the temporary display entities are built. The
            // finally block restores it even if building throws.
            Document.UndoHistory.PushEnable(false);
            try
            {
                Globals.bpDocumentSettings documentSettings = Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);

                if (mMasterContourLine != null)
                {
                    // Recomputes all positions from the master's current vertices, so every redraw
                    // follows edits made to the master.
                    CalculatePositions();
                    Geometry.gPoints startSideGrips = this.GetGripPoints();

                    // While grips are shown, two long unclipped lines of length 200000 are drawn
                    // from the vertex in opposite directions, so the whole range the grips cover
                    // is visible.
                    if (this.ShowGrips == true)
                    {
                        VectorDraw.Professional.vdFigures.vdLine infiniteLine = new VectorDraw.Professional.vdFigures.vdLine();
                        infiniteLine.MatchProperties(this, this.Document);
                        infiniteLine.PenColor.SystemColor = System.Drawing.Color.Cyan;
                        infiniteLine.StartPoint = mDummyInfinityLineStartToMid.BasePoint;
                        infiniteLine.StartPoint.z = documentSettings.ZOffsetForTimingObjects;
                        infiniteLine.EndPoint = infiniteLine.StartPoint.Polar(
                            mLineVectorStartToMid.Angle2DDirection(), INFINITE_EXTENTS);
                        infiniteLine.EndPoint.z = documentSettings.ZOffsetForTimingObjects;
                        entities.AddItem(infiniteLine);

                        VectorDraw.Professional.vdFigures.vdLine infiniteLine1 = new VectorDraw.Professional.vdFigures.vdLine();
                        infiniteLine1.MatchProperties(this, this.Document);
                        infiniteLine1.PenColor.SystemColor = System.Drawing.Color.Cyan;
                        infiniteLine1.StartPoint = mDummyInfinityLineStartToMid.BasePoint;
                        infiniteLine1.StartPoint.z = documentSettings.ZOffsetForTimingObjects;
                        infiniteLine1.EndPoint = infiniteLine1.StartPoint.Polar(
                            mLineVectorEndToMid.Angle2DDirection(), INFINITE_EXTENTS);
                        infiniteLine1.EndPoint.z = documentSettings.ZOffsetForTimingObjects;
                        entities.AddItem(infiniteLine1);

                    }
                    else
                    {
                        // With grips hidden, only the boundary-clipped segments are drawn, and
                        // each only if its side found a crossing on the last calculation.
                        if (mLineStartPointValid == true)
                        {
                            VectorDraw.Professional.vdFigures.vdLine startPerpLine = new VectorDraw.Professional.vdFigures.vdLine();
                            startPerpLine.MatchProperties(this, this.Document);
                            startPerpLine.StartPoint = mStartLineDrawPoint1;
                            startPerpLine.StartPoint.z = documentSettings.ZOffsetForTimingObjects;
                            startPerpLine.EndPoint = mStartLineDrawPoint2;
                            startPerpLine.EndPoint.z = documentSettings.ZOffsetForTimingObjects;
                            startPerpLine.PenColor.SystemColor = System.Drawing.Color.Cyan;
                            entities.AddItem(startPerpLine);
                        }

                        if (mLineEndPointValid == true)
                        {
                            VectorDraw.Professional.vdFigures.vdLine endPerpLine = new VectorDraw.Professional.vdFigures.vdLine();
                            endPerpLine.MatchProperties(this, this.Document);
                            endPerpLine.StartPoint = mEndLineDrawPoint1;
                            endPerpLine.StartPoint.z = documentSettings.ZOffsetForTimingObjects;
                            endPerpLine.EndPoint = mEndLineDrawPoint2;
                            endPerpLine.EndPoint.z = documentSettings.ZOffsetForTimingObjects;
                            endPerpLine.PenColor.SystemColor = System.Drawing.Color.Cyan;
                            entities.AddItem(endPerpLine);
                        }
                    }
                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        protected override void OnDocumentSelected(VectorDraw.Professional.vdObjects.vdDocument document)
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
        /// Looks up the master only while it is still null, so a handle changed after that lookup
        /// is not followed by this method.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (this.Document != null)
            {
                if (mMasterContourLine == null)
                {

                    mMasterContourLine = (bpEDCalcContourLine)this.Document.FindFromHandle(
                        mMasterContourLineHandle, typeof(bpEDCalcContourLine));
                }
            }
        }

        /// <summary>
        /// Copies the vertex index and both shares through the property setters. Each setter
        /// records history and refreshes the master if one has been found. The last one set,
        /// Angle2Proportion, decides the final split. The master handle is not copied.
        /// </summary>
        public override void MatchProperties(VectorDraw.Professional.vdObjects.vdPrimary _from, VectorDraw.Professional.vdObjects.vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpEDCalcContourLineBiSector obj = _from as bpEDCalcContourLineBiSector;
            if (obj == null)
                return;

            this.BaseVertexPointIndex = obj.BaseVertexPointIndex;
            this.Angle1Proportion = obj.Angle1Proportion;
            this.Angle2Proportion = obj.Angle2Proportion;
        }

        public override void Transformby(Geometry.Matrix mat)
        {
            // An identity matrix changes nothing, so it returns before any transform work.
            if (mat.IsUnitMatrix())
                return;

            Geometry.Matrix trans = this.ECSMatrix * mat;
            Geometry.MatrixProperties props = trans.Properties;

            base.Transformby(mat);
        }

        /// <summary>
        /// Grips are recalculated on every call. The list holds the 100 start-side grips followed
        /// by the 100 end-side grips.
        /// </summary>
        public override Geometry.gPoints GetGripPoints()
        {
            CalculatePositions();
            Geometry.gPoints ret = new Geometry.gPoints();

            ret.AddRange(mGripPointsStartSide);
            ret.AddRange(mGripPointsEndSide);

            return ret;
        }

        public override void MoveGripPointsAt(Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {
            // Ignores empty selections and zero moves. Moving more than one grip at once has no
            // effect.
            if (Indexes == null)
                return;
            if (Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
                return;            

            Geometry.Matrix mtrx = new Geometry.Matrix();
            mtrx.TranslateMatrix(dx, dy, dz);

            Geometry.gPoints pts = GetGripPoints();

            if (Indexes.Count > 1)
            {
            }
            else
            {
                this.CalculatePositions();

                Geometry.gPoint newPt = null;
                int index = -1;

                // Finds the dragged grip by matching its position to within 1e-7, first among the
                // start-side grips.
                index = mGripPointsStartSide.FindItem(pts[Indexes[0]], 0.0000001);
                if (index >= 0)
                {
                    newPt = (Geometry.gPoint)mGripPointsStartSide[index].Clone() + new Geometry.gPoint(dx, dy);
                }
                else
                {
                    index = mGripPointsEndSide.FindItem(pts[Indexes[0]], 0.0000001);
                    newPt = (Geometry.gPoint)mGripPointsStartSide[index].Clone() - new Geometry.gPoint(dx, dy);
                }

                // Uses the vertex's z so that only the 2D direction from the vertex to the dragged
                // point counts.
                newPt.z = mMasterContourLine.VertexList[mBaseVertexPointIndex].AsgPoint().z;
                Geometry.Vector newVector = new Geometry.Vector(mMasterContourLine.VertexList[mBaseVertexPointIndex].AsgPoint(), newPt);
                double newAngle = newVector.Angle2DDirection();
                double vec1Ang = mVector1.Angle2DDirection();
                double vec2Ang = mVector2.Angle2DDirection();

                //check if this new angle is between the original 
                //two lines on the previous vertex point
                if (newAngle >= mAngleMin && newAngle <= mAngleMax)
                {
                    double newAngle2Proportion = ((newAngle - mAngleMin) / ((mAngleMax - mAngleMin) / 100));
                    if (newAngle2Proportion >= 0 && newAngle2Proportion <= 100)
                    {
                        // Writes the fields directly rather than through the property setters, so
                        // no AddHistory call is made here. The master recalculation that follows
                        // is the same one the setters do.
                        mAngle2Proportion = newAngle2Proportion;
                        mAngle1Proportion = 100 - mAngle2Proportion;

                        mMasterContourLine.CalculateContourSegmentReliefValues();
                        mMasterContourLine.Update();
                    }
                }
            }
        }

        public override bool IsTableObjectDependOn(VectorDraw.Professional.vdObjects.vdPrimary table)
        {
            // A deleted shape reports no table dependency. Otherwise the base class result is
            // used.
            if (Deleted)
                return false;

            if (base.IsTableObjectDependOn(table))
                return true;

            return false;
        }


        public override void GetTableDependecies(VectorDraw.Professional.vdPrimaries.vdTableDependeciesArgs args)
        {
            // Stops early once a search for a specific object has found it, and skips deleted
            // shapes.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;

            if (Deleted)
                return;

            base.GetTableDependecies(args);
        }

        public override VectorDraw.Professional.vdCollections.vdEntities Explode()
        {
            VectorDraw.Professional.vdCollections.vdEntities tmpEnts = new VectorDraw.Professional.vdCollections.vdEntities();
            // The returned collection is tied to this document without being registered in it.
            tmpEnts.SetUnRegisterDocument(this.Document);

            if (this.Document != null)
                this.Document.UndoHistory.PushEnable(false);

            if (this.Document != null)
                this.Document.UndoHistory.PopEnable();

            return tmpEnts;
        }

        #endregion


    }
}
