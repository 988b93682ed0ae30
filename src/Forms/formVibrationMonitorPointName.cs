/*
 * Collects a name for a vibration monitor point in a modal dialog and refuses to close on OK until
 * the trimmed name is non-blank and unused by any live monitor point in the document's model. The
 * OK button carries DialogResult.OK, so the click handler keeps the dialog open by resetting
 * DialogResult to None after showing a message. On success the trimmed name is left in
 * MonitorPointName for the caller to read.
 */
using System;

namespace BLASTPlanSystem.Forms
{
    public partial class formVibrationMonitorPointName : System.Windows.Forms.Form
    {
        private string mMonitorPointName = string.Empty;
        /// <summary>
        /// Supplies the document whose model entities are scanned for duplicate names; it must be
        /// non-null with a document before OK is clicked.
        /// </summary>
        private Globals.bpDocumentSettings mDocSettings = null;

        public formVibrationMonitorPointName(Globals.bpDocumentSettings docSettings)
        {
            InitializeComponent();
            mDocSettings = docSettings;
        }

        public string MonitorPointName
        {
            get
            {
                return mMonitorPointName;
            }
            set
            {
                mMonitorPointName = value;
            }
        }

        
        private void buttonOK_Click(System.Object sender, System.EventArgs e)
        {
            mMonitorPointName = textBoxName.Text.Trim();
            if (mMonitorPointName != String.Empty)
            {
                bool isDupName = false;

                foreach (VectorDraw.Professional.vdPrimaries.vdFigure holeGO in mDocSettings.Document.Model.Entities)
                {
                    if (!holeGO.Deleted)
                    {
                        if (holeGO is DrawingObjects.bpVibrationAnalysisMonitorPoint)
                        {
                            var monitorPointGO = holeGO as DrawingObjects.bpVibrationAnalysisMonitorPoint;

                            // The comparison is ordinal and case-sensitive, so "MP1" and "mp1"
                            // count as different names. Deleted monitor points are skipped, so
                            // their names can be reused.
                            if (monitorPointGO.MonitorPointName.Trim() == mMonitorPointName.Trim())
                            {
                                isDupName = true;
                            }
                        }
                    }
                }

                if (isDupName)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.frmMonitorPointNameNameInUse);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
                else
                {
                    // Mono closes a dialog as soon as the button's own DialogResult is set, so OK is set here.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.frmMonitorPointNameNameNotBlank);
                DialogResult = System.Windows.Forms.DialogResult.None;
            }

        }
    }
}
