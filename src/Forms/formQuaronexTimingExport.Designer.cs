namespace BLASTPlanSystem.Forms
{
    partial class formQuaronexTimingExport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formQuaronexTimingExport));
            this.label1 = new System.Windows.Forms.Label();
            this.labelBlaster = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelNumberOfPaths = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelNumberOfDetonators = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.saveFileDialogTiming = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelBlaster
            // 
            resources.ApplyResources(this.labelBlaster, "labelBlaster");
            this.labelBlaster.Name = "labelBlaster";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelNumberOfPaths
            // 
            resources.ApplyResources(this.labelNumberOfPaths, "labelNumberOfPaths");
            this.labelNumberOfPaths.Name = "labelNumberOfPaths";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelNumberOfDetonators
            // 
            resources.ApplyResources(this.labelNumberOfDetonators, "labelNumberOfDetonators");
            this.labelNumberOfDetonators.Name = "labelNumberOfDetonators";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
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
            // saveFileDialogTiming
            // 
            this.saveFileDialogTiming.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialogTiming, "saveFileDialogTiming");
            // 
            // formQuaronexTimingExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.labelNumberOfDetonators);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelNumberOfPaths);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelBlaster);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formQuaronexTimingExport";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBlaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelNumberOfPaths;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelNumberOfDetonators;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialogTiming;
    }
}
