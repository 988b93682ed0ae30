namespace BLASTPlanSystem.CustomControls
{
    partial class UserControlChargeStandardEditDeckProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEditDeckProperties));
            this.checkBoxIsFill = new System.Windows.Forms.CheckBox();
            this.ultraNumericEditorDeckLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelDeckLength = new System.Windows.Forms.Label();
            this.labelExplosiveDensity = new System.Windows.Forms.Label();
            this.ultraNumericEditorExplosiveDensity = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelDeckType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelZTimingZone = new System.Windows.Forms.Label();
            this.comboBoxZTimingZone = new System.Windows.Forms.ComboBox();
            this.labelDiameterOfPackage = new System.Windows.Forms.Label();
            this.ultraNumericEditorDiameterOfPackage = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelDiameterOfPackageUnits = new System.Windows.Forms.Label();
            this.labelDeckLengthUnits = new System.Windows.Forms.Label();
            this.labelExplosiveDensityUnits = new System.Windows.Forms.Label();
            this.labelFillPercentage = new System.Windows.Forms.Label();
            this.ultraNumericEditorFillPercentage = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorDeckLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorExplosiveDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorDiameterOfPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorFillPercentage)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxIsFill
            // 
            resources.ApplyResources(this.checkBoxIsFill, "checkBoxIsFill");
            this.checkBoxIsFill.Name = "checkBoxIsFill";
            this.checkBoxIsFill.UseVisualStyleBackColor = true;
            this.checkBoxIsFill.CheckedChanged += new System.EventHandler(this.checkBoxIsFill_CheckedChanged);
            // 
            // ultraNumericEditorDeckLength
            // 
            this.ultraNumericEditorDeckLength.FormatString = "##0.0";
            resources.ApplyResources(this.ultraNumericEditorDeckLength, "ultraNumericEditorDeckLength");
            this.ultraNumericEditorDeckLength.MaxValue = 200000;
            this.ultraNumericEditorDeckLength.MinValue = 0.1;
            this.ultraNumericEditorDeckLength.Name = "ultraNumericEditorDeckLength";
            this.ultraNumericEditorDeckLength.NullText = "0.00";
            this.ultraNumericEditorDeckLength.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorDeckLength.PromptChar = ' ';
            this.ultraNumericEditorDeckLength.Click += new System.EventHandler(this.ultraNumericEditorDeckLengthOnEnterOrMouseClick);
            this.ultraNumericEditorDeckLength.Enter += new System.EventHandler(this.ultraNumericEditorDeckLengthOnEnterOrMouseClick);
            this.ultraNumericEditorDeckLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorDeckLength_KeyPress);
            this.ultraNumericEditorDeckLength.Leave += new System.EventHandler(this.ultraNumericEditorDeckLength_Leave);
            // 
            // labelDeckLength
            // 
            resources.ApplyResources(this.labelDeckLength, "labelDeckLength");
            this.labelDeckLength.Name = "labelDeckLength";
            // 
            // labelExplosiveDensity
            // 
            resources.ApplyResources(this.labelExplosiveDensity, "labelExplosiveDensity");
            this.labelExplosiveDensity.Name = "labelExplosiveDensity";
            // 
            // ultraNumericEditorExplosiveDensity
            // 
            this.ultraNumericEditorExplosiveDensity.FormatString = "0.0";
            resources.ApplyResources(this.ultraNumericEditorExplosiveDensity, "ultraNumericEditorExplosiveDensity");
            this.ultraNumericEditorExplosiveDensity.MaxValue = 1.3;
            this.ultraNumericEditorExplosiveDensity.MinValue = 0.1;
            this.ultraNumericEditorExplosiveDensity.Name = "ultraNumericEditorExplosiveDensity";
            this.ultraNumericEditorExplosiveDensity.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorExplosiveDensity.PromptChar = ' ';
            this.ultraNumericEditorExplosiveDensity.Value = 0.1;
            this.ultraNumericEditorExplosiveDensity.Click += new System.EventHandler(this.ultraNumericEditorExplosiveDensityOnEnterOrMouseClick);
            this.ultraNumericEditorExplosiveDensity.Enter += new System.EventHandler(this.ultraNumericEditorExplosiveDensityOnEnterOrMouseClick);
            this.ultraNumericEditorExplosiveDensity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorExplosiveDensity_KeyPress);
            this.ultraNumericEditorExplosiveDensity.Leave += new System.EventHandler(this.ultraNumericEditorExplosiveDensity_Leave);
            // 
            // labelDeckType
            // 
            resources.ApplyResources(this.labelDeckType, "labelDeckType");
            this.labelDeckType.Name = "labelDeckType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelZTimingZone
            // 
            resources.ApplyResources(this.labelZTimingZone, "labelZTimingZone");
            this.labelZTimingZone.Name = "labelZTimingZone";
            // 
            // comboBoxZTimingZone
            // 
            resources.ApplyResources(this.comboBoxZTimingZone, "comboBoxZTimingZone");
            this.comboBoxZTimingZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZTimingZone.FormattingEnabled = true;
            this.comboBoxZTimingZone.Name = "comboBoxZTimingZone";
            this.comboBoxZTimingZone.SelectedIndexChanged += new System.EventHandler(this.comboBoxZTimingZone_SelectedIndexChanged);
            // 
            // labelDiameterOfPackage
            // 
            resources.ApplyResources(this.labelDiameterOfPackage, "labelDiameterOfPackage");
            this.labelDiameterOfPackage.Name = "labelDiameterOfPackage";
            // 
            // ultraNumericEditorDiameterOfPackage
            // 
            this.ultraNumericEditorDiameterOfPackage.FormatString = "0.0";
            resources.ApplyResources(this.ultraNumericEditorDiameterOfPackage, "ultraNumericEditorDiameterOfPackage");
            this.ultraNumericEditorDiameterOfPackage.MaxValue = 1000;
            this.ultraNumericEditorDiameterOfPackage.MinValue = 0.1;
            this.ultraNumericEditorDiameterOfPackage.Name = "ultraNumericEditorDiameterOfPackage";
            this.ultraNumericEditorDiameterOfPackage.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorDiameterOfPackage.PromptChar = ' ';
            this.ultraNumericEditorDiameterOfPackage.Value = 0.1;
            this.ultraNumericEditorDiameterOfPackage.Click += new System.EventHandler(this.ultraNumericEditorDiameterOfPackageOnEnterOrMouseClick);
            this.ultraNumericEditorDiameterOfPackage.Enter += new System.EventHandler(this.ultraNumericEditorDiameterOfPackageOnEnterOrMouseClick);
            this.ultraNumericEditorDiameterOfPackage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorDiameterOfPackage_KeyPress);
            this.ultraNumericEditorDiameterOfPackage.Leave += new System.EventHandler(this.ultraNumericEditorDiameterOfPackage_Leave);
            // 
            // labelDiameterOfPackageUnits
            // 
            resources.ApplyResources(this.labelDiameterOfPackageUnits, "labelDiameterOfPackageUnits");
            this.labelDiameterOfPackageUnits.Name = "labelDiameterOfPackageUnits";
            // 
            // labelDeckLengthUnits
            // 
            resources.ApplyResources(this.labelDeckLengthUnits, "labelDeckLengthUnits");
            this.labelDeckLengthUnits.Name = "labelDeckLengthUnits";
            // 
            // labelExplosiveDensityUnits
            // 
            resources.ApplyResources(this.labelExplosiveDensityUnits, "labelExplosiveDensityUnits");
            this.labelExplosiveDensityUnits.Name = "labelExplosiveDensityUnits";
            // 
            // labelFillPercentage
            // 
            resources.ApplyResources(this.labelFillPercentage, "labelFillPercentage");
            this.labelFillPercentage.Name = "labelFillPercentage";
            // 
            // ultraNumericEditorFillPercentage
            // 
            this.ultraNumericEditorFillPercentage.FormatString = "##0";
            resources.ApplyResources(this.ultraNumericEditorFillPercentage, "ultraNumericEditorFillPercentage");
            this.ultraNumericEditorFillPercentage.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.ultraNumericEditorFillPercentage.MaxValue = 100;
            this.ultraNumericEditorFillPercentage.MinValue = 0;
            this.ultraNumericEditorFillPercentage.Name = "ultraNumericEditorFillPercentage";
            this.ultraNumericEditorFillPercentage.PromptChar = ' ';
            this.ultraNumericEditorFillPercentage.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorFillPercentage.Click += new System.EventHandler(this.ultraNumericEditorFillPercentage_ClickOrEnter);
            this.ultraNumericEditorFillPercentage.Enter += new System.EventHandler(this.ultraNumericEditorFillPercentage_ClickOrEnter);
            this.ultraNumericEditorFillPercentage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorFillPercentage_KeyPress);
            this.ultraNumericEditorFillPercentage.Leave += new System.EventHandler(this.ultraNumericEditorFillPercentage_Leave);
            // 
            // UserControlChargeStandardEditDeckProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraNumericEditorFillPercentage);
            this.Controls.Add(this.labelFillPercentage);
            this.Controls.Add(this.labelExplosiveDensityUnits);
            this.Controls.Add(this.labelDeckLengthUnits);
            this.Controls.Add(this.labelDiameterOfPackageUnits);
            this.Controls.Add(this.ultraNumericEditorDiameterOfPackage);
            this.Controls.Add(this.labelDiameterOfPackage);
            this.Controls.Add(this.comboBoxZTimingZone);
            this.Controls.Add(this.labelZTimingZone);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDeckType);
            this.Controls.Add(this.labelExplosiveDensity);
            this.Controls.Add(this.ultraNumericEditorExplosiveDensity);
            this.Controls.Add(this.labelDeckLength);
            this.Controls.Add(this.ultraNumericEditorDeckLength);
            this.Controls.Add(this.checkBoxIsFill);
            this.Name = "UserControlChargeStandardEditDeckProperties";
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorDeckLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorExplosiveDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorDiameterOfPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorFillPercentage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxIsFill;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorDeckLength;
        private System.Windows.Forms.Label labelDeckLength;
        private System.Windows.Forms.Label labelExplosiveDensity;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorExplosiveDensity;
        private System.Windows.Forms.Label labelDeckType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelZTimingZone;
        private System.Windows.Forms.ComboBox comboBoxZTimingZone;
        private System.Windows.Forms.Label labelDiameterOfPackage;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorDiameterOfPackage;
        private System.Windows.Forms.Label labelDiameterOfPackageUnits;
        private System.Windows.Forms.Label labelDeckLengthUnits;
        private System.Windows.Forms.Label labelExplosiveDensityUnits;
        private System.Windows.Forms.Label labelFillPercentage;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorFillPercentage;
    }
}
