/*
 * Runs a modal first-start settings wizard with six pages on an Infragistics tab control, stepped
 * through by Previous and Next buttons in a panel shared by every page. Each forward step first
 * runs the current page's validator, which copies that page's controls into
 * GlobalSettingsManager.GlobalSettings or refuses the step with a message box. Only then is the
 * next page filled from those same settings and shown. Because later pages read values saved by
 * earlier ones, the units and drop type chosen on the first page decide the hole page's unit
 * labels, diameter list and picture. The electronic detonator page is used only when the licence
 * flag EnableElectronicDetonatorsAndChargeStandards is set, and Finish on the last page sets
 * DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using Infragistics.Win.UltraWinGrid;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// The page order lives in buttonNext_Click and buttonPrevious_Click. Each page has a
    /// _SetupPage method that loads its controls from GlobalSettings and a _ValidateTabPageSettings
    /// method that writes them back and returns whether the step may go ahead. Adding a page means
    /// adding a branch to both navigation handlers plus its own setup and validate pair.
    /// </summary>
    public class formStartupWizard : Form
    {
        /// <summary>
        /// Container for the components created with it in InitializeComponent: the context menus,
        /// the icon image list, the colour combo and the eight product buttons. It is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Colour object handed to comboBoxVdColorHoleColour when the hole page is set up. It
        /// starts as white, gets a fresh vdPalette there, and then has its SystemColor overwritten
        /// with the stored DefaultHoleColour, so the white only lasts until that page is first
        /// shown.
        /// </summary>
        VectorDraw.Professional.vdObjects.vdColor mHoleColour = new VectorDraw.Professional.vdObjects.vdColor(Color.White);

        /// <summary>
        /// Holds the six wizard pages. Navigation works by setting SelectedTab from the button
        /// handlers, and the tab list button is switched off in InitializeComponent.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlSetupWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlBasicSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Its text switches to the Finish resource string when the tie products page is reached
        /// and back to the Next string on every other step, so the label shows whether the next
        /// click ends the wizard.
        /// </summary>
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDefaultMeasurementUnits;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlSelectNonElectricProductRanges;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Lists every product range as "Id - Name". The text before the first " - " is parsed back
        /// out as the range id when the page is validated, so this format must stay in step between
        /// the setup and validate methods.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBoxAvailableProductRanges;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlHoleDefaults;
        private System.Windows.Forms.PictureBox pictureBoxDipOrAngle;
        /// <summary>
        /// Edits a vdColor through the VectorDraw converter and editor set in InitializeComponent;
        /// its Value is cast to vdColor in both hole page methods.
        /// </summary>
        private BLASTPlanControls.ComboBoxVdColor comboBoxVdColorHoleColour;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        /// <summary>
        /// Owner-drawn combo with one item per image in imageListIconType, so an item's index
        /// equals its image index and is stored directly as DefaultHoleIcon.
        /// </summary>
        private BLASTPlanControls.ImageComboBox imageComboBoxIconType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleDrop;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBearing;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleLength;
        private Infragistics.Win.Misc.UltraLabel ultraLabelLengthUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSpacingUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabelBurdenUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        /// <summary>
        /// The designer fills it from resources, but the hole page setup clears and refills it from
        /// the metric or feet diameter list. Its SelectedIndex is what gets saved as
        /// DefaultHoleDiameterIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxHoleSize;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPatternType;
        private System.Windows.Forms.PictureBox pictureBoxPatternSquare;
        private System.Windows.Forms.PictureBox pictureBoxPatternStaggerRight;
        private System.Windows.Forms.PictureBox pictureBoxPatternStaggerLeft;
        private System.Windows.Forms.RadioButton radioButtonPatternStaggerRight;
        private System.Windows.Forms.RadioButton radioButtonPatternStaggerLeft;
        private System.Windows.Forms.RadioButton radioButtonPatternSquare;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorRows;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorColumns;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorSpacing;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBurden;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlDefaultInHoleProduct;
        private System.Windows.Forms.TextBox textBoxSelectedProduct;
        /// <summary>
        /// Product grid for the default in-hole product; its OnRowSelect callback is pointed at
        /// ProductSelected when the page is set up.
        /// </summary>
        private BLASTPlanSystem.CustomControls.UserControlSelectProduct userControlSelectProductDefaultInHoleProduct;
        private System.Windows.Forms.GroupBox groupBoxDropType;
        private System.Windows.Forms.RadioButton radioButtonDropAngle;
        private System.Windows.Forms.RadioButton radioButtonDropDip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBoxDefaultStartupNewDocumentType;
        private System.Windows.Forms.RadioButton radioButtonAGElectronic;
        private System.Windows.Forms.RadioButton radioButtonAGNonElectric;
        private System.Windows.Forms.ImageList imageListIconType;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlHoleTieProducts;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Buttons 1 to 8 stand for HoleTieProductsArray entries 0 to 7 in both the setup and
        /// validate methods of the tie products page. Each has its own context menu whose single
        /// item clears it.
        /// </summary>
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton1;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton2;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton3;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton4;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton5;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton6;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton7;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton8;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Context menus 1 to 8 belong to product buttons 1 to 8. Their menu items are named off by
        /// one (toolStripMenuItem1 serves button 2), so follow the click handlers rather than the
        /// names.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearProductToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlSelectElectronicProductRange;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Checked in the designer, so TeldaRia is selected until the electronic page setup chooses
        /// a radio from the Show flags.
        /// </summary>
        private System.Windows.Forms.RadioButton rbElectronicTeldaRia;
        private System.Windows.Forms.RadioButton rbElectronicZenneVia;
        private System.Windows.Forms.RadioButton rbElectronicGalmevo;
        /// <summary>
        /// Holds the Galmevo blaster choice. Its Visible follows ShowGalmevo and its Enabled
        /// follows whether rbElectronicGalmevo is checked.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flGalmevoHardware;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbGalmevoBlaster;
        private System.Windows.Forms.RadioButton rbElectronicOther;
        private System.Windows.Forms.RadioButton rbElectronicQuaronex;
        /// <summary>
        /// Holds the Quaronex configuration choice. Its Visible follows ShowQuaronex and its
        /// Enabled follows rbElectronicQuaronex.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flQuaronexHardware;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbQuaronexConfiguration;
        /// <summary>
        /// Holds the system type choice; its Enabled follows rbElectronicTeldaRia through that
        /// radio's CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flDBHardware;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbDBSystemType;

        /// <summary>
        /// Builds the controls, then fills the three electronic hardware combos from the fixed name
        /// arrays in GlobalDefines.
        /// </summary>
        public formStartupWizard()
        {
            InitializeComponent();

            // This must run after InitializeComponent creates the combos and before the electronic
            // page setup sets SelectedIndex from the stored enum values. Those values are used as
            // positions in these arrays, so an enum value past the end of an array makes that
            // SelectedIndex assignment throw ArgumentOutOfRangeException.
            this.cbGalmevoBlaster.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.GALMEVO_BLASTER_NAMES);
            this.cbQuaronexConfiguration.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.QUARONEX_BLASTER_NAMES);
            this.cbDBSystemType.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.DB_SYSTEM_NAMES);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from the finalizer path;
            // Form then releases its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It creates the tab pages in the order Basic Settings,
        /// non-electric ranges, electronic range, hole defaults, in-hole product and tie products.
        /// It registers panel1, with its Previous, Next and Cancel buttons, as a shared control
        /// shown on every tab, and it wires all event handlers. It also sets the editor limits:
        /// burden and spacing 0.01 to 20, rows 1 to 52, columns 1 to 9999, hole length 0.1 to 500,
        /// bearing 0 to 359.9 and drop 0 to 90. Cancel carries DialogResult.Cancel, which closes
        /// the dialog without any validator running.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formStartupWizard));
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter1 = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor1 = new VectorDraw.Professional.vdObjects.vdColorEditor();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControlBasicSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxDropType = new System.Windows.Forms.GroupBox();
            this.radioButtonDropAngle = new System.Windows.Forms.RadioButton();
            this.radioButtonDropDip = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxDefaultStartupNewDocumentType = new System.Windows.Forms.GroupBox();
            this.radioButtonAGElectronic = new System.Windows.Forms.RadioButton();
            this.radioButtonAGNonElectric = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDefaultMeasurementUnits = new System.Windows.Forms.ComboBox();
            this.ultraTabPageControlSelectNonElectricProductRanges = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.checkedListBoxAvailableProductRanges = new System.Windows.Forms.CheckedListBox();
            this.ultraTabPageControlSelectElectronicProductRange = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbElectronicTeldaRia = new System.Windows.Forms.RadioButton();
            this.flDBHardware = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.cbDBSystemType = new System.Windows.Forms.ComboBox();
            this.rbElectronicZenneVia = new System.Windows.Forms.RadioButton();
            this.rbElectronicGalmevo = new System.Windows.Forms.RadioButton();
            this.flGalmevoHardware = new System.Windows.Forms.FlowLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGalmevoBlaster = new System.Windows.Forms.ComboBox();
            this.rbElectronicQuaronex = new System.Windows.Forms.RadioButton();
            this.flQuaronexHardware = new System.Windows.Forms.FlowLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.cbQuaronexConfiguration = new System.Windows.Forms.ComboBox();
            this.rbElectronicOther = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.ultraTabPageControlHoleDefaults = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBoxDipOrAngle = new System.Windows.Forms.PictureBox();
            this.comboBoxVdColorHoleColour = new BLASTPlanControls.ComboBoxVdColor(this.components);
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.imageComboBoxIconType = new BLASTPlanControls.ImageComboBox();
            this.imageListIconType = new System.Windows.Forms.ImageList(this.components);
            this.ultraNumericEditorHoleDrop = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorBearing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorHoleLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabelLengthUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelSpacingUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelBurdenUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.comboBoxHoleSize = new System.Windows.Forms.ComboBox();
            this.ultraGroupBoxPatternType = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBoxPatternSquare = new System.Windows.Forms.PictureBox();
            this.pictureBoxPatternStaggerRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxPatternStaggerLeft = new System.Windows.Forms.PictureBox();
            this.radioButtonPatternStaggerRight = new System.Windows.Forms.RadioButton();
            this.radioButtonPatternStaggerLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonPatternSquare = new System.Windows.Forms.RadioButton();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorRows = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorColumns = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorSpacing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorBurden = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraTabPageControlDefaultInHoleProduct = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSelectedProduct = new System.Windows.Forms.TextBox();
            this.userControlSelectProductDefaultInHoleProduct = new BLASTPlanSystem.CustomControls.UserControlSelectProduct();
            this.ultraTabPageControlHoleTieProducts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.componentProductButton5 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip5 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton1 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton8 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip8 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton2 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton7 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip7 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton3 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton6 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip6 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton4 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ultraTabControlSetupWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.ultraTabPageControlBasicSettings.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBoxDropType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxDefaultStartupNewDocumentType.SuspendLayout();
            this.ultraTabPageControlSelectNonElectricProductRanges.SuspendLayout();
            this.ultraTabPageControlSelectElectronicProductRange.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flDBHardware.SuspendLayout();
            this.flGalmevoHardware.SuspendLayout();
            this.flQuaronexHardware.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ultraTabPageControlHoleDefaults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPatternType)).BeginInit();
            this.ultraGroupBoxPatternType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternSquare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).BeginInit();
            this.ultraTabPageControlDefaultInHoleProduct.SuspendLayout();
            this.ultraTabPageControlHoleTieProducts.SuspendLayout();
            this.panel3.SuspendLayout();
            this.contextMenuStrip5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip8.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip7.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip6.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlSetupWizard)).BeginInit();
            this.ultraTabControlSetupWizard.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControlBasicSettings
            // 
            this.ultraTabPageControlBasicSettings.Controls.Add(this.panel2);
            resources.ApplyResources(this.ultraTabPageControlBasicSettings, "ultraTabPageControlBasicSettings");
            this.ultraTabPageControlBasicSettings.Name = "ultraTabPageControlBasicSettings";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.groupBoxDropType);
            this.panel2.Controls.Add(this.groupBoxDefaultStartupNewDocumentType);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxDefaultMeasurementUnits);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBoxDropType
            // 
            this.groupBoxDropType.Controls.Add(this.radioButtonDropAngle);
            this.groupBoxDropType.Controls.Add(this.radioButtonDropDip);
            this.groupBoxDropType.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.groupBoxDropType, "groupBoxDropType");
            this.groupBoxDropType.Name = "groupBoxDropType";
            this.groupBoxDropType.TabStop = false;
            // 
            // radioButtonDropAngle
            // 
            resources.ApplyResources(this.radioButtonDropAngle, "radioButtonDropAngle");
            this.radioButtonDropAngle.BackColor = System.Drawing.Color.White;
            this.radioButtonDropAngle.Name = "radioButtonDropAngle";
            this.radioButtonDropAngle.UseVisualStyleBackColor = false;
            // 
            // radioButtonDropDip
            // 
            resources.ApplyResources(this.radioButtonDropDip, "radioButtonDropDip");
            this.radioButtonDropDip.BackColor = System.Drawing.Color.White;
            this.radioButtonDropDip.Checked = true;
            this.radioButtonDropDip.Name = "radioButtonDropDip";
            this.radioButtonDropDip.TabStop = true;
            this.radioButtonDropDip.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BLASTPlanSystem.Properties.Resources.BitmapDipOrAngle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBoxDefaultStartupNewDocumentType
            // 
            this.groupBoxDefaultStartupNewDocumentType.Controls.Add(this.radioButtonAGElectronic);
            this.groupBoxDefaultStartupNewDocumentType.Controls.Add(this.radioButtonAGNonElectric);
            resources.ApplyResources(this.groupBoxDefaultStartupNewDocumentType, "groupBoxDefaultStartupNewDocumentType");
            this.groupBoxDefaultStartupNewDocumentType.Name = "groupBoxDefaultStartupNewDocumentType";
            this.groupBoxDefaultStartupNewDocumentType.TabStop = false;
            // 
            // radioButtonAGElectronic
            // 
            resources.ApplyResources(this.radioButtonAGElectronic, "radioButtonAGElectronic");
            this.radioButtonAGElectronic.Name = "radioButtonAGElectronic";
            this.radioButtonAGElectronic.TabStop = true;
            this.radioButtonAGElectronic.UseVisualStyleBackColor = true;
            // 
            // radioButtonAGNonElectric
            // 
            resources.ApplyResources(this.radioButtonAGNonElectric, "radioButtonAGNonElectric");
            this.radioButtonAGNonElectric.Name = "radioButtonAGNonElectric";
            this.radioButtonAGNonElectric.TabStop = true;
            this.radioButtonAGNonElectric.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxDefaultMeasurementUnits
            // 
            this.comboBoxDefaultMeasurementUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultMeasurementUnits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDefaultMeasurementUnits, "comboBoxDefaultMeasurementUnits");
            this.comboBoxDefaultMeasurementUnits.Name = "comboBoxDefaultMeasurementUnits";
            // 
            // ultraTabPageControlSelectNonElectricProductRanges
            // 
            this.ultraTabPageControlSelectNonElectricProductRanges.Controls.Add(this.label4);
            this.ultraTabPageControlSelectNonElectricProductRanges.Controls.Add(this.label11);
            this.ultraTabPageControlSelectNonElectricProductRanges.Controls.Add(this.checkedListBoxAvailableProductRanges);
            resources.ApplyResources(this.ultraTabPageControlSelectNonElectricProductRanges, "ultraTabPageControlSelectNonElectricProductRanges");
            this.ultraTabPageControlSelectNonElectricProductRanges.Name = "ultraTabPageControlSelectNonElectricProductRanges";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // checkedListBoxAvailableProductRanges
            // 
            resources.ApplyResources(this.checkedListBoxAvailableProductRanges, "checkedListBoxAvailableProductRanges");
            this.checkedListBoxAvailableProductRanges.CheckOnClick = true;
            this.checkedListBoxAvailableProductRanges.FormattingEnabled = true;
            this.checkedListBoxAvailableProductRanges.Name = "checkedListBoxAvailableProductRanges";
            // 
            // ultraTabPageControlSelectElectronicProductRange
            // 
            this.ultraTabPageControlSelectElectronicProductRange.Controls.Add(this.tableLayoutPanel1);
            this.ultraTabPageControlSelectElectronicProductRange.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraTabPageControlSelectElectronicProductRange, "ultraTabPageControlSelectElectronicProductRange");
            this.ultraTabPageControlSelectElectronicProductRange.Name = "ultraTabPageControlSelectElectronicProductRange";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.rbElectronicTeldaRia);
            this.flowLayoutPanel1.Controls.Add(this.flDBHardware);
            this.flowLayoutPanel1.Controls.Add(this.rbElectronicZenneVia);
            this.flowLayoutPanel1.Controls.Add(this.rbElectronicGalmevo);
            this.flowLayoutPanel1.Controls.Add(this.flGalmevoHardware);
            this.flowLayoutPanel1.Controls.Add(this.rbElectronicQuaronex);
            this.flowLayoutPanel1.Controls.Add(this.flQuaronexHardware);
            this.flowLayoutPanel1.Controls.Add(this.rbElectronicOther);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // rbElectronicTeldaRia
            // 
            resources.ApplyResources(this.rbElectronicTeldaRia, "rbElectronicTeldaRia");
            this.rbElectronicTeldaRia.Checked = true;
            this.rbElectronicTeldaRia.Name = "rbElectronicTeldaRia";
            this.rbElectronicTeldaRia.TabStop = true;
            this.rbElectronicTeldaRia.UseVisualStyleBackColor = true;
            this.rbElectronicTeldaRia.CheckedChanged += new System.EventHandler(this.rbElectronicTeldaRia_CheckedChanged);
            // 
            // flDBHardware
            // 
            resources.ApplyResources(this.flDBHardware, "flDBHardware");
            this.flDBHardware.Controls.Add(this.label10);
            this.flDBHardware.Controls.Add(this.cbDBSystemType);
            this.flDBHardware.Name = "flDBHardware";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cbDBSystemType
            // 
            resources.ApplyResources(this.cbDBSystemType, "cbDBSystemType");
            this.cbDBSystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDBSystemType.FormattingEnabled = true;
            this.cbDBSystemType.Name = "cbDBSystemType";
            // 
            // rbElectronicZenneVia
            // 
            resources.ApplyResources(this.rbElectronicZenneVia, "rbElectronicZenneVia");
            this.rbElectronicZenneVia.Name = "rbElectronicZenneVia";
            this.rbElectronicZenneVia.UseVisualStyleBackColor = true;
            // 
            // rbElectronicGalmevo
            // 
            resources.ApplyResources(this.rbElectronicGalmevo, "rbElectronicGalmevo");
            this.rbElectronicGalmevo.Name = "rbElectronicGalmevo";
            this.rbElectronicGalmevo.UseVisualStyleBackColor = true;
            this.rbElectronicGalmevo.CheckedChanged += new System.EventHandler(this.rbElectronicGalmevo_CheckedChanged);
            // 
            // flGalmevoHardware
            // 
            resources.ApplyResources(this.flGalmevoHardware, "flGalmevoHardware");
            this.flGalmevoHardware.Controls.Add(this.label9);
            this.flGalmevoHardware.Controls.Add(this.cbGalmevoBlaster);
            this.flGalmevoHardware.Name = "flGalmevoHardware";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbGalmevoBlaster
            // 
            resources.ApplyResources(this.cbGalmevoBlaster, "cbGalmevoBlaster");
            this.cbGalmevoBlaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGalmevoBlaster.FormattingEnabled = true;
            this.cbGalmevoBlaster.Name = "cbGalmevoBlaster";
            // 
            // rbElectronicQuaronex
            // 
            resources.ApplyResources(this.rbElectronicQuaronex, "rbElectronicQuaronex");
            this.rbElectronicQuaronex.Name = "rbElectronicQuaronex";
            this.rbElectronicQuaronex.UseVisualStyleBackColor = true;
            this.rbElectronicQuaronex.CheckedChanged += new System.EventHandler(this.rbElectronicQuaronex_CheckedChanged);
            // 
            // flQuaronexHardware
            // 
            resources.ApplyResources(this.flQuaronexHardware, "flQuaronexHardware");
            this.flQuaronexHardware.Controls.Add(this.label15);
            this.flQuaronexHardware.Controls.Add(this.cbQuaronexConfiguration);
            this.flQuaronexHardware.Name = "flQuaronexHardware";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cbQuaronexConfiguration
            // 
            resources.ApplyResources(this.cbQuaronexConfiguration, "cbQuaronexConfiguration");
            this.cbQuaronexConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuaronexConfiguration.FormattingEnabled = true;
            this.cbQuaronexConfiguration.Name = "cbQuaronexConfiguration";
            // 
            // rbElectronicOther
            // 
            resources.ApplyResources(this.rbElectronicOther, "rbElectronicOther");
            this.rbElectronicOther.Name = "rbElectronicOther";
            this.rbElectronicOther.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonNext);
            this.panel1.Controls.Add(this.buttonPrevious);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // ultraTabPageControlHoleDefaults
            // 
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.label5);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.pictureBoxDipOrAngle);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.comboBoxVdColorHoleColour);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel16);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.imageComboBoxIconType);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorHoleDrop);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel15);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorBearing);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel13);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel14);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorHoleLength);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabelLengthUnits);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel12);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabelSpacingUnits);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabelBurdenUnits);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel7);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel5);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.comboBoxHoleSize);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraGroupBoxPatternType);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorRows);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorColumns);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorSpacing);
            this.ultraTabPageControlHoleDefaults.Controls.Add(this.ultraNumericEditorBurden);
            resources.ApplyResources(this.ultraTabPageControlHoleDefaults, "ultraTabPageControlHoleDefaults");
            this.ultraTabPageControlHoleDefaults.Name = "ultraTabPageControlHoleDefaults";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBoxDipOrAngle
            // 
            this.pictureBoxDipOrAngle.Image = global::BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
            resources.ApplyResources(this.pictureBoxDipOrAngle, "pictureBoxDipOrAngle");
            this.pictureBoxDipOrAngle.Name = "pictureBoxDipOrAngle";
            this.pictureBoxDipOrAngle.TabStop = false;
            // 
            // comboBoxVdColorHoleColour
            // 
            this.comboBoxVdColorHoleColour.Converter = vdColorExpandableConverter1;
            this.comboBoxVdColorHoleColour.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxVdColorHoleColour.Editor = vdColorEditor1;
            resources.ApplyResources(this.comboBoxVdColorHoleColour, "comboBoxVdColorHoleColour");
            this.comboBoxVdColorHoleColour.Name = "comboBoxVdColorHoleColour";
            // 
            // ultraLabel16
            // 
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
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
            // ultraNumericEditorHoleDrop
            // 
            this.ultraNumericEditorHoleDrop.FormatString = "##0.0";
            resources.ApplyResources(this.ultraNumericEditorHoleDrop, "ultraNumericEditorHoleDrop");
            this.ultraNumericEditorHoleDrop.MaxValue = 90;
            this.ultraNumericEditorHoleDrop.MinValue = 0;
            this.ultraNumericEditorHoleDrop.Name = "ultraNumericEditorHoleDrop";
            this.ultraNumericEditorHoleDrop.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorHoleDrop.PromptChar = ' ';
            this.ultraNumericEditorHoleDrop.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorHoleDrop.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorHoleDrop.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
            // 
            // ultraNumericEditorBearing
            // 
            this.ultraNumericEditorBearing.FormatString = "##0.0";
            resources.ApplyResources(this.ultraNumericEditorBearing, "ultraNumericEditorBearing");
            this.ultraNumericEditorBearing.MaxValue = 359.9;
            this.ultraNumericEditorBearing.MinValue = 0;
            this.ultraNumericEditorBearing.Name = "ultraNumericEditorBearing";
            this.ultraNumericEditorBearing.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorBearing.PromptChar = ' ';
            this.ultraNumericEditorBearing.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorBearing.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorBearing.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraLabel13
            // 
            resources.ApplyResources(this.ultraLabel13, "ultraLabel13");
            this.ultraLabel13.Name = "ultraLabel13";
            // 
            // ultraLabel14
            // 
            resources.ApplyResources(this.ultraLabel14, "ultraLabel14");
            this.ultraLabel14.Name = "ultraLabel14";
            // 
            // ultraNumericEditorHoleLength
            // 
            this.ultraNumericEditorHoleLength.FormatString = "#######0.00";
            resources.ApplyResources(this.ultraNumericEditorHoleLength, "ultraNumericEditorHoleLength");
            this.ultraNumericEditorHoleLength.MaxValue = 500;
            this.ultraNumericEditorHoleLength.MinValue = 0.1;
            this.ultraNumericEditorHoleLength.Name = "ultraNumericEditorHoleLength";
            this.ultraNumericEditorHoleLength.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorHoleLength.PromptChar = ' ';
            this.ultraNumericEditorHoleLength.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorHoleLength.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorHoleLength.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraLabelLengthUnits
            // 
            resources.ApplyResources(this.ultraLabelLengthUnits, "ultraLabelLengthUnits");
            this.ultraLabelLengthUnits.Name = "ultraLabelLengthUnits";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ultraLabelSpacingUnits
            // 
            resources.ApplyResources(this.ultraLabelSpacingUnits, "ultraLabelSpacingUnits");
            this.ultraLabelSpacingUnits.Name = "ultraLabelSpacingUnits";
            // 
            // ultraLabelBurdenUnits
            // 
            resources.ApplyResources(this.ultraLabelBurdenUnits, "ultraLabelBurdenUnits");
            this.ultraLabelBurdenUnits.Name = "ultraLabelBurdenUnits";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // comboBoxHoleSize
            // 
            this.comboBoxHoleSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHoleSize.FormattingEnabled = true;
            this.comboBoxHoleSize.Items.AddRange(new object[] {
            resources.GetString("comboBoxHoleSize.Items"),
            resources.GetString("comboBoxHoleSize.Items1"),
            resources.GetString("comboBoxHoleSize.Items2"),
            resources.GetString("comboBoxHoleSize.Items3"),
            resources.GetString("comboBoxHoleSize.Items4"),
            resources.GetString("comboBoxHoleSize.Items5"),
            resources.GetString("comboBoxHoleSize.Items6"),
            resources.GetString("comboBoxHoleSize.Items7"),
            resources.GetString("comboBoxHoleSize.Items8"),
            resources.GetString("comboBoxHoleSize.Items9"),
            resources.GetString("comboBoxHoleSize.Items10"),
            resources.GetString("comboBoxHoleSize.Items11"),
            resources.GetString("comboBoxHoleSize.Items12"),
            resources.GetString("comboBoxHoleSize.Items13"),
            resources.GetString("comboBoxHoleSize.Items14"),
            resources.GetString("comboBoxHoleSize.Items15"),
            resources.GetString("comboBoxHoleSize.Items16"),
            resources.GetString("comboBoxHoleSize.Items17")});
            resources.ApplyResources(this.comboBoxHoleSize, "comboBoxHoleSize");
            this.comboBoxHoleSize.Name = "comboBoxHoleSize";
            // 
            // ultraGroupBoxPatternType
            // 
            this.ultraGroupBoxPatternType.Controls.Add(this.pictureBoxPatternSquare);
            this.ultraGroupBoxPatternType.Controls.Add(this.pictureBoxPatternStaggerRight);
            this.ultraGroupBoxPatternType.Controls.Add(this.pictureBoxPatternStaggerLeft);
            this.ultraGroupBoxPatternType.Controls.Add(this.radioButtonPatternStaggerRight);
            this.ultraGroupBoxPatternType.Controls.Add(this.radioButtonPatternStaggerLeft);
            this.ultraGroupBoxPatternType.Controls.Add(this.radioButtonPatternSquare);
            resources.ApplyResources(this.ultraGroupBoxPatternType, "ultraGroupBoxPatternType");
            this.ultraGroupBoxPatternType.Name = "ultraGroupBoxPatternType";
            // 
            // pictureBoxPatternSquare
            // 
            this.pictureBoxPatternSquare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPatternSquare.Image = global::BLASTPlanSystem.Properties.Resources.HolePatternSquare;
            resources.ApplyResources(this.pictureBoxPatternSquare, "pictureBoxPatternSquare");
            this.pictureBoxPatternSquare.Name = "pictureBoxPatternSquare";
            this.pictureBoxPatternSquare.TabStop = false;
            // 
            // pictureBoxPatternStaggerRight
            // 
            this.pictureBoxPatternStaggerRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPatternStaggerRight.Image = global::BLASTPlanSystem.Properties.Resources.HolePatternStaggerRight;
            resources.ApplyResources(this.pictureBoxPatternStaggerRight, "pictureBoxPatternStaggerRight");
            this.pictureBoxPatternStaggerRight.Name = "pictureBoxPatternStaggerRight";
            this.pictureBoxPatternStaggerRight.TabStop = false;
            // 
            // pictureBoxPatternStaggerLeft
            // 
            this.pictureBoxPatternStaggerLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPatternStaggerLeft.Image = global::BLASTPlanSystem.Properties.Resources.HolePatternStaggerLeft;
            resources.ApplyResources(this.pictureBoxPatternStaggerLeft, "pictureBoxPatternStaggerLeft");
            this.pictureBoxPatternStaggerLeft.Name = "pictureBoxPatternStaggerLeft";
            this.pictureBoxPatternStaggerLeft.TabStop = false;
            // 
            // radioButtonPatternStaggerRight
            // 
            resources.ApplyResources(this.radioButtonPatternStaggerRight, "radioButtonPatternStaggerRight");
            this.radioButtonPatternStaggerRight.Name = "radioButtonPatternStaggerRight";
            this.radioButtonPatternStaggerRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonPatternStaggerLeft
            // 
            resources.ApplyResources(this.radioButtonPatternStaggerLeft, "radioButtonPatternStaggerLeft");
            this.radioButtonPatternStaggerLeft.Name = "radioButtonPatternStaggerLeft";
            this.radioButtonPatternStaggerLeft.TabStop = true;
            this.radioButtonPatternStaggerLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonPatternSquare
            // 
            this.radioButtonPatternSquare.Checked = true;
            resources.ApplyResources(this.radioButtonPatternSquare, "radioButtonPatternSquare");
            this.radioButtonPatternSquare.Name = "radioButtonPatternSquare";
            this.radioButtonPatternSquare.TabStop = true;
            this.radioButtonPatternSquare.UseVisualStyleBackColor = true;
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraNumericEditorRows
            // 
            this.ultraNumericEditorRows.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorRows, "ultraNumericEditorRows");
            this.ultraNumericEditorRows.MaxValue = 52;
            this.ultraNumericEditorRows.MinValue = 1;
            this.ultraNumericEditorRows.Name = "ultraNumericEditorRows";
            this.ultraNumericEditorRows.PromptChar = ' ';
            this.ultraNumericEditorRows.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorRows.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorRows.Value = 1;
            this.ultraNumericEditorRows.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorRows.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraNumericEditorColumns
            // 
            this.ultraNumericEditorColumns.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorColumns, "ultraNumericEditorColumns");
            this.ultraNumericEditorColumns.MaxValue = 9999;
            this.ultraNumericEditorColumns.MinValue = 1;
            this.ultraNumericEditorColumns.Name = "ultraNumericEditorColumns";
            this.ultraNumericEditorColumns.PromptChar = ' ';
            this.ultraNumericEditorColumns.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorColumns.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorColumns.Value = 1;
            this.ultraNumericEditorColumns.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorColumns.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraNumericEditorSpacing
            // 
            this.ultraNumericEditorSpacing.FormatString = "#######0.00";
            resources.ApplyResources(this.ultraNumericEditorSpacing, "ultraNumericEditorSpacing");
            this.ultraNumericEditorSpacing.MaxValue = 20;
            this.ultraNumericEditorSpacing.MinValue = 0.01;
            this.ultraNumericEditorSpacing.Name = "ultraNumericEditorSpacing";
            this.ultraNumericEditorSpacing.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorSpacing.PromptChar = ' ';
            this.ultraNumericEditorSpacing.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorSpacing.Value = 1D;
            this.ultraNumericEditorSpacing.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorSpacing.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraNumericEditorBurden
            // 
            this.ultraNumericEditorBurden.FormatString = "#######0.00";
            resources.ApplyResources(this.ultraNumericEditorBurden, "ultraNumericEditorBurden");
            this.ultraNumericEditorBurden.MaxValue = 20;
            this.ultraNumericEditorBurden.MinValue = 0.01;
            this.ultraNumericEditorBurden.Name = "ultraNumericEditorBurden";
            this.ultraNumericEditorBurden.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorBurden.PromptChar = ' ';
            this.ultraNumericEditorBurden.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextItem;
            this.ultraNumericEditorBurden.Value = 1D;
            this.ultraNumericEditorBurden.Click += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            this.ultraNumericEditorBurden.Enter += new System.EventHandler(this.ultraNumericEditor_ClickOrEnter);
            // 
            // ultraTabPageControlDefaultInHoleProduct
            // 
            this.ultraTabPageControlDefaultInHoleProduct.Controls.Add(this.label2);
            this.ultraTabPageControlDefaultInHoleProduct.Controls.Add(this.textBoxSelectedProduct);
            this.ultraTabPageControlDefaultInHoleProduct.Controls.Add(this.userControlSelectProductDefaultInHoleProduct);
            resources.ApplyResources(this.ultraTabPageControlDefaultInHoleProduct, "ultraTabPageControlDefaultInHoleProduct");
            this.ultraTabPageControlDefaultInHoleProduct.Name = "ultraTabPageControlDefaultInHoleProduct";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxSelectedProduct
            // 
            resources.ApplyResources(this.textBoxSelectedProduct, "textBoxSelectedProduct");
            this.textBoxSelectedProduct.Name = "textBoxSelectedProduct";
            this.textBoxSelectedProduct.ReadOnly = true;
            this.textBoxSelectedProduct.TabStop = false;
            // 
            // userControlSelectProductDefaultInHoleProduct
            // 
            resources.ApplyResources(this.userControlSelectProductDefaultInHoleProduct, "userControlSelectProductDefaultInHoleProduct");
            this.userControlSelectProductDefaultInHoleProduct.Name = "userControlSelectProductDefaultInHoleProduct";
            this.userControlSelectProductDefaultInHoleProduct.OnRowSelect = null;
            // 
            // ultraTabPageControlHoleTieProducts
            // 
            this.ultraTabPageControlHoleTieProducts.Controls.Add(this.panel3);
            this.ultraTabPageControlHoleTieProducts.Controls.Add(this.label7);
            this.ultraTabPageControlHoleTieProducts.Controls.Add(this.label6);
            resources.ApplyResources(this.ultraTabPageControlHoleTieProducts, "ultraTabPageControlHoleTieProducts");
            this.ultraTabPageControlHoleTieProducts.Name = "ultraTabPageControlHoleTieProducts";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.componentProductButton5);
            this.panel3.Controls.Add(this.componentProductButton1);
            this.panel3.Controls.Add(this.componentProductButton8);
            this.panel3.Controls.Add(this.componentProductButton2);
            this.panel3.Controls.Add(this.componentProductButton7);
            this.panel3.Controls.Add(this.componentProductButton3);
            this.panel3.Controls.Add(this.componentProductButton6);
            this.panel3.Controls.Add(this.componentProductButton4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // componentProductButton5
            // 
            this.componentProductButton5.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton5, "componentProductButton5");
            this.componentProductButton5.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton5.Checked = true;
            this.componentProductButton5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton5.ContextMenuStrip = this.contextMenuStrip5;
            this.componentProductButton5.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton5.Name = "componentProductButton5";
            this.componentProductButton5.PassedProductDataset = null;
            this.componentProductButton5.ProductId = "";
            this.componentProductButton5.ProductRangeId = "";
            this.componentProductButton5.ProductTypeId = "";
            this.componentProductButton5.UsePassedDataset = true;
            this.componentProductButton5.UseVisualStyleBackColor = false;
            this.componentProductButton5.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip5
            // 
            this.contextMenuStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.contextMenuStrip5.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip5, "contextMenuStrip5");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // componentProductButton1
            // 
            this.componentProductButton1.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton1, "componentProductButton1");
            this.componentProductButton1.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton1.Checked = true;
            this.componentProductButton1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton1.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton1.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton1.Name = "componentProductButton1";
            this.componentProductButton1.PassedProductDataset = null;
            this.componentProductButton1.ProductId = "";
            this.componentProductButton1.ProductRangeId = "";
            this.componentProductButton1.ProductTypeId = "";
            this.componentProductButton1.UsePassedDataset = true;
            this.componentProductButton1.UseVisualStyleBackColor = false;
            this.componentProductButton1.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearProductToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // clearProductToolStripMenuItem
            // 
            this.clearProductToolStripMenuItem.Name = "clearProductToolStripMenuItem";
            resources.ApplyResources(this.clearProductToolStripMenuItem, "clearProductToolStripMenuItem");
            this.clearProductToolStripMenuItem.Click += new System.EventHandler(this.clearProductToolStripMenuItem_Click);
            // 
            // componentProductButton8
            // 
            this.componentProductButton8.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton8, "componentProductButton8");
            this.componentProductButton8.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton8.Checked = true;
            this.componentProductButton8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton8.ContextMenuStrip = this.contextMenuStrip8;
            this.componentProductButton8.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton8.Name = "componentProductButton8";
            this.componentProductButton8.PassedProductDataset = null;
            this.componentProductButton8.ProductId = "";
            this.componentProductButton8.ProductRangeId = "";
            this.componentProductButton8.ProductTypeId = "";
            this.componentProductButton8.UsePassedDataset = true;
            this.componentProductButton8.UseVisualStyleBackColor = false;
            this.componentProductButton8.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip8
            // 
            this.contextMenuStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7});
            this.contextMenuStrip8.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip8, "contextMenuStrip8");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // componentProductButton2
            // 
            this.componentProductButton2.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton2, "componentProductButton2");
            this.componentProductButton2.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton2.Checked = true;
            this.componentProductButton2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton2.ContextMenuStrip = this.contextMenuStrip2;
            this.componentProductButton2.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton2.Name = "componentProductButton2";
            this.componentProductButton2.PassedProductDataset = null;
            this.componentProductButton2.ProductId = "";
            this.componentProductButton2.ProductRangeId = "";
            this.componentProductButton2.ProductTypeId = "";
            this.componentProductButton2.UsePassedDataset = true;
            this.componentProductButton2.UseVisualStyleBackColor = false;
            this.componentProductButton2.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // componentProductButton7
            // 
            this.componentProductButton7.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton7, "componentProductButton7");
            this.componentProductButton7.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton7.Checked = true;
            this.componentProductButton7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton7.ContextMenuStrip = this.contextMenuStrip7;
            this.componentProductButton7.ForeColor = System.Drawing.Color.White;
            this.componentProductButton7.Name = "componentProductButton7";
            this.componentProductButton7.PassedProductDataset = null;
            this.componentProductButton7.ProductId = "";
            this.componentProductButton7.ProductRangeId = "";
            this.componentProductButton7.ProductTypeId = "";
            this.componentProductButton7.UsePassedDataset = true;
            this.componentProductButton7.UseVisualStyleBackColor = false;
            this.componentProductButton7.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip7
            // 
            this.contextMenuStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6});
            this.contextMenuStrip7.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip7, "contextMenuStrip7");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // componentProductButton3
            // 
            this.componentProductButton3.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton3, "componentProductButton3");
            this.componentProductButton3.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton3.Checked = true;
            this.componentProductButton3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton3.ContextMenuStrip = this.contextMenuStrip3;
            this.componentProductButton3.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton3.Name = "componentProductButton3";
            this.componentProductButton3.PassedProductDataset = null;
            this.componentProductButton3.ProductId = "";
            this.componentProductButton3.ProductRangeId = "";
            this.componentProductButton3.ProductTypeId = "";
            this.componentProductButton3.UsePassedDataset = true;
            this.componentProductButton3.UseVisualStyleBackColor = false;
            this.componentProductButton3.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip3, "contextMenuStrip3");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // componentProductButton6
            // 
            this.componentProductButton6.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton6, "componentProductButton6");
            this.componentProductButton6.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton6.Checked = true;
            this.componentProductButton6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton6.ContextMenuStrip = this.contextMenuStrip6;
            this.componentProductButton6.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton6.Name = "componentProductButton6";
            this.componentProductButton6.PassedProductDataset = null;
            this.componentProductButton6.ProductId = "";
            this.componentProductButton6.ProductRangeId = "";
            this.componentProductButton6.ProductTypeId = "";
            this.componentProductButton6.UsePassedDataset = true;
            this.componentProductButton6.UseVisualStyleBackColor = false;
            this.componentProductButton6.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip6
            // 
            this.contextMenuStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5});
            this.contextMenuStrip6.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip6, "contextMenuStrip6");
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // componentProductButton4
            // 
            this.componentProductButton4.AllowDrop = true;
            resources.ApplyResources(this.componentProductButton4, "componentProductButton4");
            this.componentProductButton4.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton4.Checked = true;
            this.componentProductButton4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.componentProductButton4.ContextMenuStrip = this.contextMenuStrip4;
            this.componentProductButton4.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton4.Name = "componentProductButton4";
            this.componentProductButton4.PassedProductDataset = null;
            this.componentProductButton4.ProductId = "";
            this.componentProductButton4.ProductRangeId = "";
            this.componentProductButton4.ProductTypeId = "";
            this.componentProductButton4.UsePassedDataset = true;
            this.componentProductButton4.UseVisualStyleBackColor = false;
            this.componentProductButton4.Click += new System.EventHandler(this.componentProductButton_Click);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3});
            this.contextMenuStrip4.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip4, "contextMenuStrip4");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ultraTabControlSetupWizard
            // 
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlBasicSettings);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlSelectNonElectricProductRanges);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlHoleDefaults);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlDefaultInHoleProduct);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlHoleTieProducts);
            this.ultraTabControlSetupWizard.Controls.Add(this.ultraTabPageControlSelectElectronicProductRange);
            resources.ApplyResources(this.ultraTabControlSetupWizard, "ultraTabControlSetupWizard");
            this.ultraTabControlSetupWizard.Name = "ultraTabControlSetupWizard";
            this.ultraTabControlSetupWizard.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panel1});
            this.ultraTabControlSetupWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlSetupWizard.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControlSetupWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005Toolbox;
            ultraTab1.TabPage = this.ultraTabPageControlBasicSettings;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab4.TabPage = this.ultraTabPageControlSelectNonElectricProductRanges;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab3.TabPage = this.ultraTabPageControlSelectElectronicProductRange;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab5.TabPage = this.ultraTabPageControlHoleDefaults;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab6.TabPage = this.ultraTabPageControlDefaultInHoleProduct;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab2.TabPage = this.ultraTabPageControlHoleTieProducts;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            this.ultraTabControlSetupWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab4,
            ultraTab3,
            ultraTab5,
            ultraTab6,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // formStartupWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.ultraTabControlSetupWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formStartupWizard";
            this.Load += new System.EventHandler(this.formStartupWizard_Load);
            this.ultraTabPageControlBasicSettings.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBoxDropType.ResumeLayout(false);
            this.groupBoxDropType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxDefaultStartupNewDocumentType.ResumeLayout(false);
            this.groupBoxDefaultStartupNewDocumentType.PerformLayout();
            this.ultraTabPageControlSelectNonElectricProductRanges.ResumeLayout(false);
            this.ultraTabPageControlSelectNonElectricProductRanges.PerformLayout();
            this.ultraTabPageControlSelectElectronicProductRange.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flDBHardware.ResumeLayout(false);
            this.flDBHardware.PerformLayout();
            this.flGalmevoHardware.ResumeLayout(false);
            this.flGalmevoHardware.PerformLayout();
            this.flQuaronexHardware.ResumeLayout(false);
            this.flQuaronexHardware.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ultraTabPageControlHoleDefaults.ResumeLayout(false);
            this.ultraTabPageControlHoleDefaults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPatternType)).EndInit();
            this.ultraGroupBoxPatternType.ResumeLayout(false);
            this.ultraGroupBoxPatternType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternSquare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).EndInit();
            this.ultraTabPageControlDefaultInHoleProduct.ResumeLayout(false);
            this.ultraTabPageControlDefaultInHoleProduct.PerformLayout();
            this.ultraTabPageControlHoleTieProducts.ResumeLayout(false);
            this.ultraTabPageControlHoleTieProducts.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.contextMenuStrip5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip8.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip7.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip6.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlSetupWizard)).EndInit();
            this.ultraTabControlSetupWizard.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region UltraNumericEditor Selection
        /// <summary>
        /// On click or enter called sets the selection to the full text so the user doesn't have to select the text
        /// </summary>
        private void ultraNumericEditor_ClickOrEnter(object sender, System.EventArgs e)
        {
            (sender as Infragistics.Win.UltraWinEditors.UltraNumericEditor).SelectAll();
        }
        #endregion

        #region Form Setup and Save Functions
        /// <summary>
        /// Runs when the form is first shown; the DesignMode check keeps the designer from loading
        /// datasets or settings.
        /// </summary>
        private void formStartupWizard_Load(object sender, EventArgs e)    {
            if (!this.DesignMode)   {
                // Datasets must be loaded before any page setup, because later pages read
                // ProductRange rows and ProductData from GlobalDataSets.
                BLASTPlanSystem.Datasets.GlobalDataSets.InitialiseDatasets();
                // Only the first page is set up here. Every later page is set up by
                // buttonNext_Click just before it is shown, so it picks up the settings saved by
                // the pages before it.
                ultraTabPageControlBasicSettings_SetupPage(); // Setup the Basic Settings First Page
                // No page comes before the first one.
                buttonPrevious.Enabled = false;
            }
        }

        /// <summary>
        /// Steps back one page without validating or saving the page being left, and without
        /// re-running the setup of the page it returns to, so that page keeps its controls as the
        /// user left them. Edits on the page being left are not kept: the next time Next reaches
        /// it, its setup reloads it from GlobalSettings. For example, products picked on the tie
        /// products page and then left with Previous are reloaded from HoleTieProductsArray when
        /// that page is reached again.
        /// </summary>
        private void buttonPrevious_Click(object sender, EventArgs e) {
            // On the first page there is nowhere to go back to, so this branch only resets the
            // buttons.
            if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlBasicSettings) {
                buttonPrevious.Enabled = false;
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectNonElectricProductRanges)   {
                buttonPrevious.Enabled = false;
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                // This returns to the first page, which is why Previous is disabled just above.
                this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlBasicSettings.Tab;

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectElectronicProductRange)    {
                buttonPrevious.Enabled = true;
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlSelectNonElectricProductRanges.Tab;
      
            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleDefaults)  {
                buttonPrevious.Enabled = true;
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                // Must match the licence test in buttonNext_Click. When electronic products are
                // licensed, the electronic page sits between the range page and the hole page;
                // otherwise hole defaults follows the non-electric range page directly.
                if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards) {
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlSelectElectronicProductRange.Tab;
                } else {
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlSelectNonElectricProductRanges.Tab;
                }

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlDefaultInHoleProduct)  {
                buttonPrevious.Enabled = true;
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlHoleDefaults.Tab;

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleTieProducts)    {
                buttonPrevious.Enabled = true;
                // Leaving the last page turns the Finish label back into Next.
                buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlDefaultInHoleProduct.Tab;

            }
        }

        /// <summary>
        /// Validates the page being left, and only if that succeeds sets up and shows the following
        /// page. Validators copy page values into GlobalSettings as they run, so the settings
        /// change page by page rather than only at Finish. A failing validator shows its own
        /// message and the wizard stays on the same page.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)  {
            // Stays false if the selected page matches none of the branches, so Next then does
            // nothing.
            bool ok = false;
            if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlBasicSettings) {
                ok = ultraTabPageControlBasicSettings_ValidateTabPageSettings();

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectNonElectricProductRanges) {
                ok = ultraTabPageControlSelectNonElectricProductRanges_ValidateTabPageSettings();

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectElectronicProductRange)  {
                ok = ultraTabPageControlSelectElectronicProductRange_ValidateTabPageSettings();

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleDefaults) {
                ok = ultraTabPageControlHoleDefaults_ValidateTabPageSettings();

            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlDefaultInHoleProduct) {
                ok = ultraTabPageControlDefaultInHoleProduct_ValidateTabPageSettings();


            } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleTieProducts) {
                // This is the last page's validator; success here leads to DoFinish below.
                ok = ultraTabPageControlHoleTieProducts_ValidateTabPageSettings();
            }

            // Each setup call comes before SelectedTab changes, so the page is filled before it
            // becomes visible.
            if (ok) {
                if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlBasicSettings) {
                    // Rebuilt on every forward visit, so the check marks reflect
                    // ExcludedProductRanges as last saved.
                    ultraTabPageControlSelectNonElectricProductRanges_SetupPage();
                    buttonPrevious.Enabled = true;
                    buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlSelectNonElectricProductRanges.Tab;

                } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectNonElectricProductRanges) {
                    // The licence flag is read twice here, once to choose which page to fill and
                    // once to choose which tab to show. Both reads must agree for the shown page
                    // to have been set up.
                    if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards) {
                        ultraTabPageControlSelectElectronicProductRange_SetupPage();   
                    } else {
                        ultraTabPageControlHoleDefaults_SetupPage();
                    }
                    buttonPrevious.Enabled = true;
                    buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                    if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards) {
                        this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlSelectElectronicProductRange.Tab;
                    } else {
                        this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlHoleDefaults.Tab;
                    }
                        
                } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlSelectElectronicProductRange) {
                    // Hole defaults is set up here too, so it is filled whichever route led to it.
                    ultraTabPageControlHoleDefaults_SetupPage();
                    buttonPrevious.Enabled = true;
                    buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlHoleDefaults.Tab;

                } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleDefaults) {
                    ultraTabPageControlDefaultInHoleProduct_SetupPage();
                    buttonPrevious.Enabled = true;
                    buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardNextButtonName;
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlDefaultInHoleProduct.Tab;
                
                } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlDefaultInHoleProduct) {
                    // Reloads the eight product buttons from the saved tie products before the
                    // page is shown.
                    ultraTabPageControlHoleTieProducts_SetupPage();
                    buttonPrevious.Enabled = true;
                    // The tie products page is last, so Next now reads Finish; the following click
                    // validates the tie products and calls DoFinish.
                    buttonNext.Text = BLASTPlanSystem.Properties.Resources.StartupWizardFinishButtonName;
                    this.ultraTabControlSetupWizard.SelectedTab = ultraTabPageControlHoleTieProducts.Tab;

                } else if (this.ultraTabControlSetupWizard.SelectedTab.TabPage == ultraTabPageControlHoleTieProducts) {
                    // Reached only after the tie products validator has found at least one product
                    // set.
                    DoFinish();
                }
            }

        }

        /// <summary>
        /// Fills the first page from GlobalSettings: the unit choice, the hole drop type and, when
        /// electronic products are licensed, the default document type.
        /// </summary>
        private void ultraTabPageControlBasicSettings_SetupPage()  {
            comboBoxDefaultMeasurementUnits.Items.Clear();
            comboBoxDefaultMeasurementUnits.Items.Add(BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText);
            comboBoxDefaultMeasurementUnits.Items.Add(BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText);
            // The two items are added metric first, then imperial, so the enum value is used as
            // the index; the validator casts the index back the same way. An enum value of 2 or
            // more would make this assignment throw.
            comboBoxDefaultMeasurementUnits.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits;

            // Drop type is stored as an int: 0 shows as dip and any other value as angle. The
            // validator writes only 0 or 1.
            if (GlobalSettingsManager.GlobalSettings.DefaultHoleDropType == 0)  {
                radioButtonDropDip.Checked = true;
                radioButtonDropAngle.Checked = false;
            } else {
                radioButtonDropDip.Checked = false;
                radioButtonDropAngle.Checked = true;
            }

            // Only the two surface document types are mapped. Any other stored type leaves both
            // radios in their designer state, which is unchecked.
            if (GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)     {
                radioButtonAGNonElectric.Checked = true;
                radioButtonAGElectronic.Checked = false;
            } else if (GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic)   {
                radioButtonAGNonElectric.Checked = false;
                radioButtonAGElectronic.Checked = true;
            }

            // Without the licence the choice is forced to non-electric and the group is hidden, so
            // the validator saves SurfaceNonElectric whatever was stored.
            if (!BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards) {
                this.radioButtonAGNonElectric.Checked = true;
                this.radioButtonAGElectronic.Checked = false;
                this.radioButtonAGElectronic.Enabled = false;
                this.groupBoxDefaultStartupNewDocumentType.Visible = false;
            }
        }

        /// <summary>
        /// Lists the ranges from both the fixed product data and its override table, each one
        /// checked unless its id is in ExcludedProductRanges.
        /// </summary>
        private void ultraTabPageControlSelectNonElectricProductRanges_SetupPage() {
            checkedListBoxAvailableProductRanges.Items.Clear();

            foreach (BLASTPlanSystem.Datasets.DSProduct.ProductRangeRow row in BLASTPlanSystem.Datasets.GlobalDataSets.DefaultFixedProductData.ProductRange.Rows) {
                // Array.IndexOf returns -1 for an id that is not in the exclusion list, so "< 0"
                // means the range is included. ExcludedProductRanges must not be null, because
                // Array.IndexOf throws on a null array.
                checkedListBoxAvailableProductRanges.Items.Add(row.ProductRangeId + " - " + row.ProductRangeName, (Array.IndexOf(GlobalSettingsManager.GlobalSettings.ExcludedProductRanges, row.ProductRangeId) < 0));
            }

            // Override rows are appended after the fixed rows; a range id present in both tables
            // appears as two items.
            foreach (BLASTPlanSystem.Datasets.DSProduct.ProductRangeRow row in BLASTPlanSystem.Datasets.GlobalDataSets.DefaultFixedProductDataOverride.ProductRange.Rows) {
                checkedListBoxAvailableProductRanges.Items.Add(row.ProductRangeId + " - " + row.ProductRangeName, (Array.IndexOf(GlobalSettingsManager.GlobalSettings.ExcludedProductRanges, row.ProductRangeId) < 0));
            }
        }

        /// <summary>
        /// Picks the detonator radio from the Show flags, taking the first that is set in the order
        /// TeldaRia, ZenneVia, Galmevo, Quaronex, and otherwise Other. Checking a radio also fires
        /// its CheckedChanged handler, which enables or disables the matching hardware panel.
        /// </summary>
        private void ultraTabPageControlSelectElectronicProductRange_SetupPage()  {
            if (GlobalSettingsManager.GlobalSettings.ShowTeldaRia) {
                this.rbElectronicTeldaRia.Checked = true;
            } else if (GlobalSettingsManager.GlobalSettings.ShowZenneVia) {
                this.rbElectronicZenneVia.Checked = true;
            } else if (GlobalSettingsManager.GlobalSettings.ShowGalmevo) {
                this.rbElectronicGalmevo.Checked = true;
            } else if (GlobalSettingsManager.GlobalSettings.ShowQuaronex) {
                this.rbElectronicQuaronex.Checked = true;
            } else {
                this.rbElectronicOther.Checked = true;
            }
            // These indices assume the enum values line up with the name arrays added in the
            // constructor; a value outside the list throws.
            this.cbGalmevoBlaster.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultGalmevoBlasterType;
            this.cbQuaronexConfiguration.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultQuaronexBlasterType;
            this.cbDBSystemType.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultDBSystemType;

            // The radio chosen above is either one whose Show flag is set, and so stays visible,
            // or Other, which this code never hides.
            this.rbElectronicTeldaRia.Visible = GlobalSettingsManager.GlobalSettings.ShowTeldaRia;
            this.rbElectronicZenneVia.Visible = GlobalSettingsManager.GlobalSettings.ShowZenneVia;
            this.rbElectronicGalmevo.Visible = GlobalSettingsManager.GlobalSettings.ShowGalmevo;
            this.flGalmevoHardware.Visible = GlobalSettingsManager.GlobalSettings.ShowGalmevo;
            this.rbElectronicQuaronex.Visible = GlobalSettingsManager.GlobalSettings.ShowQuaronex;
            this.flQuaronexHardware.Visible = GlobalSettingsManager.GlobalSettings.ShowQuaronex;
        }

        /// <summary>
        /// Fills the hole defaults page. DefaultMeasurementUnits and DefaultHoleDropType were just
        /// saved by the first page's validator, so the unit labels, the diameter list and the dip
        /// or angle picture follow the choices made there.
        /// </summary>
        private void ultraTabPageControlHoleDefaults_SetupPage()  {
            string itemText;
            if (GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)    {
                ultraLabelLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                // Replaces the designer's resource items so the list matches the chosen units;
                // DefaultHoleDiameterIndex is a position in whichever list is loaded.
                this.comboBoxHoleSize.Items.Clear();
                foreach (string text in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersMetricList)  {
                    itemText = text;
                    this.comboBoxHoleSize.Items.Add(itemText);
                }
            } else {
                ultraLabelLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                this.comboBoxHoleSize.Items.Clear();
                foreach (string text in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersFeetList) {
                    itemText = text;
                    this.comboBoxHoleSize.Items.Add(itemText);
                }
            }

            // Builds one blank-text item per image, so item n shows image n; eight images are
            // keyed in the designer.
            this.imageComboBoxIconType.Items.Clear();
            for (int a = 0; a < imageListIconType.Images.Count; a++) {
                BLASTPlanControls.ImageComboBoxItem comboboxitem = new BLASTPlanControls.ImageComboBoxItem();
                comboboxitem.Text = "";
                comboboxitem.ImageIndex = a;
                this.imageComboBoxIconType.Items.Add(comboboxitem);
            }
            // Temporary selections give every control a value before the stored settings are
            // applied below.
            this.comboBoxHoleSize.SelectedIndex = 0;
            // A new palette is set on mHoleColour before it goes into the combo. The combo's value
            // is then cast back to vdColor a few lines below to apply the stored colour.
            this.mHoleColour.Palette = new vdPalette();
            this.comboBoxVdColorHoleColour.Value = mHoleColour;
            this.imageComboBoxIconType.SelectedIndex = 0;

            ultraNumericEditorBurden.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleBurden;
            ultraNumericEditorSpacing.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleSpacing;
            ultraNumericEditorColumns.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleColumns;
            ultraNumericEditorRows.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleRows;
            // The stored index is range-checked because the list length depends on the unit
            // system. With, say, 10 entries loaded, a stored 12 falls back to entry 0.
            int tmp = GlobalSettingsManager.GlobalSettings.DefaultHoleDiameterIndex;
            if ((tmp >= 0) && (tmp < this.comboBoxHoleSize.Items.Count))  {
                this.comboBoxHoleSize.SelectedIndex = tmp;
            } else {
                this.comboBoxHoleSize.SelectedIndex = 0;
            }
            ultraNumericEditorHoleLength.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleLength;
            (comboBoxVdColorHoleColour.Value as vdColor).SystemColor = System.Drawing.Color.FromArgb(GlobalSettingsManager.GlobalSettings.DefaultHoleColour);

            // Values other than the three pattern types fall through the switch and leave
            // whichever radio is already checked, which is Square by default from the designer.
            enumHolePatternType patttern = (enumHolePatternType)GlobalSettingsManager.GlobalSettings.DefaultHolePattern;
            switch (patttern) {
                case enumHolePatternType.Square: {
                    this.radioButtonPatternSquare.Checked = true;
                    break;
                }
                case enumHolePatternType.StaggeredLeft: {
                    this.radioButtonPatternStaggerLeft.Checked = true;
                    break;
                }
                case enumHolePatternType.StaggeredRight: {
                    this.radioButtonPatternStaggerRight.Checked = true;
                    break;
                }
            }

            // Unlike the diameter index, the icon index is not range-checked, so it must lie
            // within the item count built above.
            imageComboBoxIconType.SelectedIndex = GlobalSettingsManager.GlobalSettings.DefaultHoleIcon;
            ultraNumericEditorBearing.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleBearing;
            ultraNumericEditorHoleDrop.Value = GlobalSettingsManager.GlobalSettings.DefaultHoleDrop;
            // 1 means angle, matching the value written by the first page's validator; 0 and any
            // other value show the dip picture.
            if (GlobalSettingsManager.GlobalSettings.DefaultHoleDropType == 1)  {
                pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
            } else {
                pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapDipDisplay;
            }
        }

        /// <summary>
        /// Points the product grid at ProductData, filters it and reselects the stored default
        /// product, so reaching this page shows the last saved choice.
        /// </summary>
        private void ultraTabPageControlDefaultInHoleProduct_SetupPage()  {
            // Removing before adding keeps exactly one ProductSelected subscription, since this
            // setup runs on every forward visit to the page.
            this.userControlSelectProductDefaultInHoleProduct.OnRowSelect -= ProductSelected;
            this.userControlSelectProductDefaultInHoleProduct.OnRowSelect += ProductSelected;
            this.userControlSelectProductDefaultInHoleProduct.bindingSourceProduct.DataSource = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData;
            this.userControlSelectProductDefaultInHoleProduct.ProductSelectionFilterProducts(true, true);
            classHelperFunctions.FilterProductRowsForEmptySubBands(this.userControlSelectProductDefaultInHoleProduct.ultraGridProducts);
            // Looks up the row by range, type and product id, the same three ids the validator
            // stores.
            this.userControlSelectProductDefaultInHoleProduct.FindAndSelectProductRow(GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId);
        }

        /// <summary>
        /// Loads buttons 1 to 8 from HoleTieProductsArray entries 0 to 7. Entries from index 8 on
        /// have no button and are skipped, and if the array is shorter than eight, the remaining
        /// buttons keep their designer values of empty ids.
        /// </summary>
        private void ultraTabPageControlHoleTieProducts_SetupPage() {
            for (int i = 0; i < GlobalSettingsManager.GlobalSettings.HoleTieProductsArray.Length; i++) {
                BLASTPlanSystem.CustomControls.componentProductButton button = null;
                switch (i) {
                    case 0: {
                        button = componentProductButton1;
                        break;
                    }
                    case 1: {
                        button = componentProductButton2;
                        break;
                    }
                    case 2: {
                        button = componentProductButton3;
                        break;
                    }
                    case 3: {
                        button = componentProductButton4;
                        break;
                    }
                    case 4: {
                        button = componentProductButton5;
                        break;
                    }
                    case 5: {
                        button = componentProductButton6;
                        break;
                    }
                    case 6: {
                        button = componentProductButton7;
                        break;
                    }
                    case 7: {
                        button = componentProductButton8;
                        break;
                    }
                }

                if (button != null) {
                    button.PassedProductDataset = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData;
                    button.ProductRangeId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductRangeId;
                    button.ProductTypeId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductTypeId;
                    button.ProductId = GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductId;
                }
            }
        }

        /// <summary>
        /// Callback from the product grid; it builds the read-only summary text, or clears it when
        /// no row is passed.
        /// </summary>
        private void ProductSelected(UltraGridRow selectedRow) {
            if (selectedRow != null) {
                // Example: range R1, type T2 and product P3 with a nominal delay of 25 give "R1 T2
                // P3  Delay: 25 ms". A null id cell becomes an empty string in the concatenation,
                // but a null DelayNominal fails the int cast.
                this.textBoxSelectedProduct.Text = (string)selectedRow.Cells["ProductRangeId"].Value + " " + (string)selectedRow.Cells["ProductTypeId"].Value + " " + (string)selectedRow.Cells["ProductId"].Value + "  Delay: " + ((int)selectedRow.Cells["DelayNominal"].Value).ToString() + " ms";
            } else {
                this.textBoxSelectedProduct.Text = "";
            }
        }

        /// <summary>
        /// Saves the first page; it never rejects, so ok stays true.
        /// </summary>
        private bool ultraTabPageControlBasicSettings_ValidateTabPageSettings()  {
            bool ok = true;
            // Casts the index back to the enum, mirroring the setup that used the enum value as
            // the index.
            GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits = (BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits)this.comboBoxDefaultMeasurementUnits.SelectedIndex;

            // If neither radio is checked, DefaultStartupNewDocumentType keeps its previous value.
            if (this.radioButtonAGNonElectric.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType = BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric;
            } else if (this.radioButtonAGElectronic.Checked)  {
                GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType = BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic;
            }

            if (this.radioButtonDropDip.Checked)  {
                GlobalSettingsManager.GlobalSettings.DefaultHoleDropType = 0;
            } else {
                GlobalSettingsManager.GlobalSettings.DefaultHoleDropType = 1;
            }

            return ok;
        }

        /// <summary>
        /// Stores every unchecked range id as excluded, but only when at least one range is
        /// checked. Otherwise it shows a message, leaves ExcludedProductRanges as it was and blocks
        /// the step.
        /// </summary>
        private bool ultraTabPageControlSelectNonElectricProductRanges_ValidateTabPageSettings() {
            bool ok = true;
            List<string> itemsList = new List<string>();
            int countAdded = 0;
            for (int i = 0; i < this.checkedListBoxAvailableProductRanges.Items.Count; i++) {
                string stagType = (string)this.checkedListBoxAvailableProductRanges.Items[i];
                // The id is the text before the first " - ", so "AB - Long Range" gives "AB". An
                // id that itself contains " - " is cut at that point, and an item without the
                // separator makes Substring throw, because IndexOf returns -1.
                string type = stagType.Substring(0, stagType.IndexOf(" - "));
                if (!this.checkedListBoxAvailableProductRanges.GetItemChecked(i)) {
                    itemsList.Add(type);
                } else {
                    countAdded++;
                }
            }

            // Example: four ranges with one checked give three excluded ids and countAdded 1, so
            // the list is saved. With none checked, countAdded is 0 and the page refuses.
            if (countAdded > 0) {
                GlobalSettingsManager.GlobalSettings.ExcludedProductRanges = itemsList.ToArray();
            } else {
                ok = false;
                MessageBox.Show(BLASTPlanSystem.Properties.Resources.StartupWizardMustHaveProduct);
            }
            return ok;
        }

        /// <summary>
        /// Maps the checked radio to the detonator type, falling back to Other when no named radio
        /// is checked. It saves all three hardware choices whichever radio is checked and never
        /// rejects.
        /// </summary>
        private bool ultraTabPageControlSelectElectronicProductRange_ValidateTabPageSettings() {
            bool ok = true;
            if (this.rbElectronicTeldaRia.Checked)  {
                GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = BLASTPlanSystem.Globals.GlobalDefines.eElectronicDetonatorType.TeldaRia;
            } else if (this.rbElectronicZenneVia.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = BLASTPlanSystem.Globals.GlobalDefines.eElectronicDetonatorType.ZenneVia;
            } else if (this.rbElectronicGalmevo.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = BLASTPlanSystem.Globals.GlobalDefines.eElectronicDetonatorType.Galmevo;
            } else if (this.rbElectronicQuaronex.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = BLASTPlanSystem.Globals.GlobalDefines.eElectronicDetonatorType.Quaronex;
            } else {
                GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = BLASTPlanSystem.Globals.GlobalDefines.eElectronicDetonatorType.Other;
            }
            // Each SelectedIndex was set during setup from the stored value, so the casts here
            // return the same enum positions.
            GlobalSettingsManager.GlobalSettings.DefaultGalmevoBlasterType = (BLASTPlanSystem.Globals.GlobalDefines.eGalmevoBlaster)this.cbGalmevoBlaster.SelectedIndex;
            GlobalSettingsManager.GlobalSettings.DefaultQuaronexBlasterType = (BLASTPlanSystem.Globals.GlobalDefines.eQuaronexBlaster)this.cbQuaronexConfiguration.SelectedIndex;
            GlobalSettingsManager.GlobalSettings.DefaultDBSystemType = (BLASTPlanSystem.Globals.GlobalDefines.eDBSystemType)this.cbDBSystemType.SelectedIndex;

            return ok;
        }

        /// <summary>
        /// Copies every hole default from the controls with no checks beyond the editors' own
        /// limits, so it never rejects.
        /// </summary>
        private bool ultraTabPageControlHoleDefaults_ValidateTabPageSettings() {
            bool ok = true;
            // The casts unbox each editor's Value; a null Value would throw here.
            GlobalSettingsManager.GlobalSettings.DefaultHoleBurden = (double)ultraNumericEditorBurden.Value;
            GlobalSettingsManager.GlobalSettings.DefaultHoleSpacing = (double)ultraNumericEditorSpacing.Value;
            GlobalSettingsManager.GlobalSettings.DefaultHoleColumns = (int)ultraNumericEditorColumns.Value;
            GlobalSettingsManager.GlobalSettings.DefaultHoleRows = (int)ultraNumericEditorRows.Value;
            GlobalSettingsManager.GlobalSettings.DefaultHoleDiameterIndex = this.comboBoxHoleSize.SelectedIndex;
            GlobalSettingsManager.GlobalSettings.DefaultHoleLength = (double)ultraNumericEditorHoleLength.Value;
            // Colour is stored as a packed ARGB int, and setup rebuilds it with Color.FromArgb.
            GlobalSettingsManager.GlobalSettings.DefaultHoleColour = (this.comboBoxVdColorHoleColour.Value as vdColor).SystemColor.ToArgb();
            // Only one radio in the group can be checked, so at most one of these three writes
            // happens; with none checked, the pattern keeps its old value.
            if (this.radioButtonPatternSquare.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.Square;
            }
            if (this.radioButtonPatternStaggerLeft.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredLeft;
            }
            if (this.radioButtonPatternStaggerRight.Checked) {
                GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredRight;
            }
            GlobalSettingsManager.GlobalSettings.DefaultHoleIcon = this.imageComboBoxIconType.SelectedIndex;
            GlobalSettingsManager.GlobalSettings.DefaultHoleBearing = (double)ultraNumericEditorBearing.Value;
            GlobalSettingsManager.GlobalSettings.DefaultHoleDrop = (double)ultraNumericEditorHoleDrop.Value;

            return ok;
        }

        /// <summary>
        /// Accepts only when the first selected grid row comes from the ProductType_Product band. A
        /// selected range or type row, or no selection at all, shows a message and blocks the step
        /// without changing the stored ids.
        /// </summary>
        private bool ultraTabPageControlDefaultInHoleProduct_ValidateTabPageSettings() {
            bool ok = false;
            if(this.userControlSelectProductDefaultInHoleProduct.ultraGridProducts.Selected.Rows.Count > 0) {
                UltraGridRow selectedRow = (UltraGridRow)this.userControlSelectProductDefaultInHoleProduct.ultraGridProducts.Selected.Rows[0];
                if(selectedRow.Band.Key == "ProductType_Product") {  // Check that it is the ProductType_Product band thats selected and not the RangeType at this point
                    ok = true;
                    GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId = (string)selectedRow.Cells["ProductRangeId"].Value;
                    GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId = (string)selectedRow.Cells["ProductTypeId"].Value;
                    GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId = (string)selectedRow.Cells["ProductId"].Value;
                }
            }
            if (!ok) {
                MessageBox.Show(BLASTPlanSystem.Properties.Resources.StartupWizardMustHaveDefaultNonElectric);
            }
            return ok;
        }

        /// <summary>
        /// Copies all eight buttons into HoleTieProductsArray, including IsSet, and then requires
        /// at least one set product. The copy happens before the count check, so the array is
        /// updated even when the page is refused with the message.
        /// </summary>
        private bool ultraTabPageControlHoleTieProducts_ValidateTabPageSettings() {
            bool ok = false;
            int productCount = 0;
            for (int i = 0; i < GlobalSettingsManager.GlobalSettings.HoleTieProductsArray.Length; i++) {
                BLASTPlanSystem.CustomControls.componentProductButton button = null;
                switch (i) {
                    case 0: {
                        button = componentProductButton1;
                        break;
                    }
                    case 1: {
                        button = componentProductButton2;
                        break;
                    }
                    case 2: {
                        button = componentProductButton3;
                        break;
                    }
                    case 3: {
                        button = componentProductButton4;
                        break;
                    }
                    case 4: {
                        button = componentProductButton5;
                        break;
                    }
                    case 5: {
                        button = componentProductButton6;
                        break;
                    }
                    case 6: {
                        button = componentProductButton7;
                        break;
                    }
                    case 7: {
                        button = componentProductButton8;
                        break;
                    }
                }

                if (button != null) {
                    GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductRangeId = button.ProductRangeId;
                    GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductTypeId = button.ProductTypeId;
                    GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].ProductId = button.ProductId;
                    GlobalSettingsManager.GlobalSettings.HoleTieProductsArray[i].IsSet = button.IsProductSet;
                    if (button.IsProductSet) {
                        productCount++;
                    }
                }
            }

            if (productCount > 0) {
                ok = true;
            }
            if (!ok) {
                MessageBox.Show(BLASTPlanSystem.Properties.Resources.StartupWizardPanelMustHaveProductSet);
            }
            return ok;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns OK to the caller; every page
        /// has already been saved to GlobalSettings as it was passed.
        /// </summary>
        private void DoFinish()  {
            this.DialogResult = DialogResult.OK;
        }
        #endregion
        
        /// <summary>
        /// Opens the product picker preloaded with this button's ids and copies the chosen ids back
        /// only on OK. Either way, the button is then marked checked and repainted.
        /// </summary>
        private void componentProductButton_Click(object sender, EventArgs e)  {
            if (sender is BLASTPlanSystem.CustomControls.componentProductButton) {
                BLASTPlanSystem.CustomControls.componentProductButton button = sender as BLASTPlanSystem.CustomControls.componentProductButton;
                // The using block disposes the picker once its result has been read.
                using (formProductSelect selectForm = new formProductSelect(false, button.ProductRangeId, button.ProductTypeId, button.ProductId, null, true)) {
                    if (selectForm.ShowDialog() == DialogResult.OK)  {
                        button.ProductRangeId = selectForm.ProductRangeId;  
                        button.ProductTypeId = selectForm.ProductTypeId;
                        button.ProductId = selectForm.ProductId;
                    }
                }
                button.Checked = true;
                button.Invalidate();
            }
        }

        /// <summary>
        /// Resets the button to the same three empty ids it has in the designer.
        /// </summary>
        private void ClearProductButton(BLASTPlanSystem.CustomControls.componentProductButton button)  {
            button.ProductRangeId = string.Empty;
            button.ProductTypeId = string.Empty;
            button.ProductId = string.Empty;
        }

        /// <summary>
        /// This item belongs to button 1's menu; the numbered items below each clear the button one
        /// higher than their own number.
        /// </summary>
        private void clearProductToolStripMenuItem_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton1);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton2);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton3);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton4);
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton5);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton6);
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton7);
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e) {
            ClearProductButton(this.componentProductButton8);
        }

        /// <summary>
        /// Fires both when Galmevo is checked and when another radio unchecks it, so the blaster
        /// combo is usable only while Galmevo is the chosen type.
        /// </summary>
        private void rbElectronicGalmevo_CheckedChanged(object sender, EventArgs e) {
            this.flGalmevoHardware.Enabled = this.rbElectronicGalmevo.Checked;
        }

        /// <summary>
        /// Same rule for Quaronex: its configuration combo is enabled only while that radio is
        /// checked.
        /// </summary>
        private void rbElectronicQuaronex_CheckedChanged(object sender, EventArgs e) {
            this.flQuaronexHardware.Enabled = this.rbElectronicQuaronex.Checked;
        }

        /// <summary>
        /// The system type panel follows the TeldaRia radio in the same way.
        /// </summary>
        private void rbElectronicTeldaRia_CheckedChanged(object sender, EventArgs e) {
            this.flDBHardware.Enabled = this.rbElectronicTeldaRia.Checked;
        }
    }
}
