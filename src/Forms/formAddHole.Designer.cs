using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using Microsoft.Win32;
using System.Collections.Specialized;  //string collection

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;


using VectorDraw.Professional.Control;
using VectorDraw.Professional.ControlCollection;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;

using VectorDraw;
using VectorDraw.Actions;
using VectorDraw.Render;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    public class formAddHole : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox comboBoxHoleSize;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabelLengthUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleLength;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBearing;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorHoleDrop;
        private System.Windows.Forms.ImageList imageListIconType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private BLASTPlanControls.ComboBoxVdColor comboBoxVdColorHoleColour;
        private BLASTPlanControls.ImageComboBox imageComboBoxIconType;
        private BLASTPlanSystem.CustomControls.UserControlSelectProduct userControlSelectProduct;
        private System.Windows.Forms.TextBox textBoxSelectedProduct;
        private System.Windows.Forms.Label labelSelectedProduct;
        private System.Windows.Forms.PictureBox pictureBoxDipOrAngle;
        private System.Windows.Forms.ComboBox comboBoxAutoNumRowStart;
        private Infragistics.Win.Misc.UltraLabel ultraLabelAutoNumRowStart;
        private Infragistics.Win.Misc.UltraLabel ultraLabelAutoNumColStart;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorAuotNumColumnStart;
        private System.Windows.Forms.CheckBox checkBoxAutoNumber;
        private Infragistics.Win.Misc.UltraLabel ultraLabelColNumberDigits;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorColNumberDigits;
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAddHole));
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter1 = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor1 = new VectorDraw.Professional.vdObjects.vdColorEditor();
            this.comboBoxHoleSize = new System.Windows.Forms.ComboBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelLengthUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorHoleLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorBearing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorHoleDrop = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.imageListIconType = new System.Windows.Forms.ImageList(this.components);
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.imageComboBoxIconType = new BLASTPlanControls.ImageComboBox();
            this.comboBoxVdColorHoleColour = new BLASTPlanControls.ComboBoxVdColor(this.components);
            this.textBoxSelectedProduct = new System.Windows.Forms.TextBox();
            this.labelSelectedProduct = new System.Windows.Forms.Label();
            this.userControlSelectProduct = new BLASTPlanSystem.CustomControls.UserControlSelectProduct();
            this.pictureBoxDipOrAngle = new System.Windows.Forms.PictureBox();
            this.comboBoxAutoNumRowStart = new System.Windows.Forms.ComboBox();
            this.ultraLabelAutoNumRowStart = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelAutoNumColStart = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorAuotNumColumnStart = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.checkBoxAutoNumber = new System.Windows.Forms.CheckBox();
            this.ultraLabelColNumberDigits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorColNumberDigits = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorAuotNumColumnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColNumberDigits)).BeginInit();
            this.SuspendLayout();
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
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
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
            // comboBoxVdColorHoleColour
            // 
            this.comboBoxVdColorHoleColour.Converter = vdColorExpandableConverter1;
            this.comboBoxVdColorHoleColour.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxVdColorHoleColour.Editor = vdColorEditor1;
            resources.ApplyResources(this.comboBoxVdColorHoleColour, "comboBoxVdColorHoleColour");
            this.comboBoxVdColorHoleColour.Name = "comboBoxVdColorHoleColour";
            // 
            // textBoxSelectedProduct
            // 
            resources.ApplyResources(this.textBoxSelectedProduct, "textBoxSelectedProduct");
            this.textBoxSelectedProduct.Name = "textBoxSelectedProduct";
            this.textBoxSelectedProduct.ReadOnly = true;
            this.textBoxSelectedProduct.TabStop = false;
            // 
            // labelSelectedProduct
            // 
            resources.ApplyResources(this.labelSelectedProduct, "labelSelectedProduct");
            this.labelSelectedProduct.Name = "labelSelectedProduct";
            // 
            // userControlSelectProduct
            // 
            resources.ApplyResources(this.userControlSelectProduct, "userControlSelectProduct");
            this.userControlSelectProduct.Name = "userControlSelectProduct";
            this.userControlSelectProduct.OnRowSelect = null;
            // 
            // pictureBoxDipOrAngle
            // 
            this.pictureBoxDipOrAngle.Image = global::BLASTPlanSystem.Properties.Resources.BitmapAngleDisplay;
            resources.ApplyResources(this.pictureBoxDipOrAngle, "pictureBoxDipOrAngle");
            this.pictureBoxDipOrAngle.Name = "pictureBoxDipOrAngle";
            this.pictureBoxDipOrAngle.TabStop = false;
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
            // ultraLabelAutoNumRowStart
            // 
            resources.ApplyResources(this.ultraLabelAutoNumRowStart, "ultraLabelAutoNumRowStart");
            this.ultraLabelAutoNumRowStart.Name = "ultraLabelAutoNumRowStart";
            // 
            // ultraLabelAutoNumColStart
            // 
            resources.ApplyResources(this.ultraLabelAutoNumColStart, "ultraLabelAutoNumColStart");
            this.ultraLabelAutoNumColStart.Name = "ultraLabelAutoNumColStart";
            // 
            // ultraNumericEditorAuotNumColumnStart
            // 
            this.ultraNumericEditorAuotNumColumnStart.FormatString = "####";
            resources.ApplyResources(this.ultraNumericEditorAuotNumColumnStart, "ultraNumericEditorAuotNumColumnStart");
            this.ultraNumericEditorAuotNumColumnStart.MaxValue = 9999;
            this.ultraNumericEditorAuotNumColumnStart.MinValue = 1;
            this.ultraNumericEditorAuotNumColumnStart.Name = "ultraNumericEditorAuotNumColumnStart";
            this.ultraNumericEditorAuotNumColumnStart.PromptChar = ' ';
            this.ultraNumericEditorAuotNumColumnStart.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorAuotNumColumnStart.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorAuotNumColumnStart.Value = 1;
            // 
            // checkBoxAutoNumber
            // 
            resources.ApplyResources(this.checkBoxAutoNumber, "checkBoxAutoNumber");
            this.checkBoxAutoNumber.Name = "checkBoxAutoNumber";
            this.checkBoxAutoNumber.UseVisualStyleBackColor = true;
            this.checkBoxAutoNumber.CheckedChanged += new System.EventHandler(this.checkBoxAutoNumber_CheckedChanged);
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
            this.ultraNumericEditorColNumberDigits.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorColNumberDigits.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorColNumberDigits.Value = 2;
            this.ultraNumericEditorColNumberDigits.Click += new System.EventHandler(this.ultraNumericEditor_Click);
            this.ultraNumericEditorColNumberDigits.Enter += new System.EventHandler(this.ultraNumericEditor_Enter);
            // 
            // formAddHole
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
            this.Controls.Add(this.pictureBoxDipOrAngle);
            this.Controls.Add(this.labelSelectedProduct);
            this.Controls.Add(this.textBoxSelectedProduct);
            this.Controls.Add(this.userControlSelectProduct);
			this.Controls.Add(this.imageComboBoxIconType);
            this.Controls.Add(this.comboBoxVdColorHoleColour);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraNumericEditorHoleDrop);
            this.Controls.Add(this.ultraLabel15);
            this.Controls.Add(this.ultraNumericEditorBearing);
            this.Controls.Add(this.ultraLabel13);
            this.Controls.Add(this.ultraLabel14);
            this.Controls.Add(ultraNumericEditorHoleLength);
            this.Controls.Add(this.ultraLabelLengthUnits);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.comboBoxHoleSize);
            this.Name = "formAddHole";
            this.Load += new System.EventHandler(this.formAddHole_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBearing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorHoleDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDipOrAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorAuotNumColumnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorColNumberDigits)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        // Public class properties.
        public int AutoNumberColDigits
        {
            get { return this.mAutoNumberColDigits; }
            set { this.mAutoNumberColDigits = value; }
        }
        public bool UseAutoNumber
        {
            get { return this.mUseAutoNumber; }
            set { this.mUseAutoNumber = value; }
        }
        public string AutoNumberStartRow
        {
            get { return this.mAutoNumberStartRow; }
            set { this.mAutoNumberStartRow = value; }
        }
        public int AutoNumberStartCol
        {
            get { return this.mAutoNumberStartCol; }
            set { this.mAutoNumberStartCol = value; }
        }
        public double HoleDiameter
        {
            get { return this.mHoleDiameter; }
            set { this.mHoleDiameter = value; }
        }
        public double HoleLength
        {
            get { return this.mHoleLength; }
            set { this.mHoleLength = value; }
        }
        public VectorDraw.Professional.vdObjects.vdColor HoleColour
        {
            get { return this.mholeColour; }
            set { this.mholeColour = value; }
        }

        public eHoleIconType HoleIconType
        {
            get { return this.mHoleIconType; }
            set { this.mHoleIconType = value; }
        }

        public double HoleBearing
        {
            get { return this.mHoleBearing; }
            set { this.mHoleBearing = value; }
        }
        public eHoleDropType HoleDropType
        {
            get { return this.mHoleDropType; }
            set { this.mHoleDropType = value; }
        }
        public double HoleDrop
        {
            get { return this.mHoleDrop; }
            set { this.mHoleDrop = value; }
        }
        public bool HoleNoProduct
        {
            get { return this.mHoleNoProduct; }
            set { this.mHoleNoProduct = value; }
        }
        public string HoleProductRangeId
        {
            get { return this.mHoleProductRangeId; }
            set { this.mHoleProductRangeId = value; }
        }
        public string HoleProductTypeId
        {
            get { return this.mHoleProductTypeId; }
            set { this.mHoleProductTypeId = value; }
        }
        public string HoleProductId
        {
            get { return this.mHoleProductId; }
            set { this.mHoleProductId = value; }
        }

        // Private class members.
        private VectorDraw.Professional.vdObjects.vdColor mholeColour = new VectorDraw.Professional.vdObjects.vdColor(Color.White);
        private double mHoleDiameter;
        private double mHoleLength;
        private eHoleIconType mHoleIconType = eHoleIconType.Circle;
        private double mHoleBearing;
        private eHoleDropType mHoleDropType = eHoleDropType.Dip;
        private double mHoleDrop;
        private VectorDraw.Professional.vdObjects.vdColor mColor = new VectorDraw.Professional.vdObjects.vdColor(Color.White);
        private bool mHoleNoProduct = true;         // Hole has not product allocated 
        private string mHoleProductRangeId = "";    // Product associated with hole = range id
        private string mHoleProductTypeId = "";		// Product type id
        private string mHoleProductId = "";		    // Product id
        private bool mUseAutoNumber = false;        // Auto number hole pattern
        private string mAutoNumberStartRow = string.Empty;
        private int mAutoNumberStartCol = 1;
        private int mAutoNumberColDigits = 1;

        // Constructor
        public formAddHole()
        {
            this.InitializeComponent();


            // Event handlers for product selection grid.
            if (GlobalDefines.eDocumentType.SurfaceNonElectric == ActiveDocumentSettings.DocumentSettings.DocumentType)
            {
                this.userControlSelectProduct.OnRowSelect += new CustomControls.UserControlSelectProduct.AfterRowSelectDelegate(this.SelectedProductChange);
                userControlSelectProduct.bindingSourceProduct.DataSource = Datasets.GlobalDataSets.ProductData;
            }


            // Init the hole size quantities.
            string s;
            if (GlobalDefines.eMeasurementUnits.Metres == ActiveDocumentSettings.DocumentSettings.MeasurementUnits)
            {
                ultraLabelLengthUnits.Text = Properties.Resources.LengthUnitsMetricText;
                ultraNumericEditorHoleLength.MaxValue = 500m; // metres
                this.comboBoxHoleSize.Items.Clear();

                foreach ( string str in GlobalDefines.StandardHoleDiametersMetricList )
                {
                    s = str;
                    comboBoxHoleSize.Items.Add(s);
                }
            }
            else
            {
                ultraLabelLengthUnits.Text = Properties.Resources.LengthUnitsImperialText;
                ultraNumericEditorHoleLength.MaxValue = 1500m; // feet
                comboBoxHoleSize.Items.Clear();

                foreach ( string str in GlobalDefines.StandardHoleDiametersFeetList )
                {
                    s = str;
                    comboBoxHoleSize.Items.Add(s);
                }
            }

            // Init the icon types.
            this.imageComboBoxIconType.Items.Clear();
            for (int i = 0; i < this.imageListIconType.Images.Count; i++)
            {
                BLASTPlanControls.ImageComboBoxItem item = new BLASTPlanControls.ImageComboBoxItem();
	            item.Text = "";
                item.ImageIndex = i;
                imageComboBoxIconType.Items.Add(item);
            }

            this.mholeColour.Palette = new vdPalette();

            // Default user interface settings.
            this.comboBoxHoleSize.SelectedIndex = 0;

            if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Angle)
            {
                this.pictureBoxDipOrAngle.Image = Properties.Resources.BitmapAngleDisplay;
            }
            else
            {
                this.pictureBoxDipOrAngle.Image = Properties.Resources.BitmapDipDisplay;  
            }

            // Set the hole colour.
            this.comboBoxVdColorHoleColour.Value = this.HoleColour;

            // Select an icon type.
            this.imageComboBoxIconType.SelectedIndex = 0;


            // Init the Auto Number settings.
            // fill the letter strings for AutoNumber start row letter selection.
            comboBoxAutoNumRowStart.Items.Clear();
            for (int i = 0; i < 26; i++)
            {
                char c = (char)(65 + i);
                string sLetter = "";

                // Generate the sting 3 times.
                for (int j = 0; j < 3; j++)
                {
                    sLetter = sLetter + c;
                    comboBoxAutoNumRowStart.Items.Add(sLetter);
                }
            }
            comboBoxAutoNumRowStart.SelectedIndex = 0;
        }

        private void formAddHole_Load(object sender, EventArgs e)
        {


            // If this is not a 'Surface NonElectric' document then remove the controls from the display.

            if (GlobalDefines.eDocumentType.SurfaceNonElectric != ActiveDocumentSettings.DocumentSettings.DocumentType)
            {
                this.Width = this.Width - userControlSelectProduct.Width;
                userControlSelectProduct.Visible = false;
                labelSelectedProduct.Visible = false;
                textBoxSelectedProduct.Visible = false;
            }
            else
            {
                // Select detonator/shot lane rows only.
                userControlSelectProduct.ProductSelectionFilterProducts(true, true);

                // Filter out any 'producttype' rows that don't have 'product' sub band rows.
                classHelperFunctions.FilterProductRowsForEmptySubBands(userControlSelectProduct.ultraGridProducts);
            }

            // Default hole size.
            int iDernHoleSize = ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex;
            if ((iDernHoleSize >= 0)  &&  (iDernHoleSize < this.comboBoxHoleSize.Items.Count))
            {
                // Find the derived entry in the drop-down.
                this.comboBoxHoleSize.SelectedIndex = iDernHoleSize;
            }
            else
            {
                this.comboBoxHoleSize.SelectedIndex = 0;
            }

            // Default hole length.
            this.ultraNumericEditorHoleLength.Value = ActiveDocumentSettings.DocumentSettings.DefaultHoleLength;

            // Default hole colour.
            try 
	        {	        
                ((VectorDraw.Professional.vdObjects.vdColor)this.comboBoxVdColorHoleColour.Value).SystemColor = Color.FromArgb(ActiveDocumentSettings.DocumentSettings.DefaultHoleColour);
	        }
	        catch 
	        {
                ((VectorDraw.Professional.vdObjects.vdColor)this.comboBoxVdColorHoleColour.Value).SystemColor = Color.White;
	        }

            // Default hole icon type.
            this.imageComboBoxIconType.SelectedIndex = ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;

            // Default hole bearing.
            this.ultraNumericEditorBearing.Value = ActiveDocumentSettings.DocumentSettings.DefaultHoleBearing;

            // Default hole drop.
            this.ultraNumericEditorHoleDrop.Value = ActiveDocumentSettings.DocumentSettings.DefaultHoleDrop;

            // If 'Surface NonElectric' then find specified detonator.
            if (GlobalDefines.eDocumentType.SurfaceNonElectric == ActiveDocumentSettings.DocumentSettings.DocumentType)
            {
                this.userControlSelectProduct.FindAndSelectProductRow(
                    ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductRangeId,
                    ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductTypeId,
                    ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId);
            }

            // Auto Number maybe disabled.
            checkBoxAutoNumber_CheckedChanged(this, EventArgs.Empty);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If this file is the NON electronic detonator system....
            if (GlobalDefines.eDocumentType.SurfaceNonElectric == ActiveDocumentSettings.DocumentSettings.DocumentType)
            {
                // No point continuing if user has not selected detonator row.
                bool bContinue = false;

                if (this.userControlSelectProduct.ultraGridProducts.Selected.Rows.Count > 0 )
                {
                    UltraGridRow row = this.userControlSelectProduct.ultraGridProducts.Selected.Rows[0];

                    if (row.Band.Key == "ProductType_Product")
                    {
                        // Grid contains products - update detonator parameters.
                        this.HoleNoProduct = false;
                        this.HoleProductRangeId = (string)row.Cells["ProductRangeId"].Value;
                        this.HoleProductTypeId = (string)row.Cells["ProductTypeId"].Value;
                        this.HoleProductId = (string)row.Cells["ProductId"].Value;

                        bContinue = true;
                    }
                }

                if (!bContinue)
                {
                    // Tell the user to select a product and do not close form.
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdAddHolePatternNoProdSelectOk);

                    this.DialogResult = DialogResult.None;
                    return;
                }
             }
            else
            {
                this.HoleNoProduct = true;
            }



            // Can add the hole now.
            if (GlobalDefines.eMeasurementUnits.Metres == ActiveDocumentSettings.DocumentSettings.MeasurementUnits)
            {
                this.HoleDiameter = (double)GlobalDefines.StandardHoleDiametersMetricValues[this.comboBoxHoleSize.SelectedIndex]/1000;
            }
            else
            {
                this.HoleDiameter = (double)GlobalDefines.StandardHoleDiametersFeetValues[this.comboBoxHoleSize.SelectedIndex] / 12;
            }

            // Hole size.
            this.HoleLength = (double)this.ultraNumericEditorHoleLength.Value;

            // Hole colour.
            this.HoleColour = (VectorDraw.Professional.vdObjects.vdColor)this.comboBoxVdColorHoleColour.Value;

            // Hole icon type.
            this.HoleIconType = (eHoleIconType)this.imageComboBoxIconType.SelectedIndex;

            // Hole bearing.
            this.HoleBearing = (double)this.ultraNumericEditorBearing.Value;

            // Hole dip or angle and drop
            this.HoleDropType = ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType;
            this.HoleDrop = (double)this.ultraNumericEditorHoleDrop.Value;

            // Auto number properties.
            this.mUseAutoNumber = this.checkBoxAutoNumber.Checked;
            if (this.mUseAutoNumber)
            {
                this.mAutoNumberStartRow = (string)this.comboBoxAutoNumRowStart.SelectedItem;

                try { this.mAutoNumberStartCol = (int)this.ultraNumericEditorAuotNumColumnStart.Value; }
                catch { }

                try { this.mAutoNumberColDigits = (int)this.ultraNumericEditorColNumberDigits.Value; }
                catch { }
            }
        }

        private void ultraNumericEditor_Enter(object sender, EventArgs e)
        {
            (sender as UltraNumericEditor).SelectAll();
        }

        private void ultraNumericEditor_Click(object sender, EventArgs e)
        {
            (sender as UltraNumericEditor).SelectAll();
        }

        private void SelectedProductChange( UltraGridRow selectedRow)
        {
            // row is the currently selected row or null if no selected row

            if (selectedRow != null)
            {
                this.textBoxSelectedProduct.Text = (string)selectedRow.Cells["ProductRangeId"].Value
                    + " " + (string)selectedRow.Cells["ProductTypeId"].Value
                    + " " + (string)selectedRow.Cells["ProductId"].Value
                    + "  Delay: " + ((int)selectedRow.Cells["DelayNominal"].Value).ToString() + " ms";
            }
            else
            {
                this.textBoxSelectedProduct.Text = "";
            }
        }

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
