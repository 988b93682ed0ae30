namespace BLASTPlanSystem.Forms
{
    partial class formContourProcess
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formContourProcess));
            this.labelProcessing = new System.Windows.Forms.Label();
            this.progressBarProcessing = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timerGridCalcMonitor = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelProcessing
            // 
            resources.ApplyResources(this.labelProcessing, "labelProcessing");
            this.labelProcessing.Name = "labelProcessing";
            // 
            // progressBarProcessing
            // 
            resources.ApplyResources(this.progressBarProcessing, "progressBarProcessing");
            this.progressBarProcessing.Name = "progressBarProcessing";
            this.progressBarProcessing.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // timerGridCalcMonitor
            // 
            this.timerGridCalcMonitor.Interval = 250;
            this.timerGridCalcMonitor.Tick += new System.EventHandler(this.timerGridCalcMonitor_Tick);
            // 
            // formContourProcess
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBarProcessing);
            this.Controls.Add(this.labelProcessing);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "formContourProcess";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.formContourProcess_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelProcessing;
        private System.Windows.Forms.ProgressBar progressBarProcessing;
        private System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.Timer timerGridCalcMonitor;
    }
}
