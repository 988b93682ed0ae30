/*
 * A dialog where either firing-system button closes the form with OK and records
 * SurfaceNonElectric or SurfaceElectronic in DocumentType. Cancel closes the form without touching
 * the value. Because DocumentType starts as SurfaceNonElectric, a cancelled dialog still reports
 * that value, so the caller has to check DialogResult to tell the two cases apart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;

namespace BLASTPlanSystem.Forms
{
    public class formSelectNewDocumentType : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private GlobalDefines.eDocumentType mDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;

        private System.Windows.Forms.Button buttonNonElectric;
        private System.Windows.Forms.Button buttonElectric;
        private System.Windows.Forms.Button buttonCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSelectNewDocumentType));
            this.buttonNonElectric = new System.Windows.Forms.Button();
            this.buttonElectric = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonNonElectric
            // 
            resources.ApplyResources(this.buttonNonElectric, "buttonNonElectric");
            this.buttonNonElectric.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonNonElectric.Name = "buttonNonElectric";
            this.buttonNonElectric.UseVisualStyleBackColor = true;
            this.buttonNonElectric.Click += new System.EventHandler(this.buttonNonElectric_Click);
            // 
            // buttonElectric
            // 
            resources.ApplyResources(this.buttonElectric, "buttonElectric");
            this.buttonElectric.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonElectric.Name = "buttonElectric";
            this.buttonElectric.UseVisualStyleBackColor = true;
            this.buttonElectric.Click += new System.EventHandler(this.buttonElectric_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formSelectNewDocumentType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonElectric);
            this.Controls.Add(this.buttonNonElectric);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formSelectNewDocumentType";
            this.ResumeLayout(false);

        }

        public GlobalDefines.eDocumentType DocumentType
        {
            set { mDocumentType = value; } 
            get { return mDocumentType; }
        }
        public formSelectNewDocumentType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler runs before the button's OK result closes the form, so DocumentType is
        /// already set when ShowDialog returns.
        /// </summary>
        private void buttonNonElectric_Click(object sender, EventArgs e)
        {
            mDocumentType = GlobalDefines.eDocumentType.SurfaceNonElectric;
        }

        private void buttonElectric_Click(object sender, EventArgs e)
        {
            mDocumentType = GlobalDefines.eDocumentType.SurfaceElectronic;
        }
    }
}
