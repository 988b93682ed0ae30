/*
 * Dialog that gathers the settings for a hole pattern and hands them back through public
 * properties once OK is pressed. The settings are burden, spacing, columns, rows, diameter,
 * length, colour, layout, icon, bearing, drop and optional auto-numbering. The constructor sets
 * unit-dependent limits and lists, and the Load handler then copies the active document's defaults
 * into the controls. buttonOK_Click copies the control values into the backing fields the caller
 * reads. For surface non-electric documents a product row from the embedded grid is required
 * before OK, Save Pattern or Set Default proceed; other document types hide the product controls.
 * Save, Load and Set Default move the same control values to and from the saved-pattern dataset
 * and the global and document default settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;

namespace BLASTPlanSystem.Forms
{
	/// <summary>
	/// Summary description for formAddHolePattern.
	/// </summary>	
	public class formAddHolePattern : Form
	{
        #region Winform Designer generated code
        /// <summary>
        /// Designer-created controls; some of the ranges and items given to them in
        /// InitializeComponent are replaced by the constructor, and their values by the Load
        /// handler.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBurden;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorSpacing;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorColumns;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorRows;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPatternType;
        private RadioButton radioButtonPatternStaggerLeft;
        private RadioButton radioButtonPatternSquare;
        private RadioButton radioButtonPatternStaggerRight;
        private ComboBox comboBoxHoleSize;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Button buttonOK;
        private Button buttonCancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private ColorDialog colorDialog1;
        private Infragistics.Win.Misc.UltraLabel ultraLabelBurdenUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSpacingUnits;
        private System.Windows.Forms.PictureBox pictureBoxPatternStaggerLeft;
        private System.Windows.Forms.PictureBox pictureBoxPatternSquare;
        private System.Windows.Forms.PictureBox pictureBoxPatternStaggerRight;
        private Infragistics.Win.Misc.UltraLabel ultraLabelLengthUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleLength;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBearing;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleDrop;
        private BLASTPlanControls.ImageComboBox imageComboBoxIconType;
        private ImageList imageListIconType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private BLASTPlanControls.ComboBoxVdColor comboBoxVdColorHoleColour;
        private Button buttonSavePattern;
        private Button buttonLoadPattern;
        private Button buttonSetDefault;
        private CustomControls.UserControlSelectProduct userControlSelectProduct;
        private Label labelSelectedProduct;
        private TextBox textBoxSelectedProduct;
        private PictureBox pictureBoxDipOrAngle;
        private PictureBox pictureBox1;
        private CheckBox checkBoxAutoNumber;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorAuotNumColumnStart;
        private Infragistics.Win.Misc.UltraLabel ultraLabelAutoNumColStart;
        private Infragistics.Win.Misc.UltraLabel ultraLabelAutoNumRowStart;
        private ComboBox comboBoxAutoNumRowStart;
        private Infragistics.Win.Misc.UltraLabel ultraLabelColNumberDigits;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorColNumberDigits;
        /// <summary>
        /// The image list and the colour combo are created with this container, so disposing it in
        /// Dispose also disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the component container only on the explicit Dispose path (disposing true),
		/// then lets the base Form release its own controls and handle.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Creates the controls, applies layout and texts from the form's resources and wires the
        /// event handlers; all numeric editors share ultraNumericEditor_Click and
        /// ultraNumericEditor_Enter. Square is the checked pattern and buttonOK carries
        /// DialogResult.OK here. The constructor later resets the burden, spacing and length maxima
        /// and refills the hole size and row-start lists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAddHolePattern));
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter1 = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor1 = new VectorDraw.Professional.vdObjects.vdColorEditor();
            this.ultraNumericEditorBurden = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorSpacing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorColumns = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorRows = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxPatternType = new Infragistics.Win.Misc.UltraGroupBox();
            this.pictureBoxPatternSquare = new System.Windows.Forms.PictureBox();
            this.pictureBoxPatternStaggerRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxPatternStaggerLeft = new System.Windows.Forms.PictureBox();
            this.radioButtonPatternStaggerRight = new System.Windows.Forms.RadioButton();
            this.radioButtonPatternStaggerLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonPatternSquare = new System.Windows.Forms.RadioButton();
            this.comboBoxHoleSize = new System.Windows.Forms.ComboBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.ultraLabelBurdenUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelSpacingUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelLengthUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorHoleLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorBearing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorHoleDrop = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.imageListIconType = new System.Windows.Forms.ImageList(this.components);
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.buttonSavePattern = new System.Windows.Forms.Button();
            this.buttonLoadPattern = new System.Windows.Forms.Button();
            this.buttonSetDefault = new System.Windows.Forms.Button();
            this.comboBoxVdColorHoleColour = new BLASTPlanControls.ComboBoxVdColor(this.components);
            this.imageComboBoxIconType = new BLASTPlanControls.ImageComboBox();
            this.userControlSelectProduct = new BLASTPlanSystem.CustomControls.UserControlSelectProduct();
            this.labelSelectedProduct = new System.Windows.Forms.Label();
            this.textBoxSelectedProduct = new System.Windows.Forms.TextBox();
            this.pictureBoxDipOrAngle = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxAutoNumber = new System.Windows.Forms.CheckBox();
            this.ultraNumericEditorAuotNumColumnStart = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabelAutoNumColStart = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelAutoNumRowStart = new Infragistics.Win.Misc.UltraLabel();
            this.comboBoxAutoNumRowStart = new System.Windows.Forms.ComboBox();
            this.ultraLabelColNumberDigits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorColNumberDigits = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPatternType)).BeginInit();
            this.ultraGroupBoxPatternType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternSquare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorAuotNumColumnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColNumberDigits)).BeginInit();
            this.SuspendLayout();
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
            this.ultraNumericEditorBurden.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorBurden.Value = 1D;
            this.ultraNumericEditorBurden.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorBurden.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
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
            this.ultraNumericEditorSpacing.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorSpacing.Value = 1D;
            this.ultraNumericEditorSpacing.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorSpacing.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // ultraNumericEditorColumns
            // 
            this.ultraNumericEditorColumns.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorColumns, "ultraNumericEditorColumns");
            this.ultraNumericEditorColumns.MaxValue = 9999;
            this.ultraNumericEditorColumns.MinValue = 1;
            this.ultraNumericEditorColumns.Name = "ultraNumericEditorColumns";
            this.ultraNumericEditorColumns.PromptChar = ' ';
            this.ultraNumericEditorColumns.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.ultraNumericEditorColumns.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorColumns.Value = 1;
            this.ultraNumericEditorColumns.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorColumns.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // ultraNumericEditorRows
            // 
            this.ultraNumericEditorRows.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorRows, "ultraNumericEditorRows");
            this.ultraNumericEditorRows.MaxValue = 52;
            this.ultraNumericEditorRows.MinValue = 1;
            this.ultraNumericEditorRows.Name = "ultraNumericEditorRows";
            this.ultraNumericEditorRows.PromptChar = ' ';
            this.ultraNumericEditorRows.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.ultraNumericEditorRows.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorRows.Value = 1;
            this.ultraNumericEditorRows.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorRows.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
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
            this.pictureBoxPatternSquare.Click += new System.EventHandler(this.pictureBoxPatternSquare_Click);
            // 
            // pictureBoxPatternStaggerRight
            // 
            this.pictureBoxPatternStaggerRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPatternStaggerRight.Image = global::BLASTPlanSystem.Properties.Resources.HolePatternStaggerRight;
            resources.ApplyResources(this.pictureBoxPatternStaggerRight, "pictureBoxPatternStaggerRight");
            this.pictureBoxPatternStaggerRight.Name = "pictureBoxPatternStaggerRight";
            this.pictureBoxPatternStaggerRight.TabStop = false;
            this.pictureBoxPatternStaggerRight.Click += new System.EventHandler(this.pictureBoxPatternStaggerRight_Click);
            // 
            // pictureBoxPatternStaggerLeft
            // 
            this.pictureBoxPatternStaggerLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPatternStaggerLeft.Image = global::BLASTPlanSystem.Properties.Resources.HolePatternStaggerLeft;
            resources.ApplyResources(this.pictureBoxPatternStaggerLeft, "pictureBoxPatternStaggerLeft");
            this.pictureBoxPatternStaggerLeft.Name = "pictureBoxPatternStaggerLeft";
            this.pictureBoxPatternStaggerLeft.TabStop = false;
            this.pictureBoxPatternStaggerLeft.Click += new System.EventHandler(this.pictureBoxPatternStaggerLeft_Click);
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
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // ultraLabel7
            // 
            resources.ApplyResources(this.ultraLabel7, "ultraLabel7");
            this.ultraLabel7.Name = "ultraLabel7";
            // 
            // ultraLabelBurdenUnits
            // 
            resources.ApplyResources(this.ultraLabelBurdenUnits, "ultraLabelBurdenUnits");
            this.ultraLabelBurdenUnits.Name = "ultraLabelBurdenUnits";
            // 
            // ultraLabelSpacingUnits
            // 
            resources.ApplyResources(this.ultraLabelSpacingUnits, "ultraLabelSpacingUnits");
            this.ultraLabelSpacingUnits.Name = "ultraLabelSpacingUnits";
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
            // ultraNumericEditorHoleLength
            // 
            this.ultraNumericEditorHoleLength.FormatString = "#######0.00";
            resources.ApplyResources(this.ultraNumericEditorHoleLength, "ultraNumericEditorHoleLength");
            this.ultraNumericEditorHoleLength.MaxValue = 500;
            this.ultraNumericEditorHoleLength.MinValue = 0.1;
            this.ultraNumericEditorHoleLength.Name = "ultraNumericEditorHoleLength";
            this.ultraNumericEditorHoleLength.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorHoleLength.PromptChar = ' ';
            this.ultraNumericEditorHoleLength.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorHoleLength.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorHoleLength.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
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
            this.ultraNumericEditorBearing.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorBearing.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorBearing.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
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
            // ultraLabel15
            // 
            resources.ApplyResources(this.ultraLabel15, "ultraLabel15");
            this.ultraLabel15.Name = "ultraLabel15";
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
            this.ultraNumericEditorHoleDrop.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorHoleDrop.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorHoleDrop.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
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
            // ultraLabel16
            // 
            resources.ApplyResources(this.ultraLabel16, "ultraLabel16");
            this.ultraLabel16.Name = "ultraLabel16";
            // 
            // buttonSavePattern
            // 
            resources.ApplyResources(this.buttonSavePattern, "buttonSavePattern");
            this.buttonSavePattern.Name = "buttonSavePattern";
            this.buttonSavePattern.Click += new System.EventHandler(this.buttonSavePattern_Click);
            // 
            // buttonLoadPattern
            // 
            resources.ApplyResources(this.buttonLoadPattern, "buttonLoadPattern");
            this.buttonLoadPattern.Name = "buttonLoadPattern";
            this.buttonLoadPattern.Click += new System.EventHandler(this.buttonLoadPattern_Click);
            // 
            // buttonSetDefault
            // 
            resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
            this.buttonSetDefault.Name = "buttonSetDefault";
            this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // comboBoxVdColorHoleColour
            // 
            this.comboBoxVdColorHoleColour.Converter = vdColorExpandableConverter1;
            this.comboBoxVdColorHoleColour.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxVdColorHoleColour.Editor = vdColorEditor1;
            resources.ApplyResources(this.comboBoxVdColorHoleColour, "comboBoxVdColorHoleColour");
            this.comboBoxVdColorHoleColour.Name = "comboBoxVdColorHoleColour";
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
            // userControlSelectProduct
            // 
            resources.ApplyResources(this.userControlSelectProduct, "userControlSelectProduct");
            this.userControlSelectProduct.Name = "userControlSelectProduct";
            this.userControlSelectProduct.OnRowSelect = null;
            // 
            // labelSelectedProduct
            // 
            resources.ApplyResources(this.labelSelectedProduct, "labelSelectedProduct");
            this.labelSelectedProduct.Name = "labelSelectedProduct";
            // 
            // textBoxSelectedProduct
            // 
            resources.ApplyResources(this.textBoxSelectedProduct, "textBoxSelectedProduct");
            this.textBoxSelectedProduct.Name = "textBoxSelectedProduct";
            this.textBoxSelectedProduct.ReadOnly = true;
            this.textBoxSelectedProduct.TabStop = false;
            // 
            // pictureBoxDipOrAngle
            // 
            this.pictureBoxDipOrAngle.Image = global::BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
            resources.ApplyResources(this.pictureBoxDipOrAngle, "pictureBoxDipOrAngle");
            this.pictureBoxDipOrAngle.Name = "pictureBoxDipOrAngle";
            this.pictureBoxDipOrAngle.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::BLASTPlanSystem.Properties.Resources.blastPlan_200w;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxAutoNumber
            // 
            resources.ApplyResources(this.checkBoxAutoNumber, "checkBoxAutoNumber");
            this.checkBoxAutoNumber.Name = "checkBoxAutoNumber";
            this.checkBoxAutoNumber.UseVisualStyleBackColor = true;
            this.checkBoxAutoNumber.CheckedChanged += new System.EventHandler(this.checkBoxAutoNumber_CheckedChanged);
            // 
            // ultraNumericEditorAuotNumColumnStart
            // 
            this.ultraNumericEditorAuotNumColumnStart.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorAuotNumColumnStart, "ultraNumericEditorAuotNumColumnStart");
            this.ultraNumericEditorAuotNumColumnStart.MaxValue = 9999;
            this.ultraNumericEditorAuotNumColumnStart.MinValue = 1;
            this.ultraNumericEditorAuotNumColumnStart.Name = "ultraNumericEditorAuotNumColumnStart";
            this.ultraNumericEditorAuotNumColumnStart.PromptChar = ' ';
            this.ultraNumericEditorAuotNumColumnStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.ultraNumericEditorAuotNumColumnStart.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorAuotNumColumnStart.Value = 1;
            this.ultraNumericEditorAuotNumColumnStart.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorAuotNumColumnStart.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // ultraLabelAutoNumColStart
            // 
            resources.ApplyResources(this.ultraLabelAutoNumColStart, "ultraLabelAutoNumColStart");
            this.ultraLabelAutoNumColStart.Name = "ultraLabelAutoNumColStart";
            // 
            // ultraLabelAutoNumRowStart
            // 
            resources.ApplyResources(this.ultraLabelAutoNumRowStart, "ultraLabelAutoNumRowStart");
            this.ultraLabelAutoNumRowStart.Name = "ultraLabelAutoNumRowStart";
            // 
            // comboBoxAutoNumRowStart
            // 
            this.comboBoxAutoNumRowStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAutoNumRowStart.FormattingEnabled = true;
            this.comboBoxAutoNumRowStart.Items.AddRange(new object[] {
            resources.GetString("comboBoxAutoNumRowStart.Items"),
            resources.GetString("comboBoxAutoNumRowStart.Items1"),
            resources.GetString("comboBoxAutoNumRowStart.Items2"),
            resources.GetString("comboBoxAutoNumRowStart.Items3"),
            resources.GetString("comboBoxAutoNumRowStart.Items4"),
            resources.GetString("comboBoxAutoNumRowStart.Items5"),
            resources.GetString("comboBoxAutoNumRowStart.Items6"),
            resources.GetString("comboBoxAutoNumRowStart.Items7"),
            resources.GetString("comboBoxAutoNumRowStart.Items8"),
            resources.GetString("comboBoxAutoNumRowStart.Items9"),
            resources.GetString("comboBoxAutoNumRowStart.Items10"),
            resources.GetString("comboBoxAutoNumRowStart.Items11"),
            resources.GetString("comboBoxAutoNumRowStart.Items12"),
            resources.GetString("comboBoxAutoNumRowStart.Items13"),
            resources.GetString("comboBoxAutoNumRowStart.Items14"),
            resources.GetString("comboBoxAutoNumRowStart.Items15"),
            resources.GetString("comboBoxAutoNumRowStart.Items16"),
            resources.GetString("comboBoxAutoNumRowStart.Items17"),
            resources.GetString("comboBoxAutoNumRowStart.Items18"),
            resources.GetString("comboBoxAutoNumRowStart.Items19"),
            resources.GetString("comboBoxAutoNumRowStart.Items20"),
            resources.GetString("comboBoxAutoNumRowStart.Items21"),
            resources.GetString("comboBoxAutoNumRowStart.Items22"),
            resources.GetString("comboBoxAutoNumRowStart.Items23"),
            resources.GetString("comboBoxAutoNumRowStart.Items24"),
            resources.GetString("comboBoxAutoNumRowStart.Items25")});
            resources.ApplyResources(this.comboBoxAutoNumRowStart, "comboBoxAutoNumRowStart");
            this.comboBoxAutoNumRowStart.Name = "comboBoxAutoNumRowStart";
            // 
            // ultraLabelColNumberDigits
            // 
            resources.ApplyResources(this.ultraLabelColNumberDigits, "ultraLabelColNumberDigits");
            this.ultraLabelColNumberDigits.Name = "ultraLabelColNumberDigits";
            // 
            // ultraNumericEditorColNumberDigits
            // 
            this.ultraNumericEditorColNumberDigits.FormatString = "#";
            resources.ApplyResources(this.ultraNumericEditorColNumberDigits, "ultraNumericEditorColNumberDigits");
            this.ultraNumericEditorColNumberDigits.MaxValue = 9;
            this.ultraNumericEditorColNumberDigits.MinValue = 1;
            this.ultraNumericEditorColNumberDigits.Name = "ultraNumericEditorColNumberDigits";
            this.ultraNumericEditorColNumberDigits.PromptChar = ' ';
            this.ultraNumericEditorColNumberDigits.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.ultraNumericEditorColNumberDigits.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorColNumberDigits.Value = 2;
            this.ultraNumericEditorColNumberDigits.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorColNumberDigits.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // formAddHolePattern
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ultraLabelColNumberDigits);
            this.Controls.Add(this.ultraNumericEditorColNumberDigits);
            this.Controls.Add(this.comboBoxAutoNumRowStart);
            this.Controls.Add(this.ultraLabelAutoNumRowStart);
            this.Controls.Add(this.ultraLabelAutoNumColStart);
            this.Controls.Add(this.ultraNumericEditorAuotNumColumnStart);
            this.Controls.Add(this.checkBoxAutoNumber);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBoxDipOrAngle);
            this.Controls.Add(this.labelSelectedProduct);
            this.Controls.Add(this.textBoxSelectedProduct);
            this.Controls.Add(this.userControlSelectProduct);
            this.Controls.Add(this.buttonSetDefault);
            this.Controls.Add(this.buttonLoadPattern);
            this.Controls.Add(this.buttonSavePattern);
            this.Controls.Add(this.comboBoxVdColorHoleColour);
            this.Controls.Add(this.ultraLabel16);
            this.Controls.Add(this.imageComboBoxIconType);
            this.Controls.Add(this.ultraNumericEditorHoleDrop);
            this.Controls.Add(this.ultraLabel15);
            this.Controls.Add(this.ultraNumericEditorBearing);
            this.Controls.Add(this.ultraLabel13);
            this.Controls.Add(this.ultraLabel14);
            this.Controls.Add(this.ultraNumericEditorHoleLength);
            this.Controls.Add(this.ultraLabelLengthUnits);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.ultraLabelSpacingUnits);
            this.Controls.Add(this.ultraLabelBurdenUnits);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.comboBoxHoleSize);
            this.Controls.Add(this.ultraGroupBoxPatternType);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraNumericEditorRows);
            this.Controls.Add(this.ultraNumericEditorColumns);
            this.Controls.Add(this.ultraNumericEditorSpacing);
            this.Controls.Add(this.ultraNumericEditorBurden);
            this.Name = "formAddHolePattern";
            this.Load += new System.EventHandler(this.formAddHolePattern_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPatternType)).EndInit();
            this.ultraGroupBoxPatternType.ResumeLayout(false);
            this.ultraGroupBoxPatternType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternSquare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPatternStaggerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorAuotNumColumnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColNumberDigits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		//Externally Accessable Class Properties
        public int AutoNumberColDigits
        {
            get { return mAutoNumberColDigits; }
            set { mAutoNumberColDigits = value; }
        }
        /// <summary>
        /// Stays at 1 unless buttonOK_Click runs with auto-numbering on and the digits editor value
        /// casts to int; if that cast throws, the earlier value is kept.
        /// </summary>
        private int mAutoNumberColDigits = 1;

        /// <summary>
        /// Overwritten from the auto-number check box on every OK, whatever a caller set
        /// beforehand.
        /// </summary>
        public bool UseAutoNumber
        {
            get { return mUseAutoNumber; }
            set { mUseAutoNumber = value; }
        }
        private bool mUseAutoNumber = false;

        public string AutoNumberStartRow
        {
            get { return mAutoNumberStartRow; }
            set { mAutoNumberStartRow = value; }
        }
        /// <summary>
        /// Receives one of the row labels built in the constructor, such as "A" or "BBB", and stays
        /// empty while auto-numbering is off.
        /// </summary>
        private string mAutoNumberStartRow = string.Empty;

        public int AutoNumberStartCol
        {
            get { return mAutoNumberStartCol; }
            set { mAutoNumberStartCol = value; }
        }
        /// <summary>
        /// Same rule as the digits field: assigned only when auto-numbering is on and the editor
        /// value casts to int.
        /// </summary>
        private int mAutoNumberStartCol = 1;

		/// <summary>
		/// Burden, spacing and the column and row counts are filled from the editors in
		/// buttonOK_Click; before that they hold 0.
		/// </summary>
		public double Burden
		{
			get {return mBurden;}
			set {mBurden = value;}
		}
		private double mBurden = 0;

		public double Spacing
		{
			get {return mSpacing;}
			set {mSpacing = value;}
		}
		private double mSpacing = 0;

		public int HolesPerRow
		{
			get {return mHolesPerRow;}
			set {mHolesPerRow = value;}
		}
		private int mHolesPerRow = 0;

		public int RowsPerPattern
		{
			get {return mRowsPerPattern;}
			set {mRowsPerPattern = value;}
		}
		private int mRowsPerPattern = 0;

        /// <summary>
        /// Set in buttonOK_Click from the standard diameter value tables indexed by the combo
        /// selection, divided by 1000 or 12 depending on the units.
        /// </summary>
        public double HoleDiameter
        {
            get { return mHoleDiameter; }
            set { mHoleDiameter = value; }
        }
        private double mHoleDiameter = 0;

        public double HoleLength
        {
            get { return mHoleLength; }
            set { mHoleLength = value; }
        }
        private double mHoleLength = 0;

        /// <summary>
        /// Defaults to Square, matching the radio button the designer checks.
        /// </summary>
        public enumHolePatternType HolePatternType
        {
            get { return mHolePatternType; }
            set { mHolePatternType = value; }
        }
        private enumHolePatternType mHolePatternType = enumHolePatternType.Square;

        /// <summary>
        /// buttonOK_Click copies the combo's colour into this existing object with CopyFrom rather
        /// than assigning a new one.
        /// </summary>
        public vdColor HoleColour
        {
            get { return _holeColour; }
			set {_holeColour = value;}
        }
        /// <summary>
        /// The constructor gives this colour a new palette and passes it to the colour combo as its
        /// starting value.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdColor _holeColour = new vdColor(Color.White);

        /// <summary>
        /// Comes from the icon combo's selected index cast to eHoleIconType, so the image order in
        /// imageListIconType must follow the enum's order.
        /// </summary>
        public BLASTPlanSystem.DrawingObjects.eHoleIconType HoleIconType
        {
            get { return mHoleIconType; }
            set { mHoleIconType = value; }
        }
        private BLASTPlanSystem.DrawingObjects.eHoleIconType mHoleIconType = BLASTPlanSystem.DrawingObjects.eHoleIconType.Circle;

        public double HoleBearing
        {
            get { return mHoleBearing; }
            set { mHoleBearing = value; }
        }
        private double mHoleBearing = 0.0;

        /// <summary>
        /// buttonOK_Click copies this from the document's DefaultHoleDropType; no control on this
        /// form edits it.
        /// </summary>
        public BLASTPlanSystem.DrawingObjects.eHoleDropType HoleDropType
        {
            get { return mHoleDropType; }
            set { mHoleDropType = value; }
        }
        private BLASTPlanSystem.DrawingObjects.eHoleDropType mHoleDropType = BLASTPlanSystem.DrawingObjects.eHoleDropType.Dip;

        public double HoleDrop
        {
            get { return mHoleDrop; }
            set { mHoleDrop = value; }
        }
        /// <summary>
        /// Replaced by the drop editor's value, limited to 0 to 90 by the designer, when OK is
        /// accepted.
        /// </summary>
        private double mHoleDrop = 90.0;

        public bool HoleNoProduct
        {
            get { return mHoleNoProduct; }
            set { mHoleNoProduct = value; }
        }
        /// <summary>
        /// Becomes false only when a surface non-electric document has a product row accepted on
        /// OK.
        /// </summary>
        private bool mHoleNoProduct = true;

        /// <summary>
        /// The three product ids stay empty strings unless buttonOK_Click reads them from a
        /// selected product row.
        /// </summary>
        public string HoleProductRangeId
        {
            get { return mHoleProductRangeId; }
            set { mHoleProductRangeId = value; }
        }
        private string mHoleProductRangeId = "";

        public string HoleProductTypeId
        {
            get { return mHoleProductTypeId; }
            set { mHoleProductTypeId = value; }
        }
        private string mHoleProductTypeId = "";

        public string HoleProductId
        {
            get { return mHoleProductId; }
            set { mHoleProductId = value; }
        }
        private string mHoleProductId = "";

		/// <summary>
		/// InitializeComponent must run first; the later list refills rely on Clear removing the
		/// designer items before the unit-specific entries and index 0 are set.
		/// </summary>
		public formAddHolePattern()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Replaces the logo image when the global IsTeldaRia flag is set.
            if (BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.IsTeldaRia)
                this.pictureBox1.Image = BLASTPlanSystem.Properties.Resources.blastPlan_200w_DB;

			//Surface and NonElec also have product selection
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
			{
                // Only surface non-electric documents get the row-select handler and product data
                // source; for other types the grid stays unbound and Load hides it.
                userControlSelectProduct.OnRowSelect += new BLASTPlanSystem.CustomControls.UserControlSelectProduct.AfterRowSelectDelegate(SelectedProductChange);
				userControlSelectProduct.bindingSourceProduct.DataSource = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData;
			}

			//Setup the controls depending on the metric used
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres) 
			{
				ultraLabelLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
				ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
				ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
				// Metric maxima; the imperial branch below uses 60, 60 and 1500, three times
				// these.
				ultraNumericEditorBurden.MaxValue = (decimal) 20;
				ultraNumericEditorSpacing.MaxValue = (decimal) 20;
				ultraNumericEditorHoleLength.MaxValue = (decimal) 500;

				// The designer's resource items are discarded so that each list index lines up
				// with the matching entry of the value table used in buttonOK_Click.
				comboBoxHoleSize.Items.Clear();
				foreach (string strSize in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersMetricList)
				{
					comboBoxHoleSize.Items.Add(strSize);
				}
			} 
			else 
			{
				ultraLabelLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
				ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
				ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
				ultraNumericEditorBurden.MaxValue = (decimal) 60;
				ultraNumericEditorSpacing.MaxValue = (decimal) 60;
				ultraNumericEditorHoleLength.MaxValue = (decimal) 1500;

				comboBoxHoleSize.Items.Clear();
				foreach (string strSize in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersFeetList)
				{
					comboBoxHoleSize.Items.Add(strSize);
				}
			}
            //Load the image list with the icon types
            imageComboBoxIconType.Items.Clear();
            // Adds one text-less item per image with ImageIndex equal to its position, so item i
            // shows image i and its index maps straight to eHoleIconType.
            for (int i = 0; i < imageListIconType.Images.Count; i++) 
			{
                //image's text will be empty, just the image
                BLASTPlanControls.ImageComboBoxItem imageDrop = new BLASTPlanControls.ImageComboBoxItem();
                imageDrop.Text = "";
                imageDrop.ImageIndex = i;
                imageComboBoxIconType.Items.Add(imageDrop);
			}
			// Index 0 requires the diameter list just filled to hold at least one entry; Load
			// replaces this with the document default.
			comboBoxHoleSize.SelectedIndex = 0;
			// The colour gets a fresh palette before being shown in the combo, and Load then sets
			// its SystemColor through the combo's Value.
			HoleColour.Palette = new vdPalette();
            comboBoxVdColorHoleColour.Value = this.HoleColour;
			//set the icon type
			imageComboBoxIconType.SelectedIndex = 0;

            //Autonumbering
            this.comboBoxAutoNumRowStart.Items.Clear();
            // Builds 78 row labels, three per letter: A, AA, AAA, B, BB, BBB, and so on up to ZZZ,
            // replacing the 26 designer items.
            for (int i = 0; i < 26; i++)
            {
                // 'A' plus i gives the letters A to Z as i runs from 0 to 25.
                char letter = (char)('A' + i);
                string row = "";
                //hole sets of 3
                for (int j = 0; j < 3; j++)
                {
                    // The label grows by one letter each pass, so for i = 1 the items added are
                    // "B", "BB" and "BBB".
                    row = row + letter;
                    this.comboBoxAutoNumRowStart.Items.Add(row);
                }
            }
            // Starts at "A", the first generated label.
            comboBoxAutoNumRowStart.SelectedIndex = 0;
        }

		//General Events
		private void formAddHolePattern_Load(object sender, System.EventArgs e)
		{
			//Show the user the selct product user control on surface/nonelec
            if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType != BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                // Without product selection the form is narrowed by the product control's width
                // and the product controls are hidden.
                this.Width -= this.userControlSelectProduct.Width;
                this.userControlSelectProduct.Visible = false;
                this.labelSelectedProduct.Visible = false;
                this.textBoxSelectedProduct.Visible = false;
            }
            else
            {
                // The grid is filtered before FindAndSelectProductRow looks up the default product
                // further down this handler.
                userControlSelectProduct.ProductSelectionFilterProducts(true, true);
                BLASTPlanSystem.Misc.classHelperFunctions.FilterProductRowsForEmptySubBands(userControlSelectProduct.ultraGridProducts);
            }

            //Load the default values into the dialog
            ultraNumericEditorBurden.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleBurden;
            // All starting values come from the active document's defaults, not the global
            // settings.
            ultraNumericEditorSpacing.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleSpacing;
            ultraNumericEditorColumns.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleColumns;
            ultraNumericEditorRows.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleRows;
            // A stored index of -1 or one past the end of the current unit's list falls back to
            // the first diameter.
            int defDiam = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex;
            if (defDiam >= 0 && defDiam < this.comboBoxHoleSize.Items.Count)
                this.comboBoxHoleSize.SelectedIndex = defDiam;
            else
                comboBoxHoleSize.SelectedIndex = 0;
            ultraNumericEditorHoleLength.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleLength;
            ((VectorDraw.Professional.vdObjects.vdColor)comboBoxVdColorHoleColour.Value).SystemColor = Color.FromArgb(BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleColour);
            // The stored int is cast to the enum; a value matching none of the three cases leaves
            // the designer's Square selection in place.
            switch ((enumHolePatternType)BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHolePattern)
            {
                case enumHolePatternType.Square:
                    radioButtonPatternSquare.Checked = true;
                    break;
                case enumHolePatternType.StaggeredLeft:
                    radioButtonPatternStaggerLeft.Checked = true;
                    break;
                case enumHolePatternType.StaggeredRight:
                    radioButtonPatternStaggerRight.Checked = true;
                    break;
            }
            // The stored icon index is assigned without a range check, so it must lie within the
            // icon items added in the constructor.
            imageComboBoxIconType.SelectedIndex = (int)BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;
            ultraNumericEditorBearing.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleBearing;
            ultraNumericEditorHoleDrop.Value = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDrop;

			//default product
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
				userControlSelectProduct.FindAndSelectProductRow(BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductRangeId,
					BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductTypeId, 
					BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId);

            //dip angle display
            if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == BLASTPlanSystem.DrawingObjects.eHoleDropType.Angle)
                pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
            else
                pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapDipDisplay;

            //autonumbering
            checkBoxAutoNumber_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs before the dialog closes with the OK result set on buttonOK; setting DialogResult
        /// to None and returning keeps the form open.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool productSelected = false;
			// Only surface non-electric documents require a product; all others mark the pattern
			// as having none.
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
			{
				//Check that a product has been selected
				if (userControlSelectProduct.ultraGridProducts.Selected.Rows.Count > 0)
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow row = userControlSelectProduct.ultraGridProducts.Selected.Rows[0];
					// Only a row in the ProductType_Product band counts; a selected row from any
					// other band is treated as no product.
					if (row.Band.Key == "ProductType_Product")
					{
						//User must select product to add pattern
						this.HoleNoProduct = false;
						HoleProductRangeId = (string)row.Cells["ProductRangeId"].Value;
						HoleProductTypeId = (string)row.Cells["ProductTypeId"].Value;
						HoleProductId = (string)row.Cells["ProductId"].Value;
						productSelected = true;
					}
				}
				if (!productSelected)
				{
					MessageBox.Show(BLASTPlanSystem.Properties.Resources.CmdAddHolePatternNoProdSelectOk);
					// Cancels the close that buttonOK's DialogResult would trigger, so the user
					// can pick a product and press OK again.
					this.DialogResult = DialogResult.None;
					return;
				}
            }
			else
			{
				this.HoleNoProduct = true;
			}

			//Correctly capture user selections
			this.Burden = (double) ultraNumericEditorBurden.Value;
			// The editors' Values are cast straight to the property types; burden and spacing
			// already lie inside the unit-specific ranges set in the constructor.
			this.Spacing = (double) ultraNumericEditorSpacing.Value;
			this.HolesPerRow = (int) ultraNumericEditorColumns.Value;
			this.RowsPerPattern = (int) ultraNumericEditorRows.Value;

			//correctly calculate hole diameter in metres
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.MeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres) 
			{
                // The metric table value is divided by 1000, so an entry of 115 gives a diameter
                // of 0.115.
                this.HoleDiameter = (double)BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersMetricValues[comboBoxHoleSize.SelectedIndex] / 1000;
			} 
			else 
			{
                // The imperial table value is divided by 12, so an entry of 6 gives 0.5.
                this.HoleDiameter = (double)BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersFeetValues[comboBoxHoleSize.SelectedIndex] / 12;
			}
            this.HoleLength = (double)ultraNumericEditorHoleLength.Value;
            // Copies the combo's colour into the existing HoleColour object.
            this.HoleColour.CopyFrom((VectorDraw.Professional.vdObjects.vdColor)comboBoxVdColorHoleColour.Value);
            
			// Three separate checks rather than else-if; the radio buttons share one group box, so
			// only one is checked and only its assignment applies.
			if (radioButtonPatternSquare.Checked)
				this.HolePatternType = enumHolePatternType.Square;
			if (radioButtonPatternStaggerLeft.Checked)
				this.HolePatternType = enumHolePatternType.StaggeredLeft;
			if (radioButtonPatternStaggerRight.Checked)
				this.HolePatternType = enumHolePatternType.StaggeredRight;
            
            // Direct cast of the index, relying on the icon items being in enum order.
            this.HoleIconType = (BLASTPlanSystem.DrawingObjects.eHoleIconType)imageComboBoxIconType.SelectedIndex;
            this.HoleBearing = (double)ultraNumericEditorBearing.Value;
            // The drop type is taken from the document default, since the form offers no way to
            // change it.
            this.HoleDropType = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType;
            this.HoleDrop = (double)ultraNumericEditorHoleDrop.Value;

            //autonumbering
            mUseAutoNumber = this.checkBoxAutoNumber.Checked;
            if (mUseAutoNumber)
            {
                // SelectedItem is one of the constructor's labels, for example "BB".
                mAutoNumberStartRow = (string)this.comboBoxAutoNumRowStart.SelectedItem;
                // If the cast throws, the exception is discarded and the field keeps its earlier
                // value, 1 by default; the same applies to the digits below.
                try
                {
                    mAutoNumberStartCol = (int)this.ultraNumericEditorAuotNumColumnStart.Value;
                }
                catch { }
                try
                {
                    mAutoNumberColDigits = (int)this.ultraNumericEditorColNumberDigits.Value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Clicking a pattern picture checks its radio button, which unchecks the other two in the
        /// group.
        /// </summary>
        private void pictureBoxPatternSquare_Click(object sender, System.EventArgs e)
        {
            radioButtonPatternSquare.Checked = true;
        }

        private void pictureBoxPatternStaggerLeft_Click(object sender, System.EventArgs e)
        {
            radioButtonPatternStaggerLeft.Checked = true;		
        }

        private void pictureBoxPatternStaggerRight_Click(object sender, System.EventArgs e)
        {
            radioButtonPatternStaggerRight.Checked = true;		
        }

        /// <summary>
        /// Requires a selected product row for surface non-electric documents, then asks for a
        /// pattern name and saves the current control values under it.
        /// </summary>
        private void buttonSavePattern_Click(object sender, System.EventArgs e)
        {
            if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                //Check that a product has been selected
                bool productSelected = false;
                if (userControlSelectProduct.ultraGridProducts.Selected.Rows.Count > 0)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridRow row = userControlSelectProduct.ultraGridProducts.Selected.Rows[0];
                    if (row.Band.Key == "ProductType_Product")
                    {
                        productSelected = true;
                    }
                }
                if (!productSelected)
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.CmdAddHolePatternNoProdPatternSave);
                    return;
                }
            }

            DialogResult result;
			using (formSavePatternGetName frmSave = new formSavePatternGetName())
            {
                // Repeats the name dialog while it returns OK: a unique name saves and forces
                // result to Cancel to leave the loop, a duplicate shows a message and asks again,
                // and any other result ends the loop without saving.
                do
                {
                    result = frmSave.ShowDialog();
                    if (result == DialogResult.OK)
                    {
						//Check the pattern name doesnt already exist
						if (BLASTPlanSystem.Datasets.GlobalDataSets.DataSetHolePattern.SavedHolePattern.Rows.Find(frmSave.textBoxHolePatternName.Text.Trim()) == null)
						{
							//Save the new pattern name
							BLASTPlanSystem.Datasets.DSHolePattern.SavedHolePatternRow patternRow = BLASTPlanSystem.Datasets.GlobalDataSets.DataSetHolePattern.SavedHolePattern.NewSavedHolePatternRow();

							//Get the current shot product user selected
							if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
							{
								//Check that a product has been selected
								if (userControlSelectProduct.ultraGridProducts.Selected.Rows.Count > 0)
								{
									Infragistics.Win.UltraWinGrid.UltraGridRow row = userControlSelectProduct.ultraGridProducts.Selected.Rows[0];
									// Repeats the product check made before the name dialog, here
									// to copy the selected row's ids into the pattern row.
									if (row.Band.Key == "ProductType_Product")
									{
										//User must select product to add pattern
										patternRow.NoProduct = false;
										patternRow.ProductRangeId = (string)row.Cells["ProductRangeId"].Value;
										patternRow.ProductTypeId = (string)row.Cells["ProductTypeId"].Value;
										patternRow.ProductId = (string)row.Cells["ProductId"].Value;
									}
								}
							}
							else
							{
								// Non-surface documents store empty product ids with NoProduct
								// set.
								patternRow.NoProduct = true;
								patternRow.ProductRangeId = "";
								patternRow.ProductTypeId = "";
								patternRow.ProductId = "";
							}

							//Hole pattern attributes
							patternRow.PatternName = frmSave.textBoxHolePatternName.Text.Trim();
							patternRow.Burden = (double)ultraNumericEditorBurden.Value;
							patternRow.Spacing = (double)ultraNumericEditorSpacing.Value;
							patternRow.HolesPerRow = (int)ultraNumericEditorColumns.Value;
							patternRow.RowsPerPattern = (int)ultraNumericEditorRows.Value;
							// Stores the combo index, not the diameter, so loading maps it back
							// through whichever unit's list is active at that time.
							patternRow.HoleDiameter = comboBoxHoleSize.SelectedIndex;
							patternRow.HoleLength = (double)ultraNumericEditorHoleLength.Value;
                            // Colour is kept as an ARGB int, the same form the default settings
                            // use and Load reads back with Color.FromArgb.
                            patternRow.Colour = ((VectorDraw.Professional.vdObjects.vdColor)comboBoxVdColorHoleColour.Value).SystemColor.ToArgb();			
			
							if (radioButtonPatternSquare.Checked)
								patternRow.PatternType = (int)enumHolePatternType.Square;
							if (radioButtonPatternStaggerLeft.Checked)
								patternRow.PatternType = (int)enumHolePatternType.StaggeredLeft;
							if (radioButtonPatternStaggerRight.Checked)
								patternRow.PatternType = (int)enumHolePatternType.StaggeredRight;
            
							patternRow.HoleIconType = imageComboBoxIconType.SelectedIndex;
							patternRow.HoleBearing = (double)ultraNumericEditorBearing.Value;
							// Saves the document's drop type alongside the drop value, since the
							// form never changes it.
							patternRow.HoleDipType = (int)BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType;
							patternRow.HoleDrop = (double)ultraNumericEditorHoleDrop.Value;

							//Add the row to the adataset
							BLASTPlanSystem.Datasets.GlobalDataSets.DataSetHolePattern.SavedHolePattern.Rows.Add(patternRow);
							//Save the patterns
							BLASTPlanSystem.Datasets.GlobalDataSets.SaveHolePatternData();

							//Exit the dialog
							result = DialogResult.Cancel;
						}
						else
						{
							// A duplicate trimmed name, found through the table's primary key
							// lookup, leaves result at OK so the name dialog is shown again.
							MessageBox.Show(BLASTPlanSystem.Properties.Resources.ErrorPatternNameAlreadyExistsMsg);
						}
					}
				}
				while (result == DialogResult.OK);
			}
        }

        /// <summary>
        /// Fills the controls from the row picked in the saved-pattern list, doing nothing unless
        /// that dialog returns OK; the product row is then looked up for every document type, even
        /// where the product control is hidden.
        /// </summary>
        private void buttonLoadPattern_Click(object sender, System.EventArgs e)
        {
			using (formSavedHolePatterns frmSaved = new formSavedHolePatterns())
			{
				if (frmSaved.ShowDialog() == DialogResult.OK)
				{
					//update form components
					ultraNumericEditorBurden.Value = frmSaved.HolePatternRow.Burden;
					ultraNumericEditorSpacing.Value = frmSaved.HolePatternRow.Spacing;
					ultraNumericEditorColumns.Value = frmSaved.HolePatternRow.HolesPerRow;
					ultraNumericEditorRows.Value = frmSaved.HolePatternRow.RowsPerPattern;

					// Same clamp as in Load: an index outside the current list, such as one saved
					// under a longer list, selects the first diameter.
					int holeDiamIndex = frmSaved.HolePatternRow.HoleDiameter;
					if (holeDiamIndex >= 0 && holeDiamIndex < comboBoxHoleSize.Items.Count)
						comboBoxHoleSize.SelectedIndex = holeDiamIndex;
					else
						comboBoxHoleSize.SelectedIndex = 0;

                    ultraNumericEditorHoleLength.Value = frmSaved.HolePatternRow.HoleLength;
                    ((VectorDraw.Professional.vdObjects.vdColor)comboBoxVdColorHoleColour.Value).SystemColor = Color.FromArgb(frmSaved.HolePatternRow.Colour);
			
					// A stored pattern type matching none of the cases leaves the current radio
					// selection unchanged.
					switch (frmSaved.HolePatternRow.PatternType)
					{
						case (int)enumHolePatternType.Square:
							radioButtonPatternSquare.Checked = true;
							break;
						case (int)enumHolePatternType.StaggeredLeft:
							radioButtonPatternStaggerLeft.Checked = true;
							break;
						case (int)enumHolePatternType.StaggeredRight:
							radioButtonPatternStaggerRight.Checked = true;
							break;
					}

					// The saved icon index is assigned without a range check.
					imageComboBoxIconType.SelectedIndex = frmSaved.HolePatternRow.HoleIconType;
                    ultraNumericEditorBearing.Value = frmSaved.HolePatternRow.HoleBearing;
                    //dip angle display
                    if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == BLASTPlanSystem.DrawingObjects.eHoleDropType.Angle)
                        pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
                    else
                        pictureBoxDipOrAngle.Image = BLASTPlanSystem.Properties.Resources.BitmapDipDisplay;
                    // The drop value is loaded, but the drop type shown by the picture above still
                    // follows the document default, not the saved row.
                    ultraNumericEditorHoleDrop.Value = frmSaved.HolePatternRow.HoleDrop;

					//Also set the default product in the selectproduct control if exists
					userControlSelectProduct.FindAndSelectProductRow(frmSaved.HolePatternRow.ProductRangeId, frmSaved.HolePatternRow.ProductTypeId, frmSaved.HolePatternRow.ProductId);
				}
			}
		}
		
        /// <summary>
        /// Writes each setting to both the global settings and the active document's settings; for
        /// surface non-electric documents nothing at all is written unless a product row is
        /// selected.
        /// </summary>
        private void buttonSetDefault_Click(object sender, System.EventArgs e)
        {
			if (BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
			{
				//Check that a product has been selected
				bool productSelected = false;
				if (userControlSelectProduct.ultraGridProducts.Selected.Rows.Count > 0)
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow row = userControlSelectProduct.ultraGridProducts.Selected.Rows[0];
					if (row.Band.Key == "ProductType_Product")
					{
						//User must select product to add pattern
						//default settings save
						BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId = (string)row.Cells["ProductRangeId"].Value;
						BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId = (string)row.Cells["ProductTypeId"].Value;
						BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId = (string)row.Cells["ProductId"].Value;
						//document default settings
						BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductRangeId = (string)row.Cells["ProductRangeId"].Value;
						BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductTypeId = (string)row.Cells["ProductTypeId"].Value;
						BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId = (string)row.Cells["ProductId"].Value;

						productSelected = true;
					}
				}
				// Returning here skips every default, so a missing product leaves both settings
				// sets untouched.
				if (!productSelected)
				{
					MessageBox.Show(BLASTPlanSystem.Properties.Resources.CmdAddHolePatternNoProdSelectSaveDefault);
					return;
				}
			}

            //global default settings save
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleBurden = (double)ultraNumericEditorBurden.Value;
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleSpacing = (double)ultraNumericEditorSpacing.Value;
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleColumns = (int)ultraNumericEditorColumns.Value;
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleRows = (int)ultraNumericEditorRows.Value;
			// Stores the combo index, which Load validates against the list before selecting it.
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleDiameterIndex = this.comboBoxHoleSize.SelectedIndex;
			BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleLength = (double)ultraNumericEditorHoleLength.Value;
            BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleColour = ((VectorDraw.Professional.vdObjects.vdColor)this.comboBoxVdColorHoleColour.Value).SystemColor.ToArgb();
            //document default settings save
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleBurden = (double)ultraNumericEditorBurden.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleSpacing = (double)ultraNumericEditorSpacing.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleColumns = (int)ultraNumericEditorColumns.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleRows = (int)ultraNumericEditorRows.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex = this.comboBoxHoleSize.SelectedIndex;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleLength = (double)ultraNumericEditorHoleLength.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleColour = ((VectorDraw.Professional.vdObjects.vdColor)this.comboBoxVdColorHoleColour.Value).SystemColor.ToArgb();

			// As in buttonOK_Click, only the checked radio's assignment takes effect.
			if (radioButtonPatternSquare.Checked) 
			{
				BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.Square;
                BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHolePattern = (int)enumHolePatternType.Square;
            }
			if (radioButtonPatternStaggerLeft.Checked) 
			{
				BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredLeft;
                BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredLeft;
            }
			if (radioButtonPatternStaggerRight.Checked) 
			{
				BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredRight;
                BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHolePattern = (int)enumHolePatternType.StaggeredRight;
            }

            BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleIcon= (int)imageComboBoxIconType.SelectedIndex;
            BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleBearing = (double)ultraNumericEditorBearing.Value;
            BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.DefaultHoleDrop = (double)ultraNumericEditorHoleDrop.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon = (int)imageComboBoxIconType.SelectedIndex;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleBearing = (double)ultraNumericEditorBearing.Value;
            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.DefaultHoleDrop = (double)ultraNumericEditorHoleDrop.Value;
            // Only the global settings manager is asked to save here; the document settings are
            // just updated in place.
            BLASTPlanSystem.Globals.GlobalSettingsManager.Save();			
        }

        /// <summary>
        /// Selects the whole editor text on entry so typing replaces the value instead of inserting
        /// into it.
        /// </summary>
        private void ultraNumericEditor_Enter(object sender, System.EventArgs e)
        {
            ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)sender).SelectAll();
        }

        /// <summary>
        /// Same select-all on mouse click, so clicking into an already focused editor also selects
        /// the full value.
        /// </summary>
        private void ultraNumericEditor_Click(object sender, System.EventArgs e)
        {
            ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)sender).SelectAll();
        }

        /// <summary>
        /// For a row with ids R1, T2, P3 and DelayNominal 25 the text becomes "R1 T2 P3  Delay: 25
        /// ms"; a null row clears it.
        /// </summary>
        private void SelectedProductChange(Infragistics.Win.UltraWinGrid.UltraGridRow selectedRow)
        {
			if (selectedRow != null)
			{
				this.textBoxSelectedProduct.Text = (string)selectedRow.Cells["ProductRangeId"].Value + " " +
					(string)selectedRow.Cells["ProductTypeId"].Value + " " +
					(string)selectedRow.Cells["ProductId"].Value + "  Delay: " +
					((int)selectedRow.Cells["DelayNominal"].Value).ToString() + " ms" ;
			}
			else
			{
				this.textBoxSelectedProduct.Text = "";
			}
		}

        /// <summary>
        /// Shows or hides all six auto-numbering controls together; Load also calls it directly,
        /// because the box starts unchecked and CheckedChanged would not fire, so the controls
        /// begin hidden.
        /// </summary>
        private void checkBoxAutoNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxAutoNumRowStart.Visible = this.checkBoxAutoNumber.Checked;
            this.ultraNumericEditorAuotNumColumnStart.Visible = this.checkBoxAutoNumber.Checked;
            this.ultraNumericEditorColNumberDigits.Visible = this.checkBoxAutoNumber.Checked;
            this.ultraLabelAutoNumColStart.Visible = this.checkBoxAutoNumber.Checked;
            this.ultraLabelAutoNumRowStart.Visible = this.checkBoxAutoNumber.Checked;
            this.ultraLabelColNumberDigits.Visible = this.checkBoxAutoNumber.Checked;
        }
    }
}
