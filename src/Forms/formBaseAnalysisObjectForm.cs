/*
 * Turns a user close of an analysis tool window into a shutdown of that tool's objects, while the
 * window itself is kept rather than disposed. Derived windows put their analysis object type in
 * mBaseObjectType. On close, that type is shut down through the active document's analysis object
 * list or, when no document is open, switched off directly through AnalysisObjectBase.SetMode.
 * UpdateObjectsBeforeClose lets a derived window write its edits into its objects first.
 */
using System;
using System.Windows.Forms;
using BLASTPlanSystem;
using BLASTPlanSystem.Analysis;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using vdFigures = VectorDraw.Professional.vdFigures;

namespace BLASTPlanSystem.Forms
{
    public class formBaseAnalysisObjectForm : formToolWindow
    {
        #region Windows Form Designer Code

        private System.ComponentModel.IContainer components = null;

        protected Type mBaseObjectType = null;

        public formBaseAnalysisObjectForm()
        {
            InitializeComponent();

            this.TabText = this.Text;
        }

        protected void formBaseAnalysisObjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are intercepted; closes for other reasons, such as the application
            // exiting, are not cancelled and proceed normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                if (Menus.BLASTPlanMenuController.MenuSystem.MainForm.ActiveMdiChild != null)
                {
                    // Runs before the shutdown so overriding forms can still reach objects that
                    // are about to be shut down.
                    this.UpdateObjectsBeforeClose();

                    Globals.ActiveDocumentSettings.DocumentSettings.AnalysisObjectList.DoShutdownForTypePostExecute(this.mBaseObjectType);
                }
                else
                {
                    AnalysisObjectBase.SetMode(this.mBaseObjectType, false, true, false);
                }
            }
        }

        protected virtual void UpdateObjectsBeforeClose()
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formBaseAnalysisObjectForm));
            this.SuspendLayout();
            // 
            // formBaseAnalysisObjectForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "formBaseAnalysisObjectForm";
            this.TabText = "HerramientaWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formBaseAnalysisObjectForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
