/*
 * Edits the application-wide settings held in GlobalSettingsManager.GlobalSettings through a modal
 * tabbed dialog. The tabs cover units and defaults, display scaling, calculation options, product
 * ranges, charge standards and electronic detonator defaults. The constructor builds the controls
 * and removes tabs according to the licence and to whether the dialog was opened at startup. The
 * Load handler copies the stored settings into the controls, and buttonOK_Click copies them back,
 * saves them and, outside startup, refreshes the product filter and every open drawing window.
 * Charge standard XML is held in two fields between Load and OK, so the edit buttons can change it
 * without touching the globals before OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Forms
{
	public class formGlobalSettings : Form
	{
		private IContainer components = null;

		private Button buttonOK;

		private Button buttonCancel;

		private ComboBox comboBoxDefaultMeasurementUnits;

		private Label label1;

		private Label label2;

		private CheckBox checkBoxAllowAutoTieFlip;

		private CheckBox checkBoxAllowPartialBlastSetCalc;

		private Label label4;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleScaleFactor;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleFiredHoleScaleFactor;

		private Label label8;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleFiredSurfaceScaleFactor;

		private Label label7;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorInitiationPointScaleFactor;

		private Label label6;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleTextScaleFactor;

		private Label label5;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorDefaultContourInterval;

		private Label label9;

		private PictureBox pictureBox2;

		private GroupBox groupBoxMouseWheelZoom;

		private RadioButton radioButtonMouseWheelZoomOut;

		private RadioButton radioButtonMouseWheelZoomIn;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorPrintScale;

		private Label label10;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleTieLineWidth;

		private Label label12;

		private GroupBox groupBoxHoleFiredDisplayType;

		private RadioButton radioButtonHoleToeCircle;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleTrackExpansionWidth;

		private Label label13;

		private RadioButton radioButtonHoleTrackExpanded;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleDetonationPeriod;

		private Label label14;

		private GroupBox groupBoxDefaultStartupNewDocumentType;

		/// <summary>
		/// Set once by the constructor. When true, the charge standards tab is removed, the
		/// vibration group is hidden, charge standard XML is neither loaded nor saved, and no open
		/// windows are refreshed after saving.
		/// </summary>
		private bool mIsFromStartup = false;

		private RadioButton radioButtonAGNonElectric;

		private RadioButton radioButtonAGElectronic;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorElectronicReliefSegmentScaleFactor;

		private Label labelElectronicReliefScaleFactor;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private TabPage tabPage3;

		private TabPage tabPage4;

		private CheckedListBox checkedListBoxAvailableProductRanges;

		private Label label11;

		private Label label17;

		private Label label16;

		private TabPage tabPageChargeStandards;

		private Button buttonEditGlobalNonElectricChargeStandards;

		private Button buttonEditGlobalElectronicChargeStandards;

		/// <summary>
		/// Working copy of the global electronic charge standard XML; its non-electric partner
		/// follows. Both start empty and are filled in Load only when licensed and not at startup.
		/// An edit button replaces one only when its maintenance dialog returns OK, and OK writes
		/// both back under the same condition that loaded them.
		/// </summary>
		private string mGlobalChargeStandardsElectronicXML = string.Empty;

		private string mGlobalChargeStandardsNonElectricXML = string.Empty;

		private GroupBox groupBoxVibrationAnalysis;

		private PictureBox pictureBoxDistanceCalcEquation;

		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorVibrationScaleFactorC;

		private Label labelWSDFC;

		private Label labelVBCWSDC;

		private RadioButton radioButtonVBCWeightedScaleDistance;

		private RadioButton radioButtonVBCSquareRootScaleDistance;

		private TabPage tabPageElectronicDetonatorRange;

		private GroupBox groupBox1;

		private RadioButton rbElectronicTeldaRia;

		private FlowLayoutPanel flowLayoutPanel1;

		private TableLayoutPanel tableLayoutPanel1;

		private RadioButton rbElectronicZenneVia;

		private RadioButton rbElectronicGalmevo;

		private RadioButton rbElectronicOther;

		private FlowLayoutPanel flGalmevoHardware;

		private Label label3;

		private ComboBox cbGalmevoBlaster;

		private GroupBox groupBoxDropType;

		private RadioButton radioButtonDropAngle;

		private RadioButton radioButtonDropDip;

		private PictureBox pictureBox1;

		private RadioButton rbElectronicQuaronex;

		private FlowLayoutPanel flQuaronexHardware;

		private Label label15;

		private ComboBox cbQuaronexConfiguration;

		private FlowLayoutPanel flDBHardware;

		private Label label18;

		private ComboBox cbDBSystemType;

		public formGlobalSettings(bool isFromStartup)
		{
			InitializeComponent();
			mIsFromStartup = isFromStartup;

			// When the global IsTeldaRia flag is set, the header picture is swapped for the
			// alternate logo resource; the designer default is the standard logo.
			if (GlobalSettingsManager.GlobalSettings.IsTeldaRia)
			{
				pictureBox2.Image = Resources.blastPlan_150w_DB; 
			}

			// When licensed, all tabs stay, except that a startup dialog drops the charge
			// standards tab and hides vibration analysis. When unlicensed, both the charge
			// standards tab and the electronic detonator tab are removed in either mode.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				if (mIsFromStartup)
				{
					tabControl1.TabPages.Remove(tabPageChargeStandards); // don't want to edit the charge standards from the start up dialog
					groupBoxVibrationAnalysis.Visible = false;
				}
			}
			else
			{
				tabControl1.TabPages.Remove(tabPageChargeStandards);
				tabControl1.TabPages.Remove(tabPageElectronicDetonatorRange);
			}

			// These lists are filled here, before Load runs, because Load sets their SelectedIndex
			// from stored enum values. Each stored value must be a valid index into the matching
			// name array, or that assignment throws.
			cbGalmevoBlaster.Items.AddRange(GlobalDefines.GALMEVO_BLASTER_NAMES);
			cbQuaronexConfiguration.Items.AddRange(GlobalDefines.QUARONEX_BLASTER_NAMES);
			cbDBSystemType.Items.AddRange(GlobalDefines.DB_SYSTEM_NAMES);
		}

		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, not when called
		/// from a finalizer.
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
		/// Text, sizes and positions come from the form's resource file through ApplyResources, and
		/// layout stays suspended until every child has been added. The dip radio button, the
		/// square-root radio button and the first detonator radio button start checked. Their
		/// CheckedChanged handlers are attached after Checked is set, so no handler runs during
		/// construction. The numeric editors carry their own limits, for example print scale 1 to
		/// 10000, tie line width 1 to 10 and vibration C 0.1 to 10.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(formGlobalSettings));
			buttonOK = new Button();
			buttonCancel = new Button();
			comboBoxDefaultMeasurementUnits = new ComboBox();
			label1 = new Label();
			label2 = new Label();
			checkBoxAllowAutoTieFlip = new CheckBox();
			checkBoxAllowPartialBlastSetCalc = new CheckBox();
			groupBoxDefaultStartupNewDocumentType = new GroupBox();
			radioButtonAGElectronic = new RadioButton();
			radioButtonAGNonElectric = new RadioButton();
			ultraNumericEditorPrintScale = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label10 = new Label();
			ultraNumericEditorDefaultContourInterval = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label9 = new Label();
			ultraNumericEditorElectronicReliefSegmentScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			labelElectronicReliefScaleFactor = new Label();
			ultraNumericEditorHoleDetonationPeriod = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label14 = new Label();
			ultraNumericEditorHoleTrackExpansionWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label13 = new Label();
			groupBoxHoleFiredDisplayType = new GroupBox();
			radioButtonHoleTrackExpanded = new RadioButton();
			radioButtonHoleToeCircle = new RadioButton();
			ultraNumericEditorHoleTieLineWidth = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label12 = new Label();
			ultraNumericEditorHoleFiredHoleScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label8 = new Label();
			ultraNumericEditorHoleFiredSurfaceScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label7 = new Label();
			ultraNumericEditorInitiationPointScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label6 = new Label();
			ultraNumericEditorHoleTextScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label5 = new Label();
			ultraNumericEditorHoleScaleFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			label4 = new Label();
			pictureBox2 = new PictureBox();
			groupBoxMouseWheelZoom = new GroupBox();
			radioButtonMouseWheelZoomOut = new RadioButton();
			radioButtonMouseWheelZoomIn = new RadioButton();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			label17 = new Label();
			groupBoxDropType = new GroupBox();
			radioButtonDropAngle = new RadioButton();
			radioButtonDropDip = new RadioButton();
			pictureBox1 = new PictureBox();
			tabPage2 = new TabPage();
			label16 = new Label();
			tabPage3 = new TabPage();
			groupBoxVibrationAnalysis = new GroupBox();
			radioButtonVBCWeightedScaleDistance = new RadioButton();
			radioButtonVBCSquareRootScaleDistance = new RadioButton();
			ultraNumericEditorVibrationScaleFactorC = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			labelWSDFC = new Label();
			labelVBCWSDC = new Label();
			pictureBoxDistanceCalcEquation = new PictureBox();
			tabPage4 = new TabPage();
			label11 = new Label();
			checkedListBoxAvailableProductRanges = new CheckedListBox();
			tabPageChargeStandards = new TabPage();
			buttonEditGlobalNonElectricChargeStandards = new Button();
			buttonEditGlobalElectronicChargeStandards = new Button();
			tabPageElectronicDetonatorRange = new TabPage();
			tableLayoutPanel1 = new TableLayoutPanel();
			groupBox1 = new GroupBox();
			flowLayoutPanel1 = new FlowLayoutPanel();
			rbElectronicTeldaRia = new RadioButton();
			flDBHardware = new FlowLayoutPanel();
			label18 = new Label();
			cbDBSystemType = new ComboBox();
			rbElectronicZenneVia = new RadioButton();
			rbElectronicGalmevo = new RadioButton();
			flGalmevoHardware = new FlowLayoutPanel();
			label3 = new Label();
			cbGalmevoBlaster = new ComboBox();
			rbElectronicQuaronex = new RadioButton();
			flQuaronexHardware = new FlowLayoutPanel();
			label15 = new Label();
			cbQuaronexConfiguration = new ComboBox();
			rbElectronicOther = new RadioButton();
			groupBoxDefaultStartupNewDocumentType.SuspendLayout();
			((ISupportInitialize)ultraNumericEditorPrintScale).BeginInit();
			((ISupportInitialize)ultraNumericEditorDefaultContourInterval).BeginInit();
			((ISupportInitialize)ultraNumericEditorElectronicReliefSegmentScaleFactor).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleDetonationPeriod).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleTrackExpansionWidth).BeginInit();
			groupBoxHoleFiredDisplayType.SuspendLayout();
			((ISupportInitialize)ultraNumericEditorHoleTieLineWidth).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleFiredHoleScaleFactor).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleFiredSurfaceScaleFactor).BeginInit();
			((ISupportInitialize)ultraNumericEditorInitiationPointScaleFactor).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleTextScaleFactor).BeginInit();
			((ISupportInitialize)ultraNumericEditorHoleScaleFactor).BeginInit();
			((ISupportInitialize)pictureBox2).BeginInit();
			groupBoxMouseWheelZoom.SuspendLayout();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			groupBoxDropType.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			tabPage2.SuspendLayout();
			tabPage3.SuspendLayout();
			groupBoxVibrationAnalysis.SuspendLayout();
			((ISupportInitialize)ultraNumericEditorVibrationScaleFactorC).BeginInit();
			((ISupportInitialize)pictureBoxDistanceCalcEquation).BeginInit();
			tabPage4.SuspendLayout();
			tabPageChargeStandards.SuspendLayout();
			tabPageElectronicDetonatorRange.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			groupBox1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			flDBHardware.SuspendLayout();
			flGalmevoHardware.SuspendLayout();
			flQuaronexHardware.SuspendLayout();
			SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Name = "buttonOK";
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Name = "buttonCancel";
			// 
			// comboBoxDefaultMeasurementUnits
			// 
			comboBoxDefaultMeasurementUnits.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxDefaultMeasurementUnits.FormattingEnabled = true;
			resources.ApplyResources(comboBoxDefaultMeasurementUnits, "comboBoxDefaultMeasurementUnits");
			comboBoxDefaultMeasurementUnits.Name = "comboBoxDefaultMeasurementUnits";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// checkBoxAllowAutoTieFlip
			// 
			resources.ApplyResources(checkBoxAllowAutoTieFlip, "checkBoxAllowAutoTieFlip");
			checkBoxAllowAutoTieFlip.Name = "checkBoxAllowAutoTieFlip";
			checkBoxAllowAutoTieFlip.UseVisualStyleBackColor = true;
			// 
			// checkBoxAllowPartialBlastSetCalc
			// 
			resources.ApplyResources(checkBoxAllowPartialBlastSetCalc, "checkBoxAllowPartialBlastSetCalc");
			checkBoxAllowPartialBlastSetCalc.Name = "checkBoxAllowPartialBlastSetCalc";
			checkBoxAllowPartialBlastSetCalc.UseVisualStyleBackColor = true;
			// 
			// groupBoxDefaultStartupNewDocumentType
			// 
			groupBoxDefaultStartupNewDocumentType.Controls.Add(radioButtonAGElectronic);
			groupBoxDefaultStartupNewDocumentType.Controls.Add(radioButtonAGNonElectric);
			resources.ApplyResources(groupBoxDefaultStartupNewDocumentType, "groupBoxDefaultStartupNewDocumentType");
			groupBoxDefaultStartupNewDocumentType.Name = "groupBoxDefaultStartupNewDocumentType";
			groupBoxDefaultStartupNewDocumentType.TabStop = false;
			// 
			// radioButtonAGElectronic
			// 
			resources.ApplyResources(radioButtonAGElectronic, "radioButtonAGElectronic");
			radioButtonAGElectronic.Name = "radioButtonAGElectronic";
			radioButtonAGElectronic.TabStop = true;
			radioButtonAGElectronic.UseVisualStyleBackColor = true;
			// 
			// radioButtonAGNonElectric
			// 
			resources.ApplyResources(radioButtonAGNonElectric, "radioButtonAGNonElectric");
			radioButtonAGNonElectric.Name = "radioButtonAGNonElectric";
			radioButtonAGNonElectric.TabStop = true;
			radioButtonAGNonElectric.UseVisualStyleBackColor = true;
			// 
			// ultraNumericEditorPrintScale
			// 
			ultraNumericEditorPrintScale.FormatString = "#####0";
			resources.ApplyResources(ultraNumericEditorPrintScale, "ultraNumericEditorPrintScale");
			ultraNumericEditorPrintScale.MaxValue = 10000;
			ultraNumericEditorPrintScale.MinValue = 1;
			ultraNumericEditorPrintScale.Name = "ultraNumericEditorPrintScale";
			ultraNumericEditorPrintScale.PromptChar = ' ';
			ultraNumericEditorPrintScale.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorPrintScale.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label10
			// 
			resources.ApplyResources(label10, "label10");
			label10.Name = "label10";
			// 
			// ultraNumericEditorDefaultContourInterval
			// 
			resources.ApplyResources(ultraNumericEditorDefaultContourInterval, "ultraNumericEditorDefaultContourInterval");
			ultraNumericEditorDefaultContourInterval.MaxValue = 9999999;
			ultraNumericEditorDefaultContourInterval.MinValue = 1;
			ultraNumericEditorDefaultContourInterval.Name = "ultraNumericEditorDefaultContourInterval";
			ultraNumericEditorDefaultContourInterval.PromptChar = ' ';
			ultraNumericEditorDefaultContourInterval.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			ultraNumericEditorDefaultContourInterval.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorDefaultContourInterval.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label9
			// 
			resources.ApplyResources(label9, "label9");
			label9.Name = "label9";
			// 
			// ultraNumericEditorElectronicReliefSegmentScaleFactor
			// 
			ultraNumericEditorElectronicReliefSegmentScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorElectronicReliefSegmentScaleFactor, "ultraNumericEditorElectronicReliefSegmentScaleFactor");
			ultraNumericEditorElectronicReliefSegmentScaleFactor.Name = "ultraNumericEditorElectronicReliefSegmentScaleFactor";
			ultraNumericEditorElectronicReliefSegmentScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorElectronicReliefSegmentScaleFactor.PromptChar = ' ';
			// 
			// labelElectronicReliefScaleFactor
			// 
			resources.ApplyResources(labelElectronicReliefScaleFactor, "labelElectronicReliefScaleFactor");
			labelElectronicReliefScaleFactor.Name = "labelElectronicReliefScaleFactor";
			// 
			// ultraNumericEditorHoleDetonationPeriod
			// 
			ultraNumericEditorHoleDetonationPeriod.FormatString = "####0";
			resources.ApplyResources(ultraNumericEditorHoleDetonationPeriod, "ultraNumericEditorHoleDetonationPeriod");
			ultraNumericEditorHoleDetonationPeriod.MaxValue = 100000;
			ultraNumericEditorHoleDetonationPeriod.MinValue = 0;
			ultraNumericEditorHoleDetonationPeriod.Name = "ultraNumericEditorHoleDetonationPeriod";
			ultraNumericEditorHoleDetonationPeriod.PromptChar = ' ';
			ultraNumericEditorHoleDetonationPeriod.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			ultraNumericEditorHoleDetonationPeriod.Value = 1;
			// 
			// label14
			// 
			resources.ApplyResources(label14, "label14");
			label14.Name = "label14";
			// 
			// ultraNumericEditorHoleTrackExpansionWidth
			// 
			ultraNumericEditorHoleTrackExpansionWidth.FormatString = "#0";
			resources.ApplyResources(ultraNumericEditorHoleTrackExpansionWidth, "ultraNumericEditorHoleTrackExpansionWidth");
			ultraNumericEditorHoleTrackExpansionWidth.MaxValue = 17;
			ultraNumericEditorHoleTrackExpansionWidth.MinValue = 1;
			ultraNumericEditorHoleTrackExpansionWidth.Name = "ultraNumericEditorHoleTrackExpansionWidth";
			ultraNumericEditorHoleTrackExpansionWidth.PromptChar = ' ';
			ultraNumericEditorHoleTrackExpansionWidth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			ultraNumericEditorHoleTrackExpansionWidth.Value = 1;
			// 
			// label13
			// 
			resources.ApplyResources(label13, "label13");
			label13.Name = "label13";
			// 
			// groupBoxHoleFiredDisplayType
			// 
			groupBoxHoleFiredDisplayType.Controls.Add(radioButtonHoleTrackExpanded);
			groupBoxHoleFiredDisplayType.Controls.Add(radioButtonHoleToeCircle);
			resources.ApplyResources(groupBoxHoleFiredDisplayType, "groupBoxHoleFiredDisplayType");
			groupBoxHoleFiredDisplayType.Name = "groupBoxHoleFiredDisplayType";
			groupBoxHoleFiredDisplayType.TabStop = false;
			// 
			// radioButtonHoleTrackExpanded
			// 
			resources.ApplyResources(radioButtonHoleTrackExpanded, "radioButtonHoleTrackExpanded");
			radioButtonHoleTrackExpanded.Name = "radioButtonHoleTrackExpanded";
			radioButtonHoleTrackExpanded.TabStop = true;
			radioButtonHoleTrackExpanded.UseVisualStyleBackColor = true;
			// 
			// radioButtonHoleToeCircle
			// 
			resources.ApplyResources(radioButtonHoleToeCircle, "radioButtonHoleToeCircle");
			radioButtonHoleToeCircle.Name = "radioButtonHoleToeCircle";
			radioButtonHoleToeCircle.TabStop = true;
			radioButtonHoleToeCircle.UseVisualStyleBackColor = true;
			// 
			// ultraNumericEditorHoleTieLineWidth
			// 
			ultraNumericEditorHoleTieLineWidth.FormatString = "#0";
			resources.ApplyResources(ultraNumericEditorHoleTieLineWidth, "ultraNumericEditorHoleTieLineWidth");
			ultraNumericEditorHoleTieLineWidth.MaxValue = 10;
			ultraNumericEditorHoleTieLineWidth.MinValue = 1;
			ultraNumericEditorHoleTieLineWidth.Name = "ultraNumericEditorHoleTieLineWidth";
			ultraNumericEditorHoleTieLineWidth.PromptChar = ' ';
			ultraNumericEditorHoleTieLineWidth.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			ultraNumericEditorHoleTieLineWidth.Value = 1;
			ultraNumericEditorHoleTieLineWidth.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorHoleTieLineWidth.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label12
			// 
			resources.ApplyResources(label12, "label12");
			label12.Name = "label12";
			// 
			// ultraNumericEditorHoleFiredHoleScaleFactor
			// 
			ultraNumericEditorHoleFiredHoleScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorHoleFiredHoleScaleFactor, "ultraNumericEditorHoleFiredHoleScaleFactor");
			ultraNumericEditorHoleFiredHoleScaleFactor.Name = "ultraNumericEditorHoleFiredHoleScaleFactor";
			ultraNumericEditorHoleFiredHoleScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorHoleFiredHoleScaleFactor.PromptChar = ' ';
			ultraNumericEditorHoleFiredHoleScaleFactor.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorHoleFiredHoleScaleFactor.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label8
			// 
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			// 
			// ultraNumericEditorHoleFiredSurfaceScaleFactor
			// 
			ultraNumericEditorHoleFiredSurfaceScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorHoleFiredSurfaceScaleFactor, "ultraNumericEditorHoleFiredSurfaceScaleFactor");
			ultraNumericEditorHoleFiredSurfaceScaleFactor.Name = "ultraNumericEditorHoleFiredSurfaceScaleFactor";
			ultraNumericEditorHoleFiredSurfaceScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorHoleFiredSurfaceScaleFactor.PromptChar = ' ';
			ultraNumericEditorHoleFiredSurfaceScaleFactor.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorHoleFiredSurfaceScaleFactor.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			// 
			// ultraNumericEditorInitiationPointScaleFactor
			// 
			ultraNumericEditorInitiationPointScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorInitiationPointScaleFactor, "ultraNumericEditorInitiationPointScaleFactor");
			ultraNumericEditorInitiationPointScaleFactor.Name = "ultraNumericEditorInitiationPointScaleFactor";
			ultraNumericEditorInitiationPointScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorInitiationPointScaleFactor.PromptChar = ' ';
			ultraNumericEditorInitiationPointScaleFactor.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorInitiationPointScaleFactor.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			// 
			// ultraNumericEditorHoleTextScaleFactor
			// 
			ultraNumericEditorHoleTextScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorHoleTextScaleFactor, "ultraNumericEditorHoleTextScaleFactor");
			ultraNumericEditorHoleTextScaleFactor.Name = "ultraNumericEditorHoleTextScaleFactor";
			ultraNumericEditorHoleTextScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorHoleTextScaleFactor.PromptChar = ' ';
			ultraNumericEditorHoleTextScaleFactor.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorHoleTextScaleFactor.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			// 
			// ultraNumericEditorHoleScaleFactor
			// 
			ultraNumericEditorHoleScaleFactor.FormatString = "###0.00";
			resources.ApplyResources(ultraNumericEditorHoleScaleFactor, "ultraNumericEditorHoleScaleFactor");
			ultraNumericEditorHoleScaleFactor.Name = "ultraNumericEditorHoleScaleFactor";
			ultraNumericEditorHoleScaleFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorHoleScaleFactor.PromptChar = ' ';
			ultraNumericEditorHoleScaleFactor.Click += new EventHandler(NumericEditorClick_ClickOrEnter);
			ultraNumericEditorHoleScaleFactor.Enter += new EventHandler(NumericEditorClick_ClickOrEnter);
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// pictureBox2
			// 
			resources.ApplyResources(pictureBox2, "pictureBox2");
			pictureBox2.BackColor = Color.White;
			pictureBox2.BorderStyle = BorderStyle.FixedSingle;
			pictureBox2.Image = Resources.blastPlan_150w;
			pictureBox2.Name = "pictureBox2";
			pictureBox2.TabStop = false;
			// 
			// groupBoxMouseWheelZoom
			// 
			groupBoxMouseWheelZoom.Controls.Add(radioButtonMouseWheelZoomOut);
			groupBoxMouseWheelZoom.Controls.Add(radioButtonMouseWheelZoomIn);
			resources.ApplyResources(groupBoxMouseWheelZoom, "groupBoxMouseWheelZoom");
			groupBoxMouseWheelZoom.Name = "groupBoxMouseWheelZoom";
			groupBoxMouseWheelZoom.TabStop = false;
			// 
			// radioButtonMouseWheelZoomOut
			// 
			resources.ApplyResources(radioButtonMouseWheelZoomOut, "radioButtonMouseWheelZoomOut");
			radioButtonMouseWheelZoomOut.Name = "radioButtonMouseWheelZoomOut";
			radioButtonMouseWheelZoomOut.TabStop = true;
			radioButtonMouseWheelZoomOut.UseVisualStyleBackColor = true;
			// 
			// radioButtonMouseWheelZoomIn
			// 
			resources.ApplyResources(radioButtonMouseWheelZoomIn, "radioButtonMouseWheelZoomIn");
			radioButtonMouseWheelZoomIn.Name = "radioButtonMouseWheelZoomIn";
			radioButtonMouseWheelZoomIn.TabStop = true;
			radioButtonMouseWheelZoomIn.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Controls.Add(tabPage3);
			tabControl1.Controls.Add(tabPage4);
			tabControl1.Controls.Add(tabPageChargeStandards);
			tabControl1.Controls.Add(tabPageElectronicDetonatorRange);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			tabPage1.BackColor = SystemColors.Control;
			tabPage1.Controls.Add(label17);
			tabPage1.Controls.Add(groupBoxDefaultStartupNewDocumentType);
			tabPage1.Controls.Add(label2);
			tabPage1.Controls.Add(ultraNumericEditorPrintScale);
			tabPage1.Controls.Add(label10);
			tabPage1.Controls.Add(groupBoxDropType);
			tabPage1.Controls.Add(ultraNumericEditorDefaultContourInterval);
			tabPage1.Controls.Add(label1);
			tabPage1.Controls.Add(label9);
			tabPage1.Controls.Add(comboBoxDefaultMeasurementUnits);
			resources.ApplyResources(tabPage1, "tabPage1");
			tabPage1.Name = "tabPage1";
			// 
			// label17
			// 
			resources.ApplyResources(label17, "label17");
			label17.Name = "label17";
			// 
			// groupBoxDropType
			// 
			groupBoxDropType.Controls.Add(radioButtonDropAngle);
			groupBoxDropType.Controls.Add(radioButtonDropDip);
			groupBoxDropType.Controls.Add(pictureBox1);
			resources.ApplyResources(groupBoxDropType, "groupBoxDropType");
			groupBoxDropType.Name = "groupBoxDropType";
			groupBoxDropType.TabStop = false;
			// 
			// radioButtonDropAngle
			// 
			resources.ApplyResources(radioButtonDropAngle, "radioButtonDropAngle");
			radioButtonDropAngle.BackColor = Color.White;
			radioButtonDropAngle.Name = "radioButtonDropAngle";
			radioButtonDropAngle.UseVisualStyleBackColor = false;
			// 
			// radioButtonDropDip
			// 
			resources.ApplyResources(radioButtonDropDip, "radioButtonDropDip");
			radioButtonDropDip.BackColor = Color.White;
			radioButtonDropDip.Checked = true;
			radioButtonDropDip.Name = "radioButtonDropDip";
			radioButtonDropDip.TabStop = true;
			radioButtonDropDip.UseVisualStyleBackColor = false;
			// 
			// pictureBox1
			// 
			pictureBox1.Image = Resources.BitmapDipOrAngle;
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			// 
			// tabPage2
			// 
			tabPage2.BackColor = SystemColors.Control;
			tabPage2.Controls.Add(label16);
			tabPage2.Controls.Add(ultraNumericEditorElectronicReliefSegmentScaleFactor);
			tabPage2.Controls.Add(groupBoxMouseWheelZoom);
			tabPage2.Controls.Add(labelElectronicReliefScaleFactor);
			tabPage2.Controls.Add(label8);
			tabPage2.Controls.Add(ultraNumericEditorHoleDetonationPeriod);
			tabPage2.Controls.Add(label4);
			tabPage2.Controls.Add(label14);
			tabPage2.Controls.Add(ultraNumericEditorHoleScaleFactor);
			tabPage2.Controls.Add(ultraNumericEditorHoleTrackExpansionWidth);
			tabPage2.Controls.Add(label5);
			tabPage2.Controls.Add(label13);
			tabPage2.Controls.Add(ultraNumericEditorHoleTextScaleFactor);
			tabPage2.Controls.Add(groupBoxHoleFiredDisplayType);
			tabPage2.Controls.Add(label6);
			tabPage2.Controls.Add(ultraNumericEditorHoleTieLineWidth);
			tabPage2.Controls.Add(ultraNumericEditorInitiationPointScaleFactor);
			tabPage2.Controls.Add(label12);
			tabPage2.Controls.Add(label7);
			tabPage2.Controls.Add(ultraNumericEditorHoleFiredHoleScaleFactor);
			tabPage2.Controls.Add(ultraNumericEditorHoleFiredSurfaceScaleFactor);
			resources.ApplyResources(tabPage2, "tabPage2");
			tabPage2.Name = "tabPage2";
			// 
			// label16
			// 
			resources.ApplyResources(label16, "label16");
			label16.Name = "label16";
			// 
			// tabPage3
			// 
			tabPage3.BackColor = SystemColors.Control;
			tabPage3.Controls.Add(groupBoxVibrationAnalysis);
			tabPage3.Controls.Add(checkBoxAllowAutoTieFlip);
			tabPage3.Controls.Add(checkBoxAllowPartialBlastSetCalc);
			resources.ApplyResources(tabPage3, "tabPage3");
			tabPage3.Name = "tabPage3";
			// 
			// groupBoxVibrationAnalysis
			// 
			groupBoxVibrationAnalysis.Controls.Add(radioButtonVBCWeightedScaleDistance);
			groupBoxVibrationAnalysis.Controls.Add(radioButtonVBCSquareRootScaleDistance);
			groupBoxVibrationAnalysis.Controls.Add(ultraNumericEditorVibrationScaleFactorC);
			groupBoxVibrationAnalysis.Controls.Add(labelWSDFC);
			groupBoxVibrationAnalysis.Controls.Add(labelVBCWSDC);
			groupBoxVibrationAnalysis.Controls.Add(pictureBoxDistanceCalcEquation);
			resources.ApplyResources(groupBoxVibrationAnalysis, "groupBoxVibrationAnalysis");
			groupBoxVibrationAnalysis.Name = "groupBoxVibrationAnalysis";
			groupBoxVibrationAnalysis.TabStop = false;
			// 
			// radioButtonVBCWeightedScaleDistance
			// 
			resources.ApplyResources(radioButtonVBCWeightedScaleDistance, "radioButtonVBCWeightedScaleDistance");
			radioButtonVBCWeightedScaleDistance.ForeColor = SystemColors.GrayText;
			radioButtonVBCWeightedScaleDistance.Name = "radioButtonVBCWeightedScaleDistance";
			radioButtonVBCWeightedScaleDistance.UseVisualStyleBackColor = true;
			radioButtonVBCWeightedScaleDistance.CheckedChanged += new EventHandler(VBC_CheckedChanged);
			// 
			// radioButtonVBCSquareRootScaleDistance
			// 
			resources.ApplyResources(radioButtonVBCSquareRootScaleDistance, "radioButtonVBCSquareRootScaleDistance");
			radioButtonVBCSquareRootScaleDistance.Checked = true;
			radioButtonVBCSquareRootScaleDistance.Name = "radioButtonVBCSquareRootScaleDistance";
			radioButtonVBCSquareRootScaleDistance.TabStop = true;
			radioButtonVBCSquareRootScaleDistance.UseVisualStyleBackColor = true;
			radioButtonVBCSquareRootScaleDistance.CheckedChanged += new EventHandler(VBC_CheckedChanged);
			// 
			// ultraNumericEditorVibrationScaleFactorC
			// 
			ultraNumericEditorVibrationScaleFactorC.FormatString = "#0.0";
			resources.ApplyResources(ultraNumericEditorVibrationScaleFactorC, "ultraNumericEditorVibrationScaleFactorC");
			ultraNumericEditorVibrationScaleFactorC.MaskInput = "{double:2.1}";
			ultraNumericEditorVibrationScaleFactorC.MaxValue = 10;
			ultraNumericEditorVibrationScaleFactorC.MinValue = 0.1;
			ultraNumericEditorVibrationScaleFactorC.Name = "ultraNumericEditorVibrationScaleFactorC";
			ultraNumericEditorVibrationScaleFactorC.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			ultraNumericEditorVibrationScaleFactorC.PromptChar = ' ';
			ultraNumericEditorVibrationScaleFactorC.Value = 1.5;
			ultraNumericEditorVibrationScaleFactorC.Click += new EventHandler(ultraNumericEditorVibrationScaleFactorC_EnterOrClick);
			ultraNumericEditorVibrationScaleFactorC.Enter += new EventHandler(ultraNumericEditorVibrationScaleFactorC_EnterOrClick);
			// 
			// labelWSDFC
			// 
			resources.ApplyResources(labelWSDFC, "labelWSDFC");
			labelWSDFC.Name = "labelWSDFC";
			// 
			// labelVBCWSDC
			// 
			resources.ApplyResources(labelVBCWSDC, "labelVBCWSDC");
			labelVBCWSDC.Name = "labelVBCWSDC";
			// 
			// pictureBoxDistanceCalcEquation
			// 
			pictureBoxDistanceCalcEquation.Image = Resources.vibrationequationSRD;
			resources.ApplyResources(pictureBoxDistanceCalcEquation, "pictureBoxDistanceCalcEquation");
			pictureBoxDistanceCalcEquation.Name = "pictureBoxDistanceCalcEquation";
			pictureBoxDistanceCalcEquation.TabStop = false;
			// 
			// tabPage4
			// 
			tabPage4.BackColor = SystemColors.Control;
			tabPage4.Controls.Add(label11);
			tabPage4.Controls.Add(checkedListBoxAvailableProductRanges);
			resources.ApplyResources(tabPage4, "tabPage4");
			tabPage4.Name = "tabPage4";
			// 
			// label11
			// 
			resources.ApplyResources(label11, "label11");
			label11.Name = "label11";
			// 
			// checkedListBoxAvailableProductRanges
			// 
			resources.ApplyResources(checkedListBoxAvailableProductRanges, "checkedListBoxAvailableProductRanges");
			checkedListBoxAvailableProductRanges.CheckOnClick = true;
			checkedListBoxAvailableProductRanges.FormattingEnabled = true;
			checkedListBoxAvailableProductRanges.Name = "checkedListBoxAvailableProductRanges";
			// 
			// tabPageChargeStandards
			// 
			tabPageChargeStandards.BackColor = SystemColors.Control;
			tabPageChargeStandards.Controls.Add(buttonEditGlobalNonElectricChargeStandards);
			tabPageChargeStandards.Controls.Add(buttonEditGlobalElectronicChargeStandards);
			resources.ApplyResources(tabPageChargeStandards, "tabPageChargeStandards");
			tabPageChargeStandards.Name = "tabPageChargeStandards";
			// 
			// buttonEditGlobalNonElectricChargeStandards
			// 
			resources.ApplyResources(buttonEditGlobalNonElectricChargeStandards, "buttonEditGlobalNonElectricChargeStandards");
			buttonEditGlobalNonElectricChargeStandards.Name = "buttonEditGlobalNonElectricChargeStandards";
			buttonEditGlobalNonElectricChargeStandards.UseVisualStyleBackColor = true;
			buttonEditGlobalNonElectricChargeStandards.Click += new EventHandler(buttonEditGlobalNonElectricChargeStandards_Click);
			// 
			// buttonEditGlobalElectronicChargeStandards
			// 
			resources.ApplyResources(buttonEditGlobalElectronicChargeStandards, "buttonEditGlobalElectronicChargeStandards");
			buttonEditGlobalElectronicChargeStandards.Name = "buttonEditGlobalElectronicChargeStandards";
			buttonEditGlobalElectronicChargeStandards.UseVisualStyleBackColor = true;
			buttonEditGlobalElectronicChargeStandards.Click += new EventHandler(buttonEditGlobalElectronicChargeStandards_Click);
			// 
			// tabPageElectronicDetonatorRange
			// 
			tabPageElectronicDetonatorRange.BackColor = SystemColors.Control;
			tabPageElectronicDetonatorRange.Controls.Add(tableLayoutPanel1);
			resources.ApplyResources(tabPageElectronicDetonatorRange, "tabPageElectronicDetonatorRange");
			tabPageElectronicDetonatorRange.Name = "tabPageElectronicDetonatorRange";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Controls.Add(flowLayoutPanel1);
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
			flowLayoutPanel1.Controls.Add(rbElectronicTeldaRia);
			flowLayoutPanel1.Controls.Add(flDBHardware);
			flowLayoutPanel1.Controls.Add(rbElectronicZenneVia);
			flowLayoutPanel1.Controls.Add(rbElectronicGalmevo);
			flowLayoutPanel1.Controls.Add(flGalmevoHardware);
			flowLayoutPanel1.Controls.Add(rbElectronicQuaronex);
			flowLayoutPanel1.Controls.Add(flQuaronexHardware);
			flowLayoutPanel1.Controls.Add(rbElectronicOther);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// rbElectronicTeldaRia
			// 
			resources.ApplyResources(rbElectronicTeldaRia, "rbElectronicTeldaRia");
			rbElectronicTeldaRia.Checked = true;
			rbElectronicTeldaRia.Name = "rbElectronicTeldaRia";
			rbElectronicTeldaRia.TabStop = true;
			rbElectronicTeldaRia.UseVisualStyleBackColor = true;
			rbElectronicTeldaRia.CheckedChanged += new EventHandler(rbElectronicTeldaRia_CheckedChanged);
			// 
			// flDBHardware
			// 
			resources.ApplyResources(flDBHardware, "flDBHardware");
			flDBHardware.Controls.Add(label18);
			flDBHardware.Controls.Add(cbDBSystemType);
			flDBHardware.Name = "flDBHardware";
			// 
			// label18
			// 
			resources.ApplyResources(label18, "label18");
			label18.Name = "label18";
			// 
			// cbDBSystemType
			// 
			resources.ApplyResources(cbDBSystemType, "cbDBSystemType");
			cbDBSystemType.DropDownStyle = ComboBoxStyle.DropDownList;
			cbDBSystemType.FormattingEnabled = true;
			cbDBSystemType.Name = "cbDBSystemType";
			// 
			// rbElectronicZenneVia
			// 
			resources.ApplyResources(rbElectronicZenneVia, "rbElectronicZenneVia");
			rbElectronicZenneVia.Name = "rbElectronicZenneVia";
			rbElectronicZenneVia.UseVisualStyleBackColor = true;
			// 
			// rbElectronicGalmevo
			// 
			resources.ApplyResources(rbElectronicGalmevo, "rbElectronicGalmevo");
			rbElectronicGalmevo.Name = "rbElectronicGalmevo";
			rbElectronicGalmevo.UseVisualStyleBackColor = true;
			rbElectronicGalmevo.CheckedChanged += new EventHandler(rbElectronicGalmevo_CheckedChanged);
			// 
			// flGalmevoHardware
			// 
			resources.ApplyResources(flGalmevoHardware, "flGalmevoHardware");
			flGalmevoHardware.Controls.Add(label3);
			flGalmevoHardware.Controls.Add(cbGalmevoBlaster);
			flGalmevoHardware.Name = "flGalmevoHardware";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// cbGalmevoBlaster
			// 
			resources.ApplyResources(cbGalmevoBlaster, "cbGalmevoBlaster");
			cbGalmevoBlaster.DropDownStyle = ComboBoxStyle.DropDownList;
			cbGalmevoBlaster.FormattingEnabled = true;
			cbGalmevoBlaster.Name = "cbGalmevoBlaster";
			// 
			// rbElectronicQuaronex
			// 
			resources.ApplyResources(rbElectronicQuaronex, "rbElectronicQuaronex");
			rbElectronicQuaronex.Name = "rbElectronicQuaronex";
			rbElectronicQuaronex.UseVisualStyleBackColor = true;
			rbElectronicQuaronex.CheckedChanged += new EventHandler(rbElectronicQuaronex_CheckedChanged);
			// 
			// flQuaronexHardware
			// 
			resources.ApplyResources(flQuaronexHardware, "flQuaronexHardware");
			flQuaronexHardware.Controls.Add(label15);
			flQuaronexHardware.Controls.Add(cbQuaronexConfiguration);
			flQuaronexHardware.Name = "flQuaronexHardware";
			// 
			// label15
			// 
			resources.ApplyResources(label15, "label15");
			label15.Name = "label15";
			// 
			// cbQuaronexConfiguration
			// 
			resources.ApplyResources(cbQuaronexConfiguration, "cbQuaronexConfiguration");
			cbQuaronexConfiguration.DropDownStyle = ComboBoxStyle.DropDownList;
			cbQuaronexConfiguration.FormattingEnabled = true;
			cbQuaronexConfiguration.Name = "cbQuaronexConfiguration";
			// 
			// rbElectronicOther
			// 
			resources.ApplyResources(rbElectronicOther, "rbElectronicOther");
			rbElectronicOther.Name = "rbElectronicOther";
			rbElectronicOther.UseVisualStyleBackColor = true;
			// 
			// formGlobalSettings
			// 
			AcceptButton = buttonOK;
			AutoScaleMode = AutoScaleMode.None;
			CancelButton = buttonCancel;
			resources.ApplyResources(this, "$this");
			Controls.Add(tabControl1);
			Controls.Add(pictureBox2);
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "formGlobalSettings";
			Load += new EventHandler(formGlobalSettings_Load);
			groupBoxDefaultStartupNewDocumentType.ResumeLayout(false);
			groupBoxDefaultStartupNewDocumentType.PerformLayout();
			((ISupportInitialize)ultraNumericEditorPrintScale).EndInit();
			((ISupportInitialize)ultraNumericEditorDefaultContourInterval).EndInit();
			((ISupportInitialize)ultraNumericEditorElectronicReliefSegmentScaleFactor).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleDetonationPeriod).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleTrackExpansionWidth).EndInit();
			groupBoxHoleFiredDisplayType.ResumeLayout(false);
			groupBoxHoleFiredDisplayType.PerformLayout();
			((ISupportInitialize)ultraNumericEditorHoleTieLineWidth).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleFiredHoleScaleFactor).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleFiredSurfaceScaleFactor).EndInit();
			((ISupportInitialize)ultraNumericEditorInitiationPointScaleFactor).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleTextScaleFactor).EndInit();
			((ISupportInitialize)ultraNumericEditorHoleScaleFactor).EndInit();
			((ISupportInitialize)pictureBox2).EndInit();
			groupBoxMouseWheelZoom.ResumeLayout(false);
			groupBoxMouseWheelZoom.PerformLayout();
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			groupBoxDropType.ResumeLayout(false);
			groupBoxDropType.PerformLayout();
			((ISupportInitialize)pictureBox1).EndInit();
			tabPage2.ResumeLayout(false);
			tabPage2.PerformLayout();
			tabPage3.ResumeLayout(false);
			groupBoxVibrationAnalysis.ResumeLayout(false);
			groupBoxVibrationAnalysis.PerformLayout();
			((ISupportInitialize)ultraNumericEditorVibrationScaleFactorC).EndInit();
			((ISupportInitialize)pictureBoxDistanceCalcEquation).EndInit();
			tabPage4.ResumeLayout(false);
			tabPage4.PerformLayout();
			tabPageChargeStandards.ResumeLayout(false);
			tabPageElectronicDetonatorRange.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			flDBHardware.ResumeLayout(false);
			flDBHardware.PerformLayout();
			flGalmevoHardware.ResumeLayout(false);
			flGalmevoHardware.PerformLayout();
			flQuaronexHardware.ResumeLayout(false);
			flQuaronexHardware.PerformLayout();
			ResumeLayout(false);
		}


		/// <summary>
		/// Runs each time the form loads. The DesignMode guard keeps the designer host from reading
		/// the global settings.
		/// </summary>
		private void formGlobalSettings_Load(object sender, EventArgs e)
		{
			if (this.DesignMode == false)
			{
				tabControl1.SelectedIndex = 0;

				// Items are rebuilt in a fixed order, metric at index 0 and imperial at 1, because
				// the measurement unit enum is cast straight to and from SelectedIndex here and in
				// OK.
				comboBoxDefaultMeasurementUnits.Items.Clear();
				comboBoxDefaultMeasurementUnits.Items.Add(Resources.LengthUnitsMetricText);
				comboBoxDefaultMeasurementUnits.Items.Add(Resources.LengthUnitsImperialText);

				ultraNumericEditorHoleScaleFactor.Value = GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
				ultraNumericEditorHoleTextScaleFactor.Value = GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;
				ultraNumericEditorInitiationPointScaleFactor.Value = GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor;
				ultraNumericEditorHoleFiredSurfaceScaleFactor.Value = GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
				ultraNumericEditorHoleFiredHoleScaleFactor.Value = GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
				ultraNumericEditorElectronicReliefSegmentScaleFactor.Value = GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor;
				comboBoxDefaultMeasurementUnits.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits;
				ultraNumericEditorDefaultContourInterval.Value = GlobalSettingsManager.GlobalSettings.DefaultContourInterval;
				ultraNumericEditorVibrationScaleFactorC.Value = GlobalSettingsManager.GlobalSettings.DefaultVibrationWeightedScalingFactorC;

				// Any stored drop type other than Dip shows as Angle, so OK will then save Angle.
				if (GlobalSettingsManager.GlobalSettings.DefaultHoleDropType == (int)DrawingObjects.eHoleDropType.Dip)
				{
					radioButtonDropDip.Checked = true;
					radioButtonDropAngle.Checked = false;
				}
				else
				{
					radioButtonDropDip.Checked = false;
					radioButtonDropAngle.Checked = true;
				}

				// Any stored direction other than In shows as Out.
				if (GlobalSettingsManager.GlobalSettings.MouseWheelZoomDirection == GlobalDefines.eMouseWheelForwardZoomDirection.In)
				{
					radioButtonMouseWheelZoomIn.Checked = true;
					radioButtonMouseWheelZoomOut.Checked = false;
				}
				else
				{
					radioButtonMouseWheelZoomIn.Checked = false;
					radioButtonMouseWheelZoomOut.Checked = true;
				}
				checkBoxAllowAutoTieFlip.Checked = GlobalSettingsManager.GlobalSettings.AllowAutoTieDirectionChange;
				checkBoxAllowPartialBlastSetCalc.Checked = GlobalSettingsManager.GlobalSettings.AllowPartialBlastSets;
				// Cast to int before boxing, so the editor holds an int that the (int) unboxing in
				// OK can read back.
				ultraNumericEditorPrintScale.Value = (int)GlobalSettingsManager.GlobalSettings.DefaultPrintScale;
				ultraNumericEditorHoleTieLineWidth.Value = GlobalSettingsManager.GlobalSettings.HoleTieLineWidth;
				// Any display type other than ToeCircle shows as the expanded track option.
				if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
				{
					radioButtonHoleToeCircle.Checked = true;
					radioButtonHoleTrackExpanded.Checked = false;
				}
				else
				{
					radioButtonHoleToeCircle.Checked = false;
					radioButtonHoleTrackExpanded.Checked = true;
				}
				ultraNumericEditorHoleTrackExpansionWidth.Value = GlobalSettingsManager.GlobalSettings.HoleTrackFiredLineWidth;
				ultraNumericEditorHoleDetonationPeriod.Value = GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod;

				// Only the two surface document types select a button. Any other stored type
				// leaves both unchecked, and OK then leaves the stored value unchanged.
				if (GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
				{
					radioButtonAGNonElectric.Checked = true;
					radioButtonAGElectronic.Checked = false;
				}
				else if (GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
				{
					radioButtonAGNonElectric.Checked = false;
					radioButtonAGElectronic.Checked = true;
				}

				// Without the licence, the startup document type is forced to non-electric, so OK
				// stores SurfaceNonElectric even if SurfaceElectronic was saved before. The
				// electronic-only controls are hidden as well.
				if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards == false)
				{
					radioButtonAGNonElectric.Checked = true;
					radioButtonAGElectronic.Checked = false;
					radioButtonAGElectronic.Enabled = false;
					groupBoxDefaultStartupNewDocumentType.Visible = false;
					ultraNumericEditorElectronicReliefSegmentScaleFactor.Visible = false;
					labelElectronicReliefScaleFactor.Visible = false;
					groupBoxVibrationAnalysis.Visible = false;
					tabPageElectronicDetonatorRange.Visible = false;
				}

				// A stored detonator type is checked only when its Show flag is also true;
				// otherwise Other is checked, and OK would then save Other. Checking any later
				// button unchecks the designer-default first button and fires its handler, which
				// disables the first hardware panel. A panel's Enabled state changes only when its
				// own button's check state changes.
				if ((GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.TeldaRia) && (GlobalSettingsManager.GlobalSettings.ShowTeldaRia == true))
				{
					rbElectronicTeldaRia.Checked = true;
				}
				else if ((GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.ZenneVia) && (GlobalSettingsManager.GlobalSettings.ShowZenneVia == true))
				{
					rbElectronicZenneVia.Checked = true;
				}
				else if ((GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.Galmevo) && (GlobalSettingsManager.GlobalSettings.ShowGalmevo == true))
				{
					rbElectronicGalmevo.Checked = true;
				}
				else if ((GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.Quaronex) && (GlobalSettingsManager.GlobalSettings.ShowQuaronex == true))
				{
					rbElectronicQuaronex.Checked = true;
				}
				else
				{
					rbElectronicOther.Checked = true;
				}

				// These indexes are set even for hidden hardware lists, and OK writes all three
				// back.
				cbGalmevoBlaster.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultGalmevoBlasterType;
				cbQuaronexConfiguration.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultQuaronexBlasterType;
				cbDBSystemType.SelectedIndex = (int)GlobalSettingsManager.GlobalSettings.DefaultDBSystemType;

				// Visibility follows the Show flags independently of which option is checked, and
				// each hardware panel shares its radio button's flag.
				rbElectronicTeldaRia.Visible = GlobalSettingsManager.GlobalSettings.ShowTeldaRia;
				flDBHardware.Visible = GlobalSettingsManager.GlobalSettings.ShowTeldaRia;

				rbElectronicZenneVia.Visible = GlobalSettingsManager.GlobalSettings.ShowZenneVia;

				rbElectronicGalmevo.Visible = GlobalSettingsManager.GlobalSettings.ShowGalmevo;
				flGalmevoHardware.Visible = GlobalSettingsManager.GlobalSettings.ShowGalmevo;

				rbElectronicQuaronex.Visible = GlobalSettingsManager.GlobalSettings.ShowQuaronex;
				flQuaronexHardware.Visible = GlobalSettingsManager.GlobalSettings.ShowQuaronex;

				// Lists ranges from the default table and then the override table as "id - name".
				// Each item is checked unless its id is in ExcludedProductRanges. OK parses the id
				// back from the text before " - ", so this format is what links the two. An id
				// present in both tables appears twice.
				checkedListBoxAvailableProductRanges.Items.Clear();
				foreach (DSProduct.ProductRangeRow productrow in GlobalDataSets.DefaultFixedProductData.ProductRange.Rows)
				{
					checkedListBoxAvailableProductRanges.Items.Add(productrow.ProductRangeId + " - " + productrow.ProductRangeName, Array.IndexOf(GlobalSettingsManager.GlobalSettings.ExcludedProductRanges, productrow.ProductRangeId) < 0);
				}
				foreach (DSProduct.ProductRangeRow productrow in GlobalDataSets.DefaultFixedProductDataOverride.ProductRange.Rows)
				{
					checkedListBoxAvailableProductRanges.Items.Add(productrow.ProductRangeId + " - " + productrow.ProductRangeName, Array.IndexOf(GlobalSettingsManager.GlobalSettings.ExcludedProductRanges, productrow.ProductRangeId) < 0);
				}

				// This is the same condition OK uses to write the XML back, so a startup or
				// unlicensed dialog never changes the stored charge standards.
				if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
				{
					if (mIsFromStartup == false)
					{
						mGlobalChargeStandardsElectronicXML = GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData;
						mGlobalChargeStandardsNonElectricXML = GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData;
					}
				}

				// Shows the weighted equation with white made transparent; VBC_CheckedChanged
				// below replaces it to match the loaded calculation type.
				Bitmap bitmap = Resources.VibrationEquationWSD;
				bitmap.MakeTransparent(Color.FromArgb(255, 255, 255));
				pictureBoxDistanceCalcEquation.Image = bitmap;
				if (GlobalSettingsManager.GlobalSettings.VibrationScaledDistanceCalculationType == GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance)
				{
					radioButtonVBCSquareRootScaleDistance.Checked = true;
					radioButtonVBCWeightedScaleDistance.Checked = false;
				}
				else
				{
					radioButtonVBCWeightedScaleDistance.Checked = true;
					radioButtonVBCSquareRootScaleDistance.Checked = false;
				}
				// Called directly because setting Checked to the value it already has raises no
				// CheckedChanged. Square root is checked by the designer, so without this call the
				// labels, editor and image would not follow the loaded choice.
				VBC_CheckedChanged(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// Writes the controls back into the global settings and saves them, then applies them to
		/// the running windows unless opened at startup. The button's DialogResult closes the
		/// dialog once this handler returns.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// SelectedIndex 0 or 1 maps back to the unit enum in the order Load added the items.
			GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits = (GlobalDefines.eMeasurementUnits)comboBoxDefaultMeasurementUnits.SelectedIndex;
			GlobalSettingsManager.GlobalSettings.DefaultContourInterval = (int)ultraNumericEditorDefaultContourInterval.Value;

			if (radioButtonDropDip.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultHoleDropType = (int)DrawingObjects.eHoleDropType.Dip;
			}
			else
			{
				GlobalSettingsManager.GlobalSettings.DefaultHoleDropType = (int)DrawingObjects.eHoleDropType.Angle;
			}

			if (radioButtonMouseWheelZoomIn.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.MouseWheelZoomDirection = GlobalDefines.eMouseWheelForwardZoomDirection.In;
			}
			else
			{
				GlobalSettingsManager.GlobalSettings.MouseWheelZoomDirection = GlobalDefines.eMouseWheelForwardZoomDirection.Out;
			}
			GlobalSettingsManager.GlobalSettings.AllowAutoTieDirectionChange = checkBoxAllowAutoTieFlip.Checked;
			GlobalSettingsManager.GlobalSettings.AllowPartialBlastSets = checkBoxAllowPartialBlastSetCalc.Checked;
			GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor = (double)ultraNumericEditorHoleScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor = (double)ultraNumericEditorHoleTextScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor = (double)ultraNumericEditorInitiationPointScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor = (double)ultraNumericEditorHoleFiredSurfaceScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor = (double)ultraNumericEditorHoleFiredHoleScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor = (double)ultraNumericEditorElectronicReliefSegmentScaleFactor.Value;
			GlobalSettingsManager.GlobalSettings.DefaultPrintScale = (int)ultraNumericEditorPrintScale.Value;
			GlobalSettingsManager.GlobalSettings.HoleTieLineWidth = (int)ultraNumericEditorHoleTieLineWidth.Value;
			// Written even when square root is chosen and the editor is hidden, so the last C
			// value is kept.
			GlobalSettingsManager.GlobalSettings.DefaultVibrationWeightedScalingFactorC = (double)ultraNumericEditorVibrationScaleFactorC.Value;
			if (radioButtonHoleToeCircle.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType = GlobalDefines.eHoleFiredDisplayType.ToeCircle;
			}
			else
			{
				GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType = GlobalDefines.eHoleFiredDisplayType.ExpandTrackOfChargedLength;
			}
			GlobalSettingsManager.GlobalSettings.HoleTrackFiredLineWidth = (int)ultraNumericEditorHoleTrackExpansionWidth.Value;
			GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod = (int)ultraNumericEditorHoleDetonationPeriod.Value;
			// If neither button is checked, because Load did not recognise the stored type, the
			// stored document type is left as it was.
			if (radioButtonAGNonElectric.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;
			}
			else if (radioButtonAGElectronic.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType = GlobalDefines.eDocumentType.SurfaceElectronic;
			}
			if (radioButtonVBCSquareRootScaleDistance.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.VibrationScaledDistanceCalculationType = GlobalDefines.eVibrationScaledDistanceCalculationType.SquareRootScaleDistance;
			}
			else
			{
				GlobalSettingsManager.GlobalSettings.VibrationScaledDistanceCalculationType = GlobalDefines.eVibrationScaledDistanceCalculationType.WeightedScaleDistance;
			}
			// Rebuilds the exclusion list from the unchecked items. For an item "R12 - Example",
			// the text before " - " gives "R12". Load built every item with that separator. An
			// unchecked id that appears in both tables is added twice.
			List<string> excludedProductRanges = new List<string>();
			for (int cnt = 0; cnt < checkedListBoxAvailableProductRanges.Items.Count; cnt++)
			{
				string objstr = (string)checkedListBoxAvailableProductRanges.Items[cnt];
				string str = objstr.Substring(0, objstr.IndexOf(" - "));
				if (checkedListBoxAvailableProductRanges.GetItemChecked(cnt) == false)
				{
					excludedProductRanges.Add(str);
				}
			}
			GlobalSettingsManager.GlobalSettings.ExcludedProductRanges = excludedProductRanges.ToArray();
			// Uses the same condition as Load, so the globals receive the XML fields only when
			// Load filled them from those globals.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				if (mIsFromStartup == false)
				{
					GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData = mGlobalChargeStandardsElectronicXML;
					GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData = mGlobalChargeStandardsNonElectricXML;
				}
			}

			// Hidden buttons cannot be checked by the user, and Load never checks one. When none
			// of the first four is checked, Other is stored.
			if (rbElectronicTeldaRia.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.TeldaRia;
			}
			else if (rbElectronicZenneVia.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.ZenneVia;
			}
			else if (rbElectronicGalmevo.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Galmevo;
			}
			else if (rbElectronicQuaronex.Checked == true)
			{
				GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Quaronex;
			}
			else
			{
				GlobalSettingsManager.GlobalSettings.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Other;
			}
			GlobalSettingsManager.GlobalSettings.DefaultGalmevoBlasterType = (GlobalDefines.eGalmevoBlaster)cbGalmevoBlaster.SelectedIndex;
			GlobalSettingsManager.GlobalSettings.DefaultQuaronexBlasterType = (GlobalDefines.eQuaronexBlaster)cbQuaronexConfiguration.SelectedIndex;
			GlobalSettingsManager.GlobalSettings.DefaultDBSystemType = (GlobalDefines.eDBSystemType)cbDBSystemType.SelectedIndex;

			// Persists the updated globals before any open window is touched.
			GlobalSettingsManager.Save();

			// Outside startup, refilters the product selection window against the new exclusions.
			// For each open drawing window, it reapplies the mouse wheel zoom factor and refreshes
			// the blast sets list of the document held by ActiveDocumentSettings. It then updates
			// and redraws that window's active document.
			if (mIsFromStartup == false)
			{
				BLASTPlanMenuController.MainForm.ProductSelectionWindow.FilterData();
				foreach (Form frm in BLASTPlanMenuController.MainForm.MdiChildren)
				{
					if (frm is formMDIDrawing)
					{
						formMDIDrawing mdifrm = (formMDIDrawing)frm;

						mdifrm.vdScrollableControlBase.BaseControl.ActiveDocument.MouseWheelZoomScale = classHelperFunctions.GetMouseWheelZoomFactor();

						ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(((VectorDraw.Professional.vdObjects.vdBaseObject)ActiveDocumentSettings.DocumentSettings).Document);

						mdifrm.vdScrollableControlBase.BaseControl.ActiveDocument.Update();
						mdifrm.vdScrollableControlBase.BaseControl.ActiveDocument.Redraw(true);
					}
				}
			}
		}

		/// <summary>
		/// Shared by the Click and Enter events of most numeric editors, so clicking or tabbing
		/// into a field selects all its text for overtyping. The cast expects only
		/// UltraNumericEditor senders.
		/// </summary>
		private void NumericEditorClick_ClickOrEnter(object sender, EventArgs e)
		{
			((sender as Infragistics.Win.UltraWinEditors.UltraNumericEditor)).SelectAll();
		}

		/// <summary>
		/// Builds a fresh dataset from the working XML rather than from the globals. The working
		/// XML is replaced only when the maintenance dialog returns OK, and the change reaches the
		/// globals only when this dialog's OK is pressed. The units passed are the combo's current
		/// choice, which may not be saved yet.
		/// </summary>
		private void buttonEditGlobalElectronicChargeStandards_Click(object sender, EventArgs e)
		{
			DSChargeStandard dsChargeStandard = new DSChargeStandard();
			ChargeStandardGlobals.LoadChargeStandardXMLToDataset(mGlobalChargeStandardsElectronicXML, dsChargeStandard);
			ChargeStandardGlobals.InitialiseChargeStandardDataset(dsChargeStandard);

			using (formChargeStandardMaintenance frmChargeStandards = new formChargeStandardMaintenance(ChargeStandardGlobals.eChargeStandardPrimerType.Electronic, (GlobalDefines.eMeasurementUnits)comboBoxDefaultMeasurementUnits.SelectedIndex, dsChargeStandard, true))
			{
				if (frmChargeStandards.ShowDialog() == DialogResult.OK)
				{
					mGlobalChargeStandardsElectronicXML = ChargeStandardGlobals.SaveChargeStandardDatasetToXML(frmChargeStandards.ChargeStandardDataSet);
				}
			}
		}

		/// <summary>
		/// Same flow as the electronic button, using the non-electric XML field and primer type.
		/// </summary>
		private void buttonEditGlobalNonElectricChargeStandards_Click(object sender, EventArgs e)
		{
			DSChargeStandard dsChargeStandard = new DSChargeStandard();
			ChargeStandardGlobals.LoadChargeStandardXMLToDataset(mGlobalChargeStandardsNonElectricXML, dsChargeStandard);
			ChargeStandardGlobals.InitialiseChargeStandardDataset(dsChargeStandard);

			using (formChargeStandardMaintenance frmChargeStandards = new formChargeStandardMaintenance(ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric, (GlobalDefines.eMeasurementUnits)comboBoxDefaultMeasurementUnits.SelectedIndex, dsChargeStandard, true))
			{
				if (frmChargeStandards.ShowDialog() == DialogResult.OK)
				{
					mGlobalChargeStandardsNonElectricXML = ChargeStandardGlobals.SaveChargeStandardDatasetToXML(frmChargeStandards.ChargeStandardDataSet);
				}
			}
		}

		/// <summary>
		/// Gives the vibration C editor the same select-all behaviour as the shared numeric editor
		/// handler.
		/// </summary>
		private void ultraNumericEditorVibrationScaleFactorC_EnterOrClick(object sender, EventArgs e)
		{
			ultraNumericEditorVibrationScaleFactorC.SelectAll();
		}

		/// <summary>
		/// Wired to both vibration radio buttons, so one switch raises it twice. It only reads the
		/// current state, so both calls give the same result. Square root hides and disables the C
		/// editor and its labels; weighted shows them. Each case shows its own equation image with
		/// white made transparent.
		/// </summary>
		private void VBC_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonVBCSquareRootScaleDistance.Checked)
			{
				labelVBCWSDC.Visible = false;
				labelWSDFC.Visible = false;
				ultraNumericEditorVibrationScaleFactorC.Enabled = false;
				ultraNumericEditorVibrationScaleFactorC.Visible = false;
				Bitmap bitmap = Resources.vibrationequationSRD;
				bitmap.MakeTransparent(Color.FromArgb(255, 255, 255));
				pictureBoxDistanceCalcEquation.Image = bitmap;
			}
			else
			{
				labelVBCWSDC.Visible = true;
				labelWSDFC.Visible = true;
				ultraNumericEditorVibrationScaleFactorC.Enabled = true;
				ultraNumericEditorVibrationScaleFactorC.Visible = true;
				Bitmap bitmap = Resources.VibrationEquationWSD;
				bitmap.MakeTransparent(Color.FromArgb(255, 255, 255));
				pictureBoxDistanceCalcEquation.Image = bitmap;
			}
		}

		/// <summary>
		/// Each hardware panel is enabled only while its detonator button is checked, and this
		/// handler and the next two keep that in step.
		/// </summary>
		private void rbElectronicTeldaRia_CheckedChanged(object sender, EventArgs e)
		{
			flDBHardware.Enabled = rbElectronicTeldaRia.Checked;
		}

		private void rbElectronicGalmevo_CheckedChanged(object sender, EventArgs e)
		{
			flGalmevoHardware.Enabled = rbElectronicGalmevo.Checked;
		}

		private void rbElectronicQuaronex_CheckedChanged(object sender, EventArgs e)
		{
			flQuaronexHardware.Enabled = rbElectronicQuaronex.Checked;
		}
	}
}
