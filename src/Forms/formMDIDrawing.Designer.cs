namespace BLASTPlanSystem.Forms
{
    partial class formMDIDrawing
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMDIDrawing));
            this.vdScrollableControlBase = new vdScrollableControl.vdScrollableControl();
            this.SuspendLayout();
            // 
            // vdScrollableControlBase
            // 
            this.vdScrollableControlBase.BackColor = System.Drawing.SystemColors.Control;
            this.vdScrollableControlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdScrollableControlBase.Name = "vdScrollableControlBase";
            this.vdScrollableControlBase.ShowLayoutPopupMenu = true;
            // 
            // formMDIDrawing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vdScrollableControlBase);
            this.Name = "formMDIDrawing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMDIDrawing_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formMDIDrawing_FormClosed);
            this.Load += new System.EventHandler(this.formMDIDrawing_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public vdScrollableControl.vdScrollableControl vdScrollableControlBase;
    }
}
