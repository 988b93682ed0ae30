namespace BLASTPlanSystem.Forms
{
    partial class formTeldaRiaSynchroTimingExport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formTeldaRiaSynchroTimingExport));
            this.label1 = new System.Windows.Forms.Label();
            this.labelSystemType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxDrive = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelNumberOfPaths = new System.Windows.Forms.Label();
            this.buttonStartExport = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelSystemType
            // 
            resources.ApplyResources(this.labelSystemType, "labelSystemType");
            this.labelSystemType.Name = "labelSystemType";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxDrive
            // 
            resources.ApplyResources(this.comboBoxDrive, "comboBoxDrive");
            this.comboBoxDrive.FormattingEnabled = true;
            this.comboBoxDrive.Name = "comboBoxDrive";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelNumberOfPaths
            // 
            resources.ApplyResources(this.labelNumberOfPaths, "labelNumberOfPaths");
            this.labelNumberOfPaths.Name = "labelNumberOfPaths";
            // 
            // buttonStartExport
            // 
            resources.ApplyResources(this.buttonStartExport, "buttonStartExport");
            this.buttonStartExport.Name = "buttonStartExport";
            this.buttonStartExport.UseVisualStyleBackColor = true;
            this.buttonStartExport.Click += new System.EventHandler(this.buttonStartExport_Click);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // pbProgress
            // 
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            resources.ApplyResources(this.textBoxStatus, "textBoxStatus");
            this.textBoxStatus.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // formTeldaRiaSynchroTimingExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.buttonStartExport);
            this.Controls.Add(this.labelNumberOfPaths);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxDrive);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelSystemType);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formTeldaRiaSynchroTimingExport";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSystemType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxDrive;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelNumberOfPaths;
        private System.Windows.Forms.Button buttonStartExport;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.Button buttonClose;
    }
}
