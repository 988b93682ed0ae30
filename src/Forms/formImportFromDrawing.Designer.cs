namespace BLASTPlanSystem.Forms
{
    partial class formImportFromDrawing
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formImportFromDrawing));
            this.labelFileCaption = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.labelObjects = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFileCaption
            // 
            resources.ApplyResources(this.labelFileCaption, "labelFileCaption");
            this.labelFileCaption.Name = "labelFileCaption";
            // 
            // labelFile
            // 
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Name = "labelFile";
            // 
            // labelObjects
            // 
            resources.ApplyResources(this.labelObjects, "labelObjects");
            this.labelObjects.Name = "labelObjects";
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formImportFromDrawing
            // 
            this.AcceptButton = this.buttonImport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.labelObjects);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.labelFileCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formImportFromDrawing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formImportFromDrawing_FormClosed);
            this.Load += new System.EventHandler(this.formImportFromDrawing_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelFileCaption;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Label labelObjects;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
    }
}
