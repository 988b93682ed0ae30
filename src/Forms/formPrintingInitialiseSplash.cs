/*
 * A splash form showing only a label set from resources, with no control box, topmost over other
 * windows. It has no logic of its own, so showing and closing it is left entirely to the caller.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public class formPrintingInitialiseSplash : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPrintingInitialiseSplash));
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // formPrintingInitialiseSplash
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "formPrintingInitialiseSplash";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public formPrintingInitialiseSplash()
        {
            InitializeComponent();
        }
    }
}
