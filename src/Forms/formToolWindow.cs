/*
 * Gives every dockable tool window a base that can float or dock on any side, and keeps its tab
 * caption equal to its window title.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public class formToolWindow : BLASTPlanControls.Docking.DockContent
    {
        #region Windows Form Designer Code

        private System.ComponentModel.IContainer components = null;

        public formToolWindow()
        {
            InitializeComponent();

            this.TabText = this.Text;
        }

        private void formToolWindow_Load(object sender, EventArgs e)
        {
            // The copy is repeated on load because callers can change Text after the constructor
            // has run.
            this.TabText = this.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formToolWindow));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DockAreas = ((BLASTPlanControls.Docking.DockAreas)(((((BLASTPlanControls.Docking.DockAreas.Float | BLASTPlanControls.Docking.DockAreas.DockLeft) 
            | BLASTPlanControls.Docking.DockAreas.DockRight) 
            | BLASTPlanControls.Docking.DockAreas.DockTop) 
            | BLASTPlanControls.Docking.DockAreas.DockBottom)));
            this.DoubleBuffered = true;
            this.Name = "formToolWindow";
            this.TabText = "ToolWindow";
            this.Load += new System.EventHandler(this.formToolWindow_Load);
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
