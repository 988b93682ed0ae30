/*
 * Draws one deck of a charge column as a VectorDraw custom shape and lets the user resize it by
 * dragging grips. The deck's values are copied in from a ChargeStandardLengthRuleDeck dataset row
 * through DeckRow and written back by UpdateDeckRowFromDeck. The deck holds its owning
 * bpChargeStandardLengthEdit, whose Decks list supplies the neighbours used to choose grips, limit
 * lengths, spread timing zones and detect air or gas separation. The figure is built in local
 * coordinates, with the toe at y 0 and the collar at y Length, each time FillShapeEntities runs.
 * Changing Length clamps it, pulls primers back inside the deck and calls Update, which re-anchors
 * every primer at the deck's origin.
 */
using System;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.ChargeStandard;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Most inherited drawing properties below are re-declared with Browsable(false) and pass
    /// straight through to the base. The deck-specific state lives in the m-prefixed fields.
    /// </summary>
    public class bpChargeStandardLengthEditDeck : vdShape
    {
        #region Enumerations

        /// <summary>
        /// Selects how FillShapeEntities paints the deck body. Full is a bordered solid, FullHash
        /// cross-hatches the whole body, and UpperHash and LowerHash hatch only the upper or lower
        /// half and fill the other half solid.
        /// </summary>
        public enum eDeckDrawType
        {
            Full = 0,
            FullHash = 1,
            UpperHash = 2,
            LowerHash = 3,
        }

        #endregion

        #region Class Variables

        /// <summary>
        /// The editor that owns this deck. Grips, AdjustDeckLengths,
        /// RationaliseZTimingZonesForDeck, IsSeparatedByAirOrGasBelow and
        /// UpdateDeckPrimersForAirOrGasBagSeparation all go through it and its Decks list. The
        /// Length setter enforces its 0.1 minimum only while this is set.
        /// </summary>
        private bpChargeStandardLengthEdit mChargeStandardLengthEditObject = null;
        /// <summary>
        /// The dataset row last assigned through DeckRow. The fields below hold working copies of
        /// its values until UpdateDeckRowFromDeck writes them back.
        /// </summary>
        private DSChargeStandard.ChargeStandardLengthRuleDeckRow mDeckRow = null;
        private int mDeckOrder = 0;
        private ChargeStandardGlobals.eDeckPositionReferenceType mDeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.HoleToe;
        private ChargeStandardGlobals.eDeckType mDeckType = ChargeStandardGlobals.eDeckType.InertCutting;
        /// <summary>
        /// Deck length in drawing units. The body runs from local y 0 at the toe to y mLength at
        /// the collar, so this is also the collar's local height.
        /// </summary>
        private double mLength = 1.0;
        /// <summary>
        /// Fill decks get no grips, are counted as needing 0.1 each in AdjustDeckLengths, and show
        /// a resource caption instead of a number in the dimension label.
        /// </summary>
        private bool mIsFillLength = false;
        private int mFillLengthPercentage = 0;
        /// <summary>
        /// Shown as the centre label of explosive decks, formatted with one decimal place.
        /// </summary>
        private double mExplosiveDensity = 0.8;
        /// <summary>
        /// Read only by FillShapeEntities; its setter calls Update so the body is rebuilt.
        /// </summary>
        private eDeckDrawType mDeckDrawType = eDeckDrawType.Full;
        /// <summary>
        /// When false, FillShapeEntities omits the ticks, length text and arrows drawn to the left
        /// of the body.
        /// </summary>
        private bool mDrawDimensionLines = true;
        /// <summary>
        /// Spread to neighbouring explosive decks by RationaliseZTimingZonesForDeck.
        /// </summary>
        private long mZTimingZoneId = 0;
        private double mPackagedExplosiveDiameter = 0.0;
        //
        private System.Collections.Generic.List<bpChargeStandardLengthEditDeckPrimer> mPrimers = new System.Collections.Generic.List<bpChargeStandardLengthEditDeckPrimer>();
        //
        vdHatchProperties mHatchPropertiesDeckFill = null;

        #endregion

        #region Class Constructor / Destructor

        public bpChargeStandardLengthEditDeck()
            : base()
        {
            // Each deck owns one hatch-properties object, set here to a solid black fill and not
            // registered with a document. Every rectangle built in FillShapeEntities is given this
            // object before its fill mode and colour are set. IsTableObjectDependOn and
            // GetTableDependecies include it.
            mHatchPropertiesDeckFill = new vdHatchProperties();
            mHatchPropertiesDeckFill.SetUnRegisterDocument(this.Document);
            mHatchPropertiesDeckFill.FillMode = VdConstFill.VdFillModeSolid;
            mHatchPropertiesDeckFill.FillColor = new vdColor(System.Drawing.Color.Black);
        }

        ~bpChargeStandardLengthEditDeck()
        {
        }

        #endregion

        #region Class Properties

        // Properties Shaded

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }
        public override bool Deleted
        {
            get
            {
                return base.Deleted;
            }
            set
            {
                base.Deleted = value;
            }
        }
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }
        /// <summary>
        /// Always reads 0 and ignores writes, so the deck cannot be rotated through this property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Rotation 
        {
            get
            {
                return 0.0F;
            }
            set
            {
            }
        }
        /// <summary>
        /// Always reads a unit scale and ignores writes, so lengths are never scaled through this
        /// property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override VectorDraw.Geometry.Vector Scales
        {
            get
            {
                return new VectorDraw.Geometry.Vector(1.0, 1.0, 1.0);
            }
            set
            {
            }
        }
        /// <summary>
        /// From here to Label, each property re-declares an inherited member only to add
        /// Browsable(false), which hides it from a property grid. Its get and set go straight to
        /// the base.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Geometry.gPoint Origin 
        {
            get
            {
                return base.Origin;
            }
            set
            {
                base.Origin = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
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
        public vdLayer Layer 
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
        public vdLineType LineType 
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
        public VdConstLineWeight LineWeight 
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
                base.TransparencyMethod=value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public vdXProperties XProperties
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
                base.Label=value;
            }
        }
        /// <summary>
        /// Reading returns the pen colour object. Setting passes the value to CopyFrom on that
        /// existing object, raises the PenColor modify event, rebuilds the shape and redraws. A
        /// document must therefore be attached before it is set.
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
                base.RaiseOnAfterModify("PenColor");
                this.Update();
                this.Document.Redraw(false);
            }
        }


        // Properties not Shaded
        [System.ComponentModel.Browsable(false)]
        public bpChargeStandardLengthEdit ChargeStandardLengthEditObject 
        {
            get { return mChargeStandardLengthEditObject; }
            set { mChargeStandardLengthEditObject = value; }
        }

        /// <summary>
        /// Assigning a row copies all its deck values into the fields and redraws. The fields are
        /// written directly, so the Length setter's 0.1 clamp and primer adjustment are bypassed.
        /// Assigning null clears the reference but keeps the current values.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DSChargeStandard.ChargeStandardLengthRuleDeckRow DeckRow
        {
            get { return mDeckRow; }
            set 
            {
                mDeckRow = value;
                if (mDeckRow != null) 
                {
                    mDeckOrder = mDeckRow.DeckOrder;
                    // The row stores the enums as integers, so they are cast back here;
                    // UpdateDeckRowFromDeck casts them the other way.
                    mDeckPositionReferenceType = (ChargeStandardGlobals.eDeckPositionReferenceType)mDeckRow.DeckPositionReferenceType;
                    mDeckType = (ChargeStandardGlobals.eDeckType)mDeckRow.DeckType;
                    mLength = mDeckRow.Length;
                    mIsFillLength = mDeckRow.IsFillLength;
                    mFillLengthPercentage = mDeckRow.FillLengthPercentage;
                    mExplosiveDensity = mDeckRow.ExplosiveDensity;
                    mZTimingZoneId = mDeckRow.ZTimingZoneID;
                    mPackagedExplosiveDiameter = mDeckRow.PackagedExplosiveDiameter;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// DeckOrder, DeckPositionReferenceType and DeckType only store the value, without calling
        /// Update. A change of DeckType therefore shows only at the next Update, unlike
        /// IsFillLength, ExplosiveDensity and the other drawing setters below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int DeckOrder
        {
            get { return mDeckOrder; }
            set { mDeckOrder = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardGlobals.eDeckPositionReferenceType DeckPositionReferenceType
        {
            get { return mDeckPositionReferenceType; }
            set { mDeckPositionReferenceType = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardGlobals.eDeckType DeckType
        {
            get { return mDeckType; }
            set { mDeckType = value; }
        }

        /// <summary>
        /// The setter clamps the new value, moves primers in if the deck shrank, then rebuilds the
        /// figure.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Length
        {
            get { return mLength; }
            set
            {
                double oldLength = mLength;
                mLength = value;
                if (mChargeStandardLengthEditObject != null)
                {
                    // The clamp applies only while an editor is attached. For example, setting
                    // 0.05 with an editor gives 0.1, while without one 0.05 is kept.
                    double minDeckLength = 0.1;
                    if (mLength < minDeckLength)
                        mLength = minDeckLength;
                }
                // Runs with the already clamped length, so primers are measured against the length
                // the deck actually takes.
                AdjustDeckPrimerPositions(oldLength, mLength);
                this.Update();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsFillLength
        {
            get { return mIsFillLength; }
            set { mIsFillLength = value; this.Update(); }
        }

        public int FillLengthPercentage
        {
            get { return mFillLengthPercentage; }
            set { mFillLengthPercentage = value; this.Update(); }
        }

        [System.ComponentModel.Browsable(false)]
        public double ExplosiveDensity
        {
            get { return mExplosiveDensity; }
            set { mExplosiveDensity = value; this.Update(); }
        }

        /// <summary>
        /// Adds mLength to Origin.y directly. It does not apply the ECS transform that
        /// GetGripPoints uses for the same collar point.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public VectorDraw.Geometry.gPoint DeckCollarPosition
        {
            get { return new VectorDraw.Geometry.gPoint(Origin.x, Origin.y + mLength); }
        }

        public eDeckDrawType DeckDrawType
        {
            get { return mDeckDrawType; }
            set { mDeckDrawType = value; this.Update(); }
        }

        public bool DrawDimensionLines
        {
            get { return mDrawDimensionLines; }
            set { mDrawDimensionLines = value; this.Update(); }
        }

        public long ZTimingZoneId 
        {
            get { return mZTimingZoneId; }
            set { mZTimingZoneId = value; this.Update(); }
        }

        public double PackagedExplosiveDiameter
        {
            get { return mPackagedExplosiveDiameter; }
            set { mPackagedExplosiveDiameter = value; }
        }

        /// <summary>
        /// The setter replaces the list reference. Update and AdjustDeckPrimerPositions skip their
        /// primer step when the list is null.
        /// </summary>
        public System.Collections.Generic.List<bpChargeStandardLengthEditDeckPrimer> Primers
        {
            get { return mPrimers; }
            set
            {
                mPrimers = value;
            }
        }

        #endregion

        #region Class Specific Code

        /// <summary>
        /// Only base vdShape state goes through the serializer here. The deck values travel through
        /// the dataset row by way of DeckRow and UpdateDeckRowFromDeck.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
        }

        /// <summary>
        /// Only base fields are recognised; the method returns true exactly when the base handled
        /// the field.
        /// </summary>
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            return false;
        }

        /// <summary>
        /// Stores the base bounding box in the inherited mBoundBox field before returning it.
        /// </summary>
        public override VectorDraw.Geometry.Box BoundingBox
        {
            get
            {
                mBoundBox = base.BoundingBox;
                return mBoundBox;
            }
        }

        /// <summary>
        /// Undo recording is switched off while the child entities are generated, so building them
        /// adds no undo steps. PopEnable sits in the finally block, so it runs even if drawing
        /// throws and the push and pop stay paired.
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

        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

        /// <summary>
        /// After the base update, each primer's Origin is set to this deck's Origin and the primer
        /// is updated, so primers follow the deck when it moves.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (mPrimers != null)
            {
                foreach (bpChargeStandardLengthEditDeckPrimer primer in mPrimers)
                {
                    primer.Origin = this.Origin;
                    primer.Update();
                }
            }
        }

        /// <summary>
        /// Copies the deck values from another deck through the public setters. As a side effect,
        /// the Length clamp, primer adjustment and several Update calls run. The dataset row and
        /// the primer list are not copied, and a source that is not a deck copies only the base
        /// properties.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            //
            bpChargeStandardLengthEditDeck fromEntity = _from as bpChargeStandardLengthEditDeck;
            if (fromEntity == null)
                return;
            //
            this.ChargeStandardLengthEditObject = fromEntity.ChargeStandardLengthEditObject;
            // ChargeStandardLengthEditObject is assigned just above and before Length, so the 0.1
            // minimum in the Length setter applies to the copied value.
            this.DeckOrder = fromEntity.DeckOrder;
            this.DeckPositionReferenceType = fromEntity.DeckPositionReferenceType;
            this.DeckType = fromEntity.DeckType;
            this.Length = fromEntity.Length;
            this.IsFillLength = fromEntity.IsFillLength;
            this.FillLengthPercentage = fromEntity.FillLengthPercentage;
            this.ExplosiveDensity = fromEntity.ExplosiveDensity;
            this.ZTimingZoneId = fromEntity.ZTimingZoneId;
            this.PackagedExplosiveDiameter = fromEntity.PackagedExplosiveDiameter;
        }

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            base.Transformby(mat);
        }

        /// <summary>
        /// Fill-length and gas-bag decks get no grips, so they cannot be resized by dragging.
        /// Otherwise the deck's index in Decks picks the draggable ends: index 0 gets only the
        /// collar grip, the last index only the toe grip, and any deck between gets both, toe
        /// first. A lone deck is index 0 and gets the collar grip, but MoveGripPointsAt leaves its
        /// length unchanged.
        /// </summary>
        public override VectorDraw.Geometry.gPoints GetGripPoints()
        {
            VectorDraw.Geometry.gPoints pts = new VectorDraw.Geometry.gPoints();
            if (!mIsFillLength && mDeckType != ChargeStandardGlobals.eDeckType.InertGasBag)
            {
                // determine if deck occurs at the top or the bottom of the deck column
                int iDeckIndex = mChargeStandardLengthEditObject.Decks.IndexOf(this);
                bool shouldDisplayToeGrip = false;
                bool shouldDisplayCollarGrip = false;
                if (iDeckIndex == 0)
                {
                    shouldDisplayCollarGrip = true;
                }
                else if (iDeckIndex == mChargeStandardLengthEditObject.Decks.Count - 1)
                {
                    shouldDisplayToeGrip = true;
                }
                else
                {
                    shouldDisplayToeGrip = true;
                    shouldDisplayCollarGrip = true;
                }
                //
                if (shouldDisplayToeGrip)
                    pts.Add(new VectorDraw.Geometry.gPoint(0.0, 0.0));
                // Grip points are built locally, toe at (0, 0) and collar at (0, mLength).
                // ECSMatrix then maps them to drawing coordinates.
                if (shouldDisplayCollarGrip)
                    pts.Add(new VectorDraw.Geometry.gPoint(0.0, 0.0 + mLength - (0.0)));
                //
                ECSMatrix.Transform(pts);
                // Reached only for decks that have grips; fill and gas-bag decks return an empty
                // list without raising the event.
                base.RaiseOnGetGripPoints(pts);
            }
            return pts;
        }

        public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {
            // With no indexes, or with all three deltas zero, nothing happens at all, not even the
            // grip event or the editor update.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0.0 && dy == 0.0 && dz == 0.0)) return;
            if (Indexes.Count > 0)
            {
                if (!mIsFillLength && mDeckType != ChargeStandardGlobals.eDeckType.InertGasBag)
                {
                    // determine if deck occurs at the top or the bottom of the deck column
                    bool MovingToeGrip = false;
                    bool MovingCollarGrip = false;
                    int iDeckIndex = mChargeStandardLengthEditObject.Decks.IndexOf(this);
                    // The grip role mirrors GetGripPoints. Each end deck has a single grip, so the
                    // index is not read for it.
                    if (iDeckIndex == 0)
                    {
                        MovingCollarGrip = true;
                    }
                    else if (iDeckIndex == mChargeStandardLengthEditObject.Decks.Count - 1)
                    {
                        MovingToeGrip = true;
                    }
                    else
                    {
                        VectorDraw.Geometry.gPoints pts = GetGripPoints();
                        // For a middle deck, grip 0 is the toe and any other index is the collar,
                        // matching the order in which GetGripPoints adds them.
                        if (Indexes[0] == 0)
                        {
                            MovingToeGrip = true;
                        }
                        else
                        {
                            MovingCollarGrip = true;
                        }
                    }
                    //
                    if (MovingToeGrip)
                    {
                        // ToeGrip, adjust Length of (iDeckIndex), unless it's the first deck
                        if (iDeckIndex > 0)
                        {
                            // Moving the toe by dy shortens the deck by dy. With Length 3 and dy
                            // 0.5, newLength is 2.5, which AdjustDeckLengths then limits and the
                            // Length setter keeps at 0.1 or more.
                            double newLength = Length - dy;
                            // adjust the deck length based upon the length of the deck column
                            Length = AdjustDeckLengths(iDeckIndex, this.Length, newLength, true, false);
                        }
                    }
                    else if (MovingCollarGrip)
                    {
                        // CollarGrip, adjust Length of (iDeckIndex), unless it's the last deck
                        if (iDeckIndex < mChargeStandardLengthEditObject.Decks.Count - 1)
                        {
                            // Moving the collar by dy lengthens the deck by dy. Length 3 with dy
                            // 0.5 gives 3.5 before AdjustDeckLengths caps it to the space the
                            // column has left.
                            double newLength = Length + dy;
                            // adjust the deck length based upon the length of the deck column
                            Length = AdjustDeckLengths(iDeckIndex, this.Length, newLength, false, false);
                        }
                    }
                }
                base.RaiseOnMoveGripPointsAt(Indexes, dx, dy, dz);
                // Runs after every move that passed the first check, including moves that left the
                // length unchanged.
                mChargeStandardLengthEditObject.Update();
            }
        }

        /// <summary>
        /// Returns the length this deck may take so the whole column still fits within the rule's
        /// LengthStart. It sums the Length of every other non-fill deck, reserves 0.1 for each fill
        /// deck, and accepts newLength only when the total stays strictly below LengthStart.
        /// Otherwise it returns whatever space is left. Example: LengthStart 10, one other non-fill
        /// deck of 4 and one fill deck; asking 5 gives 0.1 + 4 + 5 = 9.1, so 5 is returned; asking
        /// 7 gives 11.1, so 10 - 4.1 = 5.9 is returned.
        /// </summary>
        public double AdjustDeckLengths(int myIndex, double origLength, double newLength, bool MovingToeGrip, bool ManualDeckLengthEntry)
        {
            double adjustedLength = newLength;
            double otherDeckLengths = 0.0;
            int numNonFillDecks = 0;
            int iDeck;
            for (iDeck = 0; iDeck < mChargeStandardLengthEditObject.Decks.Count; iDeck++)
            {
                if (!mChargeStandardLengthEditObject.Decks[iDeck].IsFillLength)
                {
                    // This deck's own current length is left out so that newLength can take its
                    // place in the total.
                    if (iDeck == myIndex)
                        continue;
                    otherDeckLengths += mChargeStandardLengthEditObject.Decks[iDeck].Length;
                    numNonFillDecks++;
                }
            }
            // include this deck
            numNonFillDecks++;
            // This deck is always counted as non-fill, so numFillDecks counts only the fill decks
            // other than this one.
            int totalDecks = mChargeStandardLengthEditObject.Decks.Count;
            int numFillDecks = totalDecks - numNonFillDecks;
            double deckStandardMinSpace = (double)numFillDecks * 0.1;
            // The remainder can be zero or negative when the other decks already fill LengthStart.
            // The Length setter then raises it to 0.1 while an editor is attached.
            if (mChargeStandardLengthEditObject.ChargeLengthRuleRow.LengthStart > deckStandardMinSpace + otherDeckLengths + newLength)
            {
                adjustedLength = newLength;
            }
            else
            {
                // adjust the length to the remainder
                adjustedLength = mChargeStandardLengthEditObject.ChargeLengthRuleRow.LengthStart - (deckStandardMinSpace + otherDeckLengths);
            }
            return adjustedLength;
        }

        /// <summary>
        /// A deleted deck reports no dependency. Otherwise the deck depends on a table object if
        /// the base shape does or if the deck's fill hatch properties do.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;
            else if (base.IsTableObjectDependOn(table))
                return true;
            else if (mHatchPropertiesDeckFill != null && mHatchPropertiesDeckFill.IsTableObjectDependOn(table))
                return true;
            return false;
        }

        /// <summary>
        /// Adds the table objects this deck uses to args, first the base shape's and then the fill
        /// hatch's. A deleted deck adds nothing.
        /// </summary>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // stop here if object already found
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            //
            if (Deleted)
                return;
            //
            base.GetTableDependecies(args);
            //
            if (mHatchPropertiesDeckFill != null)
            {
                mHatchPropertiesDeckFill.GetTableDependecies(args);
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Builds the figure in local coordinates. The body is centred on x 0 and spans y 0 to
        /// mLength, dimension marks sit to the left between x -5 and -1.75, and a type label is
        /// centred in the body. Each entity first copies this shape's properties through
        /// MatchProperties and then receives its own geometry and colours, so the colours set
        /// afterwards take precedence.
        /// </summary>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            // Determine the width of the deck
            double deckWidth = 2.4;
            // Packaged decks draw narrower, so the body spans x -0.72 to 0.72 instead of -1.2 to
            // 1.2 for the default width of 2.4.
            if (mDeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
            {
                deckWidth = 1.44;
            }

            vdRect rect;
            if (mDeckDrawType == eDeckDrawType.Full)
            {
                // main deck
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                entities.AddItem(rect);
                rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0), 0.0);
                rect.Height = mLength - (0.0);
                rect.Width = deckWidth;
                // The deck type's numeric value indexes DeckTypeBorderColours and
                // DeckTypeFillColours, so both arrays need an entry at every deck type's value.
                rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                rect.HatchProperties = mHatchPropertiesDeckFill;
                rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                //
                // deck fill
                vdRect fillRect = new vdRect();
                // The fill rectangle is inset by 0.05 on every side and raised to z 0.01, so it
                // draws over the border rectangle and leaves a 0.05 border showing. For a 3.0 deck
                // 2.4 wide, it is 2.3 by 2.9 starting at (-1.15, 0.05).
                fillRect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(fillRect);
                    fillRect.InsertionPoint = new VectorDraw.Geometry.gPoint(rect.InsertionPoint.x + 0.05, rect.InsertionPoint.y + 0.05, 0.01);
                    fillRect.Height = rect.Height - 0.1;
                    fillRect.Width = rect.Width - 0.1;
                    fillRect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                    fillRect.HatchProperties = mHatchPropertiesDeckFill;
                    fillRect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    fillRect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                }
            }
            else if (mDeckDrawType == eDeckDrawType.FullHash)
            {
                // main deck
                rect = new vdRect();
                // FullHash cross-hatches the whole body in the fill colour, outlined in the border
                // colour.
                rect.MatchProperties(this, this.Document);
                entities.AddItem(rect);
                rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0));
                rect.Height = mLength - (0.0);
                rect.Width = deckWidth;
                rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                rect.HatchProperties = mHatchPropertiesDeckFill;
                rect.HatchProperties.FillMode = VdConstFill.VdFillModeCross;
                rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                //
                // background, required to completely mask the lines from the grid
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(rect);
                    // At z -0.001 this background rectangle lies behind the hatched one, so the
                    // gaps between hatch lines show background.
                    rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0), 0.0 - 0.001);
                    rect.Height = mLength - (0.0);
                    rect.Width = deckWidth;
                    rect.PenColor.IsBackGround = true;
                    rect.HatchProperties = mHatchPropertiesDeckFill;
                    rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    rect.HatchProperties.FillColor.IsBackGround = true;
                }
            }
            else if (mDeckDrawType == eDeckDrawType.UpperHash)
            {
                // main deck
                rect = new vdRect();
                // UpperHash splits the body at mLength / 2; with mLength 4 the split is at y 2.
                // The lower half is solid fill colour, and the upper half is a back-track hatch
                // with a background rectangle behind it.
                rect.MatchProperties(this, this.Document);
                entities.AddItem(rect);
                rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0));
                rect.Height = (mLength / 2.0) - (0.0);
                rect.Width = deckWidth;
                rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                rect.HatchProperties = mHatchPropertiesDeckFill;
                rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                //
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(rect);
                    rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), (mLength / 2.0));
                    rect.Height = (mLength / 2.0) - (0.0);
                    rect.Width = deckWidth;
                    rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                    rect.HatchProperties = mHatchPropertiesDeckFill;
                    rect.HatchProperties.FillMode = VdConstFill.VdFillModeBackTrack;
                    rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                }
                //
                // background, required to completely mask the lines from the grid
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(rect);
                    rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), (mLength / 2.0), 0.0 - 0.001);
                    rect.Height = (mLength / 2.0) - (0.0);
                    rect.Width = deckWidth;
                    rect.PenColor.IsBackGround = true;
                    rect.HatchProperties = mHatchPropertiesDeckFill;
                    rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    rect.HatchProperties.FillColor.IsBackGround = true;
                }
            }
            else if (mDeckDrawType == eDeckDrawType.LowerHash)
            {
                // main deck
                rect = new vdRect();
                // LowerHash mirrors UpperHash. The lower half is back-track hatched with a
                // background rectangle behind it, and the upper half is solid fill colour.
                rect.MatchProperties(this, this.Document);
                entities.AddItem(rect);
                rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0));
                rect.Height = (mLength / 2.0) - (0.0);
                rect.Width = deckWidth;
                rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                rect.HatchProperties = mHatchPropertiesDeckFill;
                rect.HatchProperties.FillMode = VdConstFill.VdFillModeBackTrack;
                rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                //
                // background, required to completely mask the lines from the grid
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(rect);
                    rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), 0.0 + (0.0), 0.0 - 0.001);
                    rect.Height = (mLength / 2.0) - (0.0);
                    rect.Width = deckWidth;
                    rect.PenColor.IsBackGround = true;
                    rect.HatchProperties = mHatchPropertiesDeckFill;
                    rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    rect.HatchProperties.FillColor.IsBackGround = true;
                }
                //
                rect = new vdRect();
                rect.MatchProperties(this, this.Document);
                {
                    entities.AddItem(rect);
                    rect.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0), (mLength / 2.0));
                    rect.Height = (mLength / 2.0) - (0.0);
                    rect.Width = deckWidth;
                    rect.PenColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeBorderColours[(int)mDeckType];
                    rect.HatchProperties = mHatchPropertiesDeckFill;
                    rect.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    rect.HatchProperties.FillColor.SystemColor = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DeckTypeFillColours[(int)mDeckType];
                }
            }

            //
            vdLine line = null;
            vdText textLabel = null;

            if (mDrawDimensionLines)
            {
                // top line
                line = new vdLine();
                // The first tick marks the toe at y 0 and the second marks the collar at y
                // mLength. Both run from x -4.5 to -1.75.
                line.MatchProperties(this, this.Document);
                entities.AddItem(line);
                line.StartPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0));
                line.EndPoint = new VectorDraw.Geometry.gPoint(-1.75, (0.0));
                line.PenColor.IsForGround = true;
                //
                // bottom line
                line = new vdLine();
                line.MatchProperties(this, this.Document);
                entities.AddItem(line);
                line.StartPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0) + (mLength - (0.0)));
                line.EndPoint = new VectorDraw.Geometry.gPoint(-1.75, (0.0) + (mLength - (0.0)));
                line.PenColor.IsForGround = true;
                //
                // length vdtext
                textLabel = new vdText();
                textLabel.MatchProperties(this, this.Document);
                textLabel.setDocumentDefaults();
                entities.AddItem(textLabel);
                //default
                textLabel.setDocumentDefaults();

                textLabel.Height = 0.5;
                textLabel.HorJustify = VdConstHorJust.VdTextHorRight;
                textLabel.VerJustify = VdConstVerJust.VdTextVerBottom;
                // Right-justified at x -5, so the text ends left of the arrows at x -4.5. With
                // mLength 3, its bottom edge sits at y 1.5.
                textLabel.InsertionPoint = new VectorDraw.Geometry.gPoint(-5.0, (0.0) + ((mLength - (0.0)) / 2.0));

                if (!mIsFillLength)
                {
                    // One decimal place, so a length of 2.37 shows as 2.4.
                    textLabel.TextString = mLength.ToString("0.0");
                }
                else
                {
                    textLabel.TextString = Properties.Resources.CSDeckFloat;
                }
                var calculatedBoundingBoxWidth = textLabel.Height;

                // arrows to delineate deck length
                // -- first (upper) arrow
                bpArrowLine arrowLine = new bpArrowLine();
                // Both arrows start at the mid-height point on x -4.5. This one ends at the collar
                // tick and the next ends at the toe tick, with arrow size 0.25.
                arrowLine.MatchProperties(this, this.Document);
                entities.AddItem(arrowLine);
                arrowLine.arrowSize = 0.25;
                arrowLine.EndPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0) + (mLength - (0.0)));
                arrowLine.StartPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0) + ((mLength - (0.0)) / 2.0));
                arrowLine.PenColor.IsForGround = true;
                // -- second (lower) arrow
                arrowLine = new bpArrowLine();
                arrowLine.MatchProperties(this, this.Document);
                entities.AddItem(arrowLine);
                arrowLine.arrowSize = 0.25;
                arrowLine.StartPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0) + ((mLength - (0.0)) / 2.0));
                arrowLine.EndPoint = new VectorDraw.Geometry.gPoint(-4.5, (0.0));
                arrowLine.PenColor.IsForGround = true;
            }

            // Decks of length 0.6 or less get no type label unless they are gas bags, whose label
            // height scales with the deck.
            if (mLength > 0.6 || mDeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
            {
                string text = String.Empty;
                // Explosive decks show their density with one decimal place, so the default 0.8
                // gives "0.8". Inert decks show a resource caption, and any other type value
                // leaves the text empty.
                switch (mDeckType)
                {
                    case ChargeStandardGlobals.eDeckType.ExplosiveBulk:
                    case ChargeStandardGlobals.eDeckType.ExplosivePackaged:
                        text = mExplosiveDensity.ToString("0.0");
                        break;
                    case ChargeStandardGlobals.eDeckType.InertAggregate:
                        text = Properties.Resources.CSDeckTypeLabelAggregate;
                        break;
                    case ChargeStandardGlobals.eDeckType.InertAir:
                        text = Properties.Resources.CSDeckTypeLabelAir;
                        break;
                    case ChargeStandardGlobals.eDeckType.InertCutting:
                        text = Properties.Resources.CSDeckTypeLabelInsetCurtting;
                        break;
                    case ChargeStandardGlobals.eDeckType.InertGasBag:
                        text = Properties.Resources.CSDeckTypeLabelGasBag;
                        break;
                }
                textLabel = new vdText();
                textLabel.MatchProperties(this, this.Document);
                textLabel.setDocumentDefaults();
                entities.AddItem(textLabel);
                //default
                textLabel.setDocumentDefaults();
                // text heights cannot exceed the deck itself
                if (mDeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                {
                    // Gas-bag text is 60 percent of the deck length, so a 0.5 deck gets text 0.3
                    // high.
                    textLabel.Height = (mLength / 100.0) * 60.0;
                }
                else
                {
                    textLabel.Height = 0.5;
                }
                // The colour is taken from DeckTypeExplosiveDensityColours by the deck type's
                // numeric value, in the same way as the border and fill colours.
                textLabel.PenColor.SystemColor = ChargeStandardGlobals.DeckTypeExplosiveDensityColours[(int)mDeckType];
                textLabel.HorJustify = VdConstHorJust.VdTextHorCenter;
                textLabel.VerJustify = VdConstVerJust.VdTextVerBottom;
                // The x term cancels to 0, centring the label on the body. The y value is the
                // deck's middle, and z 0.01 lifts the label off the z 0 body rectangles.
                textLabel.InsertionPoint = new VectorDraw.Geometry.gPoint(-(deckWidth / 2.0) + (deckWidth / 2.0), (0.0) + ((mLength - (0.0)) / 2.0), 0.01);
                textLabel.TextString = text;
            }
        }

        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(this.Document);
            if (this.Document != null)
                this.Document.UndoHistory.PushEnable(false);
            if (!this.Layer.Frozen)
            {
            }
            if (this.Document != null)
                this.Document.UndoHistory.PopEnable();
            return entities;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies this deck's timing zone to neighbouring explosive decks on both sides in Decks,
        /// and only explosive decks start the spread. Each direction walks outward from this deck
        /// and stops at the first aggregate or cutting deck. Air and gas-bag decks are passed over
        /// unchanged, so explosive decks separated only by them end up sharing the zone. Example
        /// with Decks [Bulk z1, Air, this Bulk z5, Cutting, Bulk z2]: index 0 becomes 5 and index 4
        /// stays 2.
        /// </summary>
        public void RationaliseZTimingZonesForDeck()
        {
            // only rationalise explosive decks...
            if (mDeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                mDeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
            {
                long zoneId = this.ZTimingZoneId;
                // first go up the deck col, gathering up all updatable decks and update until 
                // we reach end of decks, or a non-updatable deck
                int iDeckIndex = mChargeStandardLengthEditObject.Decks.IndexOf(this);
                for (int i = iDeckIndex - 1; i >= 0; i--)
                {
                    if (mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.InertAggregate ||
                        mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.InertCutting)
                    {
                        // non-updatable deck, stop
                        break;
                    }
                    else if (mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        // Each assignment goes through the ZTimingZoneId setter, so every changed
                        // deck is rebuilt.
                        mChargeStandardLengthEditObject.Decks[i].ZTimingZoneId = zoneId;
                    }
                }
                // then go down the deck col, gathering up all updatable decks and update until
                // we reach end of decks, or a non-updatable deck
                for (int i = iDeckIndex + 1; i < mChargeStandardLengthEditObject.Decks.Count; i++)
                {
                    if (mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.InertAggregate ||
                            mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.InertCutting)
                    {
                        // non-updatable deck, stop
                        break;
                    }
                    else if (mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        mChargeStandardLengthEditObject.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        mChargeStandardLengthEditObject.Decks[i].ZTimingZoneId = zoneId;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the deck's values back into a dataset row, the reverse of the DeckRow setter,
        /// storing the enums as their integer values. Any row can be passed in, not only mDeckRow,
        /// and the primers are not written here.
        /// </summary>
        public void UpdateDeckRowFromDeck(DSChargeStandard.ChargeStandardLengthRuleDeckRow row)
        {
            row.DeckOrder = this.mDeckOrder;
            row.DeckPositionReferenceType = (int)this.mDeckPositionReferenceType;
            row.DeckType = (int)this.mDeckType;
            row.Length = this.mLength;
            row.IsFillLength = this.mIsFillLength;
            row.FillLengthPercentage = this.mFillLengthPercentage;
            row.ExplosiveDensity = this.mExplosiveDensity;
            row.ZTimingZoneID = this.mZTimingZoneId;
            row.PackagedExplosiveDiameter = this.mPackagedExplosiveDiameter;
        }

        /// <summary>
        /// Creates a primer entity for a dataset primer row and attaches it to this deck. A
        /// document must be attached, because the method uses it to register the primer and find
        /// its layer.
        /// </summary>
        public void AddPrimerFromRow(DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow, 
            ChargeStandardGlobals.eChargeStandardPrimerType primerType)
        {
            bpChargeStandardLengthEditDeckPrimer newPrimer = new bpChargeStandardLengthEditDeckPrimer();
            newPrimer.InitializeProperties();
            newPrimer.SetUnRegisterDocument(this.Document);
            newPrimer.setDocumentDefaults();
            // The primer goes into the model's entity list as well as into mPrimers. It is
            // therefore drawn as its own figure and not among the entities FillShapeEntities
            // builds.
            this.Document.Model.Entities.AddItem(newPrimer);
            newPrimer.PrimerRow = primerRow;
            // The layer is looked up by the name of the DeckAndDetonatorLayer enum member as text,
            // so the document's layer must carry exactly that name for the lookup to match.
            newPrimer.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
            newPrimer.ChargeStandardLengthEditDeckObject = this;
            newPrimer.ChargeStandardPrimerType = primerType;
            mPrimers.Add(newPrimer);
            // Update sets the new primer's Origin to this deck's Origin.
            this.Update();
        }

        /// <summary>
        /// Called by the Length setter with the clamped new length, and only a shrink moves
        /// primers. Each primer above newLength - 0.1 is placed at newLength - 0.1, but never below
        /// 0.1. Example: shrinking 3 to 1 moves a primer at 2.5 to 0.9 and leaves one at 0.5.
        /// Shrinking to 0.15 sends any primer above 0.05 to 0.1.
        /// </summary>
        public void AdjustDeckPrimerPositions(double oldLength, double newLength)
        {
            if (mPrimers != null)
            {
                if (newLength < oldLength)
                {
                    foreach (bpChargeStandardLengthEditDeckPrimer primer in mPrimers)
                    {
                        if (primer.PrimerPosition > (newLength - 0.1))
                        {
                            double newPos = newLength - 0.1;
                            if (newPos < 0.1)
                            {
                                newPos = 0.1;
                            }
                            primer.PrimerPosition = newPos;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when, scanning from this deck toward index 0, one or more air or gas-bag
        /// decks come before the first explosive deck, with no aggregate or cutting deck reached
        /// first. The first explosive, aggregate or cutting deck ends the scan, so at most one of
        /// those three flags is set. [Bulk, Air, this] gives true. [Bulk, Air, Cutting, this] and
        /// [Bulk, this] give false, as does a scan that meets only air. This deck's own type is not
        /// checked.
        /// </summary>
        public bool IsSeparatedByAirOrGasBelow()
        {
            bool separatedByAirOrGasBelow = false;
            int iDeckIndex = mChargeStandardLengthEditObject.Decks.IndexOf(this);
            bool aggregateFound = false;
            bool cuttingFound = false;
            bool insertFound = false;
            bool deckFound = false;
            // from position of this deck, go down the charge length until you find a deck; in which case you need to
            // record the existence of the record of gas or air
            for (int i = iDeckIndex - 1; i >= 0; i--)
            {
                bpChargeStandardLengthEditDeck aDeck = mChargeStandardLengthEditObject.Decks[i];
                if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                    aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    deckFound = true;
                    break;
                }
                else if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertAggregate)
                {
                    aggregateFound = true;
                    break;
                }
                else if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertCutting)
                {
                    cuttingFound = true;
                    break;
                }
                else if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertAir ||
                    aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                {
                    // Air and gas-bag decks do not stop the scan, so several of them in a row
                    // still count as a single separation.
                    insertFound = true;
                }
            }
            //
            if (insertFound && deckFound && !aggregateFound && !cuttingFound)
            {
                separatedByAirOrGasBelow = true;
            }
            return separatedByAirOrGasBelow;
        }

        public void UpdateDeckPrimersForAirOrGasBagSeparation()
        {
            // Forwards to the owning editor's method of the same name and passes nothing from this
            // deck.
            mChargeStandardLengthEditObject.UpdateDeckPrimersForAirOrGasBagSeparation();
        }

        /// <summary>
        /// Moves any primer lying beyond the deck's length to 0.1 below the collar, or to 0.1 when
        /// the deck is 0.2 or shorter. Unlike AdjustDeckPrimerPositions, it acts whatever way the
        /// length changed, and only on primers above mLength itself. With mLength 2, a primer at
        /// 2.3 goes to 1.9, while one at 1.95 stays where it is.
        /// </summary>
        public void RationalisePrimerPositions()
        {
            for (int pIx = 0; pIx < mPrimers.Count; pIx++)
            {
                bpChargeStandardLengthEditDeckPrimer prim = mPrimers[pIx];
                if (prim.PrimerPosition > this.mLength)
                {
                    // rationalise by putting primer at penultimate position above deck's toe
                    if (mLength - 0.1 > 0.1)
                    {
                        prim.PrimerPosition = mLength - 0.1;
                    }
                    else
                    {
                        prim.PrimerPosition = 0.1;
                    }
                }
            }
        }

        #endregion
    }
}
