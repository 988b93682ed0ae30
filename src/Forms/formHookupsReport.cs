using System.ComponentModel;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Reports;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Report of the drawing's hookup sequences (ReportHookups): the sequences with their surface and
    /// downline lengths, the detonators in sequence order and the holes no sequence reaches.
    /// </summary>
    public class formHookupsReport : formReportBase
    {
        private ReportHookups mReportHookups = null;
        private DataGridView mGridHookups = null;
        private DataGridView mGridSequences = null;
        private DataGridView mGridUnHookedHoles = null;

        public formHookupsReport(bpDocumentSettings docSettings)
        {
            mReportHookups = new ReportHookups(docSettings);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(formHookupsReport));
            resources.ApplyResources(this, "$this");
            mGridHookups = AddReportGrid(resources.GetString("tabPageHookups.Text"));
            mGridSequences = AddReportGrid(resources.GetString("tabPageSequences.Text"));
            mGridUnHookedHoles = AddReportGrid(resources.GetString("tabPageUnHookedHoles.Text"));
        }

        protected override bpDocumentSettings ReportDocSettings { get { return mReportHookups.DocSettings; } }

        protected override string ReportFileSuffix { get { return "-Hookups"; } }

        protected override void ReportProcess()
        {
            mReportHookups.ReportProcess();
            mGridHookups.DataSource = mReportHookups.DvHookups;
            mGridSequences.DataSource = mReportHookups.DvSequences;
            mGridUnHookedHoles.DataSource = mReportHookups.DvUnHookedHoles;
        }

        protected override void ReportPrint()
        {
            mReportHookups.Print();
        }

        protected override void ReportPrintPDF(string fileName)
        {
            mReportHookups.PrintPDF(fileName);
        }

        protected override void ReportSaveToCSV(string fileName)
        {
            mReportHookups.SaveToCSV(fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mReportHookups != null)
            {
                mReportHookups.Dispose();
                mReportHookups = null;
            }
            base.Dispose(disposing);
        }
    }
}
