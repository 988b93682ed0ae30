/*
 * Runs an editing mode for vibration monitor points in the drawing and keeps a dataset that
 * mirrors them for the calculate window. Initiate clears the grip selection, locks every layer
 * except the monitor point layer and forces monitor points visible. Shutdown cancels any running
 * command and restores the layer states and visibility that Initiate saved. The dataset is rebuilt
 * from the model's entities and updated one row at a time as points change. Its rows, each holding
 * a reference to its figure, drive both the PPV recalculation and the CSV export.
 */
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Forms;

using BLASTPlanSystem.Properties;
using System.Windows.Forms;
using System.IO;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Analysis
{
    public class classVibrationAnalysisCalculate : AnalysisObjectBase
    {
        public delegate void DelegateVibrationAnalysisCalculateCommandFired(eVibrationAnalysisCalculateCommand command, object obj);

        public enum eVibrationAnalysisCalculateCommand
        {
            AddNew,
            CalculatePPVForAll
        }

        /// <summary>
        /// Layer state snapshot taken in Initiate and restored then dropped in Shutdown, so it is
        /// null whenever the mode is not active.
        /// </summary>
        private LayerSaver mSavedLayers = null;
        /// <summary>
        /// Visibility flag captured before Initiate forces monitor points visible, so Shutdown can
        /// put back whatever the user had.
        /// </summary>
        private bool mVibrationMonitorPointsVisibleSavedState = false;


        /// <summary>
        /// Cleared and refilled in place rather than replaced, so this one instance is what the
        /// calculate window is bound to.
        /// </summary>
        private DSVibrationAnalysis mMonitorPointsDataset = new DSVibrationAnalysis();

        public DSVibrationAnalysis MonitorPointsDataset
        {
            get { return mMonitorPointsDataset; }
            set { mMonitorPointsDataset = value; }
        }

        public classVibrationAnalysisCalculate(bpDocumentSettings settings, formToolWindow associatedForm)
            : base(settings, associatedForm)
        {
        }

        public override void InitialiseObjects()
        {
            BuildVibrationAnalysisObjectsList(false, null);
        }

        /// <summary>
        /// Rebuilds the dataset from scratch by walking every model entity and serializing each
        /// non-deleted monitor point into it. The window is rebound only while InMode is set.
        /// </summary>
        public void BuildVibrationAnalysisObjectsList(bool keepCurrentSelection, object objectToSetAsSelected)
        {
            mMonitorPointsDataset.Clear();

            foreach (vdFigure currFig in mDocSettings.Document.Model.Entities)
            {
                if (currFig.Deleted == false)
                {
                    if (currFig is bpVibrationAnalysisMonitorPoint)
                    {
                        (currFig as bpVibrationAnalysisMonitorPoint).SerializeToDataSet(mMonitorPointsDataset, true);
                    }
                }
            }

            if (InMode)
            {
                formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
                formVibrationAnalysisCalculate window = main.VibrationAnalysisCalculateWindow;
                window.VibrationAnalysisDataset = mMonitorPointsDataset;
            }
        }

        public override void Initiate()
        {
            mDocSettings.VibrationAnalysisCalculate.InMode = true;

            // Clear grip selection
            formMDIDrawing drawing = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (drawing != null)
            {
                // Drops any figures already grip-selected, hiding their grips and highlight, so
                // nothing selected before the mode starts carries into it.
                vdSelection gripSelection = drawing.GetGripSelection(true);
                gripSelection.ShowGrips(false);
                gripSelection.HighLight = false;
                gripSelection.RemoveAll();
            }

            mVibrationMonitorPointsVisibleSavedState = mDocSettings.VibrationMonitorPointsVisible;

            // Locking all layers and then unlocking only the monitor point layer leaves monitor
            // points as the only editable figures. Holes is locked explicitly as well.
            mSavedLayers = new LayerSaver(mDocSettings.Document);
            mSavedLayers.SetAllLayersLockState(LayerSaver.eChangeState.True);
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.VibrationMonitorPoints, false);
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.Holes, true);

            SetMode(typeof(classVibrationAnalysisCalculate), true, true, false);
            SetFormState();

            // Forced on only after the previous value was saved above. Shutdown relies on that
            // order to restore the user's setting.
            mDocSettings.VibrationMonitorPointsVisible = true;

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            mDocSettings.Document.UndoHistory.Clear();     // we have to clear the history because we save layers state
        }

        public override void Shutdown()
        {
            // Cancels any command still in progress, such as a monitor point draw posted by
            // AddNewMonitorPoint, before the mode is torn down.
            mDocSettings.Document.CommandAction.Cancel();
            mDocSettings.Document.EnableAutoGripOn = true;

            // Clear grip selection
            formMDIDrawing drawing = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (drawing != null)
            {
                vdSelection gripSelection = drawing.GetGripSelection(true);
                gripSelection.ShowGrips(false);
                gripSelection.HighLight = false;
                gripSelection.RemoveAll();
            }

            mDocSettings.VibrationAnalysisCalculate.InMode = false;

            SetMode(typeof(classVibrationAnalysisCalculate), false, true, false);

            // The null check lets Shutdown run safely when Initiate never ran or Shutdown is
            // called a second time, because the restore happens only once.
            if (mSavedLayers != null)
            {
                mSavedLayers.RestoreLayersState();
                mSavedLayers = null;
            }

            mDocSettings.VibrationMonitorPointsVisible = mVibrationMonitorPointsVisibleSavedState;

            // Runs after the layer restore, so Holes ends up unlocked whatever its saved state
            // was.
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.Holes, false);

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        public override void SetFormState()
        {
            // VibrationAnalysisCalculate window

            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formVibrationAnalysisCalculate window = main.VibrationAnalysisCalculateWindow;

            window.VibrationAnalysisDataset = mMonitorPointsDataset;
        }

        public void ProcessCommand(eVibrationAnalysisCalculateCommand command, object fig)
        {
            switch (command)
            {
                case eVibrationAnalysisCalculateCommand.AddNew:
                    AddNewMonitorPoint();
                    break;

                case eVibrationAnalysisCalculateCommand.CalculatePPVForAll:
                    CalculatePPVForMonitorPoints();
                    break;

            }
        }

        /// <summary>
        /// Only posts the draw command to the command line. The new point reaches the dataset
        /// later, through whatever handles that command, not here.
        /// </summary>
        private void AddNewMonitorPoint()
        {
            // Issue the draw monitor point command
            BLASTPlanMenuController.MainForm.commandLine.PostExecuteCommand(Resources.CommandDrawVibrationMonitorPoint);
        }

        /// <summary>
        /// Enables the property grid only for a non-null selection in which every non-deleted
        /// figure is a monitor point. For example, two monitor points enable it, but adding one
        /// hole hits the break and disables it. An empty selection never enters the loop, so
        /// readOnly stays true and the grid is disabled. A selection of only deleted figures still
        /// sets readOnly to false and enables it.
        /// </summary>
        public void GripSelectionModified(vdSelection currSelection)
        {
            bool readOnly = true;

            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formMDIDrawing drawing = (formMDIDrawing)main.ActiveMdiChild;

            if (currSelection != null)
            {
                bool allowEdit = true;
                foreach (vdFigure currFigure in currSelection)
                {
                    if (currFigure.Deleted == false)
                    {
                        if (currFigure is bpVibrationAnalysisMonitorPoint == false)
                        {
                            allowEdit = false;
                            readOnly = true;
                            break;
                        }
                    }

                    readOnly = !allowEdit;
                }
            }

            main.PropertiesWindow.PropertyGridMain.Enabled = !readOnly;
            drawing.RefreshPropertyGrid();
        }

        /// <summary>
        /// Walks the dataset rows rather than the model, so only points captured by the last
        /// rebuild or update are recalculated. Rows whose MonitorObject is null are skipped.
        /// </summary>
        public void CalculatePPVForMonitorPoints()
        {
            DSVibrationAnalysis.VibrationMonitorObjectRow monitorRow;
            bpVibrationAnalysisMonitorPoint monitorPoint;
            for (int i = 0; i < mMonitorPointsDataset.VibrationMonitorObject.Rows.Count; i++)
            {
                monitorRow = (DSVibrationAnalysis.VibrationMonitorObjectRow)mMonitorPointsDataset.VibrationMonitorObject.Rows[i];
                monitorPoint = (bpVibrationAnalysisMonitorPoint)monitorRow.MonitorObject;
                if (monitorPoint != null)
                {
                    monitorPoint.CalculatePPV(mDocSettings);
                }
            }

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(false);
        }

        public void UpdateMonitorPointItemInList(bpVibrationAnalysisMonitorPoint monitorObjectThatChanged)
        {
            // Updates just this point's row instead of rebuilding the whole list, then refreshes
            // the drawing to show the change.
            monitorObjectThatChanged.SerializeToDataSet(mMonitorPointsDataset, false);

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(false);
        }

        public void ExportDataToCSV(string fileName)
        {
            // An existing file is deleted first. If the delete throws, the user sees a warning and
            // the export stops without writing anything.
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    MessageBox.Show(Resources.VibAnalExportWarningMsg1 + fileName + Resources.VibAnalExportWarningMsg2);
                    return;
                }
            }

            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                bpVibrationAnalysisMonitorPoint monitorPoint;
                // Each monitor point writes its own data through ExportData, in dataset row order.
                // No header is written here, and rows that do not hold a monitor point are
                // skipped.
                foreach (DSVibrationAnalysis.VibrationMonitorObjectRow monitorRow in mMonitorPointsDataset.VibrationMonitorObject.Rows)
                {
                    if (monitorRow.MonitorObject != null && monitorRow.MonitorObject is bpVibrationAnalysisMonitorPoint)
                    {
                        monitorPoint = monitorRow.MonitorObject as bpVibrationAnalysisMonitorPoint;
                        monitorPoint.ExportData(writer);
                    }
                }
                writer.Flush();
                writer.Close();
            }
        }
    }
}
