/*
 * Fixed-size modal dialog that asks for a hole pattern name. The caller reads the public
 * textBoxHolePatternName after ShowDialog returns OK; Enter maps to OK, Escape to Cancel, and
 * there is no control box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public class formSavePatternGetName : Form
    {

        private Label label1;
        private Button buttonCancel;
        private Button buttonOK;
        public TextBox textBoxHolePatternName;
        private PictureBox pictureBox2;
        private System.ComponentModel.IContainer components = null;

        public formSavePatternGetName()
        {

            InitializeComponent();

            // Runs after InitializeComponent, so this image replaces the default logo assigned
            // there.
            if (BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.IsTeldaRia)
            {
                pictureBox2.Image = BLASTPlanSystem.Properties.Resources.blastPlan_100w_DB; //alternative logo
            }

        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSavePatternGetName));
            this.textBoxHolePatternName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxHolePatternName
            // 
            resources.ApplyResources(this.textBoxHolePatternName, "textBoxHolePatternName");
            this.textBoxHolePatternName.Name = "textBoxHolePatternName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Image = BLASTPlanSystem.Properties.Resources.blastPlan_100w;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // formSavePatternGetName
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHolePatternName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "formSavePatternGetName";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
