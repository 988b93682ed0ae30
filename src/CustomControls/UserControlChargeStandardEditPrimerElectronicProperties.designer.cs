namespace BLASTPlanSystem.CustomControls
{
    /// <summary>
    /// Edits the electronic delay offset and position of a deck's primer.
    /// </summary>
    public class UserControlChargeStandardEditPrimerElectronicProperties : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label label1;

        public BLASTPlanSystem.DrawingObjects.bpChargeStandardLengthEditDeckPrimer Primer
        {
            get { return mPrimer; }
            set
            { 
                mPrimer = value;
                if (mPrimer != null)
                {
                    ultraNumericEditorPositionOffset.MinValue = 0.1;
                    ultraNumericEditorPositionOffset.MaxValue = mPrimer.ChargeStandardLengthEditDeckObject.Length - 0.1;
                    if ((double)ultraNumericEditorPositionOffset.MaxValue < (double)ultraNumericEditorPositionOffset.MinValue)
                    {
                        ultraNumericEditorPositionOffset.MaxValue = ultraNumericEditorPositionOffset.MinValue;
                    }

                    ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;

                    ultraNumericEditorTimingOffset.Value = mPrimer.ElectronicDelayOffsetFromDeck;
                    ultraNumericEditorTimingOffset.Enabled = !mPrimer.ChargeStandardLengthEditDeckObject.IsSeparatedByAirOrGasBelow();
                }

            }
        }
        public BLASTPlanSystem.Datasets.DSChargeStandard ChargeStandardDataSet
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
        public BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            get
            {
                return mMeasurementUnits;
            }
            set
            {
                mMeasurementUnits = value;
                if (mMeasurementUnits == BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                {
                    labelPrimerPositionUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                }
                else
                {
                    labelPrimerPositionUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                }
            }
        }
        private BLASTPlanSystem.DrawingObjects.bpChargeStandardLengthEditDeckPrimer mPrimer = null;
        private BLASTPlanSystem.Datasets.DSChargeStandard mChargeStandardDataSet = null;
        private BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits mMeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UserControlChargeStandardEditPrimerElectronicProperties()
        {
            InitializeComponent();
        }

        private void ultraNumericEditorTimingOffset_ClickOrEnter(object sender, System.EventArgs e)
        {
            ultraNumericEditorTimingOffset.SelectAll();
        }

        /// <summary>
        /// Commits the change so undo works properly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraNumericEditorTimingOffset_Leave(object sender, System.EventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if ((System.Int32)ultraNumericEditorTimingOffset.Value != mPrimer.ElectronicDelayOffsetFromDeck)
                    {
                        mPrimer.ElectronicDelayOffsetFromDeck = (System.Int32)ultraNumericEditorTimingOffset.Value;
                        mPrimer.ChargeStandardLengthEditDeckObject.UpdateDeckPrimersForAirOrGasBagSeparation();
                        mPrimer.Document.Update();
                        mPrimer.Document.Redraw(true);
                    }
                }
                catch (System.Exception ex)
                {
                    ultraNumericEditorTimingOffset.Value = mPrimer.ElectronicDelayOffsetFromDeck;
                    System.Windows.Forms.MessageBox.Show(this, ex.Message);
                }
            }
        }


        /// <summary>
        /// Commits the change so undo works properly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraNumericEditorTimingOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if (e.KeyChar == '\r')
                    {
                        double dValue = (System.Int32)ultraNumericEditorTimingOffset.Value;
                        ultraNumericEditorTimingOffset_Leave(this, new System.EventArgs()); // Call leave function
                        ultraNumericEditorTimingOffset_ClickOrEnter(this, new System.EventArgs()); // Reselect the text
                    }
                }
                catch
                {

                }
            }
        }

        private void ultraNumericEditorPositionOffset_ClickOrEnter(object sender, System.EventArgs e)
        {
            ultraNumericEditorPositionOffset.SelectAll();
        }

        /// <summary>
        /// Commits the change so undo works properly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraNumericEditorPositionOffset_Leave(object sender, System.EventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if ((double)ultraNumericEditorPositionOffset.Value != mPrimer.PrimerPosition)
                    {
                        mPrimer.PrimerPosition = (double)ultraNumericEditorPositionOffset.Value;

                        ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;

                        mPrimer.ChargeStandardLengthEditDeckObject.UpdateDeckPrimersForAirOrGasBagSeparation();
                        mPrimer.Document.Update();
                        mPrimer.Document.Redraw(true);

                        ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;
                    }
                }
                catch (System.Exception ex)
                {
                    ultraNumericEditorPositionOffset.Value = mPrimer.PrimerPosition;
                    System.Windows.Forms.MessageBox.Show(this, ex.Message);
                }
            }
        }


        /// <summary>
        /// Commits the change so undo works properly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraNumericEditorPositionOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (mPrimer != null)
            {
                try
                {
                    if (e.KeyChar == '\r')
                    {
                        double dValue = (double)ultraNumericEditorPositionOffset.Value;
                        ultraNumericEditorPositionOffset_Leave(this, new System.EventArgs()); // Call leave function
                        ultraNumericEditorPositionOffset_ClickOrEnter(this, new System.EventArgs()); // Reselect the text
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEditPrimerElectronicProperties));
            this.label1 = new System.Windows.Forms.Label();
            this.ultraNumericEditorTimingOffset = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ultraNumericEditorPositionOffset = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.labelPrimerType = new System.Windows.Forms.Label();
            this.labelPrimerPositionUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorTimingOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPositionOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ultraNumericEditorTimingOffset
            // 
            resources.ApplyResources(this.ultraNumericEditorTimingOffset, "ultraNumericEditorTimingOffset");
            this.ultraNumericEditorTimingOffset.FormatString = "###0";
            this.ultraNumericEditorTimingOffset.MaxValue = 9999;
            this.ultraNumericEditorTimingOffset.MinValue = 0;
            this.ultraNumericEditorTimingOffset.Name = "ultraNumericEditorTimingOffset";
            this.ultraNumericEditorTimingOffset.PromptChar = ' ';
            this.ultraNumericEditorTimingOffset.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorTimingOffset.Click += new System.EventHandler(this.ultraNumericEditorTimingOffset_ClickOrEnter);
            this.ultraNumericEditorTimingOffset.Enter += new System.EventHandler(this.ultraNumericEditorTimingOffset_ClickOrEnter);
            this.ultraNumericEditorTimingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ultraNumericEditorTimingOffset_KeyPress);
            this.ultraNumericEditorTimingOffset.Leave += new System.EventHandler(this.ultraNumericEditorTimingOffset_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // labelPrimerType
            // 
            resources.ApplyResources(this.labelPrimerType, "labelPrimerType");
            this.labelPrimerType.Name = "labelPrimerType";
            // 
            // labelPrimerPositionUnits
            // 
            resources.ApplyResources(this.labelPrimerPositionUnits, "labelPrimerPositionUnits");
            this.labelPrimerPositionUnits.Name = "labelPrimerPositionUnits";
            // 
            // UserControlChargeStandardEditPrimerElectronicProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPrimerPositionUnits);
            this.Controls.Add(this.labelPrimerType);
            this.Controls.Add(this.ultraNumericEditorPositionOffset);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ultraNumericEditorTimingOffset);
            this.Controls.Add(this.label1);
            this.Name = "UserControlChargeStandardEditPrimerElectronicProperties";
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorTimingOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPositionOffset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorTimingOffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorPositionOffset;
        private System.Windows.Forms.Label labelPrimerType;
        private System.Windows.Forms.Label labelPrimerPositionUnits;
    }
}
