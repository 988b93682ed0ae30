/*
 * Holds one object's worth of application-wide settings: display scale factors, defaults for new
 * blast holes, units, print border and report header text, printing, firing, OEM and device
 * choices, and a key/value mapping kept as delimited strings. Each setting is a private field with
 * a pass-through property. Each field gets a value at declaration, and both constructors then call
 * InitialiseDefaults, which resets many of them. Saving goes through ISerializable: GetObjectData
 * writes every instance field under its own name, and the deserialization constructor reads each
 * field back by that name over the defaults. A field that is absent from saved data, or whose
 * stored value fails to load, keeps its default, so field names act as the storage keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using BLASTPlanSystem;

namespace BLASTPlanSystem.Globals
{
    /// <summary>
    /// Maintains the global settings for the system. Marked serializable
    /// so that all of its values can be saved and restored.
    /// </summary>
    [Serializable()]
    public class GlobalSettings : ISerializable
    {
        //---------------------------------------------------------------------
        // Constants
        //---------------------------------------------------------------------
        public const int MAX_PRODUCT_BUTTONS = 8;

        /// <summary>
        /// These constants seed the matching scale-factor fields below and their resets in
        /// InitialiseDefaults. The exception is the hole radius and hole text factors, whose fields
        /// and resets use the literal 2.00 instead, so changing these two constants alone changes
        /// no stored value.
        /// </summary>
        public const double DEFAULT_HOLE_RADIUS_SCALE_FACTOR = 2.00;
        public const double DEFAULT_HOLE_TEXT_SCALE_FACTOR = 2.00;
        public const double DEFAULT_HOLE_FIRED_SURFACE_SCALE_FACTOR = 1.20;
        public const double DEFAULT_HOLE_FIRED_HOLE_SCALE_FACTOR = 1.40;
        public const double DEFAULT_INITIATION_POINT_SCALE_FACTOR = 4.00;
        public const double DEFAULT_ELECTRONIC_RELIEF_SEGMENT_SCALE_FACTOR = 4.00;

        /// <summary>
        /// Seeds mDefaultContourInterval both at its declaration and in InitialiseDefaults.
        /// </summary>
        public const int DEFAULT_CONTOUR_INTERVAL = 100;
        /// <summary>
        /// Default direction for forward mouse-wheel zoom, applied to mMouseWheelZoomDirection at
        /// declaration and again on reset.
        /// </summary>
        public const GlobalDefines.eMouseWheelForwardZoomDirection DEFAULT_MOUSE_WHEEL_ZOOM_DIRECTION = GlobalDefines.eMouseWheelForwardZoomDirection.In;

        /// <summary>
        /// Seeds mDefaultPrintScale at declaration and again in InitialiseDefaults; it is a bare
        /// number with no unit stored beside it.
        /// </summary>
        public const double DEFAULT_PRINT_SCALE = 200.00;

        /// <summary>
        /// Seeds mHolesPerDelayWindow both at declaration and in InitialiseDefaults.
        /// </summary>
        public const int DEFAULT_HOLES_PER_DELAY_WINDOW = 8;
        /// <summary>
        /// Used by the initialiser of mHoleFiringDetonationPeriod; InitialiseDefaults does not
        /// reassign that field, so a deserialized object with no saved entry for it keeps this
        /// value.
        /// </summary>
        public const int DEFAULT_HOLE_FIRING_DETONATION_PERIOD = 100;

        public const GlobalDefines.eDocumentType DEFAULT_DOCUMENT_TYPE = GlobalDefines.eDocumentType.SurfaceNonElectric;

        //---------------------------------------------------------------------
        // Members
        //---------------------------------------------------------------------

        // Hole Display Sizes
        private double mHoleRadiusScaleFactor = 2.00;
        /// <summary>
        /// Starts at the same 2.00 as the radius factor above, and both are set to 2.00 again in
        /// InitialiseDefaults.
        /// </summary>
        private double mHoleTextScaleFactor = 2.00;
        private double mHoleFiredSurfaceScaleFactor = DEFAULT_HOLE_FIRED_SURFACE_SCALE_FACTOR;
        private double mHoleFiredHoleScaleFactor = DEFAULT_HOLE_FIRED_HOLE_SCALE_FACTOR;
        private double mElectronicReliefSegmentScaleFactor = DEFAULT_ELECTRONIC_RELIEF_SEGMENT_SCALE_FACTOR;
        private double mInitiationPointScaleFactor = DEFAULT_INITIATION_POINT_SCALE_FACTOR;

        /// <summary>
        /// Like nearly every property in this class, a pass-through with no validation: the setter
        /// stores any double, including zero, negative or NaN, and no change notice is raised.
        /// </summary>
        public double HoleRadiusScaleFactor
        {
            get { return mHoleRadiusScaleFactor; }
            set { mHoleRadiusScaleFactor = value; }
        }

        public double HoleTextScaleFactor
        {
            get { return mHoleTextScaleFactor; }
            set { mHoleTextScaleFactor = value; }
        }

        public double HoleFiredSurfaceScaleFactor
        {
            get { return mHoleFiredSurfaceScaleFactor; }
            set { mHoleFiredSurfaceScaleFactor = value; }
        }

        public double HoleFiredHoleScaleFactor
        {
            get { return mHoleFiredHoleScaleFactor; }
            set { mHoleFiredHoleScaleFactor = value; }
        }

        public double ElectronicReliefSegmentScaleFactor
        {
            get { return mElectronicReliefSegmentScaleFactor; }
            set { mElectronicReliefSegmentScaleFactor = value; }
        }

        public double InitiationPointScaleFactor
        {
            get { return mInitiationPointScaleFactor; }
            set { mInitiationPointScaleFactor = value; }
        }

        // Default Blast Hole Settings
        private double mDefaultHoleBurden = 1.0;
        private double mDefaultHoleSpacing = 1.0;
        /// <summary>
        /// Grid counts for a new hole layout, starting at one column by one row; the setters accept
        /// any int, including zero or negative.
        /// </summary>
        private int mDefaultHoleColumns = 1;
        private int mDefaultHoleRows = 1;
        /// <summary>
        /// An index rather than a measurement; it starts at 0 and nothing in this class bounds it.
        /// </summary>
        private int mDefaultHoleDiameterIndex = 0;
        /// <summary>
        /// A constant declared among the fields; it seeds mDefaultHoleLength on the next line and
        /// again in InitialiseDefaults.
        /// </summary>
        public const double DEFAULT_HOLE_LENGTH = 15.00;
        private double mDefaultHoleLength = DEFAULT_HOLE_LENGTH;
        /// <summary>
        /// Kept as a packed 32-bit ARGB int from Color.ToArgb rather than as a Color, so it
        /// serializes as a plain number; Color.FromArgb turns it back into a Color, which for white
        /// has alpha, red, green and blue all 255.
        /// </summary>
        private int mDefaultHoleColour = Color.White.ToArgb();
        private int mDefaultHolePattern = 0;
        private int mDefaultHoleIcon = 0;
        private double mDefaultHoleBearing = 0.0;
        /// <summary>
        /// Drop type, pattern and icon are plain int codes starting at 0; no mapping from code to
        /// meaning is kept here.
        /// </summary>
        private int mDefaultHoleDropType = 0;
        private double mDefaultHoleDrop = 0.0;
        /// <summary>
        /// The three product IDs start as empty strings, not null, so reads need no null check
        /// unless a caller assigns null.
        /// </summary>
        private string mDefaultHoleDefaultProductRangeId = string.Empty;
        private string mDefaultHoleDefaultProductTypeId = string.Empty;
        private string mDefaultHoleDefaultProductId = string.Empty;

        public double DefaultHoleBurden
        {
            get { return mDefaultHoleBurden; }
            set { mDefaultHoleBurden = value; }
        }

        public double DefaultHoleSpacing
        {
            get { return mDefaultHoleSpacing; }
            set { mDefaultHoleSpacing = value; }
        }

        public int DefaultHoleColumns
        {
            get { return mDefaultHoleColumns; }
            set { mDefaultHoleColumns = value; }
        }

        public int DefaultHoleRows
        {
            get { return mDefaultHoleRows; }
            set { mDefaultHoleRows = value; }
        }

        public int DefaultHoleDiameterIndex
        {
            get { return mDefaultHoleDiameterIndex; }
            set { mDefaultHoleDiameterIndex = value; }
        }

        public double DefaultHoleLength
        {
            get { return mDefaultHoleLength; }
            set { mDefaultHoleLength = value; }
        }

        /// <summary>
        /// Gets and sets the packed ARGB int, not a Color; callers convert in each direction
        /// themselves.
        /// </summary>
        public int DefaultHoleColour
        {
            get { return mDefaultHoleColour; }
            set { mDefaultHoleColour = value; }
        }

        public int DefaultHolePattern
        {
            get { return mDefaultHolePattern; }
            set { mDefaultHolePattern = value; }
        }

        public int DefaultHoleIcon
        {
            get { return mDefaultHoleIcon; }
            set { mDefaultHoleIcon = value; }
        }

        public double DefaultHoleBearing
        {
            get { return mDefaultHoleBearing; }
            set { mDefaultHoleBearing = value; }
        }

        public int DefaultHoleDropType
        {
            get { return mDefaultHoleDropType; }
            set { mDefaultHoleDropType = value; }
        }

        public double DefaultHoleDrop
        {
            get { return mDefaultHoleDrop; }
            set { mDefaultHoleDrop = value; }
        }

        public string DefaultHoleDefaultProductRangeId
        {
            get { return mDefaultHoleDefaultProductRangeId; }
            set { mDefaultHoleDefaultProductRangeId = value; }
        }

        public string DefaultHoleDefaultProductTypeId
        {
            get { return mDefaultHoleDefaultProductTypeId; }
            set { mDefaultHoleDefaultProductTypeId = value; }
        }

        public string DefaultHoleDefaultProductId
        {
            get { return mDefaultHoleDefaultProductId; }
            set { mDefaultHoleDefaultProductId = value; }
        }

        // Measurements
        private GlobalDefines.eMeasurementUnits mDefaultMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
        /// <summary>
        /// Units default to metres. The grid spacing of 1.0 is a bare number, with no unit of its
        /// own stored beside it.
        /// </summary>
        private double mDefaultGridSpacing = 1.0;

        public GlobalDefines.eMeasurementUnits DefaultMeasurementUnits
        {
            get { return mDefaultMeasurementUnits; }
            set { mDefaultMeasurementUnits = value; }
        }

        public double DefaultGridSpacing
        {
            get { return mDefaultGridSpacing; }
            set { mDefaultGridSpacing = value; }
        }

        // Various settings
        private HoleTieProduct[] mHoleTieProductsArray = new HoleTieProduct[MAX_PRODUCT_BUTTONS];
        /// <summary>
        /// -1 lies outside the 0..7 index range of the eight-slot product array, so indexing the
        /// array with the default would throw IndexOutOfRangeException; check the value before use.
        /// </summary>
        private int mHoleTieProductSelectedIndex = -1;
        private string mLastProductRangeIdSelected = string.Empty;
        private string mLastProductTypeIdSelected = string.Empty;
        private string mLastProductIdSelected = string.Empty;
        /// <summary>
        /// Both flags default to true, and InitialiseDefaults sets them back to true.
        /// </summary>
        private bool mAllowPartialBlastSets = true;
        private bool mAllowAutoTieDirectionChange = true;
        private int mDefaultContourInterval = DEFAULT_CONTOUR_INTERVAL;
        /// <summary>
        /// These strings start empty and are stored and serialized verbatim; nothing in this class
        /// parses them.
        /// </summary>
        private string mMainFormLayout = string.Empty;
        private string mSavedHolePatterns = string.Empty;
        private string mCustomProductData = string.Empty;
        private string mChargeStandardElectronicXMLData = string.Empty;
        private string mChargeStandardNonElectricXMLData = string.Empty;

        /// <summary>
        /// Neither this nor the dock layout below is reset by InitialiseDefaults, so only their
        /// initialisers give them their empty starting value.
        /// </summary>
        private string mSysInfo = string.Empty;
        private string mDockLayout = string.Empty;
        /// <summary>
        /// Initialised from its constant and reset to the same constant in InitialiseDefaults.
        /// </summary>
        private GlobalDefines.eMouseWheelForwardZoomDirection mMouseWheelZoomDirection = DEFAULT_MOUSE_WHEEL_ZOOM_DIRECTION;

        /// <summary>
        /// Returns the live array, not a copy, so writing into its slots changes the settings
        /// directly. The setter accepts an array of any length, or null, and that array is what
        /// GetObjectData later saves.
        /// </summary>
        public HoleTieProduct[] HoleTieProductsArray
        {
            get { return mHoleTieProductsArray; }
            set { mHoleTieProductsArray = value; }
        }

        public int HoleTieProductSelectedIndex
        {
            get { return mHoleTieProductSelectedIndex; }
            set { mHoleTieProductSelectedIndex = value; }
        }

        public string LastProductRangeIdSelected
        {
            get { return mLastProductRangeIdSelected; }
            set { mLastProductRangeIdSelected = value; }
        }

        public string LastProductTypeIdSelected
        {
            get { return mLastProductTypeIdSelected; }
            set { mLastProductTypeIdSelected = value; }
        }

        public string LastProductIdSelected
        {
            get { return mLastProductIdSelected; }
            set { mLastProductIdSelected = value; }
        }

        public bool AllowPartialBlastSets
        {
            get { return mAllowPartialBlastSets; }
            set { mAllowPartialBlastSets = value; }
        }

        public bool AllowAutoTieDirectionChange
        {
            get { return mAllowAutoTieDirectionChange; }
            set { mAllowAutoTieDirectionChange = value; }
        }

        public int DefaultContourInterval
        {
            get { return mDefaultContourInterval; }
            set { mDefaultContourInterval = value; }
        }

        public string MainFormLayout
        {
            get { return mMainFormLayout; }
            set { mMainFormLayout = value; }
        }

        public string SavedHolePatterns
        {
            get { return mSavedHolePatterns; }
            set { mSavedHolePatterns = value; }
        }

        public string CustomProductData
        {
            get { return mCustomProductData; }
            set { mCustomProductData = value; }
        }

        public string SysInfo
        {
            get { return mSysInfo; }
            set { mSysInfo = value; }
        }

        public string DockLayout
        {
            get { return mDockLayout; }
            set { mDockLayout = value; }
        }

        public GlobalDefines.eMouseWheelForwardZoomDirection MouseWheelZoomDirection
        {
            get { return mMouseWheelZoomDirection; }
            set { mMouseWheelZoomDirection = value; }
        }

        // Print Border info
        private string mPrintBorderHeading1 = Properties.Resources.PrintBorderHeadingDefault1;
        /// <summary>
        /// Headings start from resource strings, but InitialiseDefaults, which both constructors
        /// run, overwrites each of these with a literal, so the resource values are replaced before
        /// construction finishes.
        /// </summary>
        private string mPrintBorderHeading2 = Properties.Resources.PrintBorderHeadingDefault2;
        private string mPrintBorderHeading3 = Properties.Resources.PrintBorderHeadingDefault3;
        private string mPrintBorderHeading4 = Properties.Resources.PrintBorderHeadingDefault4;
        private string mPrintBorderHeading5 = Properties.Resources.PrintBorderHeadingDefault5;
        private string mPrintBorderHeading6 = Properties.Resources.PrintBorderHeadingDefault6;
        private string mPrintBorderHeading7 = Properties.Resources.PrintBorderHeadingDefault7;
        private string mPrintBorderHeading9 = Properties.Resources.PrintBorderHeadingDefault9;
        private string mPrintBorderHeading10 = Properties.Resources.PrintBorderHeadingDefault10;
        private string mPrintBorderHeading11 = Properties.Resources.PrintBorderHeadingDefault11;
        private string mPrintBorderHeading12 = Properties.Resources.PrintBorderHeadingDefault12;

        /// <summary>
        /// All show flags, including the company logo flag, start false and are set back to false
        /// in InitialiseDefaults.
        /// </summary>
        private bool mPrintBorderHeadingShow1 = false;
        private bool mPrintBorderHeadingShow2 = false;
        private bool mPrintBorderHeadingShow3 = false;
        private bool mPrintBorderHeadingShow4 = false;
        private bool mPrintBorderHeadingShow5 = false;
        private bool mPrintBorderHeadingShow6 = false;
        private bool mPrintBorderHeadingShow7 = false;
        private bool mPrintBorderHeadingShow9 = false;
        private bool mPrintBorderHeadingShow10 = false;
        private bool mPrintBorderHeadingShow11 = false;
        private bool mPrintBorderCompanyLogoShow = false;

        /// <summary>
        /// Text values numbered like the headings above; all start empty and are reset to empty.
        /// </summary>
        private string mPrintBorderText1 = string.Empty;
        private string mPrintBorderText2 = string.Empty;
        private string mPrintBorderText3 = string.Empty;
        private string mPrintBorderText4 = string.Empty;
        private string mPrintBorderText5 = string.Empty;
        private string mPrintBorderText6 = string.Empty;
        private string mPrintBorderText7 = string.Empty;
        private string mPrintBorderText9 = string.Empty;
        private string mPrintBorderText10 = string.Empty;
        private string mPrintBorderText11 = string.Empty;

        private string mPrintBorderCompanyName = string.Empty;
        private string mPrintBorderLogoFileName = string.Empty;

        /// <summary>
        /// Browsable(false) only hides the property from a PropertyGrid; it has no effect on
        /// saving, which works on fields.
        /// </summary>
        [Browsable(false)]
        public string PrintBorderHeading1
        {
            get { return mPrintBorderHeading1; }
            set { mPrintBorderHeading1 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading2
        {
            get { return mPrintBorderHeading2; }
            set { mPrintBorderHeading2 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading3
        {
            get { return mPrintBorderHeading3; }
            set { mPrintBorderHeading3 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading4
        {
            get { return mPrintBorderHeading4; }
            set { mPrintBorderHeading4 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading5
        {
            get { return mPrintBorderHeading5; }
            set { mPrintBorderHeading5 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading6
        {
            get { return mPrintBorderHeading6; }
            set { mPrintBorderHeading6 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading7
        {
            get { return mPrintBorderHeading7; }
            set { mPrintBorderHeading7 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading9
        {
            get { return mPrintBorderHeading9; }
            set { mPrintBorderHeading9 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading10
        {
            get { return mPrintBorderHeading10; }
            set { mPrintBorderHeading10 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading11
        {
            get { return mPrintBorderHeading11; }
            set { mPrintBorderHeading11 = value; }
        }

        [Browsable(false)]
        public string PrintBorderHeading12
        {
            get { return mPrintBorderHeading12; }
            set { mPrintBorderHeading12 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow1
        {
            get { return mPrintBorderHeadingShow1; }
            set { mPrintBorderHeadingShow1 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow2
        {
            get { return mPrintBorderHeadingShow2; }
            set { mPrintBorderHeadingShow2 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow3
        {
            get { return mPrintBorderHeadingShow3; }
            set { mPrintBorderHeadingShow3 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow4
        {
            get { return mPrintBorderHeadingShow4; }
            set { mPrintBorderHeadingShow4 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow5
        {
            get { return mPrintBorderHeadingShow5; }
            set { mPrintBorderHeadingShow5 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow6
        {
            get { return mPrintBorderHeadingShow6; }
            set { mPrintBorderHeadingShow6 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow7
        {
            get { return mPrintBorderHeadingShow7; }
            set { mPrintBorderHeadingShow7 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow9
        {
            get { return mPrintBorderHeadingShow9; }
            set { mPrintBorderHeadingShow9 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow10
        {
            get { return mPrintBorderHeadingShow10; }
            set { mPrintBorderHeadingShow10 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderHeadingShow11
        {
            get { return mPrintBorderHeadingShow11; }
            set { mPrintBorderHeadingShow11 = value; }
        }

        [Browsable(false)]
        public bool PrintBorderCompanyLogoShow
        {
            get { return mPrintBorderCompanyLogoShow; }
            set { mPrintBorderCompanyLogoShow = value; }
        }

        [Browsable(false)]
        public string PrintBorderText1
        {
            get { return mPrintBorderText1; }
            set { mPrintBorderText1 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText2
        {
            get { return mPrintBorderText2; }
            set { mPrintBorderText2 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText3
        {
            get { return mPrintBorderText3; }
            set { mPrintBorderText3 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText4
        {
            get { return mPrintBorderText4; }
            set { mPrintBorderText4 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText5
        {
            get { return mPrintBorderText5; }
            set { mPrintBorderText5 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText6
        {
            get { return mPrintBorderText6; }
            set { mPrintBorderText6 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText7
        {
            get { return mPrintBorderText7; }
            set { mPrintBorderText7 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText9
        {
            get { return mPrintBorderText9; }
            set { mPrintBorderText9 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText10
        {
            get { return mPrintBorderText10; }
            set { mPrintBorderText10 = value; }
        }

        [Browsable(false)]
        public string PrintBorderText11
        {
            get { return mPrintBorderText11; }
            set { mPrintBorderText11 = value; }
        }

        [Browsable(false)]
        public string PrintBorderCompanyName
        {
            get { return mPrintBorderCompanyName; }
            set { mPrintBorderCompanyName = value; }
        }

        /// <summary>
        /// This print border property has no Browsable(false), so a PropertyGrid showing this
        /// object lists it, unlike its neighbours.
        /// </summary>
        public string PrintBorderLogoFileName
        {
            get { return mPrintBorderLogoFileName; }
            set { mPrintBorderLogoFileName = value; }
        }

        // Report Header info
        private bool mReportHeaderCompanyLogoShow = false;
        /// <summary>
        /// Report header strings start as "" and, together with the logo flag above, are not reset
        /// by InitialiseDefaults, so their initialisers alone give the starting values.
        /// </summary>
        private string mReportHeaderHeader1 = "";
        private string mReportHeaderHeader2 = "";
        private string mReportHeaderHeader3 = "";
        private string mReportHeaderHeader4 = "";
        private string mReportHeaderHeader5 = "";
        private string mReportHeaderDetail1 = "";
        private string mReportHeaderDetail2 = "";
        private string mReportHeaderDetail3 = "";
        private string mReportHeaderDetail4 = "";
        private string mReportHeaderDetail5 = "";

        [Browsable(false)]
        public bool ReportHeaderCompanyLogoShow
        {
            get { return mReportHeaderCompanyLogoShow; }
            set { mReportHeaderCompanyLogoShow = value; }
        }

        [Browsable(false)]
        public string ReportHeaderHeader1
        {
            get { return mReportHeaderHeader1; }
            set { mReportHeaderHeader1 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderHeader2
        {
            get { return mReportHeaderHeader2; }
            set { mReportHeaderHeader2 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderHeader3
        {
            get { return mReportHeaderHeader3; }
            set { mReportHeaderHeader3 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderHeader4
        {
            get { return mReportHeaderHeader4; }
            set { mReportHeaderHeader4 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderHeader5
        {
            get { return mReportHeaderHeader5; }
            set { mReportHeaderHeader5 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderDetail1
        {
            get { return mReportHeaderDetail1; }
            set { mReportHeaderDetail1 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderDetail2
        {
            get { return mReportHeaderDetail2; }
            set { mReportHeaderDetail2 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderDetail3
        {
            get { return mReportHeaderDetail3; }
            set { mReportHeaderDetail3 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderDetail4
        {
            get { return mReportHeaderDetail4; }
            set { mReportHeaderDetail4 = value; }
        }

        [Browsable(false)]
        public string ReportHeaderDetail5
        {
            get { return mReportHeaderDetail5; }
            set { mReportHeaderDetail5 = value; }
        }

        // Printing
        private double mDefaultPrintScale = DEFAULT_PRINT_SCALE;
        /// <summary>
        /// DisplayMemoryUsage and the tie line width of 1 are reset in InitialiseDefaults along
        /// with the print scale and holes-per-window values.
        /// </summary>
        private bool mDisplayMemoryUsage = false;
        private int mHoleTieLineWidth = 1;
        private int mHolesPerDelayWindow = DEFAULT_HOLES_PER_DELAY_WINDOW;
        /// <summary>
        /// Starts empty and is not touched by InitialiseDefaults.
        /// </summary>
        private string mDefaultFixedProductDataOverrideXMLData = string.Empty;

        public double DefaultPrintScale
        {
            get { return mDefaultPrintScale; }
            set { mDefaultPrintScale = value; }
        }

        public bool DisplayMemoryUsage
        {
            get { return mDisplayMemoryUsage; }
            set { mDisplayMemoryUsage = value; }
        }

        public int HoleTieLineWidth
        {
            get { return mHoleTieLineWidth; }
            set { mHoleTieLineWidth = value; }
        }

        /// <summary>
        /// Starts at 8 from DEFAULT_HOLES_PER_DELAY_WINDOW; the setter accepts any int, including
        /// zero or negative.
        /// </summary>
        public int HolesPerDelayWindow
        {
            get { return mHolesPerDelayWindow; }
            set { mHolesPerDelayWindow = value; }
        }

        public string DefaultFixedProductDataOverrideXMLData
        {
            get { return mDefaultFixedProductDataOverrideXMLData; }
            set { mDefaultFixedProductDataOverrideXMLData = value; }
        }

        // Hole Firing 
        private GlobalDefines.eHoleFiredDisplayType mHoleFiredDisplayType = GlobalDefines.eHoleFiredDisplayType.ToeCircle;
        /// <summary>
        /// The fired-line width and detonation period are not reset by InitialiseDefaults, while
        /// the display type on the line above is.
        /// </summary>
        private int mHoleTrackFiredLineWidth = 1;
        private int mHoleFiringDetonationPeriod = DEFAULT_HOLE_FIRING_DETONATION_PERIOD;

        public GlobalDefines.eHoleFiredDisplayType HoleFiredDisplayType
        {
            get { return mHoleFiredDisplayType; }
            set { mHoleFiredDisplayType = value; }
        }

        public int HoleTrackFiredLineWidth
        {
            get { return mHoleTrackFiredLineWidth; }
            set { mHoleTrackFiredLineWidth = value; }
        }

        /// <summary>
        /// An int with no unit stored; it defaults to 100 from its constant, and any value,
        /// including zero or negative, is accepted.
        /// </summary>
        public int HoleFiringDetonationPeriod
        {
            get { return mHoleFiringDetonationPeriod; }
            set { mHoleFiringDetonationPeriod = value; }
        }

        // StartUp Settings
        private GlobalDefines.eDocumentType mDefaultStartupNewDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;

        [Browsable(false)]
        public GlobalDefines.eDocumentType DefaultStartupNewDocumentType
        {
            get { return mDefaultStartupNewDocumentType; }
            set { mDefaultStartupNewDocumentType = value; }
        }

        // Excluded Products
        private string[] mExcludedProductRanges = new string[0];

        /// <summary>
        /// Starts as an empty array rather than null, so callers can loop over it without a null
        /// check unless null is assigned; the getter returns the stored array itself.
        /// </summary>
        [Browsable(false)]
        public string[] ExcludedProductRanges
        {
            get { return mExcludedProductRanges; }
            set { mExcludedProductRanges = value; }
        }

        #region OEM Version
        /// <summary>
        /// The single stored OEM value. The Is and Show properties below are derived from it and
        /// have no storage of their own, so only this field is saved for them.
        /// </summary>
        private GlobalDefines.eOEMVersion mOEMVersion = GlobalDefines.eOEMVersion.None;

        /// <summary>
        /// True for exactly one OEM value and false when the version is None.
        /// </summary>
        public bool IsTeldaRia
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.TeldaRia); }
        }

        /// <summary>
        /// True for this OEM value or for None. With OEMVersion at None, every Show property is
        /// true and every Is property is false; with one OEM value set, only that value's Show
        /// property is true.
        /// </summary>
        public bool ShowTeldaRia
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.TeldaRia || mOEMVersion == GlobalDefines.eOEMVersion.None); }
        }

        public bool IsZenneVia
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.ZenneVia); }
        }

        public bool ShowZenneVia
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.ZenneVia || mOEMVersion == GlobalDefines.eOEMVersion.None); }
        }

        public bool IsGalmevo
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.Galmevo); }
        }

        public bool ShowGalmevo
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.Galmevo || mOEMVersion == GlobalDefines.eOEMVersion.None); }
        }

        public bool ShowQuaronex
        {
            get { return (mOEMVersion == GlobalDefines.eOEMVersion.Quaronex || mOEMVersion == GlobalDefines.eOEMVersion.None); }
        }

        /// <summary>
        /// Setting this changes what all the Is and Show properties report; InitialiseDefaults
        /// resets it to None through this setter.
        /// </summary>
        public GlobalDefines.eOEMVersion OEMVersion
        {
            get { return mOEMVersion; }
            set { mOEMVersion = value; }
        }
        #endregion OEM Version

        #region Electronic Detonators
        /// <summary>
        /// Defaults to the Other member at declaration only; InitialiseDefaults does not reset it.
        /// </summary>
        private GlobalDefines.eElectronicDetonatorType mDefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Other;

        public GlobalDefines.eElectronicDetonatorType DefaultElectronicDetonatorType
        {
            get { return mDefaultElectronicDetonatorType; }
            set { mDefaultElectronicDetonatorType = value; }
        }

        #endregion Electrnic Detonators

        #region Galmevo
        /// <summary>
        /// The field's name differs from the property's name. Saved data is keyed by the field
        /// name, so renaming the field, not the property, is what would stop a saved value from
        /// loading.
        /// </summary>
        private GlobalDefines.eGalmevoBlaster mGalmevoBlasterType = GlobalDefines.eGalmevoBlaster.Blaster2400S_MasterSlave;

        public GlobalDefines.eGalmevoBlaster DefaultGalmevoBlasterType
        {
            get { return mGalmevoBlasterType; }
            set { mGalmevoBlasterType = value; }
        }

        #endregion Galmevo

        #region Quaronex
        /// <summary>
        /// Set at declaration only; InitialiseDefaults leaves it alone.
        /// </summary>
        private GlobalDefines.eQuaronexBlaster mQuaronexBlasterType = GlobalDefines.eQuaronexBlaster.BenchBox;

        public GlobalDefines.eQuaronexBlaster DefaultQuaronexBlasterType
        {
            get { return mQuaronexBlasterType; }
            set { mQuaronexBlasterType = value; }
        }

        #endregion Quaronex

        #region DB
        /// <summary>
        /// Neither this field nor the comms port name is reset by InitialiseDefaults; the port name
        /// starts empty.
        /// </summary>
        private GlobalDefines.eDBSystemType mDBSystemType = GlobalDefines.eDBSystemType.Standard;
        private string mLastUsedCommsPortName = string.Empty;
        public GlobalDefines.eDBSystemType DefaultDBSystemType
        {
            get { return mDBSystemType; }
            set { mDBSystemType = value; }
        }

        public string LastUsedCommsPortName
        {
            get { return mLastUsedCommsPortName; }
            set { mLastUsedCommsPortName = value; }
        }
        #endregion DB

        #region Charging
        /// <summary>
        /// Backed by fields declared with the other strings above; both start empty and hold text
        /// stored verbatim, with no parsing here.
        /// </summary>
        public string ChargeStandardElectronicXMLData
        {
            get { return mChargeStandardElectronicXMLData; }
            set { mChargeStandardElectronicXMLData = value; }
        }

        public string ChargeStandardNonElectricXMLData
        {
            get { return mChargeStandardNonElectricXMLData; }
            set { mChargeStandardNonElectricXMLData = value; }
        }
        #endregion Charging

        #region Vibration Modelling
        /// <summary>
        /// Defaults to 1.5, set only by this initialiser; any double is accepted.
        /// </summary>
        private double mDefaultVibrationWeightedScalingFactorC = 1.5;
        public double DefaultVibrationWeightedScalingFactorC
        {
            get { return mDefaultVibrationWeightedScalingFactorC; }
            set { mDefaultVibrationWeightedScalingFactorC = value; }
        }

        /// <summary>
        /// Unlike the factor above, this choice is reset in InitialiseDefaults.
        /// </summary>
        private GlobalDefines.eVibrationScaledDistanceCalculationType mVibrationScaledDistanceCalculationType = GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance;
        public GlobalDefines.eVibrationScaledDistanceCalculationType VibrationScaledDistanceCalculationType
        {
            get { return mVibrationScaledDistanceCalculationType; }
            set { mVibrationScaledDistanceCalculationType = value; }
        }
        #endregion Vibration Modelling

        #region DB Charge Mapping
        /// <summary>
        /// The mapping's real storage: each entry is one "key|value" string, so this string array
        /// is what gets serialized, not a dictionary.
        /// </summary>
        private string[] mDefaultDBPUMappingData = new string[0];
        /// <summary>
        /// Computed on each access. The getter builds a new dictionary from the stored strings, so
        /// adding to the returned dictionary changes nothing until the whole dictionary is assigned
        /// back through the setter.
        /// </summary>
        public Dictionary<string, string> DefaultDBPUMapping
        {
            get
            {
                Dictionary<string, string> DBPUMapping = new Dictionary<string, string>();
                foreach ( string item in mDefaultDBPUMappingData )
                {
                    // Splits on every '|'. "A|B" gives ["A", "B"]; "A|B|C" gives three parts and
                    // only "B" becomes the value. An entry with no '|' gives one part, so
                    // splitItem[1] throws IndexOutOfRangeException.
                    string[] splitItem = item.Split('|');
                    // Uses indexer assignment rather than Add, so a repeated key does not throw;
                    // the later entry's value replaces the earlier one.
                    DBPUMapping[splitItem[0]] = splitItem[1];
                }

                return DBPUMapping;
            }

            set
            {
                // value.Count sizes the array exactly. A null dictionary throws
                // NullReferenceException here, before the stored array is replaced.
                mDefaultDBPUMappingData = new string[value.Count];
                int cnt = 0;
                foreach ( KeyValuePair<string, string> pair in value )
                {
                    // Example: key "A" with value "B" is stored as "A|B". A key that itself
                    // contains '|' would not read back the same, since the getter takes the key
                    // only up to the first '|'.
                    mDefaultDBPUMappingData[cnt++] = string.Format("{0}|{1}", pair.Key, pair.Value);
                }
            }
        }

        #endregion DB Charge Mapping

        //---------------------------------------------------------------------
        // Constructor(s)
        //---------------------------------------------------------------------
        public GlobalSettings()
        {
            // Field initialisers have already run by this point; this sets the listed defaults
            // again.
            InitialiseDefaults();
        }

        /// <summary>
        /// Resets a subset of fields to their defaults. Fields not named here keep whatever value
        /// they already had, which in both constructors is their initialiser's value; examples are
        /// the report header, DB, detonator and vibration factor fields and several of the string
        /// settings. It also fills the eight-slot product array.
        /// </summary>
        private void InitialiseDefaults()
        {
            // Hole Display Sizes
            mHoleRadiusScaleFactor = 2.00;
            mHoleTextScaleFactor = 2.00;
            mHoleFiredSurfaceScaleFactor = DEFAULT_HOLE_FIRED_SURFACE_SCALE_FACTOR;
	        mHoleFiredHoleScaleFactor = DEFAULT_HOLE_FIRED_HOLE_SCALE_FACTOR;
            mInitiationPointScaleFactor = DEFAULT_INITIATION_POINT_SCALE_FACTOR;
            mElectronicReliefSegmentScaleFactor = DEFAULT_ELECTRONIC_RELIEF_SEGMENT_SCALE_FACTOR;

            // Default Blast Hole Settings
            mDefaultHoleBurden = 1.0;
            mDefaultHoleSpacing = 1.0;
            mDefaultHoleColumns = 1;
            mDefaultHoleRows = 1;
            mDefaultHoleDiameterIndex = 0;
            mDefaultHoleLength = DEFAULT_HOLE_LENGTH; 
            mDefaultHoleColour = Color.White.ToArgb();
            mDefaultHolePattern = 0;
            mDefaultHoleIcon = 0;
            mDefaultHoleBearing = 0.0;
            mDefaultHoleDropType = 0;
            mDefaultHoleDrop = 0.0;
            mDefaultHoleDefaultProductRangeId = string.Empty;
            mDefaultHoleDefaultProductTypeId = string.Empty;
            mDefaultHoleDefaultProductId = string.Empty;

            // Measurements
            mDefaultMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
            mDefaultGridSpacing = 1.0;

            // Various settings
            mAllowPartialBlastSets = true;
            mAllowAutoTieDirectionChange = true;
            mDefaultContourInterval = DEFAULT_CONTOUR_INTERVAL;
            mMouseWheelZoomDirection = DEFAULT_MOUSE_WHEEL_ZOOM_DIRECTION;

            // Puts a fresh HoleTieProduct in each of the MAX_PRODUCT_BUTTONS slots, replacing the
            // nulls the new array starts with.
            for (int i = 0; i < MAX_PRODUCT_BUTTONS; ++i )
            {
                mHoleTieProductsArray[i] = new HoleTieProduct();
            }

            // Print Border heading defaults
            mPrintBorderHeading1 = "Designer";
            // These literal headings replace the resource-derived values assigned at declaration.
            mPrintBorderHeading2 = "Design Date";
            mPrintBorderHeading3 = "Authorised 1 Name / Date";
            mPrintBorderHeading4 = "Authorised 2 Name / Date";
            mPrintBorderHeading5 = "Scheduled Firing Date / Time";
            mPrintBorderHeading6 = "Design Filename";
            mPrintBorderHeading7 = "Design Location";
            mPrintBorderHeading9 = "Site Name";
            mPrintBorderHeading10 = "Blast Location";
            mPrintBorderHeading11 = "Blast Type";
            mPrintBorderHeading12 = "HEADING 12";

            mPrintBorderHeadingShow1 = false;
            mPrintBorderHeadingShow2 = false;
            mPrintBorderHeadingShow3 = false;
            mPrintBorderHeadingShow4 = false;
            mPrintBorderHeadingShow5 = false;
            mPrintBorderHeadingShow6 = false;
            mPrintBorderHeadingShow7 = false;
            mPrintBorderHeadingShow9 = false;
            mPrintBorderHeadingShow10 = false;
            mPrintBorderHeadingShow11 = false;
            mPrintBorderCompanyLogoShow = false;

            mPrintBorderText1 = string.Empty;
            mPrintBorderText2 = string.Empty;
            mPrintBorderText3 = string.Empty;
            mPrintBorderText4 = string.Empty;
            mPrintBorderText5 = string.Empty;
            mPrintBorderText6 = string.Empty;
            mPrintBorderText7 = string.Empty;
            mPrintBorderText9 = string.Empty;
            mPrintBorderText10 = string.Empty;
            mPrintBorderText11 = string.Empty;

            mPrintBorderCompanyName = string.Empty;
            mPrintBorderLogoFileName = string.Empty;

            // Printing
            mDefaultPrintScale = DEFAULT_PRINT_SCALE;
            mDisplayMemoryUsage = false;
            mHoleTieLineWidth = 1;
            mHolesPerDelayWindow = DEFAULT_HOLES_PER_DELAY_WINDOW;

	        // Holefired display
	        mHoleFiredDisplayType = GlobalDefines.eHoleFiredDisplayType.ToeCircle;

            // StartUp Settings
            mDefaultStartupNewDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;

            // Goes through the OEMVersion property, which stores straight into mOEMVersion, so the
            // effect is the same as assigning the field.
            OEMVersion = GlobalDefines.eOEMVersion.None;

            mVibrationScaledDistanceCalculationType = GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance;
        }

        /// <summary>
        /// Deserialization constructor used by ISerializable. It starts from the full defaults, so
        /// any field with no entry in the saved data keeps its default value.
        /// </summary>
        public GlobalSettings(SerializationInfo info, StreamingContext context)
        {
            InitialiseDefaults();

            // GetType returns the runtime type, so a derived class's own fields are read as well;
            // private fields declared in a base class are not returned by GetFields.
            Type boType = this.GetType();

            // Instance fields only, public and non-public; constants and other statics are
            // skipped, so MAX_PRODUCT_BUTTONS and the DEFAULT_ values are never read from saved
            // data.
            FieldInfo[] fieldInfos = boType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            foreach ( FieldInfo fieldInfo in fieldInfos )
            {
                try
                {
                    // info.GetValue throws SerializationException when no entry has this field's
                    // name, and also throws when the stored value cannot be converted to the
                    // field's type. Either exception is caught, so that field keeps its default.
                    // Example: data with no entry named mDefaultVibrationWeightedScalingFactorC
                    // leaves that field at 1.5.
                    fieldInfo.SetValue(this, info.GetValue(fieldInfo.Name, fieldInfo.FieldType));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes exactly the set of fields the constructor above reads, because both methods use
        /// the same runtime type and the same BindingFlags.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Type boType = this.GetType();

            FieldInfo[] fieldInfos = boType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                // Each field is added under its own name, and its value is handed to the formatter
                // as is. Every field type, including the arrays and each HoleTieProduct element,
                // must therefore be serializable by that formatter, or saving fails.
                info.AddValue(fieldInfo.Name, fieldInfo.GetValue(this));
            }

        }

    }
}
