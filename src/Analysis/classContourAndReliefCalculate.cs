/*
 * Builds timing contours and relief (slope) maps from blast hole firing times in a VectorDraw
 * document. Holes are loaded per Z zone as points with plan position x, y and firing time as z,
 * and old contour and relief entities are flagged deleted. Each zone is then triangulated. For the
 * Fast method the class cuts contour levels across triangle edges and joins the pieces into
 * bpContourLine entities, or works out a slope per triangle, sorts the slopes into colour bins and
 * adds bpReliefArea entities. Precision and Standard rely on the global Kriging, Triangulate and
 * ContourPolygons objects, which this class resets, cancels and reads polygons back from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdActions;
using VectorDraw.Professional.vdFigures;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Render;
using System.Drawing;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Forms;
using BLASTPlanControls.Docking;
using BLASTPlanSystem.Licensing;

namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Bounds fields start at their extremes and AddDataPoint only ever widens them, never
    /// resetting them, so one instance serves a single processing run. Construct it, assign
    /// ContourProcessForm, then call StartProcessing.
    /// </summary>
    public class classContourAndReliefCalculate : IDisposable
    {
        /// <summary>
        /// Added to the lowest hole elevation (mMinDataPointZ) to give relief areas a drawing
        /// height just above the lowest data point. The Fast relief lookup uses the same height
        /// when it tests whether a point lies inside a triangle.
        /// </summary>
        public const double Z_OFFSET_RELIEF = 0.001;
        /// <summary>
        /// Sentinel meaning no slope here. Slopes computed in this class are never negative, so -1
        /// cannot clash with a real value. GetReliefValueAtPoint returns it when the point lies
        /// outside the data or no triangle holds it.
        /// </summary>
        public const double RELIEF_VALUE_NO_GRID_POINT = -1;
        private const int TRIANGULATION_MAX_ITERATIONS = 500;
        private const double POINT_SCALE_FACTOR_CONTOUR = 1.0;
        /// <summary>
        /// Coordinates and firing times are multiplied by the active factor on load and divided by
        /// it when entities are written back. The factor 2.0 is chosen only for relief with
        /// Precision or Standard, so those grids get two cells per drawing unit.
        /// </summary>
        private const double POINT_SCALE_FACTOR_RELIEF = 2.0;        

        /// <summary>
        /// Precision is cancelled through Kriging and Standard through Triangulate; only Fast
        /// builds its output from this class's own Delaunay triangles.
        /// </summary>
        public enum eContourGriddingMethod
        {
            Precision,
            Standard,
            Fast
        }

        /// <summary>
        /// The member order is the index into RELIEF_COLOUR_TYPE_NAME and
        /// RELIEF_COLOUR_TYPE_MAX_LEVELS, so a new type needs an entry at the same position in both
        /// arrays.
        /// </summary>
        public enum eReliefColourType
        {            
            GradientBlueYellow,
            GradientGreenRed,
            FixedRainbow7,
            FixedBlueGreenOrangeRedWhite5,
            UserDefinedGradient,
            UserDefinedFixed
        }
        public static string[] RELIEF_COLOUR_TYPE_NAME = { Properties.Resources.ReliefGradientColourTypeGradientBlueYellow,
                                                           Properties.Resources.ReliefGradientColourTypeGradientGreenRed,
                                                           Properties.Resources.ReliefGradientColourTypeFixedRainbow,
                                                           Properties.Resources.ReliefGradientColourTypeFixedBlueGreenOrangeRedWhite,
                                                           Properties.Resources.ReliefGradientColourTypeUserDefinedGradient,
                                                           Properties.Resources.ReliefGradientColourTypeUserDefinedFixed};
        /// <summary>
        /// -1 marks types with no fixed limit. The 7 and 5 match the number of colours
        /// InitialiseReliefColourArray writes for the two fixed palettes before it pads with white.
        /// </summary>
        public static int[] RELIEF_COLOUR_TYPE_MAX_LEVELS = { -1, 
                                                             -1,
                                                             7,
                                                             5, 
                                                             -1,
                                                             -1 };

        /// <summary>
        /// Shows the relief colour table as a floating tool window centred on the main form at its
        /// minimum size, or hides it. With no active drawing it is hidden whatever inRelief says.
        /// Example: a main form at X 100 with width 1200 and a table minimum width of 300 gives X =
        /// 100 + 600 - 150 = 550.
        /// </summary>
        public static void SetReliefMode(bool inRelief)
        {
            formBLASTPlanMain frmMain = BLASTPlanMenuController.MainForm;

            formMDIDrawing frmDrawing = (formMDIDrawing)frmMain.ActiveMdiChild;
            if (frmDrawing != null)
            {
                if (inRelief)
                {
                    System.Drawing.Rectangle rcInit = frmMain.ReliefColourTable.Bounds;
                    rcInit.Width = frmMain.ReliefColourTable.MinimumSize.Width;
                    rcInit.Height = frmMain.ReliefColourTable.MinimumSize.Height;
                    rcInit.X = frmMain.Bounds.X + frmMain.Bounds.Width / 2 - frmMain.ReliefColourTable.MinimumSize.Width / 2;
                    rcInit.Y = frmMain.Bounds.Y + frmMain.Bounds.Height / 2 - frmMain.ReliefColourTable.MinimumSize.Height / 2;

                    // Show places the window in the dock panel first. The dock pane created next
                    // supplies the floating parent form whose border and caption are then set.
                    frmMain.ReliefColourTable.Show(frmMain.dockPanelMain, rcInit);
                    DockPane pane = frmMain.dockPanelMain.DockPaneFactory.CreateDockPane(frmMain.ReliefColourTable, rcInit, true);
                    if (pane != null && pane.ParentForm != null)
                    {
                        pane.ParentForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                        pane.ParentForm.Text = frmMain.ReliefColourTable.Text;
                    }
                    frmMain.Refresh();
                }
                else if (!inRelief)
                {
                    frmMain.ReliefColourTable.Hide();
                    frmMain.Refresh();
                }
            }
            else
            {               
                frmMain.ReliefColourTable.Hide();
                frmMain.Refresh();
            }
        }

        /// <summary>
        /// Must be assigned before StartProcessing, which sets its caption and DialogResult;
        /// FinishThread closes it.
        /// </summary>
        public formContourProcess ContourProcessForm
        {
            get
            {
                return mContourProcessForm;
            }
            set
            {
                mContourProcessForm = value;
            }
        }

        /// <summary>
        /// Holds the levels from CalculateContourLevels in contour mode. In Fast relief mode it
        /// holds the value of each colour bin from CreateReliefSlopeDelaunayTriangles.
        /// </summary>
        public double[] ContourValues
        {
            get
            {
                return mContourValues;
            }
            set
            {
                mContourValues = value;
            }
        }

        public double ContourValueMin
        {
            get
            {
                return mContourValueMin;
            }
            set
            {
                mContourValueMin = value;
            }
        }

        public double ContourValueMax
        {
            get
            {
                return mContourValueMax;
            }
            set
            {
                mContourValueMax = value;
            }
        }

        /// <summary>
        /// Number of relief colour bins. It sizes the colour lists built by
        /// CalcReliefGradientLevelColours and InitialiseReliefColourArray, and it limits which
        /// polygon colour indices AddReliefSlopeToDocument accepts.
        /// </summary>
        public int ReliefCount
        {
            get
            {
                return mReliefCount;
            }
            set
            {
                mReliefCount = value;
            }
        }

        public classContourAndReliefCalculate.eContourGriddingMethod GriddingMethod
        {
            get
            {
                return mGriddingMethod;
            }
            set
            {
                mGriddingMethod = value;
            }
        }

        /// <summary>
        /// During binning this holds the distinct rounded slope values with their triangle counts.
        /// Afterwards it is replaced by one entry per bin value.
        /// </summary>
        public List<ReliefValue> ReliefValues
        {
            get
            {
                return mReliefValues;
            }
            set
            {
                mReliefValues = value;
            }
        }
        

        vdDocument mDoc = null;
        bpDocumentSettings mDocSettings = null;
        private double mTieLengthMin = 0.0;
        private double mTieLengthMax = 0.0;
        private double mTieLengthAverage = 0.0;
        private bool mProcessing = false;
        private bool mCancelled = false;
        private eContourGriddingMethod mGriddingMethod = eContourGriddingMethod.Precision;
        private bool mIsReliefSlope = false;
        /// <summary>
        /// Lowest and highest hole elevation (RL) seen, not the z of the stored points. The lowest
        /// sets the height of relief areas and the highest the base height of contour lines.
        /// </summary>
        private double mMinDataPointZ = Double.MaxValue;
        private double mMaxDataPointZ = Double.MinValue;
        /// <summary>
        /// X and Y bounds are kept in scaled coordinates, the same space as mDataPoints, and fix
        /// the grid origin and size.
        /// </summary>
        private double mMinDataPointX = Double.MaxValue;
        private double mMaxDataPointX = Double.MinValue;
        private double mMinDataPointY = Double.MaxValue;
        private double mMaxDataPointY = Double.MinValue;
        /// <summary>
        /// Range of the scaled firing times stored as z of the data points; CalculateContourLevels
        /// derives its levels from it.
        /// </summary>
        private double mMinTimingDataZ = Double.MaxValue;
        private double mMaxTimingDataZ = Double.MinValue;        
        /// <summary>
        /// Grid arrays hold one entry per cell in row-major order, with mGridColumnCount entries
        /// per row. Loading sizes them, sets every point type to 1 and every value to 0.
        /// </summary>
        private double[] mGridValues = null;
        int[] mGridPointTypes = null;
        private double[] mGridColumnCoord = null;
        private double[] mGridRowCoord = null;        
        private double mPointScaleFactor = POINT_SCALE_FACTOR_CONTOUR;
        private double[] mContourValues = null;        
        private double mContourValueMin = Double.MaxValue;
        private double mContourValueMax = Double.MinValue;
        /// <summary>
        /// Largest gap between two segment ends that still counts as connected when contour
        /// segments are joined. It is set to a tenth of the average triangle side.
        /// </summary>
        private double mContourLinkingDistance = 0.0;
        private int mReliefCount = 0;

        private formContourProcess mContourProcessForm = null;

        /// <summary>
        /// Data points keyed by Z zone; key 0 holds every hole outside licensed electronic surface
        /// documents.
        /// </summary>
        private Dictionary<int, gPoints> mDataPoints = null;
        /// <summary>
        /// CalculateDelaunayTriangles overwrites this for each Z zone, so it only holds the zone
        /// processed most recently.
        /// </summary>
        private gTriangles mDelaunayTriangles = null;
        /// <summary>
        /// These four relief arrays are index-aligned with mDelaunayTriangles and are sized by
        /// CreateReliefSlopeDelaunayTriangles.
        /// </summary>
        private double[] mReliefValueForTriangles = null;
        private double[] mReliefValueForTrianglesCeilinged = null;
        private int[] mReliefTriangleColourIndex = null;
        private vdPolyline[] mReliefTrianglePolylines = null;         
        private List<ReliefValue> mReliefValues = null;
        private int mGridRowCount;
        private int mGridColumnCount;

        List<bpEDTimingObject> mTimingObjects = null;
        List<classXYZZoneUsage> mXYZZoneUsage = null;

        /// <summary>
        /// Builds the zone usage list from every timing object, then replaces the document's active
        /// Z zones with the distinct Z zones in that list. Constructing the object therefore
        /// changes document settings.
        /// </summary>
        public classContourAndReliefCalculate(vdDocument doc, eContourGriddingMethod griddingMethod, bool isReliefSlope, List<bpEDTimingObject> timingObjects)
        {
            mDoc = doc;
            mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(mDoc);
            mGriddingMethod = griddingMethod;            
            mIsReliefSlope = isReliefSlope;
            mTimingObjects = timingObjects;
            mXYZZoneUsage = new List<classXYZZoneUsage>();
            if (mTimingObjects != null)
            {
                foreach (bpEDTimingObject ti in mTimingObjects)
                {
                    mXYZZoneUsage.AddRange(classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(ti, mDocSettings));
                }
            }

            // Remove all active Z zones
            mDocSettings.ActiveZZones.RemoveAll();
            // Add all the ZZones in mXYZZoneUsage to the list of active Z zones
            foreach (classXYZZoneUsage xxu in mXYZZoneUsage)
            {
                if (!mDocSettings.ActiveZZones.Contains(xxu.ZZone))
                {
                    mDocSettings.ActiveZZones.AddItem(xxu.ZZone);
                }
            }
        }

        /// <summary>
        /// Same as the other constructor, but it keeps the given zone list as it is instead of
        /// building one. A null list leaves the active Z zones empty.
        /// </summary>
        public classContourAndReliefCalculate(vdDocument doc, eContourGriddingMethod griddingMethod, bool isReliefSlope, List<classXYZZoneUsage> zoneList)
        {
            mDoc = doc;
            mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(mDoc);
            mGriddingMethod = griddingMethod;
            mIsReliefSlope = isReliefSlope;
            mXYZZoneUsage = zoneList;

            // Remove all active Z zones
            mDocSettings.ActiveZZones.RemoveAll();
            // Add all the ZZones in mXYZZoneUsage to the list of active Z zones
            if (mXYZZoneUsage != null)
            {
                foreach (classXYZZoneUsage xxu in mXYZZoneUsage)
                {
                    if (!mDocSettings.ActiveZZones.Contains(xxu.ZZone))
                    {
                        mDocSettings.ActiveZZones.AddItem(xxu.ZZone);
                    }
                }
            }
        }

        ~classContourAndReliefCalculate()
        {

        }

        /// <summary>
        /// Sets the caption and scale factor, resets the global gridding objects, loads hole
        /// points, then triangulates each Z zone. For Fast it also builds contours or relief
        /// straight away.
        /// </summary>
        public void StartProcessing()
        {
            mProcessing = true;
            
            if (!mIsReliefSlope)
            {
                mContourProcessForm.Text = "Processing Contours";
                mPointScaleFactor = POINT_SCALE_FACTOR_CONTOUR;
            }
            else
            {
                mContourProcessForm.Text = "Processing Relief";
                if (mGriddingMethod == eContourGriddingMethod.Precision || mGriddingMethod == eContourGriddingMethod.Standard)
                {
                    mPointScaleFactor = POINT_SCALE_FACTOR_RELIEF;
                }
                else
                {
                    mPointScaleFactor = POINT_SCALE_FACTOR_CONTOUR;
                }
            }

            GlobalKrigingObject.FreeObject();
            GlobalKrigingObject.Initialise();

            GlobalTriangulateObject.FreeObject();
            GlobalTriangulateObject.Initialise();

            GlobalContourPolygonsObject.FreeObject();
            GlobalContourPolygonsObject.Initialise();

            mContourProcessForm.Refresh();
           
            // Must run after the scale factor is chosen, because AddDataPoint stores coordinates
            // already multiplied by it.
            LoadDataPointsFromEntitiesAndRemoveOldContoursAndRelief();
            // No hole qualified, so the user is warned and the dialog result is set to Ignore so
            // the caller can tell nothing was produced.
            if (mDataPoints.Count == 0)
            {
                MessageBox.Show(mContourProcessForm, Properties.Resources.InitiationPointConnectionErrorMsg, Properties.Resources.InitiationPointConnectionErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mContourProcessForm.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            }
            else
            {
                foreach (int zZone in mDataPoints.Keys)
                {
                    // Each zone replaces mDelaunayTriangles. The Fast builders that follow each
                    // end with FinishThread, which closes the process form.
                    CalculateDelaunayTriangles(zZone);

                    if (!mIsReliefSlope)
                    {
                        if (mGriddingMethod == eContourGriddingMethod.Fast)
                        {
                            CreateContoursDelaunayTrianglesAndAddToDocument(zZone);
                        }
                    }
                    else
                    {
                        if (mGriddingMethod == eContourGriddingMethod.Fast)
                        {
                            // Because we always run one thread for relief for each zone, hte next line
                            // will always be correct.
                            CreateReliefSlopeDelaunayTriangles();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while a run is in progress. mCancelled makes FinishThread report Ignore and
        /// skip adding relief, and the gridding method decides which native routine is told to
        /// stop.
        /// </summary>
        public void CancelProcessing()
        {
            if (mProcessing)
            {
                mCancelled = true;

                if (!mIsReliefSlope)
                {
                    if (mGriddingMethod == eContourGriddingMethod.Precision)
                    {
                        Kriging.KrigingCancel();
                    }
                    if (mGriddingMethod == eContourGriddingMethod.Standard)
                    {
                        Triangulate.TriangulationCancel();
                    }
                    if (mGriddingMethod == eContourGriddingMethod.Fast)
                    {
                    }
                }
                else
                {
                    if (mGriddingMethod == eContourGriddingMethod.Precision)
                    {
                        Kriging.KrigingCancel();
                    }
                    if (mGriddingMethod == eContourGriddingMethod.Standard)
                    {
                        Triangulate.TriangulationCancel();
                    }
                    if (mGriddingMethod == eContourGriddingMethod.Fast)
                    {
                    }
                }
            }
        }

        public void CheckProcessTimer()
        {
            bool threadDone = false;
            if (!mIsReliefSlope)
            {
                if (mGriddingMethod == eContourGriddingMethod.Fast)
                {
                    
                }
            }
            else
            {
                if (mGriddingMethod == eContourGriddingMethod.Fast)
                {
                    
                }
            }
            if (threadDone)
            {
                mProcessing = false;
            }
        }

        /// <summary>
        /// Precision and Standard read the grid. The point is scaled, its offset from the grid
        /// minimum is truncated to a cell index, and the stored value is treated as an angle in
        /// degrees whose tangent is returned. Example: scale 2 and point (10.4, 5.7) give (20.8,
        /// 11.4); with a minimum of (10, 5) and 30 columns the cell is 10 + 6 × 30 = 190.
        /// </summary>
        public double GetReliefValueAtPoint(gPoint point)
        {
            double reliefValue = RELIEF_VALUE_NO_GRID_POINT;

            if (mGriddingMethod == eContourGriddingMethod.Precision || mGriddingMethod == eContourGriddingMethod.Standard)
            {
                double x1 = point.x * mPointScaleFactor;
                double y1 = point.y * mPointScaleFactor;
                if (x1 >= mMinDataPointX && x1 <= mMaxDataPointX && y1 >= mMinDataPointY && y1 <= mMaxDataPointY)
                {
                    int xIndex1 = (int)(x1 - mMinDataPointX);
                    int yIndex1 = (int)(y1 - mMinDataPointY);

                    int index = xIndex1 + yIndex1 * mGridColumnCount;
                    if (index < mGridValues.Length)
                    {
                        double tempVal = mGridValues[index];
                        // Angles of 90 degrees or more are clamped just below 90, where the
                        // tangent is still finite.
                        if (tempVal >= 90)
                        {
                            tempVal = 89.999;
                        }
                        reliefValue = Math.Tan(VectorDraw.Geometry.Globals.DegreesToRadians(tempVal));
                    }
                }
            }
            else
            {
                // Fast tests every triangle polygon without stopping early, so when several
                // contain the point the last one's value is returned. Triangles with a null
                // polyline had no slope and are skipped.
                for (int i = 0; i < mDelaunayTriangles.Count; i++)
                {
                    if (mReliefTrianglePolylines[i] != null)
                    {
                        VectorDraw.Render.Region reg = new VectorDraw.Render.Region(mReliefTrianglePolylines[i].GetSamplePoints(0, 0.0));
                        // The test point is placed at the relief areas' height so it lies in the
                        // same plane as the triangle polygons.
                        if (reg.IsPointInside(new gPoint(point.x, point.y, mMinDataPointZ + Z_OFFSET_RELIEF)))
                        {
                            reliefValue = mReliefValueForTriangles[i];
                        }
                    }
                }
            }

            return reliefValue;
        }

        /// <summary>
        /// Rebuilds the document's relief colour array for the current colour type and
        /// mReliefCount, then recolours every relief area in the model from it. The gradient types
        /// add nothing when mReliefCount is zero, because the helper returns null.
        /// </summary>
        public void InitialiseReliefColourArray()
        {
            mDocSettings.ReliefColourArray = new Int32Array();
            switch (mDocSettings.ReliefColourType)
            {
                case eReliefColourType.GradientBlueYellow:
                    Color[] colorsBlueYellow = CalcReliefGradientLevelColours(System.Drawing.Color.Blue, System.Drawing.Color.Yellow);
                    if (colorsBlueYellow != null)
                    {
                        for (int i = 0; i < colorsBlueYellow.Length; i++)
                        {
                            mDocSettings.ReliefColourArray.AddItem(colorsBlueYellow[i].ToArgb());
                        }
                    }
                    break;
                case eReliefColourType.GradientGreenRed:
                    Color[] colorsGreenRed = CalcReliefGradientLevelColours(System.Drawing.Color.Green, System.Drawing.Color.Red);
                    if (colorsGreenRed != null)
                    {
                        for (int i = 0; i < colorsGreenRed.Length; i++)
                        {
                            mDocSettings.ReliefColourArray.AddItem(colorsGreenRed[i].ToArgb());
                        }
                    }
                    break;
                
                case eReliefColourType.FixedRainbow7:
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Red.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Orange.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Yellow.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Green.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Blue.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Indigo.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Violet.ToArgb());
                    // Counts above the seven palette colours are padded with white; for example,
                    // mReliefCount 9 gives the seven colours plus two white.
                    if (mReliefCount > 7)
                    {
                        for (int i = 7; i < mReliefCount; i++)
                        {
                            mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.White.ToArgb());
                        }
                    }
                    break;
                case eReliefColourType.FixedBlueGreenOrangeRedWhite5:
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Blue.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Green.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Orange.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.Red.ToArgb());
                    mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.White.ToArgb());
                    if (mReliefCount > 5)
                    {
                        for (int i = 5; i < mReliefCount; i++)
                        {
                            mDocSettings.ReliefColourArray.AddItem(System.Drawing.Color.White.ToArgb());
                        }
                    }
                    break;
                case eReliefColourType.UserDefinedFixed:
                    Int32Array customColours = mDocSettings.ReliefCustomColourArray;
                    // Starts from a green-to-red gradient of mReliefCount colours and overwrites
                    // the leading entries with saved custom colours. For example, 3 saved colours
                    // and 5 bins keep the 3 custom colours and the last 2 gradient colours.
                    Color[] colorsUserDefined = CalcReliefGradientLevelColours(System.Drawing.Color.Green, System.Drawing.Color.Red);
                    if (colorsUserDefined != null)
                    {
                        for (int i = 0; i < mDocSettings.ReliefCustomColourArray.Count; i++)
                        {
                            if (i < mReliefCount)
                            {
                                colorsUserDefined[i] = System.Drawing.Color.FromArgb(mDocSettings.ReliefCustomColourArray[i]);
                            }
                        }
                    }
                    // The saved custom list is rewritten to exactly the current bin count, so the
                    // next run starts from it. With mReliefCount 0 it ends up empty.
                    mDocSettings.ReliefCustomColourArray.RemoveAll();
                    if (colorsUserDefined != null)
                    {
                        for (int i = 0; i < colorsUserDefined.Length; i++)
                        {
                            mDocSettings.ReliefCustomColourArray.AddItem(colorsUserDefined[i].ToArgb());

                            mDocSettings.ReliefColourArray.AddItem(colorsUserDefined[i].ToArgb());
                        }
                    }
                    break;
                case eReliefColourType.UserDefinedGradient:
                    Color[] colorsUserDefinedGradient = CalcReliefGradientLevelColours(System.Drawing.Color.FromArgb(mDocSettings.ReliefCustomGradientColourStart), System.Drawing.Color.FromArgb(mDocSettings.ReliefCustomGradientColourEnd));
                    if (colorsUserDefinedGradient != null)
                    {
                        for (int i = 0; i < colorsUserDefinedGradient.Length; i++)
                        {
                            mDocSettings.ReliefColourArray.AddItem(colorsUserDefinedGradient[i].ToArgb());
                        }
                    }
                    break;
            }

            // Areas whose index is -1 or past the end of the array are drawn white.
            foreach (vdFigure fig in mDoc.Model.Entities)
            {
                if (fig is bpReliefArea)
                {
                    bpReliefArea area = fig as bpReliefArea;
                    if (area.IndexColour == -1)
                    {
                        area.PenColor.SystemColor = System.Drawing.Color.White;
                    }
                    else if (area.IndexColour < mDocSettings.ReliefColourArray.Count)
                    {
                        area.PenColor.SystemColor = System.Drawing.Color.FromArgb(mDocSettings.ReliefColourArray[area.IndexColour]);
                    }
                    else
                    {
                        area.PenColor.SystemColor = System.Drawing.Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Collects one data point per qualifying hole, or per hole and Z zone in licensed
        /// electronic surface documents, with plan x, y and firing time as z, all scaled. Dummy
        /// holes and holes with a firing time of -2 or less are skipped. The grid arrays are sized
        /// at the end from the resulting bounds.
        /// </summary>
        private void LoadDataPointsFromEntitiesAndRemoveOldContoursAndRelief()
        {
            classHelperFunctions.CalculateMinMaxAverageTieLengths3D(mDoc, out mTieLengthMin, out mTieLengthMax, out mTieLengthAverage);

            mDataPoints = new Dictionary<int, gPoints>();

            foreach (vdFigure fig in mDoc.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        bpHole hole = (bpHole)fig;
                        if (!hole.IsDummyHole && hole.HoleFiringTime > -2)
                        {
                            // Electronic surface: for each zone usage whose XY zone matches the
                            // hole, the lowest primer timing for that Z zone gives the firing
                            // time. A primerIndex below zero means the hole has no primer there
                            // and adds no point.
                            if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards && mDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                            {
                                // We will be adding multiple points for each hole - one for each Z zone selected for display
                                foreach (classXYZZoneUsage zoneUsage in mXYZZoneUsage)
                                {
                                    if (hole.HoleXYZone == zoneUsage.XYZone.ZoneId)
                                    {
                                        // Find the timing point for the zone
                                        int primerIndex = -1;
                                        gPoint zoneTimingPoint = hole.GetLowestPrimerTimingPointforZTimingZone((long)zoneUsage.ZZone, ref primerIndex);
                                        if (primerIndex >= 0)
                                        {
                                            // With hole tracks visible the timing point's position
                                            // and RL are used; otherwise the collar's are used.
                                            if (ActiveDocumentSettings.DocumentSettings.HoleTracksVisible && zoneTimingPoint != null)
                                            {
                                                AddDataPoint(new gPoint((double)zoneTimingPoint.x * mPointScaleFactor, (double)zoneTimingPoint.y * mPointScaleFactor, Convert.ToDouble(hole.DetonatorArrayFiringTimesToUse[primerIndex]) * mPointScaleFactor), zoneTimingPoint.z, zoneUsage.ZZone);
                                            }
                                            else
                                            {
                                                AddDataPoint(new gPoint((double)hole.Origin.x * mPointScaleFactor, (double)hole.Origin.y * mPointScaleFactor, Convert.ToDouble(hole.DetonatorArrayFiringTimesToUse[primerIndex]) * mPointScaleFactor), hole.Origin.z, zoneUsage.ZZone);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Other documents put every hole in zone 0, placed at the toe when
                                // tracks are visible and at the collar otherwise. The collar RL is
                                // passed as the elevation in both cases.
                                if (ActiveDocumentSettings.DocumentSettings.HoleTracksVisible)
                                {
                                    AddDataPoint(new gPoint((double)hole.HoleToePoint.x * mPointScaleFactor, (double)hole.HoleToePoint.y * mPointScaleFactor, Convert.ToDouble(hole.HoleFiringTime) * mPointScaleFactor), hole.Origin.z, 0);
                                }
                                else
                                {
                                    AddDataPoint(new gPoint((double)hole.Origin.x * mPointScaleFactor, (double)hole.Origin.y * mPointScaleFactor, Convert.ToDouble(hole.HoleFiringTime) * mPointScaleFactor), hole.Origin.z, 0);
                                }
                            }
                        }
                    }

                    // Old output is only flagged deleted here; FinishThread later clears the
                    // erased items.
                    if (fig is bpContourLine)
                    {
                        fig.Deleted = true;
                    }
                    if (fig is bpReliefArea)
                    {
                        fig.Deleted = true;
                    }
                    if (fig is vdPolyline)
                    {
                        if ((fig as vdPolyline).Label == "CONTOUR_BOUNDARY")
                        {
                            fig.Deleted = true;
                        }
                    }
                }
            }

            mDoc.Update();

            // The grid has one cell per scaled unit of extent. Example: scaled X from 12.0 to 57.3
            // gives Ceiling(45.3) = 46 columns.
            double xExtent = Math.Ceiling(mMaxDataPointX - mMinDataPointX);
            double yExtent = Math.Ceiling(mMaxDataPointY - mMinDataPointY);
            
            mGridRowCount = (int)Math.Truncate(yExtent);
            mGridColumnCount = (int)Math.Truncate(xExtent);

            mGridColumnCoord = new double[mGridRowCount * mGridColumnCount];
            mGridRowCoord = new double[mGridRowCount * mGridColumnCount];
            mGridPointTypes = new int[mGridRowCount * mGridColumnCount];
            mGridValues = new double[mGridRowCount * mGridColumnCount];
            for (int i = 0; i < mGridRowCount * mGridColumnCount; i++)
            {
                mGridPointTypes[i] = 1;
                mGridValues[i] = 0.0;
            }
        }

        /// <summary>
        /// Widens the shared bounds: timing bounds from p.z, plan bounds from p.x and p.y, and
        /// elevation bounds from rl. It then appends p to its zone's list, creating the list on
        /// that zone's first point.
        /// </summary>
        private void AddDataPoint(gPoint p, double rl, int zZone)
        {
            mMinTimingDataZ = Math.Min(mMinTimingDataZ, p.z);
            mMaxTimingDataZ = Math.Max(mMaxTimingDataZ, p.z);

            mMinDataPointX = Math.Min(mMinDataPointX, p.x);
            mMaxDataPointX = Math.Max(mMaxDataPointX, p.x);

            mMinDataPointY = Math.Min(mMinDataPointY, p.y);
            mMaxDataPointY = Math.Max(mMaxDataPointY, p.y);

            mMinDataPointZ = Math.Min(mMinDataPointZ, rl);
            mMaxDataPointZ = Math.Max(mMaxDataPointZ, rl);

            if (!mDataPoints.ContainsKey(zZone))
            {
                mDataPoints[zZone] = new gPoints();                
            }
            mDataPoints[zZone].Add(p);
        }

        /// <summary>
        /// Triangulates one zone and drops long, thin triangles. A failed triangulation leaves
        /// mDelaunayTriangles null, and every later step checks for that.
        /// </summary>
        private void CalculateDelaunayTriangles(int zZone)
        {
            try
            {
                mDelaunayTriangles = Delaunay.Triangulate(mDataPoints[zZone], 5);
            }
            catch
            {
                mDelaunayTriangles = null;
            }

            if (mDelaunayTriangles != null)
            {
                // Calculate the average directly from the new triangulation
                mTieLengthAverage = GetDelaunayTrianglesAverageSideLength();

                // Runs backwards so RemoveAt does not shift triangles not yet checked. Distances
                // are plan distances, ignoring firing time, and minsize is the longest side kept.
                // Example: an average side of 4 removes any triangle with a side over 8.
                for (int i = mDelaunayTriangles.Count - 1; i >= 0; i--)
                {
                    gTriangle t = mDelaunayTriangles[i];

                    double d1 = t.P1.Distance2D(t.P2);
                    double d2 = t.P2.Distance2D(t.P3);
                    double d3 = t.P3.Distance2D(t.P1);

                    double minsize = mTieLengthAverage * 2;

                    if (d1 > minsize || d2 > minsize || d3 > minsize)
                    {
                        mDelaunayTriangles.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Every side of every triangle is counted, so shared edges count twice. With no triangles
        /// the result is NaN (0.0 / 0).
        /// </summary>
        private double GetDelaunayTrianglesAverageSideLength()
        {
            double averageTieSideLength = 0.0;
            if (mDelaunayTriangles != null)
            {
                int instCount = 0;
                foreach (gTriangle t in mDelaunayTriangles)
                {
                    averageTieSideLength += t.P1.Distance2D(t.P2);
                    averageTieSideLength += t.P2.Distance2D(t.P3);
                    averageTieSideLength += t.P3.Distance2D(t.P1);
                    instCount += 3;
                }
                averageTieSideLength /= instCount;
            }
            return averageTieSideLength;
        }

        /// <summary>
        /// Ends a run by stopping the monitor timer. If not cancelled it adds relief in relief mode
        /// and reports OK; if cancelled it reports Ignore. It then closes the form.
        /// </summary>
        private void FinishThread()
        {
            mContourProcessForm.timerGridCalcMonitor.Enabled = false;
            if (!mCancelled)
            {
                if (!mIsReliefSlope)
                {
                    if (mGriddingMethod == eContourGriddingMethod.Fast)
                    {
                    }
                }
                else
                {
                    if (mGriddingMethod == eContourGriddingMethod.Fast)
                    {
                        
                    }
                }

                mProcessing = false;
                
                if (!mIsReliefSlope)
                {
                }
                else
                {
                    AddReliefSlopeToDocument();
                }

                mContourProcessForm.DialogResult = DialogResult.OK;
            }
            else
            {
                mContourProcessForm.DialogResult = DialogResult.Ignore;
            }
            
            mContourProcessForm.Close();
            
            // Clear the undo history to ensure the user cannot undo the contour generation
            mDoc.UndoHistory.Clear();

            // Clear the recycle bin otherwise it slows things down - to stop errors the next two lines were included
            mDoc.ClearEraseItems();
            VectorDraw.Professional.Memory.vdMemory.Collect();
            GC.Collect();
        }

        /// <summary>
        /// Diagonal of the data bounding box in scaled units.
        /// </summary>
        private double CalculateMaxDistanceBetweenPoints()
        {
            return Math.Sqrt((mMaxDataPointX - mMinDataPointX) * (mMaxDataPointX - mMinDataPointX) + (mMaxDataPointY - mMinDataPointY) * (mMaxDataPointY - mMinDataPointY));
        }
        
        /// <summary>
        /// Largest hole diameter times the scale factor times the contour or relief distance filter
        /// factor. In feet documents the factor is first multiplied by
        /// GlobalDefines.CONVERT_FT_TO_METRE.
        /// </summary>
        private double GetDistanceFilter()
        {
            // Strange looking algoritms, but they work!
            if (!mIsReliefSlope)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    // When working in metres I do not have to convert between units
                    return ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2.0 * mPointScaleFactor * ActiveDocumentSettings.DocumentSettings.ContourDistanceFilterFactor;
                }
                else
                {
                    // When working in feet I have to convert between units
                    return ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2.0 * mPointScaleFactor * (ActiveDocumentSettings.DocumentSettings.ContourDistanceFilterFactor * GlobalDefines.CONVERT_FT_TO_METRE);
                }
            }
            else
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    // When working in metres I do not have to convert between units
                    return ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2.0 * mPointScaleFactor * ActiveDocumentSettings.DocumentSettings.ReliefDistanceFilterFactor;
                }
                else
                {
                    // When working in feet I have to convert between units
                    return ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2.0 * mPointScaleFactor * (ActiveDocumentSettings.DocumentSettings.ReliefDistanceFilterFactor * GlobalDefines.CONVERT_FT_TO_METRE);
                }
            }
        }

        /// <summary>
        /// The first level is the next multiple of the interval above the minimum firing time, so a
        /// minimum already on a multiple starts one interval higher. Example: minimum 37, maximum
        /// 180 and interval 25 give 37 + (25 - 12) = 50 and Ceiling(130 / 25) = 6 levels, from 50
        /// to 175.
        /// </summary>
        private void CalculateContourLevels()
        {
            double firstContourLevel = mMinTimingDataZ + (mDocSettings.ContourInterval - (mMinTimingDataZ % mDocSettings.ContourInterval));
            int numberOfLevels = (int)Math.Ceiling((double)(mMaxTimingDataZ - (double)firstContourLevel) / (double)mDocSettings.ContourInterval);
            // At least one level is always produced.
            if (numberOfLevels < 1)
            {
                numberOfLevels = 1;
            }
            // A first level of exactly 0 drops the top level when there is more than one.
            if (firstContourLevel == 0 && numberOfLevels > 1)
            {
                numberOfLevels--;
            }

            mContourValues = new double[numberOfLevels];
            for (int i = 0; i < numberOfLevels; i++)
            {
                mContourValues[i] = firstContourLevel + ((double)mDocSettings.ContourInterval * (double)i);
            }
        }

        /// <summary>
        /// Builds every contour level for one zone, then ends the run through FinishThread.
        /// Contours are marked visible only when a triangulation exists.
        /// </summary>
        private void CreateContoursDelaunayTrianglesAndAddToDocument(int zZone)
        {
            if (mDelaunayTriangles != null)
            {
                CalculateContourLevels();
                
                // this linking dist would have been used in the kriging algorithm to try and eliminate 
                // a large number of small, dangly lines, but maybe I won't do this as the contouring
                // process is slow enough. Interesting to note that kriging is slow because it does
                // this.
                mContourLinkingDistance = mTieLengthAverage / 10.0;
                
                // Each level is cut and joined on its own, so a level can produce several separate
                // contour lines.
                for (int i = 0; i < mContourValues.Length; i++)
                {
                    CalculateLevelDelauneyTrianglesContourLevel(mContourValues[i], zZone);
                }
            }           
            FinishThread();
            if (mDelaunayTriangles != null)
            {
                mDocSettings.ContoursVisible = true;
            }
            mDoc.Update();
            mDoc.Redraw(true);
        }

        /// <summary>
        /// Intersects the level with every triangle, then joins the segments only if at least one
        /// was found. CreateContoursFromLineSegments needs this, because it seeds from the last
        /// segment.
        /// </summary>
        private void CalculateLevelDelauneyTrianglesContourLevel(double levelTime, int zZone)
        {
            // Make a new collection of line segments for the entire contour level
            List<vdLine> segments = new List<vdLine>();

            // Check each triangle against the level to see if a contour
            // segment should be created.
            if (mDelaunayTriangles != null)
            {
                foreach (gTriangle tri in mDelaunayTriangles)
                {
                    CheckDelaunayTriangleContourLevel(tri, levelTime, segments);
                }

                // We have a new collection of line segments
                // for a new level, as long as there is something to do something with!
                if (segments.Count > 0)
                {
                    // Add a contour to the document from the segments collection
                    CreateContoursFromLineSegments(segments, levelTime, zZone);
                }
            }
        }

        /// <summary>
        /// Joins segments into contour lines. Label F marks a segment not yet joined and T one
        /// already joined. The last segment seeds a chain, which is extended from its start and
        /// then from its end. Every segment still labelled F afterwards belongs to another chain
        /// and goes to a recursive call. The seed is always labelled T, so each list passed down is
        /// shorter and the recursion ends.
        /// </summary>
        private void CreateContoursFromLineSegments(List<vdLine> segments, double levelTime, int zZone)
        {
            // Begin the sorting function with a sample segment to feed off:
            vdLine firstSegment = segments[segments.Count - 1];
            firstSegment.Label = "T";
            vdLine segmentToSortByNow = firstSegment;

            vdLine nextSegment = null;
            int nextIndex, thisIndex;
            vdLine work = null;

            // Sort forwards
            do
            {
                // Forward pass: each found segment becomes the new search point, so the chain
                // grows until no free end lies within the linking distance.
                nextSegment = ContourSegmentGetAdjacentSegment(segmentToSortByNow, segments, true);
                if (nextSegment != null)
                {
                    nextIndex = segments.IndexOf(nextSegment);
                    thisIndex = segments.IndexOf(segmentToSortByNow) - 1;
                    if (thisIndex < 0)
                    {
                        thisIndex = 0;
                    }
                    work = segments[nextIndex];
                    segments.RemoveAt(nextIndex);
                    segments.Insert(thisIndex, work);
                    segmentToSortByNow = nextSegment;
                }
            }
            while (nextSegment != null);

            // Next sort backwards
            segmentToSortByNow = firstSegment;
            do
            {
                // Backward pass, starting again from the seed and growing from its other end.
                nextSegment = ContourSegmentGetAdjacentSegment(segmentToSortByNow, segments, false);
                if (nextSegment != null)
                {
                    nextIndex = segments.IndexOf(nextSegment);
                    thisIndex = segments.IndexOf(segmentToSortByNow) + 1;
                    if (thisIndex > segments.Count - 1)
                    {
                        thisIndex = segments.Count - 1;
                    }
                    work = segments[nextIndex];
                    segments.RemoveAt(nextIndex);
                    segments.Insert(thisIndex, work);
                    segmentToSortByNow = nextSegment;
                }
            }
            while (nextSegment != null);

            // The segments collection now has all the segments for one joint filaments
            // The finish label should be used to decide when to recurse into the
            // createContourFromLineSegments again. First, however, we break off all the 
            // segments with the F label and send them off to this function.
            List<vdLine> additionalSegments = new List<vdLine>();
            int i = 0;
            // The list is never empty here, because callers only pass non-empty lists. After a
            // removal, i is stepped back so the segment that moved into slot i is examined.
            do
            {
                segmentToSortByNow = segments[i];
                if (segmentToSortByNow.Label == "F")
                {
                    additionalSegments.Add(segmentToSortByNow);
                    segments.Remove(segmentToSortByNow);
                    i--;
                }
                i++;
            }
            while (i < segments.Count);

            // Now recurse into the function
            if (additionalSegments.Count > 0)
            {
                CreateContoursFromLineSegments(additionalSegments, levelTime, zZone);
            }

            if (segments.Count > 0)
            {
                // Add a contour to the document from the segments collection
                bpContourLine contour = new bpContourLine();
                contour.SetUnRegisterDocument(mDoc);
                contour.InitializeProperties();
                contour.setDocumentDefaults();

                // In licensed electronic surface documents the line takes its Z zone's fired
                // colour; otherwise it uses the foreground colour.
                if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards && mDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    contour.PenColor.SystemColor = mDocSettings.ChargeStandardLookup.GetZTimingZoneFiredColour(zZone);
                }
                else
                {
                    contour.PenColor.IsForGround = true;
                }
                contour.ContourValue = levelTime;

                // Each segment adds both its ends, so a joint between chained segments appears as
                // two vertices. z is the highest hole RL plus level / 100; for example, RL 120 at
                // level 250 gives 122.5, so higher levels are drawn higher.
                for (int index = 0; index < segments.Count; index++)
                {
                    // Scale up the points nice and big work with integers rather than decimals, then
                    // scale back down when we transfer into the document entities
                    contour.VertexList.Add(new gPoint((double)segments[index].StartPoint.x / mPointScaleFactor, (double)segments[index].StartPoint.y / mPointScaleFactor, (double)mMaxDataPointZ + (levelTime / 100.0)));
                    contour.VertexList.Add(new gPoint((double)segments[index].EndPoint.x / mPointScaleFactor, (double)segments[index].EndPoint.y / mPointScaleFactor, (double)mMaxDataPointZ + (levelTime / 100.0)));
                }
                contour.Layer = mDoc.Layers.FindName(classLayers.eDefaultLayer.Contours.ToString());
                mDoc.ActiveLayOut.Entities.AddItem(contour);
            }
        }

        /// <summary>
        /// Finds the F segment nearest one end of vsgmSegment within mContourLinkingDistance. With
        /// blnFindStart it seeks a segment whose end meets this segment's start; otherwise it seeks
        /// one whose start meets this segment's end. A candidate facing the wrong way is flipped in
        /// place, even if a closer one is chosen later. The winner is labelled T so it is not found
        /// again. Null means no end lies strictly within the distance.
        /// </summary>
        private vdLine ContourSegmentGetAdjacentSegment(vdLine vsgmSegment, List<vdLine> segments, bool blnFindStart)
        {
            // Returned line
            vdLine res = null;

            // The distance to try and beat
            double testMax = mContourLinkingDistance;
            double test=testMax;

            // Loop through all the segments looking for a match 
            for (int i = 0; i < segments.Count; i++)
            {
                // We don't want to juse find ourself!
                vdLine tempSegment = segments[i];

                if (!tempSegment.Equals(vsgmSegment))
                {
                    if (tempSegment.Label == "F")
                    {
                        if (blnFindStart)
                        {
                            // First test the other way around to keep everything the same way around!
                            if (vsgmSegment.StartPoint.Distance2D(tempSegment.StartPoint) < test)
                            {
                                // Swap the start and end points around because they are the wrong
                                gPoint temp = (gPoint)tempSegment.StartPoint.Clone();
                                tempSegment.StartPoint = tempSegment.EndPoint;
                                tempSegment.EndPoint = temp;

                                
                            }

                            // Test the other end!
                            double newTest = vsgmSegment.StartPoint.Distance2D(tempSegment.EndPoint);
                            if (newTest < test)
                            {
                                res = tempSegment;                                
                                test = newTest;
                            }
                        }
                        else
                        {
                            // First test the other way around to keep everything the same way around!
                            if (vsgmSegment.EndPoint.Distance2D(tempSegment.EndPoint) < test)
                            {
                                // Swap the start and end points around because they are the wrong
                                gPoint temp = (gPoint)tempSegment.EndPoint.Clone();
                                tempSegment.EndPoint = tempSegment.StartPoint;
                                tempSegment.StartPoint = temp;
                            }

                            // Test the other end!
                            double newTest = vsgmSegment.EndPoint.Distance2D(tempSegment.StartPoint);
                            if (newTest < test)
                            {
                                res = tempSegment;                                
                                test = newTest;
                            }
                        }                        
                    }
                }

                
            }
            if (res != null)
            {
                res.Label = "T";
            }

            return res;
        }

        /// <summary>
        /// Adds the point where the edge crosses the level, ends included. An edge lying on the
        /// level adds both ends; otherwise the crossing is interpolated. Example: p1 (0,0,10), p2
        /// (10,0,30) and level 15 give fraction 5/20 and the point (2.5, 0, 15).
        /// </summary>
        private void GetLineContourIntercepts(gPoint p1, gPoint p2, double level, gPoints intercepts)
        {
            if ((p1.z <= level && p2.z >= level) || (p2.z <= level && p1.z >= level))
            {
                if (p1.z == p2.z)
                {
                    intercepts.Add(new gPoint(p1));
                    intercepts.Add(new gPoint(p2));
                }
                else
                {
                    intercepts.Add((p1.x + (level - p1.z) * (p2.x - p1.x) / (p2.z - p1.z)), p1.y + (level - p1.z) * (p2.y - p1.y) / (p2.z - p1.z), level);
                }
            }
        }

        /// <summary>
        /// A vertex on the level is reported by both of its edges, so intercepts are de-duplicated
        /// first. Only exactly two distinct points make a segment: one means the level only touches
        /// a corner, and three means the whole triangle lies on the level.
        /// </summary>
        private void CheckDelaunayTriangleContourLevel(gTriangle triangle, double levelToCheck, List<vdLine> segments)
        {
            gPoints intercepts = new gPoints();
            GetLineContourIntercepts(triangle.P1, triangle.P2, levelToCheck, intercepts);
            GetLineContourIntercepts(triangle.P2, triangle.P3, levelToCheck, intercepts);
            GetLineContourIntercepts(triangle.P3, triangle.P1, levelToCheck, intercepts);

            if (intercepts.Count > 0)
            {
                gPoints intercept2D = new gPoints();
                foreach (gPoint p in intercepts)
                {
                    if (intercept2D.FindItem(p, VectorDraw.Geometry.Globals.DefaultPointEquality) < 0)
                    {
                        intercept2D.Add(p);
                    }
                }

                if (intercept2D.Count == 2)
                {
                    vdLine segment = new vdLine(intercept2D[0], intercept2D[1]);
                    segment.Label = "F";
                    // An edge lying on the level is shared by two triangles; this check, in either
                    // direction, stops it being added twice.
                    foreach (vdLine lin in segments)
                    {
                        if ((segment.StartPoint.AreEqual(lin.StartPoint) && segment.EndPoint.AreEqual(lin.EndPoint)) ||
                             (segment.StartPoint.AreEqual(lin.EndPoint) && segment.EndPoint.AreEqual(lin.StartPoint)))
                        {
                            return;
                        }
                    }
                    segments.Add(segment);
                }
            }
        }

        /// <summary>
        /// Computes each triangle's slope, kept to one decimal, and counts triangles per slope
        /// rounded to a whole number. It then builds colour bins at the step setting, ignoring
        /// sparse values at both ends, and gives each triangle a bin index. It ends with
        /// FinishThread, which adds the relief to the document.
        /// </summary>
        private void CreateReliefSlopeDelaunayTriangles()
        {
            if (mDelaunayTriangles != null)
            {
                mReliefValueForTriangles = new double[mDelaunayTriangles.Count];
                mReliefValueForTrianglesCeilinged = new double[mDelaunayTriangles.Count];
                mReliefTrianglePolylines = new vdPolyline[mDelaunayTriangles.Count];
                mReliefTriangleColourIndex = new int[mDelaunayTriangles.Count];
                mReliefValues = new List<ReliefValue>();

                for (int i = 0; i < mDelaunayTriangles.Count; i++)
                {
                    gTriangle tri = mDelaunayTriangles[i];
                    mReliefValueForTriangles[i] = RELIEF_VALUE_NO_GRID_POINT;
                    // A triangle whose slope cannot be computed stays at -1 with no polyline, so
                    // GetReliefValueAtPoint skips it.
                    if (CalculateTriangleReliefSlope(tri, out  mReliefValueForTriangles[i]))
                    {
                        // This is the value that is plotted in the drawing. We use
                        // anything after the decimal to more precisely colour in the
                        // triangle, however..
                        mReliefValueForTriangles[i] = Math.Round(mReliefValueForTriangles[i], 1);
                        // ..we round this up so that all points with floating times
                        // are shown in their correct colour. We maintain the original
                        // value for the calculation of the gradient level colours and a
                        // ceilinged value for the application of the correct colour!
                        mReliefValueForTrianglesCeilinged[i] = Math.Round(mReliefValueForTriangles[i], 0);

                        int index = GetReliefValueIndex(mReliefValueForTrianglesCeilinged[i]);
                        if (index < 0)
                        {
                            mReliefValues.Add(new ReliefValue(mReliefValueForTrianglesCeilinged[i]));
                        }
                        else
                        {
                            mReliefValues[index].InstCount++;
                        }
                        
                        mReliefTrianglePolylines[i] = new vdPolyline();
                        mReliefTrianglePolylines[i].VertexList.Add(tri.P1);
                        mReliefTrianglePolylines[i].VertexList.Add(tri.P2);
                        mReliefTrianglePolylines[i].VertexList.Add(tri.P3);
                    }
                    else
                    {
                        mReliefValueForTriangles[i] = RELIEF_VALUE_NO_GRID_POINT;
                    }
                }

                mReliefValues.Sort(ReliefValue.ReliefValueSortComparer);                
                // batch is the count, as a percentage of triangles from
                // ReliefPercentageBatchFactor, that a slope value must exceed to fix the range
                // ends. Example: 400 triangles and factor 5 give 20. A batch of 0 skips binning,
                // leaving every colour index at 0 and mReliefCount unchanged.
                int batch = (int)Math.Ceiling((mDelaunayTriangles.Count / 100.0) * mDocSettings.ReliefPercentageBatchFactor);
                if (batch <= 0)
                {
                    batch = 0;
                }

                if (batch > 0)
                {
                    int indexLow = 0;
                    int indexHi = 0;
                    // Finds the lowest and highest slope values held by more than batch triangles;
                    // when none qualifies, both stay at index 0.
                    for (int i = mReliefValues.Count - 1; i >= 0; i--)
                    {
                        if (mReliefValues[i].InstCount > batch)
                        {
                            indexHi = i;
                            break;
                        }
                    }

                    for (int i = 0; i <= indexHi; i++)
                    {
                        if (mReliefValues[i].InstCount > batch)
                        {
                            indexLow = i;
                            break;
                        }
                    }

                    double lowRelVal = mReliefValues[indexLow].Value;
                    double upRelVal = mReliefValues[indexHi].Value;

                    // Both ends are rounded up to a multiple of ReliefMillisecondStep. Example:
                    // low 3.2 and high 17.8 with step 5 give 5 and 20.
                    int lowestRelValTime = (int)Math.Ceiling(lowRelVal);
                    // If this is not a multiple of the step then add enough to the number so it is
                    if (lowestRelValTime % mDocSettings.ReliefMillisecondStep > 0)
                    {
                        lowestRelValTime += (mDocSettings.ReliefMillisecondStep - (lowestRelValTime % mDocSettings.ReliefMillisecondStep));
                    }

                    int highestRelValTime = (int)Math.Ceiling(upRelVal);
                    // If this is not a multiple of the step then add enough to the number so it is
                    if (highestRelValTime % mDocSettings.ReliefMillisecondStep > 0)
                    {
                        highestRelValTime += (mDocSettings.ReliefMillisecondStep - (highestRelValTime % mDocSettings.ReliefMillisecondStep));
                    }

                    // One bin per step plus two, so 5 to 20 by 5 gives 5 bins with values 5, 10,
                    // 15, 20, 20. The last two always hold the high end.
                    mReliefCount = ((highestRelValTime - lowestRelValTime) / mDocSettings.ReliefMillisecondStep) + 2;
                    if ((highestRelValTime - lowestRelValTime) % mDocSettings.ReliefMillisecondStep > 0)
                    {
                        mReliefCount++;
                    }

                    mContourValues = new double[mReliefCount];
                    mContourValues[0] = lowestRelValTime;

                    for (int i = 1; i < mReliefCount - 1; i++)
                    {
                        mContourValues[i] = lowestRelValTime + (mDocSettings.ReliefMillisecondStep * i);
                    }
                    mContourValues[mReliefCount - 2] = highestRelValTime;
                    mContourValues[mReliefCount - 1] = highestRelValTime;

                    mReliefValues.Clear();
                    for (int i = 0; i < mReliefCount; i++)
                    {
                        mReliefValues.Add(new ReliefValue(mContourValues[i]));
                    }

                    // Each triangle takes the first bin, excluding the last, whose value is above
                    // its slope; otherwise it takes the last bin. With the bins above, 12.3 gets
                    // index 2, 2.0 gets 0, and 20 or 25 get 4.
                    for (int i = 0; i < mDelaunayTriangles.Count; i++)
                    {
                        for (int j = 0; j < mReliefCount; j++)
                        {
                            if (j < mReliefCount - 1)
                            {
                                if (mReliefValueForTriangles[i] < mContourValues[j])
                                {
                                    mReliefTriangleColourIndex[i] = j;
                                    break;
                                }
                            }
                            else
                            {
                                mReliefTriangleColourIndex[i] = mReliefCount - 1;
                            }
                        }
                    }
                }
            }
            FinishThread();
        }

        /// <summary>
        /// Exact equality is enough here, because the values compared are rounded to whole numbers.
        /// </summary>
        private int GetReliefValueIndex(double value)
        {
            int index = -1;
            for (int i = 0; i < mReliefValues.Count; i++)
            {
                if (mReliefValues[i].Value == value)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Height difference over plan distance between the two points.
        /// </summary>
        private double CalcReliefForEdge(gPoint p1, gPoint p2)
        {
            double dist = p1.Distance2D(p2);
            double heigh = Math.Abs(p1.z - p2.z);
            return heigh / dist;
        }

        /// <summary>
        /// Up to sign, the three determinants are the x, y and z parts of the triangle plane's
        /// normal. The z part divided by the normal length is the cosine of the plane's tilt, and
        /// sqrt(1 - cos²) / cos is its tangent, the rate z changes across the plan. Example:
        /// (0,0,0), (1,0,0), (0,1,1) give 0, 1, 1, cosine 0.707 and slope 1. Points collinear in
        /// plan make the z part 0, giving -1 and false.
        /// </summary>
        private bool CalculateTriangleReliefSlope(gTriangle triangle, out double reliefValue)
        {
            bool slopeCalculated = false;
            reliefValue = 0.0;

            double detA = 0.0;
            double detB = 0.0;
            double detC = 0.0;

            detA = CalcTriangleEdgeMatrixDeterminant(triangle.P1.y, triangle.P1.z, 1.0,
                                                     triangle.P2.y, triangle.P2.z, 1.0,
                                                     triangle.P3.y, triangle.P3.z, 1.0);
            detB = CalcTriangleEdgeMatrixDeterminant(triangle.P1.x, triangle.P1.z, 1.0,
                                                     triangle.P2.x, triangle.P2.z, 1.0,
                                                     triangle.P3.x, triangle.P3.z, 1.0);
            detC = CalcTriangleEdgeMatrixDeterminant(triangle.P1.x, triangle.P1.y, 1.0,
                                                     triangle.P2.x, triangle.P2.y, 1.0,
                                                     triangle.P3.x, triangle.P3.y, 1.0);

            double normalVec = Math.Sqrt(Math.Pow(detA, 2) + Math.Pow(detB, 2) + Math.Pow(detC, 2));

            if (normalVec != 0)
            {
                detC = Math.Abs(detC) / normalVec;
            }
            else
            {
                detC = 0;
            }
            
            double detC2 = detC * detC;            
            double denom = (1 - detC2);

            if (detC != 0)
            {
                reliefValue = Math.Sqrt(denom) / detC;
            }
            else
            {
                reliefValue = RELIEF_VALUE_NO_GRID_POINT;
            }

            // Any computed slope is zero or more, so only the -1 case reports failure; a flat
            // triangle counts as slope 0.
            if (reliefValue > RELIEF_VALUE_NO_GRID_POINT)
            {
                slopeCalculated = true;
            }

            return slopeCalculated;
        }

        /// <summary>
        /// Sets the nine entries of a new Matrix, rows in argument order, and returns its
        /// Determinant.
        /// </summary>
        private double CalcTriangleEdgeMatrixDeterminant(double A00, double A01, double A02, 
                                                         double A10, double A11, double A12, 
                                                         double A20, double A21, double A22)
        {
            Matrix matrix = new Matrix();
            matrix.A00 = A00;
            matrix.A01 = A01;
            matrix.A02 = A02;
            matrix.A10 = A10;
            matrix.A11 = A11;
            matrix.A12 = A12;
            matrix.A20 = A20;
            matrix.A21 = A21;
            matrix.A22 = A22;
            return matrix.Determinant();
        }

        /// <summary>
        /// Writes the relief into the model. Precision and Standard read back each ContourPolygons
        /// polygon, keeping only colour indices below mReliefCount, and store the tangent of its
        /// level read as degrees. Fast adds one area per triangle. Areas sit at the lowest hole RL
        /// plus Z_OFFSET_RELIEF. Colours are applied last because InitialiseReliefColourArray
        /// recolours the areas just added.
        /// </summary>
        private void AddReliefSlopeToDocument()
        {
            if ((mGriddingMethod == eContourGriddingMethod.Precision || mGriddingMethod == eContourGriddingMethod.Standard))
            {                
                int contourCount = ContourPolygons.ContourPolygonsGetContoursCount();
                for (int i = 0; i < contourCount; i++)
                {
                    int numberOfVertices;
                    double currentLevel;
                    int colourIndex = ContourPolygons.ContourPolygonsGetLineParameter(i, out numberOfVertices, out currentLevel);
                    int iColorIndex = ContourPolygons.ContourPolygonsGetLineColorIndex(i);

                    if (iColorIndex >= 0 && iColorIndex < mReliefCount)
                    {
                        double[] coordx = new double[numberOfVertices];
                        double[] coordy = new double[numberOfVertices];
                        int verticesReturned = ContourPolygons.ContourPolygonsGetContourVertices(i, out numberOfVertices, out coordx[0], out coordy[0]);
                        bpReliefArea area = new bpReliefArea();
                        area.SetUnRegisterDocument(mDoc);
                        area.InitializeProperties();
                        area.setDocumentDefaults();
                        area.IndexColour = iColorIndex;
                        area.DrawOrder = i;
                        area.ReliefValue = Math.Tan(VectorDraw.Geometry.Globals.DegreesToRadians(currentLevel));
                        for (int j = 0; j < numberOfVertices; j++)
                        {
                            // Polygon coordinates are divided by the scale factor to return to
                            // drawing units.
                            area.VertexList.Add(new gPoint((double)coordx[j] / mPointScaleFactor, (double)coordy[j] / mPointScaleFactor, mMinDataPointZ + Z_OFFSET_RELIEF));
                        }
                        area.Layer = mDoc.Layers.FindName(classLayers.eDefaultLayer.Relief.ToString());
                        mDoc.Model.Entities.AddItem(area);
                    }
                }
            }
            else
            {
                if (mDelaunayTriangles != null)
                {
                    for (int i = 0; i < mDelaunayTriangles.Count; i++)
                    {
                        bpReliefArea area = new bpReliefArea();
                        area.SetUnRegisterDocument(mDoc);
                        area.InitializeProperties();
                        area.setDocumentDefaults();                        
                        area.IndexColour = mReliefTriangleColourIndex[i];
                        area.DrawOrder = i;
                        area.ReliefValue = mReliefValueForTriangles[i];
                        // Triangle coordinates are used as they are, because Fast relief loads its
                        // points with a factor of 1.
                        area.VertexList.Add(new gPoint(mDelaunayTriangles[i].P1.x, mDelaunayTriangles[i].P1.y, mMinDataPointZ + Z_OFFSET_RELIEF));
                        area.VertexList.Add(new gPoint(mDelaunayTriangles[i].P2.x, mDelaunayTriangles[i].P2.y, mMinDataPointZ + Z_OFFSET_RELIEF));
                        area.VertexList.Add(new gPoint(mDelaunayTriangles[i].P3.x, mDelaunayTriangles[i].P3.y, mMinDataPointZ + Z_OFFSET_RELIEF));
                        area.Layer = mDoc.Layers.FindName(classLayers.eDefaultLayer.Relief.ToString());
                        mDoc.Model.Entities.AddItem(area);
                    }
                }
            }
            if (mGriddingMethod == eContourGriddingMethod.Precision || mGriddingMethod == eContourGriddingMethod.Standard)
            {
                InitialiseReliefColourArray();
                mDocSettings.ReliefVisible = true;
            }
            else
            {
                if (mDelaunayTriangles != null)
                {
                    InitialiseReliefColourArray();
                    mDocSettings.ReliefVisible = true;
                }
            }

            mDoc.Update();
            mDoc.Redraw(true);
        }

        /// <summary>
        /// Fills an mReliefCount × 10 bitmap with a horizontal gradient and samples the middle row
        /// of each column, giving evenly spaced colours. The first and last are set exactly to the
        /// end colours. Example: 5 bins sample columns 1 to 3 between start and end. Returns null
        /// when ReliefCount is 0 or less.
        /// </summary>
        private Color[] CalcReliefGradientLevelColours(Color startColour, Color endColour)
        {
            Color[] colours = null;
            
            if (ReliefCount > 0)
            {
                colours = new Color[mReliefCount];

                Bitmap bmp = new Bitmap(mReliefCount, 10);
                Graphics g = Graphics.FromImage(bmp);
                System.Drawing.Rectangle rec = new System.Drawing.Rectangle(0, 0, mReliefCount, 10);

                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rec, startColour, endColour, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

                g.FillRectangle(brush, rec);
                brush.Dispose();
                g.Dispose();

                for (int i = 0; i < mReliefCount; i++)
                {
                    if (i == 0)
                    {
                        colours[i] = startColour;
                    }
                    else if (i == mReliefCount - 1)
                    {
                        colours[i] = endColour;
                    }
                    else
                    {
                        colours[i] = bmp.GetPixel(i, 5);
                    }
                }
                bmp.Dispose();
            }
            return colours;
        }

        /// <summary>
        /// Drops references to the point, grid and contour level arrays only; the document,
        /// triangles and relief arrays are left as they are.
        /// </summary>
        public void Dispose()
        {
            mDataPoints = null;
            mGridValues = null;
            mGridPointTypes = null;
            mGridColumnCoord = null;
            mGridRowCoord = null;
            mContourValues = null;
        }
    }
}
