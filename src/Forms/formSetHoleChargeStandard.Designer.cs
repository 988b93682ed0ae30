namespace BLASTPlanSystem.Forms
{
    partial class formSetHoleChargeStandard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSetHoleChargeStandard));
            this.labelHoles = new System.Windows.Forms.Label();
            this.listBoxChargeStandards = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHoles
            // 
            resources.ApplyResources(this.labelHoles, "labelHoles");
            this.labelHoles.Name = "labelHoles";
            // 
            // listBoxChargeStandards
            // 
            resources.ApplyResources(this.listBoxChargeStandards, "listBoxChargeStandards");
            this.listBoxChargeStandards.FormattingEnabled = true;
            this.listBoxChargeStandards.Name = "listBoxChargeStandards";
            this.listBoxChargeStandards.DoubleClick += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formSetHoleChargeStandard
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBoxChargeStandards);
            this.Controls.Add(this.labelHoles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formSetHoleChargeStandard";
            this.Load += new System.EventHandler(this.formSetHoleChargeStandard_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelHoles;
        private System.Windows.Forms.ListBox listBoxChargeStandards;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
