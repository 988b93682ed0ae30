/*
 * Shows a vibration analysis's monitor points in a grid. The grid is bound to the
 * VibrationMonitorObject table of the dataset handed in through VibrationAnalysisDataset. Cell
 * edits are copied back onto the matching drawing object, and the drawing is redrawn when that
 * changes it. The add and calculate buttons forward commands to the active document's vibration
 * analysis, but only while it is in mode. Export asks for a file name and has the same analysis
 * write the CSV.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.Forms
{
    public partial class formVibrationAnalysisCalculate : formBaseAnalysisObjectForm
    {
        // Datasets
        Datasets.DSVibrationAnalysis mVibrationAnalysisDataset = null;
        public Datasets.DSVibrationAnalysis VibrationAnalysisDataset
        {
            get { return mVibrationAnalysisDataset; }
            // Replaces the designer's placeholder dataset with the live one. DataSource is set
            // before DataMember, and the value must not be null because its table name is read
            // here.
            set
            {
                mVibrationAnalysisDataset = value;
                bindingSourceMonitorObjectList.DataSource = mVibrationAnalysisDataset;
                bindingSourceMonitorObjectList.DataMember = mVibrationAnalysisDataset.VibrationMonitorObject.TableName;
            }
        }

        public formVibrationAnalysisCalculate()
        {
            // Records the analysis type this panel works with, before the controls are built.
            mBaseObjectType = typeof(BLASTPlanSystem.Analysis.classVibrationAnalysisCalculate);

            InitializeComponent();

            // The grid's default cell style is right-aligned, so only the Name column is turned to
            // the left.
            dataGridViewVibrationTimingObjects.Columns["nameDataGridViewTextBoxColumn"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewVibrationTimingObjects.Columns["nameDataGridViewTextBoxColumn"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      }

        private void OnProcessCommandRequest(classVibrationAnalysisCalculate.eVibrationAnalysisCalculateCommand command, object obj)
        {
            // Outside the analysis mode the command is dropped without notice.
            if (Globals.ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.InMode)
                Globals.ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.ProcessCommand(command, obj);
        }

        private void dataGridViewVibrationTimingObjects_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A header cell reports RowIndex -1, and this check skips it. The row is then read
            // through DataBoundItem rather than by table index, because the binding source sorts
            // by Name and grid order can differ from table order.
            if (e.RowIndex >= 0 && e.RowIndex < mVibrationAnalysisDataset.VibrationMonitorObject.Rows.Count)
            {
                Datasets.DSVibrationAnalysis.VibrationMonitorObjectRow row = (Datasets.DSVibrationAnalysis.VibrationMonitorObjectRow)
                                    ((DataRowView)dataGridViewVibrationTimingObjects.Rows[e.RowIndex].DataBoundItem).Row;

                if (row != null && row.MonitorObject != null && row.MonitorObject is BLASTPlanSystem.DrawingObjects.bpVibrationAnalysisMonitorPoint)
                {
                    Forms.formMDIDrawing activeForm = (Forms.formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (activeForm != null)
                    {
                        BLASTPlanSystem.DrawingObjects.bpVibrationAnalysisMonitorPoint bpAnalysisMonitorPoint =
                                            (BLASTPlanSystem.DrawingObjects.bpVibrationAnalysisMonitorPoint)row.MonitorObject;

                        // The document is updated and redrawn only when the point reports a
                        // change; the property grid is refreshed either way.
                        if (bpAnalysisMonitorPoint.UpdateFromDataSetRow(row))
                        {
                            Globals.ActiveDocumentSettings.DocumentSettings.Document.Update();
                            Globals.ActiveDocumentSettings.DocumentSettings.Document.Redraw(false);
                        }

                        activeForm.RefreshPropertyGrid();
                    }
                }
            }
        }

        private void buttonAddMonitorPoint_Click(object sender, EventArgs e)
        {
            OnProcessCommandRequest(classVibrationAnalysisCalculate.eVibrationAnalysisCalculateCommand.AddNew, null);
        }


        private void buttonCalculatePPVForAll_Click(object sender, EventArgs e)
        {
            OnProcessCommandRequest(classVibrationAnalysisCalculate.eVibrationAnalysisCalculateCommand.CalculatePPVForAll, null);
        }

        private void buttonExportVibrationData_Click(object sender, EventArgs e)
        {
            // Suggests a name from the drawing's file name, for example "North.vdml" becomes
            // "North-VibData.csv".
            saveFileDialogVibData.FileName = System.IO.Path.GetFileNameWithoutExtension(Globals.ActiveDocumentSettings.DocumentSettings.Document.FileName) + "-VibData.csv";

            if (saveFileDialogVibData.ShowDialog() == DialogResult.OK)
                Globals.ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.ExportDataToCSV(saveFileDialogVibData.FileName);
        }
    }
}
