/*
 * Defines a VectorDraw shape that draws one primer marker inside a deck of a charge standard
 * length edit, and keeps the primer's position, delay and product ids. Values come in through the
 * PrimerRow setter, which copies the row's columns into fields. They are then changed through the
 * properties or by dragging the single grip, and written back to a row by
 * UpdatePrimerRowFromPrimer. Each redraw goes through FillShapeEntities, which rebuilds a filled
 * square plus optional delay text, reference line, dimension line, label and arrows in local
 * coordinates where y runs along the deck. The position is measured either up from y=0 or down
 * from the owning deck's Length. That deck object must therefore be assigned before setting
 * PrimerPosition, before asking for grips and before drawing top-referenced. GetFiringTime gives
 * the primer's delay, taken either from the electronic offset or from the nominal delay of the
 * matching product.
 */
namespace BLASTPlanSystem.DrawingObjects
{
    using VectorDraw.Geometry;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Render;
    using VectorDraw.Serialize;

    using ChargeStandardLengthRuleDeckPrimerRow = BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow;
    using BLASTPlanSystem.ChargeStandard;

    /// <summary>
    /// Shape whose child entities are rebuilt from the fields below on every FillShapeEntities
    /// call, so changing a field only shows once the figure is updated.
    /// </summary>
    public class bpChargeStandardLengthEditDeckPrimer : vdShape, IvdProxyFigure, IvdProxySerializer, IVDSerialise
    {
        /// <summary>
        /// Owning deck; its Length is the upper bound for PrimerPosition and the origin for
        /// top-referenced coordinates, and it is told to recompute after a grip drag.
        /// </summary>
        private bpChargeStandardLengthEditDeck mChargeStandardLengthEditDeckObject = null;

        // database data row
        private ChargeStandardLengthRuleDeckPrimerRow mPrimerRow = null;

        /// <summary>
        /// DeckLower measures the position up from y=0; every other value measures it down from the
        /// deck's Length.
        /// </summary>
        private ChargeStandardGlobals.ePrimerPositionReferenceType mPrimerPositionReferenceType = ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower;
        /// <summary>
        /// Distance along the deck in drawing units; this default and values copied from a row skip
        /// the clamp that only the PrimerPosition setter applies.
        /// </summary>
        private double mPrimerPosition = 1.0;

        /// <summary>
        /// Full draws the square with a solid fill, FullHash with a parallel-line hatch.
        /// </summary>
        public enum ePrimerDrawType { Full = 0, FullHash = 1 }

        private ePrimerDrawType mPrimerDrawType = ePrimerDrawType.Full;

        /// <summary>
        /// Gates every annotation drawn after the square: the delay text, the reference line, the
        /// dimension line, the label and both arrows.
        /// </summary>
        private bool mDrawDimensionLines = true;

        /// <summary>
        /// Decides whether the delay text is drawn; it is neither copied from nor written back to
        /// the data row.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType = ChargeStandardGlobals.eChargeStandardPrimerType.Electronic;
        /// <summary>
        /// Shown as "+N.0" beside the square and returned by GetFiringTime for electronic primers.
        /// </summary>
        private int mElectronicDelayOffsetFromDeck = 0;
        /// <summary>
        /// Together with the type and product ids, this forms the key used to look up the product's
        /// nominal delay for non-electronic primers.
        /// </summary>
        private string mProductRangeId = "";
        private string mProductTypeId = "";
        private string mProductId = "";

        /// <summary>
        /// A single hatch instance is handed to each rebuilt square, so the fill mode and colour
        /// set while drawing are written onto this shared object every time.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdHatchProperties mHatchPropertiesFill = null;

        public bpChargeStandardLengthEditDeckPrimer()
            : base()
        {
            // The hatch is not registered with the document; its solid black default is replaced
            // by the draw-type colour on each rebuild.
            mHatchPropertiesFill = new VectorDraw.Professional.vdObjects.vdHatchProperties();
            mHatchPropertiesFill.SetUnRegisterDocument(Document);
            this.mHatchPropertiesFill.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
            this.mHatchPropertiesFill.FillColor = new vdColor(System.Drawing.Color.Black);
        }

        ~bpChargeStandardLengthEditDeckPrimer()
        {
        }

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        public override bool Deleted
        {
            set
            {
                base.Deleted = value;
            }
            get { return base.Deleted; }
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        #region "wrapper methods"
        /// <summary>
        /// Rotation always reads 0 and the setter discards input, so the marker stays aligned with
        /// the deck axis; Scales below is fixed at 1 the same way.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            set
            {
            }
            get
            {
                return 0;
            }
        }
          [System.ComponentModel.Browsable(false)]
        public override VectorDraw.Geometry.Vector Scales
        {
            set
            {
            }
            get
            {
                return new VectorDraw.Geometry.Vector(1,1,1);
            }
        }
 
       /// <summary>
       /// The wrappers from here on re-declare inherited members with Browsable(false), which keeps
       /// them out of a property grid while every access goes to the base.
       /// </summary>
       [System.ComponentModel.Browsable(false)]
        public VectorDraw.Geometry.gPoint Origin
        {
            
            set
            {
                base.Origin = value;
            }
            
            get { return base.Origin; }
        }
         
        /// <summary>
        /// Read-only here; the Colour setter below changes the colour by writing into the object
        /// this getter returns.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdObjects.vdColor PenColor
        {

            get { return base.PenColor; }
        }

        [System.ComponentModel.Browsable(false)]
        public override VectorDraw.Geometry.Vector ExtrusionVector
        {
            set
            {
                base.ExtrusionVector = value;
            }
            get { return base.ExtrusionVector; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HighLight
        {
            set { base.HighLight = value; }
            get { return base.HighLight; }
        }
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLayer Layer
        {
            set
            {
                base.Layer = value;
            }
            get { return base.Layer; }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLineType LineType
        {
            set
            {
                base.LineType = value;
            }
            get { return base.LineType; }
        }

        [System.ComponentModel.Browsable(false)]
        public double LineTypeScale
        {
            set
            {
                base.LineTypeScale = value;
            }
            get { return base.LineTypeScale; }
        }

        [System.ComponentModel.Browsable(false)]
        public VdConstLineWeight LineWeight
        {
            set
            {
                base.LineWeight = value;
            }
            get { return base.LineWeight; }
        }

        [System.ComponentModel.Browsable(false)]
        public double PenWidth
        {
            set
            {
                base.PenWidth = value;
            }
            get { return base.PenWidth; }
        }

        [System.ComponentModel.Browsable(false)]
        public string URL
        {
            set
            {
                base.URL = value;
            }
            get { return base.URL; }
        }

        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum visibility
        {
            set
            {
                base.visibility = value;
            }
            get { return base.visibility; }
        }

        [System.ComponentModel.Browsable(false)]
        public string ToolTip
        {
            set
            {
                base.ToolTip = value;
            }
            get { return base.ToolTip; }
        }

        [System.ComponentModel.Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag
        {
            set
            {
                base.Draw3DFlag = value;
            }
            get { return base.Draw3DFlag; }
        }

        [System.ComponentModel.Browsable(false)]
        public byte FadeEffect
        {
            set
            {
                base.FadeEffect = value;
            }
            get { return base.FadeEffect; }
        }

        [System.ComponentModel.Browsable(false)]
        public TransparencyMethodEnum TransparencyMethod
        {
            set
            {
                base.TransparencyMethod = value;
            }
            get { return base.TransparencyMethod; }
        }

        [System.ComponentModel.Browsable(false)]
        public vdXProperties XProperties
        {
            get { return base.XProperties; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set
            {
                base.Label = value;
            }
        }

        /// <summary>
        /// Copies the new value into the existing pen colour object instead of replacing it, raises
        /// the modify notification under the name "PenColor", rebuilds and redraws; Document must
        /// be set.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdColor Colour
        {
            set
            {
                this.PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                this.Update();
                this.Document.Redraw(false);

            }
            get { return this.PenColor; }
        }
        #endregion


        public bpChargeStandardLengthEditDeck ChargeStandardLengthEditDeckObject
        {
            get { return mChargeStandardLengthEditDeckObject; }
            set { mChargeStandardLengthEditDeckObject = value; }
        }

        /// <summary>
        /// A null row is stored without resetting any field. A non-null row fills six fields
        /// directly, bypassing the property setters, so there is no clamping, no modify event and
        /// no Update.
        /// </summary>
        public ChargeStandardLengthRuleDeckPrimerRow PrimerRow
        {
            get { return mPrimerRow; }
            set
            {
                mPrimerRow = value;
                if (mPrimerRow != null)
                {
                    mPrimerPositionReferenceType = (ChargeStandardGlobals.ePrimerPositionReferenceType)mPrimerRow.PrimerPositionReferenceType;
                    mPrimerPosition = mPrimerRow.PrimerPosition;
                    mElectronicDelayOffsetFromDeck = mPrimerRow.ElectronicDelayOffsetFromDeck;
                    mProductRangeId = mPrimerRow.ProductRangeId;
                    mProductTypeId = mPrimerRow.ProductTypeId;
                    mProductId = mPrimerRow.ProductId;
                }
            }
        }

        /// <summary>
        /// Only the reference changes, not the number, so the marker jumps: with Length 10 and
        /// position 2 it moves from y=2 to y=8.
        /// </summary>
        public BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.ePrimerPositionReferenceType PrimerPositionReferenceType
        {
            get { return mPrimerPositionReferenceType; }
            set
            {
                mPrimerPositionReferenceType = value;
                Update();
            }
        }

        /// <summary>
        /// Clamps the value into [0.1, Length-0.1]. With Length 5, setting 6 stores 4.9 and setting
        /// 0 stores 0.1. With Length 0.15 the upper bound 0.05 is lifted to 0.1, so every value
        /// stores 0.1.
        /// </summary>
        public double PrimerPosition
        {
            get { return mPrimerPosition; }
            set
            {
                mPrimerPosition = value;

                double minValue = 0.1;

                double maxValue = mChargeStandardLengthEditDeckObject.Length - 0.1;
                if (maxValue < minValue)
                {
                    maxValue = minValue;
                }

                if (mPrimerPosition < minValue)
                {
                    mPrimerPosition = minValue;
                }

                if (mPrimerPosition > maxValue)
                {
                    mPrimerPosition = maxValue;
                }

                // Raised after clamping, so listeners see the stored value, not the requested one.
                RaiseOnAfterModify("PrimerPosition");

                Update();
            }
        }

        /// <summary>
        /// Like DrawDimensionLines below, this calls Update so the child entities are rebuilt with
        /// the new setting.
        /// </summary>
        public ePrimerDrawType PrimerDrawType
        {
            get { return mPrimerDrawType; }
            set
            {
                mPrimerDrawType = value;
                Update();
            }
        }

        public bool DrawDimensionLines
        {
            get { return mDrawDimensionLines; }
            set
            {
                mDrawDimensionLines = value;
                Update();
            }
        }

        /// <summary>
        /// This setter and the product id setters below only store the value; they don't call
        /// Update or raise a modify event.
        /// </summary>
        public int ElectronicDelayOffsetFromDeck
        {
            get { return mElectronicDelayOffsetFromDeck; }
            set
            {
                mElectronicDelayOffsetFromDeck = value;
            }
        }

        public string ProductRangeId //DSProduct.ProductRow.ProductRangeId
        {
            get { return mProductRangeId; }
            set
            {
                mProductRangeId = value;
            }
        }

        public string ProductTypeId //DSProduct.ProductRow.ProductTypeId
        {
            get { return mProductTypeId; }
            set
            {
                mProductTypeId = value;
            }
        }

        public string ProductId //DSProduct.ProductRow.ProductId
        {
            get { return mProductId; }
            set
            {
                mProductId = value;
            }
        }

        /// <summary>
        /// Passed to neither PrimerRow nor UpdatePrimerRowFromPrimer, so callers must set it on
        /// their own.
        /// </summary>
        public BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType ChargeStandardPrimerType
        {
            get { return mChargeStandardPrimerType; }
            set { mChargeStandardPrimerType = value; }
        }

        #region IVDSerialise
        // serialisation done by default
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            // Only the base shape's state is written; the primer fields are restored by assigning
            // PrimerRow, not from the drawing file.
            base.Serialize(serializer);
        }

        // no custom serialisation for these fields
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            // Returns true only for fields the base recognises; every other field name is reported
            // as not handled.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            return false;
        }
        #endregion IVDSerialise

        public override Box BoundingBox
        {
            get
            {
                // Also refreshes the inherited cached box, so it matches what was just returned.
                mBoundBox = base.BoundingBox;
                return mBoundBox;
            }
        }

        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo recording is paused so the temporary child entities leave no undo records, and
            // the finally block resumes it even if drawing throws.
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

        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpInitiationPoint in1 = _from as bpInitiationPoint;
            if (in1 == null) return;

        }

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            base.Transformby(mat);
        }

        /// <summary>
        /// Returns one grip at x=5, the centre of the square, at the marker's height, then moves it
        /// into world space with ECSMatrix. With Length 10 and position 3 top-referenced, the local
        /// grip is (5, 7).
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints pGrips = new gPoints();

            gPoint mpt = new gPoint();

            if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
            {
                mpt = new gPoint(5, mPrimerPosition);
            }
            else
            {
                mpt = new gPoint(5, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
            }

            pGrips.Add(mpt);

            ECSMatrix.Transform(pGrips);

            RaiseOnGetGripPoints(pGrips);

            return pGrips;
        }

        /// <summary>
        /// The grip index is ignored and only dy is used. A move that would leave [0.1, Length-0.1]
        /// is dropped whole rather than clamped: with Length 10 at position 9.85 DeckLower, dy 0.1
        /// gives 9.95 and the position stays 9.85.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // Empty index lists and zero moves return before any event or deck update.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
                return;

            if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
            {
                if (mPrimerPosition + dy >= 0.1 && mPrimerPosition + dy <= mChargeStandardLengthEditDeckObject.Length - 0.1)
                {
                    this.PrimerPosition += dy;
                }
            }
            else
            {
                // Top-referenced positions grow downward, so dragging up (positive dy) shortens
                // the distance from the top.
                if (mPrimerPosition - dy >= 0.1 && mPrimerPosition - dy <= mChargeStandardLengthEditDeckObject.Length - 0.1)
                {
                    this.PrimerPosition -= dy;
                }
            }

            RaiseOnMoveGripPointsAt(Indexes, dx, dy, dz);
            // Runs after this primer's position has changed, so the deck recomputes its primers
            // from the new value, and the rebuild follows.
            mChargeStandardLengthEditDeckObject.UpdateDeckPrimersForAirOrGasBagSeparation();
            Update();

        }

        /// <summary>
        /// Deleted primers report no dependencies; otherwise the base shape is checked first and
        /// then the shared hatch.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;
            if (base.IsTableObjectDependOn(table))
                return true;
            if (mHatchPropertiesFill != null)
                if (mHatchPropertiesFill.IsTableObjectDependOn(table))
                    return true;
            return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops once a caller searching for a specific object has already found it.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            if (Deleted)
                return;
            base.GetTableDependecies(args);
            if (mHatchPropertiesFill != null)
                mHatchPropertiesFill.GetTableDependecies(args);
        }

        #region drawing

        /// <summary>
        /// Builds the child entities in local coordinates: the square occupies x 4.75 to 5.25, the
        /// delay text ends at x 4.25 to its left, and the lines, arrows and label sit from x 5.5 to
        /// 7 on its right.
        /// </summary>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            vdRect rect1;

            if (mPrimerDrawType == ePrimerDrawType.Full)
            {
                rect1 = new vdRect();
                // Properties are matched before the square is added and positioned, so it inherits
                // this shape's layer and pen before its own colour replaces the pen.
                rect1.MatchProperties(this, Document);
                entities.AddItem(rect1);


                if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                {
                    // The 0.5 square is offset by half its size so it centres on the marker. With
                    // position 2, the insertion point is (4.75, 1.75) and the square covers y 1.75
                    // to 2.25.
                    rect1.InsertionPoint = new gPoint(4.75, mPrimerPosition - 0.25);
                }
                else
                {
                    // Top-referenced, with Length 10 and position 2, the insertion point is (4.75,
                    // 7.75), which centres the square on y=8.
                    rect1.InsertionPoint = new gPoint(4.75, mChargeStandardLengthEditDeckObject.Length - (mPrimerPosition + 0.25));
                }

                rect1.Height = 0.5;
                rect1.Width = 0.5;

                rect1.PenColor.SystemColor = ChargeStandardGlobals.PRIMER_OUTER_COLOUR;

                // The shared hatch is assigned first, so the mode and colour set next change that
                // shared instance.
                rect1.HatchProperties = mHatchPropertiesFill;

                rect1.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
                rect1.HatchProperties.FillColor.SystemColor = ChargeStandardGlobals.PRIMER_HASH_COLOUR_FULL;


            }
            else if (mPrimerDrawType == ePrimerDrawType.FullHash)
            {
                rect1 = new vdRect();
                rect1.MatchProperties(this, Document);
                entities.AddItem(rect1);


                if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                {
                    rect1.InsertionPoint = new gPoint(4.75, mPrimerPosition - 0.25);
                }
                else
                {
                    rect1.InsertionPoint = new gPoint(4.75, mChargeStandardLengthEditDeckObject.Length - (mPrimerPosition + 0.25));
                }

                rect1.Height = 0.5;
                rect1.Width = 0.5;

                rect1.PenColor.SystemColor = ChargeStandardGlobals.PRIMER_OUTER_COLOUR;

                rect1.HatchProperties = mHatchPropertiesFill;

                // Same geometry as the Full branch; only the fill mode and fill colour differ.
                rect1.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeParallelLines;
                rect1.HatchProperties.FillColor.SystemColor = ChargeStandardGlobals.PRIMER_HASH_COLOUR_FULL_HASH;


            }

            // The whole annotation block depends on this flag, so the inner checks of the same
            // flag further down always pass.
            if (mDrawDimensionLines)
            {
                // add the electronic delay text               
                if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                {
                    vdText eldel;
                    eldel = new vdText();
                    eldel.MatchProperties(this, Document);
                    eldel.setDocumentDefaults();
                    entities.AddItem(eldel);
                    eldel.setDocumentDefaults();

                    eldel.Height = 0.5;
                    // Right-justified at x 4.25, the text ends just left of the square, at the
                    // marker's height; an offset of 25 prints "+25.0".
                    eldel.HorJustify = VdConstHorJust.VdTextHorRight;
                    eldel.VerJustify = VdConstVerJust.VdTextVerCenterBottom;

                    if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                    {
                        eldel.InsertionPoint = new gPoint(4.25, mPrimerPosition);
                    }
                    else
                    {
                        eldel.InsertionPoint = new gPoint(4.25, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
                    }

                    eldel.TextString = "+" + mElectronicDelayOffsetFromDeck.ToString("0.0");
                }



                vdLine line1;
                gPoint textPoint = null;

                bpArrowLine vector1;

                if (mPrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                {

                    line1 = new vdLine();
                    line1.MatchProperties(this, Document);
                    entities.AddItem(line1);
                    // Reference line at the deck bottom, drawn from x 5.5 to 6.5 just right of the
                    // square, marking where the distance is measured from.
                    line1.StartPoint = new gPoint(5.5, 0);
                    line1.EndPoint = new gPoint(6.5, 0);
                    line1.PenColor.IsForGround = true;

                    if (mDrawDimensionLines)
                    {
                        line1 = new vdLine();
                        line1.MatchProperties(this, Document);
                        entities.AddItem(line1);
                        line1.StartPoint = new gPoint(5.5, mPrimerPosition);
                        line1.EndPoint = new gPoint(6.5, mPrimerPosition);
                        line1.PenColor.IsForGround = true;

                        // The arrows start midway between the reference and the marker. With
                        // position 4 they run from (6.5, 2) down to y=0 and up to y=4, and the
                        // label at x=7 reads "4.0".
                        textPoint = new gPoint(6.5, mPrimerPosition / 2);

                        // add text 
                        vdText text1;
                        text1 = new vdText();
                        text1.MatchProperties(this, Document);
                        text1.setDocumentDefaults();
                        entities.AddItem(text1);
                        text1.setDocumentDefaults();
                        text1.Height = 0.5;
                        text1.HorJustify = VdConstHorJust.VdTextHorLeft;
                        text1.VerJustify = VdConstVerJust.VdTextVerCenterBottom;
                        text1.InsertionPoint = new gPoint(7, mPrimerPosition);
                        text1.TextString = mPrimerPosition.ToString("0.0");

                        // and the arrow
                        vector1 = new bpArrowLine();
                        vector1.MatchProperties(this, Document);
                        entities.AddItem(vector1);
                        vector1.arrowSize = 0.25;
                        vector1.StartPoint = new gPoint(textPoint.x, textPoint.y);
                        vector1.EndPoint = new gPoint(textPoint.x, 0);
                        vector1.PenColor.IsForGround = true;

                        vector1 = new bpArrowLine();
                        vector1.MatchProperties(this, Document);
                        entities.AddItem(vector1);
                        vector1.arrowSize = 0.25;
                        vector1.StartPoint = new gPoint(textPoint.x, textPoint.y);
                        vector1.EndPoint = new gPoint(textPoint.x, mPrimerPosition);
                        vector1.PenColor.IsForGround = true;
                    }

                }
                else
                {
                    line1 = new vdLine();
                    line1.MatchProperties(this, Document);
                    entities.AddItem(line1);
                    // Top-referenced, the reference line sits at the deck's Length instead of y=0.
                    line1.StartPoint = new gPoint(5.5, mChargeStandardLengthEditDeckObject.Length);
                    line1.EndPoint = new gPoint(6.5, mChargeStandardLengthEditDeckObject.Length);
                    line1.PenColor.IsForGround = true;

                    if (mDrawDimensionLines)
                    {
                        line1 = new vdLine();
                        line1.MatchProperties(this, Document);
                        entities.AddItem(line1);
                        line1.StartPoint = new gPoint(5.5, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
                        line1.EndPoint = new gPoint(6.5, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
                        line1.PenColor.IsForGround = true;

                        // With Length 10 and position 4, the marker line is at y=6 and the arrows
                        // start at y=8, running up to 10 and down to 6.
                        textPoint = new gPoint(6.5, mChargeStandardLengthEditDeckObject.Length - (mPrimerPosition / 2));

                        // add text
                        vdText text1;
                        text1 = new vdText();
                        text1.MatchProperties(this, Document);
                        text1.setDocumentDefaults();
                        entities.AddItem(text1);
                        text1.setDocumentDefaults();
                        text1.Height = 0.5;
                        text1.HorJustify = VdConstHorJust.VdTextHorLeft;
                        text1.VerJustify = VdConstVerJust.VdTextVerCenterBottom;
                        text1.InsertionPoint = new gPoint(7, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
                        // The label shows the distance from the reference, not the absolute y of
                        // the marker line.
                        text1.TextString = mPrimerPosition.ToString("0.0");

                        // and the arrow
                        vector1 = new bpArrowLine();
                        vector1.MatchProperties(this, Document);
                        entities.AddItem(vector1);
                        vector1.arrowSize = 0.25;
                        vector1.StartPoint = new gPoint(textPoint.x, textPoint.y);
                        vector1.EndPoint = new gPoint(textPoint.x, mChargeStandardLengthEditDeckObject.Length);
                        vector1.PenColor.IsForGround = true;

                        vector1 = new bpArrowLine();
                        vector1.MatchProperties(this, Document);
                        entities.AddItem(vector1);
                        vector1.arrowSize = 0.25;
                        vector1.StartPoint = new gPoint(textPoint.x, textPoint.y);
                        vector1.EndPoint = new gPoint(textPoint.x, mChargeStandardLengthEditDeckObject.Length - mPrimerPosition);
                        vector1.PenColor.IsForGround = true;
                    }
                }
            }
        }



        #endregion drawing

        /// <summary>
        /// Writes the six stored values into the row the caller passes, which does not have to be
        /// PrimerRow; the position reference is written back as its integer value.
        /// </summary>
        public void UpdatePrimerRowFromPrimer(ChargeStandardLengthRuleDeckPrimerRow row)
        {
            row.PrimerPositionReferenceType = (int)mPrimerPositionReferenceType;
            row.PrimerPosition = mPrimerPosition;
            row.ElectronicDelayOffsetFromDeck = mElectronicDelayOffsetFromDeck;

            row.ProductRangeId = mProductRangeId;
            row.ProductTypeId = mProductTypeId;
            row.ProductId = mProductId;
        }

        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);

            // Undo is paused only when a document is attached, and the pop below uses the same
            // check, so push and pop stay paired.
            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (!this.Layer.Frozen)
            {

            }

            if (Document != null)
                Document.UndoHistory.PopEnable();

            return entities;
        }

        /// <summary>
        /// The type comes from the argument, not from the stored field. An electronic primer
        /// returns its offset; any other type looks up the product by its three ids and returns its
        /// nominal delay. The starting value is returned unchanged when no product matches.
        /// </summary>
        public int GetFiringTime(ChargeStandardGlobals.eChargeStandardPrimerType primerType)
        {
            int firingTime = 10000000;

            if (primerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
            {
                firingTime = mElectronicDelayOffsetFromDeck;
            }
            else
            {
                // get the product in question by ProductRangeId ProductTypeId ProductId
                BLASTPlanSystem.Datasets.DSProduct.ProductRow productRow = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(mProductRangeId, mProductTypeId, mProductId);

                if (productRow != null)
                {
                    firingTime = productRow.DelayNominal;
                }
            }

            return firingTime;
        }


    }

}
