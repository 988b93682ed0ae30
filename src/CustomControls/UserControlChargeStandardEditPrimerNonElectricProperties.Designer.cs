namespace BLASTPlanSystem.CustomControls
{
    using System;
    using System.Windows.Forms;
    using Globals;
    using DrawingObjects;

    public class UserControlChargeStandardEditPrimerNonElectricProperties : UserControl
    {
        #region Designer Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelPrimerType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorPositionOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBoxPrimerProduct;
        private System.Windows.Forms.Button buttonSelectProduct;
        private System.Windows.Forms.Label labelPrimerProduct;
        private System.Windows.Forms.Label labelPrimerPositionUnits;

        #endregion

        #region Constructor

        public UserControlChargeStandardEditPrimerNonElectricProperties()
        {
            InitializeComponent();
        }

        #endregion

        #region Designer Code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEditPrimerNonElectricProperties));
            this.labelPrimerType = new System.Windows.Forms.Label();
            this.ultraNumericEditorPositionOffset = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxPrimerProduct = new System.Windows.Forms.GroupBox();
            this.buttonSelectProduct = new System.Windows.Forms.Button();
            this.labelPrimerProduct = new System.Windows.Forms.Label();
            this.labelPrimerPositionUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPositionOffset)).BeginInit();
            this.groupBoxPrimerProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPrimerType
            // 
            resources.ApplyResources(this.labelPrimerType, "labelPrimerType");
            this.labelPrimerType.Name = "labelPrimerType";
            // 
            // ultraNumericEditorPositionOffset
            // 
            resources.ApplyResources(this.ultraNumericEditorPositionOffset, "ultraNumericEditorPositionOffset");
            this.ultraNumericEditorPositionOffset.FormatString = "##0.0";
            this.ultraNumericEditorPositionOffset.MaxValue = 200;
            this.ultraNumericEditorPositionOffset.MinValue = 2;
            this.ultraNumericEditorPositionOffset.Name = "ultraNumericEditorPositionOffset";
            this.ultraNumericEditorPositionOffset.NullText = "0.00";
            this.ultraNumericEditorPositionOffset.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorPositionOffset.PromptChar = ' ';
            this.ultraNumericEditorPositionOffset.Click += new System.EventHandler(this.ultraNumericEditorPositionOffset_ClickOrEnter);
            this.ultraNumericEditorPositionOffset.Enter += new System.EventHandler(this.ultraNumericEditorPositionOffset_ClickOrEnter);
            this.ultraNumericEditorPositionOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorPositionOffset_KeyPress);
            this.ultraNumericEditorPositionOffset.Leave += new System.EventHandler(this.ultraNumericEditorPositionOffset_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // groupBoxPrimerProduct
            // 
            resources.ApplyResources(this.groupBoxPrimerProduct, "groupBoxPrimerProduct");
            this.groupBoxPrimerProduct.Controls.Add(this.buttonSelectProduct);
            this.groupBoxPrimerProduct.Controls.Add(this.labelPrimerProduct);
            this.groupBoxPrimerProduct.Name = "groupBoxPrimerProduct";
            this.groupBoxPrimerProduct.TabStop = false;
            // 
            // buttonSelectProduct
            // 
            resources.ApplyResources(this.buttonSelectProduct, "buttonSelectProduct");
            this.buttonSelectProduct.Name = "buttonSelectProduct";
            this.buttonSelectProduct.UseVisualStyleBackColor = true;
            this.buttonSelectProduct.Click += new System.EventHandler(this.buttonSelectProduct_Click);
            // 
            // labelPrimerProduct
            // 
            resources.ApplyResources(this.labelPrimerProduct, "labelPrimerProduct");
            this.labelPrimerProduct.Name = "labelPrimerProduct";
            // 
            // labelPrimerPositionUnits
            // 
            resources.ApplyResources(this.labelPrimerPositionUnits, "labelPrimerPositionUnits");
            this.labelPrimerPositionUnits.Name = "labelPrimerPositionUnits";
            // 
            // UserControlChargeStandardEditPrimerNonElectricProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPrimerPositionUnits);
            this.Controls.Add(this.groupBoxPrimerProduct);
            this.Controls.Add(this.labelPrimerType);
            this.Controls.Add(this.ultraNumericEditorPositionOffset);
            this.Controls.Add(this.label3);
            this.Name = "UserControlChargeStandardEditPrimerNonElectricProperties";
            this.Load += new System.EventHandler(this.UserControlChargeStandardEditPrimerNonElectricProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPositionOffset)).EndInit();
            this.groupBoxPrimerProduct.ResumeLayout(false);
            this.groupBoxPrimerProduct.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private Fields

        private bpChargeStandardLengthEditDeckPrimer mPrimer = null;
        private Datasets.DSChargeStandard mChargeStandardDataSet = null;
        private GlobalDefines.eMeasurementUnits mMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;

        #endregion
        
        #region Public Fields

        public bpChargeStandardLengthEditDeckPrimer Primer
        {
            get { return mPrimer; }
            set
            {
                mPrimer = value;
                if (mPrimer != null)
                {
                    this.ultraNumericEditorPositionOffset.MinValue = 0.1;
                    this.ultraNumericEditorPositionOffset.MaxValue = Math.Max(0.1,mPrimer.ChargeStandardLengthEditDeckObject.Length - 0.1);
                    this.ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;
                    SetPrimerProductName();
                    this.buttonSelectProduct.Enabled = !mPrimer.ChargeStandardLengthEditDeckObject.IsSeparatedByAirOrGasBelow();
                }
            }
        }

        public Datasets.DSChargeStandard ChargeStandardDataSet
        {
            get { return mChargeStandardDataSet; }
            set
            {
                mChargeStandardDataSet = value;
                if (mChargeStandardDataSet != null)
                {
                }
            }
        }
        
        public GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            get { return mMeasurementUnits; }
            set
            {
                mMeasurementUnits = value;
                if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    labelPrimerPositionUnits.Text = Properties.Resources.LengthUnitsMetricText;
                }
                else
                {
                    labelPrimerPositionUnits.Text = Properties.Resources.LengthUnitsImperialText;
                }
            }
        }

        #endregion

        #region Form Event Handling

        private void UserControlChargeStandardEditPrimerNonElectricProperties_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
            }
        }
        
        private void ultraNumericEditorPositionOffset_ClickOrEnter(object sender, EventArgs e)
        {
            this.ultraNumericEditorPositionOffset.SelectAll();
        }

        private void ultraNumericEditorPositionOffset_Leave(object sender, EventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if ((double)this.ultraNumericEditorPositionOffset.Value != mPrimer.PrimerPosition) // has been changed
                    {
                        mPrimer.PrimerPosition = (double)this.ultraNumericEditorPositionOffset.Value;
                        mPrimer.ChargeStandardLengthEditDeckObject.UpdateDeckPrimersForAirOrGasBagSeparation();
                        mPrimer.Document.Update();
                        mPrimer.Document.Redraw(true);
                        this.ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;
                    }

                }
                catch (Exception ex)
                {
                    this.ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;
                    MessageBox.Show(this, ex.Message, this.labelPrimerType.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void ultraNumericEditorPositionOffset_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if (e.KeyChar == '\r')
                    {
                        double dValue = (double)this.ultraNumericEditorPositionOffset.Value;
                        this.ultraNumericEditorPositionOffset_Leave(this, new EventArgs());
                        this.ultraNumericEditorPositionOffset_ClickOrEnter(this, new EventArgs());
                    }

                }
                catch { }
            }
        }
        
        private void SetPrimerProductName()
        {
            labelPrimerProduct.Text = (mPrimer.ProductRangeId + " " + mPrimer.ProductTypeId + " " + mPrimer.ProductId);
        }

        private void buttonSelectProduct_Click(object sender, EventArgs e)
        {
            using (Forms.formProductSelect FS = new Forms.formProductSelect(true, mPrimer.ProductRangeId, mPrimer.ProductTypeId, mPrimer.ProductId, null, true))
            {
                if (FS.ShowDialog() == DialogResult.OK)
                {
                    if (FS.IsProductValid)
                    {
                        mPrimer.ProductRangeId = FS.ProductRangeId;
                        mPrimer.ProductTypeId = FS.ProductTypeId;
                        mPrimer.ProductId = FS.ProductId;

                        mPrimer.ChargeStandardLengthEditDeckObject.UpdateDeckPrimersForAirOrGasBagSeparation();
                    }
                }
            }
            this.SetPrimerProductName();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        #endregion

    } // Class UserControlChargeStandardEditPrimerNonElectricProperties
} // Namespace BLASTPlanSystem.CustomControls
