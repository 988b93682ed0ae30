namespace BLASTPlanSystem.Forms
{
    partial class formReportBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formReportBase));
            this.userControlPageHeaderItems = new BLASTPlanSystem.CustomControls.UserControlPageHeaderItems();
            this.tabControlReport = new System.Windows.Forms.TabControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonPDF = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.saveFileDialogPDF = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogCSV = new System.Windows.Forms.SaveFileDialog();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // userControlPageHeaderItems
            // 
            resources.ApplyResources(this.userControlPageHeaderItems, "userControlPageHeaderItems");
            this.userControlPageHeaderItems.Name = "userControlPageHeaderItems";
            // 
            // tabControlReport
            // 
            resources.ApplyResources(this.tabControlReport, "tabControlReport");
            this.tabControlReport.Name = "tabControlReport";
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.buttonPrint);
            this.panelButtons.Controls.Add(this.buttonPDF);
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonPrint
            // 
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonPDF
            // 
            resources.ApplyResources(this.buttonPDF, "buttonPDF");
            this.buttonPDF.Name = "buttonPDF";
            this.buttonPDF.UseVisualStyleBackColor = true;
            this.buttonPDF.Click += new System.EventHandler(this.buttonPDF_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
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
            // formReportBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.tabControlReport);
            this.Controls.Add(this.userControlPageHeaderItems);
            this.Controls.Add(this.panelButtons);
            this.Name = "formReportBase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formReportBase_FormClosing);
            this.Load += new System.EventHandler(this.formReportBase_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private BLASTPlanSystem.CustomControls.UserControlPageHeaderItems userControlPageHeaderItems;
        private System.Windows.Forms.TabControl tabControlReport;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonPDF;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialogPDF;
        private System.Windows.Forms.SaveFileDialog saveFileDialogCSV;
    }
}
