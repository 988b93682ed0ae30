namespace BLASTPlanSystem.Forms
{
    partial class formChargeStandardPowderFactorViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formChargeStandardPowderFactorViewer));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.comboBoxHoleSize = new System.Windows.Forms.ComboBox();
            this.ultraLabelSpacingUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelBurdenUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorSpacing = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditorBurden = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabelSubDrillUnits = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelSubGrade = new Infragistics.Win.Misc.UltraLabel();
            this.ultraNumericEditorSubDrill = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.groupBoxSubGradeType = new System.Windows.Forms.GroupBox();
            this.radioButtonSubGrade = new System.Windows.Forms.RadioButton();
            this.radioButtonStandoff = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxIsPreSplit = new System.Windows.Forms.CheckBox();
            this.dataSetResults = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.lengthDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kgHoleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yieldDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.powderFactorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceResults = new System.Windows.Forms.BindingSource(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSubDrill)).BeginInit();
            this.groupBoxSubGradeType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceResults)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            // 
            // comboBoxHoleSize
            // 
            resources.ApplyResources(this.comboBoxHoleSize, "comboBoxHoleSize");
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
            this.comboBoxHoleSize.Name = "comboBoxHoleSize";
            this.comboBoxHoleSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxHoleSize_SelectedIndexChanged);
            this.comboBoxHoleSize.Leave += new System.EventHandler(this.comboBoxHoleSize_Leave);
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
            // ultraNumericEditorSpacing
            // 
            resources.ApplyResources(this.ultraNumericEditorSpacing, "ultraNumericEditorSpacing");
            this.ultraNumericEditorSpacing.FormatString = "#######0.0";
            this.ultraNumericEditorSpacing.MaxValue = ((object)(99.9));
            this.ultraNumericEditorSpacing.MinValue = ((object)(0.1));
            this.ultraNumericEditorSpacing.Name = "ultraNumericEditorSpacing";
            this.ultraNumericEditorSpacing.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorSpacing.PromptChar = ' ';
            this.ultraNumericEditorSpacing.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorSpacing.Value = ((object)(1D));
            this.ultraNumericEditorSpacing.Click += new System.EventHandler(this.ultraNumericEditorSpacing_Click);
            this.ultraNumericEditorSpacing.Enter += new System.EventHandler(this.ultraNumericEditorSpacing_Click);
            this.ultraNumericEditorSpacing.Leave += new System.EventHandler(this.NumericEditorLeave);
            // 
            // ultraNumericEditorBurden
            // 
            resources.ApplyResources(this.ultraNumericEditorBurden, "ultraNumericEditorBurden");
            this.ultraNumericEditorBurden.FormatString = "#######0.0";
            this.ultraNumericEditorBurden.MaxValue = ((object)(99.9));
            this.ultraNumericEditorBurden.MinValue = ((object)(0.1));
            this.ultraNumericEditorBurden.Name = "ultraNumericEditorBurden";
            this.ultraNumericEditorBurden.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorBurden.PromptChar = ' ';
            this.ultraNumericEditorBurden.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorBurden.Value = ((object)(1D));
            this.ultraNumericEditorBurden.Click += new System.EventHandler(this.ultraNumericEditorBurden_Click);
            this.ultraNumericEditorBurden.Enter += new System.EventHandler(this.ultraNumericEditorBurden_Click);
            this.ultraNumericEditorBurden.Leave += new System.EventHandler(this.NumericEditorLeave);
            // 
            // ultraLabelSubDrillUnits
            // 
            resources.ApplyResources(this.ultraLabelSubDrillUnits, "ultraLabelSubDrillUnits");
            this.ultraLabelSubDrillUnits.Name = "ultraLabelSubDrillUnits";
            // 
            // ultraLabelSubGrade
            // 
            resources.ApplyResources(this.ultraLabelSubGrade, "ultraLabelSubGrade");
            this.ultraLabelSubGrade.Name = "ultraLabelSubGrade";
            // 
            // ultraNumericEditorSubDrill
            // 
            resources.ApplyResources(this.ultraNumericEditorSubDrill, "ultraNumericEditorSubDrill");
            this.ultraNumericEditorSubDrill.FormatString = "#######0.0";
            this.ultraNumericEditorSubDrill.MaxValue = ((object)(99.9));
            this.ultraNumericEditorSubDrill.MinValue = ((object)(-99.9));
            this.ultraNumericEditorSubDrill.Name = "ultraNumericEditorSubDrill";
            this.ultraNumericEditorSubDrill.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorSubDrill.PromptChar = ' ';
            this.ultraNumericEditorSubDrill.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.ultraNumericEditorSubDrill.Value = ((object)(1D));
            this.ultraNumericEditorSubDrill.Click += new System.EventHandler(this.ultraNumericEditorSubDrill_Click);
            this.ultraNumericEditorSubDrill.Enter += new System.EventHandler(this.ultraNumericEditorSubDrill_Click);
            this.ultraNumericEditorSubDrill.Leave += new System.EventHandler(this.NumericEditorLeave);
            // 
            // groupBoxSubGradeType
            // 
            resources.ApplyResources(this.groupBoxSubGradeType, "groupBoxSubGradeType");
            this.groupBoxSubGradeType.Controls.Add(this.radioButtonSubGrade);
            this.groupBoxSubGradeType.Controls.Add(this.radioButtonStandoff);
            this.groupBoxSubGradeType.Controls.Add(this.pictureBox1);
            this.groupBoxSubGradeType.Name = "groupBoxSubGradeType";
            this.groupBoxSubGradeType.TabStop = false;
            // 
            // radioButtonSubGrade
            // 
            resources.ApplyResources(this.radioButtonSubGrade, "radioButtonSubGrade");
            this.radioButtonSubGrade.BackColor = System.Drawing.Color.Yellow;
            this.radioButtonSubGrade.Name = "radioButtonSubGrade";
            this.radioButtonSubGrade.UseVisualStyleBackColor = false;
            this.radioButtonSubGrade.CheckedChanged += new System.EventHandler(this.Standoff_CheckedChanged);
            // 
            // radioButtonStandoff
            // 
            resources.ApplyResources(this.radioButtonStandoff, "radioButtonStandoff");
            this.radioButtonStandoff.BackColor = System.Drawing.Color.White;
            this.radioButtonStandoff.Checked = true;
            this.radioButtonStandoff.Name = "radioButtonStandoff";
            this.radioButtonStandoff.TabStop = true;
            this.radioButtonStandoff.UseVisualStyleBackColor = false;
            this.radioButtonStandoff.CheckedChanged += new System.EventHandler(this.Standoff_CheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::BLASTPlanSystem.Properties.Resources.BitmapSubdrillorStandoff_200;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxIsPreSplit
            // 
            resources.ApplyResources(this.checkBoxIsPreSplit, "checkBoxIsPreSplit");
            this.checkBoxIsPreSplit.Name = "checkBoxIsPreSplit";
            this.checkBoxIsPreSplit.UseVisualStyleBackColor = true;
            this.checkBoxIsPreSplit.CheckedChanged += new System.EventHandler(this.checkBoxIsPreSplit_CheckedChanged);
            // 
            // dataSetResults
            // 
            this.dataSetResults.DataSetName = "NewDataSet";
            this.dataSetResults.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
            this.dataTable1.TableName = "Results";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Length";
            this.dataColumn1.DataType = typeof(double);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "KgHole";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Yield";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "PowderFactor";
            // 
            // dataGridViewResults
            // 
            resources.ApplyResources(this.dataGridViewResults, "dataGridViewResults");
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.AllowUserToDeleteRows = false;
            this.dataGridViewResults.AutoGenerateColumns = false;
            this.dataGridViewResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lengthDataGridViewTextBoxColumn,
            this.kgHoleDataGridViewTextBoxColumn,
            this.yieldDataGridViewTextBoxColumn,
            this.powderFactorDataGridViewTextBoxColumn});
            this.dataGridViewResults.DataSource = this.bindingSourceResults;
            this.dataGridViewResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewResults.MultiSelect = false;
            this.dataGridViewResults.Name = "dataGridViewResults";
            this.dataGridViewResults.ReadOnly = true;
            this.dataGridViewResults.RowHeadersVisible = false;
            // 
            // lengthDataGridViewTextBoxColumn
            // 
            this.lengthDataGridViewTextBoxColumn.DataPropertyName = "Length";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "####0.0";
            dataGridViewCellStyle1.NullValue = null;
            this.lengthDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.lengthDataGridViewTextBoxColumn, "lengthDataGridViewTextBoxColumn");
            this.lengthDataGridViewTextBoxColumn.Name = "lengthDataGridViewTextBoxColumn";
            this.lengthDataGridViewTextBoxColumn.ReadOnly = true;
            this.lengthDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // kgHoleDataGridViewTextBoxColumn
            // 
            this.kgHoleDataGridViewTextBoxColumn.DataPropertyName = "KgHole";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.kgHoleDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.kgHoleDataGridViewTextBoxColumn, "kgHoleDataGridViewTextBoxColumn");
            this.kgHoleDataGridViewTextBoxColumn.Name = "kgHoleDataGridViewTextBoxColumn";
            this.kgHoleDataGridViewTextBoxColumn.ReadOnly = true;
            this.kgHoleDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // yieldDataGridViewTextBoxColumn
            // 
            this.yieldDataGridViewTextBoxColumn.DataPropertyName = "Yield";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.yieldDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.yieldDataGridViewTextBoxColumn, "yieldDataGridViewTextBoxColumn");
            this.yieldDataGridViewTextBoxColumn.Name = "yieldDataGridViewTextBoxColumn";
            this.yieldDataGridViewTextBoxColumn.ReadOnly = true;
            this.yieldDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // powderFactorDataGridViewTextBoxColumn
            // 
            this.powderFactorDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.powderFactorDataGridViewTextBoxColumn.DataPropertyName = "PowderFactor";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.powderFactorDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.powderFactorDataGridViewTextBoxColumn, "powderFactorDataGridViewTextBoxColumn");
            this.powderFactorDataGridViewTextBoxColumn.Name = "powderFactorDataGridViewTextBoxColumn";
            this.powderFactorDataGridViewTextBoxColumn.ReadOnly = true;
            this.powderFactorDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindingSourceResults
            // 
            this.bindingSourceResults.DataSource = this.dataSetResults;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // formChargeStandardPowderFactorViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridViewResults);
            this.Controls.Add(this.checkBoxIsPreSplit);
            this.Controls.Add(this.groupBoxSubGradeType);
            this.Controls.Add(this.ultraLabelSubDrillUnits);
            this.Controls.Add(this.ultraLabelSubGrade);
            this.Controls.Add(this.ultraNumericEditorSubDrill);
            this.Controls.Add(this.ultraLabelSpacingUnits);
            this.Controls.Add(this.ultraLabelBurdenUnits);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraNumericEditorSpacing);
            this.Controls.Add(this.ultraNumericEditorBurden);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.comboBoxHoleSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formChargeStandardPowderFactorViewer";
            this.Load += new System.EventHandler(this.formChargeStandardPowderFactorViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorSubDrill)).EndInit();
            this.groupBoxSubGradeType.ResumeLayout(false);
            this.groupBoxSubGradeType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceResults)).EndInit();
            // the member after the data set has its table: Mono drops a member the data source does not have yet
            this.bindingSourceResults.DataMember = "Results";
            // after EndInit: Mono checks a sort column against the list, which it binds only at EndInit
            this.bindingSourceResults.Sort = "Length";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private System.Windows.Forms.ComboBox comboBoxHoleSize;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSpacingUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabelBurdenUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorSpacing;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorBurden;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSubDrillUnits;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSubGrade;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorSubDrill;
        private System.Windows.Forms.GroupBox groupBoxSubGradeType;
        private System.Windows.Forms.RadioButton radioButtonSubGrade;
        private System.Windows.Forms.RadioButton radioButtonStandoff;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxIsPreSplit;
        private System.Data.DataSet dataSetResults;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Windows.Forms.DataGridView dataGridViewResults;
        private System.Windows.Forms.BindingSource bindingSourceResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn lengthDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn kgHoleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn yieldDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn powderFactorDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button buttonClose;
    }
}
