/*
 * Builds and maintains an editable drawing of one charge standard length rule: a hole outline with
 * a column of deck child shapes, each carrying primer child shapes. The static factory reads deck
 * and primer rows from the dataset, seeding two default decks and a primer when the rule has none,
 * and creates one child per row. Update recomputes fill deck lengths and stacked positions from
 * the toe upward, then propagates primer settings across air or gas bag gaps. The insert, erase
 * and percentage methods edit the ordered deck list and rerun Update. The dataset and rule row
 * must be assigned before any deck is added, because Update does nothing while the rule row is
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// A VectorDraw shape that owns the deck list of one length rule and regenerates its display
    /// entities from it. Deck and primer children are separate entities added to the model, and
    /// this object positions and updates them.
    /// </summary>
    public class bpChargeStandardLengthEdit : vdShape, IvdProxyFigure
    {
        /// <summary>
        /// Chooses which part of the hole interior gets a hatched rectangle in
        /// ObjectFigureEntitiesFill: Full draws none, FullHash covers the whole length, and
        /// UpperHash and LowerHash each cover half of it.
        /// </summary>
        public enum eChargeStandardDrawType
        {
            Full,
            FullHash,
            UpperHash,
            LowerHash
        }

        #region Private Variables

        /// <summary>
        /// Decides whether timing zone markers are drawn and whether primer propagation copies
        /// electronic delay offsets or non-electric product ids.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType =
            ChargeStandardGlobals.eChargeStandardPrimerType.Electronic;


        /// <summary>
        /// Used while drawing to look up timing zone names by ID, so it must be set before an
        /// electronic column is drawn.
        /// </summary>
        private DSChargeStandard mChargeStandardDataset = null;
        /// <summary>
        /// The rule being edited; its LengthStart sets the hole length used for layout and drawing.
        /// While it is null, Update and ObjectFigureEntitiesFill skip all of their work.
        /// </summary>
        private DSChargeStandard.ChargeStandardLengthRuleRow mChargeLengthRuleRow = null;

        /// <summary>
        /// Read only by ObjectFigureEntitiesFill, and its setter calls Update so a change shows up
        /// at once.
        /// </summary>
        private eChargeStandardDrawType mChargeStandardDrawType = eChargeStandardDrawType.Full;

        /// <summary>
        /// All of our children
        /// </summary>
        private List<bpChargeStandardLengthEditDeck> mDecks = new List<bpChargeStandardLengthEditDeck>();
        /// <summary>
        /// Each rectangle drawn in ObjectFigureEntitiesFill assigns this object as its hatch
        /// properties and then sets the fill mode and colour flags it needs. It also takes part in
        /// the table dependency checks further down.
        /// </summary>
        private vdHatchProperties mHatchPropertiesEnclosingRectangle = null;

        #endregion Private Variables

        /// <summary>
        /// Create a charge standard edit object from a length rule row,
        /// adding default decks and a primer when the rule has no decks
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="dataSet"></param>
        /// <param name="chargeRuleLengthRow"></param>
        /// <param name="primerType"></param>
        /// <param name="measurementUnits"></param>
        /// <returns></returns>
        public static bpChargeStandardLengthEdit CreateChargeStandardEditFromDataRow(vdDocument doc,
                                                                                  DSChargeStandard dataSet,
                                                                                  DSChargeStandard.ChargeStandardLengthRuleRow chargeRuleLengthRow,
                                                                                  ChargeStandardGlobals.eChargeStandardPrimerType primerType,
                                                                                  GlobalDefines.eMeasurementUnits measurementUnits)
        {
            // Initialization, document binding and defaults come before the object goes into the
            // model entities. Every deck and primer child created in this file is set up in the
            // same order.
            bpChargeStandardLengthEdit result = new bpChargeStandardLengthEdit();
            result.InitializeProperties();
            result.SetUnRegisterDocument(doc);
            result.setDocumentDefaults();

            doc.Model.Entities.AddItem(result);

            // The dataset and rule row are assigned before any deck is added, because
            // AddDeckFromRow calls Update and Update only lays out decks once the rule row is set.
            result.ChargeStandardDataset = dataSet;
            result.ChargeLengthRuleRow = chargeRuleLengthRow;
            result.ChargeStandardPrimerType = primerType;

            // Set the layer
            result.Layer = doc.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.ChargeStandardLayer.ToString());

            // Builds a row filter such as "CSID=5 and CSLRID=2", so that only the decks of this
            // length rule are selected.
            string deckFilter = dataSet.ChargeStandardLengthRuleDeck.CSIDColumn.ColumnName + "=" + result.ChargeLengthRuleRow.CSID.ToString() +
                                " and " + dataSet.ChargeStandardLengthRuleDeck.CSLRIDColumn.ColumnName + "=" + result.ChargeLengthRuleRow.CSLRID.ToString();

            // Current rows only, sorted by DeckOrder, so the children are created in list order
            // from the toe deck upward.
            DataView deckView = new DataView(dataSet.ChargeStandardLengthRuleDeck, deckFilter,
                                             dataSet.ChargeStandardLengthRuleDeck.DeckOrderColumn.ColumnName,
                                             DataViewRowState.CurrentRows);

            // A rule with no decks gets two decks and one primer written into the dataset. The new
            // rows then flow through the same creation loop as stored ones.
            if (deckView.Count == 0)
            {
                // The first default deck is a fill deck taking 100 percent of the leftover length,
                // so it absorbs whatever the fixed deck below it leaves. Its Length of 0.0 is
                // replaced by the fill calculation in CalculateDeckPositions.
                DSChargeStandard.ChargeStandardLengthRuleDeckRow firstDeckRow = dataSet.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();
                firstDeckRow.CSID = chargeRuleLengthRow.CSID;
                firstDeckRow.CSLRID = chargeRuleLengthRow.CSLRID;
                firstDeckRow.CSLRDID = 1;
                firstDeckRow.DeckType = 4;
                firstDeckRow.DeckPositionReferenceType = 1;
                firstDeckRow.Length = 0.0;
                firstDeckRow.IsFillLength = true;
                firstDeckRow.FillLengthPercentage = 100;
                firstDeckRow.ExplosiveDensity = 0.8;
                firstDeckRow.DeckOrder = 0;
                firstDeckRow.ZTimingZoneID = 0;
                firstDeckRow.PackagedExplosiveDiameter = 0.0;
                dataSet.ChargeStandardLengthRuleDeck.Rows.Add(firstDeckRow);

                // The second default deck has a fixed length, and DeckOrder 1 places it after the
                // fill deck in the sorted view.
                DSChargeStandard.ChargeStandardLengthRuleDeckRow secondDeckRow = dataSet.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();
                secondDeckRow.CSID = chargeRuleLengthRow.CSID;
                secondDeckRow.CSLRID = chargeRuleLengthRow.CSLRID;
                secondDeckRow.CSLRDID = 2;
                secondDeckRow.DeckType = 1;
                secondDeckRow.DeckPositionReferenceType = 0;
                // Rounds a third of the rule's start length with Math.Round's default
                // round-half-to-even. For example, LengthStart 10 gives round(3.33) = 3, and
                // LengthStart 7.5 gives round(2.5) = 2.
                secondDeckRow.Length = Math.Round(chargeRuleLengthRow.LengthStart / 3.0, 0);
                if (secondDeckRow.Length <= 0.0)
                {
                    // A short rule can round to zero: LengthStart 1 gives round(0.33) = 0, so the
                    // length falls back to 0.9, just under the start length.
                    secondDeckRow.Length = chargeRuleLengthRow.LengthStart - 0.1;
                }
                secondDeckRow.IsFillLength = false;
                secondDeckRow.FillLengthPercentage = 0;
                secondDeckRow.ExplosiveDensity = 0.8;
                secondDeckRow.DeckOrder = 1;
                secondDeckRow.ZTimingZoneID = 0;
                secondDeckRow.PackagedExplosiveDiameter = 0.0;
                dataSet.ChargeStandardLengthRuleDeck.Rows.Add(secondDeckRow);

                // The default primer is attached to the first deck through CSLRDID 1, with
                // CSLRDPID 1 as its own key within that deck.
                DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow = dataSet.ChargeStandardLengthRuleDeckPrimer.NewChargeStandardLengthRuleDeckPrimerRow();
                primerRow.CSID = chargeRuleLengthRow.CSID;
                primerRow.CSLRID = chargeRuleLengthRow.CSLRID;
                primerRow.CSLRDID = firstDeckRow.CSLRDID;
                primerRow.CSLRDPID = 1;
                primerRow.PrimerPositionReferenceType = 0;
                // Rounds a third of what remains after the fixed deck. For LengthStart 10 and a
                // fixed deck of 3, round(7 / 3) = 2. A tiny rule such as LengthStart 1 rounds to
                // 0, which the clamp below raises to 0.1.
                primerRow.PrimerPosition = Math.Round((chargeRuleLengthRow.LengthStart - secondDeckRow.Length) / 3.0, 0);
                if (primerRow.PrimerPosition < 0.1)
                {
                    primerRow.PrimerPosition = 0.1;
                }
                primerRow.ElectronicDelayOffsetFromDeck = 0;
                primerRow.ProductRangeId = "";
                primerRow.ProductTypeId = "";
                primerRow.ProductId = "";

                // Non-electric primers take their product ids from the first
                // DefaultNonElectricProduct row, so that table needs at least one row on this
                // path. Electronic primers keep the empty ids.
                if (primerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                {
                    DSChargeStandard.DefaultNonElectricProductRow defaultProductRow =
                        (DSChargeStandard.DefaultNonElectricProductRow)dataSet.DefaultNonElectricProduct.Rows[0];

                    primerRow.ProductRangeId = defaultProductRow.ProductRangeId;
                    primerRow.ProductTypeId = defaultProductRow.ProductTypeId;
                    primerRow.ProductId = defaultProductRow.ProductId;
                }
                dataSet.ChargeStandardLengthRuleDeckPrimer.Rows.Add(primerRow);

                // Rebuilt with the same filter and sort so the loop below walks the rows just
                // added in DeckOrder.
                deckView = new DataView(dataSet.ChargeStandardLengthRuleDeck, deckFilter,
                                        dataSet.ChargeStandardLengthRuleDeck.DeckOrderColumn.ColumnName,
                                        DataViewRowState.CurrentRows);
            }

            if (deckView.Count > 0)
            {
                foreach (DataRowView deckRowView in deckView)
                {
                    DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow = (DSChargeStandard.ChargeStandardLengthRuleDeckRow)deckRowView.Row;

                    // Fills a missing or non-positive packaged explosive diameter with a per-unit
                    // default: 32.0 when units are Metres, otherwise 1.5. These are the same
                    // defaults InsertNewDeck uses.
                    if (deckRow.IsPackagedExplosiveDiameterNull() || deckRow.PackagedExplosiveDiameter <= 0.0)
                    {
                        if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            deckRow.PackagedExplosiveDiameter = 32.0;
                        }
                        else
                        {
                            deckRow.PackagedExplosiveDiameter = 1.5;
                        }
                    }

                    // A null fill percentage is derived from the fill flag, 100 for a fill deck
                    // and 0 for a fixed one, so the length calculation always has a value to
                    // multiply by.
                    if (deckRow.IsFillLengthPercentageNull())
                    {
                        if (deckRow.IsFillLength)
                        {
                            deckRow.FillLengthPercentage = 100;
                        }
                        else
                        {
                            deckRow.FillLengthPercentage = 0;
                        }
                    }

                    // AddDeckFromRow runs Update on each call, so positions are recomputed after
                    // every deck added here, with the final layout reflecting all of them.
                    bpChargeStandardLengthEditDeck aDeck = result.AddDeckFromRow(deckRow);

                    // Narrows primers to this deck by adding its CSLRDID to the rule keys. The
                    // view is sorted by CSLRDPID, so primers are attached in key order.
                    string primerFilter = dataSet.ChargeStandardLengthRuleDeckPrimer.CSIDColumn.ColumnName + "=" + result.ChargeLengthRuleRow.CSID.ToString() +
                                          " and " + dataSet.ChargeStandardLengthRuleDeckPrimer.CSLRIDColumn.ColumnName + "=" + result.ChargeLengthRuleRow.CSLRID.ToString() +
                                          " and " + dataSet.ChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn.ColumnName + "=" + deckRow.CSLRDID.ToString();

                    DataView primerView = new DataView(dataSet.ChargeStandardLengthRuleDeckPrimer, primerFilter,
                                                       dataSet.ChargeStandardLengthRuleDeckPrimer.CSLRDPIDColumn.ColumnName,
                                                       DataViewRowState.CurrentRows);

                    if (primerView.Count > 0)
                    {
                        foreach (DataRowView primerRowView in primerView)
                        {
                            DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow deckPrimerRow = (DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow)primerRowView.Row;
                            aDeck.AddPrimerFromRow(deckPrimerRow, primerType);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Default Constructor call for ProxyObject
        /// </summary>
        public bpChargeStandardLengthEdit()
        {
            // Starts with a solid black fill. The rectangles drawn later override the fill mode
            // and colour flags they need.
            mHatchPropertiesEnclosingRectangle = new vdHatchProperties();
            mHatchPropertiesEnclosingRectangle.SetUnRegisterDocument(Document);
            mHatchPropertiesEnclosingRectangle.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
            // default
            mHatchPropertiesEnclosingRectangle.FillColor = new VectorDraw.Professional.vdObjects.vdColor(Color.Black);
        }

        /// <summary>
        /// Default destructor call for ProxyObject
        /// </summary>
        ~bpChargeStandardLengthEdit()
        {
        }

        /// <summary>
        /// We have been selected on an open document
        /// </summary>
        /// <param name="document"></param>
        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        /// <summary>
        /// Deleted flag
        /// </summary>
        public override bool Deleted
        {
            get { return base.Deleted; }
            set
            {
                base.Deleted = value;
            }
        }

        #region Ownership and Collation callbacks

        /// <summary>
        /// Our Owner has been set
        /// </summary>
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }
        #endregion Ownership and Collation callbacks

        #region vdShape functionality - Hiding

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public override double Rotation
        {
            // Rotation always reads zero and the setter discards values, so edits or transforms
            // cannot rotate the column. The fixed coordinates used while drawing expect an
            // unrotated frame.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public override Vector Scales
        {
            // Scale always reads unit and the setter discards values, which keeps the fixed
            // drawing sizes such as text heights and the 34-unit enclosing width intact.
            get { return new Vector(1, 1, 1); }
            set { }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public gPoint Origin
        {
            // These non-override members forward to the base values unchanged. Their effect is the
            // Browsable(false) attribute, which keeps them out of property grids.
            get { return base.Origin; }
            set { base.Origin = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdColor PenColor
        {
            // Exposes the base pen colour read-only here; the Colour property below is the member
            // that changes it.
            get { return base.PenColor; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }


        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdHandle Handle
        {
            get { return base.Handle; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public VectorDraw.Professional.Constants.VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set { base.visibility = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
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

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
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


        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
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


        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public vdXProperties XProperties
        {
            get { return base.XProperties; }
        }

        /// <summary>
        /// Hide this property
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }
        #endregion

        [Browsable(false)]
        public vdColor Colour
        {
            get
            {
                return this.PenColor;
            }
            set
            {
                // Copies the value into the existing pen colour object, then raises the modify
                // notification under the name "PenColor", rebuilds through Update and redraws the
                // document without a full regeneration flag.
                PenColor.CopyFrom(value);

                base.RaiseOnAfterModify("PenColor");
                this.Update();

                Document.Redraw(false);
            }
        }

        public DSChargeStandard ChargeStandardDataset
        {
            // Stores the reference only; setting it does not trigger Update.
            get { return mChargeStandardDataset; }
            set { mChargeStandardDataset = value; }
        }

        public DSChargeStandard.ChargeStandardLengthRuleRow ChargeLengthRuleRow
        {
            get { return mChargeLengthRuleRow; }
            set { mChargeLengthRuleRow = value; }
        }

        public eChargeStandardDrawType ChargeStandardDrawType
        {
            get { return mChargeStandardDrawType; }
            set
            {
                // Calls Update so the hatch choice takes effect without a separate call.
                mChargeStandardDrawType = value;
                this.Update();
            }
        }

        /// <summary>
        /// All of our decks
        /// </summary>
        public List<bpChargeStandardLengthEditDeck> Decks
        {
            // The setter replaces the list wholesale; the caller must keep toe-first order, since
            // index decides position and reference type.
            get { return mDecks; }
            set { mDecks = value; }
        }
        public ChargeStandardGlobals.eChargeStandardPrimerType ChargeStandardPrimerType
        {
            get { return mChargeStandardPrimerType; }
            set { mChargeStandardPrimerType = value; }
        }
        /// <summary>
        /// Counts decks flagged as fill decks, which share the leftover length by percentage.
        /// ChangeFillDeckPercentages uses this count to cap a single deck's share.
        /// </summary>
        public int FloatingDeckCount
        {
            get
            {
                int result = 0;
                foreach (bpChargeStandardLengthEditDeck deck in mDecks)
                {
                    if (deck.IsFillLength)
                    {
                        result++;
                    }
                }
                return result;
            }
        }

        #region Serialisation And global editing methods

        /// <summary>
        /// Serialize our object to disk for storage
        /// </summary>
        /// <param name="serializer"></param>
        public override void Serialize(Serializer serializer)
        {
            // Only base shape data is written; the deck list, dataset and rule row are not
            // serialized by this class.
            base.Serialize(serializer);
        }

        /// <summary>
        /// DeSerialize our object from disk for storage
        /// </summary>
        /// <param name="deserializer"></param>
        /// <param name="fieldname"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Returns true only when the base class consumed the field, so this class handles no
            // fields of its own.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            else
                return false;
        }
        #endregion Serialisation And global editing methods

        #region Overridden drawing methods

        /// <summary>
        /// Return the bounds of this object
        /// </summary>
        public override Box BoundingBox
        {
            get
            {
                // Stores the base result in the cached bound box field before returning it.
                mBoundBox = base.BoundingBox;
                return mBoundBox;
            }
        }


        /// <summary>
        /// Return our vdFigures/vdLines and vdText
        /// </summary>
        /// <param name="entities"></param>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo recording is paused while display entities are generated, so rebuilding the
            // drawing leaves no undo steps. The finally block restores it even if drawing throws.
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

        #endregion Overridden drawing methods

        #region Update and matching properties

        /// <summary>
        /// Initialize our properties
        /// </summary>
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

        /// <summary>
        /// Update our children 
        /// </summary>
        public override void Update()
        {
            base.Update();

            // Without a rule row there is no hole length, so deck layout and child updates are
            // skipped and only the base update runs.
            if (mChargeLengthRuleRow != null)
            {
                CalculateDeckPositions();

                foreach (bpChargeStandardLengthEditDeck deck in mDecks)
                {
                    // Decks are updated after CalculateDeckPositions has set their origins and
                    // lengths, so each deck redraws at its new place.
                    deck.Update();
                }
            }
        }


        /// <summary>
        /// Proxy figures match their properties
        /// </summary>
        /// <param name="_from"></param>
        /// <param name="thisdocument"></param>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
        }
        #endregion Update and matching properties

        #region vdShape Overridden Methods

        /// <summary>
        /// Transform this object by the given matrix
        /// </summary>
        /// <param name="mat"></param>
        public override void Transformby(Matrix mat)
        {
            // An identity matrix changes nothing, so the base transform is skipped.
            if (mat.IsUnitMatrix()) return;

            base.Transformby(mat);
        }

        /// <summary>
        /// Return our grip points, we have none
        /// </summary>
        /// <returns></returns>
        public override gPoints GetGripPoints()
        {
            // An empty list means the shape offers no grip points; MoveGripPointsAt below
            // accordingly does nothing.
            gPoints gripPoints = new gPoints();
            return gripPoints;
        }

        /// <summary>
        /// Move a grippoint
        /// </summary>
        /// <param name="Indexes"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
        }


        /// <summary>
        /// Returns true if this table object depends on the input table, otherwise false
        /// </summary>
        /// <param name="table">A vdTable object.</param>
        /// <returns></returns>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;
            // A deleted object reports no dependency. Otherwise, a dependency found by the base
            // shape or by the hatch properties counts.
            if (base.IsTableObjectDependOn(table))
                return true;

            if (mHatchPropertiesEnclosingRectangle != null && mHatchPropertiesEnclosingRectangle.IsTableObjectDependOn(table))
                return true;

            return false;
        }

        /// <summary>
        /// Collect all the table objects that this object depends on.
        /// </summary>
        /// <param name="args"></param>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Returns early once the searched-for object has been found, so a search stops walking
            // further entities.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            if (Deleted)
                return;

            base.GetTableDependecies(args);

            // Adds the hatch properties' table references, such as pattern tables, to the
            // collected set.
            if (mHatchPropertiesEnclosingRectangle != null)
            {
                mHatchPropertiesEnclosingRectangle.GetTableDependecies(args);
            }
        }


        /// <summary>
        /// Draw Timing zone lines from deckStart to deckEnd
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="deckStart"></param>
        /// <param name="deckEnd"></param>
        private void DrawTimingZoneMarkers(ref vdEntities entities, int deckStart, int deckEnd)
        {
            // topLineY is the origin y of the first deck in the group, and bottomLineY is the
            // collar y of the last deck. Decks stack upward from index 0, so topLineY is the lower
            // of the two values. middleY is their midpoint: for example, 15 and 20 give 17.5.
            double topLineY = mDecks[deckStart].Origin.y + 0.0;
            double bottomLineY = mDecks[deckEnd].DeckCollarPosition.y - 0.0;

            double middleY = ((bottomLineY - topLineY) / 2) + topLineY;

            // The group's zone comes from its first deck. When no ZTimingZone row has that ID,
            // nothing is drawn for the group.
            DSChargeStandard.ZTimingZoneRow timingRow = mChargeStandardDataset.ZTimingZone.FindByID(mDecks[deckStart].ZTimingZoneId);

            if (timingRow != null)
            {

                vdText aText = new vdText();
                aText.MatchProperties(this, this.Document);
                aText.setDocumentDefaults();
                entities.AddItem(aText);

                aText.setDocumentDefaults();

                aText.Height = 0.5;
                aText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorDefault;
                aText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerMiddle;
                // The zone name is placed at x 9.5, vertically centred on the group, just right of
                // the bracket drawn at x 9.
                aText.InsertionPoint = new gPoint(9.5, middleY);
                aText.PenColor.IsForGround = true;
                aText.TextString = timingRow.ZTimingZoneName;


                bpArrowLine aLine = new bpArrowLine();
                aLine.MatchProperties(this, this.Document);
                entities.AddItem(aLine);
                aLine.arrowSize = 0.25;

                // Two horizontal arrows run from x 9 to x 8, one at each bound of the group.
                aLine.EndPoint = new gPoint(8.0, topLineY);
                aLine.StartPoint = new gPoint(9.0, topLineY);


                aLine = new bpArrowLine();
                aLine.MatchProperties(this, this.Document);
                entities.AddItem(aLine);
                aLine.arrowSize = 0.25;

                aLine.EndPoint = new gPoint(8.0, bottomLineY);
                aLine.StartPoint = new gPoint(9.0, bottomLineY);


                vdLine aOtherLine = new vdLine();
                aOtherLine.MatchProperties(this, this.Document);
                entities.AddItem(aOtherLine);

                // Two vertical segments meet at the midpoint and join x 9 to each arrow, forming
                // the bracket beside the name.
                aOtherLine.StartPoint = new gPoint(9, middleY);
                aOtherLine.EndPoint = new gPoint(9, bottomLineY);

                aOtherLine = new vdLine();
                aOtherLine.MatchProperties(this, this.Document);
                entities.AddItem(aOtherLine);

                aOtherLine.StartPoint = new gPoint(9, middleY);
                aOtherLine.EndPoint = new gPoint(9, topLineY);
            }
        }


        /// <summary>
        /// Return our vdFigures/vdLines and vdText
        /// </summary>
        /// <param name="entities"></param>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            if (mChargeLengthRuleRow != null)
            {
                // tempOffSetY moves downward as each element is placed. The label sits at -5.5,
                // and the hole collar at -8.25, which matches the 8.25 offset
                // CalculateDeckPositions uses for deck origins.
                double tempOffSetY = 0;

                tempOffSetY -= 5.5;

                vdText aTextAdd = new vdText();
                aTextAdd.MatchProperties(this, this.Document);
                aTextAdd.setDocumentDefaults();
                entities.AddItem(aTextAdd);

                aTextAdd.Height = 1.5;
                aTextAdd.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.VdTextHorRight;
                aTextAdd.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.VdTextVerBottom;
                aTextAdd.InsertionPoint = new gPoint(0, tempOffSetY);
                aTextAdd.PenColor.IsForGround = true;
                // Shows the rule's length range to one decimal place, for example "10.0 - 15.0".
                aTextAdd.TextString = mChargeLengthRuleRow.LengthStart.ToString("0.0") + 
                        " - " + mChargeLengthRuleRow.LengthEnd.ToString("0.0");


                tempOffSetY -= 2.75;

                vdPolyline aPolyLine = new vdPolyline();
                aPolyLine.MatchProperties(this, this.Document);
                entities.AddItem(aPolyLine);

                // Draws the hole as an open outline: collar lines from x -4.5 to -1.5 and from 1.5
                // to 4.5 at y -8.25, joined by a 3-unit-wide U that drops LengthStart below the
                // collar. For LengthStart 10, the bottom of the U is at -18.25.
                aPolyLine.VertexList.Add(new gPoint(-4.5, tempOffSetY));
                aPolyLine.VertexList.Add(new gPoint(-1.5, tempOffSetY));
                aPolyLine.VertexList.Add(new gPoint(-1.5, -mChargeLengthRuleRow.LengthStart + tempOffSetY));
                aPolyLine.VertexList.Add(new gPoint(1.5, -mChargeLengthRuleRow.LengthStart + tempOffSetY));
                aPolyLine.VertexList.Add(new gPoint(1.5, tempOffSetY));
                aPolyLine.VertexList.Add(new gPoint(4.5, tempOffSetY));
                aPolyLine.PenColor.IsForGround = true;

                // Moves past the hole bottom plus a 4-unit margin. For LengthStart 10 this gives
                // -22.25, which later sets the height of the enclosing rectangle.
                tempOffSetY -= mChargeLengthRuleRow.LengthStart + 4;

                // Timing zone brackets are only drawn for electronic primers.
                if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                {
                    // Draw time zone lines and text
                    int deckStart = -1;
                    int deckEnd = -1;
                    bool isFirst = false;
                    for (int i = 0; i < Decks.Count; i++)
                    {
                        // Groups explosive decks by timing zone, and inert decks between them do
                        // not break a run. For example, bulk zone 1, air, bulk zone 1, bulk zone 2
                        // draws one bracket over decks 0 to 2 and another over deck 3. A run ends
                        // only when an explosive deck with a different zone is met.
                        if ((Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                             Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged))
                        {
                            if (!isFirst)
                            {
                                isFirst = true;
                                deckStart = i;
                                deckEnd = i;
                            }
                            else if (Decks[i].ZTimingZoneId == Decks[deckStart].ZTimingZoneId)
                            {
                                deckEnd = i;
                            }
                            else
                            {
                                DrawTimingZoneMarkers(ref entities, deckStart, deckEnd);

                                isFirst = true;
                                deckStart = i;
                                deckEnd = i;
                            }
                        }
                    }

                    // The last open run is closed here, since the loop only draws a group when a
                    // different zone starts.
                    if (isFirst)
                    {
                        DrawTimingZoneMarkers(ref entities, deckStart, deckEnd);
                    }
                }

                // The hatch rectangle is 2.4 wide at x -1.2, inside the 3-wide hole. Its insertion
                // point sits on the hole bottom, -(8.25 + LengthStart), and its height is the full
                // length.
                if (mChargeStandardDrawType == eChargeStandardDrawType.FullHash)
                {
                    gPoint aMid = new gPoint(-1.2, -(8.25 + (mChargeLengthRuleRow.LengthStart - 0.0)), 0.0);
                    vdRect aRect = new vdRect();
                    aRect.MatchProperties(this, this.Document);
                    entities.AddItem(aRect);

                    aRect.HatchProperties = mHatchPropertiesEnclosingRectangle;
                    aRect.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeHatch;
                    aRect.HatchProperties.FillColor.IsForGround = true;
                    aRect.InsertionPoint = aMid;
                    aRect.Width = 2.4;
                    aRect.Height = mChargeLengthRuleRow.LengthStart - 0.0;
                    aRect.PenColor.IsForGround = true;
                }

                else if (mChargeStandardDrawType == eChargeStandardDrawType.LowerHash)
                {
                    // Same base as FullHash but half the height, so only the lower half of the
                    // hole, nearest the toe, is hatched.
                    gPoint aMid = new gPoint(-1.2, -(8.25 + (mChargeLengthRuleRow.LengthStart - 0.0)), 0.0);
                    vdRect aRect = new vdRect();
                    entities.AddItem(aRect);

                    aRect.MatchProperties(this, this.Document);
                    aRect.HatchProperties = mHatchPropertiesEnclosingRectangle;
                    aRect.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeHatch;
                    aRect.HatchProperties.FillColor.IsForGround = true;
                    aRect.InsertionPoint = aMid;
                    aRect.Width = 2.4;
                    aRect.Height = (mChargeLengthRuleRow.LengthStart / 2.0) - 0.0;
                    aRect.PenColor.IsForGround = true;
                }
                else if (mChargeStandardDrawType == eChargeStandardDrawType.UpperHash)
                {
                    // The insertion point starts at the hole's midpoint, -(8.25 + LengthStart /
                    // 2), so the half-height rectangle covers the upper half.
                    gPoint aMid = new gPoint(-1.2, -(8.25 + (mChargeLengthRuleRow.LengthStart / 2.0)));
                    vdRect aRect = new vdRect();
                    entities.AddItem(aRect);

                    aRect.MatchProperties(this, this.Document);
                    aRect.HatchProperties = mHatchPropertiesEnclosingRectangle;
                    aRect.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeHatch;
                    aRect.HatchProperties.FillColor.IsForGround = true;
                    aRect.InsertionPoint = aMid;
                    aRect.Width = 2.4;
                    aRect.Height = (mChargeLengthRuleRow.LengthStart / 2.0) - 0.0;
                    aRect.PenColor.IsForGround = true;
                }

                // The background rectangle spans 25 + 9 = 34 units from x -12.5 to 21.5, which is
                // wide enough to include the timing zone labels at x 9.5. Its height runs from
                // tempOffSetY up to y 0.
                double enclosingRectWidth = 25;
                double enclosingRectHeight = tempOffSetY * -1.0;

                Box contentBox = entities.GetBoundingBox(true, true);

                vdRect enclosingRect = new vdRect();
                entities.AddItem(enclosingRect);

                enclosingRect.MatchProperties(this, this.Document);
                enclosingRect.HatchProperties = mHatchPropertiesEnclosingRectangle;
                enclosingRect.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
                enclosingRect.HatchProperties.FillColor.IsBackGround = true;
                // The z of -1.0 and the background fill and pen keep the rectangle behind the
                // other entities. It is added last so it does not enter the bounding box taken
                // just before it.
                enclosingRect.InsertionPoint = new gPoint(-(enclosingRectWidth / 2.0), tempOffSetY, -1.0);
                enclosingRect.Width = enclosingRectWidth + 9.0;
                enclosingRect.Height = enclosingRectHeight;
                enclosingRect.PenColor.IsBackGround = true;
            }
        }

        /// <summary>
        /// Explode this item
        /// </summary>
        /// <returns></returns>
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(this.Document);

            // Undo recording is paused while the exploded collection is prepared and restored
            // afterwards. Both calls are skipped when no document is bound.
            if (this.Document != null) this.Document.UndoHistory.PushEnable(false);

            if (!Layer.Frozen)
            {
            }

            if (this.Document != null) this.Document.UndoHistory.PopEnable();

            return entities;
        }
        #endregion

        /// <summary>
        /// Calculate all of our child positions
        /// </summary>
        public void CalculateDeckPositions()
        {
            // Decks are laid out from the hole bottom upward. The base point is 8.25 below the
            // origin, matching the collar line in the drawing, and curLength starts at
            // -LengthStart, the toe.
            gPoint curPoint = new gPoint(this.Origin.x, this.Origin.y - 8.25);

            double curLength = -mChargeLengthRuleRow.LengthStart;
            
            double totalPartialLength = 0.0;

            // percentageDecks counts the fixed-length decks (those not flagged as fill), whose
            // lengths are subtracted first.
            int percentageDecks = 0;
            for (int i = 0; i < mDecks.Count; i++)
            {
                if (!mDecks[i].IsFillLength)
                {
                    totalPartialLength += mDecks[i].Length;
                    percentageDecks++;
                }
            }

            // Each fill deck reserves 0.1 as a minimum. For LengthStart 12, one fixed deck of 4
            // and two fill decks: leftover = 12 - 4 - 2 * 0.1 = 7.8.
            double leftoverLength = mChargeLengthRuleRow.LengthStart - totalPartialLength;
            leftoverLength -= (mDecks.Count - percentageDecks) * 0.1;

            double cutLeftoverLength = leftoverLength;

            for (int i = 0; i < mDecks.Count; i++)
            {
                if (mDecks[i].IsFillLength)
                {
                    // Each fill deck takes its percentage of the original leftover. Continuing
                    // with 60 and 40 percent: 4.68, giving length 4.78, with 3.12 still left.
                    double fillLength = cutLeftoverLength / 100 * mDecks[i].FillLengthPercentage;

                    // When a share reaches or passes what remains, the deck takes the remainder
                    // and the rest is zeroed. In the example, the 40 percent deck gets 0.1 + 3.12
                    // = 3.22, so the lengths total 4 + 4.78 + 3.22 = 12. Rounding drift therefore
                    // cannot overfill the hole.
                    if (fillLength < leftoverLength)
                    {
                        mDecks[i].Length = 0.1 + fillLength;
                        leftoverLength -= fillLength;
                    }
                    else
                    {
                        mDecks[i].Length = 0.1 + leftoverLength;
                        leftoverLength = 0;
                    }
                }
            }

            for (int i = 0; i < mDecks.Count; i++)
            {
                // Each deck's origin is the running sum of the lengths below it. In the example,
                // with origin y 0, the decks sit at -20.25, -16.25 and -11.47, and the last one
                // reaches -8.25.
                mDecks[i].Origin = new gPoint(0 , curLength) + curPoint;
                curLength += mDecks[i].Length;
            }

            for (int i = 0; i < mDecks.Count; i++)
            {
                // Reference types are reassigned purely by index: the toe deck is HoleToe and
                // every other deck is DeckPreviousUpperPoint. This overrides any type set before
                // Update.
                if ((i == 0) || (mDecks.Count == 1))
                {
                    mDecks[i].DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.HoleToe;
                }
                else
                {
                    mDecks[i].DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint;
                }

                // Called per deck after positions are fixed, so any zone check sees final
                // geometry.
                mDecks[i].RationaliseZTimingZonesForDeck();
            }

            // Primer settings are propagated last, once deck order and lengths are settled.
            UpdateDeckPrimersForAirOrGasBagSeparation();
        }

        /// <summary>
        /// Calculate the lengths of all our decks for the given length
        /// </summary>
        public double [] CalculateDeckLengthsForLength(double calcLength)
        {
            // Runs the same fill split as CalculateDeckPositions but for an arbitrary hole length,
            // writing nothing back to the decks. Fixed decks keep their stored Length, and the
            // array is indexed like Decks.
            double[] result = new double[mDecks.Count];

            double totalPartialLength = 0.0;

            int percentageDecks = 0;
            for (int i = 0; i < mDecks.Count; i++)
            {
                if (!mDecks[i].IsFillLength)
                {
                    totalPartialLength += mDecks[i].Length;
                    percentageDecks++;
                }
            }

            double leftoverLength = calcLength - totalPartialLength;
            leftoverLength -= (mDecks.Count - percentageDecks) * 0.1;

            double cutLeftoverLength = leftoverLength;

            for (int i = 0; i < mDecks.Count; i++)
            {
                if (mDecks[i].IsFillLength)
                {
                    double fillLength = cutLeftoverLength / 100 * mDecks[i].FillLengthPercentage;

                    if (fillLength < leftoverLength)
                    {
                        result[i] = 0.1 + fillLength;
                        leftoverLength -= fillLength;
                    }
                    else
                    {
                        result[i] = 0.1 + leftoverLength;
                        leftoverLength = 0;
                    }
                }
                else
                {
                    result[i] = mDecks[i].Length;
                }
            }

            return result;
        }


        /// <summary>
        /// Insert a new deck onto this set
        /// </summary>
        /// <param name="deckRow"></param>
        public bpChargeStandardLengthEditDeck AddDeckFromRow(DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow)
        {
            // Creates a deck child bound to the given dataset row and to this object, on the deck
            // and detonator layer.
            bpChargeStandardLengthEditDeck result = new bpChargeStandardLengthEditDeck();
            result.InitializeProperties();
            result.SetUnRegisterDocument(this.Document);
            result.setDocumentDefaults();

            this.Document.Model.Entities.AddItem(result);

            result.DeckRow = deckRow;

            // Set the layer
            result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());

            result.ChargeStandardLengthEditObject = this;
            // The deck is appended, so calls must come in toe-to-collar order; the factory
            // guarantees this by sorting on DeckOrder.
            mDecks.Add(result);

            // Recomputes the layout with the new deck included; when the rule row is still null,
            // this lays out nothing.
            this.Update();

            return result;
        }


        public bpChargeStandardLengthEditDeck InsertNewDeck(ChargeStandardGlobals.eDeckType deckType, 
                                                            ChargeStandardGlobals.eDeckPositionReferenceType positionRefType,
                                                            bpChargeStandardLengthEditDeck deckInsertedOnto,
                                                            long timingZone,
                                                            ChargeStandardGlobals.eChargeStandardPrimerType primerType,
                                                            GlobalDefines.eMeasurementUnits measurementUnits,
                                                            int timingOffset,
                                                            string productRangeId,
                                                            string productTypeId,
                                                            string productId)
        {
            bpChargeStandardLengthEditDeck result = null;

            // The branches choose where the new deck goes relative to deckInsertedOnto. Below a
            // toe deck it becomes index 0. Otherwise, below a deck it takes that deck's index.
            // Above a collar deck it is appended. Otherwise, above a deck it goes at that deck's
            // index + 1. A null target puts it at index 0.
            if (deckInsertedOnto != null)
            {
                if (positionRefType == ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint)
                {
                    // If the deck we are inserting
                    // onto is hole toe/hole collar type
                    // then make new deck first deck and adjust
                    // the existing deck down
                    if (deckInsertedOnto.DeckPositionReferenceType == ChargeStandardGlobals.eDeckPositionReferenceType.HoleToe)
                    {
                        // Child decks created here have no dataset row (DeckRow is null), so their
                        // values live only on the shape until saved elsewhere.
                        result = new bpChargeStandardLengthEditDeck();
                        result.InitializeProperties();
                        result.SetUnRegisterDocument(this.Document);
                        result.setDocumentDefaults();

                        this.Document.Model.Entities.AddItem(result);

                        result.DeckRow = null;
                        result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                        result.ChargeStandardLengthEditObject = this;

                        result.DeckType = deckType;
                        result.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.HoleToe;
                        if (result.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_METRES;
                            }
                            else
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_FEET;
                            }
                        }
                        else
                        {
                            // A non-gas-bag deck takes half the target's length, rounded half to
                            // even, with a minimum of 1. For example, 9 gives round(4.5) = 4, and
                            // 1 gives round(0.5) = 0, which rises to 1. Gas bag decks use the
                            // fixed per-unit length instead.
                            result.Length = Math.Round(deckInsertedOnto.Length / 2, 0);
                            if (result.Length < 1.0) result.Length = 1.0;
                        }
                        result.IsFillLength = false;
                        result.FillLengthPercentage = 0;
                        result.ZTimingZoneId = timingZone;
                        result.ExplosiveDensity = 0.8;
                        if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            result.PackagedExplosiveDiameter = 32.0;
                        }
                        else
                        {
                            result.PackagedExplosiveDiameter = 1.5;
                        }

                        // Index 0 is the toe slot, so the new deck becomes the bottom of the
                        // column.
                        mDecks.Insert(0, result);
                        result.RationaliseZTimingZonesForDeck();

                        // Only a fixed-length target gives up the new deck's length. A fill target
                        // is resized by the fill split when Update runs.
                        if (!deckInsertedOnto.IsFillLength)
                        {
                            deckInsertedOnto.Length -= result.Length;
                        }

                        // The reference type set on the target here is reassigned by index in
                        // CalculateDeckPositions once Update runs.
                        deckInsertedOnto.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint;
                    }
                    // Otherwise insert new deck after
                    else
                    {
                        result = new bpChargeStandardLengthEditDeck();
                        result.InitializeProperties();
                        result.SetUnRegisterDocument(this.Document);
                        result.setDocumentDefaults();

                        this.Document.Model.Entities.AddItem(result);

                        result.DeckRow = null;
                        result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                        result.ChargeStandardLengthEditObject = this;

                        result.DeckType = deckType;
                        result.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint;
                        if (result.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_METRES;
                            }
                            else
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_FEET;
                            }
                        }
                        else
                        {
                            result.Length = Math.Round(deckInsertedOnto.Length / 2, 0);
                            if (result.Length < 1.0) result.Length = 1.0;
                        }
                        result.IsFillLength = false;
                        result.FillLengthPercentage = 0;
                        result.ZTimingZoneId = timingZone;
                        result.ExplosiveDensity = 0.8;  
                        if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            result.PackagedExplosiveDiameter = 32.0;
                        }
                        else
                        {
                            result.PackagedExplosiveDiameter = 1.5;
                        }

                        // Inserting at the target's own index pushes the target up one place, so
                        // the new deck sits directly below it.
                        int lowerNextTodeck = mDecks.IndexOf(deckInsertedOnto);
                        mDecks.Insert(lowerNextTodeck, result);
                        result.RationaliseZTimingZonesForDeck();

                        if (!deckInsertedOnto.IsFillLength)
                        {
                            deckInsertedOnto.Length -= result.Length;
                        }

                        deckInsertedOnto.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint;
                    }
                }
                else if (positionRefType == ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint)
                {
                    // If the deck we are inserting
                    // onto is hole toe/hole collar type
                    // then make new deck last deck and adjust
                    // the existing deck up
                    if (deckInsertedOnto.DeckPositionReferenceType == ChargeStandardGlobals.eDeckPositionReferenceType.HoleCollar)
                    {
                        result = new bpChargeStandardLengthEditDeck();
                        result.InitializeProperties();
                        result.SetUnRegisterDocument(this.Document);
                        result.setDocumentDefaults();

                        this.Document.Model.Entities.AddItem(result);

                        result.DeckRow = null;
                        result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                        result.ChargeStandardLengthEditObject = this;

                        result.DeckType = deckType;
                        result.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.HoleCollar;
                        if (result.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_METRES;
                            }
                            else
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_FEET;
                            }
                        }
                        else
                        {
                            result.Length = Math.Round(deckInsertedOnto.Length / 2, 0);
                            if (result.Length < 1.0) result.Length = 1.0;
                        }
                        result.IsFillLength = false;
                        result.FillLengthPercentage = 0;
                        result.ZTimingZoneId = timingZone;
                        result.ExplosiveDensity = 0.8;
                        if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            result.PackagedExplosiveDiameter = 32.0;
                        }
                        else
                        {
                            result.PackagedExplosiveDiameter = 1.5;
                        }

                        // Inserting at Count appends, making the new deck the topmost, nearest the
                        // collar.
                        mDecks.Insert(mDecks.Count, result);
                        result.RationaliseZTimingZonesForDeck();

                        if (!deckInsertedOnto.IsFillLength)
                        {
                            deckInsertedOnto.Length -= result.Length;
                        }

                        deckInsertedOnto.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint;
                    }
                    // Otherwise insert new deck after
                    else
                    {
                        result = new bpChargeStandardLengthEditDeck();
                        result.InitializeProperties();
                        result.SetUnRegisterDocument(this.Document);
                        result.setDocumentDefaults();

                        this.Document.Model.Entities.AddItem(result);

                        result.DeckRow = null;
                        result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                        result.ChargeStandardLengthEditObject = this;

                        result.DeckType = deckType;
                        result.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint;
                        if (result.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_METRES;
                            }
                            else
                            {
                                result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_FEET;
                            }
                        }
                        else
                        {
                            result.Length = Math.Round(deckInsertedOnto.Length / 2, 0);
                            if (result.Length < 1.0) result.Length = 1.0;
                        }
                        result.IsFillLength = false;
                        result.FillLengthPercentage = 0;
                        result.ZTimingZoneId = timingZone;
                        result.ExplosiveDensity = 0.8;
                        if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            result.PackagedExplosiveDiameter = 32.0;
                        }
                        else
                        {
                            result.PackagedExplosiveDiameter = 1.5;
                        }

                        // Index + 1 places the new deck directly above the target.
                        int higherNextTodeck = mDecks.IndexOf(deckInsertedOnto) + 1;
                        mDecks.Insert(higherNextTodeck, result);
                        result.RationaliseZTimingZonesForDeck();

                        if (!deckInsertedOnto.IsFillLength)
                        {
                            deckInsertedOnto.Length -= result.Length;
                        }

                        deckInsertedOnto.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint;
                    }
                }
            }
            else
            {
                // With no target, the new deck is inserted as the toe deck. A gas bag gets its
                // fixed length, and any other type becomes a 100 percent fill deck.
                result = new bpChargeStandardLengthEditDeck();
                result.InitializeProperties();
                result.SetUnRegisterDocument(this.Document);
                result.setDocumentDefaults();

                this.Document.Model.Entities.AddItem(result);

                result.DeckRow = null;
                result.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                result.ChargeStandardLengthEditObject = this;

                result.DeckType = deckType;
                result.DeckPositionReferenceType = ChargeStandardGlobals.eDeckPositionReferenceType.HoleToe;
                if (result.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                {
                    if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                    {
                        result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_METRES;
                    }
                    else
                    {
                        result.Length = ChargeStandardGlobals.GAS_BAG_DECK_LENGTH_FEET;
                    }

                    result.IsFillLength = false;
                    result.FillLengthPercentage = 0;
                }
                else
                {
                    // LengthStart is only a starting value, with a minimum of 1; as a fill deck
                    // its length is recalculated by CalculateDeckPositions.
                    result.Length = ChargeLengthRuleRow.LengthStart;
                    if (result.Length < 1.0) result.Length = 1.0;

                    result.IsFillLength = true;
                    result.FillLengthPercentage = 100;
                }
                result.ZTimingZoneId = timingZone;
                result.ExplosiveDensity = 0.8;
                if (measurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    result.PackagedExplosiveDiameter = 32.0;
                }
                else
                {
                    result.PackagedExplosiveDiameter = 1.5;
                }

                mDecks.Insert(0, result);
                result.RationaliseZTimingZonesForDeck();

            }

            // Explosive decks get one lower primer straight away. Electronic primers receive the
            // given delay offset, and other primers receive the given product ids.
            if (result.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                result.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
            {
                bpChargeStandardLengthEditDeckPrimer aPrimer = InsertNewPrimerOntoDeck(ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower, result, primerType);

                if (aPrimer != null)
                {
                    if (primerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                    {
                        aPrimer.ElectronicDelayOffsetFromDeck = timingOffset;
                    }
                    else
                    {
                        aPrimer.ProductRangeId = productRangeId;
                        aPrimer.ProductTypeId = productTypeId;
                        aPrimer.ProductId = productId;
                    }
                }
            }

            // InsertNewPrimerOntoDeck has already run Update for explosive decks, so this second
            // call covers the decks without a primer and settles the final layout.
            this.Update();

            return result;
        }


        /// <summary>
        /// Insert a new primer onto a deck
        /// </summary>
        /// <param name="positionRefType"></param>
        /// <param name="deckInsertedOnto"></param>
        /// <param name="primerType"></param>
        public bpChargeStandardLengthEditDeckPrimer InsertNewPrimerOntoDeck(ChargeStandardGlobals.ePrimerPositionReferenceType positionRefType, 
                                                                            bpChargeStandardLengthEditDeck deckInsertedOnto,
                                                                            ChargeStandardGlobals.eChargeStandardPrimerType primerType)
        {
            bpChargeStandardLengthEditDeckPrimer result = null;

            // A null deck, or a reference type other than DeckLower or DeckUpper, creates nothing
            // and returns null, although Update still runs.
            if (deckInsertedOnto != null)
            {
                if (positionRefType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                {
                    // Counts the deck's lower primers and finds the largest lower position among
                    // them. These two values set the spacing for the re-spread below.
                    int numOfLowers = 0;
                    double lowerPos = 0.0;


                    foreach (bpChargeStandardLengthEditDeckPrimer primer in deckInsertedOnto.Primers)
                    {
                        bpChargeStandardLengthEditDeckPrimer currentPrimer = primer;
                        if (currentPrimer.PrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                        {
                            numOfLowers++;

                            if (currentPrimer.PrimerPosition > lowerPos)
                            {
                                lowerPos = currentPrimer.PrimerPosition;
                            }
                        }
                    }

                    // With no lower primer yet, the new one goes a third of the way along the
                    // deck: a deck of length 9 puts it at 3.
                    if (numOfLowers == 0)
                    {
                        lowerPos = deckInsertedOnto.Length / 3.0;
                        numOfLowers = 1;
                    }
                    else
                    {
                        numOfLowers++;
                    }

                    bpChargeStandardLengthEditDeckPrimer aPrimer = new bpChargeStandardLengthEditDeckPrimer();
                    aPrimer.InitializeProperties();
                    aPrimer.SetUnRegisterDocument(this.Document);
                    aPrimer.setDocumentDefaults();

                    this.Document.Model.Entities.AddItem(aPrimer);

                    aPrimer.PrimerRow = null;
                    aPrimer.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                    aPrimer.ChargeStandardLengthEditDeckObject = deckInsertedOnto;

                    aPrimer.PrimerPositionReferenceType = ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower;
                    // This starting value is overwritten by the loop below, which respaces every
                    // lower primer, the new one included.
                    aPrimer.PrimerPosition = lowerPos / numOfLowers;
                    aPrimer.ChargeStandardPrimerType = primerType;
                    deckInsertedOnto.Primers.Add(aPrimer);

                    // Lower primers are respaced evenly up to the old maximum, in list order. With
                    // existing primers at 2 and 4, the count becomes 3 and the step 4 / 3, giving
                    // 1.33, 2.67 and 4.0, with the new primer last at 4.0.
                    double newlowerPos = lowerPos / numOfLowers;
                    foreach (bpChargeStandardLengthEditDeckPrimer primer in deckInsertedOnto.Primers)
                    {
                        bpChargeStandardLengthEditDeckPrimer currentPrimer = primer;
                        if (currentPrimer.PrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                        {
                            currentPrimer.PrimerPosition = newlowerPos;

                            newlowerPos += lowerPos / numOfLowers;
                        }
                    }

                    result = aPrimer;
                }
                else if (positionRefType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckUpper)
                {
                    // The same counting, placement and respacing as the lower case, applied to
                    // primers measured from the deck's upper end.
                    int numOfUppers = 0;
                    double upperPos = 0.0;


                    foreach (bpChargeStandardLengthEditDeckPrimer primer in deckInsertedOnto.Primers)
                    {
                        bpChargeStandardLengthEditDeckPrimer currentPrimer = primer;
                        if (currentPrimer.PrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckUpper)
                        {
                            numOfUppers++;

                            if (currentPrimer.PrimerPosition > upperPos)
                            {
                                upperPos = currentPrimer.PrimerPosition;
                            }
                        }
                    }

                    if (numOfUppers == 0)
                    {
                        upperPos = deckInsertedOnto.Length / 3.0;
                        numOfUppers = 1;
                    }
                    else
                    {
                        numOfUppers++;
                    }

                    bpChargeStandardLengthEditDeckPrimer aPrimer = new bpChargeStandardLengthEditDeckPrimer();
                    aPrimer.InitializeProperties();
                    aPrimer.SetUnRegisterDocument(this.Document);
                    aPrimer.setDocumentDefaults();

                    this.Document.Model.Entities.AddItem(aPrimer);

                    aPrimer.PrimerRow = null;
                    aPrimer.Layer = this.Document.Layers.FindName(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
                    aPrimer.ChargeStandardLengthEditDeckObject = deckInsertedOnto;

                    aPrimer.PrimerPositionReferenceType = ChargeStandardGlobals.ePrimerPositionReferenceType.DeckUpper;
                    aPrimer.PrimerPosition = upperPos / numOfUppers;
                    aPrimer.ChargeStandardPrimerType = primerType;   
                    deckInsertedOnto.Primers.Add(aPrimer);

                    double newupperPos = upperPos / numOfUppers;
                    foreach (bpChargeStandardLengthEditDeckPrimer primer in deckInsertedOnto.Primers)
                    {
                        bpChargeStandardLengthEditDeckPrimer currentPrimer = primer;
                        if (currentPrimer.PrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckUpper)
                        {
                            currentPrimer.PrimerPosition = newupperPos;

                            newupperPos += upperPos / numOfUppers;
                        }
                    }

                    result = aPrimer;
                }
            }

            // Runs in every case so positions and primer propagation reflect the change.
            this.Update();

            return result;
        }

        /// <summary>
        /// Called after an erase so the list matches the entities left. At most one change is
        /// handled per call: the first deleted deck, or failing that a single deleted primer. The
        /// fill percentages of the remaining decks are rebalanced to still sum as before.
        /// </summary>
        public void UpdateDeletedDecksAndPrimersAfterErase()
        {
            bool isRationalised = false;

            // First find if a deck was deleted
            int deletedDeck = -1;
            for (int i = 0; i < mDecks.Count; i++)
            {
                if (mDecks[i].Deleted)
                {
                    deletedDeck = i;
                    break;
                }
            }

            if (deletedDeck >= 0)
            {
                bpChargeStandardLengthEditDeck aDeck = mDecks[deletedDeck];

                // With a single deck nothing is rebalanced, and the deck is simply removed.
                if (mDecks.Count > 1)
                {
                    if (aDeck.IsFillLength)
                    {
                        int FillCount = 0;

                        for (int i = 0; i < mDecks.Count; i++)
                        {
                            if (i != deletedDeck)
                            {
                                if (mDecks[i].IsFillLength)
                                {
                                    FillCount++;
                                }
                            }
                        }

                        if (FillCount == 0)
                        {
                            // When the erased deck was the only fill deck, the deck below it
                            // becomes a 100 percent fill deck. If the erased deck was the toe
                            // deck, the one above it is used instead.
                            if (((deletedDeck > 0) || (deletedDeck == mDecks.Count - 1)))
                            {
                                mDecks[deletedDeck - 1].IsFillLength = true;
                                mDecks[deletedDeck - 1].FillLengthPercentage = 100;
                            }
                            else
                            {
                                mDecks[deletedDeck + 1].IsFillLength = true;
                                mDecks[deletedDeck + 1].FillLengthPercentage = 100;
                            }
                        }
                        else
                        {
                            // Hands out the erased deck's percentage one point at a time, in turn,
                            // to the other fill decks. For example, erasing a 50 percent deck
                            // beside decks at 30 and 20 ends at 55 and 45.
                            int percentageToDivide = mDecks[deletedDeck].FillLengthPercentage;
                            while (percentageToDivide > 0)
                            {

                                for (int i = 0; i < mDecks.Count; i++)
                                {
                                    if (percentageToDivide == 0) break;

                                    if (i != deletedDeck)
                                    {
                                        if (mDecks[i].IsFillLength)
                                        {
                                            mDecks[i].FillLengthPercentage += 1;
                                            percentageToDivide--;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Primers of an erased explosive deck are flagged Deleted as well, since they
                // leave with their deck.
                if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                    aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    foreach (bpChargeStandardLengthEditDeckPrimer aPrimer in aDeck.Primers)
                    {
                        aPrimer.Deleted = true;
                    }
                }

                // The deck is dropped from the list only after rebalancing, because the steps
                // above index the list with deletedDeck.
                mDecks.RemoveAt(deletedDeck);
                isRationalised = true;
            }
            else
            {
                // Now find if a primer was deleted
                int deletedDeckPrimerDeck = -1;
                int deletedDeckPrimer = -1;

                // The break only leaves a deck's primer loop. When several decks hold a deleted
                // primer, the last such deck is chosen, and within it the first deleted primer.
                for (int i = 0; i < mDecks.Count; i++)
                {
                    if (mDecks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        mDecks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {

                        for (int k = 0; k < mDecks[i].Primers.Count; k++)
                        {
                            if (mDecks[i].Primers[k].Deleted)
                            {
                                deletedDeckPrimerDeck = i;
                                deletedDeckPrimer = k;
                                break;
                            }
                        }
                    }
                }


                if ((deletedDeckPrimerDeck >= 0) && (deletedDeckPrimer >= 0))
                {
                    mDecks[deletedDeckPrimerDeck].Primers.RemoveAt(deletedDeckPrimer);
                    isRationalised = true;
                }
            }

            if (isRationalised)
            {
                // Layout is recomputed so the remaining decks close the gap. Update then repeats
                // the calculation and refreshes the children.
                this.CalculateDeckPositions();
                this.Update();
            }
        }


        public int ChangeFillDeckPercentages(bpChargeStandardLengthEditDeck changeDeck, int newPercentage, int origPercentage)
        {
            // Caps one deck's share so every other fill deck keeps at least 1 percent. With 3 fill
            // decks the cap is 100 - 2 = 98, and the floor is 1. The method returns the value
            // actually applied. changeDeck is expected to be one of this object's decks.
            int maxPossiblePercentage = 100 - (changeDeck.ChargeStandardLengthEditObject.FloatingDeckCount - 1);

            if (newPercentage > maxPossiblePercentage)
            {
                newPercentage = maxPossiblePercentage;
            }
            else if (newPercentage < 1)
            {
                newPercentage = 1;
            }

            // A lone fill deck has no other fill deck to share its percentage with: it takes the whole fill length
            if (changeDeck.IsFillLength && changeDeck.ChargeStandardLengthEditObject.FloatingDeckCount == 1)
            {
                newPercentage = 100;
                origPercentage = 100;
            }

            changeDeck.FillLengthPercentage = newPercentage;


            // difference
            int fillPer = changeDeck.FillLengthPercentage - origPercentage;

            // if adding to part
            if (fillPer > 0)
            {
                // The gain is taken back one point at a time, in turn, from the other fill decks
                // that are above 1 percent. For example, fill decks at 50, 30 and 20, with the
                // first raised to 70, end at 70, 20 and 10.
                while (fillPer > 0)
                {
                    foreach (bpChargeStandardLengthEditDeck loopDeck in mDecks)
                    {
                        bpChargeStandardLengthEditDeck currentLoopFill = loopDeck;
                        if (currentLoopFill != changeDeck)
                        {
                            if (currentLoopFill.IsFillLength)
                            {
                                if (fillPer > 0)
                                {
                                    if (currentLoopFill.FillLengthPercentage > 1)
                                    {
                                        currentLoopFill.FillLengthPercentage -= 1;
                                        fillPer--;
                                    }
                                }
                            }
                        }

                        if (fillPer == 0) break;
                    }
                }
            }
            else if (fillPer < 0)
            {
                // A reduction is handed out one point at a time to the other fill decks, with no
                // upper cap. For example, 50 lowered to 40 turns 30 and 20 into 35 and 25.
                fillPer *= -1;

                while (fillPer > 0)
                {
                    foreach (bpChargeStandardLengthEditDeck loopDeck in mDecks)
                    {
                        bpChargeStandardLengthEditDeck currentLoopFill = loopDeck;
                        if (currentLoopFill != changeDeck)
                        {
                            if (currentLoopFill.IsFillLength)
                            {
                                if (fillPer > 0)
                                {
                                    currentLoopFill.FillLengthPercentage += 1;
                                    fillPer--;
                                }
                            }
                        }

                        if (fillPer == 0) break;
                    }
                }
            }

            // The parent is refreshed first so decks get their new lengths. The document is then
            // updated and redrawn.
            changeDeck.ChargeStandardLengthEditObject.Update();
            changeDeck.Document.Update();
            changeDeck.Document.Redraw(true);

            return newPercentage;
        }

        /// <summary>
        /// Update our primers to ensure explosive and air/gas bag deck separation
        /// when adding timing to primers
        /// </summary>
        public void UpdateDeckPrimersForAirOrGasBagSeparation()
        {
            // Walks the decks from the toe up, carrying the chosen primer settings forward. An
            // explosive deck reached across air or gas bag decks inherits the earliest-firing
            // primer settings of an earlier explosive deck. Aggregate or cutting decks end this
            // chain.
            int electronicDelayOffsetFromDeck = 0;
            String productRangeId = string.Empty;
            String productTypeId = string.Empty;
            String productId = string.Empty;
            bool passedAggregatorOrCutting = false;
            bool applyToAll = false;

            for (int i = 0; i < mDecks.Count; i++)
            {
                bpChargeStandardLengthEditDeck aDeck = mDecks[i];

                // For example, bulk A, air, bulk B, cutting, bulk C: A sets the reference, B
                // copies A's settings, the cutting deck resets, and C becomes a new reference. Two
                // explosive decks with nothing between them do not copy; the second one becomes
                // the reference.
                if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                    aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    if (!passedAggregatorOrCutting || !applyToAll)
                    {
                        bpChargeStandardLengthEditDeckPrimer initiationPrimer = null;
                        // The starting value is larger than any expected firing time, so the first
                        // primer checked always becomes the candidate. A deck with no primers sets
                        // no reference and leaves applyToAll unchanged.
                        int initiationTime = 100000000;

                        for (int j = 0; j < aDeck.Primers.Count; j++)
                        {
                            bpChargeStandardLengthEditDeckPrimer aPrimer = aDeck.Primers[j];
                            int checkInitiationTime = aPrimer.GetFiringTime(mChargeStandardPrimerType);

                            if (checkInitiationTime < initiationTime)
                            {
                                initiationTime = checkInitiationTime;
                                initiationPrimer = aPrimer;
                            }
                        }

                        if (initiationPrimer != null)
                        {
                            if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                            {
                                electronicDelayOffsetFromDeck = initiationPrimer.ElectronicDelayOffsetFromDeck;
                            }
                            else
                            {
                                productRangeId = initiationPrimer.ProductRangeId;
                                productTypeId = initiationPrimer.ProductTypeId;
                                productId = initiationPrimer.ProductId;
                            }

                            applyToAll = true;
                        }
                    }
                    else if (applyToAll)
                    {
                        // The copy reaches every primer of the deck. The flags stay set
                        // afterwards, so a further air-separated explosive deck also copies from
                        // the same reference.
                        for (int j = 0; j < aDeck.Primers.Count; j++)
                        {
                            bpChargeStandardLengthEditDeckPrimer aPrimer = aDeck.Primers[j];

                            if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                            {
                                aPrimer.ElectronicDelayOffsetFromDeck = electronicDelayOffsetFromDeck;
                            }
                            else
                            {
                                aPrimer.ProductRangeId = productRangeId;
                                aPrimer.ProductTypeId = productTypeId;
                                aPrimer.ProductId = productId;
                            }

                            aPrimer.Update();
                        }
                    }
                }
                else if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertAir ||
                         aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                {
                    // An air or gas bag deck marks that the next explosive deck is separated from
                    // the reference deck.
                    passedAggregatorOrCutting = true;
                }
                else if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertAggregate ||
                         aDeck.DeckType == ChargeStandardGlobals.eDeckType.InertCutting)
                {
                    // Aggregate or cutting decks clear both flags, so the next explosive deck
                    // chooses its own reference again.
                    passedAggregatorOrCutting = false;
                    applyToAll = false;
                }
            }
        }

        public void RationalisePrimerPositions()
        {
            // Only explosive decks hold primers to rationalise; each applies its own rules for
            // primer positions.
            for (int i = 0; i < mDecks.Count; i++)
            {
                bpChargeStandardLengthEditDeck aDeck = mDecks[i];

                if (aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        aDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    aDeck.RationalisePrimerPositions();
                }
            }
        }

    }

}
