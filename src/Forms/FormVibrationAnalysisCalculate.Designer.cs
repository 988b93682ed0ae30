namespace BLASTPlanSystem.Forms
{
    partial class formVibrationAnalysisCalculate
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formVibrationAnalysisCalculate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewVibrationTimingObjects = new System.Windows.Forms.DataGridView();
            this.monitorObjectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcRequired = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pPVK50DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pPVK95DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k50DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.k95DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceMonitorObjectList = new System.Windows.Forms.BindingSource(this.components);
            this.dsVibrationAnalysisDummy = new BLASTPlanSystem.Datasets.DSVibrationAnalysis();
            this.buttonExportVibrationData = new System.Windows.Forms.Button();
            this.buttonAddMonitorPoint = new System.Windows.Forms.Button();
            this.buttonCalculatePPVForAll = new System.Windows.Forms.Button();
            this.saveFileDialogVibData = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVibrationTimingObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMonitorObjectList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVibrationAnalysisDummy)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewVibrationTimingObjects
            // 
            resources.ApplyResources(this.dataGridViewVibrationTimingObjects, "dataGridViewVibrationTimingObjects");
            this.dataGridViewVibrationTimingObjects.AllowUserToAddRows = false;
            this.dataGridViewVibrationTimingObjects.AllowUserToDeleteRows = false;
            this.dataGridViewVibrationTimingObjects.AllowUserToResizeRows = false;
            this.dataGridViewVibrationTimingObjects.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewVibrationTimingObjects.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewVibrationTimingObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVibrationTimingObjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.monitorObjectDataGridViewTextBoxColumn,
            this.CalcRequired,
            this.nameDataGridViewTextBoxColumn,
            this.pPVK50DataGridViewTextBoxColumn,
            this.pPVK95DataGridViewTextBoxColumn,
            this.xDataGridViewTextBoxColumn,
            this.yDataGridViewTextBoxColumn,
            this.zDataGridViewTextBoxColumn,
            this.vDataGridViewTextBoxColumn,
            this.aDataGridViewTextBoxColumn,
            this.k50DataGridViewTextBoxColumn,
            this.k95DataGridViewTextBoxColumn,
            this.wDataGridViewTextBoxColumn});
            this.dataGridViewVibrationTimingObjects.DataSource = this.bindingSourceMonitorObjectList;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewVibrationTimingObjects.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewVibrationTimingObjects.Name = "dataGridViewVibrationTimingObjects";
            this.dataGridViewVibrationTimingObjects.RowHeadersVisible = false;
            this.dataGridViewVibrationTimingObjects.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewVibrationTimingObjects_CellValueChanged);
            // 
            // monitorObjectDataGridViewTextBoxColumn
            // 
            this.monitorObjectDataGridViewTextBoxColumn.DataPropertyName = "MonitorObject";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.monitorObjectDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.monitorObjectDataGridViewTextBoxColumn, "monitorObjectDataGridViewTextBoxColumn");
            this.monitorObjectDataGridViewTextBoxColumn.Name = "monitorObjectDataGridViewTextBoxColumn";
            // 
            // CalcRequired
            // 
            this.CalcRequired.DataPropertyName = "CalcRequired";
            resources.ApplyResources(this.CalcRequired, "CalcRequired");
            this.CalcRequired.Name = "CalcRequired";
            this.CalcRequired.ReadOnly = true;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            dataGridViewCellStyle4.NullValue = null;
            this.nameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pPVK50DataGridViewTextBoxColumn
            // 
            this.pPVK50DataGridViewTextBoxColumn.DataPropertyName = "PPVK50";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.0";
            this.pPVK50DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.pPVK50DataGridViewTextBoxColumn, "pPVK50DataGridViewTextBoxColumn");
            this.pPVK50DataGridViewTextBoxColumn.Name = "pPVK50DataGridViewTextBoxColumn";
            this.pPVK50DataGridViewTextBoxColumn.ReadOnly = true;
            this.pPVK50DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pPVK95DataGridViewTextBoxColumn
            // 
            this.pPVK95DataGridViewTextBoxColumn.DataPropertyName = "PPVK95";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.0";
            this.pPVK95DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.pPVK95DataGridViewTextBoxColumn, "pPVK95DataGridViewTextBoxColumn");
            this.pPVK95DataGridViewTextBoxColumn.Name = "pPVK95DataGridViewTextBoxColumn";
            this.pPVK95DataGridViewTextBoxColumn.ReadOnly = true;
            this.pPVK95DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // xDataGridViewTextBoxColumn
            // 
            this.xDataGridViewTextBoxColumn.DataPropertyName = "X";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.000";
            this.xDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.xDataGridViewTextBoxColumn, "xDataGridViewTextBoxColumn");
            this.xDataGridViewTextBoxColumn.Name = "xDataGridViewTextBoxColumn";
            this.xDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // yDataGridViewTextBoxColumn
            // 
            this.yDataGridViewTextBoxColumn.DataPropertyName = "Y";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.000";
            this.yDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.yDataGridViewTextBoxColumn, "yDataGridViewTextBoxColumn");
            this.yDataGridViewTextBoxColumn.Name = "yDataGridViewTextBoxColumn";
            this.yDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // zDataGridViewTextBoxColumn
            // 
            this.zDataGridViewTextBoxColumn.DataPropertyName = "Z";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "0.000";
            this.zDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.zDataGridViewTextBoxColumn, "zDataGridViewTextBoxColumn");
            this.zDataGridViewTextBoxColumn.Name = "zDataGridViewTextBoxColumn";
            this.zDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vDataGridViewTextBoxColumn
            // 
            this.vDataGridViewTextBoxColumn.DataPropertyName = "V";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0";
            this.vDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.vDataGridViewTextBoxColumn, "vDataGridViewTextBoxColumn");
            this.vDataGridViewTextBoxColumn.Name = "vDataGridViewTextBoxColumn";
            this.vDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // aDataGridViewTextBoxColumn
            // 
            this.aDataGridViewTextBoxColumn.DataPropertyName = "a";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "0.00";
            this.aDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.aDataGridViewTextBoxColumn, "aDataGridViewTextBoxColumn");
            this.aDataGridViewTextBoxColumn.Name = "aDataGridViewTextBoxColumn";
            this.aDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // k50DataGridViewTextBoxColumn
            // 
            this.k50DataGridViewTextBoxColumn.DataPropertyName = "K50";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "0";
            dataGridViewCellStyle12.NullValue = null;
            this.k50DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.k50DataGridViewTextBoxColumn, "k50DataGridViewTextBoxColumn");
            this.k50DataGridViewTextBoxColumn.Name = "k50DataGridViewTextBoxColumn";
            this.k50DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // k95DataGridViewTextBoxColumn
            // 
            this.k95DataGridViewTextBoxColumn.DataPropertyName = "K95";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "0";
            this.k95DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.k95DataGridViewTextBoxColumn, "k95DataGridViewTextBoxColumn");
            this.k95DataGridViewTextBoxColumn.Name = "k95DataGridViewTextBoxColumn";
            this.k95DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wDataGridViewTextBoxColumn
            // 
            this.wDataGridViewTextBoxColumn.DataPropertyName = "W";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "0";
            this.wDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.wDataGridViewTextBoxColumn, "wDataGridViewTextBoxColumn");
            this.wDataGridViewTextBoxColumn.Name = "wDataGridViewTextBoxColumn";
            this.wDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindingSourceMonitorObjectList
            // 
            this.bindingSourceMonitorObjectList.DataMember = "VibrationMonitorObject";
            this.bindingSourceMonitorObjectList.DataSource = this.dsVibrationAnalysisDummy;
            // 
            // dsVibrationAnalysisDummy
            // 
            this.dsVibrationAnalysisDummy.DataSetName = "DSVibrationAnalysis";
            this.dsVibrationAnalysisDummy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonExportVibrationData
            // 
            resources.ApplyResources(this.buttonExportVibrationData, "buttonExportVibrationData");
            this.buttonExportVibrationData.Name = "buttonExportVibrationData";
            this.buttonExportVibrationData.UseVisualStyleBackColor = true;
            this.buttonExportVibrationData.Click += new System.EventHandler(this.buttonExportVibrationData_Click);
            // 
            // buttonAddMonitorPoint
            // 
            resources.ApplyResources(this.buttonAddMonitorPoint, "buttonAddMonitorPoint");
            this.buttonAddMonitorPoint.Name = "buttonAddMonitorPoint";
            this.buttonAddMonitorPoint.UseVisualStyleBackColor = true;
            this.buttonAddMonitorPoint.Click += new System.EventHandler(this.buttonAddMonitorPoint_Click);
            // 
            // buttonCalculatePPVForAll
            // 
            resources.ApplyResources(this.buttonCalculatePPVForAll, "buttonCalculatePPVForAll");
            this.buttonCalculatePPVForAll.Name = "buttonCalculatePPVForAll";
            this.buttonCalculatePPVForAll.UseVisualStyleBackColor = true;
            this.buttonCalculatePPVForAll.Click += new System.EventHandler(this.buttonCalculatePPVForAll_Click);
            // 
            // saveFileDialogVibData
            // 
            this.saveFileDialogVibData.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialogVibData, "saveFileDialogVibData");
            // 
            // formVibrationAnalysisCalculate
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCalculatePPVForAll);
            this.Controls.Add(this.buttonAddMonitorPoint);
            this.Controls.Add(this.buttonExportVibrationData);
            this.Controls.Add(this.dataGridViewVibrationTimingObjects);
            this.DockAreas = BLASTPlanControls.Docking.DockAreas.Float;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formVibrationAnalysisCalculate";
            this.TabText = "Analisis de Vibración";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVibrationTimingObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMonitorObjectList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsVibrationAnalysisDummy)).EndInit();
            this.bindingSourceMonitorObjectList.Sort = "Name"; // after EndInit: Mono refuses a sort before the list is bound
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewVibrationTimingObjects;
        private BLASTPlanSystem.Datasets.DSVibrationAnalysis dsVibrationAnalysisDummy;
        private System.Windows.Forms.BindingSource bindingSourceMonitorObjectList;
        private System.Windows.Forms.Button buttonExportVibrationData;
        private System.Windows.Forms.Button buttonAddMonitorPoint;
        private System.Windows.Forms.Button buttonCalculatePPVForAll;
        private System.Windows.Forms.SaveFileDialog saveFileDialogVibData;
        private System.Windows.Forms.DataGridViewTextBoxColumn monitorObjectDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CalcRequired;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pPVK50DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pPVK95DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn xDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn yDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn zDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn vDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn aDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn k50DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn k95DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn wDataGridViewTextBoxColumn;
    }
}
