/*
 * A five-step wizard dialog imports a delimited drill-pattern data file into a drawing. The user
 * picks the delimiter, maps file columns to hole values through a right-click menu on the column
 * headers, and chooses the length units and the angle-zero convention. Then the user chooses how
 * hole icons and colours are assigned, and the wizard hands everything to a DrillPatternImport
 * object that parses the file and adds the holes. Every handler writes its part of the setup into
 * that one shared object, and the Next handler re-applies the current radio selections before
 * leaving a page, so nothing depends on a change event having fired. BLASTPLAN-type imports jump
 * from the first page straight to the icon page and show the two bound UltraGrids instead of the
 * raw preview grid. The shared template button loads a saved setup on the first page and saves one
 * on the last, as a text file with one value per line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinGrid;
using BLASTPlanControls;
using BLASTPlanSystem.Misc;
using System.IO;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Holds the wizard pages, the preview grids and the user's choices; it is built with the
    /// target drawing document and the path of the file to import, and the caller reads
    /// DialogResult to learn whether the import ran.
    /// </summary>
    public class formDrillPatternImport : Form
    {
        // ultraTabControlImportWizard tab key IDs

        private const int TAB_KEY_SELECT_IMPORT_DATA_TYPE = 0; // Select Import Data Type => TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER, or TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE for BLASTPLAN imports
        private const int TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER = 1; // Select Delimiter => TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE
        private const int TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE = 2; // Select Measument Type => TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE
        private const int TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE = 3; // Select Icon Type => TAB_KEY_SELECT_IMPORT_START_IMPORT
        private const int TAB_KEY_SELECT_IMPORT_START_IMPORT = 4; // END
       
        /// <summary>
        /// Written as the first line of every saved template; LoadTemplate reads this number first
        /// to decide which optional lines follow, and warns about version 2 files.
        /// </summary>
        public const int CURRENT_TEMPLATE_FILE_VERSION = 6;

        private DataSet dataSetImportedData;

        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlImportWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlSelectImportDataType;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlImportDelimSelectDelim;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlSelectMeasureType;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlStartImport;
        private GroupBox groupBoxImportDataType;
        private RadioButton radioButtonImportAsDummyHoles;
        private RadioButton radioButtonImportAsHoles;
        private GroupBox groupBoxDelimiter;
        private RadioButton radioButtonDelimTab;
        private RadioButton radioButtonDelimComma;
        private RadioButton radioButtonDelimOther;
        private RadioButton radioButtonDelimSemiColon;
        private RadioButton radioButtonDelimSpace;
        private TextBox textBoxDelimOtherChar;
        private Label label4;
        private Label label3;
        private GroupBox groupBoxImportDataMeasurement;
        private RadioButton radioButtonImpDataMeasureFeet;
        private RadioButton radioButtonImpDataMeasureKM;
        private RadioButton radioButtonImpDataMeasureM;
        private RadioButton radioButtonImpDataMeasureCM;
        private RadioButton radioButtonImpDataMeasureMM;
        private Panel panel1;
        private Label label10;
        private Button buttonImport;
        private Panel panel2;
        private Button buttonCancel;
        private Button buttonTemplate;
        private Button buttonWizardNext;
        private Button buttonWizardPrevious;
        private DataGridView dataGridViewImport;
        private ContextMenuStrip contextMenuStripHeaders;
        private ToolStripMenuItem eastingToolStripMenuItem;
        private ToolStripMenuItem northingToolStripMenuItem;
        private ToolStripMenuItem depthToolStripMenuItem;
        private ToolStripMenuItem diameterToolStripMenuItem;
        private ToolStripMenuItem angleToolStripMenuItem;
        private ToolStripMenuItem bearingToolStripMenuItem;
        private ToolStripMenuItem holeIDToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemHoleColumn;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ToolStripMenuItem zOffsetToolStripMenuItem;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private GroupBox groupBoxHoleIconType;
        private RadioButton radioButtonHoleIconTypeAngleSelect;
        private RadioButton radioButtonHoleIconTypeSelect;
        private RadioButton radioButtonHoleIconTypeDefault;
        private ImageList imageListIconType;
        private ImageComboBox imageComboBoxIconType;
        private GroupBox groupBoxSelectIconType;
        private GroupBox groupBoxAngleIconTypeRanges;
        private Label labelRangesNote1;
        private UltraGrid ultraGrid1;
        private Label label2;
        private Label label1;
        private BLASTPlanSystem.Datasets.DSDrillPatternImport dsDrillPatternImport1;
        private ComboBoxVdColor comboBoxHoleColour;
        private RadioButton radioButtonImportAsHolesBLASTPLAN;
        private GroupBox groupBox1;
        private RadioButton radioButtonImpDataMeasureHD_Feet;
        private RadioButton radioButtonImpDataMeasureHD_KM;
        private RadioButton radioButtonImpDataMeasureHD_M;
        private RadioButton radioButtonImpDataMeasureHD_CM;
        private RadioButton radioButtonImpDataMeasureHD_MM;
        private UltraGrid ultraGridBLASTPLANImport;
        private Panel panelGrid;
        private SplitContainer splitContainerUltraGrids;
        private UltraGrid ultraGrid2;
        private GroupBox groupBox2;
        private RadioButton rbAngleZeroHorizPosDown;
        private RadioButton rbAngleZeroDown;
        private RadioButton rbAngleZeroUp;
        private RadioButton rbAngleZeroHorizPosUp;
        private Label lblZeroDescription;
        private PictureBox pictureBox1;
        private ToolStripMenuItem toeEastingxToolStripMenuItem;
        private ToolStripMenuItem toeNorthingyToolStripMenuItem;
        private ToolStripMenuItem toeRLzToolStripMenuItem;
        private IContainer components = null;

        /// <summary>
        /// Drawing that receives the imported holes; the constructor scans its active layout for
        /// existing holes, and a successful import may rename it.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;

        /// <summary>
        /// Path of the data file; it is reloaded into the preview each time the delimiter changes,
        /// shown in the title bar, and gives the base name of the renamed document.
        /// </summary>
        private string mFileName = string.Empty;
        /// <summary>
        /// Shared settings and import engine: every handler in this form writes into it, and its
        /// LoadDataFileToGrid, CheckGridColumnHeaders, DisplayHeaders and ImportData calls do the
        /// parsing and drawing work.
        /// </summary>
        private DrillPatternImport mDrillPatternImport = null;

        /// <summary>
        /// Angle ranges gathered from the HoleAngleRange table; the constructor hands this same
        /// list object to the import object, so clearing or filling it here changes what the import
        /// uses.
        /// </summary>
        private List<HoleAngleRange> mHoleAngleRangeList = new List<HoleAngleRange>();

        /// <summary>
        /// Index of the grid column whose header was right-clicked; set only when the header menu
        /// opens over a header cell, and read by every column-role menu handler. Starts at -1.
        /// </summary>
        private int mSelectedHeaderIndex = -1;

        /// <summary>
        /// True only when the drawing held no hole figures when the form was built; only then does
        /// a successful import rename the document after the data file.
        /// </summary>
        private bool mCanChangeFileName = false;

        /// <summary>
        /// Disposes the designer container's components when disposing is true, then lets the base
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The five wizard tabs get string keys "0" to "4" and are added in
        /// that order, so Tabs[n] by position and Convert.ToInt32(Key) agree; keep both in step if
        /// a page is inserted. The Cancel, Previous, Template and Next buttons are shared by all
        /// pages. ultraGrid1 is bound to the HoleAngleRange table with its third column, IconType,
        /// as a drop-down list, and the header context menu is attached to the read-only raw
        /// preview grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDrillPatternImport));
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter1 = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor1 = new VectorDraw.Professional.vdObjects.vdColorEditor();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("HoleAngleRange", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RangeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RangeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IconType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleColour", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPHole", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Flags");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PosUnits");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PosUnitsCvtFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LenUnits");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LenUnitsCvtFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DiaUnits");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DiaUnitsCvtFactor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CollarX");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CollarY");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CollarZ");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ToeX");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ToeY");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ToeZ");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleBearing");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDropAngle");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDiameter");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BPHole_BPHoleDeckLine");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPHole_BPHoleDeckLine", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DocumentType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckExplosiveDensity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckZTimingZoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PackagedExplosiveDiameter");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckIsFloating");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckPrimerCount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BPHoleDeckLine_BPHoleDeckPrimerLine");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPHoleDeckLine_BPHoleDeckPrimerLine", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PrimerPosition");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ElectronicFiringOffset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPZTimingZone", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZTimingZoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZTimingZoneName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ColourR");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ColourG");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ColourB");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BPZTimingZone_BPHoleDeckLine");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPZTimingZone_BPHoleDeckLine", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DocumentType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckExplosiveDensity");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckZTimingZoneId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PackagedExplosiveDiameter");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckIsFloating");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckPrimerCount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BPHoleDeckLine_BPHoleDeckPrimerLine");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BPHoleDeckLine_BPHoleDeckPrimerLine", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PrimerPosition");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ElectronicFiringOffset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControlSelectImportDataType = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.groupBoxImportDataType = new System.Windows.Forms.GroupBox();
            this.radioButtonImportAsHolesBLASTPLAN = new System.Windows.Forms.RadioButton();
            this.radioButtonImportAsDummyHoles = new System.Windows.Forms.RadioButton();
            this.radioButtonImportAsHoles = new System.Windows.Forms.RadioButton();
            this.ultraTabPageControlImportDelimSelectDelim = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxDelimiter = new System.Windows.Forms.GroupBox();
            this.textBoxDelimOtherChar = new System.Windows.Forms.TextBox();
            this.radioButtonDelimOther = new System.Windows.Forms.RadioButton();
            this.radioButtonDelimSemiColon = new System.Windows.Forms.RadioButton();
            this.radioButtonDelimSpace = new System.Windows.Forms.RadioButton();
            this.radioButtonDelimTab = new System.Windows.Forms.RadioButton();
            this.radioButtonDelimComma = new System.Windows.Forms.RadioButton();
            this.ultraTabPageControlSelectMeasureType = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblZeroDescription = new System.Windows.Forms.Label();
            this.rbAngleZeroHorizPosDown = new System.Windows.Forms.RadioButton();
            this.rbAngleZeroDown = new System.Windows.Forms.RadioButton();
            this.rbAngleZeroUp = new System.Windows.Forms.RadioButton();
            this.rbAngleZeroHorizPosUp = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonImpDataMeasureHD_Feet = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureHD_KM = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureHD_M = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureHD_CM = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureHD_MM = new System.Windows.Forms.RadioButton();
            this.groupBoxImportDataMeasurement = new System.Windows.Forms.GroupBox();
            this.radioButtonImpDataMeasureFeet = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureKM = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureM = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureCM = new System.Windows.Forms.RadioButton();
            this.radioButtonImpDataMeasureMM = new System.Windows.Forms.RadioButton();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.groupBoxHoleIconType = new System.Windows.Forms.GroupBox();
            this.radioButtonHoleIconTypeAngleSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonHoleIconTypeSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonHoleIconTypeDefault = new System.Windows.Forms.RadioButton();
            this.groupBoxSelectIconType = new System.Windows.Forms.GroupBox();
            this.comboBoxHoleColour = new BLASTPlanControls.ComboBoxVdColor(this.components);
            this.imageComboBoxIconType = new BLASTPlanControls.ImageComboBox();
            this.imageListIconType = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxAngleIconTypeRanges = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dsDrillPatternImport1 = new BLASTPlanSystem.Datasets.DSDrillPatternImport();
            this.labelRangesNote1 = new System.Windows.Forms.Label();
            this.ultraTabPageControlStartImport = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonWizardPrevious = new System.Windows.Forms.Button();
            this.buttonTemplate = new System.Windows.Forms.Button();
            this.buttonWizardNext = new System.Windows.Forms.Button();
            this.splitContainerUltraGrids = new System.Windows.Forms.SplitContainer();
            this.ultraGridBLASTPLANImport = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dataSetImportedData = new System.Data.DataSet();
            this.ultraTabControlImportWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridViewImport = new System.Windows.Forms.DataGridView();
            this.contextMenuStripHeaders = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.eastingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.northingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.depthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.angleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bearingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.holeIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHoleColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.toeEastingxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toeNorthingyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toeRLzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ultraTabPageControlSelectImportDataType.SuspendLayout();
            this.groupBoxImportDataType.SuspendLayout();
            this.ultraTabPageControlImportDelimSelectDelim.SuspendLayout();
            this.groupBoxDelimiter.SuspendLayout();
            this.ultraTabPageControlSelectMeasureType.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxImportDataMeasurement.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.groupBoxHoleIconType.SuspendLayout();
            this.groupBoxSelectIconType.SuspendLayout();
            this.groupBoxAngleIconTypeRanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDrillPatternImport1)).BeginInit();
            this.ultraTabPageControlStartImport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainerUltraGrids.Panel1.SuspendLayout();
            this.splitContainerUltraGrids.Panel2.SuspendLayout();
            this.splitContainerUltraGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBLASTPLANImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetImportedData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlImportWizard)).BeginInit();
            this.ultraTabControlImportWizard.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).BeginInit();
            this.contextMenuStripHeaders.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControlSelectImportDataType
            // 
            this.ultraTabPageControlSelectImportDataType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControlSelectImportDataType.Controls.Add(this.groupBoxImportDataType);
            this.ultraTabPageControlSelectImportDataType.Controls.Add(this.buttonCancel);
            this.ultraTabPageControlSelectImportDataType.Controls.Add(this.buttonWizardPrevious);
            this.ultraTabPageControlSelectImportDataType.Controls.Add(this.buttonTemplate);
            this.ultraTabPageControlSelectImportDataType.Controls.Add(this.buttonWizardNext);
            resources.ApplyResources(this.ultraTabPageControlSelectImportDataType, "ultraTabPageControlSelectImportDataType");
            this.ultraTabPageControlSelectImportDataType.Name = "ultraTabPageControlSelectImportDataType";
            // 
            // groupBoxImportDataType
            // 
            this.groupBoxImportDataType.Controls.Add(this.radioButtonImportAsHolesBLASTPLAN);
            this.groupBoxImportDataType.Controls.Add(this.radioButtonImportAsDummyHoles);
            this.groupBoxImportDataType.Controls.Add(this.radioButtonImportAsHoles);
            resources.ApplyResources(this.groupBoxImportDataType, "groupBoxImportDataType");
            this.groupBoxImportDataType.Name = "groupBoxImportDataType";
            this.groupBoxImportDataType.TabStop = false;
            // 
            // radioButtonImportAsHolesBLASTPLAN
            // 
            resources.ApplyResources(this.radioButtonImportAsHolesBLASTPLAN, "radioButtonImportAsHolesBLASTPLAN");
            this.radioButtonImportAsHolesBLASTPLAN.Name = "radioButtonImportAsHolesBLASTPLAN";
            this.radioButtonImportAsHolesBLASTPLAN.UseVisualStyleBackColor = true;
            // 
            // radioButtonImportAsDummyHoles
            // 
            resources.ApplyResources(this.radioButtonImportAsDummyHoles, "radioButtonImportAsDummyHoles");
            this.radioButtonImportAsDummyHoles.Name = "radioButtonImportAsDummyHoles";
            this.radioButtonImportAsDummyHoles.UseVisualStyleBackColor = true;
            // 
            // radioButtonImportAsHoles
            // 
            resources.ApplyResources(this.radioButtonImportAsHoles, "radioButtonImportAsHoles");
            this.radioButtonImportAsHoles.Checked = true;
            this.radioButtonImportAsHoles.Name = "radioButtonImportAsHoles";
            this.radioButtonImportAsHoles.TabStop = true;
            this.radioButtonImportAsHoles.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControlImportDelimSelectDelim
            // 
            this.ultraTabPageControlImportDelimSelectDelim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControlImportDelimSelectDelim.Controls.Add(this.label4);
            this.ultraTabPageControlImportDelimSelectDelim.Controls.Add(this.label3);
            this.ultraTabPageControlImportDelimSelectDelim.Controls.Add(this.groupBoxDelimiter);
            resources.ApplyResources(this.ultraTabPageControlImportDelimSelectDelim, "ultraTabPageControlImportDelimSelectDelim");
            this.ultraTabPageControlImportDelimSelectDelim.Name = "ultraTabPageControlImportDelimSelectDelim";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBoxDelimiter
            // 
            this.groupBoxDelimiter.Controls.Add(this.textBoxDelimOtherChar);
            this.groupBoxDelimiter.Controls.Add(this.radioButtonDelimOther);
            this.groupBoxDelimiter.Controls.Add(this.radioButtonDelimSemiColon);
            this.groupBoxDelimiter.Controls.Add(this.radioButtonDelimSpace);
            this.groupBoxDelimiter.Controls.Add(this.radioButtonDelimTab);
            this.groupBoxDelimiter.Controls.Add(this.radioButtonDelimComma);
            resources.ApplyResources(this.groupBoxDelimiter, "groupBoxDelimiter");
            this.groupBoxDelimiter.Name = "groupBoxDelimiter";
            this.groupBoxDelimiter.TabStop = false;
            // 
            // textBoxDelimOtherChar
            // 
            resources.ApplyResources(this.textBoxDelimOtherChar, "textBoxDelimOtherChar");
            this.textBoxDelimOtherChar.Name = "textBoxDelimOtherChar";
            this.textBoxDelimOtherChar.TextChanged += new System.EventHandler(this.textBoxDelimOtherChar_TextChanged);
            // 
            // radioButtonDelimOther
            // 
            resources.ApplyResources(this.radioButtonDelimOther, "radioButtonDelimOther");
            this.radioButtonDelimOther.Name = "radioButtonDelimOther";
            this.radioButtonDelimOther.UseVisualStyleBackColor = true;
            this.radioButtonDelimOther.CheckedChanged += new System.EventHandler(this.DelimCharCheckChanged);
            // 
            // radioButtonDelimSemiColon
            // 
            resources.ApplyResources(this.radioButtonDelimSemiColon, "radioButtonDelimSemiColon");
            this.radioButtonDelimSemiColon.Name = "radioButtonDelimSemiColon";
            this.radioButtonDelimSemiColon.UseVisualStyleBackColor = true;
            this.radioButtonDelimSemiColon.CheckedChanged += new System.EventHandler(this.DelimCharCheckChanged);
            // 
            // radioButtonDelimSpace
            // 
            resources.ApplyResources(this.radioButtonDelimSpace, "radioButtonDelimSpace");
            this.radioButtonDelimSpace.Name = "radioButtonDelimSpace";
            this.radioButtonDelimSpace.UseVisualStyleBackColor = true;
            this.radioButtonDelimSpace.CheckedChanged += new System.EventHandler(this.DelimCharCheckChanged);
            // 
            // radioButtonDelimTab
            // 
            resources.ApplyResources(this.radioButtonDelimTab, "radioButtonDelimTab");
            this.radioButtonDelimTab.Name = "radioButtonDelimTab";
            this.radioButtonDelimTab.UseVisualStyleBackColor = true;
            this.radioButtonDelimTab.CheckedChanged += new System.EventHandler(this.DelimCharCheckChanged);
            // 
            // radioButtonDelimComma
            // 
            resources.ApplyResources(this.radioButtonDelimComma, "radioButtonDelimComma");
            this.radioButtonDelimComma.Checked = true;
            this.radioButtonDelimComma.Name = "radioButtonDelimComma";
            this.radioButtonDelimComma.TabStop = true;
            this.radioButtonDelimComma.UseVisualStyleBackColor = true;
            this.radioButtonDelimComma.CheckedChanged += new System.EventHandler(this.DelimCharCheckChanged);
            // 
            // ultraTabPageControlSelectMeasureType
            // 
            this.ultraTabPageControlSelectMeasureType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControlSelectMeasureType.Controls.Add(this.groupBox2);
            this.ultraTabPageControlSelectMeasureType.Controls.Add(this.groupBox1);
            this.ultraTabPageControlSelectMeasureType.Controls.Add(this.groupBoxImportDataMeasurement);
            resources.ApplyResources(this.ultraTabPageControlSelectMeasureType, "ultraTabPageControlSelectMeasureType");
            this.ultraTabPageControlSelectMeasureType.Name = "ultraTabPageControlSelectMeasureType";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblZeroDescription);
            this.groupBox2.Controls.Add(this.rbAngleZeroHorizPosDown);
            this.groupBox2.Controls.Add(this.rbAngleZeroDown);
            this.groupBox2.Controls.Add(this.rbAngleZeroUp);
            this.groupBox2.Controls.Add(this.rbAngleZeroHorizPosUp);
            this.groupBox2.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblZeroDescription
            // 
            resources.ApplyResources(this.lblZeroDescription, "lblZeroDescription");
            this.lblZeroDescription.Name = "lblZeroDescription";
            // 
            // rbAngleZeroHorizPosDown
            // 
            resources.ApplyResources(this.rbAngleZeroHorizPosDown, "rbAngleZeroHorizPosDown");
            this.rbAngleZeroHorizPosDown.Name = "rbAngleZeroHorizPosDown";
            this.rbAngleZeroHorizPosDown.TabStop = true;
            this.rbAngleZeroHorizPosDown.UseVisualStyleBackColor = true;
            this.rbAngleZeroHorizPosDown.CheckedChanged += new System.EventHandler(this.Angle_CheckedChanged);
            // 
            // rbAngleZeroDown
            // 
            resources.ApplyResources(this.rbAngleZeroDown, "rbAngleZeroDown");
            this.rbAngleZeroDown.Name = "rbAngleZeroDown";
            this.rbAngleZeroDown.TabStop = true;
            this.rbAngleZeroDown.UseVisualStyleBackColor = true;
            this.rbAngleZeroDown.CheckedChanged += new System.EventHandler(this.Angle_CheckedChanged);
            // 
            // rbAngleZeroUp
            // 
            resources.ApplyResources(this.rbAngleZeroUp, "rbAngleZeroUp");
            this.rbAngleZeroUp.Name = "rbAngleZeroUp";
            this.rbAngleZeroUp.TabStop = true;
            this.rbAngleZeroUp.UseVisualStyleBackColor = true;
            this.rbAngleZeroUp.CheckedChanged += new System.EventHandler(this.Angle_CheckedChanged);
            // 
            // rbAngleZeroHorizPosUp
            // 
            resources.ApplyResources(this.rbAngleZeroHorizPosUp, "rbAngleZeroHorizPosUp");
            this.rbAngleZeroHorizPosUp.Name = "rbAngleZeroHorizPosUp";
            this.rbAngleZeroHorizPosUp.TabStop = true;
            this.rbAngleZeroHorizPosUp.UseVisualStyleBackColor = true;
            this.rbAngleZeroHorizPosUp.CheckedChanged += new System.EventHandler(this.Angle_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Properties.Resources.BitmapImportAngleSelector;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonImpDataMeasureHD_Feet);
            this.groupBox1.Controls.Add(this.radioButtonImpDataMeasureHD_KM);
            this.groupBox1.Controls.Add(this.radioButtonImpDataMeasureHD_M);
            this.groupBox1.Controls.Add(this.radioButtonImpDataMeasureHD_CM);
            this.groupBox1.Controls.Add(this.radioButtonImpDataMeasureHD_MM);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonImpDataMeasureHD_Feet
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureHD_Feet, "radioButtonImpDataMeasureHD_Feet");
            this.radioButtonImpDataMeasureHD_Feet.Name = "radioButtonImpDataMeasureHD_Feet";
            this.radioButtonImpDataMeasureHD_Feet.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureHD_Feet.CheckedChanged += new System.EventHandler(this.MeasurementTypeHDCheckChanged);
            // 
            // radioButtonImpDataMeasureHD_KM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureHD_KM, "radioButtonImpDataMeasureHD_KM");
            this.radioButtonImpDataMeasureHD_KM.Name = "radioButtonImpDataMeasureHD_KM";
            this.radioButtonImpDataMeasureHD_KM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureHD_KM.CheckedChanged += new System.EventHandler(this.MeasurementTypeHDCheckChanged);
            // 
            // radioButtonImpDataMeasureHD_M
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureHD_M, "radioButtonImpDataMeasureHD_M");
            this.radioButtonImpDataMeasureHD_M.Checked = true;
            this.radioButtonImpDataMeasureHD_M.Name = "radioButtonImpDataMeasureHD_M";
            this.radioButtonImpDataMeasureHD_M.TabStop = true;
            this.radioButtonImpDataMeasureHD_M.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureHD_M.CheckedChanged += new System.EventHandler(this.MeasurementTypeHDCheckChanged);
            // 
            // radioButtonImpDataMeasureHD_CM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureHD_CM, "radioButtonImpDataMeasureHD_CM");
            this.radioButtonImpDataMeasureHD_CM.Name = "radioButtonImpDataMeasureHD_CM";
            this.radioButtonImpDataMeasureHD_CM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureHD_CM.CheckedChanged += new System.EventHandler(this.MeasurementTypeHDCheckChanged);
            // 
            // radioButtonImpDataMeasureHD_MM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureHD_MM, "radioButtonImpDataMeasureHD_MM");
            this.radioButtonImpDataMeasureHD_MM.Name = "radioButtonImpDataMeasureHD_MM";
            this.radioButtonImpDataMeasureHD_MM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureHD_MM.CheckedChanged += new System.EventHandler(this.MeasurementTypeHDCheckChanged);
            // 
            // groupBoxImportDataMeasurement
            // 
            this.groupBoxImportDataMeasurement.Controls.Add(this.radioButtonImpDataMeasureFeet);
            this.groupBoxImportDataMeasurement.Controls.Add(this.radioButtonImpDataMeasureKM);
            this.groupBoxImportDataMeasurement.Controls.Add(this.radioButtonImpDataMeasureM);
            this.groupBoxImportDataMeasurement.Controls.Add(this.radioButtonImpDataMeasureCM);
            this.groupBoxImportDataMeasurement.Controls.Add(this.radioButtonImpDataMeasureMM);
            resources.ApplyResources(this.groupBoxImportDataMeasurement, "groupBoxImportDataMeasurement");
            this.groupBoxImportDataMeasurement.Name = "groupBoxImportDataMeasurement";
            this.groupBoxImportDataMeasurement.TabStop = false;
            // 
            // radioButtonImpDataMeasureFeet
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureFeet, "radioButtonImpDataMeasureFeet");
            this.radioButtonImpDataMeasureFeet.Name = "radioButtonImpDataMeasureFeet";
            this.radioButtonImpDataMeasureFeet.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureFeet.CheckedChanged += new System.EventHandler(this.MeasurementTypeCheckChanged);
            // 
            // radioButtonImpDataMeasureKM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureKM, "radioButtonImpDataMeasureKM");
            this.radioButtonImpDataMeasureKM.Name = "radioButtonImpDataMeasureKM";
            this.radioButtonImpDataMeasureKM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureKM.CheckedChanged += new System.EventHandler(this.MeasurementTypeCheckChanged);
            // 
            // radioButtonImpDataMeasureM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureM, "radioButtonImpDataMeasureM");
            this.radioButtonImpDataMeasureM.Checked = true;
            this.radioButtonImpDataMeasureM.Name = "radioButtonImpDataMeasureM";
            this.radioButtonImpDataMeasureM.TabStop = true;
            this.radioButtonImpDataMeasureM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureM.CheckedChanged += new System.EventHandler(this.MeasurementTypeCheckChanged);
            // 
            // radioButtonImpDataMeasureCM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureCM, "radioButtonImpDataMeasureCM");
            this.radioButtonImpDataMeasureCM.Name = "radioButtonImpDataMeasureCM";
            this.radioButtonImpDataMeasureCM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureCM.CheckedChanged += new System.EventHandler(this.MeasurementTypeCheckChanged);
            // 
            // radioButtonImpDataMeasureMM
            // 
            resources.ApplyResources(this.radioButtonImpDataMeasureMM, "radioButtonImpDataMeasureMM");
            this.radioButtonImpDataMeasureMM.Name = "radioButtonImpDataMeasureMM";
            this.radioButtonImpDataMeasureMM.UseVisualStyleBackColor = true;
            this.radioButtonImpDataMeasureMM.CheckedChanged += new System.EventHandler(this.MeasurementTypeCheckChanged);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.groupBoxHoleIconType);
            this.ultraTabPageControl1.Controls.Add(this.groupBoxSelectIconType);
            this.ultraTabPageControl1.Controls.Add(this.groupBoxAngleIconTypeRanges);
            this.ultraTabPageControl1.Controls.Add(this.labelRangesNote1);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // groupBoxHoleIconType
            // 
            this.groupBoxHoleIconType.Controls.Add(this.radioButtonHoleIconTypeAngleSelect);
            this.groupBoxHoleIconType.Controls.Add(this.radioButtonHoleIconTypeSelect);
            this.groupBoxHoleIconType.Controls.Add(this.radioButtonHoleIconTypeDefault);
            resources.ApplyResources(this.groupBoxHoleIconType, "groupBoxHoleIconType");
            this.groupBoxHoleIconType.Name = "groupBoxHoleIconType";
            this.groupBoxHoleIconType.TabStop = false;
            // 
            // radioButtonHoleIconTypeAngleSelect
            // 
            resources.ApplyResources(this.radioButtonHoleIconTypeAngleSelect, "radioButtonHoleIconTypeAngleSelect");
            this.radioButtonHoleIconTypeAngleSelect.Name = "radioButtonHoleIconTypeAngleSelect";
            this.radioButtonHoleIconTypeAngleSelect.TabStop = true;
            this.radioButtonHoleIconTypeAngleSelect.UseVisualStyleBackColor = true;
            this.radioButtonHoleIconTypeAngleSelect.CheckedChanged += new System.EventHandler(this.HoleIconTypeRadioButton_CheckedChanged);
            // 
            // radioButtonHoleIconTypeSelect
            // 
            resources.ApplyResources(this.radioButtonHoleIconTypeSelect, "radioButtonHoleIconTypeSelect");
            this.radioButtonHoleIconTypeSelect.Name = "radioButtonHoleIconTypeSelect";
            this.radioButtonHoleIconTypeSelect.TabStop = true;
            this.radioButtonHoleIconTypeSelect.UseVisualStyleBackColor = true;
            this.radioButtonHoleIconTypeSelect.CheckedChanged += new System.EventHandler(this.HoleIconTypeRadioButton_CheckedChanged);
            // 
            // radioButtonHoleIconTypeDefault
            // 
            resources.ApplyResources(this.radioButtonHoleIconTypeDefault, "radioButtonHoleIconTypeDefault");
            this.radioButtonHoleIconTypeDefault.Name = "radioButtonHoleIconTypeDefault";
            this.radioButtonHoleIconTypeDefault.TabStop = true;
            this.radioButtonHoleIconTypeDefault.UseVisualStyleBackColor = true;
            this.radioButtonHoleIconTypeDefault.CheckedChanged += new System.EventHandler(this.HoleIconTypeRadioButton_CheckedChanged);
            // 
            // groupBoxSelectIconType
            // 
            this.groupBoxSelectIconType.Controls.Add(this.comboBoxHoleColour);
            this.groupBoxSelectIconType.Controls.Add(this.imageComboBoxIconType);
            resources.ApplyResources(this.groupBoxSelectIconType, "groupBoxSelectIconType");
            this.groupBoxSelectIconType.Name = "groupBoxSelectIconType";
            this.groupBoxSelectIconType.TabStop = false;
            // 
            // comboBoxHoleColour
            // 
            this.comboBoxHoleColour.Converter = vdColorExpandableConverter1;
            this.comboBoxHoleColour.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxHoleColour.Editor = vdColorEditor1;
            resources.ApplyResources(this.comboBoxHoleColour, "comboBoxHoleColour");
            this.comboBoxHoleColour.Name = "comboBoxHoleColour";
            // 
            // imageComboBoxIconType
            // 
            this.imageComboBoxIconType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboBoxIconType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboBoxIconType.ImageList = this.imageListIconType;
            this.imageComboBoxIconType.Indent = 0;
            resources.ApplyResources(this.imageComboBoxIconType, "imageComboBoxIconType");
            this.imageComboBoxIconType.Name = "imageComboBoxIconType";
            this.imageComboBoxIconType.ShowText = false;
            this.imageComboBoxIconType.TransparentColor = System.Drawing.Color.White;
            // 
            // imageListIconType
            // 
            this.imageListIconType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconType.ImageStream")));
            this.imageListIconType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIconType.Images.SetKeyName(0, "IconTypeCircle.bmp");
            this.imageListIconType.Images.SetKeyName(1, "IconTypeCircleFilled.bmp");
            this.imageListIconType.Images.SetKeyName(2, "IconTypeTriangleDown.bmp");
            this.imageListIconType.Images.SetKeyName(3, "IconTypeTriangleUp.bmp");
            this.imageListIconType.Images.SetKeyName(4, "IconTypeSquare.bmp");
            this.imageListIconType.Images.SetKeyName(5, "IconTypeDiamond.bmp");
            this.imageListIconType.Images.SetKeyName(6, "IconTypeCross.bmp");
            this.imageListIconType.Images.SetKeyName(7, "IconTypeDiagonalCross.bmp");
            // 
            // groupBoxAngleIconTypeRanges
            // 
            this.groupBoxAngleIconTypeRanges.Controls.Add(this.label2);
            this.groupBoxAngleIconTypeRanges.Controls.Add(this.label1);
            this.groupBoxAngleIconTypeRanges.Controls.Add(this.ultraGrid1);
            resources.ApplyResources(this.groupBoxAngleIconTypeRanges, "groupBoxAngleIconTypeRanges");
            this.groupBoxAngleIconTypeRanges.Name = "groupBoxAngleIconTypeRanges";
            this.groupBoxAngleIconTypeRanges.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DataMember = "HoleAngleRange";
            this.ultraGrid1.DataSource = this.dsDrillPatternImport1;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Appearance = appearance27;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance28.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance28.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance28;
            appearance29.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance29;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance30.BackColor2 = System.Drawing.SystemColors.Control;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance30.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance30;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance31;
            appearance32.BackColor = System.Drawing.SystemColors.Highlight;
            appearance32.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance32;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottomWithTabRepeat;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance33;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            resources.ApplyResources(appearance34, "appearance34");
            appearance34.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance34;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            resources.ApplyResources(appearance36, "appearance36");
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            appearance36.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance36;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            resources.ApplyResources(appearance37, "appearance37");
            appearance37.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance37;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.Name = "ultraGrid1";
            // 
            // dsDrillPatternImport1
            // 
            this.dsDrillPatternImport1.DataSetName = "DSDrillPatternImport";
            this.dsDrillPatternImport1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelRangesNote1
            // 
            resources.ApplyResources(this.labelRangesNote1, "labelRangesNote1");
            this.labelRangesNote1.Name = "labelRangesNote1";
            // 
            // ultraTabPageControlStartImport
            // 
            this.ultraTabPageControlStartImport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraTabPageControlStartImport.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraTabPageControlStartImport, "ultraTabPageControlStartImport");
            this.ultraTabPageControlStartImport.Name = "ultraTabPageControlStartImport";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.buttonImport);
            this.panel1.Controls.Add(this.label10);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonWizardPrevious
            // 
            resources.ApplyResources(this.buttonWizardPrevious, "buttonWizardPrevious");
            this.buttonWizardPrevious.Name = "buttonWizardPrevious";
            this.buttonWizardPrevious.Click += new System.EventHandler(this.buttonWizardPrevious_Click);
            // 
            // buttonTemplate
            // 
            resources.ApplyResources(this.buttonTemplate, "buttonTemplate");
            this.buttonTemplate.Name = "buttonTemplate";
            this.buttonTemplate.Click += new System.EventHandler(this.buttonTemplate_Click);
            // 
            // buttonWizardNext
            // 
            resources.ApplyResources(this.buttonWizardNext, "buttonWizardNext");
            this.buttonWizardNext.Name = "buttonWizardNext";
            this.buttonWizardNext.Click += new System.EventHandler(this.buttonWizardNext_Click);
            // 
            // splitContainerUltraGrids
            // 
            resources.ApplyResources(this.splitContainerUltraGrids, "splitContainerUltraGrids");
            this.splitContainerUltraGrids.Name = "splitContainerUltraGrids";
            this.splitContainerUltraGrids.Panel1.Controls.Add(this.ultraGridBLASTPLANImport);
            this.splitContainerUltraGrids.Panel2.Controls.Add(this.ultraGrid2);
            // 
            // ultraGridBLASTPLANImport
            // 
            this.ultraGridBLASTPLANImport.DataMember = "BPHole";
            this.ultraGridBLASTPLANImport.DataSource = this.dsDrillPatternImport1;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 73;
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 70;
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Width = 67;
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Width = 66;
            ultraGridColumn9.Header.VisiblePosition = 4;
            ultraGridColumn10.Header.VisiblePosition = 5;
            ultraGridColumn10.Width = 72;
            ultraGridColumn11.Header.VisiblePosition = 7;
            ultraGridColumn12.Header.VisiblePosition = 6;
            ultraGridColumn12.Width = 87;
            ultraGridColumn13.Header.VisiblePosition = 10;
            ultraGridColumn14.Header.VisiblePosition = 8;
            ultraGridColumn14.Width = 91;
            ultraGridColumn15.Header.VisiblePosition = 9;
            ultraGridColumn16.Header.VisiblePosition = 11;
            ultraGridColumn17.Header.VisiblePosition = 12;
            ultraGridColumn17.Width = 77;
            ultraGridColumn18.Header.VisiblePosition = 13;
            ultraGridColumn18.Width = 68;
            ultraGridColumn19.Header.VisiblePosition = 14;
            ultraGridColumn19.Width = 68;
            ultraGridColumn20.Header.VisiblePosition = 15;
            ultraGridColumn20.Width = 72;
            ultraGridColumn21.Header.VisiblePosition = 16;
            ultraGridColumn21.Width = 77;
            ultraGridColumn22.Header.VisiblePosition = 17;
            ultraGridColumn22.Width = 74;
            ultraGridColumn23.Header.VisiblePosition = 18;
            ultraGridColumn23.Width = 58;
            ultraGridColumn24.Header.VisiblePosition = 19;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24});
            ultraGridColumn25.Header.VisiblePosition = 0;
            ultraGridColumn25.Width = 54;
            ultraGridColumn26.Header.VisiblePosition = 1;
            ultraGridColumn26.Width = 70;
            ultraGridColumn27.Header.VisiblePosition = 2;
            ultraGridColumn27.Width = 67;
            ultraGridColumn28.Header.VisiblePosition = 3;
            ultraGridColumn28.Width = 66;
            ultraGridColumn29.Header.VisiblePosition = 4;
            ultraGridColumn29.Width = 111;
            ultraGridColumn30.Header.VisiblePosition = 5;
            ultraGridColumn30.Width = 72;
            ultraGridColumn31.Header.VisiblePosition = 6;
            ultraGridColumn31.Width = 87;
            ultraGridColumn32.Header.VisiblePosition = 7;
            ultraGridColumn33.Header.VisiblePosition = 8;
            ultraGridColumn34.Header.VisiblePosition = 9;
            ultraGridColumn34.Width = 81;
            ultraGridColumn35.Header.VisiblePosition = 10;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35});
            ultraGridColumn36.Header.VisiblePosition = 0;
            ultraGridColumn36.Width = 35;
            ultraGridColumn37.Header.VisiblePosition = 1;
            ultraGridColumn37.Width = 70;
            ultraGridColumn38.Header.VisiblePosition = 2;
            ultraGridColumn38.Width = 67;
            ultraGridColumn39.Header.VisiblePosition = 3;
            ultraGridColumn39.Width = 66;
            ultraGridColumn40.Header.VisiblePosition = 4;
            ultraGridColumn40.Width = 111;
            ultraGridColumn41.Header.VisiblePosition = 5;
            ultraGridColumn41.Width = 72;
            ultraGridColumn42.Header.VisiblePosition = 6;
            ultraGridColumn42.Width = 87;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42});
            this.ultraGridBLASTPLANImport.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGridBLASTPLANImport.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGridBLASTPLANImport.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridBLASTPLANImport.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            resources.ApplyResources(this.ultraGridBLASTPLANImport, "ultraGridBLASTPLANImport");
            this.ultraGridBLASTPLANImport.Name = "ultraGridBLASTPLANImport";
            // 
            // ultraGrid2
            // 
            this.ultraGrid2.DataMember = "BPZTimingZone";
            this.ultraGrid2.DataSource = this.dsDrillPatternImport1;
            ultraGridColumn43.Header.VisiblePosition = 0;
            ultraGridColumn44.Header.VisiblePosition = 1;
            ultraGridColumn45.Header.VisiblePosition = 2;
            ultraGridColumn46.Header.VisiblePosition = 3;
            resources.ApplyResources(ultraGridColumn47.Header, "ultraGridColumn47.Header");
            ultraGridColumn47.Header.VisiblePosition = 4;
            ultraGridColumn47.ForceApplyResources = "Header";
            ultraGridColumn48.Header.VisiblePosition = 5;
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48});
            ultraGridColumn49.Header.VisiblePosition = 0;
            ultraGridColumn50.Header.VisiblePosition = 1;
            ultraGridColumn51.Header.VisiblePosition = 2;
            ultraGridColumn52.Header.VisiblePosition = 3;
            ultraGridColumn53.Header.VisiblePosition = 4;
            ultraGridColumn54.Header.VisiblePosition = 5;
            ultraGridColumn55.Header.VisiblePosition = 6;
            ultraGridColumn56.Header.VisiblePosition = 7;
            ultraGridColumn57.Header.VisiblePosition = 8;
            ultraGridColumn58.Header.VisiblePosition = 9;
            ultraGridColumn59.Header.VisiblePosition = 10;
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59});
            ultraGridBand6.Hidden = true;
            ultraGridColumn60.Header.VisiblePosition = 0;
            ultraGridColumn61.Header.VisiblePosition = 1;
            ultraGridColumn62.Header.VisiblePosition = 2;
            ultraGridColumn63.Header.VisiblePosition = 3;
            ultraGridColumn64.Header.VisiblePosition = 4;
            ultraGridColumn65.Header.VisiblePosition = 5;
            ultraGridColumn66.Header.VisiblePosition = 6;
            ultraGridBand7.Columns.AddRange(new object[] {
            ultraGridColumn60,
            ultraGridColumn61,
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn66});
            ultraGridBand7.Hidden = true;
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
            resources.ApplyResources(this.ultraGrid2, "ultraGrid2");
            this.ultraGrid2.Name = "ultraGrid2";
            // 
            // dataSetImportedData
            // 
            this.dataSetImportedData.DataSetName = "Imported";
            // 
            // ultraTabControlImportWizard
            // 
            resources.ApplyResources(this.ultraTabControlImportWizard, "ultraTabControlImportWizard");
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabPageControlSelectImportDataType);
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabPageControlImportDelimSelectDelim);
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabPageControlSelectMeasureType);
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabPageControlStartImport);
            this.ultraTabControlImportWizard.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlImportWizard.Name = "ultraTabControlImportWizard";
            this.ultraTabControlImportWizard.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.buttonCancel,
            this.buttonWizardPrevious,
            this.buttonTemplate,
            this.buttonWizardNext});
            this.ultraTabControlImportWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlImportWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "0";
            ultraTab1.TabPage = this.ultraTabPageControlSelectImportDataType;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab3.Key = "1";
            ultraTab3.TabPage = this.ultraTabPageControlImportDelimSelectDelim;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab6.Key = "2";
            ultraTab6.TabPage = this.ultraTabPageControlSelectMeasureType;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab2.Key = "3";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab7.Key = "4";
            ultraTab7.TabPage = this.ultraTabPageControlStartImport;
            resources.ApplyResources(ultraTab7, "ultraTab7");
            ultraTab7.ForceApplyResources = "";
            this.ultraTabControlImportWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab3,
            ultraTab6,
            ultraTab2,
            ultraTab7});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.buttonCancel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.buttonWizardPrevious);
            this.ultraTabSharedControlsPage1.Controls.Add(this.buttonTemplate);
            this.ultraTabSharedControlsPage1.Controls.Add(this.buttonWizardNext);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ultraTabControlImportWizard);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dataGridViewImport
            // 
            this.dataGridViewImport.AllowUserToAddRows = false;
            this.dataGridViewImport.AllowUserToDeleteRows = false;
            this.dataGridViewImport.AllowUserToResizeColumns = false;
            this.dataGridViewImport.AllowUserToResizeRows = false;
            this.dataGridViewImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImport.ContextMenuStrip = this.contextMenuStripHeaders;
            this.dataGridViewImport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.dataGridViewImport, "dataGridViewImport");
            this.dataGridViewImport.MultiSelect = false;
            this.dataGridViewImport.Name = "dataGridViewImport";
            this.dataGridViewImport.ReadOnly = true;
            this.dataGridViewImport.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // contextMenuStripHeaders
            // 
            this.contextMenuStripHeaders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eastingToolStripMenuItem,
            this.northingToolStripMenuItem,
            this.zOffsetToolStripMenuItem,
            this.toeEastingxToolStripMenuItem,
            this.toeNorthingyToolStripMenuItem,
            this.toeRLzToolStripMenuItem,
            this.depthToolStripMenuItem,
            this.diameterToolStripMenuItem,
            this.angleToolStripMenuItem,
            this.bearingToolStripMenuItem,
            this.holeIDToolStripMenuItem,
            this.toolStripMenuItem1,
            this.clearToolStripMenuItem});
            this.contextMenuStripHeaders.Name = "contextMenuStripHeaders";
            resources.ApplyResources(this.contextMenuStripHeaders, "contextMenuStripHeaders");
            this.contextMenuStripHeaders.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripHeaders_Opening);
            // 
            // eastingToolStripMenuItem
            // 
            this.eastingToolStripMenuItem.Name = "eastingToolStripMenuItem";
            resources.ApplyResources(this.eastingToolStripMenuItem, "eastingToolStripMenuItem");
            this.eastingToolStripMenuItem.Click += new System.EventHandler(this.eastingToolStripMenuItem_Click);
            // 
            // northingToolStripMenuItem
            // 
            this.northingToolStripMenuItem.Name = "northingToolStripMenuItem";
            resources.ApplyResources(this.northingToolStripMenuItem, "northingToolStripMenuItem");
            this.northingToolStripMenuItem.Click += new System.EventHandler(this.northingToolStripMenuItem_Click);
            // 
            // zOffsetToolStripMenuItem
            // 
            this.zOffsetToolStripMenuItem.Name = "zOffsetToolStripMenuItem";
            resources.ApplyResources(this.zOffsetToolStripMenuItem, "zOffsetToolStripMenuItem");
            this.zOffsetToolStripMenuItem.Click += new System.EventHandler(this.zOffsetToolStripMenuItem_Click);
            // 
            // depthToolStripMenuItem
            // 
            this.depthToolStripMenuItem.Name = "depthToolStripMenuItem";
            resources.ApplyResources(this.depthToolStripMenuItem, "depthToolStripMenuItem");
            this.depthToolStripMenuItem.Click += new System.EventHandler(this.depthToolStripMenuItem_Click);
            // 
            // diameterToolStripMenuItem
            // 
            this.diameterToolStripMenuItem.Name = "diameterToolStripMenuItem";
            resources.ApplyResources(this.diameterToolStripMenuItem, "diameterToolStripMenuItem");
            this.diameterToolStripMenuItem.Click += new System.EventHandler(this.diameterToolStripMenuItem_Click);
            // 
            // angleToolStripMenuItem
            // 
            this.angleToolStripMenuItem.Name = "angleToolStripMenuItem";
            resources.ApplyResources(this.angleToolStripMenuItem, "angleToolStripMenuItem");
            this.angleToolStripMenuItem.Click += new System.EventHandler(this.angleToolStripMenuItem_Click);
            // 
            // bearingToolStripMenuItem
            // 
            this.bearingToolStripMenuItem.Name = "bearingToolStripMenuItem";
            resources.ApplyResources(this.bearingToolStripMenuItem, "bearingToolStripMenuItem");
            this.bearingToolStripMenuItem.Click += new System.EventHandler(this.bearingToolStripMenuItem_Click);
            // 
            // holeIDToolStripMenuItem
            // 
            this.holeIDToolStripMenuItem.Name = "holeIDToolStripMenuItem";
            resources.ApplyResources(this.holeIDToolStripMenuItem, "holeIDToolStripMenuItem");
            this.holeIDToolStripMenuItem.Click += new System.EventHandler(this.holeIDToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // toolStripMenuItemHoleColumn
            // 
            this.toolStripMenuItemHoleColumn.Name = "toolStripMenuItemHoleColumn";
            resources.ApplyResources(this.toolStripMenuItemHoleColumn, "toolStripMenuItemHoleColumn");
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "dpn";
            this.openFileDialog.FileName = "DrillPattern";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "dpn";
            this.saveFileDialog.FileName = "DrillPattern";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelGrid.Controls.Add(this.splitContainerUltraGrids);
            this.panelGrid.Controls.Add(this.dataGridViewImport);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // toeEastingxToolStripMenuItem
            // 
            this.toeEastingxToolStripMenuItem.Name = "toeEastingxToolStripMenuItem";
            resources.ApplyResources(this.toeEastingxToolStripMenuItem, "toeEastingxToolStripMenuItem");
            this.toeEastingxToolStripMenuItem.Click += new System.EventHandler(this.toeEastingxToolStripMenuItem_Click);
            // 
            // toeNorthingyToolStripMenuItem
            // 
            this.toeNorthingyToolStripMenuItem.Name = "toeNorthingyToolStripMenuItem";
            resources.ApplyResources(this.toeNorthingyToolStripMenuItem, "toeNorthingyToolStripMenuItem");
            this.toeNorthingyToolStripMenuItem.Click += new System.EventHandler(this.toeNorthingyToolStripMenuItem_Click);
            // 
            // toeRLzToolStripMenuItem
            // 
            this.toeRLzToolStripMenuItem.Name = "toeRLzToolStripMenuItem";
            resources.ApplyResources(this.toeRLzToolStripMenuItem, "toeRLzToolStripMenuItem");
            this.toeRLzToolStripMenuItem.Click += new System.EventHandler(this.toeRLzToolStripMenuItem_Click);
            // 
            // formDrillPatternImport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "formDrillPatternImport";
            this.Load += new System.EventHandler(this.formDrillPatternImport_Load);
            this.ultraTabPageControlSelectImportDataType.ResumeLayout(false);
            this.groupBoxImportDataType.ResumeLayout(false);
            this.groupBoxImportDataType.PerformLayout();
            this.ultraTabPageControlImportDelimSelectDelim.ResumeLayout(false);
            this.ultraTabPageControlImportDelimSelectDelim.PerformLayout();
            this.groupBoxDelimiter.ResumeLayout(false);
            this.groupBoxDelimiter.PerformLayout();
            this.ultraTabPageControlSelectMeasureType.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxImportDataMeasurement.ResumeLayout(false);
            this.groupBoxImportDataMeasurement.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.groupBoxHoleIconType.ResumeLayout(false);
            this.groupBoxHoleIconType.PerformLayout();
            this.groupBoxSelectIconType.ResumeLayout(false);
            this.groupBoxSelectIconType.PerformLayout();
            this.groupBoxAngleIconTypeRanges.ResumeLayout(false);
            this.groupBoxAngleIconTypeRanges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDrillPatternImport1)).EndInit();
            this.ultraTabPageControlStartImport.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainerUltraGrids.Panel1.ResumeLayout(false);
            this.splitContainerUltraGrids.Panel2.ResumeLayout(false);
            this.splitContainerUltraGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBLASTPLANImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetImportedData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlImportWizard)).EndInit();
            this.ultraTabControlImportWizard.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).EndInit();
            this.contextMenuStripHeaders.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run first, because the import object is created over the
        /// designer's preview grid, dataset and BLASTPLAN grid.
        /// </summary>
        public formDrillPatternImport(VectorDraw.Professional.vdObjects.vdDocument doc, string fileName)
        {
            InitializeComponent();

            mDoc = doc;
            mFileName = fileName;

            mDrillPatternImport = new DrillPatternImport(mDoc, dataGridViewImport, dsDrillPatternImport1, ultraGridBLASTPLANImport);
            // Hands over the list object itself, so ranges that ValidateAndSetIconTypePane
            // rebuilds in mHoleAngleRangeList reach the import object without another assignment.
            mDrillPatternImport.HoleAngleRangeList = mHoleAngleRangeList;

            this.Text = Properties.Resources.frmDPIImportingName + " " + mFileName;

            // Starts true and drops to false at the first bpHole found; for example a drawing with
            // one hole among fifty lines gives false, and the document keeps its name after the
            // import.
            mCanChangeFileName = true;
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in mDoc.ActiveLayOut.Entities)
            {
                if (figure is BLASTPlanSystem.DrawingObjects.bpHole)
                {
                    mCanChangeFileName = false;
                    break;
                }
            }  
     
            // The colour combo starts as white with its own palette, because
            // SetHolePatternSelectionTypeVisuals and ValidateAndSetIconTypePane cast Value to
            // vdColor and read or set its SystemColor, which needs an object there.
            VectorDraw.Professional.vdObjects.vdColor holeColour = new VectorDraw.Professional.vdObjects.vdColor(Color.White);
            holeColour.Palette = new vdPalette();
            comboBoxHoleColour.Value = holeColour;

            // Captions come from resource strings at run time, looked up by the dataset column
            // names, so a renamed dataset column must be renamed in these lookups too.
            ultraGrid1.DisplayLayout.Bands[0].Columns["RangeStart"].Header.Caption = Properties.Resources.frmDPIUG1RangeStartHeader;
            ultraGrid1.DisplayLayout.Bands[0].Columns["RangeEnd"].Header.Caption = Properties.Resources.frmDPIUG1RangeEndHeader;
            ultraGrid1.DisplayLayout.Bands[0].Columns["IconType"].Header.Caption = Properties.Resources.frmDPIUG1IconTypeHeader;
            ultraGrid1.DisplayLayout.Bands[0].Columns["HoleColour"].Header.Caption = Properties.Resources.frmDPIUG1HoleColourHeader;

            ultraGrid2.DisplayLayout.Bands[0].Columns["ZTimingZoneId"].Header.Caption = Properties.Resources.frmDPIUG2ZTimingZoneIdHeader;
            ultraGrid2.DisplayLayout.Bands[0].Columns["ZTimingZoneName"].Header.Caption = Properties.Resources.frmDPIUG2ZTimingZoneNameHeader;
            ultraGrid2.DisplayLayout.Bands[0].Columns["ColourR"].Header.Caption = Properties.Resources.frmDPIUG2ZTimingZoneColourRHeader;
            ultraGrid2.DisplayLayout.Bands[0].Columns["ColourG"].Header.Caption = Properties.Resources.frmDPIUG2ZTimingZoneColourGHeader;
            ultraGrid2.DisplayLayout.Bands[0].Columns["ColourB"].Header.Caption = Properties.Resources.frmDPIUG2ZTimingZoneColourBHeader;
        }

        /// <summary>
        /// Resets the wizard to its first page with both preview areas hidden, seeds the angle-zero
        /// choice from the document defaults, and fills the icon choices; runs once when the form
        /// first shows.
        /// </summary>
        private void formDrillPatternImport_Load(object sender, EventArgs e)
        {            
            ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_DATA_TYPE];

            // Neither preview is shown until Next on the first page decides between the raw grid
            // and the BLASTPLAN grids.
            dataGridViewImport.Visible = false;
            splitContainerUltraGrids.Visible = false;

            // Set Default values
            if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == DrawingObjects.eHoleDropType.Angle)
            {
                // Checking a radio button raises Angle_CheckedChanged, which writes the AngleType
                // into the import object and sets the description label.
                rbAngleZeroDown.Checked = true;
            }
            else
            {
                rbAngleZeroHorizPosDown.Checked = true;
            }
            
            // Adds one item per image in the list, eight as designed, with each item's index equal
            // to its image index; ValidateAndSetIconTypePane casts SelectedIndex straight to
            // eHoleIconType, so the image order must match the enum.
            imageComboBoxIconType.Items.Clear();
            for (int i = 0; i < imageListIconType.Images.Count; i++)
            {
                BLASTPlanControls.ImageComboBoxItem iconTypeItem = new BLASTPlanControls.ImageComboBoxItem();
                iconTypeItem.Text = "";
                iconTypeItem.ImageIndex = i; // stays consistent with types in DrawingObjects.eHoleIconType
                imageComboBoxIconType.Items.Add(iconTypeItem);
            }

            // Column 2 is IconType; its drop-down shows the enum names while storing their integer
            // values, so a row showing the name of enum value 3 stores 3 in the table. The list is
            // created only if the designer left none, and it is refilled on each load.
            Infragistics.Win.ValueList columnValueList = (Infragistics.Win.ValueList)this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].ValueList;
            if (columnValueList == null)
            {
                columnValueList = new Infragistics.Win.ValueList();
                this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].ValueList = columnValueList;
            }
            columnValueList.ValueListItems.Clear();
            string[] names = Enum.GetNames(typeof(DrawingObjects.eHoleIconType));
            int[] numbers = (int[])Enum.GetValues(typeof(DrawingObjects.eHoleIconType));
            for (int i = 0; i < numbers.Length; i++)
            {
                columnValueList.ValueListItems.Add(numbers[i], names[i]);
            }

            // BLASTPLAN imports are offered only when the electronic detonators licence flag is
            // set; otherwise the option is hidden and disabled.
            if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                radioButtonImportAsHolesBLASTPLAN.Visible = true;
                radioButtonImportAsHolesBLASTPLAN.Enabled = true;
            }
            else
            {
                radioButtonImportAsHolesBLASTPLAN.Visible = false;
                radioButtonImportAsHolesBLASTPLAN.Enabled = false;
            }
           
        }

        /// <summary>
        /// Leaves the current page by its key: it commits that page's choices into the import
        /// object, picks the next page and sets which buttons work there. A page that fails its
        /// check keeps the user on it.
        /// </summary>
        private void buttonWizardNext_Click(object sender, EventArgs e)
        {
            buttonWizardNext.Enabled = true;
            // The template button reads Load on every page but the last; the icon-page branch
            // below switches it to Save when it moves to the final page.
            buttonTemplate.Text = Properties.Resources.frmDPILoadTemplateButtonName;

            // The tab key is a string such as "2"; it is converted to match the TAB_KEY constants.
            switch (Convert.ToInt32(ultraTabControlImportWizard.SelectedTab.Key))
            {
                case TAB_KEY_SELECT_IMPORT_DATA_TYPE: // Select Delimiter
                    if (radioButtonImportAsHoles.Checked)
                    {
                        mDrillPatternImport.DataType = DrillPatternImport.eCSVDataImportType.Hole;
                    }
                    else if (radioButtonImportAsDummyHoles.Checked)
                    {
                        mDrillPatternImport.DataType = DrillPatternImport.eCSVDataImportType.DummyHole;
                    }
                    else
                    {
                        // Any state other than the first two buttons checked counts as a BLASTPLAN
                        // import.
                        mDrillPatternImport.DataType = DrillPatternImport.eCSVDataImportType.BLASTPLANImport;
                    }

                    // BLASTPLAN imports have no delimiter, column-mapping or unit pages: they jump
                    // to the icon page (key 3) and show the split pair of bound grids in place of
                    // the raw preview.
                    if (mDrillPatternImport.DataType == DrillPatternImport.eCSVDataImportType.BLASTPLANImport)
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE];
                        buttonWizardPrevious.Enabled = true;
                        buttonTemplate.Enabled = false;

                        // For BLASTPLAN imports DelimCharCheckChanged skips the delimiter buttons,
                        // so this call only reloads the data file through the import object.
                        DelimCharCheckChanged(this, EventArgs.Empty);

                        dataGridViewImport.Visible = false;
                        dataGridViewImport.Dock = DockStyle.None;

                        splitContainerUltraGrids.Visible = true;
                        splitContainerUltraGrids.Dock = DockStyle.Fill;

                        this.Refresh();
                    }
                    else
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER];
                        // Delimited path: the raw preview grid is docked to fill and the file is
                        // loaded with whatever delimiter button is checked, comma by default.
                        buttonWizardPrevious.Enabled = true;
                        buttonTemplate.Enabled = false;

                        // the grid shown before it is filled: Mono binds a hidden grid's columns only once it shows
                        dataGridViewImport.Visible = true;
                        dataGridViewImport.Dock = DockStyle.Fill;

                        DelimCharCheckChanged(this, EventArgs.Empty);

                        splitContainerUltraGrids.Visible = false;
                        splitContainerUltraGrids.Dock = DockStyle.None;

                        DelimCharCheckChanged(this, EventArgs.Empty); // Mono: once the grid shows, so it binds the file's columns

                        this.Refresh();
                    }
                    break;
                // Leaving the delimiter page needs a real delimiter and a passing column-header
                // check. For example, Other with an empty box sets the delimiter to '\0', and the
                // warning box keeps the user on this page.
                case TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER:  // Select Measurement Type
                    // Re-reads the delimiter buttons and reloads the file, so the check below sees
                    // the grid as currently shown.
                    DelimCharCheckChanged(this, EventArgs.Empty);

                    if (mDrillPatternImport.Delimiter != '\0' && mDrillPatternImport.CheckGridColumnHeaders())
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE];
                        buttonWizardPrevious.Enabled = true;
                        buttonTemplate.Enabled = false;

                        this.Refresh();
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.frmDPISetDelimieterWarnMsg, Properties.Resources.frmDPISetDelimieterWarnCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                // The designer checks the metre buttons before their handlers are attached, so
                // these calls pass the visible unit and angle choices to the import object before
                // the icon page opens.
                case TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE: // Select Icon Type
                    MeasurementTypeCheckChanged(this, EventArgs.Empty);
                    MeasurementTypeHDCheckChanged(this, EventArgs.Empty);
                    Angle_CheckedChanged(this, EventArgs.Empty);

                    // Set tab
                    ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE];
                    buttonWizardNext.Enabled = true;
                    buttonWizardPrevious.Enabled = true;
                    buttonTemplate.Enabled = false;

                    // Shows or hides the range grid and locks or unlocks the icon and colour
                    // combos to match the current selection type.
                    SetHolePatternSelectionTypeVisuals();

                    this.Refresh();
                    break;
                // Copies the range table, icon and colour into the import object, then moves to
                // the final page; Save template is offered only for delimited imports.
                case TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE: // select and import

                    if (ValidateAndSetIconTypePane())
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_START_IMPORT];
                        // Next is disabled on the final page; the Import button there ends the
                        // wizard.
                        buttonWizardNext.Enabled = false;
                        buttonWizardPrevious.Enabled = true;

                        if (mDrillPatternImport.DataType != DrillPatternImport.eCSVDataImportType.BLASTPLANImport)
                        {
                            buttonTemplate.Text = Properties.Resources.frmDPISaveTemplateButtonName;
                            buttonTemplate.Enabled = true;
                        }

                        this.Refresh();
                    }
                    
                    break;
                case TAB_KEY_SELECT_IMPORT_START_IMPORT: // Ignore req as it is the end tab and it has no next button
                default:
                    break;
            }
        }

        /// <summary>
        /// Steps back one page by the current key. The BLASTPLAN path returns to the first page
        /// because it skipped the middle ones, and back on the first page both previews are hidden
        /// again and Load template is available.
        /// </summary>
        private void buttonWizardPrevious_Click(object sender, EventArgs e)
        {
            buttonWizardPrevious.Enabled = true; 
            buttonTemplate.Text = Properties.Resources.frmDPILoadTemplateButtonName;

            switch (Convert.ToInt32(ultraTabControlImportWizard.SelectedTab.Key))
            {
                case TAB_KEY_SELECT_IMPORT_DATA_TYPE: // nothing to do wizard is already at the start
                    break;
                case TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER:
                    // Set tab
                    ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_DATA_TYPE];
                    buttonWizardPrevious.Enabled = false;
                    buttonWizardNext.Enabled = true;
                    buttonTemplate.Enabled = true;

                    dataGridViewImport.Visible = false;
                    dataGridViewImport.Dock = DockStyle.None;

                    splitContainerUltraGrids.Visible = false;
                    splitContainerUltraGrids.Dock = DockStyle.None;

                    this.Refresh();
                    break;
                case TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE:
                    if (mDrillPatternImport.DataType == DrillPatternImport.eCSVDataImportType.BLASTPLANImport)
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_DATA_TYPE];
                        buttonWizardPrevious.Enabled = false;
                        buttonWizardNext.Enabled = true;
                        buttonTemplate.Enabled = true;
                    }
                    else
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER];
                        buttonWizardNext.Enabled = true;
                        buttonTemplate.Enabled = false;
                    }
                    this.Refresh();
                    break;
                case TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE:
                    if (mDrillPatternImport.DataType == DrillPatternImport.eCSVDataImportType.BLASTPLANImport)
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_DATA_TYPE];
                        buttonWizardPrevious.Enabled = false;
                        buttonWizardNext.Enabled = true;
                        buttonTemplate.Enabled = true;

                        dataGridViewImport.Visible = false;
                        dataGridViewImport.Dock = DockStyle.None;

                        splitContainerUltraGrids.Visible = false;
                        splitContainerUltraGrids.Dock = DockStyle.None;
                    }
                    else
                    {
                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_MEASUREMENT_TYPE];
                        buttonWizardNext.Enabled = true;
                        buttonTemplate.Enabled = false;
                    }
                    this.Refresh();
                    break;
                // From the final page back to the icon page; the visuals are refreshed so the icon
                // and range controls match the selection type again.
                case TAB_KEY_SELECT_IMPORT_START_IMPORT:
                    // Set tab
                    ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_SELECT_ICON_TYPE];
                    buttonWizardNext.Enabled = true;
                    buttonTemplate.Enabled = false;
                    SetHolePatternSelectionTypeVisuals();

                    this.Refresh();
                    break;
            }
        }
        
        /// <summary>
        /// Rebuilds mHoleAngleRangeList from the grid's table, sorted by start and then end, and
        /// stores the chosen icon and colour in the import object. Rows deleted in the grid are
        /// left out by the CurrentRows filter. For example, rows 30–60 and 0–30 become the list
        /// [0–30, 30–60]. It returns true once these values are copied.
        /// </summary>
        private bool ValidateAndSetIconTypePane()
        {
            bool returnVal = false;
                       
            System.Data.DataView tempView = new System.Data.DataView(dsDrillPatternImport1.HoleAngleRange, "", "RangeStart,RangeEnd", System.Data.DataViewRowState.CurrentRows);
            mHoleAngleRangeList.Clear();
            foreach (System.Data.DataRowView drv in tempView)
            {
                BLASTPlanSystem.Datasets.DSDrillPatternImport.HoleAngleRangeRow tempRow = (BLASTPlanSystem.Datasets.DSDrillPatternImport.HoleAngleRangeRow)drv.Row;
                mHoleAngleRangeList.Add(new Misc.HoleAngleRange((double)tempRow.RangeStart, (double)tempRow.RangeEnd, (DrawingObjects.eHoleIconType)tempRow.IconType, tempRow.HoleColour));
            }

            // The combo index equals the enum value because the Load handler added one item per
            // image in enum order; an empty selection gives -1.
            mDrillPatternImport.HoleIconType = (DrawingObjects.eHoleIconType)imageComboBoxIconType.SelectedIndex;
            // Value must hold a vdColor; the constructor puts one there.
            mDrillPatternImport.HoleColour = ((vdColor)comboBoxHoleColour.Value).SystemColor;
                       
            // In Range mode this writes the sorted list back into the table, so the grid reorders
            // to match what will be imported.
            SetHolePatternSelectionTypeVisuals();
            returnVal = true;
            
            return returnVal;
        }

        /// <summary>
        /// Sets the delimiter from the checked button and reloads the data file into the preview.
        /// It is attached to all five delimiter buttons and also called directly by the Next
        /// handler, and for BLASTPLAN imports it skips the buttons and only reloads.
        /// </summary>
        private void DelimCharCheckChanged(object sender, EventArgs e)
        {
            if (mDrillPatternImport.DataType != DrillPatternImport.eCSVDataImportType.BLASTPLANImport)
            {
                // The text box can be used only while Other is checked; each run disables it first
                // and re-enables it in the Other branch.
                textBoxDelimOtherChar.Enabled = false;

                if (radioButtonDelimComma.Checked)
                {
                    mDrillPatternImport.Delimiter = ',';
                }
                if (radioButtonDelimTab.Checked)
                {
                    mDrillPatternImport.Delimiter = '\t';
                }
                if (radioButtonDelimSpace.Checked)
                {
                    mDrillPatternImport.Delimiter = ' ';
                }
                if (radioButtonDelimSemiColon.Checked)
                {
                    mDrillPatternImport.Delimiter = ';';
                }
                if (radioButtonDelimOther.Checked)
                {
                    textBoxDelimOtherChar.Enabled = true;
                    // Only the first character counts, so typing "|x" sets '|'. An empty box gives
                    // '\0', which the Next handler treats as no delimiter.
                    if (textBoxDelimOtherChar.Text.Length >= 1)
                    {
                        mDrillPatternImport.Delimiter = textBoxDelimOtherChar.Text[0];
                    }
                    else
                    {
                        mDrillPatternImport.Delimiter = '\0';
                    }
                }
            }
            mDrillPatternImport.LoadDataFileToGrid(mFileName);
        }

        /// <summary>
        /// Typing in the Other box re-parses the file at once with its first character. The handler
        /// does not look at the buttons: the box is enabled only while Other is checked, and
        /// LoadTemplate sets its text directly.
        /// </summary>
        private void textBoxDelimOtherChar_TextChanged(object sender, EventArgs e)
        {
            if (textBoxDelimOtherChar.Text.Length >= 1)
            {
                mDrillPatternImport.Delimiter = textBoxDelimOtherChar.Text[0];
            }
            else
            {
                mDrillPatternImport.Delimiter = '\0';
            }
            mDrillPatternImport.LoadDataFileToGrid(mFileName);
        }

        /// <summary>
        /// Lets the header menu open only on the delimiter page and only over a column header. The
        /// menu's screen position is converted to grid coordinates for a hit test; a header cell
        /// reports a column index of 0 or more with row index -1, and that column is remembered for
        /// the menu item handlers.
        /// </summary>
        private void contextMenuStripHeaders_Opening(object sender, CancelEventArgs e)
        {            
            Point mPoint = dataGridViewImport.PointToClient(new Point(contextMenuStripHeaders.Left, contextMenuStripHeaders.Top));
            DataGridView.HitTestInfo gridHitInfo = dataGridViewImport.HitTest(mPoint.X, mPoint.Y);

            if (Convert.ToInt32(ultraTabControlImportWizard.SelectedTab.Key) == TAB_KEY_SELECT_IMPORT_SELECT_DELIMITER)
            {
                //Show all menu items and cancel if the user has not clicked a column header.
                foreach (ToolStripItem currentMenu in contextMenuStripHeaders.Items)
                {
                    currentMenu.Visible = true;                       
                }
                if (gridHitInfo.ColumnIndex >= 0 && gridHitInfo.RowIndex < 0)
                {
                    mSelectedHeaderIndex = gridHitInfo.ColumnIndex;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each column-role item follows the same order: free the chosen column from any role it
        /// held, point the role at it, then redraw the headers. A role holds a single index, so
        /// assigning it also takes it from whichever column had it; setting Easting on column 4
        /// while column 2 was Easting leaves column 2 unassigned.
        /// </summary>
        private void eastingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.CollarEastingData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void northingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.CollarNorthingData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void zOffsetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.CollarRLData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void toeEastingxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.ToeEastingData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void toeNorthingyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.ToeNorthingData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void toeRLzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.ToeRLData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void depthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.LengthData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void diameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.DiameterData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void angleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.AngleData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void bearingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.BearingData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        private void holeIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.IDData = mSelectedHeaderIndex;
            mDrillPatternImport.DisplayHeaders();
        }

        /// <summary>
        /// Clear only frees the selected column from every role and redraws the headers.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearHeaderPreviousSetting();
            mDrillPatternImport.DisplayHeaders();
        }

        /// <summary>
        /// Sets every role that points at the selected column back to -1, so a column keeps at most
        /// one role. Example: column 3 is mapped to Angle and the user picks Bearing on it;
        /// AngleData goes from 3 to -1, then the caller sets BearingData to 3.
        /// </summary>
        private void ClearHeaderPreviousSetting()
        {
            if(mDrillPatternImport.CollarEastingData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.CollarEastingData = -1;
            }
            if (mDrillPatternImport.CollarNorthingData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.CollarNorthingData = -1;
            }
            if (mDrillPatternImport.CollarRLData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.CollarRLData = -1;
            }
            
            if (mDrillPatternImport.ToeEastingData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.ToeEastingData = -1;
            }
            if (mDrillPatternImport.ToeNorthingData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.ToeNorthingData = -1;
            }
            if (mDrillPatternImport.ToeRLData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.ToeRLData = -1;
            }
            
            if (mDrillPatternImport.LengthData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.LengthData = -1;
            }
            if (mDrillPatternImport.DiameterData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.DiameterData = -1;
            }
            if (mDrillPatternImport.AngleData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.AngleData = -1;
            }
            if (mDrillPatternImport.BearingData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.BearingData = -1;
            }
            if (mDrillPatternImport.IDData == mSelectedHeaderIndex)
            {
                mDrillPatternImport.IDData = -1;
            }
        }
 
        /// <summary>
        /// Re-applies the unit and angle choices, then runs the import. On failure DialogResult
        /// None keeps the dialog open for changes. On success the result is OK, and if the drawing
        /// had no holes before, the document takes the data file's name: "pattern.csv" becomes
        /// "pattern.alledex", which is also shown as the MDI child's title.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            MeasurementTypeCheckChanged(this, EventArgs.Empty);
            MeasurementTypeHDCheckChanged(this, EventArgs.Empty);
            Angle_CheckedChanged(this, EventArgs.Empty);
            
            if (mDrillPatternImport.ImportData(false) == false)
            {
                this.DialogResult = DialogResult.None; // Otherwise the dialog will close itself
            }
            else
            {
                this.DialogResult = DialogResult.OK; // Mono closes on the button's own result before this handler runs
                if (mCanChangeFileName)
                {
                    // The active MDI child of the main form is cast to formMDIDrawing; when there
                    // is no active child the rename is skipped.
                    Forms.formMDIDrawing childForm = (Forms.formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (childForm != null)
                    {
                        mDoc.FileName = System.IO.Path.GetFileNameWithoutExtension(mFileName) + ".alledex";
                        childForm.Text = mDoc.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the factor and conversion type for the first unit group from the checked button and
        /// the document's units. For example, CM with a metres document gives CONVERT_CM_TO_METRE
        /// and CMToM, and with any other document unit CONVERT_CM_TO_FEET and CMToFEET. With no
        /// button checked, the earlier values stay.
        /// </summary>
        private void MeasurementTypeCheckChanged(object sender, EventArgs e)
        {
            if (radioButtonImpDataMeasureCM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_CM_TO_METRE;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.CMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_CM_TO_FEET;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.CMToFEET;
                }
            }
            else if (radioButtonImpDataMeasureFeet.Checked)
            {

                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_FT_TO_METRE;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.FEETToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_FT_TO_FEET;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.FEETToFEET;
                }
            }
            else if (radioButtonImpDataMeasureKM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_KM_TO_METRE;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.KMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_KM_TO_FEET;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.KMToFEET;
                }
            }
            else if (radioButtonImpDataMeasureM.Checked)
            {

                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_M_TO_METRE;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.MToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_M_TO_FEET;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.MToFEET;
                }
            }
            else if (radioButtonImpDataMeasureMM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_MM_TO_METRE;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.MMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmount = GlobalDefines.CONVERT_MM_TO_FEET;
                    mDrillPatternImport.ConversionType = GlobalDefines.eDrillPatternConversionType.MMToFEET;
                }
            }
        }

        /// <summary>
        /// Same mapping as MeasurementTypeCheckChanged but for the second unit group, writing
        /// ConvertAmountHD and ConversionTypeHD; the two groups are chosen independently.
        /// </summary>
        private void MeasurementTypeHDCheckChanged(object sender, EventArgs e)
        {
            if (radioButtonImpDataMeasureHD_CM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_CM_TO_METRE;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.CMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_CM_TO_FEET;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.CMToFEET;
                }
            }
            else if (radioButtonImpDataMeasureHD_Feet.Checked)
            {

                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_FT_TO_METRE;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.FEETToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_FT_TO_FEET;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.FEETToFEET;
                }
            }
            else if (radioButtonImpDataMeasureHD_KM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_KM_TO_METRE;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.KMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_KM_TO_FEET;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.KMToFEET;
                }
            }
            else if (radioButtonImpDataMeasureHD_M.Checked)
            {

                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_M_TO_METRE;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.MToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_M_TO_FEET;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.MToFEET;
                }
            }
            else if (radioButtonImpDataMeasureHD_MM.Checked)
            {
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_MM_TO_METRE;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.MMToM;
                }
                else
                {
                    mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_MM_TO_FEET;
                    mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.MMToFEET;
                }
            }
        }

        /// <summary>
        /// Writes the current setup as a version-6 template, one value per line, in the order
        /// LoadTemplate reads it. The order is: version, delimiter, the two unit pairs, angle type,
        /// the eleven column indexes (collar northing before easting), data type, icon selection
        /// type, icon type and colour. A range count follows, then four lines per range. Cancelling
        /// the dialog writes nothing, and an existing file is overwritten.
        /// </summary>
        public void SaveTemplate()
        {
            //Save
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.FileStream myFS = new System.IO.FileStream(saveFileDialog.FileName,
                  System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(myFS))
                    {
                        sw.WriteLine(CURRENT_TEMPLATE_FILE_VERSION.ToString());
                        // A tab or space delimiter is written as that character alone on its line,
                        // which ReadLine returns whole, so LoadTemplate's [0] recovers it.
                        sw.WriteLine(mDrillPatternImport.Delimiter.ToString());

                        // Numbers are written with ToString in the current culture and
                        // LoadTemplate parses them in the current culture, so a template reads
                        // back as written only where the number format matches.
                        sw.WriteLine(mDrillPatternImport.ConvertAmount.ToString());
                        sw.WriteLine(((int)mDrillPatternImport.ConversionType).ToString());

                        sw.WriteLine(mDrillPatternImport.ConvertAmountHD.ToString());
                        sw.WriteLine(((int)mDrillPatternImport.ConversionTypeHD).ToString());

                        sw.WriteLine(((int)mDrillPatternImport.AngleType).ToString());

                        // A role never assigned is written as -1.
                        sw.WriteLine(mDrillPatternImport.CollarNorthingData.ToString());
                        sw.WriteLine(mDrillPatternImport.CollarEastingData.ToString());
                        sw.WriteLine(mDrillPatternImport.CollarRLData.ToString());
                        sw.WriteLine(mDrillPatternImport.ToeNorthingData.ToString());
                        sw.WriteLine(mDrillPatternImport.ToeEastingData.ToString());
                        sw.WriteLine(mDrillPatternImport.ToeRLData.ToString());
                        sw.WriteLine(mDrillPatternImport.AngleData.ToString());
                        sw.WriteLine(mDrillPatternImport.BearingData.ToString());
                        sw.WriteLine(mDrillPatternImport.DiameterData.ToString());
                        sw.WriteLine(mDrillPatternImport.LengthData.ToString());
                        sw.WriteLine(mDrillPatternImport.IDData.ToString());

                        sw.WriteLine(((int)mDrillPatternImport.DataType).ToString());
                        sw.WriteLine(((int)mDrillPatternImport.HoleIconSelectionType).ToString());
                        sw.WriteLine(((int)mDrillPatternImport.HoleIconType).ToString());
                        // Colours are stored as signed ARGB integers and read back with
                        // Color.FromArgb; opaque white, for example, is written as -1.
                        sw.WriteLine(mDrillPatternImport.HoleColour.ToArgb().ToString());

                        // The ranges come from the import object's list, which the constructor set
                        // to mHoleAngleRangeList.
                        sw.WriteLine(mDrillPatternImport.HoleAngleRangeList.Count.ToString());
                        foreach (HoleAngleRange range in mDrillPatternImport.HoleAngleRangeList)
                        {
                            sw.WriteLine(range.RangeStart.ToString());
                            sw.WriteLine(range.RangeEnd.ToString());
                            sw.WriteLine(((int)range.IconType).ToString());
                            sw.WriteLine(range.HoleColour.ToArgb().ToString());
                        }                        

                        sw.Flush();
                        sw.Close();
                    }
                }                
            }
        }

        /// <summary>
        /// Reads a template chosen by the user and fills the import object field by field. It then
        /// sets every page's controls to match and, if the data file parses with the loaded
        /// delimiter, jumps to the final page with the preview shown. Files older than version 2
        /// are refused. Any read or parse failure shows an error and leaves the controls alone,
        /// though fields read before the failure stay set in the import object.
        /// </summary>
        public void LoadTemplate()
        {
            //Load
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {                
                // Set by either catch block or by a too-old version; it gates both the control
                // updates and the jump to the final page below.
                bool hasError = false;
                // The outer try covers opening the file, such as a missing or locked file; the
                // inner one covers bad or missing lines.
                try
                {
                using (System.IO.FileStream myFS = new System.IO.FileStream(openFileDialog.FileName,
                  System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(myFS))
                    {
                        try
                        {
                            // The layout grows by version: 2 has the basics, 3 adds the hole and
                            // range colours, 4 the second unit pair, 5 the angle type, 6 the toe
                            // columns. A version-4 file therefore has no angle line, and the next
                            // line read is the collar northing index.
                            int version = Int32.Parse(sr.ReadLine());
                            
                            if (version >= 2) // in version two we could save different delimiters
                            {
                                // An empty line here throws, which the inner catch reports as a
                                // read error.
                                mDrillPatternImport.Delimiter = sr.ReadLine()[0];

                                mDrillPatternImport.ConvertAmount = Double.Parse(sr.ReadLine());
                                mDrillPatternImport.ConversionType = (GlobalDefines.eDrillPatternConversionType)Int32.Parse(sr.ReadLine());

                                if (version >= 4) // in version 4 we could save hole diameter and length same as the rest.
                                {
                                    mDrillPatternImport.ConvertAmountHD = Double.Parse(sr.ReadLine());
                                    mDrillPatternImport.ConversionTypeHD = (GlobalDefines.eDrillPatternConversionType)Int32.Parse(sr.ReadLine());
                                
                                    // A version-4 file keeps whatever AngleType the angle page
                                    // last set.
                                    if (version >= 5)
                                    {
                                        mDrillPatternImport.AngleType = (GlobalDefines.eImportHoleAngleZero) Int32.Parse(sr.ReadLine());
                                    }
                                }
                                else
                                {
                                    // Files before version 4 carry no second unit pair, so it
                                    // defaults to no conversion in the document's own units: metre
                                    // to metre for a metres document, feet to feet otherwise.
                                    if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_M_TO_METRE;
                                        mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.MToM;
                                    }
                                    else
                                    {
                                        mDrillPatternImport.ConvertAmountHD = GlobalDefines.CONVERT_FT_TO_FEET;
                                        mDrillPatternImport.ConversionTypeHD = GlobalDefines.eDrillPatternConversionType.FEETToFEET;
                                    }
                                }

                                mDrillPatternImport.CollarNorthingData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.CollarEastingData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.CollarRLData = Int32.Parse(sr.ReadLine());

                                // Files before version 6 leave the toe mappings as they were
                                // before loading.
                                if (version >= 6)
                                {
                                    mDrillPatternImport.ToeNorthingData = Int32.Parse(sr.ReadLine());
                                    mDrillPatternImport.ToeEastingData = Int32.Parse(sr.ReadLine());
                                    mDrillPatternImport.ToeRLData = Int32.Parse(sr.ReadLine());
                                }

                                mDrillPatternImport.AngleData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.BearingData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.DiameterData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.LengthData = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.IDData = Int32.Parse(sr.ReadLine());

                                mDrillPatternImport.DataType = (DrillPatternImport.eCSVDataImportType)Int32.Parse(sr.ReadLine());

                                mDrillPatternImport.HoleIconSelectionType = (DrillPatternImport.eHoleIconSelectionType)Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.HoleIconType = (DrawingObjects.eHoleIconType)Int32.Parse(sr.ReadLine());

                                if (version > 2)
                                {
                                    mDrillPatternImport.HoleColour = Color.FromArgb(Int32.Parse(sr.ReadLine()));
                                }

                                // A count of zero leaves the list empty. Ranges from version 2
                                // files get white, since those files have no colour lines.
                                int rangeCount = Int32.Parse(sr.ReadLine());
                                mDrillPatternImport.HoleAngleRangeList.Clear();
                                for(int i = 0; i < rangeCount; i++)
                                {
                                    double rangeStart = Double.Parse(sr.ReadLine());
                                    double rangeEnd = Double.Parse(sr.ReadLine());
                                    DrawingObjects.eHoleIconType lineType = (DrawingObjects.eHoleIconType)Int32.Parse(sr.ReadLine());
                                    Color rangeColour = Color.White;
                                    if (version > 2)
                                    {
                                        rangeColour = Color.FromArgb(Int32.Parse(sr.ReadLine()));
                                    }
                                    mDrillPatternImport.HoleAngleRangeList.Add(new Misc.HoleAngleRange(rangeStart, rangeEnd, lineType, rangeColour));
                                }

                                // Only version 2 gets the resave prompt; versions 3 to 5 load
                                // silently, and a version above 6 is read with the version-6
                                // layout.
                                if (version != CURRENT_TEMPLATE_FILE_VERSION)
                                {
                                    if (version == 2)
                                    {
                                        MessageBox.Show(Properties.Resources.frmDPITemplateResaveMsg, Properties.Resources.frmDPITemplateResaveCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.frmDPIOldTemplateFileMsg, Properties.Resources.frmDPIOldTemplateFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);                            
                                hasError = true;
                            }
                        }
                        catch
                        {
                            //Error
                            MessageBox.Show(Properties.Resources.frmDPITemplateFileReadErr);
                            hasError = true;
                        }
                        sr.Close();
                    }
                }
                }
                catch
                {
                    //Error
                    MessageBox.Show(Properties.Resources.frmDPITemplateFileReadErr);
                    hasError = true;
                }

                // Setting these controls raises their change handlers, which write back into the
                // import object; the explicit handler calls after each group make the final state
                // independent of which events fired.
                if (hasError == false)
                {
                    //Set all the from stuff
                
                    switch (mDrillPatternImport.Delimiter)
                    {
                        case ',' :
                            radioButtonDelimComma.Checked = true;
                            break;
                        case '\t':
                            radioButtonDelimTab.Checked = true;
                            break;
                        case ' ':
                            radioButtonDelimSpace.Checked = true;
                            break;
                        case ';':
                            radioButtonDelimSemiColon.Checked = true;
                            break;
                        default:
                            // Checking Other raises DelimCharCheckChanged, which reads the box's
                            // old text and may overwrite the delimiter, and setting the text
                            // raises TextChanged. So the loaded character is kept in a local and
                            // written back last. Both handlers also reload the data file.
                            char otherDelimiter = mDrillPatternImport.Delimiter;
                            radioButtonDelimOther.Checked = true;
                            textBoxDelimOtherChar.Text = otherDelimiter.ToString();
                            mDrillPatternImport.Delimiter = otherDelimiter;
                            break;
                    }

                    // All five are cleared first so that only the matching one ends checked, and
                    // an unknown type leaves none. The handler call then recomputes the factor
                    // from the current document's units, so a template saved as MToFEET and loaded
                    // into a metres drawing ends as MToM.
                    radioButtonImpDataMeasureCM.Checked = false;
                    radioButtonImpDataMeasureFeet.Checked = false;
                    radioButtonImpDataMeasureKM.Checked = false;
                    radioButtonImpDataMeasureM.Checked = false;
                    radioButtonImpDataMeasureMM.Checked = false;

                    switch (mDrillPatternImport.ConversionType)
                    {
                        case GlobalDefines.eDrillPatternConversionType.MMToM:
                        case GlobalDefines.eDrillPatternConversionType.MMToFEET:
                            radioButtonImpDataMeasureMM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.CMToM:
                        case GlobalDefines.eDrillPatternConversionType.CMToFEET:
                            radioButtonImpDataMeasureCM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.MToM:
                        case GlobalDefines.eDrillPatternConversionType.MToFEET:
                            radioButtonImpDataMeasureM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.KMToM:
                        case GlobalDefines.eDrillPatternConversionType.KMToFEET:
                            radioButtonImpDataMeasureKM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.FEETToM:
                        case GlobalDefines.eDrillPatternConversionType.FEETToFEET:
                            radioButtonImpDataMeasureFeet.Checked = true;
                            break;
                        default:
                            break;
                    }

                    MeasurementTypeCheckChanged(this, EventArgs.Empty);

                    // Same reset for the second unit group, again recomputed from the document's
                    // units by the handler call after the switch.
                    radioButtonImpDataMeasureHD_CM.Checked = false;
                    radioButtonImpDataMeasureHD_Feet.Checked = false;
                    radioButtonImpDataMeasureHD_KM.Checked = false;
                    radioButtonImpDataMeasureHD_M.Checked = false;
                    radioButtonImpDataMeasureHD_MM.Checked = false;

                    switch (mDrillPatternImport.ConversionTypeHD)
                    {
                        case GlobalDefines.eDrillPatternConversionType.MMToM:
                        case GlobalDefines.eDrillPatternConversionType.MMToFEET:
                            radioButtonImpDataMeasureHD_MM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.CMToM:
                        case GlobalDefines.eDrillPatternConversionType.CMToFEET:
                            radioButtonImpDataMeasureHD_CM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.MToM:
                        case GlobalDefines.eDrillPatternConversionType.MToFEET:
                            radioButtonImpDataMeasureHD_M.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.KMToM:
                        case GlobalDefines.eDrillPatternConversionType.KMToFEET:
                            radioButtonImpDataMeasureHD_KM.Checked = true;
                            break;
                        case GlobalDefines.eDrillPatternConversionType.FEETToM:
                        case GlobalDefines.eDrillPatternConversionType.FEETToFEET:
                            radioButtonImpDataMeasureHD_Feet.Checked = true;
                            break;
                        default:
                            break;
                    }

                    MeasurementTypeHDCheckChanged(this, EventArgs.Empty);

                    // Each button is set from an equality test, so only the loaded angle type ends
                    // checked; the handler call then rewrites AngleType and the description label
                    // from that button.
                    rbAngleZeroDown.Checked = (mDrillPatternImport.AngleType == GlobalDefines.eImportHoleAngleZero.Down);
                    rbAngleZeroUp.Checked = (mDrillPatternImport.AngleType == GlobalDefines.eImportHoleAngleZero.Up);
                    rbAngleZeroHorizPosDown.Checked = (mDrillPatternImport.AngleType == GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown);
                    rbAngleZeroHorizPosUp.Checked = (mDrillPatternImport.AngleType == GlobalDefines.eImportHoleAngleZero.HorizontalPositiveUp);

                    Angle_CheckedChanged(this, EventArgs.Empty);

                    

                    // Checking these buttons runs HoleIconTypeRadioButton_CheckedChanged, which
                    // sets HoleIconSelectionType and redraws the icon page; a value outside the
                    // three cases leaves the buttons as they were.
                    switch (mDrillPatternImport.HoleIconSelectionType)
                    {
                        case DrillPatternImport.eHoleIconSelectionType.Default:
                            radioButtonHoleIconTypeDefault.Checked = true;
                            radioButtonHoleIconTypeSelect.Checked = false;
                            radioButtonHoleIconTypeAngleSelect.Checked = false;
                            break;
                        case DrillPatternImport.eHoleIconSelectionType.Selected:
                            radioButtonHoleIconTypeDefault.Checked = false;
                            radioButtonHoleIconTypeSelect.Checked = true;
                            radioButtonHoleIconTypeAngleSelect.Checked = false;
                            break;
                        case DrillPatternImport.eHoleIconSelectionType.Range:
                            radioButtonHoleIconTypeDefault.Checked = false;
                            radioButtonHoleIconTypeSelect.Checked = false;
                            radioButtonHoleIconTypeAngleSelect.Checked = true;
                            break;
                    }

                    // A negative stored icon type is skipped, leaving the combo's current choice.
                    if ((int)mDrillPatternImport.HoleIconType >= 0)
                    {
                        imageComboBoxIconType.SelectedIndex = (int)mDrillPatternImport.HoleIconType;
                    }

                    ((vdColor)comboBoxHoleColour.Value).SystemColor = mDrillPatternImport.HoleColour;
                }
                
                // The headers are drawn with the loaded column mapping, then the file is parsed,
                // and only a successful parse moves to the final page. In Range mode the visuals
                // call writes the list into the table, and ValidateAndSetIconTypePane then reads
                // that table back and takes the icon type from the combo.
                if (hasError == false)
                {
                    mDrillPatternImport.DisplayHeaders();
                    if (mDrillPatternImport.LoadDataFileToGrid(mFileName) == true)
                    {
                        SetHolePatternSelectionTypeVisuals();
                        ValidateAndSetIconTypePane();

                        // Set tab
                        ultraTabControlImportWizard.SelectedTab = ultraTabControlImportWizard.Tabs[TAB_KEY_SELECT_IMPORT_START_IMPORT];
                        buttonWizardNext.Enabled = false;
                        buttonWizardPrevious.Enabled = true;
                        buttonTemplate.Text = Properties.Resources.frmDPISaveTemplateButtonName;
                        buttonTemplate.Enabled = true;

                        dataGridViewImport.Visible = true;
                        dataGridViewImport.Dock = DockStyle.Fill;


                        splitContainerUltraGrids.Visible = false;
                        splitContainerUltraGrids.Dock = DockStyle.None;

                    }
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// The same button loads a template on the first page (key 0) and saves one on the last
        /// (key 4); a click on any other page does nothing.
        /// </summary>
        private void buttonTemplate_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(ultraTabControlImportWizard.SelectedTab.Key) == 0)
            {                
                LoadTemplate();
            }
            else if (Convert.ToInt32(ultraTabControlImportWizard.SelectedTab.Key) == 4)
            {
                SaveTemplate();
            }
        }

        /// <summary>
        /// Raised by each of the three icon buttons, including the one losing its check; the else
        /// branch treats any state other than Default or Select checked as Range.
        /// </summary>
        private void HoleIconTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonHoleIconTypeDefault.Checked)
            {
                mDrillPatternImport.HoleIconSelectionType = DrillPatternImport.eHoleIconSelectionType.Default;
            }
            else if (radioButtonHoleIconTypeSelect.Checked)
            {
                mDrillPatternImport.HoleIconSelectionType = DrillPatternImport.eHoleIconSelectionType.Selected;                
            }
            else
            {
                mDrillPatternImport.HoleIconSelectionType = DrillPatternImport.eHoleIconSelectionType.Range;                
            }
            SetHolePatternSelectionTypeVisuals();
        }

        /// <summary>
        /// Sets up the icon page for the selection type. Default shows the document's default icon
        /// and colour and locks both combos. Selected and Range show the import object's icon and
        /// colour and unlock them, and Range also shows the range grid and refills its table. If
        /// setting an icon index throws, the catch selects the first icon.
        /// </summary>
        private void SetHolePatternSelectionTypeVisuals()
        {
            switch (mDrillPatternImport.HoleIconSelectionType)
            {
                case DrillPatternImport.eHoleIconSelectionType.Default:
                    groupBoxAngleIconTypeRanges.Visible = false;
                    labelRangesNote1.Visible = false;
                    groupBoxSelectIconType.Text = Properties.Resources.frmDPIDefaultIconTypeColourMsg;                    
                    try
                    {
                        imageComboBoxIconType.SelectedIndex = ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;
                    }
                    catch
                    {
                        imageComboBoxIconType.SelectedIndex = 0;
                    }
                    imageComboBoxIconType.Enabled = false;
                    try
                    {
                        ((vdColor)comboBoxHoleColour.Value).SystemColor = Color.FromArgb(ActiveDocumentSettings.DocumentSettings.DefaultHoleColour);
                    }
                    catch
                    {
                        ((vdColor)comboBoxHoleColour.Value).SystemColor = Color.White;
                    }
                    comboBoxHoleColour.Enabled = false;
                    break;
                case DrillPatternImport.eHoleIconSelectionType.Selected:
                    groupBoxAngleIconTypeRanges.Visible = false;
                    labelRangesNote1.Visible = false;
                    groupBoxSelectIconType.Text = Properties.Resources.frmDPISelectIconTypeColourMsg;
                    try
                    {
                        imageComboBoxIconType.SelectedIndex = (int)mDrillPatternImport.HoleIconType;
                    }
                    catch
                    {
                        imageComboBoxIconType.SelectedIndex = 0;
                    }
                    imageComboBoxIconType.Enabled = true;
                    ((vdColor)comboBoxHoleColour.Value).SystemColor = mDrillPatternImport.HoleColour;
                    comboBoxHoleColour.Enabled = true;
                    break;
                case DrillPatternImport.eHoleIconSelectionType.Range:
                    groupBoxAngleIconTypeRanges.Visible = true;
                    labelRangesNote1.Visible = true;
                    groupBoxSelectIconType.Text = Properties.Resources.frmDPISelectDefaultIconTypeColourMsg;
                    
                    try
                    {
                        imageComboBoxIconType.SelectedIndex = (int)mDrillPatternImport.HoleIconType;
                    }
                    catch
                    {
                        imageComboBoxIconType.SelectedIndex = 0;
                    }
                    imageComboBoxIconType.Enabled = true;
                    ((vdColor)comboBoxHoleColour.Value).SystemColor = mDrillPatternImport.HoleColour;
                    comboBoxHoleColour.Enabled = true;


                    // The table is cleared and refilled from mHoleAngleRangeList each time this
                    // runs in Range mode, so grid edits not yet copied by
                    // ValidateAndSetIconTypePane are replaced by the list's contents.
                    dsDrillPatternImport1.HoleAngleRange.Rows.Clear();
                    foreach (Misc.HoleAngleRange range in mHoleAngleRangeList)
                    {
                        BLASTPlanSystem.Datasets.DSDrillPatternImport.HoleAngleRangeRow newRow = dsDrillPatternImport1.HoleAngleRange.NewHoleAngleRangeRow();
                        newRow.RangeStart = range.RangeStart;
                        newRow.RangeEnd = range.RangeEnd;
                        newRow.IconType = (int)range.IconType;
                        newRow.HoleColour = range.HoleColour;
                        dsDrillPatternImport1.HoleAngleRange.Rows.Add(newRow);
                    }

                    break;
            }
        }


        /// <summary>
        /// Maps the checked angle-zero button to the import object's AngleType and shows the
        /// matching description; with none of the four checked, both stay as they were.
        /// </summary>
        private void Angle_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAngleZeroDown.Checked)
            {
                lblZeroDescription.Text = Properties.Resources.DPImportAngleDescriptionZeroDown;
                mDrillPatternImport.AngleType = GlobalDefines.eImportHoleAngleZero.Down;
            }
            else if (rbAngleZeroUp.Checked)
            {
                lblZeroDescription.Text = Properties.Resources.DPImportAngleDescriptionZeroUp;
                mDrillPatternImport.AngleType = GlobalDefines.eImportHoleAngleZero.Up;
            }
            else if (rbAngleZeroHorizPosDown.Checked)
            {
                lblZeroDescription.Text = Properties.Resources.DPImportAngleDescriptionHorizPosDown;
                mDrillPatternImport.AngleType = GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown;
            }
            else if (rbAngleZeroHorizPosUp.Checked)
            {
                lblZeroDescription.Text = Properties.Resources.DPImportAngleDescriptionHorizPosUp;
                mDrillPatternImport.AngleType = GlobalDefines.eImportHoleAngleZero.HorizontalPositiveUp;
            }
        }                
    }
}
