using System;
using System.IO;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// What the report forms (items used, hookups) share, after formChargeSheetReport: the page header
    /// items, one read-only grid per report table, and print, PDF and CSV export of the report. A report
    /// form supplies the report itself through the abstract members.
    /// </summary>
    public abstract partial class formReportBase : Form
    {
        protected formReportBase()
        {
            InitializeComponent();
        }

        protected abstract bpDocumentSettings ReportDocSettings { get; }
        /// <summary>Appended to the drawing's name for the PDF and CSV files, e.g. "-Hookups".</summary>
        protected abstract string ReportFileSuffix { get; }
        /// <summary>Recalculates the report and shows its tables in the grids.</summary>
        protected abstract void ReportProcess();
        protected abstract void ReportPrint();
        protected abstract void ReportPrintPDF(string fileName);
        protected abstract void ReportSaveToCSV(string fileName);

        /// <summary>Adds a tab holding a read-only grid for one of the report's tables.</summary>
        protected DataGridView AddReportGrid(string title)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabPage page = new TabPage(title);
            page.Controls.Add(grid);
            tabControlReport.TabPages.Add(page);
            return grid;
        }

        private void formReportBase_Load(object sender, EventArgs e)
        {
            userControlPageHeaderItems.GetDetailsFromDocSettings(ReportDocSettings);
            userControlPageHeaderItems.LoadDetails(ReportDocSettings);
            ProcessReport();
        }

        private void ProcessReport()
        {
            userControlPageHeaderItems.SetDetailsToDocSettings(ReportDocSettings);
            ReportProcess();
        }

        private void formReportBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            userControlPageHeaderItems.SetDetailsToDocSettings(ReportDocSettings);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            ProcessReport();
            ReportPrint();
        }

        private void buttonPDF_Click(object sender, EventArgs e)
        {
            ProcessReport();
            saveFileDialogPDF.InitialDirectory = Path.GetDirectoryName(ReportDocSettings.Document.FileName);
            saveFileDialogPDF.FileName = Path.GetFileNameWithoutExtension(ReportDocSettings.Document.FileName) + ReportFileSuffix + ".pdf";
            if (saveFileDialogPDF.ShowDialog() == DialogResult.OK)
            {
                ReportPrintPDF(saveFileDialogPDF.FileName);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            ProcessReport();
            saveFileDialogCSV.InitialDirectory = Path.GetDirectoryName(ReportDocSettings.Document.FileName);
            saveFileDialogCSV.FileName = Path.GetFileNameWithoutExtension(ReportDocSettings.Document.FileName) + ReportFileSuffix + ".csv";
            if (saveFileDialogCSV.ShowDialog() == DialogResult.OK)
            {
                ReportSaveToCSV(saveFileDialogCSV.FileName);
            }
        }
    }
}
