/*
 * Represents a ground-vibration monitor point as a custom VectorDraw shape. It draws a ringed
 * circle with a leader line to a labelled box that shows its name and two PPV results. Changing a
 * factor, moving the point or editing its dataset row sets mCalcRequired. The next Update then
 * runs CalculatePPV, which gathers the explosive decks of the model's holes, slides a time window
 * of W units across their arrival times, keeps the highest K50 and K95 window values and clears
 * the flag. Results are pushed to a dataset row and can be written as CSV by ExportData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Blasting Monitor Point for Ground Vibration Monitoring
    /// </summary>
    public class bpVibrationAnalysisMonitorPoint : vdShape
    {
        /// <summary>
        /// Default colours used to seed the three vdColor fields below; each instance wraps them in
        /// its own new vdColor, so changing one point's colour does not touch these statics.
        /// </summary>
        private static Color DEFAULT_TEXT_BOX_FILL_COLOUR = Color.Cyan;
        private static Color DEFAULT_CIRCLE_FILL_COLOUR = Color.Orange;
        private static Color DEFAULT_CIRCLE_RING_COLOUR = Color.Black;

        /// <summary>
        /// Default exponent C for the weighted scaled-distance calculation, and the starting value
        /// of mMonitorPointC for every new point.
        /// </summary>
        public const double DEFAULT_DEFAULT_WEIGHTED_DISTANCE_FACTOR_C = 1.5;

        /// <summary>
        /// Starting values for the formula factors. K50 and K95 multiply each window's raw value in
        /// CalculatePPV and a is the exponent applied to the scaled distance. W is the window width
        /// in the same time units as deck arrival times, so the default 8 spans arrival times t to
        /// t + 7.
        /// </summary>
        private const double DEFAULT_V = 2500;
        private const double DEFAULT_a = -1.3;
        private const double DEFAULT_K50 = 1500;
        private const double DEFAULT_K95 = 2100;
        private const int DEFAULT_W = 8;
        private const double DEFAULT_TEXT_HEIGHT = 1;


        /// <summary>
        /// Layout offsets in drawing units for the label. TEXT_HEIGHT_OFFSET is a fraction of the
        /// text height used as line spacing, and the others pad the box and place it relative to
        /// the circle. TEXT_BOX_LINE_OFFSET_X equals TEXT_BOX_CIRCLE_RADIUS_OFFSET, so the
        /// horizontal leader segment ends exactly at the box's left edge.
        /// </summary>
        private const double TEXT_HEIGHT_OFFSET = 0.2;
        private const double TEXT_BOX_HEIGHT_OFFSET = 1;
        private const double TEXT_BOX_WIDTH_OFFSET = 1;
        private const double TEXT_BOX_CIRCLE_RADIUS_OFFSET = 3;
        private const double TEXT_BOX_LINE_OFFSET_X = 3;

        private string mMonitorPointName = "";
        private double mMonitorPointV = DEFAULT_V;
        private double mMonitorPointa = DEFAULT_a;
        private double mMonitorPointK50 = DEFAULT_K50;
        private double mMonitorPointK95 = DEFAULT_K95;
        private int mMonitorPointW = DEFAULT_W;
        /// <summary>
        /// Highest window results found by the last CalculatePPV; they only describe the current
        /// geometry while mCalcRequired is false.
        /// </summary>
        private double mMonitorPointPPV_K50 = 0;
        private double mMonitorPointPPV_K95 = 0;
        private double mMonitorPointC = DEFAULT_DEFAULT_WEIGHTED_DISTANCE_FACTOR_C;
        private double mTextHeight = DEFAULT_TEXT_HEIGHT;
        private vdColor mTextBoxFillColour = new vdColor(DEFAULT_TEXT_BOX_FILL_COLOUR);
        private vdColor mCircleFillColour = new vdColor(DEFAULT_CIRCLE_FILL_COLOUR);
        private vdColor mCircleRingColour = new vdColor(DEFAULT_CIRCLE_RING_COLOUR);
        /// <summary>
        /// True whenever inputs have changed since the last complete CalculatePPV. Update
        /// recalculates while it is set, and the display properties show "Not Calculated" instead
        /// of the stored numbers.
        /// </summary>
        private bool mCalcRequired = true;

        /// <summary>
        /// Working results of CalculatePPV, one entry per explosive deck. These lists are not
        /// serialized, so after a load they stay null until the next calculation, and ExportData
        /// then writes only the summary lines.
        /// </summary>
        private List<DeckPPVCalc> mDeckPPVList = null;
        /// <summary>
        /// Parallel per-window lists that are read by the same index. The square-root branch fills
        /// K50, K95, Start, End, PPVForWin, Q, D, DSQRTQ and DeckCount for every time instance. The
        /// weighted branch fills K50, K95, Start, End, SDc and PPVForWin only for windows that give
        /// a finite value.
        /// </summary>
        private List<double> mTimeWindowListK50 = null;
        private List<double> mTimeWindowListK95 = null;
        private List<int> mTimeWindowListStart = null;
        private List<int> mTimeWindowListEnd = null;
        private List<double> mTimeWindowListSDc = null;
        private List<double> mTimeWindowListPPVForWin = null;

        private List<double> mTimeWindowListQ = null;
        private List<double> mTimeWindowListD = null;
        private List<double> mTimeWindowListDSQRTQ = null;
        private List<int> mTimeWindowDeckCount = null;

        /// <summary>
        /// Fill settings reused for the circle and text box entities each time the figure is
        /// rebuilt; the circle one is also the object reported by the table-dependency overrides.
        /// </summary>
        private vdHatchProperties mHatchPropertiesCircleFill = null;
        private vdHatchProperties mHatchPropertiesTextBoxFill = null;

        #region Constructors
        /// <summary>
        /// Each instance gets its own solid-fill hatch property objects. The black fill set here is
        /// replaced by the configured colours whenever ObjectFigureEntitiesFill builds the
        /// entities.
        /// </summary>
        public bpVibrationAnalysisMonitorPoint()
            : base()
        {
            mHatchPropertiesCircleFill = new vdHatchProperties();
            mHatchPropertiesCircleFill.SetUnRegisterDocument(this.Document);
            mHatchPropertiesCircleFill.FillMode = VdConstFill.VdFillModeSolid;
            mHatchPropertiesCircleFill.FillColor = new vdColor(System.Drawing.Color.Black);

            mHatchPropertiesTextBoxFill = new vdHatchProperties();
            mHatchPropertiesTextBoxFill.SetUnRegisterDocument(this.Document);
            mHatchPropertiesTextBoxFill.FillMode = VdConstFill.VdFillModeSolid;
            mHatchPropertiesTextBoxFill.FillColor = new vdColor(System.Drawing.Color.Black);
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~bpVibrationAnalysisMonitorPoint()
        {
        }
        #endregion


        #region Properties Handling

        /// <summary>
        /// After the object is document selected 
        /// then this function is called
        /// </summary>
        protected override void OnDocumentSelected(VectorDraw.Professional.vdObjects.vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        public override bool Deleted
        {
            get
            {
                bool ret;
                ret = base.Deleted;
                return ret;
            }
            set
            {
                base.Deleted = value;
            }
        }

        //called when the figure's owners has accepted changes.
        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        /// <summary>
        /// Rotation is pinned to zero and Scales to one, and both setters ignore input, so the
        /// symbol is always drawn unrotated at unit scale; both are hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public override double Rotation
        {
            get { return 0; }
            set
            {
            }
        }

        [Browsable(false)]
        public override Vector Scales
        {
            get { return new Vector(1, 1, 1); }
            set
            {
            }
        }

        /// <summary>
        /// Re-exposed with globalized attributes so the insertion point appears in the Display
        /// category of the property grid.
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Display"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_Origin_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_Origin_Display")]
        public gPoint Origin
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

        /// <summary>
        /// This and the following wrappers only re-expose base members with Browsable(false),
        /// keeping them out of the property grid without changing their behaviour.
        /// </summary>
        [Browsable(false)]
        public vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
        }

        [Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set
            {
                base.ExtrusionVector = value;
            }
        }

        [Browsable(false)]
        public vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Browsable(false)]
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


        [Browsable(false)]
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


        [Browsable(false)]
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


        [Browsable(false)]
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


        [Browsable(false)]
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

        [Browsable(false)]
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

        [Browsable(false)]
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


        [Browsable(false)]
        public VisibilityEnum visibility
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

        [Browsable(false)]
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


        [Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag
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


        [Browsable(false)]
        public TransparencyMethodEnum TransparencyMethod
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

        [Browsable(false)]
        public vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }


        [Browsable(false)]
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

        /// <summary>
        /// General Color for the Monitor Object... calls the PenColor for the actual colour
        /// </summary>
        [Browsable(false)]
        public vdColor Colour
        {
            get
            {
                return this.PenColor;
            }
            set
            {
                // Copies into the existing pen colour rather than replacing the object, then
                // raises the modify event, rebuilds and redraws. Document is used directly, so
                // this setter needs an attached document.
                this.PenColor.CopyFrom(value);
                this.RaiseOnAfterModify("PenColor");
                this.Update();
                this.Document.Redraw(false);
            }
        }

        /// <summary>
        /// Monitor Point Name
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Display"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointName_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointName_Display")]
        public string MonitorPointName
        {
            get
            {
                return mMonitorPointName;
            }
            set
            {
                // A handle that prints as "0" skips the uniqueness check. Otherwise
                // ValidateMonitorPointName requires a non-blank name unused by other points and
                // shows a message box on failure. A rejected name leaves the old one in place, but
                // the modify event and Update still run so bound views show the kept value.
                bool bOkToContinue = false;
                if (this.Handle.ToString() == "0")
                {
                    bOkToContinue = true;
                }
                else
                {
                    bOkToContinue = ValidateMonitorPointName(value, true);
                }

                if (bOkToContinue)
                {
                    mMonitorPointName = value;
                }
                this.RaiseOnAfterModify("MonitorPointName");
                this.Update();
            }
        }


        /// <summary>
        /// Charge Factor V in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointV_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointV_Display")]
        public double MonitorPointV
        {
            get
            {
                return mMonitorPointV;
            }
            set
            {
                mMonitorPointV = value;
                // The flag is set before Update, so Update sees the result as stale and reruns
                // CalculatePPV straight away when it can. The a, K50, K95, W and C setters keep
                // the same order.
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointV");
                this.Update();
            }
        }

        /// <summary>
        /// Charge Factor a in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointa_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointa_Display")]
        public double MonitorPointa
        {
            get
            {
                return mMonitorPointa;
            }
            set
            {
                mMonitorPointa = value;
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointa");
                this.Update();
            }
        }

        /// <summary>
        /// Charge Factor K50 in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointK50_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointK50_Display")]
        public double MonitorPointK50
        {
            get
            {
                return mMonitorPointK50;
            }
            set
            {
                mMonitorPointK50 = value;
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointK50");
                this.Update();
            }
        }

        /// <summary>
        /// Charge Factor K95 in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointK95_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointK95_Display")]
        public double MonitorPointK95
        {
            get
            {
                return mMonitorPointK95;
            }
            set
            {
                mMonitorPointK95 = value;
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointK95");
                this.Update();
            }
        }

        /// <summary>
        /// Charge Factor W in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointW_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointW_Display")]
        public int MonitorPointW
        {
            get
            {
                return mMonitorPointW;
            }
            set
            {
                mMonitorPointW = value;
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointW");
                this.Update();
            }
        }


        /// <summary>
        /// Charge Factor C in Angelo Formula
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Factors"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointC_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointC_Display")]
        public double MonitorPointC
        {
            get
            {
                return mMonitorPointC;
            }
            set
            {
                mMonitorPointC = value;
                mCalcRequired = true;
                this.RaiseOnAfterModify("MonitorPointC");
                this.Update();
            }
        }


        /// <summary>
        /// Calculated PPV K50 Factor
        /// </summary>
        [Browsable(false)]
        public double MonitorPointPPV_K50
        {
            get
            {
                return mMonitorPointPPV_K50;
            }
            set
            {
                // Sets the stored result directly without touching mCalcRequired, so the display
                // text still follows the flag.
                mMonitorPointPPV_K50 = value;
                this.RaiseOnAfterModify("MonitorPointPPV_K50");
                this.Update();
            }
        }

        /// <summary>
        /// Calculated PPV K50 Factor - Formatted for Display and Export
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Outputs"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointPPV_K50_Display_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointPPV_K50_Display_Display")]
        public string MonitorPointPPV_K50_Display
        {
            get
            {
                // Formats with one decimal, so 185.14 becomes "185.1". While the flag is set the
                // number is replaced by "Not Calculated". Otherwise a unit suffix is appended
                // according to the document's measurement units, and no suffix is added when there
                // is no document or settings object.
                string sReturnVal = mMonitorPointPPV_K50.ToString("0.0");
                if (mCalcRequired)
                {
                    sReturnVal = "Not Calculated";
                }
                else
                {
                    if (this.Document != null)
                    {
                        BLASTPlanSystem.Globals.bpDocumentSettings bpSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                        if (bpSettings != null)
                        {
                            if (bpSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                sReturnVal += " " + BLASTPlanSystem.Properties.Resources.VibrationAnalysisPPVUnitsMetric;
                            }
                            else
                            {
                                sReturnVal += " " + BLASTPlanSystem.Properties.Resources.VibrationAnalysisPPVUnitsImperial;
                            }
                        }
                    }
                }
                return sReturnVal;
            }
        }


        /// <summary>
        /// Calculated PPV K95 Factor
        /// </summary>
        [Browsable(false)]
        public double MonitorPointPPV_K95
        {
            get
            {
                return mMonitorPointPPV_K95;
            }
            set
            {
                mMonitorPointPPV_K95 = value;
                this.RaiseOnAfterModify("MonitorPointPPV_K95");
                this.Update();
            }
        }

        /// <summary>
        /// Calculated PPV K95 Factor - Formatted for Display and Export
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Outputs"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_MonitorPointPPV_K95_Display_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_MonitorPointPPV_K95_Display_Display")]
        public string MonitorPointPPV_K95_Display
        {
            get
            {
                // Same rules as the K50 text, applied to the K95 result.
                string sReturnVal = mMonitorPointPPV_K95.ToString("0.0");
                if (mCalcRequired)
                {
                    sReturnVal = "Not Calculated";
                }
                else
                {
                    if (this.Document != null)
                    {
                        BLASTPlanSystem.Globals.bpDocumentSettings bpSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                        if (bpSettings != null)
                        {
                            if (bpSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                            {
                                sReturnVal += " " + BLASTPlanSystem.Properties.Resources.VibrationAnalysisPPVUnitsMetric;
                            }
                            else
                            {
                                sReturnVal += " " + BLASTPlanSystem.Properties.Resources.VibrationAnalysisPPVUnitsImperial;
                            }
                        }
                    }
                }
                return sReturnVal;
            }
        }

        /// <summary>
        /// Height to draw the Text
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Display"),
           GlobalizedDescription("bpVibrationAnalysisMonitorPoint_TextHeight_Description"),
           GlobalizedDisplayName("bpVibrationAnalysisMonitorPoint_TextHeight_Display")]
        public double TextHeight
        {
            get
            {
                return mTextHeight;
            }
            set
            {
                // Only rebuilds the figure; text height changes the label layout, not the
                // calculation.
                mTextHeight = value;
                this.Update();
            }
        }

        /// <summary>
        /// Text Box Fill Colour
        /// </summary>
        [Browsable(false)]
        public vdColor TextBoxFillColour
        {
            get
            {
                return mTextBoxFillColour;
            }
            set
            {
                // Keeps the passed instance. ObjectFigureEntitiesFill copies it into the text box
                // hatch before applying alpha 70, so the stored colour keeps its own alpha.
                mTextBoxFillColour = value;
                this.Update();
            }
        }

        /// <summary>
        /// Circle Fill Colour
        /// </summary>
        [Browsable(false)]
        public vdColor CircleFillColour
        {
            get
            {
                return mCircleFillColour;
            }
            set
            {
                // Keeps the passed instance, which ObjectFigureEntitiesFill assigns directly as
                // the circle hatch fill colour.
                mCircleFillColour = value;
                this.Update();
            }
        }

        /// <summary>
        /// Circle Ring Colour
        /// </summary>
        [Browsable(false)]
        public vdColor CircleRingColour
        {
            get
            {
                return mCircleRingColour;
            }
            set
            {
                mCircleRingColour = value;
                this.Update();
            }
        }

        /// <summary>
        /// Calculation Required?
        /// </summary>
        [Browsable(false)]
        public bool CalcRequired
        {
            get
            {
                return mCalcRequired;
            }
            set
            {
                // Changes the flag without calling Update, so no recalculation happens until
                // something next calls Update.
                mCalcRequired = value;
            }
        }
        #endregion


        #region Serialization

        /// <summary>
        /// Serialize all the new properties
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            // Writes the base state first, then each custom field under a name that DeSerialize
            // must test for. The per-deck and per-window lists are not written.
            base.Serialize(serializer);
            serializer.Serialize(mMonitorPointName, "MonitorPointName");
            serializer.Serialize(mMonitorPointV, "MonitorPointV");
            serializer.Serialize(mMonitorPointa, "MonitorPointa");
            serializer.Serialize(mMonitorPointK50, "MonitorPointK50");
            serializer.Serialize(mMonitorPointK95, "MonitorPointK95");
            serializer.Serialize(mMonitorPointW, "MonitorPointW");
            serializer.Serialize(mMonitorPointPPV_K50, "MonitorPointPPV_K50");
            serializer.Serialize(mMonitorPointPPV_K95, "MonitorPointPPV_K95");
            serializer.Serialize(mTextBoxFillColour, "TextBoxFillColour");
            serializer.Serialize(mCircleFillColour, "CircleFillColour");
            serializer.Serialize(mCircleRingColour, "CircleRingColour");
            serializer.Serialize(mCalcRequired, "CalcRequired");
            serializer.Serialize(mMonitorPointC, "MonitorPointC");
            serializer.Serialize(mTextHeight, "TextHeight");
        }

        /// <summary>
        /// Deserialize all the new properties
        /// </summary>
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Fields the base class handles are consumed first. Any name not listed here returns
            // false so the caller can treat it as unknown. The casts assume each value comes back
            // with the type it was written with in Serialize.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "MonitorPointName")
                mMonitorPointName = (string)value;
            else if (fieldname == "MonitorPointV")
                mMonitorPointV = (double)value;
            else if (fieldname == "MonitorPointa")
                mMonitorPointa = (double)value;
            else if (fieldname == "MonitorPointK50")
                mMonitorPointK50 = (double)value;
            else if (fieldname == "MonitorPointK95")
                mMonitorPointK95 = (double)value;
            else if (fieldname == "MonitorPointW")
                mMonitorPointW = (int)value;
            else if (fieldname == "MonitorPointPPV_K50")
                mMonitorPointPPV_K50 = (double)value;
            else if (fieldname == "MonitorPointPPV_K95")
                mMonitorPointPPV_K95 = (double)value;
            else if (fieldname == "TextBoxFillColour")
                mTextBoxFillColour = (vdColor)value;
            else if (fieldname == "CircleFillColour")
                mCircleFillColour = (vdColor)value;
            else if (fieldname == "CircleRingColour")
                mCircleRingColour = (vdColor)value;
            else if (fieldname == "CalcRequired")
                mCalcRequired = (bool)value;
            else if (fieldname == "MonitorPointC")
                mMonitorPointC = (double)value;
            else if (fieldname == "TextHeight")
                mTextHeight = (double)value;
            else
                return false;
            return true;

        }
        #endregion


        #region IVDRefillFigure Members

        /// <summary>
        /// Description: Fills the entities argument with shape's entities. 
        /// It is used by AutoFit function of software.
        /// </summary>
        /// <param name="entities">The out parameter that AutoFit function uses as shape entities</param>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo recording is switched off while the entities are built, so AutoFit leaves no
            // undo entries; the finally block restores it even if building throws.
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            finally
            {
                this.Document.UndoHistory.PopEnable();
            }
        }
        #endregion
        #region Overridden Methods

        /// <summary> 
        /// Initializes all properties to default values.
        /// </summary>
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

        /// <summary> 
        /// Calls before drawing the object.
        /// </summary>
        public override void Update()
        {
            /// must call base update first.
            /// otherwise an invalid drawing will be appeared. 
            base.Update();

            // Recalculates only while the flag is set and a document with settings exists, and a
            // point still at 0,0,0 is never calculated. CalculatePPV clears the flag before it
            // calls Update again, which ends the nested call.
            if (mCalcRequired)
            {
                if (this.Document != null)
                {
                    BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);
                    if (docSettings != null)
                    {
                        if (Origin != new gPoint())
                        {
                            CalculatePPV(docSettings);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mathces the properties.
        /// </summary>
        /// <param name="_from">The _from.</param>
        /// <param name="thisdocument">The thisdocument.</param>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            // Copies through the public setters, so each factor assignment marks the result stale
            // and can trigger a full CalculatePPV. The final CalcRequired copy then sets the flag
            // to the source's value without recalculating, and the stored PPV results are not
            // copied. The name setter validates against other points, so a name already used
            // elsewhere in the model is rejected with a message.
            base.MatchProperties(_from, thisdocument);

            bpVibrationAnalysisMonitorPoint cmpFrom = _from as bpVibrationAnalysisMonitorPoint;
            if (cmpFrom == null)
                return;



            /// Match all custom properties. 
            this.MonitorPointName = cmpFrom.MonitorPointName;
            this.MonitorPointV = cmpFrom.MonitorPointV;
            this.MonitorPointa = cmpFrom.MonitorPointa;
            this.MonitorPointK50 = cmpFrom.MonitorPointK50;
            this.MonitorPointK95 = cmpFrom.MonitorPointK95;
            this.MonitorPointW = cmpFrom.MonitorPointW;
            this.MonitorPointC = cmpFrom.MonitorPointC;
            this.TextHeight = cmpFrom.TextHeight;
            this.TextBoxFillColour = cmpFrom.TextBoxFillColour;
            this.CircleFillColour = cmpFrom.CircleFillColour;
            this.CircleRingColour = cmpFrom.CircleRingColour;

            this.CalcRequired = cmpFrom.CalcRequired;
        }
        /// <summary>
        /// Transforms this instance by the specified mat.
        /// </summary>
        /// <param name="mat">The mat.</param>
        public override void Transformby(Matrix mat)
        {
            // Any transform, including a grip drag, changes the distance to every deck, so the
            // result is marked stale and the next Update recalculates.
            base.Transformby(mat);
            mCalcRequired = true;
        }
        /// <summary>
        /// Gets the grip points and which is moved via grip commands
        /// </summary>
        /// <returns></returns>
        public override gPoints GetGripPoints()
        {
            // A single grip at the shape's local origin, converted to world coordinates by the ECS
            // matrix, so grip index 0 is the monitor point itself.
            gPoints grips = new gPoints();
            //grip point at index 0
            gPoint pt1 = new gPoint();
            grips.Add(pt1);

            this.ECSMatrix.Transform(grips);

            base.RaiseOnGetGripPoints(grips);
            return grips;
        }

        /// <summary>
        /// Moves the grips points at specified indexes
        /// </summary>
        /// <param name="Indexes"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // Returns without work when no grip index is given or the offset is zero.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 & dz == 0))
                return;
            Matrix mat = new Matrix();
            // The z offset is dropped, so a drag only moves the point within its plane. Every grip
            // moves the whole figure through Transformby, which also marks the result stale.
            dz = 0;
            mat.TranslateMatrix(dx, dy, dz);
            gPoints grips = this.GetGripPoints();
            this.ECSMatrix.GetInvertion().Transform(grips);
            this.Transformby(mat);
            this.Update();
        }

        /// <summary>
        /// Description: Called for check dependency of specified table.
        /// </summary>
        /// <param name="table">Check dependency of this object.</param>
        /// <returns>True if this figure has dependency to object.</returns>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // Deleted figures report no dependency; besides the base check, only the circle fill
            // hatch settings are examined.
            if (Deleted)
                return false;
            if (base.IsTableObjectDependOn(table))
                return true;
            if (mHatchPropertiesCircleFill != null)
                if (mHatchPropertiesCircleFill.IsTableObjectDependOn(table))
                    return true;
            return false;
        }

        /// <summary> 
        /// Used by entity getdependecies
        /// </summary>
        /// <param name="args">vdAlltables args</param>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early when the caller is searching for one object and it has already been
            // found.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            if (Deleted)
                return;
            base.GetTableDependecies(args);
            if (mHatchPropertiesCircleFill != null)
            {
                mHatchPropertiesCircleFill.GetTableDependecies(args);
            }
        }

        #endregion

        #region Local members

        /// <summary>
        /// Description: Fills the entities argument with entities of this object.
        /// </summary>
        /// <param name="entities">All entities that are returned from this function are out parameter</param>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            // Reads the document settings to size the circle; this method assumes a document with
            // a settings object is attached.
            BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(this.Document);


            // The circle radius is twice the largest hole radius times the global hole scale
            // factor. For example, radius 0.1 with factor 5 gives 1.0, so the symbol grows with
            // the holes drawn in the same document.
            double dRadius = docSettings.LargestHoleRadius * BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * 2;
            // The figure's own pen is set to a white foreground colour on each rebuild. Child
            // entities copy it through MatchProperties and then get their own colours.
            this.PenColor.SystemColor = System.Drawing.Color.White;
            this.PenColor.IsForGround = true;
            Color bkColor = this.Document.ActiveLayOut.BkColorEx;

            vdCircle circle = new vdCircle();
            circle.MatchProperties(this, this.Document);
            entities.AddItem(circle);
            circle.Radius = dRadius;
            // The circle shares this object's hatch settings and receives the circle fill colour
            // instance directly, so it is filled solid with CircleFillColour and outlined with
            // CircleRingColour.
            circle.HatchProperties = this.mHatchPropertiesCircleFill;
            circle.HatchProperties.FillColor = mCircleFillColour;
            circle.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
            circle.PenColor.CopyFrom(mCircleRingColour);

            // Adds inner rings at about one third and two thirds of the radius (i = 1 and 2),
            // giving 0.333 and 0.667 for radius 1. Each ring is drawn twice, just above and just
            // below the figure's plane.
            for (int i = 1; i < 3; i++)
            {
                vdCircle itemCircle = new vdCircle();
                itemCircle.MatchProperties(this, this.Document);
                entities.AddItem(itemCircle);
                itemCircle.Radius = dRadius * (i * 0.33333);
                itemCircle.Center.z = 0.0001;
                itemCircle.PenColor.CopyFrom(mCircleRingColour);

                vdCircle itemCircle2 = new vdCircle();
                itemCircle2.MatchProperties(this, this.Document);
                entities.AddItem(itemCircle2);
                itemCircle2.Radius = dRadius * (i * 0.33333);
                itemCircle2.Center.z = -0.0001;
                itemCircle2.PenColor.CopyFrom(mCircleRingColour);
            }


            // The label has three lines: the name, then K50 and K95 text built from the display
            // properties, so they read "Not Calculated" while the flag is set.
            string rowNameText = this.MonitorPointName;
            string sPPVK50 = "K50: " + MonitorPointPPV_K50_Display;
            string sPPVK95 = "K95: " + MonitorPointPPV_K95_Display;

            Box textNameSize = BLASTPlanSystem.Misc.classHelperFunctions.GetTextSize(this.Document, rowNameText, this.Document.TextStyles.Standard, this.mTextHeight);
            Box textPPVK50Size = BLASTPlanSystem.Misc.classHelperFunctions.GetTextSize(this.Document, sPPVK50, this.Document.TextStyles.Standard, this.mTextHeight);
            Box textPPVK95Size = BLASTPlanSystem.Misc.classHelperFunctions.GetTextSize(this.Document, sPPVK95, this.Document.TextStyles.Standard, this.mTextHeight);

            // The box height fits three text lines, two gaps of 0.2 text heights and one unit of
            // padding, so text height 1 gives 3 + 0.4 + 1 = 4.4. The width is the widest measured
            // line plus one unit. A null measurement is ignored, and if all are null the width is
            // just the padding.
            double textBoxHeightn = mTextHeight * 3 + (mTextHeight * TEXT_HEIGHT_OFFSET) * 2 + TEXT_BOX_HEIGHT_OFFSET;
            double textBoxWidth = 0;
            if (textNameSize != null && textNameSize.Width > textBoxWidth)
            {
                textBoxWidth = textNameSize.Width;
            }
            if (textPPVK50Size != null && textPPVK50Size.Width > textBoxWidth)
            {
                textBoxWidth = textPPVK50Size.Width;
            }
            if (textPPVK95Size != null && textPPVK95Size.Width > textBoxWidth)
            {
                textBoxWidth = textPPVK95Size.Width;
            }
            textBoxWidth += TEXT_BOX_WIDTH_OFFSET;

            vdRect rectBack = new vdRect();
            rectBack.MatchProperties(this, this.Document);
            entities.AddItem(rectBack);
            rectBack.Height = textBoxHeightn;
            rectBack.Width = textBoxWidth;
            // The box insertion point is at (3r + 3, 3r) from the circle centre; with r = 1 that
            // is (6, 3).
            rectBack.InsertionPoint = new gPoint(circle.Radius * 3 + TEXT_BOX_CIRCLE_RADIUS_OFFSET, circle.Radius * 3, 0);
            rectBack.HatchProperties = this.mHatchPropertiesTextBoxFill;
            // Copies the colour before setting alpha 70, so the stored TextBoxFillColour keeps its
            // alpha while the box is drawn semi-transparent.
            rectBack.HatchProperties.FillColor.CopyFrom(mTextBoxFillColour);
            rectBack.HatchProperties.FillColor.AlphaBlending = 70;
            rectBack.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
            rectBack.PenColor.IsForGround = true;

            /// Create leader line from the circle towards the centre of the Text Box
            vdLine lineItem = new vdLine();
            lineItem.MatchProperties(this, this.Document);
            entities.AddItem(lineItem);
            // The leader first runs from the centre to (3r, 3r + half the box height). Its start
            // is then moved r along the line so it begins on the circle's edge instead of its
            // centre. With r = 1 and box height 4.4 the end is (3, 5.2).
            lineItem.StartPoint = new gPoint();
            lineItem.EndPoint = new gPoint(circle.Radius * 3, circle.Radius * 3 + textBoxHeightn / 2.0, 0);
            lineItem.StartPoint = lineItem.getPointAtDist(circle.Radius);
            lineItem.PenColor.IsForGround = true;

            vdLine lineItem1 = new vdLine();
            lineItem1.MatchProperties(this, this.Document);
            entities.AddItem(lineItem1);
            // The second segment runs horizontally from the leader's end 3 units to the right,
            // reaching x = 3r + 3, the box's left side, at the box's mid height.
            lineItem1.StartPoint = lineItem.EndPoint;
            lineItem1.EndPoint = new gPoint(circle.Radius * 3 + TEXT_BOX_LINE_OFFSET_X, circle.Radius * 3 + textBoxHeightn / 2.0, 0);
            lineItem1.PenColor.IsForGround = true;

            // Writes the three text lines twice, first at z = -0.0001 and then at +0.0001, like
            // the doubled rings. Lines stack upward from 0.5 inside the box, each 1.2 text heights
            // apart: K95 at the bottom, then K50, then the name. With the box at (6, 3) and text
            // height 1 they start at y = 3.5, 4.7 and 5.9.
            for (int i = 0; i < 2; i++)
            {
                // The insertion coordinates are recomputed on each pass, so both copies land at
                // the same x and y.
                double dInsertionXPoint = rectBack.InsertionPoint.x + 0.5;
                double dInsertionYPoint = rectBack.InsertionPoint.y + 0.5;
                double dZPoint = 0.0001;
                if (i == 0)
                {
                    dZPoint = -0.0001;
                }
                vdText textItem = new vdText();
                textItem.MatchProperties(this, this.Document);
                textItem.setDocumentDefaults();
                entities.AddItem(textItem);
                textItem.setDocumentDefaults();
                textItem.InsertionPoint = new gPoint(dInsertionXPoint, dInsertionYPoint, dZPoint);
                textItem.Height = mTextHeight;
                textItem.TextString = sPPVK95;
                textItem.PenColor.IsForGround = true;


                dInsertionYPoint = dInsertionYPoint + mTextHeight + mTextHeight * TEXT_HEIGHT_OFFSET;
                vdText textItem1 = new vdText();
                textItem1.MatchProperties(this, this.Document);
                textItem1.setDocumentDefaults();
                entities.AddItem(textItem1);
                textItem1.setDocumentDefaults();
                textItem1.InsertionPoint = new gPoint(dInsertionXPoint, dInsertionYPoint, dZPoint);
                textItem1.Height = mTextHeight;
                textItem1.TextString = sPPVK50;
                textItem1.PenColor.IsForGround = true;


                dInsertionYPoint = dInsertionYPoint + mTextHeight + mTextHeight * TEXT_HEIGHT_OFFSET;
                vdText textItem2 = new vdText();
                textItem2.MatchProperties(this, this.Document);
                textItem2.setDocumentDefaults();
                entities.AddItem(textItem2);
                textItem2.setDocumentDefaults();
                textItem2.InsertionPoint = new gPoint(dInsertionXPoint, dInsertionYPoint, dZPoint);
                textItem2.Height = mTextHeight;
                textItem2.TextString = rowNameText;
                textItem2.PenColor.IsForGround = true;
                dInsertionYPoint = dInsertionYPoint + mTextHeight + mTextHeight * TEXT_HEIGHT_OFFSET;
            }
        }

        /// <summary>
        /// This method allows the entity to be exploded.
        /// </summary>
        public override vdEntities Explode()
        {
            // Builds a standalone entity collection with undo recording off; a point on a frozen
            // layer yields an empty collection.
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(this.Document);
            if (this.Document != null)
                this.Document.UndoHistory.PushEnable(false);
            if (!this.Layer.Frozen)
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            if (this.Document != null)
                this.Document.UndoHistory.PopEnable();

            return entities;
        }
        #endregion

        /// <summary>
        /// Finds this figure's row by comparing its MonitorObject reference. When no row exists,
        /// one is created only if addIfNeeded is true; otherwise nothing is written. The new row is
        /// filled before it is added to the table. AcceptChanges then commits the whole dataset, so
        /// the written values are not left as pending edits. CalculatePPV passes false, so only
        /// points already listed get their results refreshed.
        /// </summary>
        public void SerializeToDataSet(BLASTPlanSystem.Datasets.DSVibrationAnalysis monitorPointsDataset, bool addIfNeeded)
        {
            BLASTPlanSystem.Datasets.DSVibrationAnalysis.VibrationMonitorObjectRow dsRow = null;
            bool rowNotFound = true;
            foreach (BLASTPlanSystem.Datasets.DSVibrationAnalysis.VibrationMonitorObjectRow aRow in monitorPointsDataset.VibrationMonitorObject.Rows)
            {
                if (aRow.MonitorObject == this)
                {
                    dsRow = aRow;
                    rowNotFound = false;
                    break;
                }
            }
            if (rowNotFound && addIfNeeded)
            {
                dsRow = monitorPointsDataset.VibrationMonitorObject.NewVibrationMonitorObjectRow();
                dsRow.MonitorObject = this;
            }
            if (dsRow != null)
            {
                dsRow.Name = mMonitorPointName;
                dsRow.X = Origin.x;
                dsRow.Y = Origin.y;
                dsRow.Z = Origin.z;
                dsRow.V = mMonitorPointV;
                dsRow.a = mMonitorPointa;
                dsRow.K50 = mMonitorPointK50;
                dsRow.K95 = mMonitorPointK95;
                dsRow.W = mMonitorPointW;
                // The results go through the double properties, not the display strings; C and
                // text height are not written to the row.
                dsRow.PPVK50 = MonitorPointPPV_K50;
                dsRow.PPVK95 = MonitorPointPPV_K95;
                dsRow.CalcRequired = mCalcRequired;
            }
            if (rowNotFound && addIfNeeded)
            {
                monitorPointsDataset.VibrationMonitorObject.Rows.Add(dsRow);
            }
            if (dsRow != null)
            {
                monitorPointsDataset.AcceptChanges();
            }
        }

        /// <summary>
        /// Pulls edits made in the dataset row back into the figure and returns true if anything
        /// differed. Position and factor changes mark the result stale, and a single Update at the
        /// end lets the recalculation run once rather than once per field.
        /// </summary>
        public bool UpdateFromDataSetRow(BLASTPlanSystem.Datasets.DSVibrationAnalysis.VibrationMonitorObjectRow objectRow)
        {
            bool isChanged = false;
            bool forceUIUpdate = false;
            if (mMonitorPointName != objectRow.Name)
            {
                // The row name is trimmed in place before validation. An invalid name, either
                // blank or used by another point, shows a message and resets the row to the
                // current name; a modify event is raised afterwards so the grid refreshes. In both
                // cases the differing name counts as a change.
                objectRow.Name = objectRow.Name.Trim();
                if (ValidateMonitorPointName(objectRow.Name, true))
                {
                    mMonitorPointName = objectRow.Name;
                }
                else
                {
                    objectRow.Name = mMonitorPointName;
                    forceUIUpdate = true;
                }
                isChanged = true;
            }

            // Origin components are edited in place, and each differing coordinate marks the
            // result stale.
            if (Origin.x != objectRow.X)
            {
                Origin.x = objectRow.X;
                mCalcRequired = true;
                isChanged = true;
            }
            if (Origin.y != objectRow.Y)
            {
                Origin.y = objectRow.Y;
                mCalcRequired = true;
                isChanged = true;
            }
            if (Origin.z != objectRow.Z)
            {
                Origin.z = objectRow.Z;
                mCalcRequired = true;
                isChanged = true;
            }
            if (mMonitorPointV != objectRow.V)
            {
                mMonitorPointV = objectRow.V;
                mCalcRequired = true;
                isChanged = true;
            }
            if (mMonitorPointa != objectRow.a)
            {
                mMonitorPointa = objectRow.a;
                mCalcRequired = true;
                isChanged = true;
            }
            if (mMonitorPointK50 != objectRow.K50)
            {
                mMonitorPointK50 = objectRow.K50;
                mCalcRequired = true;
                isChanged = true;
            }
            if (mMonitorPointK95 != objectRow.K95)
            {
                mMonitorPointK95 = objectRow.K95;
                mCalcRequired = true;
                isChanged = true;
            }
            if (mMonitorPointW != objectRow.W)
            {
                mMonitorPointW = objectRow.W;
                mCalcRequired = true;
                isChanged = true;
            }
            // Copies the possibly updated flag back to the row so the grid shows that a
            // recalculation is pending; the row's own flag is never read into the figure.
            if (objectRow.CalcRequired != mCalcRequired)
            {
                objectRow.CalcRequired = mCalcRequired;
            }

            if (isChanged)
            {
                this.Update();
            }

            if (forceUIUpdate)
            {
                this.RaiseOnAfterModify("MonitorPointName");
            }

            return isChanged;
        }

        /// <summary>
        /// Marks the result stale first, so it stays stale if the handle check fails or any step
        /// throws; only a complete run clears it. Figures whose handle prints as "0" are not
        /// calculated.
        /// </summary>
        public void CalculatePPV(BLASTPlanSystem.Globals.bpDocumentSettings docSettings)
        {
            mCalcRequired = true;

            if (this.Handle.ToString() != "0")
            {
                try
                {
                    // Find the Time of the Earliest and Latest Deck Firings in the project
                    int minTimeInProject = 10000000;
                    int maxTimeInProject = 0;
                    mDeckPPVList = new List<DeckPPVCalc>();
                    // Scans every non-deleted figure in the model and, for each qualifying hole,
                    // every deck.
                    foreach (vdFigure aFig in this.Document.Model.Entities)
                    {
                        /// check if it's deleted
                        if (aFig.Deleted == true)
                            continue;

                        // Only non-dummy holes with a positive length and a firing time of zero or
                        // more contribute.
                        if (aFig is bpHole)
                        {
                            bpHole objHole = aFig as bpHole;
                            if (!objHole.IsDummyHole && (objHole.HoleLength > 0) && (objHole.HoleFiringTime >= 0))
                            {
                                double distance = 0;
                                // distance tracks how far down the hole each deck starts. It grows
                                // by every deck's length, but only bulk or packaged explosive
                                // decks get a DeckPPVCalc. With decks of 2 and then 5 units, the
                                // explosive second deck is created with distance 2.
                                for (int deckIndex = 0; deckIndex < objHole.DeckArrayLengths.Count; deckIndex++)
                                {
                                    if (objHole.DeckArrayTypes[deckIndex] == (int)BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                        objHole.DeckArrayTypes[deckIndex] == (int)BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                    {
                                        DeckPPVCalc deckPPVCalc = new DeckPPVCalc(objHole, deckIndex, this, distance);
                                        if (deckPPVCalc.DeckArrivalTime < minTimeInProject)
                                        {
                                            minTimeInProject = deckPPVCalc.DeckArrivalTime;
                                        }
                                        if (deckPPVCalc.DeckArrivalTime > maxTimeInProject)
                                        {
                                            maxTimeInProject = deckPPVCalc.DeckArrivalTime;
                                        }

                                        mDeckPPVList.Add(deckPPVCalc);
                                    }
                                    distance += objHole.DeckArrayLengths[deckIndex];
                                }
                            }
                        }
                    }

                    int minFiringInProject = minTimeInProject;

                    mTimeWindowListK50 = new List<double>();
                    mTimeWindowListStart = new List<int>();
                    mTimeWindowListEnd = new List<int>();
                    mTimeWindowListK95 = new List<double>();
                    mTimeWindowListSDc = new List<double>();
                    mTimeWindowListPPVForWin = new List<double>();
                    mTimeWindowListQ = new List<double>();
                    mTimeWindowListD = new List<double>();
                    mTimeWindowListDSQRTQ = new List<double>();
                    mTimeWindowDeckCount = new List<int>();

                    // There is one window per time instance from 0 to maxTimeInProject + W - 1.
                    // With max 12 and W 8 that gives 20 windows, the last spanning 19 to 26, so
                    // the square-root branch still sees the last decks for all W of their active
                    // time instances.
                    for (int timeInstance = 0; timeInstance < (maxTimeInProject + mMonitorPointW); timeInstance++)
                    {
                        int windowStart = timeInstance;
                        int windowEnd = timeInstance + (mMonitorPointW - 1);

                        // The global calculation type picks the method. In the square-root branch
                        // every time instance adds an entry, zero-filled when no deck is active or
                        // the value is not finite, so the list index equals the start time.
                        if (BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.VibrationScaledDistanceCalculationType == BLASTPlanSystem.Globals.GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance)
                        {
                            double PPV_WindowFactor = 0;
                            int numDeck = 0;
                            double totalQ = 0;
                            double totalD = 0;
                            double totalDSQRTQ = 0;
                            GetPPVValueforTimeWindowSRSD(mDeckPPVList, windowStart, out PPV_WindowFactor, out numDeck, out totalQ, out totalD, out totalDSQRTQ); //PPV_Calc = K [ Dsqrt(Q)^(-a) ]
                            // With no active decks the averaged distance is NaN, so the count is
                            // checked as well as the value.
                            if (numDeck > 0 && !double.IsInfinity(PPV_WindowFactor) && !double.IsNaN(PPV_WindowFactor))
                            {
                                mTimeWindowListK50.Add(mMonitorPointK50 * PPV_WindowFactor); //PPV_Calc = K [ Dsqrt(Q)^(-a) ]
                                mTimeWindowListK95.Add(mMonitorPointK95 * PPV_WindowFactor); //PPV_Calc = K [ Dsqrt(Q)^(-a) ]
                                mTimeWindowListStart.Add(windowStart);
                                mTimeWindowListEnd.Add(windowEnd);
                                mTimeWindowListPPVForWin.Add(PPV_WindowFactor);

                                mTimeWindowListQ.Add(totalQ);
                                mTimeWindowListD.Add(totalD);
                                mTimeWindowListDSQRTQ.Add(totalDSQRTQ);
                                mTimeWindowDeckCount.Add(numDeck);
                            }
                            else
                            {
                                mTimeWindowListK50.Add(0);
                                mTimeWindowListK95.Add(0);
                                mTimeWindowListStart.Add(windowStart);
                                mTimeWindowListEnd.Add(windowEnd);
                                mTimeWindowListPPVForWin.Add(0);

                                mTimeWindowListQ.Add(0);
                                mTimeWindowListD.Add(0);
                                mTimeWindowListDSQRTQ.Add(0);
                                mTimeWindowDeckCount.Add(0);
                            }
                        }
                        else
                        {
                            // In the weighted branch each deck arriving within [windowStart,
                            // windowEnd] adds (sqrt(Q)/D)^C. Windows with no decks or a non-finite
                            // result add no entry, so the list index and the start time can
                            // differ.
                            double numeratorTotal = 0;
                            int numDeck = 0;
                            GetPPVValueforTimeWindowWSD(mDeckPPVList, windowStart, windowEnd, out numeratorTotal, out numDeck);
                            if (numDeck > 0 && !double.IsInfinity(numeratorTotal) && !double.IsNaN(numeratorTotal))
                            {
                                // Worked example with C = 1.5, a = -1.3, K50 = 1500 and one deck
                                // of Q = 100 and D = 50: sqrt(Q)/D = 0.2, the total is 0.2^1.5 =
                                // 0.0894, dFactor = 0.0894^(-1/1.5) = 5, dValue = 5^-1.3 = 0.1234,
                                // and the K50 value is 185.1.
                                double dFactor = Math.Pow(numeratorTotal / numDeck, -1 / mMonitorPointC);

                                double dValue = Math.Pow(dFactor, mMonitorPointa);
                                if (!double.IsInfinity(dValue) && !double.IsNaN(dValue))
                                {
                                    mTimeWindowListK50.Add(mMonitorPointK50 * dValue);
                                    mTimeWindowListK95.Add(mMonitorPointK95 * dValue);
                                    mTimeWindowListStart.Add(windowStart);
                                    mTimeWindowListEnd.Add(windowEnd);
                                    mTimeWindowListSDc.Add(dFactor);
                                    mTimeWindowListPPVForWin.Add(dValue); //PPV_Calc = K [ (((Q 1/w )^1/c)/D)^a ]
                                }
                            }
                        }
                    }

                    // The reported results are the largest window values. Both start at 0, so with
                    // no decks, or only zero or negative windows, they stay 0.
                    double dHighestK50 = 0;
                    double dHighestK95 = 0;
                    for (int i = 0; i < mTimeWindowListK50.Count; i++)
                    {
                        if (mTimeWindowListK50[i] > dHighestK50)
                        {
                            dHighestK50 = mTimeWindowListK50[i];
                        }
                        if (mTimeWindowListK95[i] > dHighestK95)
                        {
                            dHighestK95 = mTimeWindowListK95[i];
                        }
                    }

                    mMonitorPointPPV_K50 = dHighestK50;
                    mMonitorPointPPV_K95 = dHighestK95;
                    // The flag is cleared before Update, so the nested Update does not start
                    // another calculation.
                    mCalcRequired = false;

                    this.Update();

                    // Refreshes the point's existing dataset row without adding one, then updates
                    // and redraws the whole document.
                    SerializeToDataSet(docSettings.VibrationAnalysisCalculate.MonitorPointsDataset, false);
                    this.Document.Update();
                    this.Document.Redraw(false);
                }
                catch
                {
                    // Any exception, including one from the dataset write after the flag was
                    // cleared, leaves the point stale, so the display keeps showing "Not
                    // Calculated".
                    mCalcRequired = true;
                }
            }
        }

        /// <summary>
        /// Sums (sqrt(Q)/D)^C over decks whose arrival time lies in the inclusive window and counts
        /// them. A deck at zero distance makes the sum infinite or NaN, and the caller drops such
        /// windows.
        /// </summary>
        void GetPPVValueforTimeWindowWSD(List<DeckPPVCalc> deckList, int windowStart, int windowEnd, out double windowQDToKTotal, out int windowDeckCount)
        {
            windowQDToKTotal = 0;
            windowDeckCount = 0;
            foreach (DeckPPVCalc deckCalc in deckList)
            {
                if (deckCalc.DeckArrivalTime >= windowStart && deckCalc.DeckArrivalTime <= windowEnd)
                {
                    windowQDToKTotal += Math.Pow(Math.Sqrt(deckCalc.DeckQ) / deckCalc.DeckD, mMonitorPointC);
                    windowDeckCount++;
                }
            }
        }

        /// <summary>
        /// Collects decks still active at timeInstance, meaning arrival ≤ t ≤ arrival + W - 1. Q is
        /// summed, D is averaged, and the result is (average D / sqrt(total Q))^a. For example,
        /// decks at D = 40 and 60 with Q = 50 each give D = 50, Q = 100, D/sqrt(Q) = 5 and 5^-1.3 =
        /// 0.1234.
        /// </summary>
        void GetPPVValueforTimeWindowSRSD(List<DeckPPVCalc> deckList, int timeInstance, out double windowDsqrtQToA, out int windowDeckCount,
            out double windowQ, out double windowD, out double windowDSQRTQ)
        {
            double totalD = 0;
            windowD = 0;
            windowQ = 0;
            windowDSQRTQ = 0;
            windowDsqrtQToA = 0;
            windowDeckCount = 0;
            foreach (DeckPPVCalc deckCalc in deckList)
            {
                if (timeInstance >= deckCalc.DeckArrivalTime && timeInstance <= (deckCalc.DeckArrivalTime + (mMonitorPointW - 1)))
                {
                    totalD += deckCalc.DeckD;
                    windowQ += deckCalc.DeckQ;
                    windowDeckCount++;
                }
            }
            // With no active decks, the average comes from a double division by zero and is NaN
            // rather than an exception; the caller rejects such windows by checking the count.
            try
            {
                windowD = totalD / windowDeckCount;
                windowDSQRTQ = windowD / Math.Sqrt(windowQ);
                windowDsqrtQToA = Math.Pow(windowD / Math.Sqrt(windowQ), mMonitorPointa);
            }
            catch
            {
                windowDsqrtQToA = 0;
            }
        }

        /// <summary>
        /// Gives a copied point a name that no other point uses, then adds or refreshes its dataset
        /// row. Trailing ASCII digits are treated as a counter and incremented, so "MP7" tries
        /// "MP8", then "MP9" and so on. A name without trailing digits gets a hyphen, so "North"
        /// tries "North-1".
        /// </summary>
        public void MakeUniqueCopiedNameAndAddToMonitorPointsList(BLASTPlanSystem.Globals.bpDocumentSettings docSettings)
        {
            string newTrimName = this.MonitorPointName.Trim();

            int numericCount = 0;
            //See if it was already numbered
            for (int i = newTrimName.Length - 1; i >= 0; i--)
            {
                if (newTrimName[i] >= '0' && newTrimName[i] <= '9')
                {
                    numericCount++;
                }
                else
                {
                    break;
                }
            }
            int nextNum = 1;
            if (numericCount > 0)
            {
                string numPart = newTrimName.Substring(newTrimName.Length - numericCount);
                newTrimName = newTrimName.Substring(0, newTrimName.Length - numericCount);
                // If the digits do not fit an int, TryParse fails and sets nextNum to 0, so
                // counting restarts at 0; for example "A99999999999" tries "A0".
                if (int.TryParse(numPart, out nextNum))
                {
                    nextNum++;
                }
            }
            else
            {
                if (!newTrimName.EndsWith("-"))
                {
                    newTrimName += "-";
                }
            }

            // Validation runs without messages, and the loop stops at the first name no other
            // non-deleted point uses. The name is written to the field directly, so no modify
            // event or Update runs.
            while (!ValidateMonitorPointName(newTrimName + nextNum.ToString(), false))
            {
                nextNum++;
            }
            mMonitorPointName = newTrimName + nextNum.ToString();
            SerializeToDataSet(docSettings.VibrationAnalysisCalculate.MonitorPointsDataset, true);
        }

        /// <summary>
        /// Returns true only for a non-null name that is not blank after trimming and that no other
        /// non-deleted monitor point in the model uses, comparing trimmed names case-sensitively.
        /// With showMessage set, a message box explains each rejection. The point itself is
        /// skipped, so re-entering its current name is accepted.
        /// </summary>
        public bool ValidateMonitorPointName(string value, bool showMessage)
        {
            bool bReturn = false;

            if (value != null)
            {
                string newTrimName = value.Trim();
                if (newTrimName != string.Empty)
                {
                    //check other monitor point names
                    bool bAlreadyExists = false;

                    foreach (vdFigure aFig in this.Document.Model.Entities)
                    {
                        /// check if it's deleted
                        if (aFig.Deleted == true)
                            continue;

                        if (aFig is bpVibrationAnalysisMonitorPoint)
                        {
                            bpVibrationAnalysisMonitorPoint itemMonitorPoint = aFig as bpVibrationAnalysisMonitorPoint;
                            if (itemMonitorPoint != this)
                            {
                                if (itemMonitorPoint.MonitorPointName.Trim() == newTrimName.Trim())
                                {
                                    bAlreadyExists = true;
                                }
                            }
                        }
                    }

                    if (bAlreadyExists)
                    {
                        if (showMessage)
                        {
                            MessageBox.Show("Monitor Point Name already used - Please choose another Name");
                        }
                    }
                    else
                    {
                        bReturn = true;
                    }
                }
                else
                {
                    if (showMessage)
                    {
                        MessageBox.Show("Cannot have a Blank Monitor Point Name");
                    }
                }
            }
            else
            {
                if (showMessage)
                {
                    MessageBox.Show("Cannot Have a Null Monitor Point Name");
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Writes CSV blocks for this point: a header and one summary row, then, after a
        /// calculation in this session, the decks in sorted order and one row per stored window.
        /// The column set follows the global calculation type, and each branch reads only the lists
        /// that the same branch of CalculatePPV fills. Values use default ToString formatting.
        /// </summary>
        public void ExportData(StreamWriter sw)
        {
            if (BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.VibrationScaledDistanceCalculationType == BLASTPlanSystem.Globals.GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance)
            {
                //Write Main Info to File
                sw.WriteLine("MonitorPointName,MonitorPointV,MonitorPointa,MonitorPointK50,MonitorPointK95,MonitorPointW,MonitorPointC,MonitorPointPPV_K50,MonitorPointPPV_K95");
                sw.WriteLine(this.mMonitorPointName + "," +
                                this.mMonitorPointV + "," +
                                this.mMonitorPointa + "," +
                                this.mMonitorPointK50 + "," +
                                this.mMonitorPointK95 + "," +
                                this.mMonitorPointW + "," +
                                this.mMonitorPointC + "," +
                                this.mMonitorPointPPV_K50 + "," +
                                this.mMonitorPointPPV_K95);

                if (mDeckPPVList != null)
                {
                    //Write Deck Info
                    List<DeckPPVCalc> writeDeckList = new List<DeckPPVCalc>();
                    // Sorts a copy, so mDeckPPVList keeps the order in which the decks were
                    // collected.
                    writeDeckList.AddRange(this.mDeckPPVList);
                    writeDeckList.Sort(new Comparison<DeckPPVCalc>(DeckPPVCalc.DeckPPVSortComparer));
                    sw.WriteLine("HoleId,DeckIndex,Distance To Monitor Point,Deck Charge Kg,Deck Firing Time,Wave Packet Arrival Time");
                    foreach (DeckPPVCalc deckCalc in writeDeckList)
                    {
                        DeckPPVCalc dCalc = deckCalc;
                        // In this layout the arrival time follows the firing time.
                        sw.WriteLine(dCalc.DeckHole.HoleId + "," + dCalc.DeckIndex + "," + dCalc.DeckD + "," + dCalc.DeckQ + "," + dCalc.DeckFiringTime + "," + dCalc.DeckArrivalTime);
                    }

                    if (mTimeWindowListStart != null)
                    {
                        //Write Results
                        sw.WriteLine("Start Time," +
                                        "Decks Firing Count," +
                                        "Instantaneous Charge Q (kg), " +
                                        " Average Distance D (m), " +
                                        " Scale Distance D/Q^0.5, " +
                                        string.Format("PPV K50 k = {0} a = {1},", this.MonitorPointK50, this.MonitorPointa) +
                                        string.Format("PPV K95 k = {0} a = {1}", this.MonitorPointK95, this.MonitorPointa));
                        // One row per time instance; mTimeWindowListStart[i] equals i here because
                        // this branch stores every instance.
                        for (int i = 0; i < mTimeWindowListStart.Count; i++)
                        {
                            sw.WriteLine(mTimeWindowListStart[i] + "," + mTimeWindowDeckCount[i] + "," + mTimeWindowListQ[i] + "," + mTimeWindowListD[i] + "," + mTimeWindowListDSQRTQ[i] + "," + mTimeWindowListK50[i] + "," + mTimeWindowListK95[i]);
                        }
                    }
                }
            }
            else
            {
                //Write Main Info to File
                sw.WriteLine("MonitorPointName,MonitorPointV,MonitorPointa,MonitorPointK50,MonitorPointK95,MonitorPointW,MonitorPointC,MonitorPointPPV_K50,MonitorPointPPV_K95");
                sw.WriteLine(this.mMonitorPointName + "," +
                                this.mMonitorPointV + "," +
                                this.mMonitorPointa + "," +
                                this.mMonitorPointK50 + "," +
                                this.mMonitorPointK95 + "," +
                                this.mMonitorPointW + "," +
                                this.mMonitorPointC + "," +
                                this.mMonitorPointPPV_K50 + "," +
                                this.mMonitorPointPPV_K95);

                if (mDeckPPVList != null)
                {
                    //Write Deck Info
                    List<DeckPPVCalc> writeDeckList = new List<DeckPPVCalc>();
                    writeDeckList.AddRange(this.mDeckPPVList);
                    writeDeckList.Sort(new Comparison<DeckPPVCalc>(DeckPPVCalc.DeckPPVSortComparer));
                    sw.WriteLine("HoleId,DeckIndex,Distance To Monitor Point,Deck Charge Kg,Deck Modified Firing Time,Deck Actual Firing Time");
                    foreach (DeckPPVCalc deckCalc in writeDeckList)
                    {
                        DeckPPVCalc dCalc = deckCalc;
                        // Here the arrival time is labelled the modified firing time and comes
                        // before the actual firing time.
                        sw.WriteLine(dCalc.DeckHole.HoleId + "," + dCalc.DeckIndex + "," + dCalc.DeckD + "," + dCalc.DeckQ + "," + dCalc.DeckArrivalTime + "," + dCalc.DeckFiringTime);
                    }

                    if (mTimeWindowListStart != null)
                    {
                        //Write Results
                        sw.WriteLine("Window Number,Start Time,End Time,SDc (Scaled Distance),Raw PPV (SDc ^ a),K50 PPV,K95 PPV");
                        // Window numbers count stored windows only, so they can skip start times
                        // where no deck contributed.
                        for (int i = 0; i < mTimeWindowListStart.Count; i++)
                        {
                            sw.WriteLine("Window " + i + "," + mTimeWindowListStart[i] + "," + mTimeWindowListEnd[i] + "," + mTimeWindowListSDc[i] + "," + mTimeWindowListPPVForWin[i] + "," + mTimeWindowListK50[i] + "," + mTimeWindowListK95[i]);
                        }
                    }
                }
            }
        }
    }
}
