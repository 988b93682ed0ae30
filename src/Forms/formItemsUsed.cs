using System.ComponentModel;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Reports;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Report of the products the drawing's hole ties use (ReportItemsUsed): stock lengths, length and
    /// quantity, lineal lengths and the lengths no stock length covers, one tab each.
    /// </summary>
    public class formItemsUsed : formReportBase
    {
        private ReportItemsUsed mReportItemsUsed = null;
        private DataGridView mGridNormal = null;
        private DataGridView mGridLengthAndQuantity = null;
        private DataGridView mGridLength = null;
        private DataGridView mGridBad = null;

        public formItemsUsed(bpDocumentSettings docSettings)
        {
            mReportItemsUsed = new ReportItemsUsed(docSettings);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(formItemsUsed));
            resources.ApplyResources(this, "$this");
            mGridNormal = AddReportGrid(resources.GetString("tabPageNormal.Text"));
            mGridLengthAndQuantity = AddReportGrid(resources.GetString("tabPageLengthAndQuantity.Text"));
            mGridLength = AddReportGrid(resources.GetString("tabPageLength.Text"));
            mGridBad = AddReportGrid(resources.GetString("tabPageBad.Text"));
        }

        protected override bpDocumentSettings ReportDocSettings { get { return mReportItemsUsed.DocSettings; } }

        protected override string ReportFileSuffix { get { return "-ItemsUsed"; } }

        protected override void ReportProcess()
        {
            mReportItemsUsed.ReportProcess();
            mGridNormal.DataSource = mReportItemsUsed.DvItemsUsedNormal;
            mGridLengthAndQuantity.DataSource = mReportItemsUsed.DvItemsUsedNormalLengthAndQuantity;
            mGridLength.DataSource = mReportItemsUsed.DvItemsUsedLength;
            mGridBad.DataSource = mReportItemsUsed.DvItemsUsedBad;
        }

        protected override void ReportPrint()
        {
            mReportItemsUsed.Print();
        }

        protected override void ReportPrintPDF(string fileName)
        {
            mReportItemsUsed.PrintPDF(fileName);
        }

        protected override void ReportSaveToCSV(string fileName)
        {
            mReportItemsUsed.SaveToCSV(fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mReportItemsUsed != null)
            {
                mReportItemsUsed.Dispose();
                mReportItemsUsed = null;
            }
            base.Dispose(disposing);
        }
    }
}
