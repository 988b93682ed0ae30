/*
 * Keeps one drawing's lasting settings inside the drawing itself, as an invisible figure in the
 * model's entity list, so VectorDraw serialization saves and restores it with the file through
 * Serialize and DeSerialize by field name. Static lookups return the cached object for a document,
 * else the one found in the model, else a new one that is defaulted from global settings, added to
 * the model and applied. Most visibility and editability setters push their flag onto a matching
 * layer's freeze or lock state with undo recording suspended, and ApplyDocumentSettings pushes
 * every stored flag in one pass. The document type decides whether tie settings drive the hole-tie
 * or hookup layers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using VectorDraw.Serialize;
using VectorDraw.Generics;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Memory;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.Control;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Remoting;
using System.Reflection;
using System.Xml;
using System.IO;
using BLASTPlanSystem.DrawingObjects;
using System.Drawing;
using BLASTPlanSystem.Commands;
using VectorDraw.Render;
using BLASTPlanSystem.Analysis;
using BLASTPlanControls;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Misc;
using VisualHint.SmartPropertyGrid;

namespace BLASTPlanSystem.Globals
{
    /// <summary>
    /// This class is used to hold persistent settings required per individual drawing document
    /// </summary>
    public class bpDocumentSettings : vdShape, IvdProxyFigure, IvdProxySerializer, IVDSerialise
    {
        /// <summary>
        /// These defaults seed the field initialisers below, so they decide what a freshly
        /// constructed object holds before InitialiseNewDocumentSettings or DeSerialize overwrite
        /// it. Flipping a visibility default changes only the starting value of the flag; the layer
        /// it controls is touched when a setter or ApplyDocumentSettings runs.
        /// </summary>
        public const bool   DEFAULT_HOLE_TRACKS_VISIBLE = false;
        public const bool   DEFAULT_HOLE_TIMING_VISIBLE_SURFACE = false;
        public const bool   DEFAULT_HOLE_TIMING_VISIBLE_HOLE = false;
        public const bool   DEFAULT_HOLE_TIMING_VISIBLE_DELAY = false;
        public const bool   DEFAULT_HOLE_PRODUCTNO_VISIBLE = false;
        public const bool   DEFAULT_HOLE_LENGTH_VISIBLE = false;
        public const bool   DEFAULT_HOLE_ANGLE_VISIBLE = false;
        public const bool   DEFAULT_HOLE_TIES_VISIBLE = true;
        public const bool   DEFAULT_HOLE_TEXT_VISIBLE = true;
        public const bool   DEFAULT_HOLES_VISIBLE = true;
        public const bool   DEFAULT_CONTOURS_VISIBLE = true;
        public const bool   DEFAULT_RELIEF_VISIBLE = true;
        public const bool   DEFAULT_BENCH_VISIBLE = true;
        public const bool   DEFAULT_ELECTRONIC_TIMING_CONTOUR_VISIBLE = false;
        public const bool   DEFAULT_ELECTRONIC_TIMING_CONTOUR_BOUNDARY_VISIBLE = false;
        public const bool   DEFAULT_XY_ZONES_VISIBLE = false;
        public const bool   DEFAULT_VIBRATION_MONITOR_POINTS_VISIBLE = false;
        public const bool   DEFAULT_Z_TIMING_ZONE_SURFACES_VISIBLE = false;
        /// <summary>
        /// New documents replace this with the global DefaultMeasurementUnits in
        /// InitialiseNewDocumentSettings, so this value survives only where that method does not
        /// run and no stored MeasurementType is read.
        /// </summary>
        public const GlobalDefines.eMeasurementUnits DEFAULT_MEASUREMENT_TYPE = GlobalDefines.eMeasurementUnits.Metres;
        public const bool   DEFAULT_UCS_AXIS_VIEW = false;
        /// <summary>
        /// InitialiseNewDocumentSettings does not replace the tie width, so new documents start at
        /// 4.0 until AutoHoleTieWidth is set.
        /// </summary>
        public const double DEFAULT_AUTO_HOLE_TIE_WIDTH = 4.0d;
        public const double DEFAULT_GRID_SPACING_METRIC = 1.0d;
        public const double DEFAULT_GRID_SPACING_IMPERIAL = 1.0d;
        public const double DEFAULT_CONTOUR_DISTANCE_FILTER_FACTOR = 40.0d;
        public const double DEFAULT_RELIEF_DISTANCE_FILTER_FACTOR = 40.0d;
        public const double DEFAULT_RELIEF_PERCENTAGE_BATCH_FACTOR = 1.0d;
        public const int    DEFAULT_RELIEF_STEP_MS = 5;
        public const GlobalDefines.eDrawingBackgroundColour DEFAULT_DRAWING_BACKGROUND_COLOUR = GlobalDefines.eDrawingBackgroundColour.Black;
        /// <summary>
        /// Fallbacks that RefreshLargestHoleRadiusAndHighestZ restores when the model holds no
        /// non-dummy hole; with both in effect the timing Z offset works out as 0 + 0.2 × 2 × 10 =
        /// 4.
        /// </summary>
        public const double DEFAULT_LARGEST_HOLE_RADIUS = 0.2d;
        public const double DEFAULT_HIGHEST_HOLE_Z = 0.0d;
        /// <summary>
        /// InitialiseNewDocumentSettings writes the same 5 as a literal, so changing only this
        /// constant leaves new documents at 5.
        /// </summary>
        public const double DEFAULT_PRODUCTS_USED_WASTAGE_FACTOR = 5.0d;
        public const GlobalDefines.eDocumentType DEFAULT_DOCUMENT_TYPE = GlobalDefines.eDocumentType.SurfaceNonElectric;

        // private variables to hold properties
        private GlobalDefines.eDocumentType mDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;
        /// <summary>
        /// Each visibility flag below mirrors one layer's frozen state, frozen when the flag is
        /// false. The fields alone show or hide nothing; their setters and ApplyDocumentSettings
        /// write them onto the layers.
        /// </summary>
        private bool mHoleTracksVisible = DEFAULT_HOLE_TRACKS_VISIBLE;
        private bool mHoleTimingVisibleSurface = DEFAULT_HOLE_TIMING_VISIBLE_SURFACE;
        private bool mHoleTimingVisibleHole = DEFAULT_HOLE_TIMING_VISIBLE_HOLE;
        private bool mHoleTimingVisibleDelay = DEFAULT_HOLE_TIMING_VISIBLE_DELAY;
        private bool mHoleProductNoVisible = DEFAULT_HOLE_PRODUCTNO_VISIBLE;
        private bool mHoleLengthVisible = DEFAULT_HOLE_LENGTH_VISIBLE;
        private bool mHoleAngleVisible = DEFAULT_HOLE_ANGLE_VISIBLE;
        private bool mHoleTiesVisible = DEFAULT_HOLE_TIES_VISIBLE;
        private bool mHolesVisible = DEFAULT_HOLES_VISIBLE;
        private bool mHoleTextVisible = DEFAULT_HOLE_TEXT_VISIBLE;
        private bool mContoursVisible = DEFAULT_CONTOURS_VISIBLE;
        private bool mReliefVisible = DEFAULT_RELIEF_VISIBLE;
        private bool mBenchVisible = DEFAULT_BENCH_VISIBLE;
        private bool mUCSAxisView = DEFAULT_UCS_AXIS_VIEW;
        private bool mXYZonesVisible = DEFAULT_XY_ZONES_VISIBLE;
        private bool mVibrationMonitorPointsVisible = DEFAULT_VIBRATION_MONITOR_POINTS_VISIBLE;
        private bool mElectronicTimingContourVisible = DEFAULT_ELECTRONIC_TIMING_CONTOUR_VISIBLE;
        private bool mElectronicTimingContourBoundaryVisible = DEFAULT_ELECTRONIC_TIMING_CONTOUR_BOUNDARY_VISIBLE;
        private bool mZTimingZoneSurfacesVisible = DEFAULT_Z_TIMING_ZONE_SURFACES_VISIBLE;
        private GlobalDefines.eMeasurementUnits mMeasurementType = DEFAULT_MEASUREMENT_TYPE;
        private double mAutoHoleTieWidth = DEFAULT_AUTO_HOLE_TIE_WIDTH;
        /// <summary>
        /// One value drives grid and snap spacing on both axes; new documents take the global
        /// DefaultGridSpacing.
        /// </summary>
        private double mGridSpacing = DEFAULT_GRID_SPACING_METRIC;
        /// <summary>
        /// Raw XML text kept and serialized as an opaque string; it starts null and nothing in this
        /// class parses it.
        /// </summary>
        private string mUsedProductsXML = null;
        /// <summary>
        /// Eight hole-tie product slots. The constructor fills every slot with a new HoleTieProduct
        /// and InitialiseNewDocumentSettings writes into those instances, but DeSerialize may
        /// replace the whole array with one read from the file, whose length then comes from the
        /// file.
        /// </summary>
        private HoleTieProduct[] mHoleTieProductsArray = new HoleTieProduct[8];
        /// <summary>
        /// Starts at -1, outside the slot range 0 to 7. It is a plain store that Serialize does not
        /// write, so a reopened drawing starts at -1 again.
        /// </summary>
        private int mHoleTieProductSelectedIndex = -1;
        private string mLastProductRangeIdSelected = "";
        private string mLastProductTypeIdSelected = "";
        private string mLastProductIdSelected = "";
        private double mDefaultHoleBurden = 1.0d;
        private double mDefaultHoleSpacing = 1.0d;
        private int mDefaultHoleColumns = 1;
        private int mDefaultHoleRows = 1;
        private int mDefaultHoleDiameterIndex = 0;
        private double mDefaultHoleLength = 5.0d;
        /// <summary>
        /// Colours are held as ARGB integers from Color.ToArgb, the same integer form that
        /// InitialiseNewDocumentSettings copies from global settings.
        /// </summary>
        private int mDefaultHoleColour = Color.White.ToArgb();
        private int mDefaultHolePattern = 0;
        private int mDefaultHoleIcon = 0;
        private double mDefaultHoleBearing = 0.0d;
        private eHoleDropType mDefaultHoleDropType = eHoleDropType.Dip;
        private double mDefaultHoleDrop = 0.0d;
        private string mDefaultHoleDefaultProductRangeId = "";
        private string mDefaultHoleDefaultProductTypeId = "";
        private string mDefaultHoleDefaultProductId = "";
        //
        // Fake the printing header defaults to come from the current settings to overcome the problem with report header fields not getting 
        // refreshed once a printing borderbox gets dragged into position - the vdStrFields are put somewhere else (inside/outside) so the 
        // refresh never hits them
        //
        private string mPrintBorderHeading1 = Properties.Resources.PrintBorderHeadingDefault1;
        private string mPrintBorderHeading2 = Properties.Resources.PrintBorderHeadingDefault2;
        private string mPrintBorderHeading3 = Properties.Resources.PrintBorderHeadingDefault3;
        private string mPrintBorderHeading4 = Properties.Resources.PrintBorderHeadingDefault4;
        private string mPrintBorderHeading5 = Properties.Resources.PrintBorderHeadingDefault5;
        private string mPrintBorderHeading6 = Properties.Resources.PrintBorderHeadingDefault6;
        private string mPrintBorderHeading7 = Properties.Resources.PrintBorderHeadingDefault7;
        private string mPrintBorderHeading9 = Properties.Resources.PrintBorderHeadingDefault9;
        private string mPrintBorderHeading10 = Properties.Resources.PrintBorderHeadingDefault10;
        private string mPrintBorderHeading11 = Properties.Resources.PrintBorderHeadingDefault11;
        /// <summary>
        /// The per-heading show flags start false and are replaced from global settings for new
        /// documents; each heading string, show flag and text is serialized under its own name.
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
        private string mPrintBorderText1 = "";
        private string mPrintBorderText2 = "";
        private string mPrintBorderText3 = "";
        private string mPrintBorderText4 = "";
        private string mPrintBorderText5 = "";
        private string mPrintBorderText6 = "";
        private string mPrintBorderText7 = "";
        private string mPrintBorderText9 = "";
        private string mPrintBorderText10 = "";
        private string mPrintBorderText11 = "";
        private string mPrintBorderCompanyName = "";
        private bool mReportHeaderCompanyLogoShow = false;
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
        /// <summary>
        /// Starts at 100. ApplyDocumentSettings replaces a stored 0 with the global default, and a
        /// change through ContourInterval hides contours so they are rebuilt.
        /// </summary>
        private int mContourInterval = 100;
        private bool mShowAllHoleTieProductText = false;
        /// <summary>
        /// Imported objects start hidden and the three editability flags start false, which means
        /// locked layers; for new documents InitialiseNewDocumentSettings recomputes the
        /// editability flags from the current layer locks.
        /// </summary>
        private bool mImportedObjectsVisible = false;
        private bool mHolesEditable = false;
        private bool mHoleTiesEditable = false;
        private bool mImportedObjectsEditable = false;
        /// <summary>
        /// The contour tuning fields use literals equal to the matching DEFAULT_ constants; their
        /// setters hide contours whenever the value actually changes.
        /// </summary>
        private classContourAndReliefCalculate.eContourGriddingMethod mContourAlgorithmType = classContourAndReliefCalculate.eContourGriddingMethod.Fast;
        private double mContourDistanceFilterFactor = 40.0d;
        /// <summary>
        /// Starts at 200 and is taken from the global DefaultPrintScale for new documents; setting
        /// it refreshes nothing.
        /// </summary>
        private double mPrintScale = 200;
        /// <summary>
        /// BlastSets and the cursor stack are owned here; Dispose disposes them and sets both
        /// fields to null, so they read as null afterwards.
        /// </summary>
        private BlastSets mBlastSets = new BlastSets();
        private CursorStack mDocumentCursorStack = new CursorStack();
        /// <summary>
        /// These analysis helpers are null only until the constructor creates each one, bound to
        /// this object and to a window on the main form.
        /// </summary>
        private classPlayback mPlayback = null;
        private BLASTPlanSystem.Printing.classDrawingPrinting mPrinting = null;
        private classDecksPerDelay mDecksPerDelay = null;
        private classInstantaneousChargePerDelay mInstantaneousChargePerDelay = null;
        private classElectronicTimingCalculate mElectronicTimingCalculate = null;
        private classXYZonesMaintenance mXYZonesMaintenance = null;
        private classVibrationAnalysisCalculate mVibrationAnalysisCalculate = null;
        /// <summary>
        /// The constructor registers each analysis helper here together with its command
        /// permission.
        /// </summary>
        private AnalysisObjectList mAnalysisObjectList = new AnalysisObjectList();

        // Relief
        private classContourAndReliefCalculate mContourOrReliefGrid = null;
        /// <summary>
        /// Relief colours start as the GradientBlueYellow type with empty colour arrays and a
        /// green-to-red custom gradient; InitialiseNewDocumentSettings resets a new document to
        /// these same values.
        /// </summary>
        private classContourAndReliefCalculate.eReliefColourType mReliefColourType = classContourAndReliefCalculate.eReliefColourType.GradientBlueYellow;
        private Int32Array mReliefColourArray = new Int32Array();
        private Int32Array mReliefCustomColourArray = new Int32Array();
        private int mReliefCustomGradientColourStart = Color.Green.ToArgb();
        private int mReliefCustomGradientColourEnd = Color.Red.ToArgb();
        private classContourAndReliefCalculate.eContourGriddingMethod mReliefAlgorithmType = classContourAndReliefCalculate.eContourGriddingMethod.Fast;
        private double mReliefDistanceFilterFactor = 40.0d;
        private double mReliefPercentageBatchFactor = 1.0d;
        /// <summary>
        /// Relief time step in milliseconds, equal to DEFAULT_RELIEF_STEP_MS.
        /// </summary>
        private int mReliefMillisecondStep = 5;

        /// <summary>
        /// Starts at 8 and is taken from the global HolesPerDelayWindow for new documents.
        /// </summary>
        private int mHolesPerDelayWindow = 8;
        private GlobalDefines.eDrawingBackgroundColour mDrawingBackgroundColour = GlobalDefines.eDrawingBackgroundColour.Black;
        /// <summary>
        /// Cached hole extremes and the timing Z offset derived from them.
        /// RefreshLargestHoleRadiusAndHighestZ recomputes all three, and none of them is
        /// serialized, so the offset reads 0 until that method runs.
        /// </summary>
        private double mLargestHoleRadius = DEFAULT_LARGEST_HOLE_RADIUS;
        private double mHighestHoleZ = DEFAULT_HIGHEST_HOLE_Z;
        private double mZOffsetForTimingObjects = 0.0d;
        private double mProductsUsedLengthWastageFactor = DEFAULT_PRODUCTS_USED_WASTAGE_FACTOR;
        /// <summary>
        /// Plain flag with no side effects in this class; Serialize does not write it.
        /// </summary>
        private bool mRecalculateHookups = false;
        /// <summary>
        /// Serialized and restored, but setting it here changes no ruler display.
        /// </summary>
        private bool mRulerState = false;

        //Electronic Timing
        private GlobalDefines.eElectronicDetonatorType mElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.TeldaRia;
        private GlobalDefines.eGalmevoBlaster mGalmevoBlasterType = GlobalDefines.eGalmevoBlaster.Blaster2400S_MasterSlave;
        private GlobalDefines.eQuaronexBlaster mQuaronexBlasterType = GlobalDefines.eQuaronexBlaster.BenchBox;
        /// <summary>
        /// Together with mElectronicDetonatorType, these three sub-type fields choose the
        /// descriptor that ElectronicDetonatorSystem returns; each is serialized, and new documents
        /// take the matching global defaults.
        /// </summary>
        private GlobalDefines.eDBSystemType mDBSystemType = GlobalDefines.eDBSystemType.Standard;

        //Charge Standards
        private DSChargeStandard mChargeStandardDataset = new DSChargeStandard();
        /// <summary>
        /// Built by ApplyDocumentSettings from mChargeStandardDataset when the electronic licence
        /// flag is on and the document is SurfaceNonElectric or SurfaceElectronic; otherwise it
        /// stays null or keeps its previous instance.
        /// </summary>
        private ChargeStandardLookup mChargeStandardLookup = null;
        
        //Auto Tie
        private bool mIsInAutoTieSelect = false;

        //ZZones
        private Int32Array mActiveZZones = new Int32Array();

        //Incremental timing info
        private int mIncrementalTimingOffset = 0;

        /// <summary>
        /// Item used when resetting (rotating) the document about a specific point
        /// </summary>
        private gPoint cr;

        /// <summary>
        /// Has no initialiser, so it is null until HookupSequences is assigned;
        /// DoElectronicLicensedRecalc calls ReassignDetonatorIDs on it, so it must be set before
        /// that method runs with the licence flag on.
        /// </summary>
        private HookupSequenceContainer mHookupSequence;

        /// <summary>
        /// Builds the per-document helpers and fills the tie-product slots. It reads several
        /// windows from the main form through BLASTPlanMenuController, so that form must already
        /// exist whenever a settings object is constructed, including the one
        /// GetDocumentSettingsObjectFromDoc creates.
        /// </summary>
        public bpDocumentSettings()
        {
            // Creates the eight product objects so InitialiseNewDocumentSettings can assign their
            // fields in place; its loop dereferences each slot and would fail on an empty one.
            for (int i = 0; i < 8; ++i)
            {
                mHoleTieProductsArray[i] = new HoleTieProduct();
            }

            // Create the analysis objects of this document, each bound to its window on the main form
            mPlayback = new classPlayback(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.TimingPlaybackWindow);
            mPrinting = new BLASTPlanSystem.Printing.classDrawingPrinting(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.PrintSelectWindow);
            mDecksPerDelay = new classDecksPerDelay(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.DecksPerDelayWindow);
            mInstantaneousChargePerDelay = new classInstantaneousChargePerDelay(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.InstantaneousChargePerDelayWindow);
            mXYZonesMaintenance = new classXYZonesMaintenance(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.XYZoneMaintenanceWindow);
            mElectronicTimingCalculate = new classElectronicTimingCalculate(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.ElectronicTimingCalculateWindow);
            mVibrationAnalysisCalculate = new classVibrationAnalysisCalculate(this, BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.VibrationAnalysisCalculateWindow);

            // Register them in the analysis object list
            mAnalysisObjectList.AddObjectToList(typeof(classPlayback), mPlayback, CommandFunction.eCommandPermssion.Playback, true);
            mAnalysisObjectList.AddObjectToList(typeof(BLASTPlanSystem.Printing.classDrawingPrinting), mPrinting, CommandFunction.eCommandPermssion.PrintMode, true);
            mAnalysisObjectList.AddObjectToList(typeof(classDecksPerDelay), mDecksPerDelay, CommandFunction.eCommandPermssion.DecksPerDelay, true);
            mAnalysisObjectList.AddObjectToList(typeof(classInstantaneousChargePerDelay), mInstantaneousChargePerDelay, CommandFunction.eCommandPermssion.InstantaneousChargePerDelay, true);
            mAnalysisObjectList.AddObjectToList(typeof(classXYZonesMaintenance), mXYZonesMaintenance, CommandFunction.eCommandPermssion.XYZoneMaintenance, true);
            mAnalysisObjectList.AddObjectToList(typeof(classElectronicTimingCalculate), mElectronicTimingCalculate, CommandFunction.eCommandPermssion.ElectronicTimingCalculate, true);
            mAnalysisObjectList.AddObjectToList(typeof(classVibrationAnalysisCalculate), mVibrationAnalysisCalculate, CommandFunction.eCommandPermssion.VibrationAnalysisCalculate, true);

            // The settings object is never drawn
            visibility = vdFigure.VisibilityEnum.Invisible;
        }

        /// <summary>
        /// Passing eDocumentType.None means that a settings object created during the lookup gets
        /// the global default document type.
        /// </summary>
        public static bpDocumentSettings GetDocumentSettingsObject(vdDocument doc)
        {
            //Call the dedicated function with a parameter of eDocumentType.None for new document type to signify that it isn't a new document
            return GetDocumentSettingsObject(doc, GlobalDefines.eDocumentType.None);
        }

        /// <summary>
        /// Two-stage lookup: first the global AllDocumentSettingsObjects list, matched on the
        /// attached Document, then the model itself through GetDocumentSettingsObjectFromDoc, which
        /// creates an object if none exists. This method adds nothing to the global list, so a
        /// document missing from it has its model scanned again on each call.
        /// </summary>
        public static bpDocumentSettings GetDocumentSettingsObject(vdDocument doc, GlobalDefines.eDocumentType newDocType)
        {
            bpDocumentSettings docSettingsObj = null;

            //The below checks our internal global list to see if it already has this documents settings object and returns that if it does
            foreach (bpDocumentSettings lDocSettingsObj in ActiveDocumentSettings.AllDocumentSettingsObjects)
            {
                // The first settings object attached to this document wins and stops the scan.
                if (lDocSettingsObj.Document == doc)
                {
                    docSettingsObj = lDocSettingsObj;
                    break;
                }
            }

            // If not found in internal list then perform the lookup from the actual document itself 
            if (docSettingsObj == null)
            {
                docSettingsObj = GetDocumentSettingsObjectFromDoc(doc, newDocType);
            }

            return docSettingsObj;
        }

        public static bpDocumentSettings GetDocumentSettingsObjectFromDoc(vdDocument doc)
        {
            //Call the dedicated function with a parameter of eDocumentType.None for new document type to signify that it isn't a new document
            return GetDocumentSettingsObjectFromDoc(doc, GlobalDefines.eDocumentType.None);
        }

        /// <summary>
        /// Scans the model entities in order and returns the first settings figure whose Deleted
        /// flag is false, so a soft-deleted copy still in the list is ignored and, if several live
        /// copies exist, the earliest wins. Only when none is found does it create, initialise and
        /// insert a new object.
        /// </summary>
        public static bpDocumentSettings GetDocumentSettingsObjectFromDoc(vdDocument doc, GlobalDefines.eDocumentType newDocType)
        {
            bpDocumentSettings docSettingsObj = null;

            foreach (vdFigure fig in doc.Model.Entities)
            {
                if (fig.Deleted == false)
                {
                    if (fig is bpDocumentSettings)
                    {
                        docSettingsObj = fig as bpDocumentSettings;
                        break;
                    }
                }
            }

            // If none found then create and add to the document
            if (docSettingsObj == null)
            {
                // Undo recording is disabled for the whole creation sequence, so inserting the
                // settings figure and the layer changes applied with it are not recorded as
                // undoable steps; PopEnable in the finally block restores the previous state even
                // if a step throws.
                doc.UndoHistory.PushEnable(false);

                // The steps below depend on order: the document is attached before
                // InitialiseNewDocumentSettings, which reads layer lock states through Document,
                // and ApplyDocumentSettings runs last because it writes layer states from the
                // fields the earlier steps filled. If a later step throws, the object may already
                // sit in the model's entities.
                try
                {
                    //If a new document type wasn't forwarded then set it to the document default
                    if (newDocType == GlobalDefines.eDocumentType.None)
                    {
                        // For example, GetDocumentSettingsObject(doc) passes None, so a drawing
                        // with no settings figure gets
                        // GlobalSettings.DefaultStartupNewDocumentType, while an explicit
                        // SurfaceElectronic is kept as given.
                        newDocType = GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType;
                    }

                    // Create
                    docSettingsObj = new bpDocumentSettings();

                    // Need to do this so dynamic properties are crerated (and added to the drawing as xproperties)
                    docSettingsObj.InitializeProperties();

                    // Assign document
                    docSettingsObj.SetUnRegisterDocument(doc);

                    // Set defaults based on start up settings loaded from file
                    docSettingsObj.setDocumentDefaults();

                    // Add settings object to document
                    doc.Model.Entities.AddItem(docSettingsObj);
                    
                    // Set from forwarded settings from file
                    docSettingsObj.InitialiseNewDocumentSettings(newDocType);

                    // Finalise
                    docSettingsObj.ApplyDocumentSettings();
                }
                finally
                {
                    doc.UndoHistory.PopEnable();
                }
            }

            return docSettingsObj;
        }

        /// <summary>
        /// Setting the type only stores it. The tie, hookup, text and timing-contour layers keep
        /// their state until a setter or ApplyDocumentSettings next reads the type, and charge
        /// standards loaded for the old type are not reloaded.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eDocumentType DocumentType
        {
            get { return mDocumentType; }
            set { mDocumentType = value; }
        }

        /// <summary>
        /// Writing this directly does not update ZOffsetForTimingObjects;
        /// RefreshLargestHoleRadiusAndHighestZ derives the offset from it when that method runs.
        /// </summary>
        [Browsable(false)]
        public double LargestHoleRadius
        {
            get { return mLargestHoleRadius; }
            set { mLargestHoleRadius = value; }
        }

        [Browsable(false)]
        public double HighestHoleZ
        {
            get { return mHighestHoleZ; }
            set { mHighestHoleZ = value; }
        }

        /// <summary>
        /// RefreshLargestHoleRadiusAndHighestZ overwrites this on each call, so a value set here
        /// lasts only until the next refresh.
        /// </summary>
        [Browsable(false)]
        public double ZOffsetForTimingObjects
        {
            get { return mZOffsetForTimingObjects; }
            set { mZOffsetForTimingObjects = value; }
        }

        /// <summary>
        /// Pattern shared by most visibility setters: store the flag, then freeze the layer when
        /// the flag is false, inside PushEnable(false)/PopEnable so the layer change is not an
        /// undoable step. There is no unchanged-value check, so each assignment rewrites the layer
        /// state, which also re-syncs a layer that other code changed.
        /// </summary>
        [Browsable(false)]
        public bool HoleTracksVisible
        {
            get { return mHoleTracksVisible; }
            set 
            { 
                mHoleTracksVisible = value;

                // Push and Pop must stay paired; the finally block keeps the undo enable state
                // balanced if the layer call throws.
                Document.UndoHistory.PushEnable(false);
                try
                {
                    // Inverted mapping: true thaws the HoleTracks layer, false freezes it.
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Drives the HoleTimingSurfaceFiredText layer in the same store-then-freeze way.
        /// </summary>
        [Browsable(false)]
        public bool HoleTimingVisibleSurface
        {
            get { return mHoleTimingVisibleSurface; }

            set 
            { 
                mHoleTimingVisibleSurface = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingSurfaceFiredText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Drives the HoleTimingHoleFiredText layer.
        /// </summary>
        [Browsable(false)]
        public bool HoleTimingVisibleHole
        {
            get { return mHoleTimingVisibleHole; }
            set 
            { 
                mHoleTimingVisibleHole = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingHoleFiredText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Drives the HoleTimingInHoleDelayText layer.
        /// </summary>
        [Browsable(false)]
        public bool HoleTimingVisibleDelay
        {
            get { return mHoleTimingVisibleDelay; }
            set
            {
                mHoleTimingVisibleDelay = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingInHoleDelayText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// The product-number, length and angle text flags here and below each drive their own text
        /// layer with the same pattern.
        /// </summary>
        [Browsable(false)]
        public bool HoleProductNoVisible
        {
            get { return mHoleProductNoVisible; }
            set
            {
                mHoleProductNoVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleProductNoText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        [Browsable(false)]
        public bool HoleLengthVisible
        {
            get { return mHoleLengthVisible; }
            set
            {
                mHoleLengthVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleLengthText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        [Browsable(false)]
        public bool HoleAngleVisible
        {
            get { return mHoleAngleVisible; }
            set
            {
                mHoleAngleVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleAngleText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Which layer represents ties depends on the document type. For SurfaceNonElectric the
        /// HoleTies layer follows the flag and Hookup is frozen; for any other type HoleTies is
        /// frozen and Hookup follows. Example: an electronic document set to true ends with
        /// HoleTies frozen and Hookup thawed.
        /// </summary>
        [Browsable(false)]
        public bool HoleTiesVisible
        {
            get { return mHoleTiesVisible; }

            set
            {
                // This setter returns early when the value is unchanged, so reassigning the same
                // value does not re-sync the layers; ApplyDocumentSettings writes both layers
                // unconditionally.
                if (mHoleTiesVisible != value)
                {
                    mHoleTiesVisible = value;

                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                        {
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTies, (value == false));
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Hookup, true);
                        }
                        else
                        {
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTies, true);
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Hookup, (value == false));
                        }
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Drives the Holes layer; no unchanged-value guard.
        /// </summary>
        [Browsable(false)]
        public bool HolesVisible
        {
            get { return mHolesVisible; }
            set
            {
                mHolesVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Holes, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Drives the HoleText layer; no unchanged-value guard.
        /// </summary>
        [Browsable(false)]
        public bool HoleTextVisible
        {
            get { return mHoleTextVisible; }
            set
            {
                mHoleTextVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleText, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Hiding marks every bpContourLine in the model as Deleted so the lines are regenerated on
        /// the next calculation, and a visible-to-hidden change also clears the undo history and
        /// frees erased items and memory. On each assignment relief mode is switched off and the
        /// relief layer frozen, so showing contours hides relief.
        /// </summary>
        [Browsable(false)]
        public bool ContoursVisible
        {
            get
            {
                return mContoursVisible;
            }
            set
            {
                // True only for a true-to-false change; hiding contours that are already hidden
                // still deletes lines and resets menus but keeps the undo history.
                bool GFXClearRequired = false;
                if (mContoursVisible == true && value == false)
                {
                    GFXClearRequired = true;
                }

                // Store
                mContoursVisible = value;

                // Remove contours
                if (!mContoursVisible)
                {
                    // Soft deletion: the entities stay in the collection with Deleted set, and the
                    // loops in this class skip figures whose Deleted flag is true.
                    foreach (vdFigure fig in Document.Model.Entities)
                    {
                        if (fig is bpContourLine)
                        {
                            fig.Deleted = true;
                        }
                    }
                }

                //Stop relief calculation mode
                classContourAndReliefCalculate.SetReliefMode(false);
                // Runs even when showing contours, so turning contours on also unchecks the relief
                // command.
                BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateRelief, false);

                //Stop contour mode
                if (!mContoursVisible)
                {
                    // The contour command is unchecked only when hiding; showing leaves its check
                    // state unchanged.
                    BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, false);
                }

                Document.UndoHistory.PushEnable(false);
                try
                {
                    // The relief layer is frozen whatever the value; the contours layer is frozen
                    // exactly when value is false.
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Relief, true);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Contours, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }

                // Clearing here means that hiding previously visible contours discards every
                // earlier undo step of the document, not only contour-related ones.
                if (GFXClearRequired)
                {
                    //Clear undo history and GFX obects to free memory
                    Document.UndoHistory.Clear();
                    Document.ClearEraseItems();
                    vdMemory.Collect();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Relief counterpart of ContoursVisible. A visible-to-hidden change disposes and drops the
        /// shared mContourOrReliefGrid, so GetReliefValueAtPoint returns -1 afterwards, and clears
        /// undo history and erased items. Each assignment freezes the contours layer and unchecks
        /// the contour command.
        /// </summary>
        [Browsable(false)]
        public bool ReliefVisible
        {
            get
            {
                return mReliefVisible;
            }
            set
            {
                bool GFXClearRequired = false;
                if (mReliefVisible == true && value == false)
                {
                    //Clear internal calculated relief object
                    if (mContourOrReliefGrid != null)
                    {
                        // Disposing and clearing the reference together means a later Dispose of
                        // this object skips the grid; ContoursVisible leaves the grid in place.
                        mContourOrReliefGrid.Dispose();
                        mContourOrReliefGrid = null;
                    }

                    GFXClearRequired = true;
                }

                // Store
                mReliefVisible = value;

                // Remove relief
                if (!mReliefVisible)
                {
                    //Clear the relief objects
                    foreach (vdFigure fig in Document.Model.Entities)
                    {
                        if (fig is bpReliefArea)
                        {
                            fig.Deleted = true;
                        }
                    }
                }

                // Relief calculation mode is switched off only when hiding, whereas
                // ContoursVisible switches it off on each assignment.
                if (value == false)
                {
                    //Stop relief calculation mode 
                    classContourAndReliefCalculate.SetReliefMode(false);
                    BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, false);
                }

                //Stop contour mode
                BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, false);

                //Stop relief mode
                if (!mReliefVisible)
                {
                    // The relief command is unchecked only when hiding.
                    BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateRelief, false);
                }

                Document.UndoHistory.PushEnable(false);
                try
                {
                    // The contours layer is frozen whatever the value; the relief layer is frozen
                    // exactly when relief is hidden.
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Contours, true);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Relief, (value == false));
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }

                // As in ContoursVisible, a visible-to-hidden change wipes the document's entire
                // undo history.
                if (GFXClearRequired)
                {
                    //Clear undo history and GFX obects to free memory
                    Document.UndoHistory.Clear();
                    Document.ClearEraseItems();
                    vdMemory.Collect();
                    GC.Collect();
                }

                
            }
        }

        /// <summary>
        /// Switches the active drawing layer between Bench and Default rather than only freezing a
        /// layer. Showing thaws and unlocks Bench, makes it active and locks Default; hiding
        /// unlocks Default, makes it active, then locks and freezes Bench. Both layers are looked
        /// up by their enum names and dereferenced directly, so both must exist.
        /// </summary>
        [Browsable(false)]
        public bool BenchVisible
        {
            get { return mBenchVisible; }
            set
            {
                mBenchVisible = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    vdLayer lLayer = Document.Layers.FindName(classLayers.eDefaultLayer.Default.ToString());
                    vdLayer lBenchLayer = Document.Layers.FindName(classLayers.eDefaultLayer.Bench.ToString());

                    if (value == true)
                    {
                        // The layer about to become active is thawed and unlocked first, and the
                        // other layer is locked only after it has stopped being the active one.
                        lBenchLayer.Frozen = false;
                        lBenchLayer.Lock = false;
                        Document.ActiveLayer = lBenchLayer;
                        lLayer.Lock = true;
                    }
                    else
                    {
                        lLayer.Lock = false;
                        Document.ActiveLayer = lLayer;
                        lBenchLayer.Lock = true;
                        lBenchLayer.Frozen = true;
                    }
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Change-only guard: assigning the current value skips the Imported layer update.
        /// </summary>
        [Browsable(false)]
        public bool ImportedObjectsVisible
        {
            get { return mImportedObjectsVisible; }
            set
            {
                if (mImportedObjectsVisible != value)
                {
                    mImportedObjectsVisible = value;

                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Imported, (value == false));
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// For SurfaceNonElectric documents the requested value is ignored: the flag is forced
        /// false and the layer frozen on each assignment. For other types the layer follows the
        /// flag, but only when the value changes.
        /// </summary>
        [Browsable(false)]
        public bool ElectronicTimingContourVisible
        {
            get { return mElectronicTimingContourVisible; }
            set
            {
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    mElectronicTimingContourVisible = false;
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContour, true);
                }
                else
                {
                    if (mElectronicTimingContourVisible != value)
                    {
                        mElectronicTimingContourVisible = value;

                        Document.UndoHistory.PushEnable(false);
                        try
                        {
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContour, (value == false));
                        }
                        finally
                        {
                            Document.UndoHistory.PopEnable();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as ElectronicTimingContourVisible, applied to the contour boundary layer.
        /// </summary>
        [Browsable(false)]
        public bool ElectronicTimingContourBoundaryVisible
        {
            get { return mElectronicTimingContourBoundaryVisible; }
            set
            {
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    mElectronicTimingContourBoundaryVisible = false;
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContourBoundary, true);
                }
                else
                {
                    if (mElectronicTimingContourBoundaryVisible != value)
                    {
                        mElectronicTimingContourBoundaryVisible = value;

                        Document.UndoHistory.PushEnable(false);
                        try
                        {
                            classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContourBoundary, (value == false));
                        }
                        finally
                        {
                            Document.UndoHistory.PopEnable();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Change-only; the XYZones layer is frozen when hidden.
        /// </summary>
        [Browsable(false)]
        public bool XYZonesVisible
        {
            get { return mXYZonesVisible; }
            set
            {
                if (mXYZonesVisible != value)
                {
                    mXYZonesVisible = value;

                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.XYZones, (value == false));
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Freeze and lock both follow the flag, so visible monitor points are editable and hidden
        /// ones are locked as well as frozen; ApplyDocumentSettings sets the pair the same way.
        /// </summary>
        [Browsable(false)]
        public bool VibrationMonitorPointsVisible
        {
            get { return mVibrationMonitorPointsVisible; }
            set
            {
                if (mVibrationMonitorPointsVisible != value)
                {
                    mVibrationMonitorPointsVisible = value;

                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.VibrationMonitorPoints, (value == false));
                        classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.VibrationMonitorPoints, (value == false));
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Change-only; the ZTimingZoneSurfaces layer is frozen when hidden.
        /// </summary>
        [Browsable(false)]
        public bool ZTimingZoneSurfacesVisible
        {
            get { return mZTimingZoneSurfacesVisible; }
            set
            {
                if (mZTimingZoneSurfacesVisible != value)
                {
                    mZTimingZoneSurfacesVisible = value;

                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ZTimingZoneSurfaces, (value == false));
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Editability maps to the layer lock: true unlocks the Holes layer, false locks it, with
        /// no unchanged-value guard.
        /// </summary>
        [Browsable(false)]
        public bool HolesEditable
        {
            get { return mHolesEditable; }
            set
            {
                mHolesEditable = value;

                Document.UndoHistory.PushEnable(false);
                try
                {

                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Holes, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Same type split as HoleTiesVisible but for locks: SurfaceNonElectric documents lock
        /// Hookup and let HoleTies follow, other types lock HoleTies and let Hookup follow.
        /// Example: a non-electric document set to true ends with HoleTies unlocked and Hookup
        /// locked.
        /// </summary>
        [Browsable(false)]
        public bool HoleTiesEditable
        {
            get { return mHoleTiesEditable; }
            set
            {
                mHoleTiesEditable = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                    {
                        classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.HoleTies, !value);
                        classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Hookup, true);
                    }
                    else
                    {
                        classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.HoleTies, true);
                        classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Hookup, !value);
                    }
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// The Imported layer is locked exactly when the flag is false.
        /// </summary>
        [Browsable(false)]
        public bool ImportedObjectsEditable
        {
            get { return mImportedObjectsEditable; }
            set
            {
                mImportedObjectsEditable = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Imported, !value);
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Stores the units and calls Document.Update, so it needs an attached document; unlike the
        /// layer setters it does not suspend undo recording.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            get { return mMeasurementType; }
            set 
            { 
                mMeasurementType = value;
                Document.Update();
            }
        }

        /// <summary>
        /// One of the few members without Browsable(false), so the property grid shows it under the
        /// category keyed PropertyCategory_GeneralSettings; setting it stores the width and updates
        /// the document.
        /// </summary>
        [GlobalizedDisplayName("bpDocumentSettings_AutoHoleTieWidth_Display")]
        [GlobalizedCategory("PropertyCategory_GeneralSettings")]
        [GlobalizedDescription("bpDocumentSettings_AutoHoleTieWidth_Description")]
        public double AutoHoleTieWidth
        {
            get { return mAutoHoleTieWidth; }
            set 
            { 
                mAutoHoleTieWidth = value;
                Document.Update();
            }
        }

        /// <summary>
        /// Writes Document.ShowUCSAxis inside the undo-suspended block; ApplyDocumentSettings calls
        /// this setter to restore the stored flag.
        /// </summary>
        [Browsable(false)]
        public bool ShowUCSAxis
        {
            get { return mUCSAxisView; }
            set
            {
                mUCSAxisView = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    // Set UCS axis display
                    Document.ShowUCSAxis = value;
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// One value drives grid and snap spacing on both axes: assigning 2.5 sets GridSpaceX,
        /// GridSpaceY, SnapSpaceX and SnapSpaceY all to 2.5. ApplyDocumentSettings reassigns the
        /// stored value through this setter.
        /// </summary>
        [Browsable(false)]
        public double GridSpacing
        {
            get { return mGridSpacing; }
            set
            {
                mGridSpacing = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    // Set grid spacing
                    Document.GridSpaceX = value;
                    Document.GridSpaceY = value;
                    Document.SnapSpaceX = value;
                    Document.SnapSpaceY = value;
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        // Playback Control Variables
        [Browsable(false)]
        public classPlayback Playback
        {
            // The helper setters here and below replace only the field; the instance the
            // constructor registered in mAnalysisObjectList stays there, so the list and the
            // property can then refer to different objects.
            get { return mPlayback; }
            set { mPlayback = value; }
        }

        // Printing Control Variables
        [Browsable(false)]
        public BLASTPlanSystem.Printing.classDrawingPrinting Printing
        {
            get { return mPrinting; }
            set { mPrinting = value; }
        }

        // DecksPerDelay Play Variables
        [Browsable(false)]
        public classDecksPerDelay DecksPerDelay
        {
            get { return mDecksPerDelay; }
            set { mDecksPerDelay = value; }
        }

        // Instantaneous Charge Per Delay Play Variables
        [Browsable(false)]
        public classInstantaneousChargePerDelay InstantaneousChargePerDelay
        {
            get { return mInstantaneousChargePerDelay; }
            set { mInstantaneousChargePerDelay = value; }
        }

        // Electronic Timing Play Variables
        [Browsable(false)]
        public classElectronicTimingCalculate ElectronicTimingCalculate
        {
            get { return mElectronicTimingCalculate; }
            set { mElectronicTimingCalculate = value; }
        }

        // XY Timing Zones Play Variables
        [Browsable(false)]
        public classXYZonesMaintenance XYZonesMaintenance
        {
            get { return mXYZonesMaintenance; }
            set { mXYZonesMaintenance = value; }
        }

        // Vibration Analysis Play Variables
        [Browsable(false)]
        public classVibrationAnalysisCalculate VibrationAnalysisCalculate
        {
            get { return mVibrationAnalysisCalculate; }
            set { mVibrationAnalysisCalculate = value; }
        }

        // Analysis Object List Variables
        [Browsable(false)]
        public AnalysisObjectList AnalysisObjectList
        {
            // Replacing the list drops the constructor's registrations unless the new list already
            // holds them.
            get { return mAnalysisObjectList; }
            set { mAnalysisObjectList = value; }
        }

        // BlastSets Object
        [Browsable(false)]
        public BlastSets BlastSets
        {
            // Dispose disposes it and sets it to null; the detonator-related setters rebuild its
            // list when a document is attached.
            get { return mBlastSets; }
            set { mBlastSets = value; }
        }

        [Browsable(false)]
        public CursorStack DocumentCursorStack
        {
            // DrawingBackgroundColour uses it to reset the cursor of the active control; it is
            // null after Dispose.
            get { return mDocumentCursorStack; }
            set { mDocumentCursorStack = value; }
        }

        //File ListView Variables
        [Browsable(false)]
        public double DefaultHoleBurden
        {
            // The default-hole members are plain stores: new documents copy them from global
            // settings in InitialiseNewDocumentSettings, DeSerialize restores them for loaded
            // drawings, and Serialize writes each one.
            get { return mDefaultHoleBurden; }
            set { mDefaultHoleBurden = value; }
        }

        [Browsable(false)]
        public double DefaultHoleSpacing
        {
            get { return mDefaultHoleSpacing; }
            set { mDefaultHoleSpacing = value; }
        }

        [Browsable(false)]
        public int DefaultHoleColumns
        {
            get { return mDefaultHoleColumns; }
            set { mDefaultHoleColumns = value; }
        }

        [Browsable(false)]
        public int DefaultHoleRows
        {
            get { return mDefaultHoleRows; }
            set { mDefaultHoleRows = value; }
        }

        [Browsable(false)]
        public int DefaultHoleDiameterIndex
        {
            get { return mDefaultHoleDiameterIndex; }
            set { mDefaultHoleDiameterIndex = value; }
        }

        [Browsable(false)]
        public double DefaultHoleLength
        {
            // No clamping here; a length below 0.1 stays until ApplyDocumentSettings raises it,
            // e.g. 0.05 becomes 0.1 on the next apply.
            get { return mDefaultHoleLength; }
            set { mDefaultHoleLength = value; }
        }

        [Browsable(false)]
        public int DefaultHoleColour
        {
            // ARGB integer as produced by Color.ToArgb; the field starts as white.
            get { return mDefaultHoleColour; }
            set { mDefaultHoleColour = value; }
        }

        [Browsable(false)]
        public int DefaultHolePattern
        {
            get { return mDefaultHolePattern; }
            set { mDefaultHolePattern = value; }
        }

        [Browsable(false)]
        public int DefaultHoleIcon
        {
            get { return mDefaultHoleIcon; }
            set { mDefaultHoleIcon = value; }
        }

        [Browsable(false)]
        public double DefaultHoleBearing
        {
            get { return mDefaultHoleBearing; }
            set { mDefaultHoleBearing = value; }
        }

        [Browsable(false)]
        public eHoleDropType DefaultHoleDropType
        {
            // InitialiseNewDocumentSettings casts the global value to eHoleDropType before storing
            // it here.
            get { return mDefaultHoleDropType; }
            set { mDefaultHoleDropType = value; }
        }

        [Browsable(false)]
        public double DefaultHoleDrop
        {
            get { return mDefaultHoleDrop; }
            set { mDefaultHoleDrop = value; }
        }

        [Browsable(false)]
        public string DefaultHoleDefaultProductRangeId
        {
            get { return mDefaultHoleDefaultProductRangeId; }
            set { mDefaultHoleDefaultProductRangeId = value; }
        }

        [Browsable(false)]
        public string DefaultHoleDefaultProductTypeId
        {
            get { return mDefaultHoleDefaultProductTypeId; }
            set { mDefaultHoleDefaultProductTypeId = value; }
        }

        [Browsable(false)]
        public string DefaultHoleDefaultProductId
        {
            get { return mDefaultHoleDefaultProductId; }
            set { mDefaultHoleDefaultProductId = value; }
        }

        [Browsable(false)]
        public string UsedProductsXML
        {
            get { return mUsedProductsXML; }
            set { mUsedProductsXML = value; }
        }

        /// <summary>
        /// Changing the detonator type changes which descriptor ElectronicDetonatorSystem returns,
        /// and when a document is attached the blast set list is rebuilt. DeSerialize writes the
        /// field directly, so loading through it does not trigger that rebuild.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eElectronicDetonatorType ElectronicDetonatorType
        {
            get { return mElectronicDetonatorType; }
            set
            {
                mElectronicDetonatorType = value;

                //If we are loading from XML the document will not be assigned yet
                if (Document != null)
                {
                    BlastSets.RefreshBlastSetsList(Document);
                }
            }
        }

        /// <summary>
        /// This blaster sub-type matters only for the detonator family whose inner switch in
        /// ElectronicDetonatorSystem reads it; the setter still rebuilds blast sets whatever the
        /// family.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eGalmevoBlaster GalmevoBlasterType
        {
            get { return mGalmevoBlasterType; }
            set
            {
                mGalmevoBlasterType = value;

                //If we are loading from XML the document will not be assigned yet
                if (Document != null)
                {
                    BlastSets.RefreshBlastSetsList(Document);
                }
            }
        }

        /// <summary>
        /// Sub-type read by another family's inner switch; setting it rebuilds blast sets in the
        /// same way.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eQuaronexBlaster QuaronexBlasterType
        {
            get { return mQuaronexBlasterType; }
            set
            {
                mQuaronexBlasterType = value;

                //If we are loading from XML the document will not be assigned yet
                if (Document != null)
                {
                    BlastSets.RefreshBlastSetsList(Document);
                }
            }
        }

        /// <summary>
        /// Selects among the variants of the first detonator family in ElectronicDetonatorSystem;
        /// setting it rebuilds blast sets when a document is attached.
        /// </summary>
        [Browsable(false)]
        public GlobalDefines.eDBSystemType DBSystemType
        {
            get { return mDBSystemType; }
            set
            {
                mDBSystemType = value;

                //If we are loading from XML the document will not be assigned yet
                if (Document != null)
                {
                    BlastSets.RefreshBlastSetsList(Document);
                }
            }
        }

        /// <summary>
        /// Static descriptors shared by all settings objects. ElectronicDetonatorSystem hands out
        /// these same instances rather than copies, so if a caller changes one, every document sees
        /// the change.
        /// </summary>
        private static classElectronicDetonatorSystemInfo ediTeldaRiaStandard = new classElectronicDetonatorSystemInfo("PU", false, true, 1500, 3, int.MaxValue, 1000, 0, 14000, false, 0);
        private static classElectronicDetonatorSystemInfo ediTeldaRiaSynchro = new classElectronicDetonatorSystemInfo("", true, true, 4500, 9, int.MaxValue, 1000, 0, 14000, true, 0);
        private static classElectronicDetonatorSystemInfo ediTeldaRiaSynchroNG = new classElectronicDetonatorSystemInfo("", true, true, 4500, 18, int.MaxValue, 1000, 0, 14000, true, 0);
        private static classElectronicDetonatorSystemInfo ediZenneVia = new classElectronicDetonatorSystemInfo("BR", false, false, 1600, 99, int.MaxValue, 100, 1, 10000, false, 100);
        private static classElectronicDetonatorSystemInfo ediGalmevoBlaster400 = new classElectronicDetonatorSystemInfo("LG", false, false, 400, 2, 8, 200, 0, 15000, false, 0);
        private static classElectronicDetonatorSystemInfo ediGalmevoBlaster1600 = new classElectronicDetonatorSystemInfo("LG", false, false, 1600, 8, 8, 200, 0, 15000, false, 0);
        private static classElectronicDetonatorSystemInfo ediGalmevoBlaster2400S_SURBS = new classElectronicDetonatorSystemInfo("LG", false, false, 2400, 12, 8, 200, 0, 15000, false, 0);
        private static classElectronicDetonatorSystemInfo ediGalmevoBlaster1600_MasterSlave = new classElectronicDetonatorSystemInfo("LG", false, false, 3200, 16, 8, 200, 0, 15000, false, 0);
        private static classElectronicDetonatorSystemInfo ediGalmevoBlaster2400S_MasterSlave = new classElectronicDetonatorSystemInfo("LG", false, false, 4800, 24, 8, 200, 0, 15000, false, 0);
        private static classElectronicDetonatorSystemInfo ediQuaronexSmartShot = new classElectronicDetonatorSystemInfo("SS", false, false, 1600, 50, 15, 200, 0, 20000, false, 0);
        private static classElectronicDetonatorSystemInfo ediQuaronexSmartShotWithExpansion = new classElectronicDetonatorSystemInfo("SS", false, false, 2400, 50, 15, 200, 0, 20000, false, 0);
        /// <summary>
        /// Fallback returned when the detonator type matches none of the switch cases.
        /// </summary>
        private static classElectronicDetonatorSystemInfo ediOther = new classElectronicDetonatorSystemInfo("WP", false, false, int.MaxValue, 99, int.MaxValue, int.MaxValue, 0, int.MaxValue, false, 0);

        /// <summary>
        /// Two-level choice: mElectronicDetonatorType picks the family, and for three families a
        /// second field (mDBSystemType or one of the two blaster fields) picks the variant. Each
        /// inner switch routes its default to a named entry, so an unlisted sub-type still yields
        /// that family's default descriptor. Example: the first family with mDBSystemType Synchro
        /// returns the Synchro entry; with Standard or any unlisted value it returns the Standard
        /// entry.
        /// </summary>
        [Browsable(false)]
        public classElectronicDetonatorSystemInfo ElectronicDetonatorSystem
        {
            get
            {
                switch (mElectronicDetonatorType)
                {
                    case GlobalDefines.eElectronicDetonatorType.TeldaRia:
                        {
                            switch (mDBSystemType)
                            {
                                case GlobalDefines.eDBSystemType.SynchroNG:
                                    { return ediTeldaRiaSynchroNG; }

                                case GlobalDefines.eDBSystemType.Synchro:
                                    { return ediTeldaRiaSynchro; }

                                case GlobalDefines.eDBSystemType.Standard:
                                default:
                                    { return ediTeldaRiaStandard; }
                            }
                        }

                    case GlobalDefines.eElectronicDetonatorType.ZenneVia:
                        { return ediZenneVia; }

                    case GlobalDefines.eElectronicDetonatorType.Galmevo:
                        {
                            switch (mGalmevoBlasterType)
                            {
                                case GlobalDefines.eGalmevoBlaster.Blaster400:
                                    { return ediGalmevoBlaster400; }

                                case GlobalDefines.eGalmevoBlaster.Blaster1600:
                                    { return ediGalmevoBlaster1600; }

                                case GlobalDefines.eGalmevoBlaster.Blaster2400S_SURBS:
                                    { return ediGalmevoBlaster2400S_SURBS; }

                                case GlobalDefines.eGalmevoBlaster.Blaster1600_MasterSlave:
                                    { return ediGalmevoBlaster1600_MasterSlave; }

                                case GlobalDefines.eGalmevoBlaster.Blaster2400S_MasterSlave:
                                default:
                                    { return ediGalmevoBlaster2400S_MasterSlave; }
                            }
                        }

                    case GlobalDefines.eElectronicDetonatorType.Quaronex:
                        {
                            switch (mQuaronexBlasterType)
                            {
                                case GlobalDefines.eQuaronexBlaster.BenchBoxExpansionBlock:
                                    { return ediQuaronexSmartShotWithExpansion; }

                                case GlobalDefines.eQuaronexBlaster.BenchBox:
                                default:
                                    { return ediQuaronexSmartShot; }
                            }
                        }
                }

                // Reached only for a detonator type not listed above, because each listed case
                // returns from inside its own block.
                return ediOther;
            }
        }

        /// <summary>
        /// These wrappers restate base figure members with Browsable(false) so a property grid
        /// bound to this object hides them; reads and writes go straight to the base members.
        /// </summary>
        [Browsable(false)]
        public vdHandle Handle
        {
            get { return base.Handle; }
        }

        [Browsable(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        [Browsable(false)]
        public vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }

        [Browsable(false)]
        public vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }

        [Browsable(false)]
        public double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }

        [Browsable(false)]
        public VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }

        [Browsable(false)]
        public double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }

        [Browsable(false)]
        public string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }

        [Browsable(false)]
        public vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set { base.visibility = value; }
        }

        [Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }

        /// <summary>
        /// Rotation, Scales and Origin are fixed: reads return 0, a unit scale and a new default
        /// point, and writes are discarded, so transforming the settings figure leaves it
        /// unchanged.
        /// </summary>
        [Browsable(false)]
        public override double Rotation
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        public override Vector Scales
        {
            get { return new Vector(1, 1, 1); }
            set { }
        }

        [Browsable(false)]
        public override gPoint Origin
        {
            // A fresh gPoint is returned on each read, so changing the returned point has no
            // effect on this object.
            get { return new gPoint(); }
            set { }
        }

        [Browsable(false)]
        public string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        [Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }

        [Browsable(false)]
        public byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }

        [Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }

        [Browsable(false)]
        public vdXProperties XProperties
        {
            get { return base.XProperties; }
        }

        [Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }

        [Browsable(false)]
        public vdColor PenColor
        {
            get { return base.PenColor; }
            set { base.PenColor = value; }
        }

        /// <summary>
        /// The setter swaps the array reference without checking its length;
        /// InitialiseNewDocumentSettings indexes slots 0 to 7 and needs at least eight entries.
        /// </summary>
        [Browsable(false)]
        public HoleTieProduct[] HoleTieProductsArray
        {
            get { return mHoleTieProductsArray; }
            set { mHoleTieProductsArray = value; }
        }

        [Browsable(false)]
        public int HoleTieProductSelectedIndex
        {
            get { return mHoleTieProductSelectedIndex; }
            set { mHoleTieProductSelectedIndex = value; }
        }

        /// <summary>
        /// Seeded from global settings for new documents and serialized by name; plain stores.
        /// </summary>
        [Browsable(false)]
        public string LastProductRangeIdSelected
        {
            get { return mLastProductRangeIdSelected; }
            set { mLastProductRangeIdSelected = value; }
        }

        [Browsable(false)]
        public string LastProductTypeIdSelected
        {
            get { return mLastProductTypeIdSelected; }
            set { mLastProductTypeIdSelected = value; }
        }

        [Browsable(false)]
        public string LastProductIdSelected
        {
            get { return mLastProductIdSelected; }
            set { mLastProductIdSelected = value; }
        }

        /// <summary>
        /// The print border and report header members here and below are plain stores that refresh
        /// nothing in the drawing; new documents copy them from global settings, and each is
        /// serialized and restored under its own field name.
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

        /// <summary>
        /// Shown in the property grid. A real change stores the interval, hides contours through
        /// ContoursVisible and updates the document. Example: with contours visible, changing 100
        /// to 50 marks the contour lines deleted, clears the undo history and runs Document.Update;
        /// assigning 50 again does nothing.
        /// </summary>
        [GlobalizedDescription("bpDocumentSettings_ContourInterval_Description")]
        [GlobalizedDisplayName("bpDocumentSettings_ContourInterval_Display")]
        [GlobalizedCategory("PropertyCategory_Contours")]
        public int ContourInterval
        {
            get { return mContourInterval; }
            set
            {
                // Set
                if (mContourInterval != value)
                {
                    mContourInterval = value;

                    // Hide contours so they get recalculated next time they are viewed
                    ContoursVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// Same change-then-hide rule as ContourInterval, for the gridding method.
        /// </summary>
        [Browsable(false)]
        public classContourAndReliefCalculate.eContourGriddingMethod ContourAlgorithmType
        {
            get { return mContourAlgorithmType; }
            set
            {
                // Set
                if (mContourAlgorithmType != value)
                {
                    mContourAlgorithmType = value;

                    // Hide contours so they get recalculated next time they are viewed
                    ContoursVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// Compared with != on doubles, so any different value, however small the difference, hides
        /// contours.
        /// </summary>
        [Browsable(false)]
        public double ContourDistanceFilterFactor
        {
            get { return mContourDistanceFilterFactor; }
            set
            {
                // Set
                if (mContourDistanceFilterFactor != value)
                {
                    mContourDistanceFilterFactor = value;

                    // Hide contours so they get recalculated next time they are viewed
                    ContoursVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// A changed relief gridding method hides relief through ReliefVisible, which, if relief
        /// was shown, disposes the grid and clears the undo history.
        /// </summary>
        [Browsable(false)]
        public classContourAndReliefCalculate.eContourGriddingMethod ReliefAlgorithmType
        {
            get { return mReliefAlgorithmType; }
            set
            {
                // Set
                if (mReliefAlgorithmType != value)
                {
                    mReliefAlgorithmType = value;

                    // Hide relief so they get recalculated next time they are viewed
                    ReliefVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        [Browsable(false)]
        public double ReliefDistanceFilterFactor
        {
            get { return mReliefDistanceFilterFactor; }
            set
            {
                // Set
                if (mReliefDistanceFilterFactor != value)
                {
                    mReliefDistanceFilterFactor = value;

                    // Hide relief so they get recalculated next time they are viewed
                    ReliefVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// Same change-then-hide rule; InitialiseNewDocumentSettings resets this to 1.0 for new
        /// documents.
        /// </summary>
        [Browsable(false)]
        public double ReliefPercentageBatchFactor
        {
            get { return mReliefPercentageBatchFactor; }
            set
            {
                // Set
                if (mReliefPercentageBatchFactor != value)
                {
                    mReliefPercentageBatchFactor = value;

                    // Hide relief so they get recalculated next time they are viewed
                    ReliefVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// Same change-then-hide rule; InitialiseNewDocumentSettings resets this to 5 for new
        /// documents.
        /// </summary>
        [Browsable(false)]
        public int ReliefMillisecondStep
        {
            get { return mReliefMillisecondStep; }
            set
            {
                // Set
                if (mReliefMillisecondStep != value)
                {
                    mReliefMillisecondStep = value;

                    // Hide relief so they get recalculated next time they are viewed
                    ReliefVisible = false;

                    // Update drawing
                    Document.Update();
                }
            }
        }

        /// <summary>
        /// Chooses between two text layers by document type: SurfaceNonElectric documents drive
        /// HoleTieSurfaceDelayText and freeze HookupText, other types freeze
        /// HoleTieSurfaceDelayText and drive HookupText. There is no unchanged-value guard.
        /// </summary>
        [Browsable(false)]
        public bool ShowAllHoleTieProductText
        {
            get { return mShowAllHoleTieProductText; }
            set 
            {
                mShowAllHoleTieProductText = value;

                Document.UndoHistory.PushEnable(false);
                try
                {
                    if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText, !value);
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HookupText, true);
                    }
                    else
                    {
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText, true);
                        classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HookupText, !value);
                    }
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        [Browsable(false)]
        public double PrintScale
        {
            get { return mPrintScale; }
            set { mPrintScale = value; }
        }

        /// <summary>
        /// The relief colour members are plain stores; unlike the relief algorithm and filter
        /// setters, changing them does not hide relief.
        /// </summary>
        [Browsable(false)]
        public classContourAndReliefCalculate.eReliefColourType ReliefColourType
        {
            get { return mReliefColourType; }
            set { mReliefColourType = value; }
        }

        [Browsable(false)]
        public Int32Array ReliefColourArray
        {
            get { return mReliefColourArray; }
            set { mReliefColourArray = value; }
        }
        
        [Browsable(false)]
        public Int32Array ReliefCustomColourArray
        {
            get { return mReliefCustomColourArray; }
            set { mReliefCustomColourArray = value; }
        }

        [Browsable(false)]
        public int ReliefCustomGradientColourStart
        {
            get { return mReliefCustomGradientColourStart; }
            set { mReliefCustomGradientColourStart = value; }
        }

        [Browsable(false)]
        public int ReliefCustomGradientColourEnd
        {
            get { return mReliefCustomGradientColourEnd; }
            set { mReliefCustomGradientColourEnd = value; }
        }

        /// <summary>
        /// The internal contour or relief grid generated when contours are turned on
        /// </summary>
        [Browsable(false)]
        public classContourAndReliefCalculate ContourOrReliefGrid
        {
            // The setter replaces the reference without disposing the previous grid, so whoever
            // swaps grids must dispose the old one; ReliefVisible and Dispose dispose the grid
            // currently held.
            get { return mContourOrReliefGrid; }
            set { mContourOrReliefGrid = value; }
        }

        [Browsable(false)]
        public int HolesPerDelayWindow
        {
            get { return mHolesPerDelayWindow; }
            set { mHolesPerDelayWindow = value; }
        }

        /// <summary>
        /// Black maps to a black model background and any other value to white. The active
        /// control's cursor is reset through the cursor stack when that control is a
        /// VectorDrawBaseControl, then the document is updated. DeSerialize and
        /// InitialiseNewDocumentSettings write only the field, so within this class the model
        /// colour changes only through this setter.
        /// </summary>
        [GlobalizedDisplayName("bpDocumentSettings_DrawingBackgroundColour_Display")]
        [GlobalizedCategory("PropertyCategory_GeneralSettings")]
        [GlobalizedDescription("bpDocumentSettings_DrawingBackgroundColour_Description")]
        public GlobalDefines.eDrawingBackgroundColour DrawingBackgroundColour
        {
            get { return mDrawingBackgroundColour; }
            set
            {
                mDrawingBackgroundColour = value;

                if (mDrawingBackgroundColour == GlobalDefines.eDrawingBackgroundColour.Black)
                {
                    Document.Model.BkColorEx = Color.Black;
                }
                else
                {
                    Document.Model.BkColorEx = Color.White;
                }

                // Notify move tool so it can update the cursor when the background colour is switched
                if (Document.ActionControl is VectorDrawBaseControl)
                {
                    mDocumentCursorStack.SetCurrentCursor(Document.ActionControl as VectorDrawBaseControl);
                }

                Document.Update();
            }
        }

        /// <summary>
        /// Not backed by a field: the getter reads the model's GridMeasure.Visible, the setter goes
        /// through SetGridState, and Serialize does not write it.
        /// </summary>
        [GlobalizedDisplayName("Grid Visible")]
        [GlobalizedDescription("Grid Visible On/Off")]
        [TypeConverter(typeof(BLASTPlanSystem.CustomControls.TypeConverterOnOff))]
        [GlobalizedCategory("PropertyCategory_GeneralSettings")]
        public bool Grid
        {
            get { return Document.GridMeasure.Visible; }
            set { SetGridState(value); }
        }

        [Browsable(false)]
        public double ProductsUsedLengthWastageFactor
        {
            get { return mProductsUsedLengthWastageFactor; }
            set { mProductsUsedLengthWastageFactor = value; }
        }

        [Browsable(false)]
        public HookupSequenceContainer HookupSequences
        {
            get { return mHookupSequence; }
            set { mHookupSequence = value; }
        }

        [Browsable(false)]
        public bool RecalculateHookups
        {
            get { return mRecalculateHookups; }
            set { mRecalculateHookups = value; }
        }

        [Browsable(false)]
        public bool RulerState
        {
            get
            {
                return mRulerState;
            }
            set
            {
                mRulerState = value;
            }
        }

        /// <summary>
        /// Serialize writes this dataset as XML under ChargeStandardXML; DeSerialize and
        /// InitialiseNewDocumentSettings load XML into this existing instance rather than replacing
        /// it.
        /// </summary>
        [Browsable(false)]
        public DSChargeStandard ChargeStandardDataset
        {
            get { return mChargeStandardDataset; }
            set { mChargeStandardDataset = value; }
        }

        [Browsable(false)]
        public ChargeStandardLookup ChargeStandardLookup
        {
            get { return mChargeStandardLookup; }
            set { mChargeStandardLookup = value; }
        }

        [Browsable(false)]
        public bool IsInAutoTieSelect
        {
            get { return mIsInAutoTieSelect; }
            set { mIsInAutoTieSelect = value; }
        }

        [Browsable(false)]
        public Int32Array ActiveZZones
        {
            get { return mActiveZZones; }
            set { mActiveZZones = value; }
        }

        /// <summary>
        /// Serialized and restored; a plain store.
        /// </summary>
        [Browsable(false)]
        public int IncrementalTimingOffset
        {
            get { return mIncrementalTimingOffset; }
            set { mIncrementalTimingOffset = value; }
        }

        /// <summary>
        /// Plain store over cr; Serialize does not write it.
        /// </summary>
        [Browsable(false)]
        public gPoint RotationCentre
        {
            get { return cr; }
            set { cr = value; }
        }

        /// <summary>
        /// Seeds a new document's fields from global settings. It needs Document, because the three
        /// editability flags are read from the current lock state of the Holes, HoleTies and
        /// Imported layers. Relief options, background and wastage are reset to literals rather
        /// than read from global settings. No layer is written here; ApplyDocumentSettings pushes
        /// the result onto the layers afterwards.
        /// </summary>
        private void InitialiseNewDocumentSettings(GlobalDefines.eDocumentType newDocType)
        {
            //Apply new document type
            mDocumentType = newDocType;
            
            // Apply settings
            mMeasurementType = GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits;
            mGridSpacing = GlobalSettingsManager.GlobalSettings.DefaultGridSpacing;

            // Copies four fields per slot into this document's own HoleTieProduct objects, so
            // later edits to either array stay in that array; the global array must have at least
            // eight entries.
            for (int i = 0; i < 8; ++i)
            {
                mHoleTieProductsArray[i].IsSet = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].IsSet;
                mHoleTieProductsArray[i].ProductRangeId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductRangeId;
                mHoleTieProductsArray[i].ProductTypeId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductTypeId;
                mHoleTieProductsArray[i].ProductId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductId;
            }

            mLastProductRangeIdSelected = GlobalSettingsManager.GlobalSettings.LastProductRangeIdSelected;
            mLastProductTypeIdSelected = GlobalSettingsManager.GlobalSettings.LastProductTypeIdSelected;
            mLastProductIdSelected = GlobalSettingsManager.GlobalSettings.LastProductIdSelected;
            mDefaultHoleBurden = GlobalSettingsManager.GlobalSettings.DefaultHoleBurden;
            mDefaultHoleSpacing = GlobalSettingsManager.GlobalSettings.DefaultHoleSpacing;
            mDefaultHoleColumns = GlobalSettingsManager.GlobalSettings.DefaultHoleColumns;
            mDefaultHoleRows = GlobalSettingsManager.GlobalSettings.DefaultHoleRows;
            mDefaultHoleDiameterIndex = GlobalSettingsManager.GlobalSettings.DefaultHoleDiameterIndex;
            mDefaultHoleLength = GlobalSettingsManager.GlobalSettings.DefaultHoleLength;
            mDefaultHoleColour = GlobalSettingsManager.GlobalSettings.DefaultHoleColour;
            mDefaultHolePattern = GlobalSettingsManager.GlobalSettings.DefaultHolePattern;
            mDefaultHoleIcon = GlobalSettingsManager.GlobalSettings.DefaultHoleIcon;
            mDefaultHoleBearing = GlobalSettingsManager.GlobalSettings.DefaultHoleBearing;
            mDefaultHoleDropType = (eHoleDropType)GlobalSettingsManager.GlobalSettings.DefaultHoleDropType;
            mDefaultHoleDrop = GlobalSettingsManager.GlobalSettings.DefaultHoleDrop;
            mDefaultHoleDefaultProductRangeId = GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId;
            mDefaultHoleDefaultProductTypeId = GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId;
            mDefaultHoleDefaultProductId = GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId;
            mContourInterval = GlobalSettingsManager.GlobalSettings.DefaultContourInterval;

            // Example: if the HoleTies layer is locked, GetLayerLockState returns true and
            // mHoleTiesEditable becomes false, which ApplyDocumentSettings then writes back as a
            // lock.
            mHolesEditable = !classHelperFunctions.GetLayerLockState(Document, classLayers.eDefaultLayer.Holes);
            mHoleTiesEditable = !classHelperFunctions.GetLayerLockState(Document, classLayers.eDefaultLayer.HoleTies);
            mImportedObjectsEditable = !classHelperFunctions.GetLayerLockState(Document, classLayers.eDefaultLayer.Imported);

            mPrintBorderHeading1 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading1;
            mPrintBorderHeading2 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading2;
            mPrintBorderHeading3 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading3;
            mPrintBorderHeading4 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading4;
            mPrintBorderHeading5 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading5;
            mPrintBorderHeading6 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading6;
            mPrintBorderHeading7 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading7;
            mPrintBorderHeading9 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading9;
            mPrintBorderHeading10 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading10;
            mPrintBorderHeading11 = GlobalSettingsManager.GlobalSettings.PrintBorderHeading11;
            mPrintBorderHeadingShow1 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow1;
            mPrintBorderHeadingShow2 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow2;
            mPrintBorderHeadingShow3 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow3;
            mPrintBorderHeadingShow4 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow4;
            mPrintBorderHeadingShow5 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow5;
            mPrintBorderHeadingShow6 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow6;
            mPrintBorderHeadingShow7 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow7;
            mPrintBorderHeadingShow9 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow9;
            mPrintBorderHeadingShow10 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow10;
            mPrintBorderHeadingShow11 = GlobalSettingsManager.GlobalSettings.PrintBorderHeadingShow11;
            mPrintBorderCompanyLogoShow = GlobalSettingsManager.GlobalSettings.PrintBorderCompanyLogoShow;
            mPrintBorderText1 = GlobalSettingsManager.GlobalSettings.PrintBorderText1;
            mPrintBorderText2 = GlobalSettingsManager.GlobalSettings.PrintBorderText2;
            mPrintBorderText3 = GlobalSettingsManager.GlobalSettings.PrintBorderText3;
            mPrintBorderText4 = GlobalSettingsManager.GlobalSettings.PrintBorderText4;
            mPrintBorderText5 = GlobalSettingsManager.GlobalSettings.PrintBorderText5;
            mPrintBorderText6 = GlobalSettingsManager.GlobalSettings.PrintBorderText6;
            mPrintBorderText7 = GlobalSettingsManager.GlobalSettings.PrintBorderText7;
            mPrintBorderText9 = GlobalSettingsManager.GlobalSettings.PrintBorderText9;
            mPrintBorderText10 = GlobalSettingsManager.GlobalSettings.PrintBorderText10;
            mPrintBorderText11 = GlobalSettingsManager.GlobalSettings.PrintBorderText11;
            mPrintBorderCompanyName = GlobalSettingsManager.GlobalSettings.PrintBorderCompanyName;
            mReportHeaderCompanyLogoShow = GlobalSettingsManager.GlobalSettings.ReportHeaderCompanyLogoShow;
            mReportHeaderHeader1 = GlobalSettingsManager.GlobalSettings.ReportHeaderHeader1;
            mReportHeaderHeader2 = GlobalSettingsManager.GlobalSettings.ReportHeaderHeader2;
            mReportHeaderHeader3 = GlobalSettingsManager.GlobalSettings.ReportHeaderHeader3;
            mReportHeaderHeader4 = GlobalSettingsManager.GlobalSettings.ReportHeaderHeader4;
            mReportHeaderHeader5 = GlobalSettingsManager.GlobalSettings.ReportHeaderHeader5;
            mReportHeaderDetail1 = GlobalSettingsManager.GlobalSettings.ReportHeaderDetail1;
            mReportHeaderDetail2 = GlobalSettingsManager.GlobalSettings.ReportHeaderDetail2;
            mReportHeaderDetail3 = GlobalSettingsManager.GlobalSettings.ReportHeaderDetail3;
            mReportHeaderDetail4 = GlobalSettingsManager.GlobalSettings.ReportHeaderDetail4;
            mReportHeaderDetail5 = GlobalSettingsManager.GlobalSettings.ReportHeaderDetail5;
            mPrintScale = GlobalSettingsManager.GlobalSettings.DefaultPrintScale;

            mReliefColourType = classContourAndReliefCalculate.eReliefColourType.GradientBlueYellow;
            mReliefColourArray = new Int32Array();
            mReliefCustomColourArray = new Int32Array();
            mReliefCustomGradientColourStart = Color.Green.ToArgb();
            mReliefCustomGradientColourEnd = Color.Red.ToArgb();
            mReliefPercentageBatchFactor = 1.0d;
            mReliefMillisecondStep = 5;

            mHolesPerDelayWindow = GlobalSettingsManager.GlobalSettings.HolesPerDelayWindow;

            // Only the field is set; the model background colour itself changes when the
            // DrawingBackgroundColour setter runs.
            mDrawingBackgroundColour = GlobalDefines.eDrawingBackgroundColour.Black;

            // Literal equal to DEFAULT_PRODUCTS_USED_WASTAGE_FACTOR.
            mProductsUsedLengthWastageFactor = 5;

            mElectronicDetonatorType = GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType;
            mGalmevoBlasterType = GlobalSettingsManager.GlobalSettings.DefaultGalmevoBlasterType;
            mQuaronexBlasterType = GlobalSettingsManager.GlobalSettings.DefaultQuaronexBlasterType;
            mDBSystemType = GlobalSettingsManager.GlobalSettings.DefaultDBSystemType;

            //Initialise Document Charge Standarad Dataset
            if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                // An empty global XML string skips loading and leaves the dataset empty; document
                // types other than the two surface types load nothing.
                if (GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData != String.Empty)
                {
                    ChargeStandardGlobals.LoadChargeStandardXMLToDataset(GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData, mChargeStandardDataset);
                }
            }
            else if (mDocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
            {
                if (GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData != String.Empty)
                {
                    ChargeStandardGlobals.LoadChargeStandardXMLToDataset(GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData, mChargeStandardDataset);
                }
            }
        }

        /// <summary>
        /// Pushes the stored fields onto the document: hides contours and relief, clamps the
        /// default hole length, sets the freeze and lock state of the managed layers, picks the
        /// active layer, restores UCS axis and grid spacing through their setters, and builds the
        /// charge standard lookup when licensed. The whole pass runs with undo recording suspended;
        /// the setters it calls nest their own Push/Pop inside.
        /// </summary>
        public void ApplyDocumentSettings()
        {
            Document.UndoHistory.PushEnable(false);
            try
            {
                // Turn off contours and relief so they get recalculated next time they are viewed
                ContoursVisible = false;
                // mReliefVisible starts true and Serialize does not write a ReliefVisible field,
                // so unless a stored value set it false this call takes the visible-to-hidden
                // path: any grid is disposed, relief areas are marked deleted and the undo history
                // is cleared. The line above does the same for contours whenever mContoursVisible
                // is true.
                ReliefVisible = false;

                // Overcome bug with holes not being created below this diameter. Set the default hole max length (and overs ?)
                // to a min of 0.1
                if (mDefaultHoleLength < 0.1)
                {
                    mDefaultHoleLength = 0.1;
                }

                // Restore layers state (can't do this if the layers haven't been created yet)
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Holes, !mHolesVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks, !mHoleTracksVisible);
                // Same type-based split as the HoleTiesVisible setter, written without its
                // unchanged-value guard so both layers end up matching the flag.
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTies, !mHoleTiesVisible);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Hookup, true);
                }
                else
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTies, true);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Hookup, !mHoleTiesVisible);
                }
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleText, !mHoleTextVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingHoleFiredText, !mHoleTimingVisibleHole);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingSurfaceFiredText, !mHoleTimingVisibleSurface);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTimingInHoleDelayText, !mHoleTimingVisibleDelay);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleProductNoText, !mHoleProductNoVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleLengthText, !mHoleLengthVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleAngleText, !mHoleAngleVisible);
                // Base timing objects visibility
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Imported, !mImportedObjectsVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.XYZones, !mXYZonesVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.VibrationMonitorPoints, !mVibrationMonitorPointsVisible);
                // Lock and freeze both follow the flag, as in the VibrationMonitorPointsVisible
                // setter.
                classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.VibrationMonitorPoints, !mVibrationMonitorPointsVisible);
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ZTimingZoneSurfaces, !mZTimingZoneSurfacesVisible);

                // For SurfaceNonElectric documents both electronic timing contour flags are
                // cleared in the fields too, so a later Serialize writes them as false.
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    mElectronicTimingContourVisible = false;
                    mElectronicTimingContourBoundaryVisible = false;
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContour, true);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContourBoundary, true);
                }
                else
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContour, !mElectronicTimingContourVisible);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.ElectronicTimingContourBoundary, !mElectronicTimingContourBoundaryVisible);
                }

                // Same split as the ShowAllHoleTieProductText setter.
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText, !mShowAllHoleTieProductText);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HookupText, true);
                }
                else
                {
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText, true);
                    classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.HookupText, !mShowAllHoleTieProductText);
                }

                // Base printing box objects visibility
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.PrintingBoxLayer, true);
                // Both printing layers end frozen here and locked further down, whatever the
                // stored flags say.
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.PrintingFrozenLayer, true);

                // Apply editable states to layers
                classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Holes, !mHolesEditable);
                // Lock split by document type, matching HoleTiesEditable.
                if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.HoleTies, !mHoleTiesEditable);
                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Hookup, true);
                }
                else
                {
                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.HoleTies, true);
                    classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Hookup, !mHoleTiesEditable);
                }
                classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.Imported, !mImportedObjectsEditable);

                // Lock printing box from editing
                classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.PrintingBoxLayer, true);
                classHelperFunctions.SetLayerLockState(Document, classLayers.eDefaultLayer.PrintingFrozenLayer, true);

                // Set bench layer state
                vdLayer lLayer = Document.Layers.FindName(classLayers.eDefaultLayer.Bench.ToString());
                // Chooses the layer to activate: Bench when mBenchVisible is true, otherwise
                // Default. That layer is thawed and unlocked, Bench is frozen when hidden, and the
                // chosen layer becomes active; unlike the BenchVisible setter the other layer is
                // not locked, and the null checks let a missing layer pass. Example: mBenchVisible
                // false leaves Default thawed, unlocked and active, and Bench frozen.
                if (mBenchVisible == false)
                {
                    lLayer = Document.Layers.FindName(classLayers.eDefaultLayer.Default.ToString());
                }
                if (lLayer != null)
                {
                    lLayer.Frozen = false;
                    lLayer.Lock = false;
                }
                classHelperFunctions.SetLayerFrozenState(Document, classLayers.eDefaultLayer.Bench, (mBenchVisible == false));
                if (lLayer != null)
                {
                    Document.ActiveLayer = lLayer;
                }

                // Set
                ShowUCSAxis = mUCSAxisView;
                // Writes grid and snap spacing on both axes from the stored value.
                GridSpacing = mGridSpacing;

                //Set default if necessary
                if (mContourInterval == 0)
                {
                    // A stored 0 becomes the global DefaultContourInterval; any other value,
                    // negative included, is kept.
                    mContourInterval = GlobalSettingsManager.GlobalSettings.DefaultContourInterval;
                }

                //Enable latest render quality
                Document.RenderingQuality = vdRender.RenderingQualityMode.HighQuality;

                RulerState = mRulerState;

                // Populate the charge standards lookup object if this is an electronic timing document
                if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    // The dataset is prepared before the lookup is built from it; the lookup's
                    // primer type follows the document type, and other types keep any existing
                    // lookup.
                    ChargeStandardGlobals.InitialiseChargeStandardDataset(mChargeStandardDataset);

                    if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                    {
                        mChargeStandardLookup = new ChargeStandardLookup(mChargeStandardDataset, ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
                    }
                    else if (mDocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                    {
                        mChargeStandardLookup = new ChargeStandardLookup(mChargeStandardDataset, ChargeStandardGlobals.eChargeStandardPrimerType.Electronic);
                    }
                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Licence-gated set-up of the electronic analysis state: hole charge standards first, then
        /// the XY zone, timing and vibration objects. With the licence flag off nothing runs.
        /// </summary>
        public void DoElectronicLicensedInitialise()
        {
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                mBlastSets.CalculateHoleChargeStandards(this);

                mXYZonesMaintenance.InitialiseXYZoneMaintenanceObjects();
                mElectronicTimingCalculate.InitialiseObjects();
                mVibrationAnalysisCalculate.InitialiseObjects();
            }
        }

        /// <summary>
        /// Licence-gated recalculation, in this order: optional hole charge standards, detonator ID
        /// reassignment on mHookupSequence (which must be assigned), XY zone boundary refresh,
        /// timing validity check, timing calculation, then PPV for monitor points.
        /// </summary>
        public void DoElectronicLicensedRecalc(bool doHoleChargeStandards)
        {
            if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                // Update electronic timing calcs after any layer changes have been made
                if (doHoleChargeStandards)
                {
                    mBlastSets.CalculateHoleChargeStandards(this);
                }
                mHookupSequence.ReassignDetonatorIDs();

                XYZonesMaintenance.RefreshXYTimingZonesListBoundaries();
                ElectronicTimingCalculate.CheckElectronicTimingObjectsValidity();
                ElectronicTimingCalculate.CalculateTiming(false, false);

                VibrationAnalysisCalculate.CalculatePPVForMonitorPoints();
            }
        }

        public void SetLayersList()
        {
        }

        /// <summary>
        /// Returns -1 when relief is hidden or no grid is held; otherwise the grid computes the
        /// value at the point. Once ReliefVisible goes from true to false the grid is disposed and
        /// cleared, so the -1 path applies.
        /// </summary>
        public double GetReliefValueAtPoint(gPoint point)
        {
            double lRelief = -1;

            // Make sure relief is visible and relief grid is stored
            if (mReliefVisible == true && mContourOrReliefGrid != null)
            {
                lRelief = mContourOrReliefGrid.GetReliefValueAtPoint(point);
            }

            return lRelief;
        }

        /// <summary>
        /// Refresh the internal largest (hole diameter) radius amongst all holes and also refresh the highest hole Z
        /// from the current set from the document
        /// </summary>
        public void RefreshLargestHoleRadiusAndHighestZ()
        {
            double lLargestRadius = mLargestHoleRadius;
            double lHighestZ = mHighestHoleZ;
            bpHole lLargestRadiusHole = null;
            bpHole lHighestZHole = null;

            // Work out the largest Radius from the current holes. It's possible that the hole that was the largest
            // is the one deleted, so there is no simple way to track the largest hole as holes are assed/removed/change diameter
            // apart from just taking the largest from the number set at any point in time and updating this internal each time
            // the number of holes changes. However at the moment this is not being done.
            foreach (vdFigure fig in Document.Model.Entities)
            {
                // Deleted figures and dummy holes are excluded from both searches.
                if (fig.Deleted == false)
                {
                    if (fig is bpHole && (fig as bpHole).IsDummyHole == false)
                    {
                        // Check for the highest/largest ones
                        if (lLargestRadiusHole == null)
                        {
                            lLargestRadiusHole = fig as bpHole;
                        }
                        else
                        {
                            // Strict < keeps the first-found hole on ties, e.g. two holes of
                            // radius 0.1 leave the earlier one selected; the stored radius is the
                            // same either way.
                            if (lLargestRadiusHole.Radius < (fig as bpHole).Radius)
                            {
                                lLargestRadiusHole = fig as bpHole;
                            }
                        }

                        if (lHighestZHole == null)
                        {
                            lHighestZHole = fig as bpHole;
                        }
                        else
                        {
                            if (lHighestZHole.Origin.z < (fig as bpHole).Origin.z)
                            {
                                lHighestZHole = fig as bpHole;
                            }
                        }
                    }
                }
            }

            // Apply if any were found
            if (lLargestRadiusHole != null)
            {
                // Example: a largest radius of 0.1 and a highest origin z of 12.5 give a timing Z
                // offset of 12.5 + 0.1 × 2 × 10 = 14.5 at the end of the method.
                mLargestHoleRadius = lLargestRadiusHole.Radius;
            }
            else
            {
                mLargestHoleRadius = DEFAULT_LARGEST_HOLE_RADIUS;
            }

            // Apply if any were found
            if (lHighestZHole != null)
            {
                mHighestHoleZ = lHighestZHole.Origin.z;
            }
            else
            {
                // With no qualifying hole both values return to their defaults, giving an offset
                // of 0 + 0.2 × 2 × 10 = 4.
                mHighestHoleZ = DEFAULT_HIGHEST_HOLE_Z;
            }

            // Refresh global Z offset
            mZOffsetForTimingObjects = mHighestHoleZ + (mLargestHoleRadius * 2 * 10);
        }

        /// <summary>
        /// Exploding the settings figure yields an empty collection bound to the same document, so
        /// it adds no entities.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities explodedObjects = new vdEntities();
            explodedObjects.SetUnRegisterDocument(Document);

            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (Document != null)
                Document.UndoHistory.PopEnable();


            return explodedObjects;
        }

        /// <summary>
        /// Writes base data first, then each field under a string name. DeSerialize matches on that
        /// name, not on position, so the order here can vary, but each name must match a
        /// DeSerialize branch or the value is not applied on load. The hole extremes, timing
        /// offset, selected product index and rotation centre are not written.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mDocumentType, "DocumentType");
            serializer.Serialize(mHoleTracksVisible, "HoleTracksVisible");
            serializer.Serialize(mMeasurementType, "MeasurementType");
            serializer.Serialize(mUCSAxisView, "UCSAxisView");
            serializer.Serialize(mAutoHoleTieWidth, "AutoHoleTieWidth");
            serializer.Serialize(mGridSpacing, "GridSpacing");
            serializer.Serialize(mUsedProductsXML, "UsedProductsXML");
            
            // Serialise prod buttons        
            UTF8Encoding enc = new UTF8Encoding();
            MemoryStream stream = new MemoryStream();
            SoapFormatter formatter = new SoapFormatter();

            // The tie-product array goes through SoapFormatter and is stored as one UTF-8 string
            // under ProdButtons. GetBuffer returns the stream's whole internal buffer, which can
            // run past the written length with zero bytes; those become trailing '\0' characters,
            // which ProdButtonsDataUsesOwnTypesOnly trims before parsing.
            formatter.Serialize(stream, mHoleTieProductsArray);
            byte[] lSerialData = stream.GetBuffer();
            string lSerData = enc.GetString(lSerialData);
            serializer.Serialize(lSerData, "ProdButtons");

            serializer.Serialize(mLastProductRangeIdSelected, "LastProductRangeIdSelected");
            serializer.Serialize(mLastProductTypeIdSelected, "LastProductTypeIdSelected");
            serializer.Serialize(mLastProductIdSelected, "LastProductIdSelected");
            serializer.Serialize(mDefaultHoleBurden, "DefaultHoleBurden");
            serializer.Serialize(mDefaultHoleSpacing, "DefaultHoleSpacing");
            serializer.Serialize(mDefaultHoleColumns, "DefaultHoleColumns");
            serializer.Serialize(mDefaultHoleRows, "DefaultHoleRows");
            serializer.Serialize(mDefaultHoleDiameterIndex, "DefaultHoleDiameterIndex");
            serializer.Serialize(mDefaultHoleLength, "DefaultHoleLength");
            serializer.Serialize(mDefaultHoleColour, "DefaultHoleColour");
            serializer.Serialize(mDefaultHolePattern, "DefaultHolePattern");
            serializer.Serialize(mDefaultHoleIcon, "DefaultHoleIcon");
            serializer.Serialize(mDefaultHoleBearing, "DefaultHoleBearing");
            serializer.Serialize(mDefaultHoleDropType, "DefaultHoleDropType");
            serializer.Serialize(mDefaultHoleDrop, "DefaultHoleDrop");
            serializer.Serialize(mDefaultHoleDefaultProductRangeId, "DefaultHoleDefaultProductRangeId");
            serializer.Serialize(mDefaultHoleDefaultProductTypeId, "DefaultHoleDefaultProductTypeId");
            serializer.Serialize(mDefaultHoleDefaultProductId, "DefaultHoleDefaultProductId");
            serializer.Serialize(mHoleTimingVisibleSurface, "HoleTimingVisibleSurface");
            serializer.Serialize(mHoleTimingVisibleHole, "HoleTimingVisibleHole");
            serializer.Serialize(mHoleTiesVisible, "HoleTiesVisible");
            serializer.Serialize(mHolesVisible, "HolesVisible");
            serializer.Serialize(mHoleTextVisible, "HoleTextVisible");
            serializer.Serialize(mContoursVisible, "ContoursVisible");
            serializer.Serialize(mBenchVisible, "BenchVisible");
            serializer.Serialize(mContourInterval, "ContourInterval");
            serializer.Serialize(mPrintBorderHeading1, "PrintBorderHeading1");
            serializer.Serialize(mPrintBorderHeading2, "PrintBorderHeading2");
            serializer.Serialize(mPrintBorderHeading3, "PrintBorderHeading3");
            serializer.Serialize(mPrintBorderHeading4, "PrintBorderHeading4");
            serializer.Serialize(mPrintBorderHeading5, "PrintBorderHeading5");
            serializer.Serialize(mPrintBorderHeading6, "PrintBorderHeading6");
            serializer.Serialize(mPrintBorderHeading7, "PrintBorderHeading7");
            serializer.Serialize(mPrintBorderHeading9, "PrintBorderHeading9");
            serializer.Serialize(mPrintBorderHeading10, "PrintBorderHeading10");
            serializer.Serialize(mPrintBorderHeading11, "PrintBorderHeading11");
            serializer.Serialize(mPrintBorderHeadingShow1, "PrintBorderHeadingShow1");
            serializer.Serialize(mPrintBorderHeadingShow2, "PrintBorderHeadingShow2");
            serializer.Serialize(mPrintBorderHeadingShow3, "PrintBorderHeadingShow3");
            serializer.Serialize(mPrintBorderHeadingShow4, "PrintBorderHeadingShow4");
            serializer.Serialize(mPrintBorderHeadingShow5, "PrintBorderHeadingShow5");
            serializer.Serialize(mPrintBorderHeadingShow6, "PrintBorderHeadingShow6");
            serializer.Serialize(mPrintBorderHeadingShow7, "PrintBorderHeadingShow7");
            serializer.Serialize(mPrintBorderHeadingShow9, "PrintBorderHeadingShow9");
            serializer.Serialize(mPrintBorderHeadingShow10, "PrintBorderHeadingShow10");
            serializer.Serialize(mPrintBorderHeadingShow11, "PrintBorderHeadingShow11");
            serializer.Serialize(mPrintBorderCompanyLogoShow, "PrintBorderCompanyLogoShow");
            serializer.Serialize(mPrintBorderText1, "PrintBorderText1");
            serializer.Serialize(mPrintBorderText2, "PrintBorderText2");
            serializer.Serialize(mPrintBorderText3, "PrintBorderText3");
            serializer.Serialize(mPrintBorderText4, "PrintBorderText4");
            serializer.Serialize(mPrintBorderText5, "PrintBorderText5");
            serializer.Serialize(mPrintBorderText6, "PrintBorderText6");
            serializer.Serialize(mPrintBorderText7, "PrintBorderText7");
            serializer.Serialize(mPrintBorderText9, "PrintBorderText9");
            serializer.Serialize(mPrintBorderText10, "PrintBorderText10");
            serializer.Serialize(mPrintBorderText11, "PrintBorderText11");
            serializer.Serialize(mReportHeaderCompanyLogoShow, "ReportHeaderCompanyLogoShow");
            serializer.Serialize(mReportHeaderHeader1, "ReportHeaderHeader1");
            serializer.Serialize(mReportHeaderHeader2, "ReportHeaderHeader2");
            serializer.Serialize(mReportHeaderHeader3, "ReportHeaderHeader3");
            serializer.Serialize(mReportHeaderHeader4, "ReportHeaderHeader4");
            serializer.Serialize(mReportHeaderHeader5, "ReportHeaderHeader5");
            serializer.Serialize(mReportHeaderDetail1, "ReportHeaderDetail1");
            serializer.Serialize(mReportHeaderDetail2, "ReportHeaderDetail2");
            serializer.Serialize(mReportHeaderDetail3, "ReportHeaderDetail3");
            serializer.Serialize(mReportHeaderDetail4, "ReportHeaderDetail4");
            serializer.Serialize(mReportHeaderDetail5, "ReportHeaderDetail5");
            serializer.Serialize(mPrintBorderCompanyName, "PrintBorderCompanyName");
            serializer.Serialize(mShowAllHoleTieProductText, "ShowAllHoleTieProductText");
            serializer.Serialize(mImportedObjectsVisible, "ImportedObjectsVisible");
            serializer.Serialize(mHolesEditable, "HolesEditable");
            serializer.Serialize(mHoleTiesEditable, "HoleTiesEditable");
            serializer.Serialize(mImportedObjectsEditable, "ImportedObjectsEditable");

            serializer.Serialize(mContourAlgorithmType, "ContourAlgorithmType");
            serializer.Serialize(mContourDistanceFilterFactor, "ContourDistanceFilterFactor");
            serializer.Serialize(mPrintScale, "PrintScale");

            serializer.Serialize(mElectronicTimingContourVisible, "ElectronicTimingContourVisible");
            serializer.Serialize(mElectronicTimingContourBoundaryVisible, "ElectronicTimingContourBoundaryVisible");
            serializer.Serialize(mXYZonesVisible, "XYZonesVisible");
            serializer.Serialize(mVibrationMonitorPointsVisible, "VibrationMonitorPointsVisible");
            serializer.Serialize(mZTimingZoneSurfacesVisible, "ZTimingZoneSurfacesVisible");

            serializer.Serialize(mReliefColourType, "ReliefColourType");
            serializer.Serialize(mReliefColourArray, "ReliefColourArray");
            serializer.Serialize(mReliefCustomColourArray, "ReliefCustomColourArray");
            serializer.Serialize(mReliefCustomGradientColourStart, "ReliefCustomGradientColourStart");
            serializer.Serialize(mReliefCustomGradientColourEnd, "ReliefCustomGradientColourEnd");
            serializer.Serialize(mReliefAlgorithmType, "ReliefAlgorithmType");
            serializer.Serialize(mReliefDistanceFilterFactor, "ReliefDistanceFilterFactor");
            serializer.Serialize(mReliefMillisecondStep, "ReliefMillisecondStep");
            serializer.Serialize(mHolesPerDelayWindow, "HolesPerDelayWindow");
            serializer.Serialize(mDrawingBackgroundColour, "DrawingBackgroundColour");
            serializer.Serialize(mReliefPercentageBatchFactor, "ReliefPercentageBatchFactor");

            serializer.Serialize(mHoleTimingVisibleDelay, "HoleTimingVisibleDelay");
            serializer.Serialize(mHoleProductNoVisible, "HoleProductNoVisible");
            serializer.Serialize(mHoleLengthVisible, "HoleLengthVisible");
            serializer.Serialize(mHoleAngleVisible, "HoleAngleVisible");

            serializer.Serialize(mProductsUsedLengthWastageFactor, "ProductsUsedLengthWastageFactor");

            serializer.Serialize(mRulerState, "RulerState");

            //Electronic Timing
            serializer.Serialize(mElectronicDetonatorType, "ElectronicDetonatorType");
            serializer.Serialize(mGalmevoBlasterType, "GalmevoBlasterType");
            serializer.Serialize(mQuaronexBlasterType, "QuaronexBlasterType");
            serializer.Serialize(mDBSystemType, "DBSystemType");

            //Incremental Timing info
            serializer.Serialize(mIncrementalTimingOffset, "IncrementalTimingOffset");

            //Charge Standards
            string ChargeStandardXML = ChargeStandardGlobals.SaveChargeStandardDatasetToXML(mChargeStandardDataset);
            // The dataset is saved as XML text so DeSerialize can load it back into the existing
            // dataset.
            serializer.Serialize(ChargeStandardXML, "ChargeStandardXML");
        }
        
        /// <summary>
        /// Gives the base class the first chance at each field; true means it consumed it.
        /// Otherwise the name selects the field and the value is cast to that field's type, so a
        /// stored value of another type throws InvalidCastException. Fields are set directly, so
        /// setter side effects such as layer changes and blast set refreshes do not run; an unknown
        /// name returns false.
        /// </summary>
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value) == true)
                return true;

            if (fieldname == "DocumentType")
                mDocumentType = (GlobalDefines.eDocumentType)value;
            else if (fieldname == "HoleTracksVisible")
                mHoleTracksVisible = (bool)value;
            else if (fieldname == "MeasurementType")
                mMeasurementType = (GlobalDefines.eMeasurementUnits)value;
            else if (fieldname == "UCSAxisView")
                mUCSAxisView = (bool)value;
            else if (fieldname == "AutoHoleTieWidth")
                mAutoHoleTieWidth = (double)value;
            else if (fieldname == "GridSpacing")
                mGridSpacing = (double)value;
            else if (fieldname == "UsedProductsXML")
            {
                mUsedProductsXML = (string)value;
            }
            else if (fieldname == "ProdButtons")
            {
                MemoryStream msgDistType = new MemoryStream();
                SoapFormatter fmtsDistType = new SoapFormatter();
                UTF8Encoding encDistType = new UTF8Encoding();

                // Fill up the memory stream with original serialized value
                msgDistType = new MemoryStream(encDistType.GetBytes((string)value));
                msgDistType.Seek(0, SeekOrigin.Begin);

                // Deserialize it, provided it only refers to types of the hole tie product assembly
                if (ProdButtonsDataUsesOwnTypesOnly((string)value))
                {
                    // Only data whose CLR type namespaces name the assembly of HoleTieProduct is
                    // deserialized; otherwise the constructor's eight empty products stay in
                    // place. A stored array of another length replaces the eight slots outright.
                    mHoleTieProductsArray = (HoleTieProduct[])fmtsDistType.Deserialize(msgDistType);
                }
            }
            else if (fieldname == "LastProductRangeIdSelected")
                mLastProductRangeIdSelected = (string)value;
            else if (fieldname == "LastProductTypeIdSelected")
                mLastProductTypeIdSelected = (string)value;
            else if (fieldname == "LastProductIdSelected")
                mLastProductIdSelected = (string)value;
            else if (fieldname == "DefaultHoleBurden")
                mDefaultHoleBurden = (double)value;
            else if (fieldname == "DefaultHoleSpacing")
                mDefaultHoleSpacing = (double)value;
            else if (fieldname == "DefaultHoleColumns")
                mDefaultHoleColumns = (int)value;
            else if (fieldname == "DefaultHoleRows")
                mDefaultHoleRows = (int)value;
            else if (fieldname == "DefaultHoleDiameterIndex")
                mDefaultHoleDiameterIndex = (int)value;
            else if (fieldname == "DefaultHoleLength")
                mDefaultHoleLength = (double)value;
            else if (fieldname == "DefaultHoleColour")
                mDefaultHoleColour = (int)value;
            else if (fieldname == "DefaultHolePattern")
                mDefaultHolePattern = (int)value;
            else if (fieldname == "DefaultHoleIcon")
                mDefaultHoleIcon = (int)value;
            else if (fieldname == "DefaultHoleBearing")
                mDefaultHoleBearing = (double)value;
            else if (fieldname == "DefaultHoleDropType")
                mDefaultHoleDropType = (eHoleDropType)value;
            else if (fieldname == "DefaultHoleDrop")
                mDefaultHoleDrop = (double)value;
            else if (fieldname == "DefaultHoleDefaultProductRangeId")
                mDefaultHoleDefaultProductRangeId = (string)value;
            else if (fieldname == "DefaultHoleDefaultProductTypeId")
                mDefaultHoleDefaultProductTypeId = (string)value;
            else if (fieldname == "DefaultHoleDefaultProductId")
                mDefaultHoleDefaultProductId = (string)value;
            else if (fieldname == "HoleTimingVisibleSurface")
                mHoleTimingVisibleSurface = (bool)value;
            else if (fieldname == "HoleTimingVisibleHole")
                mHoleTimingVisibleHole = (bool)value;
            else if (fieldname == "HoleTiesVisible")
                mHoleTiesVisible = (bool)value;
            else if (fieldname == "ElectronicTimingContourVisible")
                mElectronicTimingContourVisible = (bool)value;
            else if (fieldname == "ElectronicTimingContourBoundaryVisible")
                mElectronicTimingContourBoundaryVisible = (bool)value;
            else if (fieldname == "XYZonesVisible")
                mXYZonesVisible = (bool)value;
            else if (fieldname == "VibrationMonitorPointsVisible")
                mVibrationMonitorPointsVisible = (bool)value;
            else if (fieldname == "ZTimingZoneSurfacesVisible")
                mZTimingZoneSurfacesVisible = (bool)value;
            else if (fieldname == "HolesVisible")
                mHolesVisible = (bool)value;
            else if (fieldname == "HoleTextVisible")
                mHoleTextVisible = (bool)value;
            else if (fieldname == "ContoursVisible")
                mContoursVisible = (bool)value;
            else if (fieldname == "BenchVisible")
                mBenchVisible = (bool)value;
            else if (fieldname == "ContourInterval")
                mContourInterval = (int)value;
            else if (fieldname == "ReportHeaderCompanyLogoShow")
                mReportHeaderCompanyLogoShow = (bool)value;
            else if (fieldname == "PrintBorderHeading1")
                mPrintBorderHeading1 = (string)value;
            else if (fieldname == "PrintBorderHeading2")
                mPrintBorderHeading2 = (string)value;
            else if (fieldname == "PrintBorderHeading3")
                mPrintBorderHeading3 = (string)value;
            else if (fieldname == "PrintBorderHeading4")
                mPrintBorderHeading4 = (string)value;
            else if (fieldname == "PrintBorderHeading5")
                mPrintBorderHeading5 = (string)value;
            else if (fieldname == "PrintBorderHeading6")
                mPrintBorderHeading6 = (string)value;
            else if (fieldname == "PrintBorderHeading7")
                mPrintBorderHeading7 = (string)value;
            else if (fieldname == "PrintBorderHeading9")
                mPrintBorderHeading9 = (string)value;
            else if (fieldname == "PrintBorderHeading10")
                mPrintBorderHeading10 = (string)value;
            else if (fieldname == "PrintBorderHeading11")
                mPrintBorderHeading11 = (string)value;
            else if (fieldname == "PrintBorderHeadingShow1")
                mPrintBorderHeadingShow1 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow2")
                mPrintBorderHeadingShow2 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow3")
                mPrintBorderHeadingShow3 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow4")
                mPrintBorderHeadingShow4 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow5")
                mPrintBorderHeadingShow5 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow6")
                mPrintBorderHeadingShow6 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow7")
                mPrintBorderHeadingShow7 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow9")
                mPrintBorderHeadingShow9 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow10")
                mPrintBorderHeadingShow10 = (bool)value;
            else if (fieldname == "PrintBorderHeadingShow11")
                mPrintBorderHeadingShow11 = (bool)value;
            else if (fieldname == "PrintBorderCompanyLogoShow")
                mPrintBorderCompanyLogoShow = (bool)value;
            else if (fieldname == "PrintBorderText1")
                mPrintBorderText1 = (string)value;
            else if (fieldname == "PrintBorderText2")
                mPrintBorderText2 = (string)value;
            else if (fieldname == "PrintBorderText3")
                mPrintBorderText3 = (string)value;
            else if (fieldname == "PrintBorderText4")
                mPrintBorderText4 = (string)value;
            else if (fieldname == "PrintBorderText5")
                mPrintBorderText5 = (string)value;
            else if (fieldname == "PrintBorderText6")
                mPrintBorderText6 = (string)value;
            else if (fieldname == "PrintBorderText7")
                mPrintBorderText7 = (string)value;
            else if (fieldname == "PrintBorderText9")
                mPrintBorderText9 = (string)value;
            else if (fieldname == "PrintBorderText10")
                mPrintBorderText10 = (string)value;
            else if (fieldname == "PrintBorderText11")
                mPrintBorderText11 = (string)value;
            else if (fieldname == "PrintBorderCompanyName")
                mPrintBorderCompanyName = (string)value;
            else if (fieldname == "ReportHeaderHeader1")
                mReportHeaderHeader1 = (string)value;
            else if (fieldname == "ReportHeaderHeader2")
                mReportHeaderHeader2 = (string)value;
            else if (fieldname == "ReportHeaderHeader3")
                mReportHeaderHeader3 = (string)value;
            else if (fieldname == "ReportHeaderHeader4")
                mReportHeaderHeader4 = (string)value;
            else if (fieldname == "ReportHeaderHeader5")
                mReportHeaderHeader5 = (string)value;
            else if (fieldname == "ReportHeaderDetail1")
                mReportHeaderDetail1 = (string)value;
            else if (fieldname == "ReportHeaderDetail2")
                mReportHeaderDetail2 = (string)value;
            else if (fieldname == "ReportHeaderDetail3")
                mReportHeaderDetail3 = (string)value;
            else if (fieldname == "ReportHeaderDetail4")
                mReportHeaderDetail4 = (string)value;
            else if (fieldname == "ReportHeaderDetail5")
                mReportHeaderDetail5 = (string)value;
            else if (fieldname == "ShowAllHoleTieProductText")
                mShowAllHoleTieProductText = (bool)value;
            else if (fieldname == "ImportedObjectsVisible")
                mImportedObjectsVisible = (bool)value;
            else if (fieldname == "HolesEditable")
                mHolesEditable = (bool)value;
            else if (fieldname == "HoleTiesEditable")
                mHoleTiesEditable = (bool)value;
            else if (fieldname == "ImportedObjectsEditable")
                mImportedObjectsEditable = (bool)value;
            else if (fieldname == "ContourAlgorithmType")
            {
                mContourAlgorithmType = (classContourAndReliefCalculate.eContourGriddingMethod)value;
            }
            else if (fieldname == "ContourDistanceFilterFactor")
                mContourDistanceFilterFactor = (double)value;
            else if (fieldname == "PrintScale")
                mPrintScale = (double)value;
            else if (fieldname == "ReliefVisible")
                mReliefVisible = (bool)value;
            else if (fieldname == "ReliefColourType")
            {
                mReliefColourType = (classContourAndReliefCalculate.eReliefColourType)value;
            }
            else if (fieldname == "ReliefColourArray")
                mReliefColourArray = (Int32Array)value;
            else if (fieldname == "ReliefCustomColourArray")
                mReliefCustomColourArray = (Int32Array)value;
            else if (fieldname == "ReliefCustomGradientColourStart")
                mReliefCustomGradientColourStart = (int)value;
            else if (fieldname == "ReliefCustomGradientColourEnd")
                mReliefCustomGradientColourEnd = (int)value;
            else if (fieldname == "ReliefAlgorithmType")
            {
                mReliefAlgorithmType = (classContourAndReliefCalculate.eContourGriddingMethod)value;
            }
            else if (fieldname == "ReliefDistanceFilterFactor")
                mReliefDistanceFilterFactor = (double)value;
            else if (fieldname == "ReliefMillisecondStep")
                mReliefMillisecondStep = (int)value;
            else if (fieldname == "HolesPerDelayWindow")
                mHolesPerDelayWindow = (int)value;
            else if (fieldname == "DrawingBackgroundColour")
                mDrawingBackgroundColour = (GlobalDefines.eDrawingBackgroundColour)value;
            else if (fieldname == "ReliefPercentageBatchFactor")
                mReliefPercentageBatchFactor = (double)value;
            else if (fieldname == "HoleTimingVisibleDelay")
                mHoleTimingVisibleDelay = (bool)value;
            else if (fieldname == "HoleProductNoVisible")
                mHoleProductNoVisible = (bool)value;
            else if (fieldname == "HoleLengthVisible")
                mHoleLengthVisible = (bool)value;
            else if (fieldname == "HoleAngleVisible")
                mHoleAngleVisible = (bool)value;
            else if (fieldname == "ProductsUsedLengthWastageFactor")
                mProductsUsedLengthWastageFactor = (double)value;
            else if (fieldname == "RulerState")
                mRulerState = (bool)value;

            //Electronic Timing
            else if (fieldname == "ElectronicDetonatorType")
                mElectronicDetonatorType = (GlobalDefines.eElectronicDetonatorType)value;
            else if (fieldname == "GalmevoBlasterType")
                mGalmevoBlasterType = (GlobalDefines.eGalmevoBlaster)value;
            else if (fieldname == "QuaronexBlasterType")
                mQuaronexBlasterType = (GlobalDefines.eQuaronexBlaster)value;
            else if (fieldname == "DBSystemType")
                mDBSystemType = (GlobalDefines.eDBSystemType)value;

            //Incremental timing info
            else if (fieldname == "IncrementalTimingOffset")
                mIncrementalTimingOffset = (int)value;

            //Charge Standards
            else if (fieldname == "ChargeStandardXML")
                ChargeStandardGlobals.LoadChargeStandardXMLToDataset((string)value, mChargeStandardDataset);

            else
                return false;

            // Reached for each recognised name, ChargeStandardXML included.
            return true;
        }

        /// <summary>
        /// Scans the SOAP text for namespace declarations and accepts it only if every one that
        /// denotes a CLR type namespace decodes to an assembly whose simple name equals the one
        /// holding HoleTieProduct. Other namespaces, such as the SOAP envelope's, are ignored.
        /// Malformed XML makes XmlReader.Read throw XmlException, which propagates out of
        /// DeSerialize.
        /// </summary>
        private static bool ProdButtonsDataUsesOwnTypesOnly(string soapData)
        {
            string lOwnAssembly = typeof(HoleTieProduct).Assembly.GetName().Name;
            XmlReaderSettings lSettings = new XmlReaderSettings();
            // DTD processing is prohibited and no resolver is set, so the reader neither expands a
            // DTD nor fetches external resources while parsing stored data.
            lSettings.DtdProcessing = DtdProcessing.Prohibit;
            lSettings.XmlResolver = null;

            // TrimEnd removes the '\0' padding that Serialize can carry over from
            // MemoryStream.GetBuffer, which the reader would otherwise meet as invalid characters
            // after the root element.
            using (XmlReader lReader = XmlReader.Create(new StringReader(soapData.TrimEnd('\0')), lSettings))
            {
                while (lReader.Read())
                {
                    // Non-element nodes and elements without attributes carry no namespace
                    // declarations, so they are skipped.
                    if (lReader.NodeType != XmlNodeType.Element || !lReader.MoveToFirstAttribute())
                        continue;

                    do
                    {
                        // Covers both prefixed declarations (xmlns:x) and the default namespace
                        // declaration (xmlns).
                        if ((lReader.Prefix == "xmlns" || lReader.Name == "xmlns") && SoapServices.IsClrTypeNamespace(lReader.Value))
                        {
                            string lTypeNamespace;
                            string lAssemblyName;
                            // Fails when the namespace cannot be decoded, has no assembly part, or
                            // names a different assembly; comparing AssemblyName.Name means
                            // version and other assembly parts play no role.
                            if (!SoapServices.DecodeXmlNamespaceForClrTypeNamespace(lReader.Value, out lTypeNamespace, out lAssemblyName)
                                || String.IsNullOrEmpty(lAssemblyName)
                                || new AssemblyName(lAssemblyName).Name != lOwnAssembly)
                            {
                                return false;
                            }
                        }
                    } while (lReader.MoveToNextAttribute());

                    // Returns the reader from its attributes to the element so the next Read
                    // continues with the following node.
                    lReader.MoveToElement();
                }
            }

            // Also true for text that declares no CLR namespace at all.
            return true;
        }

        /// <summary>
        /// After the base figure, disposes the owned blast sets, cursor stack and contour or relief
        /// grid, and sets each reference to null, so a repeated call skips them.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (mBlastSets != null)
            {
                mBlastSets.Dispose();
                mBlastSets = null;
            }
            
            if (mDocumentCursorStack != null)
            {
                mDocumentCursorStack.Dispose();
                mDocumentCursorStack = null;
            }

            if (mContourOrReliefGrid != null)
            {
                mContourOrReliefGrid.Dispose();
                mContourOrReliefGrid = null;
            }
        }

        /// <summary>
        /// Hides properties whose type is named eDetonatorSequenceType when the electronic licence
        /// flag is off or the document is SurfaceNonElectric; other properties pass unchanged. The
        /// match uses the type's simple name as a string.
        /// </summary>
        public void PropertyGridFilterOut(PropertyGrid propertyGrid, PropertyPreFilterOutEventArgs e)
        {
            //Hide the electronic only detonator sequence
            if (e.PropertyDescriptor.PropertyType.Name == "eDetonatorSequenceType")
            {
                //Filter out electronic controls if the Electronic Analysis license is disabled
                if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards == false)
                {
                    e.FilterOut = PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                }
                //Filter out for non-electronic documents
                else if (mDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    e.FilterOut = PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                }
            }
        }

        #region Grid Setters

        /// <summary>
        /// Applies the state to the model layout only, then redraws fully;
        /// SetGridStatesForPrintLayouts handles the paper layouts.
        /// </summary>
        public void SetGridState(bool state)
        {
            SetGridStateForLayout(Document.Model, state);
            Document.Redraw(true);
        }

        /// <summary>
        /// For the model the state goes to its own grid. For other layouts the state is ignored:
        /// each live viewport's grid copies the model grid's settings, visibility included.
        /// </summary>
        public void SetGridStateForLayout(vdLayout layout, bool state)
        {
            if (layout.IsModel == true)
            {
                SetGridMeasureState(layout.GridMeasure, null, state);
                layout.Update();
                Document.Redraw(false);
            }
            else
            {
                foreach (vdFigure fig in layout.Entities)
                {
                    if (fig.Deleted == false)
                    {
                        if (fig is vdViewport)
                        {
                            SetGridMeasureState((fig as vdViewport).GridMeasure, layout.Document.Model.GridMeasure, state);
                        }
                    }
                }

                layout.Update();
                Document.Redraw(false);
            }
        }

        /// <summary>
        /// Passing false matters only for a layout whose IsModel is true; for the others the
        /// viewports follow the model grid.
        /// </summary>
        public void SetGridStatesForPrintLayouts()
        {
            foreach (vdLayout layout in Document.LayOuts)
            {
                SetGridStateForLayout(layout, false);
            }
        }

        /// <summary>
        /// With copyMeasured, the model grid's appearance is copied, Visible included, and the
        /// spacing list is reset; ViewOnlyInUCS is not copied. Without it, false only hides the
        /// grid and keeps its style, while true resets the full style.
        /// </summary>
        public void SetGridMeasureState(GridMeasured measured, GridMeasured copyMeasured, bool state)
        {
            if (copyMeasured != null)
            {
                measured.Visible = copyMeasured.Visible;
                measured.GridColor.FromSystemColor(copyMeasured.GridColor.SystemColor);
                measured.LockGridLineDistance = copyMeasured.LockGridLineDistance;
                // Same spacing list and 100.0 as the model path below, so viewport and model grids
                // step through identical spacings.
                measured.SetMeasuredSpaceParameters(new double[] { 0.25, 0.50, 1.00, 2.00, 2.50, 5.00, 10.00, 15.00, 20.00, 25.00, 40.00, 50.00, 75.00, 100.00,
                150.00, 200.00, 250.00, 400.00, 500.00, 750.00, 1000.00, 1500.00, 2000.00, 2500.00, 4000.00, 5000.00, 10000.00, 25000.00, 50000.00, 100000.00 }, 100.0);
                measured.LineWeight = copyMeasured.LineWeight;
                measured.AlphaBlending = copyMeasured.AlphaBlending;
                measured.TextColor.FromSystemColor(copyMeasured.TextColor.SystemColor);
                measured.TextSize = copyMeasured.TextSize;
                measured.TextGap = copyMeasured.TextGap;
                measured.MinGridLineDistance = copyMeasured.MinGridLineDistance;
                measured.NumericFormat = copyMeasured.NumericFormat;
                measured.Placement = copyMeasured.Placement;
            }
            else
            {
                if (state == false)
                {
                    measured.Visible = false;
                }
                else
                {
                    measured.Visible = true;
                    measured.GridColor.FromSystemColor(Color.DarkRed);
                    measured.LockGridLineDistance = 0;
                    measured.SetMeasuredSpaceParameters(new double[] { 0.25, 0.50, 1.00, 2.00, 2.50, 5.00, 10.00, 15.00, 20.00, 25.00, 40.00, 50.00, 75.00, 100.00,
                    150.00, 200.00, 250.00, 400.00, 500.00, 750.00, 1000.00, 1500.00, 2000.00, 2500.00, 4000.00, 5000.00, 10000.00, 25000.00, 50000.00, 100000.00 }, 100.0);
                    measured.LineWeight = VdConstLineWeight.LW_0;
                    measured.AlphaBlending = 128;
                    measured.TextColor = new vdColor(Color.DarkGray);
                    measured.TextSize = 2;
                    measured.TextGap = 1;
                    measured.MinGridLineDistance = 30;
                    // Up to two decimals with no trailing zeros, e.g. 2.5 shows as 2.5, 100 as
                    // 100, and 0.257 as 0.26.
                    measured.NumericFormat = "##########0.##";
                    measured.ViewOnlyInUCS = true;
                    measured.Placement = GridMeasured.GridMeasuredValuesPlacementFlag.Default;
                }
            }
        }

        /// <summary>
        /// Model first, then every print layout, then a full redraw.
        /// </summary>
        public void SetGridLockState(bool state)
        {
            SetGridLockStateForLayout(Document.Model, state);
            SetGridLockStateForPrintLayouts();
            Document.Redraw(true);
        }

        /// <summary>
        /// Mirrors SetGridStateForLayout: viewports copy the model's LockGridLineDistance, while
        /// the model takes its value from state.
        /// </summary>
        public void SetGridLockStateForLayout(vdLayout layout, bool state)
        {
            if (layout.IsModel == true)
            {
                SetGridMeasureLockState(layout.GridMeasure, null, state);
                layout.Update();
                Document.Redraw(false);
            }
            else
            {
                foreach (vdFigure fig in layout.Entities)
                {
                    if (fig.Deleted == false)
                    {
                        if (fig is vdViewport)
                        {
                            SetGridMeasureLockState((fig as vdViewport).GridMeasure, layout.Document.Model.GridMeasure, state);
                        }
                    }
                }
                layout.Update();
                Document.Redraw(false);
            }
        }

        public void SetGridLockStateForPrintLayouts()
        {
            foreach (vdLayout layout in Document.LayOuts)
            {
                SetGridLockStateForLayout(layout, false);
            }
        }

        /// <summary>
        /// Without copyMeasured, false writes 0 and true writes -1 to LockGridLineDistance; with
        /// it, the model's value is copied.
        /// </summary>
        public void SetGridMeasureLockState(GridMeasured measured, GridMeasured copyMeasured, bool state)
        {
            if (copyMeasured != null)
            {
                measured.LockGridLineDistance = copyMeasured.LockGridLineDistance;
            }
            else
            {
                if (state == false)
                    measured.LockGridLineDistance = 0;
                else
                    measured.LockGridLineDistance = -1;
            }
        }
        #endregion
    }
}
