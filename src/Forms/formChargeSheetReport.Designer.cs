using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public class formChargeSheetReport : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formChargeSheetReport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerReports = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.holeNumberDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeIdDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeLengthDesignDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chargeStandardDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reasonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceBadItems = new System.Windows.Forms.BindingSource(this.components);
            this.dsReportChargeSheet1 = new BLASTPlanSystem.Reports.DSReportChargeSheet();
            this.groupBoxNormal = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.holeNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HoleIdForDisplay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeLengthDesignDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deckNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeLengthMeasuredDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeWaterDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holeWetsideDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deckProductNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deckLengthDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deckMassDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deckTopOfChargeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceChargeSheet = new System.Windows.Forms.BindingSource(this.components);
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonPDF = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.saveFileDialogPDF = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogCSV = new System.Windows.Forms.SaveFileDialog();
            this.buttonClose = new System.Windows.Forms.Button();
            this.userControlPageHeaderItems = new BLASTPlanSystem.CustomControls.UserControlPageHeaderItems();
            this.splitContainerReports.Panel1.SuspendLayout();
            this.splitContainerReports.Panel2.SuspendLayout();
            this.splitContainerReports.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBadItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsReportChargeSheet1)).BeginInit();
            this.groupBoxNormal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChargeSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerReports
            // 
            resources.ApplyResources(this.splitContainerReports, "splitContainerReports");
            this.splitContainerReports.Name = "splitContainerReports";
            // 
            // splitContainerReports.Panel1
            // 
            resources.ApplyResources(this.splitContainerReports.Panel1, "splitContainerReports.Panel1");
            this.splitContainerReports.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainerReports.Panel2
            // 
            resources.ApplyResources(this.splitContainerReports.Panel2, "splitContainerReports.Panel2");
            this.splitContainerReports.Panel2.Controls.Add(this.groupBoxNormal);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dataGridView2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dataGridView2
            // 
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.holeNumberDataGridViewTextBoxColumn1,
            this.holeIdDataGridViewTextBoxColumn1,
            this.holeLengthDesignDataGridViewTextBoxColumn1,
            this.chargeStandardDataGridViewTextBoxColumn,
            this.reasonDataGridViewTextBoxColumn});
            this.dataGridView2.DataSource = this.bindingSourceBadItems;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.ShowEditingIcon = false;
            this.dataGridView2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
            // 
            // holeNumberDataGridViewTextBoxColumn1
            // 
            this.holeNumberDataGridViewTextBoxColumn1.DataPropertyName = "HoleNumber";
            resources.ApplyResources(this.holeNumberDataGridViewTextBoxColumn1, "holeNumberDataGridViewTextBoxColumn1");
            this.holeNumberDataGridViewTextBoxColumn1.Name = "holeNumberDataGridViewTextBoxColumn1";
            this.holeNumberDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // holeIdDataGridViewTextBoxColumn1
            // 
            this.holeIdDataGridViewTextBoxColumn1.DataPropertyName = "HoleId";
            resources.ApplyResources(this.holeIdDataGridViewTextBoxColumn1, "holeIdDataGridViewTextBoxColumn1");
            this.holeIdDataGridViewTextBoxColumn1.Name = "holeIdDataGridViewTextBoxColumn1";
            this.holeIdDataGridViewTextBoxColumn1.ReadOnly = true;
            this.holeIdDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // holeLengthDesignDataGridViewTextBoxColumn1
            // 
            this.holeLengthDesignDataGridViewTextBoxColumn1.DataPropertyName = "HoleLengthDesign";
            resources.ApplyResources(this.holeLengthDesignDataGridViewTextBoxColumn1, "holeLengthDesignDataGridViewTextBoxColumn1");
            this.holeLengthDesignDataGridViewTextBoxColumn1.Name = "holeLengthDesignDataGridViewTextBoxColumn1";
            this.holeLengthDesignDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // chargeStandardDataGridViewTextBoxColumn
            // 
            this.chargeStandardDataGridViewTextBoxColumn.DataPropertyName = "ChargeStandard";
            resources.ApplyResources(this.chargeStandardDataGridViewTextBoxColumn, "chargeStandardDataGridViewTextBoxColumn");
            this.chargeStandardDataGridViewTextBoxColumn.Name = "chargeStandardDataGridViewTextBoxColumn";
            this.chargeStandardDataGridViewTextBoxColumn.ReadOnly = true;
            this.chargeStandardDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // reasonDataGridViewTextBoxColumn
            // 
            this.reasonDataGridViewTextBoxColumn.DataPropertyName = "Reason";
            resources.ApplyResources(this.reasonDataGridViewTextBoxColumn, "reasonDataGridViewTextBoxColumn");
            this.reasonDataGridViewTextBoxColumn.Name = "reasonDataGridViewTextBoxColumn";
            this.reasonDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindingSourceBadItems
            // 
            this.bindingSourceBadItems.DataMember = "HolesNoChargeStandard";
            this.bindingSourceBadItems.DataSource = this.dsReportChargeSheet1;
            // 
            // dsReportChargeSheet1
            // 
            this.dsReportChargeSheet1.DataSetName = "DSReportChargeSheet";
            this.dsReportChargeSheet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBoxNormal
            // 
            resources.ApplyResources(this.groupBoxNormal, "groupBoxNormal");
            this.groupBoxNormal.Controls.Add(this.dataGridView1);
            this.groupBoxNormal.Name = "groupBoxNormal";
            this.groupBoxNormal.TabStop = false;
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.holeNumberDataGridViewTextBoxColumn,
            this.holeIdDataGridViewTextBoxColumn,
            this.HoleIdForDisplay,
            this.holeLengthDesignDataGridViewTextBoxColumn,
            this.deckNumberDataGridViewTextBoxColumn,
            this.holeLengthMeasuredDataGridViewTextBoxColumn,
            this.holeWaterDataGridViewTextBoxColumn,
            this.holeWetsideDataGridViewTextBoxColumn,
            this.deckProductNameDataGridViewTextBoxColumn,
            this.deckLengthDataGridViewTextBoxColumn,
            this.deckMassDataGridViewTextBoxColumn,
            this.deckTopOfChargeDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.bindingSourceChargeSheet;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            // 
            // holeNumberDataGridViewTextBoxColumn
            // 
            this.holeNumberDataGridViewTextBoxColumn.DataPropertyName = "HoleNumber";
            resources.ApplyResources(this.holeNumberDataGridViewTextBoxColumn, "holeNumberDataGridViewTextBoxColumn");
            this.holeNumberDataGridViewTextBoxColumn.Name = "holeNumberDataGridViewTextBoxColumn";
            this.holeNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // holeIdDataGridViewTextBoxColumn
            // 
            this.holeIdDataGridViewTextBoxColumn.DataPropertyName = "HoleId";
            resources.ApplyResources(this.holeIdDataGridViewTextBoxColumn, "holeIdDataGridViewTextBoxColumn");
            this.holeIdDataGridViewTextBoxColumn.Name = "holeIdDataGridViewTextBoxColumn";
            this.holeIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // HoleIdForDisplay
            // 
            this.HoleIdForDisplay.DataPropertyName = "HoleIdForDisplay";
            resources.ApplyResources(this.HoleIdForDisplay, "HoleIdForDisplay");
            this.HoleIdForDisplay.Name = "HoleIdForDisplay";
            this.HoleIdForDisplay.ReadOnly = true;
            // 
            // holeLengthDesignDataGridViewTextBoxColumn
            // 
            this.holeLengthDesignDataGridViewTextBoxColumn.DataPropertyName = "HoleLengthDesign";
            resources.ApplyResources(this.holeLengthDesignDataGridViewTextBoxColumn, "holeLengthDesignDataGridViewTextBoxColumn");
            this.holeLengthDesignDataGridViewTextBoxColumn.Name = "holeLengthDesignDataGridViewTextBoxColumn";
            this.holeLengthDesignDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // deckNumberDataGridViewTextBoxColumn
            // 
            this.deckNumberDataGridViewTextBoxColumn.DataPropertyName = "DeckNumber";
            resources.ApplyResources(this.deckNumberDataGridViewTextBoxColumn, "deckNumberDataGridViewTextBoxColumn");
            this.deckNumberDataGridViewTextBoxColumn.Name = "deckNumberDataGridViewTextBoxColumn";
            this.deckNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // holeLengthMeasuredDataGridViewTextBoxColumn
            // 
            this.holeLengthMeasuredDataGridViewTextBoxColumn.DataPropertyName = "HoleLengthMeasured";
            resources.ApplyResources(this.holeLengthMeasuredDataGridViewTextBoxColumn, "holeLengthMeasuredDataGridViewTextBoxColumn");
            this.holeLengthMeasuredDataGridViewTextBoxColumn.Name = "holeLengthMeasuredDataGridViewTextBoxColumn";
            this.holeLengthMeasuredDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // holeWaterDataGridViewTextBoxColumn
            // 
            this.holeWaterDataGridViewTextBoxColumn.DataPropertyName = "HoleWater";
            resources.ApplyResources(this.holeWaterDataGridViewTextBoxColumn, "holeWaterDataGridViewTextBoxColumn");
            this.holeWaterDataGridViewTextBoxColumn.Name = "holeWaterDataGridViewTextBoxColumn";
            this.holeWaterDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // holeWetsideDataGridViewTextBoxColumn
            // 
            this.holeWetsideDataGridViewTextBoxColumn.DataPropertyName = "HoleWetside";
            resources.ApplyResources(this.holeWetsideDataGridViewTextBoxColumn, "holeWetsideDataGridViewTextBoxColumn");
            this.holeWetsideDataGridViewTextBoxColumn.Name = "holeWetsideDataGridViewTextBoxColumn";
            this.holeWetsideDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // deckProductNameDataGridViewTextBoxColumn
            // 
            this.deckProductNameDataGridViewTextBoxColumn.DataPropertyName = "DeckProductName";
            resources.ApplyResources(this.deckProductNameDataGridViewTextBoxColumn, "deckProductNameDataGridViewTextBoxColumn");
            this.deckProductNameDataGridViewTextBoxColumn.Name = "deckProductNameDataGridViewTextBoxColumn";
            this.deckProductNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // deckLengthDataGridViewTextBoxColumn
            // 
            this.deckLengthDataGridViewTextBoxColumn.DataPropertyName = "DeckLength";
            resources.ApplyResources(this.deckLengthDataGridViewTextBoxColumn, "deckLengthDataGridViewTextBoxColumn");
            this.deckLengthDataGridViewTextBoxColumn.Name = "deckLengthDataGridViewTextBoxColumn";
            this.deckLengthDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // deckMassDataGridViewTextBoxColumn
            // 
            this.deckMassDataGridViewTextBoxColumn.DataPropertyName = "DeckMass";
            resources.ApplyResources(this.deckMassDataGridViewTextBoxColumn, "deckMassDataGridViewTextBoxColumn");
            this.deckMassDataGridViewTextBoxColumn.Name = "deckMassDataGridViewTextBoxColumn";
            this.deckMassDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // deckTopOfChargeDataGridViewTextBoxColumn
            // 
            this.deckTopOfChargeDataGridViewTextBoxColumn.DataPropertyName = "DeckTopOfCharge";
            resources.ApplyResources(this.deckTopOfChargeDataGridViewTextBoxColumn, "deckTopOfChargeDataGridViewTextBoxColumn");
            this.deckTopOfChargeDataGridViewTextBoxColumn.Name = "deckTopOfChargeDataGridViewTextBoxColumn";
            this.deckTopOfChargeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindingSourceChargeSheet
            // 
            this.bindingSourceChargeSheet.DataMember = "HoleDeck";
            this.bindingSourceChargeSheet.DataSource = this.dsReportChargeSheet1;
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonPDF
            // 
            resources.ApplyResources(this.buttonPDF, "buttonPDF");
            this.buttonPDF.Name = "buttonPDF";
            this.buttonPDF.UseVisualStyleBackColor = true;
            this.buttonPDF.Click += new System.EventHandler(this.buttonPDF_Click);
            // 
            // buttonPrint
            // 
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // saveFileDialogPDF
            // 
            this.saveFileDialogPDF.DefaultExt = "pdf";
            resources.ApplyResources(this.saveFileDialogPDF, "saveFileDialogPDF");
            // 
            // saveFileDialogCSV
            // 
            this.saveFileDialogCSV.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialogCSV, "saveFileDialogCSV");
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // userControlPageHeaderItems
            // 
            resources.ApplyResources(this.userControlPageHeaderItems, "userControlPageHeaderItems");
            this.userControlPageHeaderItems.DetailsList = ((System.Collections.Generic.List<string>)(resources.GetObject("userControlPageHeaderItems.DetailsList")));
            this.userControlPageHeaderItems.HeadersList = ((System.Collections.Generic.List<string>)(resources.GetObject("userControlPageHeaderItems.HeadersList")));
            this.userControlPageHeaderItems.Name = "userControlPageHeaderItems";
            // 
            // formChargeSheetReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerReports);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.userControlPageHeaderItems);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonPDF);
            this.Controls.Add(this.buttonPrint);
            this.Name = "formChargeSheetReport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formHookupsReport_FormClosing);
            this.Load += new System.EventHandler(this.formChargeSheetReport_Load);
            this.splitContainerReports.Panel1.ResumeLayout(false);
            this.splitContainerReports.Panel2.ResumeLayout(false);
            this.splitContainerReports.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBadItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsReportChargeSheet1)).EndInit();
            this.groupBoxNormal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceChargeSheet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomControls.UserControlPageHeaderItems userControlPageHeaderItems;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonPDF;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.BindingSource bindingSourceChargeSheet;
        private System.Windows.Forms.SaveFileDialog saveFileDialogPDF;
        private System.Windows.Forms.SaveFileDialog saveFileDialogCSV;
        private System.Windows.Forms.GroupBox groupBoxNormal;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonClose;
        private BLASTPlanSystem.Reports.DSReportChargeSheet dsReportChargeSheet1;
        private System.Windows.Forms.SplitContainer splitContainerReports;
        private System.Windows.Forms.BindingSource bindingSourceBadItems;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeNumberDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeIdDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeLengthDesignDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn chargeStandardDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn reasonDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeNumberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HoleIdForDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeLengthDesignDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deckNumberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeLengthMeasuredDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeWaterDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn holeWetsideDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deckProductNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deckLengthDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deckMassDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deckTopOfChargeDataGridViewTextBoxColumn;
        private BLASTPlanSystem.Reports.ReportChargeSheet mReportChargeSheet = null;
        public formChargeSheetReport(Globals.bpDocumentSettings docSettings)
        {
            InitializeComponent();
            mReportChargeSheet = new Reports.ReportChargeSheet(docSettings);
            dsReportChargeSheet1 = mReportChargeSheet.DsReportChargeSheet;
            bindingSourceChargeSheet.DataSource = mReportChargeSheet.DsReportChargeSheet;
            bindingSourceChargeSheet.DataMember = mReportChargeSheet.DsReportChargeSheet.HoleDeck.TableName;

        }
        private void formChargeSheetReport_Load(object sender, EventArgs e)
        {
            GetDetailsFromDocSettings();
            userControlPageHeaderItems.LoadDetails(mReportChargeSheet.DocSettings);
            ProcessReport();
            bindingSourceChargeSheet.DataSource = mReportChargeSheet.DvHoleDeck;
            bindingSourceBadItems.DataSource = mReportChargeSheet.DvHolesNoChargeStandard;
            if (bindingSourceBadItems.Count == 0)
            {
                splitContainerReports.Panel1Collapsed = true;
            }
            if (bindingSourceChargeSheet.Count == 0)
            {
                if (splitContainerReports.Panel1Collapsed)
                {
                    splitContainerReports.Visible = false;
                }
                else
                {
                    splitContainerReports.Panel2Collapsed = true;
                }
            }
        }
        private void ProcessReport()
        {
            SetDetailsToDocSettings();
            mReportChargeSheet.ReportProcess();
        }
        private void GetDetailsFromDocSettings()
        {
            userControlPageHeaderItems.GetDetailsFromDocSettings(mReportChargeSheet.DocSettings);
        }
        private void SetDetailsToDocSettings()
        {
            userControlPageHeaderItems.SetDetailsToDocSettings(mReportChargeSheet.DocSettings);
        }

        private void formHookupsReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            SetDetailsToDocSettings();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            ProcessReport();
            mReportChargeSheet.Print();
        }

        private void buttonPDF_Click(object sender, EventArgs e)
        {
            ProcessReport();
            saveFileDialogPDF.InitialDirectory = System.IO.Path.GetDirectoryName(mReportChargeSheet.DocSettings.Document.FileName);
            saveFileDialogPDF.FileName = System.IO.Path.GetFileNameWithoutExtension(mReportChargeSheet.DocSettings.Document.FileName) + "-ChargeSheet.pdf";
            if (saveFileDialogPDF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                mReportChargeSheet.PrintPDF(saveFileDialogPDF.FileName);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            ProcessReport();
            saveFileDialogCSV.InitialDirectory = System.IO.Path.GetDirectoryName(mReportChargeSheet.DocSettings.Document.FileName);
            saveFileDialogCSV.FileName = System.IO.Path.GetFileNameWithoutExtension(mReportChargeSheet.DocSettings.Document.FileName) + "-ChargeSheet.csv";
            if (saveFileDialogCSV.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                mReportChargeSheet.SaveToCSV(saveFileDialogCSV.FileName);
            }

        }

        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
