namespace BLASTPlanSystem.Forms
{
    partial class formReLicenseSystem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formReLicenseSystem));
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelSystemKey = new System.Windows.Forms.Label();
            this.textBoxSystemKey = new System.Windows.Forms.TextBox();
            this.labelLicenseCode = new System.Windows.Forms.Label();
            this.textBoxLicenseCode = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // labelSystemKey
            // 
            resources.ApplyResources(this.labelSystemKey, "labelSystemKey");
            this.labelSystemKey.Name = "labelSystemKey";
            // 
            // textBoxSystemKey
            // 
            resources.ApplyResources(this.textBoxSystemKey, "textBoxSystemKey");
            this.textBoxSystemKey.Name = "textBoxSystemKey";
            this.textBoxSystemKey.ReadOnly = true;
            // 
            // labelLicenseCode
            // 
            resources.ApplyResources(this.labelLicenseCode, "labelLicenseCode");
            this.labelLicenseCode.Name = "labelLicenseCode";
            // 
            // textBoxLicenseCode
            // 
            resources.ApplyResources(this.textBoxLicenseCode, "textBoxLicenseCode");
            this.textBoxLicenseCode.Name = "textBoxLicenseCode";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formReLicenseSystem
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxLicenseCode);
            this.Controls.Add(this.labelLicenseCode);
            this.Controls.Add(this.textBoxSystemKey);
            this.Controls.Add(this.labelSystemKey);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formReLicenseSystem";
            this.Load += new System.EventHandler(this.formReLicenseSystem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelSystemKey;
        private System.Windows.Forms.TextBox textBoxSystemKey;
        private System.Windows.Forms.Label labelLicenseCode;
        private System.Windows.Forms.TextBox textBoxLicenseCode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
