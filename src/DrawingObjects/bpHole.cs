/*
 * Models one drill hole as a VectorDraw custom shape. It keeps the collar position, the hole's
 * geometry (drop, bearing, length, diameter), its explosive, deck and detonator data, and its
 * firing times, and it rebuilds its drawing from that state on demand. The drop, bearing and
 * length setters recompute a toe offset relative to the collar in CalculateHoleToePoint. The track
 * drawing and the primer lookup read that offset. FillShapeEntities and Explode both call
 * ObjectFigureEntitiesFill, which builds the collar circle, icon, text stacks and track around the
 * local point (0,0,0); Explode then moves them to the collar. Playback calls
 * SetHoleFiredStateTimingPosition, which turns a time into hole and per-deck timing states that
 * the draw methods map to colours and sizes. Deck and detonator data live in parallel arrays, and
 * Update pads two of them to the deck count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Actions;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;

using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Properties;
using VisualHint.SmartPropertyGrid;
using Infragistics.Win.UltraWinGrid;

namespace BLASTPlanSystem.DrawingObjects
{
    //*********************************************
    // bpHole class - Derived from vdShape
    //*********************************************
    public class bpHole : vdShape
    {
        #region Constructors

        /// <summary>
        /// Creates the product object, so ProductData is set on every new hole; MatchProperties
        /// writes into its ids directly and depends on that. Each drawn part gets its own hatch
        /// object (collar circle, upper and lower icon copies, toe circle, detonator markers), all
        /// starting as solid black fills. The draw methods recolour these objects each time the
        /// figure is rebuilt.
        /// </summary>
        public bpHole()
        {   
            // Create product data and hatch properties
            mProductData = new bpVdProductData();

            mHatchPropertiesBaseCircle = new vdHatchProperties();
            mHatchPropertiesBaseCircle.SetUnRegisterDocument(this.Document);
            mHatchPropertiesBaseCircle.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolidHatch;
            mHatchPropertiesBaseCircle.FillColor = new vdColor(Color.Black);
		
            mHatchPropertiesIcon1 = new vdHatchProperties();
            mHatchPropertiesIcon1.SetUnRegisterDocument(this.Document);
            mHatchPropertiesIcon1.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolidHatch;
            mHatchPropertiesIcon1.FillColor = new vdColor(Color.Black);
		
            mHatchPropertiesIcon2 = new vdHatchProperties();
            mHatchPropertiesIcon2.SetUnRegisterDocument(this.Document);
            mHatchPropertiesIcon2.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolidHatch;
            mHatchPropertiesIcon2.FillColor = new vdColor(Color.Black);
		
            mHatchPropertiesHoleTrackCircle = new vdHatchProperties();
            mHatchPropertiesHoleTrackCircle.SetUnRegisterDocument(this.Document);
            mHatchPropertiesHoleTrackCircle.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolidHatch;
            mHatchPropertiesHoleTrackCircle.FillColor = new vdColor(Color.Black);

            mHatchPropertiesDetonator = new vdHatchProperties();
            mHatchPropertiesDetonator.SetUnRegisterDocument(this.Document);
            mHatchPropertiesDetonator.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolidHatch;
            mHatchPropertiesDetonator.FillColor = new vdColor(Color.Black);
        }
        
        ~bpHole() 
        {
        }

        #endregion

        #region Data Members

        // Constants
        public const int HOLE_TIMING_DISABLED = -2;
        /// <summary>
        /// Starting collar height. The Origin setter replaces any incoming z with the current
        /// offset, so this is also the starting z of a new hole's origin.
        /// </summary>
        public const double DEFAULT_HOLE_ZOFFSET = 0.0;
        /// <summary>
        /// An id of -1 means no charge standard is assigned. ChargeStandardName shows "NOT SET" for
        /// it instead of asking the charge standard lookup for a name.
        /// </summary>
        public const int DEFAULT_HOLE_CHARGE_STANDARD_ID = -1;
        /// <summary>
        /// Upper limit for the detonator marker radius. The marker radius is a quarter of the
        /// scaled hole radius, capped here: a scaled radius of 0.3 gives min(0.075, 0.05) = 0.05,
        /// while a scaled radius of 0.12 gives 0.03.
        /// </summary>
        public const double HOLE_MAX_DETONATOR_RADIUS = 0.05;
        /// <summary>
        /// Values stored per deck in DeckArrayFiringMask. During playback only decks marked 1 can
        /// move past Normal, and only those decks count toward the collar colour in DrawHoleFiring.
        /// Decks with any other value, or with no mask entry at all, are set back to Normal on each
        /// playback step.
        /// </summary>
        public const int DECK_ARRAY_FIRING_MASK_ENABLED = 1;
        public const int DECK_ARRAY_FIRING_MASK_DISABLED = 0;

        // Static Data
        public static Color HOLE_DETONATOR_COLOUR = Color.White;
        /// <summary>
        /// Short placeholder used where no time applies: the short display properties for unset
        /// times, HookupText on a hole with no detonators, and per-detonator labels whose time to
        /// use is missing or negative.
        /// </summary>
        public static string HOLE_NO_TIMING_STRING = "~";
        /// <summary>
        /// The four colour tables are indexed by the integer value of a timing state (the
        /// deck-array notes below give 0 Normal, 1 Surface, 2 Hole, 3 after-fire), so each table
        /// must keep four entries in that order. This table colours the icon. For Normal the draw
        /// code uses the hole's own pen colour instead of entry 0, so in practice the icon turns
        /// black only on a fired collar.
        /// </summary>
        public static Color[] IconTimingStateColor = new Color[] { Color.White, Color.Black, Color.Black, Color.Black };
        /// <summary>
        /// Collar fill per state: Surface fills yellow, Hole red and after-fire dark red. In
        /// toe-circle mode with the HoleTracks layer visible, fired holes use entry 1 instead, so
        /// the collar looks surface-fired while the toe circle carries the hole-fired colour.
        /// </summary>
        public static Color[] HoleFillTimingStateColor = new Color[] { Color.Black, Color.Yellow, Color.Red, Color.DarkRed };
        /// <summary>
        /// Pen and fill for the charged part of a track and for the unlicensed toe circle: red once
        /// fired and gray after fire. Surface is yellow here, which DrawToeCircleHoleTrack uses for
        /// the collar-to-toe line.
        /// </summary>
        public static Color[] HoleTrackChargedFillTimingStateColor = new Color[] { Color.Black, Color.Yellow, Color.Red, Color.Gray };
        /// <summary>
        /// Pen for the uncharged part of a track. Unlike the charged table it stays yellow for Hole
        /// and only turns gray after fire. Explosive decks in the expanded track also take this
        /// colour first, before the charged colour replaces it.
        /// </summary>
        public static Color[] HoleTrackUnChargedFillTimingStateColor = new Color[] { Color.Black, Color.Yellow, Color.Yellow, Color.Gray };
        /// <summary>
        /// Shared by every hole. While true, RemoveRelatedObjects does nothing, so ties, initiation
        /// points and timing arrows linked to a deleted hole stay in the model.
        /// </summary>
        public static bool HoleSuspendDeleteObjects = false;
        public static bool LastHoleDeleteCancelled = false;

        // Variables
        private double mRadius = 1.0;
        /// <summary>
        /// Dummy holes draw only the crossed placeholder sized from the document's largest hole.
        /// They show product data as not applicable and are left out of the recalculation after
        /// property-grid edits.
        /// </summary>
        private bool mIsDummyHole = false;
        /// <summary>
        /// Whole-hole playback state. It selects the collar colour and size, the text insertion
        /// corner and the track colours. Serialize does not write it, so a loaded hole starts at
        /// Normal until playback sets it.
        /// </summary>
        private eHoleTimingState mTimingState = eHoleTimingState.Normal;
        /// <summary>
        /// Chooses the shape in DrawHoleIcon. A value with no matching case draws no icon.
        /// </summary>
        private eHoleIconType mIconType = eHoleIconType.Circle;
        /// <summary>
        /// With Dip, mHoleDrop is an angle from horizontal and CalculateHoleToePoint converts it to
        /// 90 minus the drop. Any other drop type uses mHoleDrop directly as the angle from
        /// vertical.
        /// </summary>
        private eHoleDropType mHoleDropType = eHoleDropType.Dip;
        /// <summary>
        /// Degrees. Read through mHoleDropType; a value that becomes 0 (rounded to three decimals)
        /// after conversion makes the hole vertical.
        /// </summary>
        private double mHoleDrop = 0.0;
        /// <summary>
        /// Degrees, measured clockwise from +y: the toe offset works out to x = sin(bearing) and y
        /// = cos(bearing) times the horizontal length, so 90 points along +x.
        /// </summary>
        private double mHoleBearing = 0.0;
        /// <summary>
        /// Length along the hole from collar to toe. Zero or less puts the toe on the collar, and
        /// ObjectFigureEntitiesFill then draws no track.
        /// </summary>
        private double mHoleLength = 0.0;
        /// <summary>
        /// Measured down from the collar. The charged length used by ExplosiveLoaded is mHoleLength
        /// minus this value, and the unlicensed expanded track splits its line at this distance.
        /// </summary>
        private double mUnchargedLength = 0.0;
        /// <summary>
        /// Each time starts as HOLE_TIMING_DISABLED (-2). The display properties treat any value
        /// above -2 as defined. Playback treats a hole as timed only when both the surface time and
        /// the hole time differ from -2.
        /// </summary>
        private int mSurfaceFiringTime = HOLE_TIMING_DISABLED;
        private int mHoleFiringTime = HOLE_TIMING_DISABLED;
        private int mHoleFiringCompletionTime = HOLE_TIMING_DISABLED;
        /// <summary>
        /// Kept equal to base.Origin.z by both the Origin and ZOffset setters, so the collar height
        /// survives an Origin assignment that carries a different z.
        /// </summary>
        private double mZOffset = DEFAULT_HOLE_ZOFFSET;
        /// <summary>
        /// Stored trimmed, both by the setter and on load.
        /// </summary>
        private string mHoleId = "";
        /// <summary>
        /// The hole's own product. Setting ChargeStandardId overwrites its three ids with those of
        /// the detonator product that has the smallest nominal delay.
        /// </summary>
        private bpVdProductData mProductData = null;
        /// <summary>
        /// Hides both text stacks and the per-detonator labels. It is not written by Serialize.
        /// </summary>
        private bool mHideText = false;
        private bool mShowSurfaceDelayBlack = false;
        /// <summary>
        /// Hole-wide density in g/cm³, rounded to two decimals by the setter. While a licensed
        /// charge standard is in use the getter hides it and returns 0; the per-deck arrays hold
        /// the densities then.
        /// </summary>
        private double mExplosiveDensity = 0.8;
        /// <summary>
        /// Base hookup label. When it parses as an integer, the expanded track renumbers every
        /// occurrence of it inside the display text per detonator.
        /// </summary>
        private string mHookupText = String.Empty;
        /// <summary>
        /// Optional decorated version of the hookup text. It is used only while non-empty and while
        /// the hole has detonators; otherwise HookupText is shown.
        /// </summary>
        private string mHookupTextDisplay = String.Empty;
        /// <summary>
        /// Radians. It rotates both the text figures and their insertion points around the hole
        /// centre.
        /// </summary>
        private double mTextRotation = 0.0;
        /// <summary>
        /// -1 until an id is set through ChargeStandardId, which also triggers the deck and primer
        /// calculation.
        /// </summary>
        private long mChargeStandardId = DEFAULT_HOLE_CHARGE_STANDARD_ID;
        /// <summary>
        /// Switches density, linear load and loaded mass between the hole-wide density and the
        /// per-deck arrays.
        /// </summary>
        private bool mChargeStandardInUse = false;
        private bool mChargeStandardLengthOutOfRange = false;
        /// <summary>
        /// The DeckArray fields are parallel arrays with one entry per deck. The drawing code
        /// measures deck lengths along the hole starting at the toe, so index 0 begins at the toe.
        /// Deck lengths are not clipped when stored; drawing clips them to mHoleLength.
        /// </summary>
        private DoubleArray mDeckArrayLengths = new DoubleArray();
        /// <summary>
        /// Deck type per deck. The deck-array notes below list the values; only ExplosiveBulk and
        /// ExplosivePackaged decks take firing states, colours and detonators.
        /// </summary>
        private Int32Array mDeckArrayTypes = new Int32Array();
        /// <summary>
        /// Z timing zone id per deck. The collar and deck fired colours come from this zone, and
        /// the primer lookup selects detonators by it.
        /// </summary>
        private Int32Array mDeckArrayZTimingZones = new Int32Array();
        /// <summary>
        /// Timing state per deck, using the same values as eHoleTimingState. Update rebuilds it at
        /// Normal when it is shorter than the deck count.
        /// </summary>
        private Int32Array mDeckArrayFiringState = new Int32Array();
        /// <summary>
        /// Firing time per deck in milliseconds. Playback compares it with the current time, and
        /// the master-deck test compares entries with each other.
        /// </summary>
        private Int32Array mDeckArrayFiringTime = new Int32Array();
        /// <summary>
        /// One entry per deck, using DECK_ARRAY_FIRING_MASK_ENABLED or DISABLED. Update does not
        /// pad it, so readers check its length first.
        /// </summary>
        private Int32Array mDeckArrayFiringMask = new Int32Array();
        /// <summary>
        /// Mass per deck. ExplosiveLoaded sums it instead of using the hole-wide density while a
        /// licensed charge standard is in use.
        /// </summary>
        private DoubleArray mDeckArrayExplosiveMassQ = new DoubleArray();
        private DoubleArray mDeckArrayExplosiveDensity = new DoubleArray();
        private DoubleArray mDeckArrayExplosivePkgDia = new DoubleArray();
        /// <summary>
        /// The detonator arrays are parallel with one entry per detonator. A position is measured
        /// within the detonator's deck and is added to that deck's start distance from the toe.
        /// </summary>
        private DoubleArray mDetonatorArrayPositions = new DoubleArray();
        /// <summary>
        /// Used by GetLowestPrimerTimingPointforZTimingZone to find the earliest detonator in a Z
        /// zone.
        /// </summary>
        private Int32Array mDetonatorArrayDeckOffsetFiringTimes = new Int32Array();
        private Int32Array mDetonatorArrayCalculatedFiringTimes = new Int32Array();
        /// <summary>
        /// Shown as the per-detonator firing label when the entry exists and is 0 or more.
        /// </summary>
        private Int32Array mDetonatorArrayFiringTimesToUse = new Int32Array();
        /// <summary>
        /// Deck index for each detonator, linking the detonator arrays to the deck arrays. Its
        /// count is also taken as the number of detonators.
        /// </summary>
        private Int32Array mDetonatorArrayDecks = new Int32Array();
        /// <summary>
        /// Per-detonator product ids, serialized and copied with the other detonator arrays.
        /// </summary>
        private StringArray mDetonatorArrayProductRangeId = new StringArray();
        private StringArray mDetonatorArrayProductTypeId = new StringArray();
        private StringArray mDetonatorArrayProductId = new StringArray();
        /// <summary>
        /// HoleXYZoneDisplay uses it as a position in XYTimingZones, while GetIconColour compares
        /// it with each zone's ZoneId.
        /// </summary>
        private int mHoleXYZone = 0;
        /// <summary>
        /// Not written by Serialize. ChargeStandardId reads it to choose the hole product, Update
        /// and ForceDataReload refresh each entry, and MatchProperties copies its references.
        /// </summary>
        private List<bpVdProductData> mDetonatorArrayProductDataList = new List<bpVdProductData>();

        // Hatch Data
        private vdHatchProperties mHatchPropertiesBaseCircle = null;
        /// <summary>
        /// Icon1 is used by the upper copy of a filled icon and Icon2 by the lower copy at the
        /// opposite z offset.
        /// </summary>
        private vdHatchProperties mHatchPropertiesIcon1 = null;
        private vdHatchProperties mHatchPropertiesIcon2 = null;
        /// <summary>
        /// Fill for the unlicensed toe circle drawn when the hole is in Hole state.
        /// </summary>
        private vdHatchProperties mHatchPropertiesHoleTrackCircle = null;
        /// <summary>
        /// Fill for the white detonator markers and the fired detonator circles in both track
        /// modes.
        /// </summary>
        private vdHatchProperties mHatchPropertiesDetonator = null;

        // Non Serializable Internal Variables
        private gPoint mHoleToePointInternal = new gPoint();
        /// <summary>
        /// Handle of the hole this one was copied from; MatchProperties sets it. MoveGripPointsAt
        /// finds ties, initiation points and wire-up starts by this value, not by the current
        /// handle.
        /// </summary>
        private ulong mOriginalHandleForMove = 0;
        /// <summary>
        /// Set by CalculateHoleToePoint. It is false after loading, since DeSerialize does not run
        /// the calculation, so the primer lookup computes the toe once before using it.
        /// </summary>
        private bool mHoleToePointCalcDone = false;

        #endregion

        #region Static Methods

        //**********************************************
        // HoleFiringTimeSortComparer
        //**********************************************
        public static int HoleFiringTimeSortComparer(bpHole x, bpHole y)
        {
            // Sorts holes in ascending order of HoleFiringTime and fits List<bpHole>.Sort as a
            // Comparison. Unset holes (-2) sort before every timed hole: times 50, -2, 20 sort to
            // -2, 20, 50.
            if (x.HoleFiringTime > y.HoleFiringTime)
            {
                return 1;
            }
            else if (x.HoleFiringTime < y.HoleFiringTime)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Properties

        #region Base


        /// <summary>
        /// Rotation and Scales are fixed: the setters discard the value and the getters return 0
        /// and unit scale, so the base shape never rotates or stretches the hole's figures. Text
        /// orientation comes from TextRotation instead.
        /// </summary>
        [BrowsableAttribute(false)]
        public override double Rotation
        {
            set
            {
            }
            get
            {
                return 0.0;
            }
        }

        [BrowsableAttribute(false)]
        public override Vector Scales
        {
            set
            {
            }
            get
            {
                return new Vector(1.0, 1.0, 1.0);
            }
        }

        //**********************************************
        // InsertionPoint Property
        //**********************************************
        [GlobalizedDescription("bpHole_Origin_Description")]
        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDisplayName("bpHole_Origin_Display")]
        public override gPoint Origin
        {
            set
            {
                AddHistory("Origin", value);

                // The new point is a copy, so the caller's object is not kept. Its z is then
                // replaced by mZOffset, so only ZOffset can change the collar height.
                base.Origin = new gPoint(value);
                base.Origin.z = mZOffset;
                // Recomputes the toe before the change is announced, so listeners and Update see a
                // finished state.
                CalculateHoleToePoint();

                RaiseOnAfterModify("Origin");
                Update();
            }
            get
            {
                return base.Origin;
            }
        }

        #endregion

        #region Normal

        //**********************************************
        // ZOffset Property
        //**********************************************
        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDescription("bpHole_ZOffset_Description")]
        [GlobalizedDisplayName("bpHole_ZOffset_Display")]
        public double ZOffset
        {   
            set
            {
                AddHistory("ZOffset", value);

                // Writes the z of the existing origin object and keeps mZOffset in step. Both
                // ZOffset and Origin notifications are raised because the origin's z changed too.
                base.Origin.z = value;
                mZOffset = value;
                CalculateHoleToePoint();

                RaiseOnAfterModify("ZOffset");
                RaiseOnAfterModify("Origin");
                Update();
            }
            get
            {
                return mZOffset;
            }
        }

        //**********************************************
        // ProductData Property
        //**********************************************
        [BrowsableAttribute(false)]
        public bpVdProductData ProductData
        {
            get
            {
                // Set for a new hole by the constructor; DeSerialize may replace it with the
                // stored object.
                return mProductData;
            }
        }
        /// <summary>
        /// Read-only grid row. Only non-dummy holes in a SurfaceNonElectric document show product
        /// ids; the three ids are joined with single spaces, so range "A", type "B" and id "7"
        /// display as "A B 7".
        /// </summary>
        [GlobalizedCategory("PropertyCategory_HoleProduct")]
        [GlobalizedDescription("bpHole_AssignedProductData_Description")]
        [ReadOnly(true)]
        [GlobalizedDisplayName("bpHole_AssignedProductData_Display")]
        public virtual string AssignedProductData
        {
            get
            {
                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                if (!mIsDummyHole && settings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    if (mProductData != null)
                    {
                        return mProductData.ProductRangeId + " " + mProductData.ProductTypeId + " " + mProductData.ProductId;
                    }
                    else
                    {
                        return Resources.HoleNoProductDisplay;
                    }
                }
                else
                {
                    return "NOT APPLICABLE";
                }
            }
        }
        #endregion

        #region Hidden base

        /// <summary>
        /// The members in this region redeclare base properties only to attach Browsable(false),
        /// which hides them from the property grid. Each one forwards straight to the base member.
        /// </summary>
        [BrowsableAttribute(false)]
        public vdColor PenColor { get { return base.PenColor; } }

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
        public vdHandle Handle { get { return base.Handle; } }

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
        public vdFigure.VisibilityEnum visibility 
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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
        #endregion

        #region Script Properties

        //**********************************************
        // HoleId Property
        //**********************************************
        [GlobalizedDisplayName("bpHole_HoleId_Display")]
        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDescription("bpHole_HoleId_Description")]
        public virtual string HoleId
        {	
            set
            {
                // Editable properties follow the same order: record history, store the value,
                // recompute anything derived, raise the after-modify notification, then call
                // Update to rebuild the figure.
                AddHistory("HoleId", value);

                // Leading and trailing spaces are removed here and on load, so " H12 " is stored
                // as "H12".
                mHoleId = value.Trim();

                RaiseOnAfterModify("HoleId");
                Update();
            }
            get
            {
                return mHoleId;
            }
        }

        //**********************************************
        // XProperties Property
        //**********************************************
        [BrowsableAttribute(false)]
        public vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }

        //**********************************************
        // Label Property
        //**********************************************
        [BrowsableAttribute(false)]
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

        //**********************************************
        // Colour Property
        //**********************************************
        [GlobalizedDisplayName("bpHole_Colour_Display")]
        [GlobalizedDescription("bpHole_Colour_Description")]
        [GlobalizedCategory("PropertyCategory_Display")]
        public vdColor Colour
        {	
            set
            {
                // Copies into the existing pen colour object instead of replacing it. Unlike the
                // other editable properties it records no history, and the notification names
                // PenColor.
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
            get
            {
                return PenColor;
            }
        }

        //**********************************************
        // IconType Property
        //**********************************************
        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDisplayName("bpHole_IconType_Display")]
        [GlobalizedDescription("bpHole_IconType_Description")]
        public virtual eHoleIconType IconType
        {	
            set
            {
                AddHistory("IconType", value);
            
                mIconType = value;

                RaiseOnAfterModify("IconType");
                Update();
            }
            get
            {
                return mIconType;
            }
        }

        //**********************************************
        // IsDummyHole Property
        //**********************************************
        [BrowsableAttribute(false)]
        public bool IsDummyHole
        {
            set
            {
                AddHistory("IsDummyHole", value);
            
                mIsDummyHole = value;

                RaiseOnAfterModify("IsDummyHole");
                Update();
            }
            get
            {
                return mIsDummyHole;
            }
        }

        // Radius
        [BrowsableAttribute(false)]
        public double Radius
        {   
            set
            {
                AddHistory("Radius", value);

                // History is recorded even when the value is unchanged. The notification, the
                // rebuild and the document-wide refresh of the largest radius run only on a real
                // change; dummy holes size themselves from that largest radius.
                bool updateNow = (mRadius != value);
                
                mRadius = value;

                if (updateNow)
                {
                    RaiseOnAfterModify("Radius");
                    Update();

                    bpDocumentSettings.GetDocumentSettingsObject(this.Document).RefreshLargestHoleRadiusAndHighestZ();
                }
            }
            get
            {
                return mRadius;
            }
        }

        //**********************************************
        // Diameter Property
        //**********************************************
        [GlobalizedDescription("bpHole_Diameter_Description")]
        [GlobalizedDisplayName("bpHole_Diameter_Display")]
        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        public virtual double Diameter
        {
            set
            {
                // Derived from Radius: setting 0.1 stores a radius of 0.05, and all of Radius's
                // history and refresh steps apply.
                Radius = value / 2.0;
            }
            get
            {
                return (mRadius * 2.0);
            }
        }


        /******************************/

        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        [GlobalizedDisplayName("bpHole_HoleDropType_Display")]
        [GlobalizedDescription("bpHole_HoleDropType_Description")]
        public virtual eHoleDropType HoleDropType
        {	
            set
            {
                AddHistory("HoleDropType", value);
            
                mHoleDropType = value;

                // Drop type, drop, bearing and length all feed the toe offset, so each of these
                // setters recomputes it before notifying.
                CalculateHoleToePoint();

                RaiseOnAfterModify("HoleDropType");
                Update();
            }
            get
            {
                return mHoleDropType;
            }
        }

        [GlobalizedDisplayName("bpHole_HoleDrop_Display")]
        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        [GlobalizedDescription("bpHole_HoleDrop_Description")]
        public virtual double HoleDrop
        {	
            set
            {
                AddHistory("HoleDrop", value);
            
                mHoleDrop = value;

                CalculateHoleToePoint();

                RaiseOnAfterModify("HoleDrop");
                Update();
            }
            get
            {
                return mHoleDrop;
            }
        }

        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        [GlobalizedDisplayName("bpHole_HoleBearing_Display")]
        [GlobalizedDescription("bpHole_HoleBearing_Description")]
        public virtual double HoleBearing
        {	
            set
            {
                AddHistory("HoleBearing", value);
            
                mHoleBearing = value;

                CalculateHoleToePoint();

                RaiseOnAfterModify("HoleBearing");
                Update();
            }
            get
            {
                return mHoleBearing;
            }
        }

        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        [GlobalizedDisplayName("bpHole_HoleLength_Display")]
        [GlobalizedDescription("bpHole_HoleLength_Description")]
        public virtual double HoleLength
        {	
            set
            {
                AddHistory("HoleLength", value);
            
                mHoleLength = value;

                CalculateHoleToePoint();

                RaiseOnAfterModify("HoleLength");
                Update();
            }
            get
            {
                return mHoleLength;
            }
        }

        [GlobalizedDisplayName("bpHole_UnchargedLength_Display")]
        [GlobalizedCategory("PropertyCategory_HoleUnits")]
        [GlobalizedDescription("bpHole_UnchargedLength_Description")]
        public virtual double UnchargedLength
        {
            set
            {
                AddHistory("UnchargedLength", value);
                // The toe does not move. Only the split of the unlicensed expanded track and the
                // charged length used by ExplosiveLoaded change.
                mUnchargedLength = value;
            
                RaiseOnAfterModify("UnchargedLength");
                Update();
            }
            get
            {
                return mUnchargedLength;
            }
        }

        //**********************************************
        // TextRotation Property
        //**********************************************
        [BrowsableAttribute(false)]
        public double TextRotation
        {
            set
            {
                AddHistory("TextRotation", value);
                mTextRotation = value;
            
                RaiseOnAfterModify("TextRotation");
                Update();
            }
            get
            {
                return mTextRotation;
            }
        }

        //**********************************************
        // TextRotationDegrees Property
        //**********************************************
        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDisplayName("bpHole_TextRotationDegrees_Display")]
        [GlobalizedDescription("bpHole_TextRotationDegrees_Description")]
        public virtual double TextRotationDegrees
        {
            set
            {
                // Rounds to one decimal before converting, so 45.26 is stored as the radians for
                // 45.3°. The getter rounds back, so the grid shows 45.3.
                TextRotation = VectorDraw.Geometry.Globals.DegreesToRadians(Math.Round(value, 1));
            }
            get
            {
                return Math.Round(VectorDraw.Geometry.Globals.RadiansToDegrees(mTextRotation), 1);
            }
        }

        //**********************************************
        // TimingState Property
        //**********************************************
        [BrowsableAttribute(false)]
        public eHoleTimingState TimingState
        {
            set
            {
                // Written by playback. It records no history, but it still rebuilds the figure so
                // the new colours appear.
                mTimingState = value;
            
                RaiseOnAfterModify("TimingState");
                Update();
            }
            get
            {
                return mTimingState;
            }
        }

        [BrowsableAttribute(false)]
        public int InHoleDelayTime
        {
            get
            {
                // Uses the product's nominal delay when the product is valid, otherwise -2, which
                // InHoleDelayTimeDisplay shows as "NOT DEFINED".
                if (mProductData.IsProductValid)
                {
                    return mProductData.DelayNominal;
                }
                else
                {
                    return HOLE_TIMING_DISABLED;
                }
            }
        }
        //**********************************************
        // SurfaceFiringTime Property
        //**********************************************
        [BrowsableAttribute(false)]
        public int SurfaceFiringTime
        {
            set
            {
                // Raises a notification but skips Update; the hole is redrawn when its timing
                // state changes.
                mSurfaceFiringTime = value;
                RaiseOnAfterModify("SurfaceFiringTime");
            }
            get
            {
                return mSurfaceFiringTime;
            }
        }

        //**********************************************
        // HoleFiringTime Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual int HoleFiringTime
        {
            set
            {
                // Plain store with no notification or rebuild. Display and sorting read it
                // directly.
                mHoleFiringTime = value;
            }
            get
            {
                return mHoleFiringTime;
            }
        }

        //**********************************************
        // HoleFiringCompletionTime Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual int HoleFiringCompletionTime
        {
            set
            {
                mHoleFiringCompletionTime = value;
            }
            get
            {
                return mHoleFiringCompletionTime;
            }
        }

        //**********************************************
        // InHoleDelayTimeDisplay Property
        //**********************************************
        [GlobalizedDescription("bpHole_InHoleDelayTimeDisplay_Description")]
        [ReadOnly(true)]
        [GlobalizedDisplayName("bpHole_InHoleDelayTimeDisplay_Display")]
        [GlobalizedCategory("PropertyCategory_HoleTiming")]
        public virtual string InHoleDelayTimeDisplay
        {
            get
            {
                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);

                // Only SurfaceNonElectric documents show a product delay. Other document types
                // show "NOT APPLICABLE", and PropertyGridFilterOut hides this row for licensed
                // electronic documents.
                if (settings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    if (InHoleDelayTime > HOLE_TIMING_DISABLED)
                    {
                        return InHoleDelayTime.ToString();
                    }
                    else
                    {
                        return "NOT DEFINED";
                    }
                }
                else
                {
                    return "NOT APPLICABLE";
                }
            }
        }

        //**********************************************
        // SurfaceFiringTimeDisplay Property
        //**********************************************
        [ReadOnly(true)]
        [GlobalizedDisplayName("bpHole_SurfaceFiringTimeDisplay_Display")]
        [GlobalizedCategory("PropertyCategory_HoleTiming")]
        [GlobalizedDescription("bpHole_SurfaceFiringTimeDisplay_Description")]
        public virtual string SurfaceFiringTimeDisplay
        {
            get
            {
                // Any value above the unset marker -2 counts as defined, so -1 and 0 are shown as
                // numbers.
                if (mSurfaceFiringTime > HOLE_TIMING_DISABLED)
                {
                    return mSurfaceFiringTime.ToString();
                }
                else
                {
                    return "NOT DEFINED";
                }
            }
        }

        //**********************************************
        // SurfaceFiringTimeDisplayShort Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual string SurfaceFiringTimeDisplayShort
        {
            get
            {
                // The short variant for drawing uses "~" instead of "NOT DEFINED", which keeps the
                // label next to the hole narrow.
                if (mSurfaceFiringTime > HOLE_TIMING_DISABLED)
                {
                    return mSurfaceFiringTime.ToString();
                }
                else
                {
                    return HOLE_NO_TIMING_STRING;
                }
            }
        }

        //**********************************************
        // HoleFiringTimeDisplay Property
        //**********************************************
        [GlobalizedDisplayName("bpHole_HoleFiringTimeDisplay_Display")]
        [ReadOnly(true)]
        [GlobalizedDescription("bpHole_HoleFiringTimeDisplay_Description")]
        [GlobalizedCategory("PropertyCategory_HoleTiming")]
        public virtual string HoleFiringTimeDisplay
        {
            get
            {
                if (mHoleFiringTime > HOLE_TIMING_DISABLED)
                {
                    return mHoleFiringTime.ToString();
                }
                else
                {
                    return "NOT DEFINED";
                }
            }
        }

        //**********************************************
        // HoleFiringTimeDisplayShort Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual string HoleFiringTimeDisplayShort
        {
            get
            {
                if (mHoleFiringTime > HOLE_TIMING_DISABLED)
                {
                    return mHoleFiringTime.ToString();
                }
                else
                {
                    return HOLE_NO_TIMING_STRING;
                }
            }
        }

        //**********************************************
        // InHoleDelayTimeDisplayShort Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual string InHoleDelayTimeDisplayShort
        {
            get
            {
                // Derives the in-hole delay as the hole time minus the surface time: hole 125 and
                // surface 25 give "100". Only the hole time is checked against the unset marker.
                if (mHoleFiringTime > HOLE_TIMING_DISABLED)
                {
                    return (mHoleFiringTime - mSurfaceFiringTime).ToString();
                }
                else
                {
                    return HOLE_NO_TIMING_STRING;
                }
            }
        }

        // InHoleDelayString String
        private string InHoleDelayString
        {
            get
            {
                // Electronic documents show the delay derived from the two times. Other document
                // types show the product's nominal delay, and the catch turns any failure reading
                // it into the not-available text.
                if (bpDocumentSettings.GetDocumentSettingsObject(this.Document).DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    return InHoleDelayTimeDisplayShort;
                }
                else
                {
                    if (mProductData != null && mProductData.IsProductValid && mProductData.ProductRow != null)
                    {
                        try
                        {
                            return mProductData.DelayNominal.ToString();
                        }
                        catch
                        {
                            return Resources.ProductDataDelayNotAvailable;
                        }
                    }
                    else
                    {
                        return Resources.ProductDataDelayNotAvailable;
                    }
                }
            }
        }

        // HoleToePoint Read-Only Property
        [BrowsableAttribute(false)]
        public gPoint HoleToePoint
        {
            get
            {
                // World position of the toe: the stored local offset added to the current origin.
                // It is computed on every read, so it follows moves without a recalculation.
                return GetHoleToePointExternal();
            }
        }

        // HoleToePointInternal Property
        [BrowsableAttribute(false)]
        public gPoint HoleToePointInternal
        {
            set
            {
                // Replaces the reference. MatchProperties and CalculateHoleToePoint copy into the
                // existing object instead.
                mHoleToePointInternal = value;
            }
            get
            {
                return mHoleToePointInternal;
            }
        }

        // HideText Property
        [BrowsableAttribute(false)]
        public bool HideText
        {   
            set
            {
                // Read by both text stacks and by the expanded track's detonator labels; icons and
                // tracks are still drawn.
                mHideText = value;
            }
            get
            {
                return mHideText;
            }
        }

        // ShowSurfaceDelay Property
        [BrowsableAttribute(false)]
        public bool ShowSurfaceDelayBlack
        {   
            set
            {
                mShowSurfaceDelayBlack = value;
            }
            get
            {
                return mShowSurfaceDelayBlack;
            }
        }

        //*************************************** Charge Standard Section **********************************/


        //**********************************************
        // ExplosiveDensity Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual double ExplosiveDensity
        {   
            set
            {
                AddHistory("ExplosiveDensity", value);
				// Rounded to two decimals on the way in, so 0.856 is stored as 0.86.
				mExplosiveDensity = Math.Round(value,2);
                double hole =LinearLoadDensity;
                string test = LinearLoadDensityDisplay;

                RaiseOnAfterModify("ExplosiveDensity");
                Update();
            }
            get
            {
                // While a licensed charge standard is in use this reads as 0. The display
                // properties then show "Refer to Charge Standard", and LinearLoadDensity becomes
                // 0.
                if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards || !mChargeStandardInUse)
                {
                    return Math.Round(mExplosiveDensity, 2);
                }
                else
                {
                    return 0.0;
                }
            }
        }

        //**********************************************
        // ExplosiveDensityDisplay Property
        //**********************************************
        [GlobalizedDescription("bpHole_ExplosiveDensity_Description")]
        [GlobalizedDisplayName("bpHole_ExplosiveDensity_Display")]
        [GlobalizedCategory("PropertyCategory_ExplosiveCharacteristics")]
        public virtual string ExplosiveDensityDisplay
        {   
            get
            {
                string tempStr = "NOT SET";
                // Two decimals with a g/cm³ suffix, so 0.8 is shown as "0.80 g/cm³". With no
                // document or settings it stays "NOT SET".
                if (ExplosiveDensity > 0.0)
                {
                    if (this.Document != null)
                    {
                        bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                        if (settings != null)
                        {
                            if (settings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                tempStr = String.Format("{0:f2} g/cm³", ExplosiveDensity);
                            } 
                            else
                            {
                                tempStr = String.Format("{0:f2} g/cm³", ExplosiveDensity);
                            }
                        }
                    }
                }
                else
                {
                    tempStr = "Refer to Charge Standard";
                }
                return tempStr;
            }
            set
            {
                // Keeps only digits, '+', '.' and ',' before parsing, so typed units are dropped:
                // "0.85 g/cc" becomes 0.85. The value then goes through ExplosiveDensity's
                // rounding and history.
                ExplosiveDensity = double.Parse(System.Text.RegularExpressions.Regex.Replace(value, "[^\\d+\\.,]+", ""));
            }
        }

        //**********************************************
        // LinearLoadDensity Property
        //**********************************************
        [BrowsableAttribute(false)]
        public virtual double LinearLoadDensity
        {	//Unit Kg/m
            get
            {
				double linearLoad =0.0;
                if (this.Document != null)
                {
                    bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (settings != null)
                    {
                        if (settings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                        {
                            // Cross-section area times density, with the diameter in metres and
                            // g/cm³ × 1000 giving kg/m³, so the result is kg per metre. Diameter
                            // 0.1 and density 0.8 give π × 0.01 / 4 × 1000 × 0.8 ≈ 6.28 kg/m.
                            linearLoad = Math.PI * Math.Pow(Diameter, 2) / 4 * 1000 * ExplosiveDensity;
                        }
                        else
                        {
                            // The density is divided by the lb/ft³ factor named inline, then
                            // multiplied by the area in square length units to give mass per
                            // length unit. 0.8 g/cm³ becomes about 49.94 lb/ft³.
                            double tempDensity = (double)ExplosiveDensity / 0.016018463306;//convert to lb/cf
                            double tempArea = Math.PI * Math.Pow(Diameter, 2) / 4;
                            linearLoad = tempArea * tempDensity;
                        }
                    }
                }
				// Rounded to two decimals. It is 0 when there is no document or settings, and 0
				// while a charge standard hides the density.
				return Math.Round(linearLoad,2);
            }
        }

        //**********************************************
        // LinearLoadDensityDisplay Property
        //**********************************************
        [GlobalizedDescription("bpHole_LinearLoadDensityDisplay_Description")]
        [GlobalizedDisplayName("bpHole_LinearLoadDensityDisplay_Display")]
        [GlobalizedCategory("PropertyCategory_ExplosiveCharacteristics")]
        public virtual string LinearLoadDensityDisplay
        {	//Unit Kg/m
            get
            {
                string tempStr = "NOT SET";

                if (this.Document != null)
                {
                    bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (settings != null)
                    {
                        // A zero density means a charge standard holds the values, so the refer
                        // text is shown. "NOT SET" remains only when there is no document or
                        // settings.
                        if (ExplosiveDensity > 0.0)
                        {
                            if (settings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                tempStr = String.Format("{0:f2} kg/m", LinearLoadDensity);
                            }
                            else
                            {
                                tempStr = String.Format("{0:f2} lb/ft", LinearLoadDensity);
                            }
                        }
                        else
                        {
                            tempStr = "Refer to Charge Standard";
                        }
                    }
                }
                return tempStr;
            }
        }

        //**********************************************
        // ExplosiveLoadedDisplay Property
        //**********************************************
        [GlobalizedDescription("bpHole_ExplosiveLoadedDisplay_Description")]
        [GlobalizedDisplayName("bpHole_ExplosiveLoadedDisplay_Display")]
        [GlobalizedCategory("PropertyCategory_ExplosiveCharacteristics")]
        public string ExplosiveLoadedDisplay
        {
            get
            {
                string tempStr = "Not Known";

                if (this.Document != null)
                {
                    bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (settings != null)
                    {
                        double tempMass = 0;
                        
                        // Without a charge standard the mass is the charged length times the
                        // linear load: (10 − 3) × 6.28 = 43.96, shown as "44.0 kg". With a charge
                        // standard, the per-deck masses are summed.
                        if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards || !mChargeStandardInUse)
                        {
                            tempMass = (mHoleLength - mUnchargedLength) * LinearLoadDensity;
                        }
                        else
                        {
                            for (int i = 0; i < mDeckArrayExplosiveMassQ.Count; i++)
                            {
                                tempMass += (double) mDeckArrayExplosiveMassQ[i];
                            }
                        }

                        if (settings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                        {
                            tempStr = tempMass.ToString("0.0") + " kg";
                        }
                        else
                        {
                            tempStr = tempMass.ToString("0.0") + " lb";
                        }
                    }
                }
                return tempStr;
            }
        }

        //**********************************************
        // ExplosiveLoaded Property
        //**********************************************
        [BrowsableAttribute(false)]
        public double ExplosiveLoaded
        {
            get
            {
                double explosiveLoaded = 0.0;

                if (this.Document != null)
                {
                    bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (settings != null)
                    {
                        double tempMass = 0;

                        // Same mass as ExplosiveLoadedDisplay, returned as a number. It is 0 when
                        // there is no document or settings.
                        if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards || !mChargeStandardInUse)
                        {
                            tempMass = (mHoleLength - mUnchargedLength) * LinearLoadDensity;
                        }
                        else
                        {
                            for (int i = 0; i < mDeckArrayExplosiveMassQ.Count; i++)
                            {
                                tempMass += (double)mDeckArrayExplosiveMassQ[i];
                            }
                        }

                        explosiveLoaded = tempMass;
                    }
                }
                return explosiveLoaded;
            }
        }

        //**********************************************
        // HookupText Property
        //**********************************************
        [BrowsableAttribute(false)]
        public string HookupText
        {
            get
            {
                // With no detonators the stored text is replaced by "~", even when a value was
                // set.
                if (mDetonatorArrayDecks.Count > 0)
                {
                    return mHookupText;
                }
                else
                {
                    return HOLE_NO_TIMING_STRING;
                }
            }
            set
            {
                AddHistory("HookupText", value); 
                mHookupText = value;	
                Update();
            }            
        }

        //**********************************************
        // HookupTextDisplay Property
        //**********************************************
        [BrowsableAttribute(false)]
        public string HookupTextDisplay
        {
            get
            {
                // Falls back to HookupText, and so to "~" when the hole has no detonators,
                // whenever the display text is empty.
                if (String.IsNullOrEmpty(mHookupTextDisplay) || mDetonatorArrayDecks.Count <= 0)
                {
                    return HookupText;
                }
                else
                {
                    return mHookupTextDisplay;
                }
            }
            set
            {
                AddHistory("HookupTextDisplay", value); 
                mHookupTextDisplay = value;	
                Update();
            }            
        }

        //**********************************************
        // OriginalHandleForMove Property
        //**********************************************
        [BrowsableAttribute(false)]
        public ulong OriginalHandleForMove 
        {
            set
            {
                mOriginalHandleForMove = value;
            }
            get
            {
                return mOriginalHandleForMove;
            }
        }

        // Charge Standard ID 
        [BrowsableAttribute(false)]
        public long ChargeStandardId
        {
            set
            {
                // Storing an id makes the document's charge standard lookup recalculate this
                // hole's decks and primers. The setter then reads DetonatorArrayProductDataList as
                // it stands after that call. No history is recorded and Update is not called.
                mChargeStandardId = value;

                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);

                settings.ChargeStandardLookup.CalculateChargeStandardDecksAndPrimersForHole(settings, this);

                bpVdProductData firstProductData = null;
                for (int i = 0; i < DetonatorArrayProductDataList.Count; i++)
                {
                    // Picks the detonator product with the smallest nominal delay; the strict <
                    // keeps the first one on ties, so delays 500, 17, 17 pick the entry at
                    // position 1. With no detonators, the hole's product is left as it was.
                    if (firstProductData == null || DetonatorArrayProductDataList[i].DelayNominal < firstProductData.DelayNominal) firstProductData = DetonatorArrayProductDataList[i];
                }
                if (firstProductData != null)
                {
                    // Only the ids are copied, so the hole keeps its own product object.
                    mProductData.ProductRangeId = firstProductData.ProductRangeId;
                    mProductData.ProductTypeId = firstProductData.ProductTypeId;
                    mProductData.ProductId = firstProductData.ProductId;
                }

                // Announces every display property that depends on the charge standard or the
                // product, so the grid refreshes them.
                RaiseOnAfterModify("ChargeStandardName");
                RaiseOnAfterModify("ChargeStandardInUseDisplay");
                RaiseOnAfterModify("ChargeStandardLengthOutOfRangeDisplay");
			    RaiseOnAfterModify("ExplosiveDensityDisplay");
			    RaiseOnAfterModify("LinearLoadDensityDisplay");
			    RaiseOnAfterModify("ExplosiveLoadedDisplay");
                RaiseOnAfterModify("InHoleDelayString");
                RaiseOnAfterModify("InHoleDelayTime");
                RaiseOnAfterModify("InHoleDelayTimeDisplay");
                RaiseOnAfterModify("InHoleDelayTimeDisplayShort");
                RaiseOnAfterModify("AssignedProductData");
            }
            get
            {
                return mChargeStandardId;
            }
        }

        //**********************************************
        // ChargeStandardName Property
        //**********************************************
        [GlobalizedDescription("bpHole_ChargeStandardName_Description")]
        [GlobalizedDisplayName("bpHole_ChargeStandardName_Display")]
        [GlobalizedCategory("PropertyCategory_ChargeStandard")]
        public virtual string ChargeStandardName
        {
            get
            {
                string tempChargeStandardString = string.Empty;

                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    // Asks the lookup for a name only when an id is set and the licence enables
                    // charge standards.
                    if (mChargeStandardId != DEFAULT_HOLE_CHARGE_STANDARD_ID)
                    {
                        bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);

                        tempChargeStandardString = settings.ChargeStandardLookup.GetChargeStandardName(mChargeStandardId);
                    }
                    else
                    {
                        tempChargeStandardString = "NOT SET";
                    }
                }
                else
                {
                    tempChargeStandardString = "NOT APPLICABLE";
                }

                return tempChargeStandardString;
            }
        }

        //**********************************************
        // ChargeStandardInUseDisplay Property
        //**********************************************
        [ReadOnly(true)]
        [GlobalizedDescription("bpHole_ChargeStandardInUseDisplay_Description")]
        [GlobalizedCategory("PropertyCategory_ChargeStandard")]
        [GlobalizedDisplayName("bpHole_ChargeStandardInUseDisplay_Display")]
        public virtual bool ChargeStandardInUseDisplay
        {                      
            get
            {
                return mChargeStandardInUse;
            }
        }

        //**********************************************
        // ChargeStandardInUse Property
        //**********************************************
        [BrowsableAttribute(false)]
        public bool ChargeStandardInUse
        {                      
            set
            {
                // Plain flag set from outside this class. It is not passed through history or
                // notifications, so the display properties change only when they are next read.
                mChargeStandardInUse = value;
            }
            get
            {
                return mChargeStandardInUse;
            }
        }

        //**********************************************
        // ChargeStandardLengthOutOfRangeDisplay Property
        //**********************************************
        [ReadOnly(true)]
        [GlobalizedDisplayName("bpHole_ChargeStandardLengthOutOfRangeDisplay_Display")]
        [GlobalizedCategory("PropertyCategory_ChargeStandard")]
        [GlobalizedDescription("bpHole_ChargeStandardLengthOutOfRangeDisplay_Description")]
        public virtual bool ChargeStandardLengthOutOfRangeDisplay
        {           
            get
            {
                return mChargeStandardLengthOutOfRange;
            }
        }

        //**********************************************
        // ChargeStandardLengthOutOfRange Property
        //**********************************************
        [BrowsableAttribute(false)]
        public bool ChargeStandardLengthOutOfRange
        {                      
            set
            {
                mChargeStandardLengthOutOfRange = value;
            }
            get
            {
                return mChargeStandardLengthOutOfRange;
            }
        }

        // DeckArrayLengths Property		
        [BrowsableAttribute(false)]
        public DoubleArray DeckArrayLengths
        {                      
            set
            {
                // The array setters replace the reference, so the hole then shares the array
                // object with whoever set it. MatchProperties copies contents instead.
                mDeckArrayLengths = value;
            }
            get
            {
                return mDeckArrayLengths;
            }
        }

        // DeckArrayTypes Property		
        [BrowsableAttribute(false)]
        public Int32Array DeckArrayTypes
        {   
            set
            {
                mDeckArrayTypes = value;
            }
            get
            {
                return mDeckArrayTypes;
            }
        }

        // DeckArrayZTimingZones Property		
        [BrowsableAttribute(false)]
        public Int32Array DeckArrayZTimingZones
        {   
            set
            {
                mDeckArrayZTimingZones = value;
            }
            get
            {
                return mDeckArrayZTimingZones;
            }
        }

        // DeckArrayFiringState Property		
        [BrowsableAttribute(false)]
        public Int32Array DeckArrayFiringState
        {               
            set
            {
                mDeckArrayFiringState = value;
            }
            get
            {
                return mDeckArrayFiringState;
            }
        }

        // DeckArrayFiringTime Property		
        [BrowsableAttribute(false)]
        public Int32Array DeckArrayFiringTime
        {               
            set
            {
                mDeckArrayFiringTime = value;
            }
            get
            {
                return mDeckArrayFiringTime;
            }
        }

        // DeckArrayFiringMask Property 
        [BrowsableAttribute(false)]
        public Int32Array DeckArrayFiringMask
        {
            set
            {
                mDeckArrayFiringMask = value;
            }
            get
            {
                return mDeckArrayFiringMask;
            }
        }

        // DeckArrayExplosiveMass Property		
        [BrowsableAttribute(false)]
        public DoubleArray DeckArrayExplosiveMassQ
        {   
            set
            {
                mDeckArrayExplosiveMassQ = value;
            }
            get
            {
                return mDeckArrayExplosiveMassQ;
            }
        }

        // DeckArrayExplosiveDensity Property		
        [BrowsableAttribute(false)]
        public DoubleArray DeckArrayExplosiveDensity
        {   
            set
            {
                mDeckArrayExplosiveDensity = value;
            }
            get
            {
                return mDeckArrayExplosiveDensity;
            }
        }

        // DeckArrayExplosivePkgDia Property		
        [BrowsableAttribute(false)]
        public DoubleArray DeckArrayExplosivePkgDia
        {   
            set
            {
                mDeckArrayExplosivePkgDia = value;
            }
            get
            {
                return mDeckArrayExplosivePkgDia;
            }
        }

        // DetonatorArrayPositions Property		
        [BrowsableAttribute(false)]
        public DoubleArray DetonatorArrayPositions
        {   
            set
            {
                mDetonatorArrayPositions = value;
            }
            get
            {
                return mDetonatorArrayPositions;
            }
        }

        // DetonatorArrayDeckOffsetFiringTimes Property		
        [BrowsableAttribute(false)]
        public Int32Array DetonatorArrayDeckOffsetFiringTimes
        {   
            set
            {
                mDetonatorArrayDeckOffsetFiringTimes = value;
            }
            get
            {
                return mDetonatorArrayDeckOffsetFiringTimes;
            }
        }

        // DetonatorArrayCalculatedFiringTimes Property
        [BrowsableAttribute(false)]
        public Int32Array DetonatorArrayCalculatedFiringTimes
        {
            set
            {
                mDetonatorArrayCalculatedFiringTimes = value;
            }
            get
            {
                return mDetonatorArrayCalculatedFiringTimes;
            }
        }

        // DetonatorArrayFiringTimesToUse Property
        [BrowsableAttribute(false)]
        public Int32Array DetonatorArrayFiringTimesToUse
        {
            set
            {
                mDetonatorArrayFiringTimesToUse = value;
            }
            get
            {
                return mDetonatorArrayFiringTimesToUse;
            }
        }

        // DetonatorArrayDecks Property		
        [BrowsableAttribute(false)]
        public Int32Array DetonatorArrayDecks
        {   
            set
            {
                mDetonatorArrayDecks = value;
            }
            get
            {
                return mDetonatorArrayDecks;
            }
        }

        // DetonatorArrayProductRangeId Property		
        [BrowsableAttribute(false)]
        public StringArray DetonatorArrayProductRangeId
        {   
            set
            {
                mDetonatorArrayProductRangeId = value;
            }
            get
            {
                return mDetonatorArrayProductRangeId;
            }
        }

        // DetonatorArrayProductTypeId Property		
        [BrowsableAttribute(false)]
        public StringArray DetonatorArrayProductTypeId
        {   
            set
            {
                mDetonatorArrayProductTypeId = value;
            }
            get
            {
                return mDetonatorArrayProductTypeId;
            }
        }

        // DetonatorArrayProductId Property		
        [BrowsableAttribute(false)]
        public StringArray DetonatorArrayProductId
        {   
            set
            {
                mDetonatorArrayProductId = value;
            }
            get
            {
                return mDetonatorArrayProductId;
            }
        }

        // HoleXYZone
        [BrowsableAttribute(false)]
        public int HoleXYZone
        {
            set
            {
                mHoleXYZone = value;
            }
            get
            {
                return mHoleXYZone;
            }
        }

        //**********************************************
        // HoleXYZoneDisplay Property
        //**********************************************
        [ReadOnly(true)]
        [GlobalizedCategory("PropertyCategory_XYZone")]
        [GlobalizedDisplayName("bpHole_HoleXYZoneDisplay_Display")]
        [GlobalizedDescription("bpHole_HoleXYZoneDisplay_Description")]
        public virtual string HoleXYZoneDisplay
        {
            get
            {
                string tempString = "NOT APPLICABLE";

                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {

                    bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (settings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                    {
                        if (settings.XYZonesMaintenance != null)
                        {
                            // Shown only for licensed SurfaceElectronic documents that have zone
                            // data. The zone value is used as a position in XYTimingZones, and a
                            // value outside the list falls back to "NOT APPLICABLE", for example
                            // zone 2 when only two zones exist.
                            if (mHoleXYZone >= 0 && mHoleXYZone < settings.XYZonesMaintenance.XYTimingZones.Count)
                            {
                                tempString = settings.XYZonesMaintenance.XYTimingZones[mHoleXYZone].ZoneId.ToString() + " - " + settings.XYZonesMaintenance.XYTimingZones[mHoleXYZone].ZoneName;
                            }
                        }
                    }
                }
                return tempString;
            }
        }

        // DetonatorArrayProductDataList
        [BrowsableAttribute(false)]
        public List<bpVdProductData> DetonatorArrayProductDataList
        {
            set
            {
                mDetonatorArrayProductDataList = value;
            }
            get
            {
                return mDetonatorArrayProductDataList;
            }
        }
        #endregion

        #endregion

        #region Methods

        //********************************
        // Serialize
        //********************************
        public override void Serialize(Serializer serializer)
        {
            // Serialize members of base type
            base.Serialize(serializer);

            // Each value is written under a field name that DeSerialize matches exactly, so a
            // renamed string stops saved values from loading unless DeSerialize accepts both
            // names. The timing state, text flags, original handle and detonator product data list
            // are not written.
            serializer.Serialize(mRadius, "Radius");
            serializer.Serialize(mIsDummyHole, "IsDummyHole");
            serializer.Serialize(mIconType, "IconType");
            serializer.Serialize(mHoleDropType, "HoleDropType");
            serializer.Serialize(mHoleDrop, "HoleDrop");
            serializer.Serialize(mHoleBearing, "HoleBearing");
            serializer.Serialize(mHoleLength, "HoleLength");
            serializer.Serialize(mHoleToePointInternal, "HoleToePointInternal");
            serializer.Serialize(mZOffset, "ZOffset");
            serializer.Serialize(mHoleId, "HoleId");
            serializer.Serialize(mProductData, "ProductData");
            serializer.Serialize(mUnchargedLength, "UnchargedLength");
            serializer.Serialize(mHoleFiringTime, "HoleFiringTime");
            serializer.Serialize(mHoleFiringCompletionTime, "HoleFiringCompletionTime");
            serializer.Serialize(mSurfaceFiringTime, "SurfaceFiringTime");
            serializer.Serialize(mExplosiveDensity, "ExplosiveDensity");
            serializer.Serialize(mHookupText, "HookupText"); 
            serializer.Serialize(mHookupTextDisplay, "HookupTextDisplay"); 
            serializer.Serialize(mTextRotation, "TextRotation");
            serializer.Serialize(mChargeStandardId, "ChargeStandardId");
            serializer.Serialize(mChargeStandardInUse, "ChargeStandardInUse");
            serializer.Serialize(mChargeStandardLengthOutOfRange, "ChargeStandardLengthOutOfRange");
            serializer.Serialize(mDeckArrayLengths, "DeckArrayLengths");
            serializer.Serialize(mDeckArrayTypes, "DeckArrayTypes");
            serializer.Serialize(mDeckArrayZTimingZones, "DeckArrayZTimingZones");
            serializer.Serialize(mDeckArrayFiringState, "DeckArrayFiringState");
            serializer.Serialize(mDeckArrayFiringTime, "DeckArrayFiringTime");
            serializer.Serialize(mDeckArrayFiringMask, "DeckArrayFiringMask");
            serializer.Serialize(mDeckArrayExplosiveMassQ, "DeckArrayExplosiveMassQ"); 
            serializer.Serialize(mDeckArrayExplosiveDensity, "DeckArrayExplosiveDensity");
            serializer.Serialize(mDeckArrayExplosivePkgDia, "DeckArrayExplosivePkgDia");
            serializer.Serialize(mDetonatorArrayPositions, "DetonatorArrayPositions");
            serializer.Serialize(mDetonatorArrayDeckOffsetFiringTimes, "DetonatorArrayDeckOffsetFiringTimes");
            serializer.Serialize(mDetonatorArrayDecks, "DetonatorArrayDecks");
            serializer.Serialize(mHoleXYZone, "HoleXYZone");
            serializer.Serialize(mDetonatorArrayCalculatedFiringTimes, "DetonatorArrayCalculatedFiringTimes");
            serializer.Serialize(mDetonatorArrayFiringTimesToUse, "DetonatorArrayFiringTimesToUse");
            serializer.Serialize(mDetonatorArrayProductRangeId, "DetonatorArrayProductRangeId");
            serializer.Serialize(mDetonatorArrayProductTypeId, "DetonatorArrayProductTypeId");
            serializer.Serialize(mDetonatorArrayProductId, "DetonatorArrayProductId");
        }

        //*************************************
        // Deserialize
        //*************************************
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            //call base class DeSerialize first
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            // Handles one stored field at a time, after the base class has declined it. Each known
            // name is cast to the type Serialize wrote; "DeckArrayExplosiveMass" and
            // "DeckArrayExplosiveMassQ" both fill the same array. Values are stored raw, with no
            // history, toe recalculation or Update, so the saved toe offset is used as it is.
            if (fieldname == "Radius")
                mRadius = (double)value;
            else if (fieldname == "IsDummyHole")
                mIsDummyHole = (bool)value;
            else if (fieldname == "IconType")
                mIconType = (eHoleIconType)value;
            else if (fieldname == "HoleDropType")
                mHoleDropType = (eHoleDropType)value;
            else if (fieldname == "HoleDrop")
                mHoleDrop = (double)value;
            else if (fieldname == "HoleBearing")
                mHoleBearing = (double)value;
            else if (fieldname == "HoleLength")
                mHoleLength = (double)value;
            else if (fieldname == "HoleToePointInternal")
                mHoleToePointInternal = (gPoint)value;
            else if (fieldname == "ZOffset")
                mZOffset = (double)value;
            else if (fieldname == "HoleId")
                mHoleId = ((string)value).Trim();
            else if (fieldname == "ProductData")
                mProductData = (bpVdProductData)value;
            else if (fieldname == "UnchargedLength")
                mUnchargedLength = (double)value;
            else if (fieldname == "HoleFiringTime")
                mHoleFiringTime = (int)value;
            else if (fieldname == "HoleFiringCompletionTime")
                mHoleFiringCompletionTime = (int)value;
            else if (fieldname == "SurfaceFiringTime")
                mSurfaceFiringTime = (int)value;
            else if (fieldname == "ExplosiveDensity")
                mExplosiveDensity = (double)value;
            else if (fieldname == "HookupText")
                mHookupText = (string)value;
            else if (fieldname == "HookupTextDisplay")
                mHookupTextDisplay = (string)value;
            else if (fieldname == "TextRotation")
                mTextRotation = (double)value;
            else if (fieldname == "ChargeStandardId")
                mChargeStandardId = (long)value;
            else if (fieldname == "ChargeStandardInUse")
                mChargeStandardInUse = (bool)value;
            else if (fieldname == "ChargeStandardLengthOutOfRange")
                mChargeStandardLengthOutOfRange = (bool)value;
            else if (fieldname == "DeckArrayLengths")
                mDeckArrayLengths = (DoubleArray)(value);
            else if (fieldname == "DeckArrayTypes")
                mDeckArrayTypes = (Int32Array)(value);
            else if (fieldname == "DeckArrayZTimingZones")
                mDeckArrayZTimingZones = (Int32Array)(value);
            else if (fieldname == "DeckArrayFiringState")
                mDeckArrayFiringState = (Int32Array)(value);
            else if (fieldname == "DeckArrayFiringTime")
                mDeckArrayFiringTime = (Int32Array)(value);
            else if (fieldname == "DeckArrayFiringMask")
                mDeckArrayFiringMask = (Int32Array)(value);
            else if (fieldname == "DeckArrayExplosiveMass" || fieldname == "DeckArrayExplosiveMassQ")
                mDeckArrayExplosiveMassQ = (DoubleArray)(value);
            else if (fieldname == "DeckArrayExplosiveDensity")
                mDeckArrayExplosiveDensity = (DoubleArray)(value);
            else if (fieldname == "DeckArrayExplosivePkgDia")
                mDeckArrayExplosivePkgDia = (DoubleArray)(value);
            else if (fieldname == "DetonatorArrayPositions")
                mDetonatorArrayPositions = (DoubleArray)(value);
            else if (fieldname == "DetonatorArrayDeckOffsetFiringTimes")
                mDetonatorArrayDeckOffsetFiringTimes = (Int32Array)(value);
            else if (fieldname == "DetonatorArrayDecks")
                mDetonatorArrayDecks = (Int32Array)(value);
            else if (fieldname == "HoleXYZone")
                mHoleXYZone = (int)value;
            else if (fieldname == "DetonatorArrayCalculatedFiringTimes")
                mDetonatorArrayCalculatedFiringTimes = (Int32Array)(value);
            else if (fieldname == "DetonatorArrayFiringTimesToUse")
                mDetonatorArrayFiringTimesToUse = (Int32Array)(value);
            else if (fieldname == "DetonatorArrayProductRangeId")
                mDetonatorArrayProductRangeId = (StringArray)(value);
            else if (fieldname == "DetonatorArrayProductTypeId")
                mDetonatorArrayProductTypeId = (StringArray)(value);
            else if (fieldname == "DetonatorArrayProductId")
                mDetonatorArrayProductId = (StringArray)(value); 
            else
                return false;
            // Reached only when one of the names matched; an unknown name returned false above so
            // the caller can handle it.
            return true;
        }


        //**********************************
        // CalculateHoleToePoint
        //**********************************
        void CalculateHoleToePoint()
        {   
            // Marks the toe as computed so the primer lookup does not compute it again. The result
            // is an offset from the collar, not a world point.
            mHoleToePointCalcDone = true;

			gPoint oldHoleToePointInternal = new gPoint(mHoleToePointInternal);
            gPoint holeToePoint = new gPoint();

            // A length of 0 or less puts the toe on the collar.
            if (mHoleLength > 0.0)
            {
                double horLength = 0.0;
				double vertLength = mHoleLength;
                double tempHoleDrop = mHoleDrop;
                if (mHoleDropType == eHoleDropType.Dip)
                {
                    // Converts a dip to an angle from vertical: a dip of 60 gives 30, and a dip of
                    // 90 gives 0, which is straight down.
                    tempHoleDrop = 90.0 - mHoleDrop;
                }
                // An angle that rounds to 0 at three decimals is treated as vertical, so
                // near-vertical holes get no tiny sideways offset.
                if (Math.Round(tempHoleDrop,3) != 0.0)
                {
                    // Splits the length into horizontal and vertical parts: length 10 at 30° from
                    // vertical gives a horizontal 5 and a vertical 8.66, so the toe z is -8.66.
                    horLength = Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(tempHoleDrop)) * mHoleLength;
                    vertLength = Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(tempHoleDrop)) * mHoleLength;
                    holeToePoint.z = -vertLength;

                    // The four quadrant branches all reduce to x = sin(bearing) × horizontal and y
                    // = cos(bearing) × horizontal. Any bearing outside 0–270, including negative
                    // values and values of 360 or more, falls into the last branch and gets the
                    // same result. Bearing 45 with a horizontal 5 gives x = y ≈ 3.54.
                    if (mHoleBearing >= 0.0 && mHoleBearing < 90.0)
                    {
                        holeToePoint.x = Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing)) * horLength;
                        holeToePoint.y = Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing)) * horLength;
                    }
                    else if (mHoleBearing >= 90.0 && mHoleBearing < 180.0)
                    {
                        holeToePoint.x =   Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 90)) * horLength;
                        holeToePoint.y = -(Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 90)) * horLength);
                    }
                    else if (mHoleBearing >= 180.0 && mHoleBearing < 270.0)
                    {
                        holeToePoint.x = -(Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 180)) * horLength);
                        holeToePoint.y = -(Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 180)) * horLength);
                    }
                    else
                    {
                        holeToePoint.x = -(Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 270)) * horLength);
                        holeToePoint.y =   Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(mHoleBearing - 270)) * horLength;
                    }
                }
                else
                {
                    // A vertical hole: the toe sits straight below the collar at -length.
                    holeToePoint.x = 0.0;
                    holeToePoint.y = 0.0;
                    holeToePoint.z = -mHoleLength;
                }
            }
            else
            {
                holeToePoint.x = 0.0;
                holeToePoint.y = 0.0;
                holeToePoint.z = 0.0;
            }

            // Copies into the existing point object instead of replacing it, so anything holding
            // mHoleToePointInternal sees the new value. An unchanged result skips the copy.
            if (!holeToePoint.AreEqual(oldHoleToePointInternal))
            {
                mHoleToePointInternal.CopyFrom(holeToePoint);
            }
        }

        //**********************************
        // GetHoleToePointExternal
        //**********************************
        public gPoint GetHoleToePointExternal()
        {
            // Returns a new point on every call, so changing the result does not move the toe.
            gPoint holeExternalToePoint = new gPoint();

            holeExternalToePoint.x = Origin.x + mHoleToePointInternal.x;
            holeExternalToePoint.y = Origin.y + mHoleToePointInternal.y;
            holeExternalToePoint.z = Origin.z + mHoleToePointInternal.z;

            return holeExternalToePoint;
        }

        //**********************************
        // BoundingBox Property
        //**********************************
        public override VectorDraw.Geometry.Box BoundingBox
        {
            get
            {
                // During auto tie selection the box shrinks to the collar point alone, so only the
                // hole centre counts when holes are picked; otherwise the base shape's box is
                // used. The override writes the base's cached box field either way.
                if (this.Document != null)
                {
                    bpDocumentSettings documentSettings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (documentSettings.IsInAutoTieSelect)
                    {
                        mBoundBox = new Box();
                        mBoundBox.AddPoint(this.Origin);
                    }
                    else
                    {
                        mBoundBox = base.BoundingBox;
                    }
                }
                else
                {
                    mBoundBox = base.BoundingBox;
                }

                return mBoundBox;
            }
        }

        //**********************************
        // FillShapeEntities
        //**********************************
        public override void FillShapeEntities(ref vdEntities entities)
        {  
            // Undo recording is switched off while the figures are generated, so building and
            // setting up the parts records no steps. The finally restores recording even if
            // drawing throws.
            Document.UndoHistory.PushEnable(false);

            try
            {
                // Fill in the gripper entities
                ObjectFigureEntitiesFill(ref entities, false);
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }
       
        //**********************************
        // RotateTextPoint
        //**********************************
        gPoint RotateTextPoint(gPoint origPoint)
        {
            // Rotates a point around the hole centre in the XY plane by mTextRotation and keeps
            // its original z: (1, -1) rotated by 90° becomes (1, 1).
            gPoint tempOrigin = new gPoint(0.0, 0.0, 0.0);
            gPoint tempOrig = new gPoint(origPoint.x, origPoint.y, 0.0);
     
            double origAngle = tempOrigin.GetAngle(tempOrig);
            double origDist = tempOrigin.Distance2D(tempOrig);
			
			gPoint tempRotPoint = tempOrigin.Polar(origAngle + mTextRotation, origDist);
            tempRotPoint.z = origPoint.z;
		
            return tempRotPoint; 
        }

        //***********************************
        // ObjectFigureEntitiesFill
        //***********************************
        void ObjectFigureEntitiesFill(ref vdEntities entities, bool isExplode)
        {  
            // Parts sized to the collar use the radius times the global scale factor, so radius
            // 0.1 with a factor of 3 gives 0.3. AddHoleText sizes text from the unscaled Radius
            // instead.
            double adjustedRadius = mRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;

            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);

            if (!mIsDummyHole)
            {
                // In XY-zone maintenance mode the icon may take the zone colour; otherwise it uses
                // the hole's pen colour.
                Color iconColor = GetIconColour(docSettings);

                // The collar is built first because its timing state can change the icon colour,
                // for example to black over a filled collar; the icon is drawn with the returned
                // colour.
                iconColor = DrawHoleFiring(entities, docSettings, adjustedRadius, iconColor);

                DrawHoleIcon(entities, iconColor, adjustedRadius);

                // The lower-right stack's final offset is passed to the expanded track, so its
                // per-detonator labels continue below that stack.
                double yOffset = DrawLowerRightHoleText(entities, docSettings, adjustedRadius);
                
                DrawUpperLeftHoleText(entities, docSettings, adjustedRadius);

                //If (not) hole tracks layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks) &&
                     mHoleLength > 0 && !(docSettings.XYZonesMaintenance.InMode))
                { 
                    // Tracks need a positive length, a visible HoleTracks layer and no XY-zone
                    // maintenance mode. The global display type chooses between a toe circle and a
                    // track split by charge.
                    if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                    {
                        DrawToeCircleHoleTrack(entities, docSettings, isExplode, adjustedRadius);
                    }
                    else if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength)
                    {
                        DrawExpandedHoleTrack(entities, docSettings, isExplode, adjustedRadius, yOffset);
                    }
                }
            }
            else
            { 
                // Dummy holes draw only the crossed placeholder, with no icon, text or track.
                DrawDummyHole(entities, docSettings);
            }
        }

        //**********************************
        // DrawUpperLeftHoleText
        //**********************************
        void DrawUpperLeftHoleText(vdEntities entities, bpDocumentSettings docSettings, double adjustedRadius)
        {  
            // Stacks upward to the upper left (right and below both false). Each AddHoleText call
            // returns its line spacing, which raises the next line, so from bottom to top the
            // lines are drop, length, id. The "#0.#" format keeps at most one decimal: 72.46 gives
            // "72.5°", and 72.0 gives "72°".
            if (!mHideText && !(docSettings.XYZonesMaintenance.InMode))
            { 
                double upperTextOffset = 0.0;

                //If (not) hole angle text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleAngleText))
                {
                    upperTextOffset += AddHoleText(entities, null, String.Format("{0:#0.#}°", HoleDrop), Color.Red, false, adjustedRadius, false, false, 0.0, upperTextOffset);
                }

                //If (not) hole length text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleLengthText))
                {
                    upperTextOffset += AddHoleText(entities, null, String.Format("{0:#0.#} {1}", HoleLength, (docSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres ? Resources.LengthUnitsMetricAbbrev : Resources.LengthUnitsImperialAbbrev)), this.Colour, false, adjustedRadius, false, false, 0.0, upperTextOffset);
                }

                //If (not) hole text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleText))
                {
                    // The id is the top line, so its spacing is not added.
                    AddHoleText(entities, null, mHoleId, this.Colour, false, adjustedRadius, false, false, 0.0, upperTextOffset);
                }
            }
        }

        //**********************************
        // DrawLowerRightHoleText
        //**********************************
        double DrawLowerRightHoleText(vdEntities entities, bpDocumentSettings docSettings, double adjustedRadius)
        {  
            // Stacks downward to the lower right. Each line subtracts its spacing from yOffset, so
            // a frozen text layer simply closes the gap.
            if (!mHideText && !(docSettings.XYZonesMaintenance.InMode))
            { 
                double yOffset = 0.0;
                // True when hole-level texts must stand in for per-detonator labels: in toe-circle
                // mode, or in expanded mode with the HoleTracks layer frozen, because
                // DrawExpandedHoleTrack draws detonator labels only when it draws tracks.
                bool isElectronic = (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle || 
                                     (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength && classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks)));

                //If (not) surface fired text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingSurfaceFiredText))
                {
                    // With a text height of 0.4 each line moves the offset by 0.54, so successive
                    // lines sit at 0, -0.54, -1.08 and so on.
                    yOffset -= AddHoleText(entities, null, SurfaceFiringTimeDisplayShort, Color.Yellow, true, adjustedRadius, true, true, 0.0, yOffset);
                }

                //If (not) hole fired text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingHoleFiredText) && (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards || isElectronic))
                {
                    // In licensed documents the hole firing time appears here only when the
                    // per-detonator firing labels are not drawn.
                    yOffset -= AddHoleText(entities, null, HoleFiringTimeDisplayShort, Color.Red, false, adjustedRadius, true, true, 0.0, yOffset);
                }

                //If (not) hole product no text layer is frozen
                if ((!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleProductNoText)) && mProductData != null && mProductData.IsProductValid && mProductData.ProductRow != null)
                {
                    // Shown only for a valid product with a data row, prefixed with "#".
                    yOffset -= AddHoleText(entities, null, "#" + mProductData.ProductId, Color.Green, false, adjustedRadius, true, true, 0.0, yOffset);
                }

                //If (not) hole in hole delay text layer is frozen
                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingInHoleDelayText))
                {
                    yOffset -= AddHoleText(entities, null, InHoleDelayString, Color.Blue, false, adjustedRadius, true, true, 0.0, yOffset);
                }

                //If (not) hookup text layer is frozen
                if ((docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic && !classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HookupText)) && isElectronic)
                {
                    // Hookup text is the last line and does not move the offset. It appears only
                    // in SurfaceElectronic documents under the same condition as the licensed hole
                    // firing time.
                    AddHoleText(entities, null, HookupTextDisplay, Color.Green, false, adjustedRadius, true, true, 0.0, yOffset);
                }

                // Zero or negative, for example -1.08 after two lines.
                return yOffset;
            }
            else
            { 
                // Hidden text returns 0, so detonator labels start level with the icon.
                return 0.0;
            }
        }

        //**********************************
        // GetIconColour
        //**********************************
        Color GetIconColour(bpDocumentSettings docSettings)
        {  
            // Defaults to the hole's pen colour. Only XY-zone maintenance mode can change it.
            Color iconColour = this.Colour.SystemColor;

            if (docSettings.XYZonesMaintenance.InMode)
            {
                bpXYZone xyZone = null;
                for (int i = 0; i < docSettings.XYZonesMaintenance.XYTimingZones.Count; i++)
                {
                    // Matches on ZoneId, not list position; the first matching zone wins.
                    if (docSettings.XYZonesMaintenance.XYTimingZones[i].ZoneId == mHoleXYZone)
                    {
                        xyZone = docSettings.XYZonesMaintenance.XYTimingZones[i];
                        break;
                    }
                }
                // A zone colour that is the foreground colour, set directly or through its layer,
                // is ignored, and the hole keeps its pen colour.
                if (xyZone != null && !(xyZone.Colour.IsForGround || (xyZone.Colour.ByLayer && xyZone.Layer.PenColor.IsForGround)))
                {
                   iconColour =  xyZone.Colour.SystemColor;
                }
            }
            return iconColour;
        }

        //**********************************
        // DrawHoleFiring
        //**********************************
        Color DrawHoleFiring(vdEntities entities, bpDocumentSettings docSettings, double adjustedRadius, Color iconColor)
        {  
            // The collar circle is always added. It starts filled and outlined in the background
            // colour, so it masks what lies under the hole until a timing state recolours it.
            vdCircle circFig = new vdCircle();
            circFig.MatchProperties(this, this.Document);
            entities.AddItem(circFig);
            circFig.Radius = adjustedRadius;
            circFig.HatchProperties = mHatchPropertiesBaseCircle;
            circFig.HatchProperties.FillColor.IsBackGround = true;
            circFig.PenColor.IsBackGround = true;
            circFig.HighLight = HighLight;

            bool zoneFiredFlag = false;
            bool unFiredZonesPresentFlag = false;
            Color zoneColour = Color.Red;
            int latestFiredIndex = -1;

            // Licensed electronic documents look at the decks first. Among explosive decks that
            // are mask-enabled and past Surface, a deck still in Hole state replaces an after-fire
            // deck, and among Hole decks the later firing time wins; otherwise the first
            // qualifying deck stays. States 3, 2, 2 with times 10, 40, 30 pick deck 1.
            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards && docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
            {
                for (int i = 0; i < mDeckArrayFiringState.Count; i++)
                {
                    if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        // Decks beyond the mask's length are treated as disabled.
                        if (i < mDeckArrayFiringMask.Count && mDeckArrayFiringMask[i] == DECK_ARRAY_FIRING_MASK_ENABLED)
                        {
                            if (mDeckArrayFiringState[i] > (int)eHoleTimingState.Surface)
                            {
                                if (latestFiredIndex >= 0)
                                {
                                    if (mDeckArrayFiringState[latestFiredIndex] > (int)eHoleTimingState.Hole && mDeckArrayFiringState[i] == (int)eHoleTimingState.Hole)
                                    {
                                        latestFiredIndex = i;
                                    }
                                    else if (mDeckArrayFiringState[latestFiredIndex] == (int)eHoleTimingState.Hole && mDeckArrayFiringState[i] == (int)eHoleTimingState.Hole)
                                    {
                                        if (mDeckArrayFiringTime[latestFiredIndex] < mDeckArrayFiringTime[i])
                                        {
                                            latestFiredIndex = i;
                                        }
                                    }
                                }
                                else
                                {
                                    latestFiredIndex = i;
                                }
                            }
                        }
                    }
                }
                // A fired deck makes its Z timing zone's fired colour the collar colour.
                if (latestFiredIndex >= 0)
                {
                    if (mDeckArrayFiringState[latestFiredIndex] >= (int)eHoleTimingState.Hole)
                    {
                        zoneFiredFlag = true;
                        zoneColour = docSettings.ChargeStandardLookup.GetZTimingZoneFiredColour(mDeckArrayZTimingZones[latestFiredIndex]);
                        unFiredZonesPresentFlag = false;
                    }
                }
                else
                {
                    // With no qualifying deck the zone flag is still set, but unfired zones are
                    // marked, so both colour switches below are skipped. The collar stays in the
                    // background colour and the hole-level timing state is not shown.
                    zoneFiredFlag = true;
                    zoneColour = this.Colour.SystemColor;
                    unFiredZonesPresentFlag = true;
                }
            }

            // The hole-level state is used only outside licensed SurfaceElectronic documents;
            // inside them every path above sets the zone flag.
            if (!zoneFiredFlag)
            {
                switch (mTimingState)
                {
                    // Normal keeps the background collar and draws the icon in the pen colour.
                    case eHoleTimingState.Normal:
                        iconColor = this.Colour.SystemColor;
                        break;
                    // Surface fills the collar yellow and enlarges it by the surface scale factor,
                    // and the icon turns black against the fill.
                    case eHoleTimingState.Surface:
                        circFig.HatchProperties.Solid2dTransparency = 255;
                        circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                        circFig.HatchProperties.FillColor.IsBackGround = false;
                        circFig.PenColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                        circFig.PenColor.IsBackGround = false;
                        circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                        iconColor = IconTimingStateColor[(int)mTimingState];
                        break;
                    case eHoleTimingState.Hole:
                        // In toe-circle mode with tracks visible, the collar is drawn like a
                        // surface-fired hole (yellow, surface scale) while the toe circle carries
                        // the red. With tracks frozen the collar itself turns red at the hole
                        // scale. Expanded-track mode uses red at the surface scale.
                        if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                        {
                            if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks))
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[1];
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = HoleFillTimingStateColor[1];
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            }
                            else
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            }
                        }
                        else
                        {
                            circFig.HatchProperties.Solid2dTransparency = 255;
                            circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                            circFig.HatchProperties.FillColor.IsBackGround = false;
                            circFig.PenColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                            circFig.PenColor.IsBackGround = false;
                            circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                        }
                        iconColor = IconTimingStateColor[(int)mTimingState];
                        break;
                    // After-fire follows the same layout as Hole, with dark red in place of red.
                    case eHoleTimingState.HoleAfterFire:
                        if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                        {
                            if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks))
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[1];
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = HoleFillTimingStateColor[1];
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            }
                            else
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            }
                        }
                        else
                        {
                            circFig.HatchProperties.Solid2dTransparency = 255;
                            circFig.HatchProperties.FillColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                            circFig.HatchProperties.FillColor.IsBackGround = false;
                            circFig.PenColor.SystemColor = HoleFillTimingStateColor[(int)mTimingState];
                            circFig.PenColor.IsBackGround = false;
                            circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                        }
                        iconColor = IconTimingStateColor[(int)mTimingState];
                        break;
                    default:
                        break;
                }
            }
            else
            { 
                // Same layout as the hole-level cases, coloured with the chosen deck's Z zone
                // colour instead of the state tables. The icon colour is looked up by the deck's
                // state.
                if (!unFiredZonesPresentFlag)
                {
                    switch ((eHoleTimingState)mDeckArrayFiringState[latestFiredIndex])
                    {
                        case eHoleTimingState.Hole:
                            if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                            {
                                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks))
                                {
                                    circFig.HatchProperties.Solid2dTransparency = 255;
                                    circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                    circFig.HatchProperties.FillColor.IsBackGround = false;
                                    circFig.PenColor.SystemColor = zoneColour;
                                    circFig.PenColor.IsBackGround = false;
                                    circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                                }
                                else
                                {
                                    circFig.HatchProperties.Solid2dTransparency = 255;
                                    circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                    circFig.HatchProperties.FillColor.IsBackGround = false;
                                    circFig.PenColor.SystemColor = zoneColour;
                                    circFig.PenColor.IsBackGround = false;
                                    circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                }
                            }
                            else
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = zoneColour;
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            }
                            iconColor = IconTimingStateColor[mDeckArrayFiringState[latestFiredIndex]];
                            break;
                        case eHoleTimingState.HoleAfterFire:
                            if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                            {
                                if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks))
                                {
                                    circFig.HatchProperties.Solid2dTransparency = 255;
                                    circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                    circFig.HatchProperties.FillColor.IsBackGround = false;
                                    circFig.PenColor.SystemColor = zoneColour;
                                    circFig.PenColor.IsBackGround = false;
                                    circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                                }
                                else
                                {
                                    circFig.HatchProperties.Solid2dTransparency = 255;
                                    circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                    circFig.HatchProperties.FillColor.IsBackGround = false;
                                    circFig.PenColor.SystemColor = zoneColour;
                                    circFig.PenColor.IsBackGround = false;
                                    circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                }
                            }
                            else
                            {
                                circFig.HatchProperties.Solid2dTransparency = 255;
                                circFig.HatchProperties.FillColor.SystemColor = zoneColour;
                                circFig.HatchProperties.FillColor.IsBackGround = false;
                                circFig.PenColor.SystemColor = zoneColour;
                                circFig.PenColor.IsBackGround = false;
                                circFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            }
                            iconColor = IconTimingStateColor[mDeckArrayFiringState[latestFiredIndex]];
                            break;
                        default:
                            break;
                    }
                }
            }

            // A highlighted hole forces the same transparency value that the fired states set.
            if (HighLight)
            {
                circFig.HatchProperties.Solid2dTransparency = 255;
            }

            // The caller draws the icon in this colour.
            return iconColor;
        }

        //**********************************
        // DrawExpandedHoleTrack
        //
        // Meaning of fields in deck arrays:
        //     Lengths 

        //     Types 
        //             0 - Air
        //             1 - Stemming
        //             2 - Water
        //             3 - Water with packaging
        //             4 - Explosive, Bulk
        //             5 - Explosive, Packaged

        //     ZTimingZones
        //             0 - None index
        //             Non-zero values point into the ZTimingZone dataset

        //     FiringStates
        //             0 - Normal         = No timing
        //             1 - Surface fired  = Fired by surface detonator
        //             2 - Hole fired     = Fired by downhole primer at (extrapolated) surface firing time
        //             3 - Hole flight    = Fired by downhole primer at calculated (extrapolated) time

        //     FireTimes
        //             timings in milliseconds

        //     FiringMask
        //             0 - Blasthole deck firing state and timings should not be updated
        //             1 - Blasthole deck firing state and timings can be updated normally

        //     ExplosiveMasses (Bulk Explosive masses in kg or lbs accounting for annulus)

        //     ExplosiveDensity (bulk explosives in kg/m3 or lbs/ft3)

        //     ExplosivePkgDia (packaged explosives diameters in m or ft)

        void DrawExpandedHoleTrack(vdEntities entities, bpDocumentSettings docSettings, bool isExplode, double adjustedRadius, double yOffset)
        {  
            // Unlicensed: one line runs from collar to toe. Once the hole is in Hole state or
            // later, the line is cut at the uncharged length from the collar, and a second line
            // covers the charged part down to the toe. Length 10 with uncharged 3 gives a 3-unit
            // upper line and a 7-unit lower line.
            if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // Create line object for full blasthole                    
                vdLine lineFig = new vdLine();
                lineFig.MatchProperties(this, this.Document);
                lineFig.LineWeight = VdConstLineWeight.vdLnWt000;
                entities.AddItem(lineFig);
                lineFig.StartPoint = new gPoint(0, 0, 0);
				lineFig.EndPoint.CopyFrom(mHoleToePointInternal);
				// When the uncharged length is not shorter than the hole, the line keeps its full
				// length and the second line has zero length at the toe.
				if(mTimingState >= eHoleTimingState.Hole)
				{
					if(mHoleLength > mUnchargedLength)
					{
						// The distance is measured from the line's start, which is the collar.
						gPoint trackShift = GetPointOnLine(lineFig, mUnchargedLength);
						lineFig.EndPoint = trackShift;
					}
				}
                lineFig.HighLight = HighLight;
                // Normal takes the hole's pen. Fired states use the uncharged table, so the upper
                // part stays yellow and turns gray after fire.
                switch (mTimingState)
                {
                    case eHoleTimingState.Normal:
                        lineFig.PenColor.CopyFrom(this.PenColor);
                        break;

                    case eHoleTimingState.Surface:
                    case eHoleTimingState.Hole:
                    case eHoleTimingState.HoleAfterFire:
                        lineFig.PenColor.SystemColor = HoleTrackUnChargedFillTimingStateColor[(int)mTimingState];
                        break;

                    default:
                        break;
                }
                // A white pen is switched to the foreground flag, so the library draws it in its
                // foreground colour instead of a fixed white.
                if (lineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                {
                    lineFig.PenColor.IsForGround = true;
                }

                // Surface-fired holes get no charged line; the charged part appears once the hole
                // fires.
                if(mTimingState >= eHoleTimingState.Hole)
				{
					// Create line object for blast part of hole track
					vdLine unchargedlineFig = new vdLine();
					unchargedlineFig.MatchProperties(this, this.Document);
					unchargedlineFig.LineWeight = VdConstLineWeight.vdLnWt000;
					entities.AddItem(unchargedlineFig);
                
					unchargedlineFig.StartPoint.CopyFrom(lineFig.EndPoint);
					unchargedlineFig.EndPoint.CopyFrom(mHoleToePointInternal);     
					unchargedlineFig.HighLight = HighLight;
                
                        
					// Red while in Hole state, gray after fire.
					unchargedlineFig.PenColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)mTimingState];

					if (unchargedlineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
					{
						unchargedlineFig.PenColor.IsForGround = true;
					}
					// Only a hole in Hole state gets the thick fired width. After fire the line
					// returns to the thin weight it was created with.
					if (mTimingState == eHoleTimingState.Hole)
					{
						unchargedlineFig.LineWeight = classHelperFunctions.HoleTieWidthToLineWeight(GlobalSettingsManager.GlobalSettings.HoleTrackFiredLineWidth);
					}
				}
            }
            else
            {
                // Create line objects for each deck                  
                double currentDeckTop = 0;
                // The reference line runs from the toe to the collar, so every deck and detonator
                // distance is measured up from the toe. It is never added to the entities; it only
                // positions points.
                vdLine deckLineFig = new vdLine();
                deckLineFig.EndPoint = new gPoint(0, 0, 0);
                deckLineFig.StartPoint.CopyFrom(mHoleToePointInternal);

                for (int trackDeckIndex = 0; trackDeckIndex < mDeckArrayLengths.Count; trackDeckIndex++)
                {
                    // Deck extents add up and are clipped to the hole length. Length 10 with decks
                    // 3, 4, 5 gives spans 0–3, 3–7 and 7–10, and a fourth deck would start at 12,
                    // beyond 10, and end the loop.
                    double currentDeckBottom = currentDeckTop + mDeckArrayLengths[trackDeckIndex];
                    if (currentDeckBottom > mHoleLength) currentDeckBottom = mHoleLength;
                    if (currentDeckTop > currentDeckBottom) break;                    
                    
                    vdLine trackDeckLineFig = new vdLine();
                    trackDeckLineFig.MatchProperties(this, this.Document);
                    entities.AddItem(trackDeckLineFig);
                    
                    trackDeckLineFig.StartPoint = GetPointOnLine(deckLineFig, currentDeckTop);
                    trackDeckLineFig.EndPoint = GetPointOnLine(deckLineFig, currentDeckBottom);                   

                    ChargeStandardGlobals.eDeckType deckType = (ChargeStandardGlobals.eDeckType)(mDeckArrayTypes[trackDeckIndex]);
                    eHoleTimingState deckTimingState = (eHoleTimingState)(mDeckArrayFiringState[trackDeckIndex]);

                    // Every deck first takes its deck-type colour. Only explosive decks are then
                    // recoloured by state or get detonators.
                    trackDeckLineFig.PenColor.SystemColor = ChargeStandardGlobals.DeckTypeFillColours[(int)deckType];

                    if (deckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        deckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {

                        // A fired deck first takes the uncharged colour, then Hole and after-fire
                        // replace it with the charged colour. In SurfaceElectronic documents a
                        // Hole deck uses its Z zone's fired colour, and only Hole decks get the
                        // thick line.
                        switch (deckTimingState)
                        {
                            case eHoleTimingState.Normal:
                                break;
                            case eHoleTimingState.Surface:
                            case eHoleTimingState.Hole:
                            case eHoleTimingState.HoleAfterFire:
                                trackDeckLineFig.PenColor.SystemColor = HoleTrackUnChargedFillTimingStateColor[(int)deckTimingState];
                                break;
                            default:
                                break;
                        }
                        if (trackDeckLineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                        {
                            trackDeckLineFig.PenColor.IsForGround = true;
                        }

                        if (deckTimingState >= eHoleTimingState.Hole)
                        {
                            if (deckTimingState >= eHoleTimingState.HoleAfterFire)
                            {
                                trackDeckLineFig.PenColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)deckTimingState];
                            }
                            else
                            {
                                if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                                {
                                    trackDeckLineFig.PenColor.SystemColor = docSettings.ChargeStandardLookup.GetZTimingZoneFiredColour(mDeckArrayZTimingZones[trackDeckIndex]);
                                }
                                else
                                {
                                    trackDeckLineFig.PenColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)deckTimingState];
                                }
                            }
                            if (trackDeckLineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                            {
                                trackDeckLineFig.PenColor.IsForGround = true;
                            }
                            if (deckTimingState == eHoleTimingState.Hole)
                            {
                                trackDeckLineFig.LineWeight = classHelperFunctions.HoleTieWidthToLineWeight(GlobalSettingsManager.GlobalSettings.HoleTrackFiredLineWidth);
                            }
                        }

                        bool zTimingZoneToUse = true;
                        // While contours, relief or electronic timing calculation is showing and
                        // some Z zones are active, decks outside the active zones lose their
                        // detonator labels. The detonator markers are still drawn.
                        if (docSettings.ContoursVisible || docSettings.ReliefVisible || docSettings.ElectronicTimingCalculate.InMode)
                        {
                            if (docSettings.ActiveZZones.Count > 0)
                            {
                                int currentZTimingZoneID = mDeckArrayZTimingZones[trackDeckIndex];
                                if (!docSettings.ActiveZZones.Contains(currentZTimingZoneID))
                                {
                                    zTimingZoneToUse = false;
                                }
                            }
                        }

                        // Exploded output leaves out detonators and their labels.
                        if (!isExplode)
                        {
                            for (int detonatorIndex = 0; detonatorIndex < mDetonatorArrayDecks.Count; detonatorIndex++)
                            {                                
                                if (mDetonatorArrayDecks[detonatorIndex] == trackDeckIndex)
                                {
                                    // A detonator's position is relative to its deck, so the
                                    // deck's start distance from the toe is added: 0.5 into a deck
                                    // that starts at 3 lands 3.5 from the toe.
                                    double detonatorDepthFromSurfaceShifted = mDetonatorArrayPositions[detonatorIndex] + currentDeckTop;

                                    // Create detonator circle (on stake hole circle)
                                    vdCircle detonatorFig = new vdCircle();
                                    detonatorFig.MatchProperties(this, this.Document);
                                    entities.AddItem(detonatorFig);
                                    detonatorFig.Radius = Math.Min(adjustedRadius / 4.0, HOLE_MAX_DETONATOR_RADIUS);
                                    detonatorFig.Center = GetPointOnLine(deckLineFig, detonatorDepthFromSurfaceShifted);

                                    detonatorFig.PenColor.SystemColor = HOLE_DETONATOR_COLOUR;
                                    detonatorFig.HatchProperties = mHatchPropertiesDetonator;
                                    detonatorFig.HatchProperties.FillColor.SystemColor = HOLE_DETONATOR_COLOUR;
                                    detonatorFig.HatchProperties.FillMode = VdConstFill.VdFillModeSolidHatch;
                                   
                                    detonatorFig.AlignToView = true;

                                    if (!mHideText && zTimingZoneToUse)
                                    {
                                        // Add hole text that is stacked around the detonator
                                        double holeTextRadius = this.Radius * 2.0 * GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;

                                        // Hole fired text
                                        // If (not) hole fired text layer is frozen
                                        if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingHoleFiredText))
                                        {
                                            // Uses the firing time to use only when that entry
                                            // exists and is 0 or more; otherwise "~".
                                            string firingTimeStringToUse = (mDetonatorArrayFiringTimesToUse.Count > detonatorIndex && mDetonatorArrayFiringTimesToUse[detonatorIndex] >= 0) ? mDetonatorArrayFiringTimesToUse[detonatorIndex].ToString() : HOLE_NO_TIMING_STRING;
                                            // Labels form a stair-step. With N detonators,
                                            // detonator i sits (N − i − 1) × 0.35 text heights to
                                            // the right of, and (N − i − 1) × 1.35 heights below,
                                            // yOffset. With three detonators, index 2 sits at
                                            // yOffset and index 0 sits 0.7 heights right and 2.7
                                            // lower. The 1.35 matches AddHoleText's line spacing.
                                            AddHoleText(entities, null, firingTimeStringToUse, System.Drawing.Color.Red, false, adjustedRadius, true, true, holeTextRadius * ((mDetonatorArrayDecks.Count - detonatorIndex - 1) * 0.35), yOffset + holeTextRadius * (detonatorIndex - mDetonatorArrayDecks.Count + 1) * 1.35);
                                        }
                                                 
                                        // Hookup Text 
                                        // If (not) hookup text layer is frozen
                                        if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HookupText))
                                        {                                            
                                            // The base text must parse as an integer. Every
                                            // occurrence of it in the display text is replaced by
                                            // base plus detonator index, so base "12" with display
                                            // "A12" gives "A12", "A13" and "A14" for three
                                            // detonators. A non-numeric base draws no hookup
                                            // labels.
                                            int baseHookupTextAsInt = -1;
                                            // Only add text when the base hookup text is parseable as an int
                                            if (int.TryParse(mHookupText, out baseHookupTextAsInt))
                                            {
                                                // Number the hookup text by detonator
                                                string hookupText = this.HookupTextDisplay.Replace(mHookupText, (baseHookupTextAsInt + detonatorIndex).ToString());

                                                // Hookup labels use the same offsets but extend to
                                                // the left (right is false), opposite the firing
                                                // times.
                                                AddHoleText(entities, null, hookupText, System.Drawing.Color.Green, false, adjustedRadius, false, true, holeTextRadius * ((mDetonatorArrayDecks.Count - detonatorIndex - 1) * 0.35), yOffset + holeTextRadius * (detonatorIndex - mDetonatorArrayDecks.Count + 1) * 1.35);
                                            }
                                        }                                       
                                    }
                                }
                            }
                        }                        
                    }

                    // Advances by the unclipped deck length, so once the total passes the hole
                    // length the loop ends on the next deck.
                    currentDeckTop += mDeckArrayLengths[trackDeckIndex];
                }
            }
        }

        //**********************************
        // DrawToeCircleHoleTrack
        //**********************************
        void DrawToeCircleHoleTrack(vdEntities entities, bpDocumentSettings docSettings, bool isExplode, double adjustedRadius)
        {  
            // Unlicensed: a hole in Hole state gets a filled circle at the toe, sized by the hole
            // scale factor, in the charged colour. A collar-to-toe line is added in every state.
            if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                if (mTimingState == eHoleTimingState.Hole)
                { 
                    vdCircle holeTrackFig = new vdCircle();
                    holeTrackFig.MatchProperties(this, this.Document);
                    entities.AddItem(holeTrackFig);
                    holeTrackFig.Center.CopyFrom(mHoleToePointInternal);
                    holeTrackFig.Radius = adjustedRadius;
                    holeTrackFig.HatchProperties = mHatchPropertiesHoleTrackCircle;
                    holeTrackFig.HatchProperties.Solid2dTransparency = 255;
                    holeTrackFig.HatchProperties.FillColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)mTimingState];
                    holeTrackFig.PenColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)mTimingState];
                    holeTrackFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                    holeTrackFig.AlignToView = true;

                    if (holeTrackFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        holeTrackFig.PenColor.IsForGround = true;
                    }
                    if (holeTrackFig.HatchProperties.FillColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        holeTrackFig.HatchProperties.FillColor.IsForGround = true;
                    }
                }

                
                // Create line from surface to circle centre                    
                vdLine lineFig = new vdLine();
                lineFig.MatchProperties(this, this.Document);
                lineFig.LineWeight = VdConstLineWeight.vdLnWt000;
                entities.AddItem(lineFig);
                lineFig.StartPoint = new gPoint(0, 0, 0);//HoleOrigin
                lineFig.EndPoint.CopyFrom(mHoleToePointInternal);
                lineFig.HighLight = HighLight;
                // Normal uses the hole's pen. Surface and Hole use the charged table (yellow, then
                // red). After-fire keeps the pen set by MatchProperties.
                switch (mTimingState)
                {
                    case eHoleTimingState.Normal:
                        lineFig.PenColor.CopyFrom(this.PenColor);
                        break;

                    case eHoleTimingState.Surface:
                    case eHoleTimingState.Hole:
                        lineFig.PenColor.SystemColor = HoleTrackChargedFillTimingStateColor[(int)mTimingState];
                        break;

                    default:
                        break;
                }
                if (lineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                {
                    lineFig.PenColor.IsForGround = true;
                }
            }
            else
            {
                // Licensed: the collar-to-toe line keeps the hole's pen colour. Each detonator in
                // an explosive deck is drawn at its depth: a small white marker while the deck is
                // Normal, or a filled circle at the hole scale in the deck's fired colour once the
                // deck has fired.
                vdLine lineFig = new vdLine();
                lineFig.MatchProperties(this, this.Document);
                lineFig.LineWeight = VdConstLineWeight.vdLnWt000;
                entities.AddItem(lineFig);
                lineFig.StartPoint = new gPoint(0, 0, 0);
                lineFig.EndPoint.CopyFrom(mHoleToePointInternal);
                lineFig.HighLight = HighLight;
                lineFig.PenColor.CopyFrom(this.PenColor);
                if (lineFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                {
                    lineFig.PenColor.IsForGround = true;
                }

                // Create line objects for each deck
                double currentDeckTop = 0;
                // Reference line from toe to collar, used only to place detonators by distance
                // from the toe.
                vdLine deckLineFig = new vdLine();
                deckLineFig.EndPoint = new gPoint(0, 0, 0);
                deckLineFig.StartPoint.CopyFrom(mHoleToePointInternal);
                for (int trackDeckIndex = 0; trackDeckIndex < mDeckArrayLengths.Count; trackDeckIndex++)
                {
                    double currentDeckBottom = currentDeckTop + mDeckArrayLengths[trackDeckIndex];
                    if (currentDeckBottom > mHoleLength) currentDeckBottom = mHoleLength;

                    if (currentDeckTop > currentDeckBottom) break;                     

                    ChargeStandardGlobals.eDeckType deckType = (ChargeStandardGlobals.eDeckType)(mDeckArrayTypes[trackDeckIndex]);
                    eHoleTimingState deckTimingState = (eHoleTimingState)(mDeckArrayFiringState[trackDeckIndex]);
                    // Fired colour per deck: the Z zone's colour for Hole, gray for after-fire,
                    // otherwise the collar line's pen colour.
                    System.Drawing.Color penColour = lineFig.PenColor.SystemColor;
                    if (mDeckArrayFiringState[trackDeckIndex] == (int)eHoleTimingState.Hole)
                    {
                        penColour = docSettings.ChargeStandardLookup.GetZTimingZoneFiredColour(mDeckArrayZTimingZones[trackDeckIndex]);
                    }
                    else if (mDeckArrayFiringState[trackDeckIndex] == (int)eHoleTimingState.HoleAfterFire)
                    {
                            penColour = HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.HoleAfterFire];
                    }

                    if (deckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        deckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {

                        for (int detonatorIndex = 0; detonatorIndex < mDetonatorArrayDecks.Count; detonatorIndex++)
                        {
                            if (mDetonatorArrayDecks[detonatorIndex] == trackDeckIndex)
                            {
                                double detonatorDepthFromSurfaceShifted = mDetonatorArrayPositions[detonatorIndex] + currentDeckTop;
                                
                                // Exploded output leaves out all detonator figures.
                                if (!isExplode)
                                {
                                    if (deckTimingState <= eHoleTimingState.Normal)
                                    {
                                        //Add detonator circle (on stake hole circle)
                                        vdCircle detonatorFig = new vdCircle();
                                        detonatorFig.MatchProperties(this, this.Document);
                                        entities.AddItem(detonatorFig);
                                        detonatorFig.Radius = Math.Min(adjustedRadius / 4.0, HOLE_MAX_DETONATOR_RADIUS);
                                        detonatorFig.Center = GetPointOnLine(deckLineFig, detonatorDepthFromSurfaceShifted);

                                        detonatorFig.PenColor.SystemColor = HOLE_DETONATOR_COLOUR;
                                        detonatorFig.HatchProperties = mHatchPropertiesDetonator;
                                        detonatorFig.HatchProperties.FillColor.SystemColor = HOLE_DETONATOR_COLOUR;
                                        detonatorFig.HatchProperties.FillMode = VdConstFill.VdFillModeSolidHatch;
                                        detonatorFig.AlignToView = true;

                                    }
                                    else
                                    {
                                        // Main Hole Track Toe Circle Display
                                        vdCircle detonatorFig = new vdCircle();
                                        detonatorFig.MatchProperties(this, this.Document);
                                        entities.AddItem(detonatorFig);                                        
                                        detonatorFig.Radius = adjustedRadius * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                        detonatorFig.Center = GetPointOnLine(deckLineFig, detonatorDepthFromSurfaceShifted);

                                        detonatorFig.PenColor.SystemColor = penColour;
                                        detonatorFig.HatchProperties = mHatchPropertiesDetonator;
                                        detonatorFig.HatchProperties.FillColor.SystemColor = penColour;
                                        detonatorFig.HatchProperties.FillMode = VdConstFill.VdFillModeSolidHatch;
                                        detonatorFig.AlignToView = true;
                                    }
                                }
                            }
                        }                        
                    }
                    currentDeckTop += mDeckArrayLengths[trackDeckIndex];
                }
            }
        }

        //**********************************
        // DrawDummyHole
        //**********************************
        double DrawDummyHole(vdEntities entities, bpDocumentSettings docSettings)
        {  
            // Dummy holes are sized from the document's largest hole radius, not their own, so
            // every dummy matches the biggest hole. Radius changes refresh that document value.
            double innerRadius = docSettings.LargestHoleRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
            
            vdCircle circFig = new vdCircle();
            circFig.MatchProperties(this, this.Document);
            entities.AddItem(circFig);
            // Filled and outlined in the background colour, so the mark is drawn over a clean
            // patch.
            circFig.PenColor.IsBackGround = true;
            circFig.Radius = innerRadius;
            circFig.HatchProperties = mHatchPropertiesBaseCircle;
            circFig.HatchProperties.Solid2dTransparency = 255;
            circFig.HatchProperties.FillColor.IsBackGround = true;

            // The 45° offsets put the diagonal ends on the circle: a radius of 1 gives ±0.707.
            double xCross = innerRadius * Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(45));
            double yCross = innerRadius * Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(45));
            
            // Cross Divider
            vdLine crossFig = new vdLine();

            // Add top
            crossFig.MatchProperties(this, this.Document);
            // The eight-spoke mark is two diagonals plus a horizontal and a vertical line through
            // the centre. It is drawn at +STACKED_CUSTOM_FIGURE_OFFSET here and again at the
            // negative offset below, and every line is in the foreground colour.
            entities.AddItem(crossFig);
            crossFig.StartPoint = new gPoint(0 - xCross, 0 + yCross, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            crossFig.EndPoint = new gPoint(0 + xCross, 0 - yCross, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            crossFig.PenColor.CopyFrom(this.Colour);
            crossFig.PenColor.IsForGround = true;
            
            // Add bottom
            vdLine subCrossAFig = new vdLine();
            subCrossAFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossAFig);
            subCrossAFig.StartPoint = new gPoint(0 + xCross, 0 + yCross, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossAFig.EndPoint = new gPoint(0 - xCross, 0 - yCross, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossAFig.PenColor.CopyFrom(this.Colour);
            subCrossAFig.PenColor.IsForGround = true;
            
            // Add left
            vdLine subCrossBFig = new vdLine();
            subCrossBFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossBFig);
            subCrossBFig.StartPoint = new gPoint(0 - innerRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossBFig.EndPoint = new gPoint(0 + innerRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossBFig.PenColor.CopyFrom(this.Colour);
            subCrossBFig.PenColor.IsForGround = true;
            
            // Add right
            vdLine subCrossCFig = new vdLine();
            subCrossCFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossCFig);
            subCrossCFig.StartPoint = new gPoint(0, 0 - innerRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossCFig.EndPoint = new gPoint(0, 0 + innerRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossCFig.PenColor.CopyFrom(this.Colour);
            subCrossCFig.PenColor.IsForGround = true;

            // Cross Divider
            vdLine crossDummyFig = new vdLine();
            // Top
            crossDummyFig.MatchProperties(this, this.Document);
            // The same four lines at the negative offset.
            entities.AddItem(crossDummyFig);
            crossDummyFig.StartPoint = new gPoint(0 - xCross, 0 + yCross, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            crossDummyFig.EndPoint = new gPoint(0 + xCross, 0 - yCross, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            crossDummyFig.PenColor.CopyFrom(this.Colour);
            crossDummyFig.PenColor.IsForGround = true;

            // Bottom
            vdLine subCrossDuFig = new vdLine();
            subCrossDuFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossDuFig);
            subCrossDuFig.StartPoint = new gPoint(0 + xCross, 0 + yCross, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossDuFig.EndPoint = new gPoint(0 - xCross, 0 - yCross, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossDuFig.PenColor.CopyFrom(this.Colour);
            subCrossDuFig.PenColor.IsForGround = true;
            
            // Left
            vdLine subCrossEpFig = new vdLine();
            subCrossEpFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossEpFig);
            subCrossEpFig.StartPoint = new gPoint(0 - innerRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossEpFig.EndPoint = new gPoint(0 + innerRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossEpFig.PenColor.CopyFrom(this.Colour);
            subCrossEpFig.PenColor.IsForGround = true;
            
            // Right
            vdLine subCrossFFig = new vdLine();
            subCrossFFig.MatchProperties(this, this.Document);
            entities.AddItem(subCrossFFig);
            subCrossFFig.StartPoint = new gPoint(0, 0 - innerRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossFFig.EndPoint = new gPoint(0, 0 + innerRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
            subCrossFFig.PenColor.CopyFrom(this.Colour);
            subCrossFFig.PenColor.IsForGround = true;

            return innerRadius;
        }

        //**********************************
        // DrawHoleIcon
        //**********************************
        void DrawHoleIcon(vdEntities entities, Color iconColor, double iconRadius)
        {  
            // Hole Icon
            switch (mIconType)
            {
                // Every icon is drawn twice, once at +STACKED_CUSTOM_FIGURE_OFFSET and once at the
                // negative offset. Filled shapes use a separate hatch object for each copy, and a
                // white icon colour switches the pen to the foreground flag.
                case eHoleIconType.Circle:
                    vdCircle circFig = new vdCircle();
                    circFig.MatchProperties(this, this.Document);
                    entities.AddItem(circFig);
                    circFig.PenColor.FromSystemColor(iconColor);
                    if (circFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        circFig.PenColor.IsForGround = true;
                    }
                    circFig.Radius = iconRadius;
                    // Circle outlines use twice the hole's pen width.
                    circFig.PenWidth = PenWidth * 2.0;
                    circFig.Center.z = GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET;

                    circFig = new vdCircle();
                    circFig.MatchProperties(this, this.Document);
                    entities.AddItem(circFig);
                    circFig.PenColor.FromSystemColor(iconColor);
                    if (circFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        circFig.PenColor.IsForGround = true;
                    }
                    circFig.Radius = iconRadius;
                    circFig.PenWidth = PenWidth * 2.0;
                    circFig.Center.z = -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET;
                    break;
                // Same as Circle, with the upper copy filled through Icon1 and the lower copy
                // through Icon2, both in the icon colour.
                case eHoleIconType.CircleFilled:
                    vdCircle circFigFilled = new vdCircle();
                    circFigFilled.MatchProperties(this, this.Document);
                    entities.AddItem(circFigFilled);
                    circFigFilled.PenColor.FromSystemColor(iconColor);
                    if (circFigFilled.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        circFigFilled.PenColor.IsForGround = true;
                    }
                    circFigFilled.Radius = iconRadius;
                    circFigFilled.PenWidth = PenWidth * 2.0;
                    circFigFilled.HatchProperties = mHatchPropertiesIcon1;
                    circFigFilled.HatchProperties.FillColor.FromSystemColor(iconColor);
                    circFigFilled.Center.z = GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET;

                    circFigFilled = new vdCircle();
                    circFigFilled.MatchProperties(this, this.Document);
                    entities.AddItem(circFigFilled);
                    circFigFilled.PenColor.FromSystemColor(iconColor);
                    if (circFigFilled.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        circFigFilled.PenColor.IsForGround = true;
                    }
                    circFigFilled.Radius = iconRadius;
                    circFigFilled.PenWidth = PenWidth * 2.0;
                    circFigFilled.HatchProperties = mHatchPropertiesIcon2;
                    circFigFilled.HatchProperties.FillColor.FromSystemColor(iconColor);
                    circFigFilled.Center.z = -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET;
                    break;
                case eHoleIconType.TriangleDown:
                    // The vertices lie on a circle of radius iconRadius: the apex at (0, -r) and
                    // the other two at (±r·sin60, r·cos60) ≈ (±0.866r, 0.5r), which makes an
                    // equilateral triangle. The first vertex is repeated to close the outline.
                    double triXOffset = iconRadius * Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(60));
                    double triYOffset = iconRadius * Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(60));
                       
                    vdPolyline triFigDown = new vdPolyline();
                    triFigDown.MatchProperties(this, this.Document);
                    entities.AddItem(triFigDown);
                    triFigDown.VertexList.Add(new gPoint(0, 0 - iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0 - triXOffset, 0 + triYOffset, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0 + triXOffset, 0 + triYOffset, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0, 0 - iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.PenColor.FromSystemColor(iconColor);
                    if (triFigDown.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        triFigDown.PenColor.IsForGround = true;
                    }
                    triFigDown.HatchProperties = mHatchPropertiesIcon1; 
                    triFigDown.HatchProperties.FillColor.FromSystemColor(iconColor);

                    triFigDown = new vdPolyline();
                    triFigDown.MatchProperties(this, this.Document);
                    entities.AddItem(triFigDown);
                    triFigDown.VertexList.Add(new gPoint(0, 0 - iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0 - triXOffset, 0 + triYOffset, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0 + triXOffset, 0 + triYOffset, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.VertexList.Add(new gPoint(0, 0 - iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigDown.PenColor.FromSystemColor(iconColor);
                    if (triFigDown.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        triFigDown.PenColor.IsForGround = true;
                    }
                    triFigDown.HatchProperties = mHatchPropertiesIcon2;
                    triFigDown.HatchProperties.FillColor.FromSystemColor(iconColor);
                    break;
                case eHoleIconType.TriangleUp:
                    // The mirror of TriangleDown: apex at (0, r), base at y = -0.5r.
                    double triUpXOffset = iconRadius * Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(60));
                    double triUpYOffset = iconRadius * Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(60));

                    vdPolyline triFigUp = new vdPolyline();
                    triFigUp.MatchProperties(this, this.Document);
                    entities.AddItem(triFigUp);
                    triFigUp.VertexList.Add(new gPoint(0, 0 + iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0 - triUpXOffset, 0 - triUpYOffset, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0 + triUpXOffset, 0 - triUpYOffset, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0, 0 + iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.PenColor.FromSystemColor(iconColor);
                    if (triFigUp.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        triFigUp.PenColor.IsForGround = true;
                    }
                    triFigUp.HatchProperties = mHatchPropertiesIcon1;
                    triFigUp.HatchProperties.FillColor.FromSystemColor(iconColor);

                    triFigUp = new vdPolyline();
                    triFigUp.MatchProperties(this, this.Document);
                    entities.AddItem(triFigUp);
                    triFigUp.VertexList.Add(new gPoint(0, 0 + iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0 - triUpXOffset, 0 - triUpYOffset, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0 + triUpXOffset, 0 - triUpYOffset, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.VertexList.Add(new gPoint(0, 0 + iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    triFigUp.PenColor.FromSystemColor(iconColor);
                    if (triFigUp.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        triFigUp.PenColor.IsForGround = true;
                    }
                    triFigUp.HatchProperties = mHatchPropertiesIcon2;
                    triFigUp.HatchProperties.FillColor.FromSystemColor(iconColor);

                    break;
                case eHoleIconType.Square:
                    // Corners at ±r·cos45 make a square inscribed in the circle with side r·√2,
                    // about 1.414 for r = 1. It has no hatch, so it is drawn as an outline.
                    double sqXS = iconRadius * Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(45));
                    double sqYS = iconRadius * Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(45));

                    vdPolyline sqFig = new vdPolyline();
                    sqFig.MatchProperties(this, this.Document);
                    entities.AddItem(sqFig);
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 + sqYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 - sqYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 + sqXS, 0 - sqYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 + sqXS, 0 + sqYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 + sqYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.PenColor.FromSystemColor(iconColor);
                    if (sqFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        sqFig.PenColor.IsForGround = true;
                    }
                    
                    sqFig = new vdPolyline();
                    sqFig.MatchProperties(this, this.Document);
                    entities.AddItem(sqFig);
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 + sqYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 - sqYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 + sqXS, 0 - sqYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 + sqXS, 0 + sqYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.VertexList.Add(new gPoint(0 - sqXS, 0 + sqYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    sqFig.PenColor.FromSystemColor(iconColor);
                    if (sqFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        sqFig.PenColor.IsForGround = true;
                    }
                    break;
                case eHoleIconType.Diamond:
                    // Vertices on the axes at distance r, forming a square rotated 45°. Like
                    // Square it is an outline only.
                    vdPolyline diaFig = new vdPolyline();
                    diaFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaFig);
                    diaFig.VertexList.Add(new gPoint(0, 0 + iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0 - iconRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0, 0 - iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0 + iconRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0, 0 + iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.PenColor.FromSystemColor(iconColor);
                    if (diaFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaFig.PenColor.IsForGround = true;
                    }
                    
                    diaFig = new vdPolyline();
                    diaFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaFig);
                    diaFig.VertexList.Add(new gPoint(0, 0 + iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0 - iconRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0, 0 - iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0 + iconRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.VertexList.Add(new gPoint(0, 0 + iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET));
                    diaFig.PenColor.FromSystemColor(iconColor);
                    if (diaFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaFig.PenColor.IsForGround = true;
                    }
                    break;
                case eHoleIconType.Cross:
                    // A plus sign, one horizontal and one vertical line of length 2r.
                    vdLine crossFig = new vdLine();
                    
                    // Add X
                    crossFig.MatchProperties(this, this.Document);
                    entities.AddItem(crossFig);
                    crossFig.StartPoint = new gPoint(0 - iconRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    crossFig.EndPoint = new gPoint(0 + iconRadius, 0, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    crossFig.PenColor.FromSystemColor(iconColor);
                    if (crossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        crossFig.PenColor.IsForGround = true;
                    }
                                        
                    // Add Y
                    vdLine subCrossFig = new vdLine();
                    subCrossFig.MatchProperties(this, this.Document);
                    entities.AddItem(subCrossFig);
                    subCrossFig.StartPoint = new gPoint(0, 0 - iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    subCrossFig.EndPoint = new gPoint(0, 0 + iconRadius, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    subCrossFig.PenColor.FromSystemColor(iconColor);
                    if (subCrossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        subCrossFig.PenColor.IsForGround = true;
                    }

                    // Bottom Set
                    crossFig = new vdLine();                    
                    // Add X
                    crossFig.MatchProperties(this, this.Document);
                    entities.AddItem(crossFig);
                    crossFig.StartPoint = new gPoint(0 - iconRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    crossFig.EndPoint = new gPoint(0 + iconRadius, 0, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    crossFig.PenColor.FromSystemColor(iconColor);
                    if (crossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        crossFig.PenColor.IsForGround = true;
                    }
                    
                    subCrossFig = new vdLine();                    
                    // Add Y
                    subCrossFig.MatchProperties(this, this.Document);
                    entities.AddItem(subCrossFig);
                    subCrossFig.StartPoint = new gPoint(0, 0 - iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    subCrossFig.EndPoint = new gPoint(0, 0 + iconRadius, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    subCrossFig.PenColor.FromSystemColor(iconColor);
                    if (subCrossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        subCrossFig.PenColor.IsForGround = true;
                    }
                    break;
                case eHoleIconType.CrossDiagonal:
                    // An X made of the two diagonals of the inscribed square.
                    double diaCrossXS = iconRadius * Math.Cos(VectorDraw.Geometry.Globals.DegreesToRadians(45));
                    double diaCrossYS = iconRadius * Math.Sin(VectorDraw.Geometry.Globals.DegreesToRadians(45));

                    vdLine diaCrossFig = new vdLine();
                    diaCrossFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaCrossFig);
                    diaCrossFig.StartPoint = new gPoint(0 - diaCrossXS, 0 + diaCrossYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossFig.EndPoint = new gPoint(0 + diaCrossXS, 0 - diaCrossYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossFig.PenColor.FromSystemColor(iconColor);
                    if (diaCrossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaCrossFig.PenColor.IsForGround = true;
                    }
                    
                    vdLine diaCrossAFig = new vdLine();
                    diaCrossAFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaCrossAFig);
                    diaCrossAFig.StartPoint = new gPoint(0 + diaCrossXS, 0 + diaCrossYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossAFig.EndPoint = new gPoint(0 - diaCrossXS, 0 - diaCrossYS, GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossAFig.PenColor.FromSystemColor(iconColor);
                    if (diaCrossAFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaCrossAFig.PenColor.IsForGround = true;
                    }

                    diaCrossFig = new vdLine();
                    diaCrossFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaCrossFig);
                    diaCrossFig.StartPoint = new gPoint(0 - diaCrossXS, 0 + diaCrossYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossFig.EndPoint = new gPoint(0 + diaCrossXS, 0 - diaCrossYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossFig.PenColor.FromSystemColor(iconColor);
                    if (diaCrossFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaCrossFig.PenColor.IsForGround = true;
                    }
                    
                    diaCrossAFig = new vdLine();
                    diaCrossAFig.MatchProperties(this, this.Document);
                    entities.AddItem(diaCrossAFig);
                    diaCrossAFig.StartPoint = new gPoint(0 + diaCrossXS, 0 + diaCrossYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossAFig.EndPoint = new gPoint(0 - diaCrossXS, 0 - diaCrossYS, -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                    diaCrossAFig.PenColor.FromSystemColor(iconColor);
                    if (diaCrossAFig.PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    {
                        diaCrossAFig.PenColor.IsForGround = true;
                    }
                    break;
                // An icon type with no case draws no icon.
                default:
                    break;
            }
        }

        //**********************************
        // AddHoleText
        //**********************************
        double AddHoleText(vdEntities entities, vdLayer layer, string textStr, System.Drawing.Color colour, bool printBlack, double iconRadius, bool right, bool below, double xOffset, double yOffset)
        {  
            // Wraps a system colour in a vdColor for the main overload.
            return AddHoleText(entities, layer, textStr, new vdColor(colour), printBlack, iconRadius, right, below, xOffset, yOffset);
        }

        double AddHoleText(vdEntities entities, vdLayer layer, string textStr, vdColor colour, bool printBlack, double iconRadius, bool right, bool below, double xOffset, double yOffset)
        {  
            // Text is built in hole-local coordinates. A corner just outside the collar circle is
            // chosen, mirrored by the right and below flags, shifted by the offsets, and finally
            // rotated around the hole centre together with the text.
            vdText textFig = new vdText();
            textFig.MatchProperties(this, this.Document);
            textFig.setDocumentDefaults();
            entities.AddItem(textFig);

            textFig.setDocumentDefaults();
            
            if (layer != null)
            {
                textFig.Layer = layer;
            }

            // The height comes from the unscaled Radius: radius 0.1 with a text scale of 2 gives a
            // height of 0.4 and a returned spacing of 0.54.
            textFig.Height = this.Radius * 2.0 * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;

            // The corner follows the collar size DrawHoleFiring uses for the same state, so the
            // text clears an enlarged fired circle. A state with no case here keeps the text's
            // default insertion point.
            switch (mTimingState)
            {
                case eHoleTimingState.Normal:
                    textFig.InsertionPoint = new gPoint(iconRadius, 0 - iconRadius, 0);
                    break;
                case eHoleTimingState.Surface:
                    textFig.InsertionPoint = new gPoint(iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor, 0 - (iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor), 0);
                    break;
                case eHoleTimingState.Hole:
                case eHoleTimingState.HoleAfterFire:
                    if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                    {
                        if (!classHelperFunctions.GetLayerFrozenState(this.Document, BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks))
                        {
                            textFig.InsertionPoint = new gPoint(iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor, 0 - (iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor), 0);
                        }
                        else
                        {
                            textFig.InsertionPoint = new gPoint(iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor, 0 - (iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor), 0);
                        }
                    }
                    else
                    {
                        textFig.InsertionPoint = new gPoint(iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor, 0 - (iconRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor), 0);
                    }
                    break;
            }
           
            // A left-hand label mirrors x, and an upper label mirrors y, so the lower-right corner
            // (0.3, -0.3) becomes (-0.3, 0.3) for upper-left text.
            if (!right)
            {
                textFig.InsertionPoint.x = 0 - textFig.InsertionPoint.x;
            }
            
            if (!below)
            {
                textFig.InsertionPoint.y = 0 - textFig.InsertionPoint.y;
            }
            
            // The offsets are added before rotation, so a whole stack turns as one unit with
            // TextRotation.
            textFig.InsertionPoint.y += yOffset;
            textFig.InsertionPoint.x += xOffset;
            
            textFig.PenColor.CopyFrom(colour);
            // The foreground flag is set unless all of these hold: the model layout is active, the
            // text is not print-black while printing, and the colour is not white. Paper layouts,
            // white text, and print-black text during printing therefore use the foreground
            // colour.
            if (!(this.Document.ActiveLayOut.IsModel && (!printBlack || !bpDocumentSettings.GetDocumentSettingsObject(this.Document).Printing.InMode) && textFig.PenColor.SystemColor.ToArgb() != Color.White.ToArgb()))
            {
                textFig.PenColor.IsForGround = true;
            }

            textFig.TextString = textStr;
            // Right-hand text is left-justified so it grows away from the icon. Text below is
            // top-justified so it hangs from the insertion point; text above sits on its baseline.
            textFig.HorJustify = (right ? VdConstHorJust.VdTextHorJustLeft : VdConstHorJust.VdTextHorJustRight);
            textFig.VerJustify = (below ? VdConstVerJust.VdTextVerJustTop : VdConstVerJust.VdTextVerJustBaseLine);

            textFig.Rotation = mTextRotation;
            textFig.InsertionPoint = RotateTextPoint(textFig.InsertionPoint);

            // Line spacing for stacking: 1.35 times the text height.
            return textFig.Height * 1.35;
        }

        //**********************************
        // OnDocumentSelected
        //**********************************
        protected override void OnDocumentSelected(vdDocument document)
        {   
            base.OnDocumentSelected (document);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        //******************************************
        // InitializeProperties
        //******************************************
        public override void InitializeProperties()
        {
            // Make sure the variables are set first
            mRadius = 1.0;
            base.InitializeProperties();
        }

        //******************************************
        // ForceDataReload
        //******************************************
        public void ForceDataReload()
        {
            // Asks the hole product and, when licensed, every detonator product to reload its
            // data.
            if (mProductData != null)
            {
                mProductData.ForceDataReload();
            }
            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                if (mDetonatorArrayProductDataList != null)
                {
                    foreach (bpVdProductData productData in mDetonatorArrayProductDataList)
                    {
                        productData.ForceDataReload();
                    }
                }
            }
        }

        //******************************************
        // Update
        //******************************************
        public override void Update()
        {   
            // Runs the base update, refreshes the product data, then pads the per-deck state
            // arrays.
            base.Update();

            if (mProductData != null)
            {
                mProductData.Update();
            }

            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                if (mDetonatorArrayProductDataList != null)
                {
                    foreach (bpVdProductData productData in mDetonatorArrayProductDataList)
                    {
                        productData.Update();
                    }
                }
            }

            // Update deck array fields
            if (mDeckArrayFiringState.Count < mDeckArrayLengths.Count)
            {
                // A short array is rebuilt, not extended: existing entries are dropped and every
                // deck is set to Normal, so three decks with two stored states become Normal,
                // Normal, Normal. A longer array is left alone, and the firing mask is not padded,
                // which is why its readers check its length.
                mDeckArrayFiringState.RemoveAll();
                for (int i = 0; i < mDeckArrayLengths.Count; i++)
                {
                    mDeckArrayFiringState.AddItem((int)eHoleTimingState.Normal);
                }
            }
            if (mDeckArrayFiringTime.Count < mDeckArrayLengths.Count)
            {
                // Firing times are rebuilt the same way, with 0 ms for every deck.
                mDeckArrayFiringTime.RemoveAll();
                for (int i = 0; i < mDeckArrayLengths.Count; i++)
                {
                    mDeckArrayFiringTime.AddItem(0);
                }
            }
        }

        //********************************
        // MatchProperties
        // Called by Copy(), CopyAs()
        //********************************
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            // Used when copying a hole. The base copies the shared figure properties, then every
            // hole field is taken from the source; a source that is not a hole stops after the
            // base.
            base.MatchProperties(_from, thisdocument);

            bpHole fromHole = _from as bpHole;
            
            if (fromHole == null)
                return;
            
            // Most values go through their setters, so each one records history, recomputes the
            // toe where needed and rebuilds. Origin must come before ZOffset: the Origin setter
            // forces z to the current offset, and only the later ZOffset call applies the source's
            // height.
            this.Radius = fromHole.Radius;
            this.IsDummyHole = fromHole.IsDummyHole;
            this.Origin = fromHole.Origin;
            this.TimingState = fromHole.TimingState;
            this.IconType = fromHole.IconType;
            this.HoleDropType = fromHole.HoleDropType;
            this.HoleDrop = fromHole.HoleDrop;
            this.HoleBearing = fromHole.HoleBearing;
            this.HoleLength = fromHole.HoleLength;
            this.UnchargedLength = fromHole.UnchargedLength;
            // The field is copied directly because the ExplosiveDensity getter returns 0 while a
            // charge standard is in use; reading it would lose the stored density.
            this.mExplosiveDensity = fromHole.mExplosiveDensity;
            this.HoleToePointInternal.CopyFrom(fromHole.HoleToePointInternal);
            this.ZOffset = fromHole.ZOffset;
            this.HoleId = fromHole.HoleId;
            
            // Only the three ids are copied; this hole keeps its own product object.
            this.ProductData.ProductRangeId = fromHole.ProductData.ProductRangeId;
            this.ProductData.ProductTypeId = fromHole.ProductData.ProductTypeId;
            this.ProductData.ProductId = fromHole.ProductData.ProductId;

            this.TextRotation = fromHole.TextRotation;
            this.HideText = fromHole.HideText;
            // Records the source's handle so a grip move of this copy can find the figures linked
            // to the source.
            this.OriginalHandleForMove = fromHole.HandleId;
            this.HoleFiringTime = fromHole.HoleFiringTime;
            this.HoleFiringCompletionTime = fromHole.HoleFiringCompletionTime;
            this.SurfaceFiringTime = fromHole.SurfaceFiringTime;

            // Setting ChargeStandardId runs the charge standard lookup for this hole and picks a
            // product. The deck and detonator arrays copied below then replace whatever that
            // lookup produced.
            this.ChargeStandardId = fromHole.ChargeStandardId;
            this.ChargeStandardInUse = fromHole.ChargeStandardInUse;
            this.ChargeStandardLengthOutOfRange = fromHole.ChargeStandardLengthOutOfRange;
            
            // The arrays are cleared and refilled, not reassigned, so this hole keeps its own
            // array objects.
            this.mDeckArrayLengths.RemoveAll();
            this.mDeckArrayLengths.AddRange(fromHole.mDeckArrayLengths);
            this.mDeckArrayTypes.RemoveAll();
            this.mDeckArrayTypes.AddRange(fromHole.mDeckArrayTypes);
            this.mDeckArrayZTimingZones.RemoveAll();
            this.mDeckArrayZTimingZones.AddRange(fromHole.mDeckArrayZTimingZones);
            this.mDeckArrayFiringState.RemoveAll();
            this.mDeckArrayFiringState.AddRange(fromHole.mDeckArrayFiringState);
            this.mDeckArrayFiringTime.RemoveAll();
            this.mDeckArrayFiringTime.AddRange(fromHole.mDeckArrayFiringTime);
            this.mDeckArrayFiringMask.RemoveAll();
            this.mDeckArrayFiringMask.AddRange(fromHole.mDeckArrayFiringMask);
            this.mDeckArrayExplosiveMassQ.RemoveAll();
            this.mDeckArrayExplosiveMassQ.AddRange(fromHole.mDeckArrayExplosiveMassQ);
            this.mDeckArrayExplosiveDensity.RemoveAll();
            this.mDeckArrayExplosiveDensity.AddRange(fromHole.mDeckArrayExplosiveDensity);
            this.mDeckArrayExplosivePkgDia.RemoveAll();
            this.mDeckArrayExplosivePkgDia.AddRange(fromHole.mDeckArrayExplosivePkgDia);

            this.mDetonatorArrayPositions.RemoveAll();
            this.mDetonatorArrayPositions.AddRange(fromHole.mDetonatorArrayPositions);
            this.mDetonatorArrayDeckOffsetFiringTimes.RemoveAll();
            this.mDetonatorArrayDeckOffsetFiringTimes.AddRange(fromHole.mDetonatorArrayDeckOffsetFiringTimes);
            this.mDetonatorArrayCalculatedFiringTimes.RemoveAll();
            this.mDetonatorArrayCalculatedFiringTimes.AddRange(fromHole.mDetonatorArrayCalculatedFiringTimes);
            this.mDetonatorArrayFiringTimesToUse.RemoveAll();
            this.mDetonatorArrayFiringTimesToUse.AddRange(fromHole.mDetonatorArrayFiringTimesToUse);
            this.mDetonatorArrayDecks.RemoveAll();
            this.mDetonatorArrayDecks.AddRange(fromHole.mDetonatorArrayDecks);
            this.mDetonatorArrayProductRangeId.RemoveAll();
            this.mDetonatorArrayProductRangeId.AddRange(fromHole.mDetonatorArrayProductRangeId);
            this.mDetonatorArrayProductTypeId.RemoveAll();
            this.mDetonatorArrayProductTypeId.AddRange(fromHole.mDetonatorArrayProductTypeId);
            this.mDetonatorArrayProductId.RemoveAll();
            this.mDetonatorArrayProductId.AddRange(fromHole.mDetonatorArrayProductId);

            // The list copies references, so both holes then share the same bpVdProductData
            // objects.
            this.mDetonatorArrayProductDataList.Clear();
            this.mDetonatorArrayProductDataList.AddRange(fromHole.mDetonatorArrayProductDataList);

            this.HoleXYZone = fromHole.HoleXYZone;
        }

        //********************************
        // Transformby
        //********************************
        public override void Transformby(Matrix mat)
        {
            // An identity matrix changes nothing, so the method returns before touching the shape.
            if (mat.IsUnitMatrix())
                return;

            Matrix mECS = this.ECSMatrix * mat;
            MatrixProperties prop = mECS.Properties;

            // Apply base method to this object
            base.Transformby(mat);
        }

        //********************************
        // GetGripPoints Property
        //********************************
        public override gPoints GetGripPoints()
        {
            // A single grip at the local origin, mapped to world coordinates by the ECS matrix,
            // which is the collar; dragging it moves the whole hole.
            gPoints pts = new gPoints();
            
            // Add the center of this blasthole as a grip point
            gPoint tempHoleCenterPoint = new gPoint();
            pts.Add(tempHoleCenterPoint);
            this.ECSMatrix.Transform(pts);

            return pts;
        }

        //********************************
        // MoveGripPointsAt
        // called by the grip move command
        //********************************
        public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {   
            bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
            // Grip moves are ignored during playback or when the document has no settings. An
            // empty index list or a zero move also returns early.
            if ( settings != null && !settings.Playback.InMode)
            {
                if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0)) return;

                Matrix mat = new Matrix();
                // The whole hole is translated by the drag amount through Transformby.
                mat.TranslateMatrix(dx, dy, dz);

                // find the GEC points and transform the matrix to get into the objects ECS	
                gPoints GripPoints = this.GetGripPoints();
                this.ECSMatrix.GetInvertion().Transform(GripPoints);
                Transformby(mat);

                // After the move, linked figures collected for the grip move are re-pointed at the
                // new collar when their stored hole handle equals OriginalHandleForMove. A tie
                // checks its start handle before its end handle.
                foreach (vdFigure tempFigure in classHelperFunctions.GripPointMoveExtraItems)
                {
                    if (tempFigure.Deleted) continue;

                    if (tempFigure is bpHoleTie)
                    {
                        bpHoleTie bpHoleTie = tempFigure as bpHoleTie;
                        if (bpHoleTie.HoleHandleStart.Value == OriginalHandleForMove)
                            bpHoleTie.MoveStartOrEndPointDuringGripMove(true, this.Origin);
                        else if (bpHoleTie.HoleHandleEnd.Value == OriginalHandleForMove)
                            bpHoleTie.MoveStartOrEndPointDuringGripMove(false, this.Origin);
                    }
                    else if (tempFigure is bpInitiationPoint)
                    {
                        bpInitiationPoint bpInitPoint = tempFigure as bpInitiationPoint;
                        if (bpInitPoint.HoleHandle.Value == OriginalHandleForMove)
                            bpInitPoint.MovePointDuringGripMove(this.Origin);
                    }
                    else if (tempFigure is bpWireupStart)
                    {
                        bpWireupStart bpWireupS = tempFigure as bpWireupStart;
                        if (bpWireupS.HoleHandle.Value == OriginalHandleForMove)
                            bpWireupS.MovePointDuringGripMove(this.Origin);
                    }
                }

                // Rebuilds the hole after the move.
                Update();
            }
        }

        //*************************************
        // IsTableObjectDependOn
        // called when deleting a layer, linetype, text style, or hatch
        // to check whether this object depends on that layer, linetype, text style, hatch
        // return true if yes, else false
        //*************************************
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted hole never keeps a table in use. Otherwise the base references are
            // checked, then each hatch object, so a table used only by a hatch still counts.
            if (this.Deleted) return false;

            if (base.IsTableObjectDependOn(table)) return true;

            if (mHatchPropertiesBaseCircle != null)
                if (mHatchPropertiesBaseCircle.IsTableObjectDependOn(table)) return true;

            if (mHatchPropertiesIcon1 != null)
                if (mHatchPropertiesIcon1.IsTableObjectDependOn(table)) return true; 
				
            if (mHatchPropertiesIcon2 != null)
                if (mHatchPropertiesIcon2.IsTableObjectDependOn(table)) return true;

            if (mHatchPropertiesHoleTrackCircle != null)
                if (mHatchPropertiesHoleTrackCircle.IsTableObjectDependOn(table)) return true;

            if (mHatchPropertiesDetonator != null)
                if (mHatchPropertiesDetonator.IsTableObjectDependOn(table)) return true;

            return false;
        }

        //*************************************
        // GetTableDependecies
        // called to get all the table objects (eg.: layers, linetypes, text style, hatch) that this object references
        //*************************************
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early once a search for one particular object has found it. Otherwise it
            // gathers the base references, then those of each hatch object.
            if (args.BreakOnObject != null)
                if (args.IsObjectFound) return;

            if (this.Deleted) return;

            base.GetTableDependecies(args);

            if (mHatchPropertiesBaseCircle != null)
                mHatchPropertiesBaseCircle.GetTableDependecies(args);

            if (mHatchPropertiesIcon1 != null)
                mHatchPropertiesIcon1.GetTableDependecies(args);

            if (mHatchPropertiesIcon2 != null)
                mHatchPropertiesIcon2.GetTableDependecies(args);

            if (mHatchPropertiesHoleTrackCircle != null)
                mHatchPropertiesHoleTrackCircle.GetTableDependecies(args);

            if (mHatchPropertiesDetonator != null)
                mHatchPropertiesDetonator.GetTableDependecies(args);
        }    

        //*****************************************
        // SetHoleFiredStateTimingPosition
        //*****************************************
        public bool SetHoleFiredStateTimingPosition(int timing, BlastSet blastSet, PlayBackHoleInstance holePBInst, bool fullReset)
        {  
            // Turns a playback time into timing states and returns true when anything changed. A
            // hole is timed only when both its surface and hole times are set, and each later
            // threshold overrides the earlier one. Surface 25, hole 125 and detonation period 50
            // give Normal at 20, Surface at 25–124, Hole at 125–174 and after-fire from 175.
            bool modd = false;
            eHoleTimingState newTiming = eHoleTimingState.Normal;

            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // Licensed: each deck gets its own state, and all decks start at Normal.
                List<eHoleTimingState> newDeckTimingArray = new List<eHoleTimingState>();
                for (int i = 0; i < mDeckArrayFiringTime.Count;  i++)
                {
                    newDeckTimingArray.Add(eHoleTimingState.Normal);
                }

                // When either hole time is unset, every deck and the hole stay Normal.
                if (mSurfaceFiringTime != HOLE_TIMING_DISABLED && mHoleFiringTime != HOLE_TIMING_DISABLED)
                {
                    for (int i = 0; i < mDeckArrayFiringTime.Count; i++)
                    {
                        // Only mask-enabled explosive decks can fire. A deck is Hole once its own
                        // time has passed, and after-fire once its time plus the detonation period
                        // has passed, which needs expanded-track mode and a positive period.
                        if (i < mDeckArrayFiringMask.Count && mDeckArrayFiringMask[i] == DECK_ARRAY_FIRING_MASK_ENABLED)
                        {
                            if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                if (mDeckArrayFiringTime[i] <= timing)
                                {
                                    newDeckTimingArray[i] = eHoleTimingState.Hole;
                                }
                                if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength &&
                                    GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod > 0)
                                {
                                    if (mDeckArrayFiringTime[i] + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod <= timing)
                                    {
                                        newDeckTimingArray[i] = eHoleTimingState.HoleAfterFire;
                                    }
                                }
                            }
                        }
                    }

                    // Thresholds are applied in order, so the latest one reached wins.
                    if (mSurfaceFiringTime <= timing)
                    {
                        newTiming = eHoleTimingState.Surface;
                    }

                    if (mHoleFiringTime <= timing)
                    {
                        newTiming = eHoleTimingState.Hole;
                    }

                    if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength &&
                        GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod > 0)
                    {
                        if (mHoleFiringTime + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod <= timing)
                        {
                            newTiming = eHoleTimingState.HoleAfterFire;
                        }
                    }
                }
                else
                {
                    newTiming = eHoleTimingState.Normal;
                }

                bool deckTimingChange = false;

                // Stored deck states are overwritten only where they differ, and any difference
                // counts as a change even when the hole state stays the same.
                for (int i = 0; i < mDeckArrayFiringState.Count; i++)
                {
                    if (mDeckArrayFiringState[i] != (int)newDeckTimingArray[i])
                    {
                        mDeckArrayFiringState[i] = (int)newDeckTimingArray[i];
                        deckTimingChange = true;
                    }
                }

                // On a change, the TimingState setter rebuilds the hole. With a blast set, the
                // hole is invalidated, and the ties and initiation points linked to it by handle
                // are updated and invalidated so they redraw in the new state.
                if ((this.TimingState != newTiming) || deckTimingChange)
                {
                    modd = true;
                    this.TimingState = newTiming;

                    if (blastSet != null)
                    {
                        this.Invalidate();

                        foreach (bpHoleTie tie in blastSet.HoleTieList)
                        {
                            if (tie.HoleHandleStart == this.Handle || tie.HoleHandleEnd == this.Handle)
                            {
                                tie.Update();
                                tie.Invalidate();
                            }
                        }
                        foreach (bpInitiationPoint point in blastSet.InitiationPointList)
                        {
                            if (point.HoleHandle == this.Handle)
                            {
                                point.Update();
                                point.Invalidate();
                            }
                        }
                    }
                }
            }
            else
            {
                // Unlicensed: the same thresholds for the hole only, with no deck states.
                if (mSurfaceFiringTime != HOLE_TIMING_DISABLED && mHoleFiringTime != HOLE_TIMING_DISABLED)
                {
                    if (mSurfaceFiringTime <= timing)
                    {
                        newTiming = eHoleTimingState.Surface;
                    }

                    if (mHoleFiringTime <= timing)
                    {
                        newTiming = eHoleTimingState.Hole;
                    }

                    if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength &&
                        GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod > 0)
                    {
                        if (mHoleFiringTime + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod <= timing)
                        {
                            newTiming = eHoleTimingState.HoleAfterFire;
                        }
                    }
                }
                else
                {
                    newTiming = eHoleTimingState.Normal;
                }

                if (this.TimingState != newTiming)
                {
                    modd = true;
                    this.TimingState = newTiming;

                    if (blastSet != null)
                    {
                        this.Invalidate();

                        foreach (bpHoleTie tie in blastSet.HoleTieList)
                        {
                            if (tie.HoleHandleStart == this.Handle || tie.HoleHandleEnd == this.Handle)
                            {
                                tie.Update();
                                tie.Invalidate();
                            }
                        }
                        foreach (bpInitiationPoint point in blastSet.InitiationPointList)
                        {
                            if (point.HoleHandle == this.Handle)
                            {
                                point.Update();
                                point.Invalidate();
                            }
                        }
                    }
                }
            }
            return modd;
        }

        //*************************************
        // RemoveRelatedObjects
        // called to delete this hole's related objects
        //*************************************
        public void RemoveRelatedObjects(vdDocument doc)
        {  
            // Marks as deleted every initiation point, hole tie and incremental timing arrow in
            // the model that refers to this hole's handle at either end. Figures already deleted
            // are skipped.
            if (!HoleSuspendDeleteObjects)
            { 
                //Iterate through all model objects
                foreach (vdFigure tempFigure in doc.Model.Entities)
                {
                    if (tempFigure.Deleted) continue;

                    if (tempFigure is bpInitiationPoint) // Check if this is an initiation point
                    {                        
                        bpInitiationPoint temp = (tempFigure as bpInitiationPoint);
                        
                        if (temp.HoleHandle == this.Handle)
                        {
                            temp.Deleted = true;
                        }
                    }
                    else if (tempFigure is bpHoleTie) // Check if this is a hole tie
                    {
                        bpHoleTie temp = (tempFigure as bpHoleTie);

                        if (temp.HoleHandleStart == this.Handle || temp.HoleHandleEnd == this.Handle)
                        {
                            temp.Deleted = true;
                        }
                    }
                    else if (tempFigure is bpEDCalcIncrementalTimingArrow)
                    {
                        bpEDCalcIncrementalTimingArrow temp = (tempFigure as bpEDCalcIncrementalTimingArrow);

                        if (temp.HoleHandleStart == this.Handle || temp.HoleHandleEnd == this.Handle)
                        {
                            temp.Deleted = true;
                        }
                    }
                }
            }
        }

        //*************************************
        // AddRelatedObjects
        //*************************************
        public void AddRelatedObjects(vdDocument doc, vdSelection selectionSet)
        {
        }

        //*************************************
        // AdjustRelatedObjects
        //*************************************
        public void AdjustRelatedObjects(vdDocument doc, string vPropertyName, bool obeyOrigin)
        {
        }

        //**************************************
        // CalculateDeckExplosiveMass
        //**************************************
        public double CalculateDeckExplosiveMass(bpDocumentSettings docSettings, double deckLength, double holeDia, double explosiveDensity)
        {
            // Mass of a cylindrical deck: area × length × density. In metric the density × 1000 is
            // kg/m³, so diameter 0.1, length 5 and density 1.2 give 0.007854 × 5 × 1200 ≈ 47.1 kg.
            // In imperial the density is scaled by the lb/ft³ factor named inline. It reads no
            // hole fields.
            double explosiveMass = 0.0; //in kg or lbs
            if (docSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                explosiveMass = ((Math.PI * Math.Pow(holeDia, 2)) / 4.0) * deckLength * (explosiveDensity * 1000.0); //kg/m3
            }
            else
            {
                explosiveMass = ((Math.PI * Math.Pow(holeDia, 2)) / 4.0) * deckLength * explosiveDensity * 62.42796; //lb/ft3
            }
            return explosiveMass;
        }

        //*************************************
        // IsDeckMasterExplosiveDeck
        //*************************************
        public bool IsDeckMasterExplosiveDeck(int deckIndex)
        {
            // An explosive deck is the master when no explosive deck in the same connected charge
            // fires strictly earlier. The charge extends across explosive, InertAir and
            // InertGasBag decks and stops at any other type. With types Bulk, InertAir, Bulk,
            // other and times 100, -, 80, deck 2 is the master; deck 0 is not, since deck 2 fires
            // at 80, before 100.
            bool isMasterExplosive = false;
            if (mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
            {
                bool lowerFired = false;
                // Scans toward index 0 first, passing over explosive decks that fire later, and
                // scans toward the end only when nothing earlier was found.
                for (int i = deckIndex - 1; i >= 0; i--)
                {
                    if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        if (mDeckArrayFiringTime[i] < mDeckArrayFiringTime[deckIndex])
                        {
                            lowerFired = true;
                            break;
                        }
                    }
                    else if (mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertAir &&
                             mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertGasBag)
                    {
                        break;
                    }
                }
                // Equal times do not count as earlier, so two decks firing together are both
                // masters. Non-explosive decks are never masters.
                if (!lowerFired)
                {
                    for (int i = deckIndex + 1; i < mDeckArrayTypes.Count; i++)
                    {
                        if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                            mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                        {
                            if (mDeckArrayFiringTime[i] < mDeckArrayFiringTime[deckIndex])
                            {
                                lowerFired = true;
                                break;
                            }
                        }
                        else if (mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertAir &&
                                 mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            break;
                        }
                    }
                }
                if (!lowerFired)
                {
                    isMasterExplosive = true;
                }
            }
            return isMasterExplosive;
        }

        //*************************************
        // IsDeckSlaveExplosiveDeck
        //*************************************
        public bool IsDeckSlaveExplosiveDeck(int masterDeckIndex, int deckIndex)
        {
            // True when deckIndex is an explosive deck that can be reached from masterDeckIndex
            // through explosive, InertAir and InertGasBag decks in either direction; any other
            // type ends the search. Firing times are not compared, and a deckIndex equal to the
            // master gives false because both scans start beside it. With types Bulk, InertAir,
            // Bulk and master 2, deck 0 is a slave.
            bool isSlaveExplosive = false;
            if (mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
            {
                if (mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                    mDeckArrayTypes[deckIndex] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    for (int i = masterDeckIndex - 1; i >= 0; i--)
                    {
                        if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                            mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                        {
                            if (i == deckIndex)
                            {
                                isSlaveExplosive = true;
                                break;
                            }
                        }
                        else if (mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertAir &&
                                 mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertGasBag)
                        {
                            break;
                        }
                    }
                    if (!isSlaveExplosive)
                    {
                        // The upward scan runs only when the downward scan did not reach the deck.
                        for (int i = masterDeckIndex + 1; i < mDeckArrayTypes.Count; i++)
                        {
                            if (mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                mDeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                if (i == deckIndex)
                                {
                                    isSlaveExplosive = true;
                                    break;
                                }
                            }
                            else if (mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertAir &&
                                     mDeckArrayTypes[i] != (int)ChargeStandardGlobals.eDeckType.InertGasBag)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return isSlaveExplosive;
        }

        //*****************************************
        // Explode
        //*****************************************
        public override vdEntities Explode()
        {  
            // Builds a standalone copy of the drawing in an unregistered collection. Undo
            // recording is paused while the figures are generated.
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(this.Document);

            if (this.Document != null) this.Document.UndoHistory.PushEnable(false);

            // A frozen layer gives an empty collection.
            if (!this.Layer.Frozen)
            {					
                ObjectFigureEntitiesFill(ref entities, true);

                // Translate all the entities to the hole origin
                Matrix mat = new Matrix();
                // The figures are generated in hole-local coordinates around (0,0,0), so they are
                // moved by the collar position to land in place.
                mat.TranslateMatrix(this.Origin);
                foreach (vdFigure tempFigure in entities)
                {
                    tempFigure.Transformby(mat);
                }
            }

            if (this.Document != null) this.Document.UndoHistory.PopEnable();

            return entities;
        }

        //************************************
        // GetLowestPrimerTimingPointforZTimingZone
        //************************************
        public gPoint GetLowestPrimerTimingPointforZTimingZone(long timingZoneIdToUse)
        {
            int primerIndex = 0;
            // Overload that discards the detonator index.
            return GetLowestPrimerTimingPointforZTimingZone(timingZoneIdToUse, ref primerIndex);
        }

        public gPoint GetLowestPrimerTimingPointforZTimingZone(long timingZoneIdToUse, ref int PrimerIndex)
        {  
            // Among detonators whose deck belongs to the given Z zone, finds the one with the
            // lowest deck-offset firing time and returns its world position on the toe-to-collar
            // line. The detonator's index goes out through PrimerIndex.
            gPoint returnPoint = null;

            // A loaded hole has its toe offset from the file but the calculated flag unset, so the
            // first call recomputes it.
            if (!mHoleToePointCalcDone)
            {
                CalculateHoleToePoint();
            }

            int lowestIndex = -1;
            int lowestTiming = 0;
           
            for (int i = 0; i < mDetonatorArrayPositions.Count; i++)
            {
                int detonatorArrayDeckIndex = mDetonatorArrayDecks[i];
                
                if (mDeckArrayZTimingZones[detonatorArrayDeckIndex] == timingZoneIdToUse)
                {
                    // The first match is always taken. A later one replaces it only with a
                    // strictly lower time, so ties keep the earlier detonator, and a detonator
                    // with no time entry is chosen only if it is the first match.
                    if (lowestIndex == -1 || (i < mDetonatorArrayDeckOffsetFiringTimes.Count && mDetonatorArrayDeckOffsetFiringTimes[i] < lowestTiming))
                    {
                        lowestIndex = i;
                        if (i < mDetonatorArrayDeckOffsetFiringTimes.Count)
                        {
                            lowestTiming = mDetonatorArrayDeckOffsetFiringTimes[i];
                        }
                    }
                }
            }

            if (lowestIndex >= 0)
            {
                // The position is found along a world-coordinate line from the toe to the collar.
                if (mHoleLength > 0)
                {
                    vdLine holeVector = new vdLine();
                    holeVector.StartPoint = this.HoleToePoint;
                    holeVector.EndPoint = this.Origin;

                    double deckTop = 0;
                    // The distance from the toe is the length of all lower-indexed decks plus the
                    // detonator's position: decks of 3 and 4 with a detonator 0.5 into deck 1 give
                    // 3.5. GetPointOnLine clamps the result to the line.
                    for (int i = 0; i < mDetonatorArrayDecks[lowestIndex]; i++)
                    {
                        deckTop += mDeckArrayLengths[i];
                    }
                    returnPoint = GetPointOnLine(holeVector, deckTop + mDetonatorArrayPositions[lowestIndex]);
                }
                else
                {
                    // A zero-length hole puts the primer at the collar and reports index 0.
                    returnPoint = (gPoint)this.Origin.Clone();
                    lowestIndex = 0;
                }
            }
            else
            {
                // With no detonator in the zone, the result is the collar and the index is -1.
                returnPoint = (gPoint)this.Origin.Clone();
            }

            PrimerIndex = lowestIndex;
            return returnPoint;
        }

        //*******************************************
        // PropertyGridFilterOut
        //*******************************************
        public void PropertyGridFilterOut(VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid, PropertyPreFilterOutEventArgs e)
        {  
            // Hides grid rows that do not apply. Without the licence, the charge standard and XY
            // zone rows go. With it, SurfaceNonElectric documents lose the XY zone row, and other
            // document types lose the product and in-hole delay rows.
            if (this.Document != null)
            {
                if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    if (e.PropertyDescriptor.Name == "ChargeStandardName" ||
                        e.PropertyDescriptor.Name == "ChargeStandardInUseDisplay" ||
                        e.PropertyDescriptor.Name == "ChargeStandardLengthOutOfRangeDisplay" ||
                        e.PropertyDescriptor.Name == "HoleXYZoneDisplay")
                    {
                        e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                    }
                }
                else
                {
                   bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                   if (docSettings != null)
                   {  
                       if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                       {
                           if (e.PropertyDescriptor.Name == "HoleXYZoneDisplay")
                           {
                               e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                           }
                       }
                       else
                       {
                           if(e.PropertyDescriptor.Name == "AssignedProductData" ||
                              e.PropertyDescriptor.Name == "InHoleDelayTimeDisplay")
                           {
                               e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                           }
                       }
                   }
                }
            }
        }

        //*******************************************
        // PropertyGridItemsPropertiesChanged
        //*******************************************
        public void PropertyGridItemsPropertiesChanged(VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            // Only property names that change geometry or charge trigger the recalculation, and
            // names are compared without regard to case.
            if (string.Compare(e.PropertyEnum.Property.Name, "ZOffset", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "Origin", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "HoleDropType", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "HoleDrop", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "HoleBearing", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "HoleLength", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "UnchargedLength", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "ExplosiveDensity", true) == 0 ||
                string.Compare(e.PropertyEnum.Property.Name, "Diameter", true) == 0)
            {
                vdSelection changedHolesSelection = new vdSelection();

                // Collects every live, non-dummy hole selected in the grid, so a multi-selection
                // edit recalculates all of them at once.
                foreach (object item in propertyGrid.SelectedObjects)
                {
                    if (item is bpHole)
                    {
                        bpHole tempHole = item as bpHole;
                        if (!tempHole.Deleted && !tempHole.IsDummyHole)
                        {
                            changedHolesSelection.AddItem(tempHole, true, vdSelection.AddItemCheck.Nochecking);
                        }
                    }
                }

                if (changedHolesSelection.Count > 0)
                {
                    // The recalculation goes through the active document's settings, not
                    // necessarily this hole's document. Charge standards are recalculated before
                    // the holes are rebuilt, so the rebuild draws the new decks.
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        ActiveDocumentSettings.DocumentSettings.BlastSets.CalculateHoleChargeStandardsForHoleSelection(ActiveDocumentSettings.DocumentSettings, changedHolesSelection, false);
                    }

                    foreach (vdFigure tempFigure in changedHolesSelection)
                    {
                        tempFigure.Update();
                    }

                    // Document-wide values follow: the largest radius and highest z, the Z zone
                    // surfaces when visible, the blast set lists, the licensed electronic
                    // recalculation, and finally a document update.
                    ActiveDocumentSettings.DocumentSettings.RefreshLargestHoleRadiusAndHighestZ();

                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        if (ActiveDocumentSettings.DocumentSettings.ZTimingZoneSurfacesVisible)
                        {
                            bpZTimingZoneSurface.UpdateZTimingZoneSurfaces(ActiveDocumentSettings.DocumentSettings.Document);
                        }
                    }

                    ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);

                    ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);

                    ActiveDocumentSettings.DocumentSettings.Document.Update();
                }
            }
        }

        #region Misc Methods

        private gPoint GetPointOnLine(vdLine line, double dist)
        {
            // Clamps the distance to the line: a negative distance gives the start point and one
            // beyond the length gives the end point, so 12 on a line of length 10 returns the end.
            // The distance is always measured from the line's start point.
            if (dist < 0) return line.StartPoint;
            else if (dist > line.Length()) return line.EndPoint;
            else return line.getPointAtDist(dist);
        }

        #endregion

        #endregion
    }
}
