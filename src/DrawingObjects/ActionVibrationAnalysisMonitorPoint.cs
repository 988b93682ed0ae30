/*
 * Runs an interactive command that places a vibration analysis monitor point. It shows the monitor
 * point layer, sets a placement cursor, asks the user for a location and then a name, and creates
 * the figure inside one undo group before computing its PPV. Nested try/finally blocks restore the
 * cursor and, on every exit path, redraw the document and reset the menu state. They also put
 * layer visibility back when no point was added.
 */
using System;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Memory;
using VectorDraw.Professional.ObjectSnaping;
using VectorDraw.Professional.Actions;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.DrawingObjects
{
    public class ActionVibrationAnalysisMonitorPoint : ActionEntity
    {
        public ActionVibrationAnalysisMonitorPoint(gPoint reference, vdLayout layout)
            :
            base(reference, layout)
        {

        }

        public static void CmdVibrationAnalysisMonitorPoint(VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            // Captures the visibility setting before it is forced on, so the outer finally can put
            // it back if the command is abandoned.
            bool restoreVisibleLayer = Globals.ActiveDocumentSettings.DocumentSettings.VibrationMonitorPointsVisible;
            // Becomes true only after the point is created and its PPV calculated, so the forced
            // visibility is kept only when a point was actually placed.
            bool userCompleted = false;

            try
            {
                // for the blast sets pick list
                Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(Globals.ActiveDocumentSettings.DocumentSettings.Document);

                // Monitor points are shown while picking, and Update precedes Redraw so the change
                // is drawn right away.
                Globals.ActiveDocumentSettings.DocumentSettings.VibrationMonitorPointsVisible = true;
                doc.Update();
                doc.Redraw(true);

                // When there is no active child, both the cursor change and the later cursor
                // restore are skipped.
                Forms.formMDIDrawing ActiveBaseForm = (Forms.formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;

                if (ActiveBaseForm != null)
                {
                    // The cursor pushed here is popped by the inner finally, whether the pick
                    // succeeds, is cancelled or throws.
                    Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(ActiveBaseForm.vdScrollableControlBase.BaseControl, eCursorType.CursorPlaceVibrationMeasurePoint);
                }

                try
                {
                    doc.Prompt(Properties.Resources.CmdActionVibrationMonitorPointSelectPoint);
                    // A null result ends the command without asking for a name or touching the
                    // undo history.
                    gPoint pickedPoint = (gPoint)doc.ActionUtility.getUserPoint();
                    doc.Prompt(null);

                    if (pickedPoint != null)
                    {
                        string newMonitorPointName = null;

                        doc.Prompt(Properties.Resources.CmdActionVibrationMonitorPointEnterName);
                        newMonitorPointName = null;
                        // The dialog is disposed by the using block, and a name is taken only when
                        // the user closes it with OK.
                        using (Forms.formVibrationMonitorPointName form = new Forms.formVibrationMonitorPointName(Globals.ActiveDocumentSettings.DocumentSettings))
                        {
                            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                newMonitorPointName = form.MonitorPointName;
                            }
                        }
                        doc.Prompt(null);

                        // A null, empty or whitespace-only name abandons placement, so no undo
                        // group is opened.
                        if ((newMonitorPointName != null) && (newMonitorPointName.Trim() != string.Empty))
                        {
                            // Groups every change below into one undo step, and the finally closes
                            // the group even if creation throws part way.
                            doc.UndoHistory.StoreUndoGroup(true, "CMDVIBANALMONPOINT");

                            try
                            {
                                bpVibrationAnalysisMonitorPoint newPoint = new bpVibrationAnalysisMonitorPoint();

                                // The new figure is tied to the document and given defaults before
                                // being added to the action layout, and its properties are set
                                // after that.
                                newPoint.SetUnRegisterDocument(doc);

                                newPoint.InitializeProperties();
                                newPoint.setDocumentDefaults();
                                doc.ActionLayout.Entities.AddItem(newPoint);

                                newPoint.Origin = pickedPoint;
                                newPoint.MonitorPointName = newMonitorPointName;
                                newPoint.Colour.SystemColor = System.Drawing.Color.White;
                                // The layer is found by the name text of the enum value.
                                newPoint.Layer = doc.Layers.FindName(Globals.classLayers.eDefaultLayer.VibrationMonitorPoints.ToString());
                                newPoint.MonitorPointC = Globals.GlobalSettingsManager.GlobalSettings.DefaultVibrationWeightedScalingFactorC;
                                doc.ActionDrawFigure(newPoint);
                                // Builds the objects list for this new point before its PPV is
                                // calculated.
                                Globals.ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.BuildVibrationAnalysisObjectsList(false, newPoint);
                                newPoint.CalcRequired = true;
                                newPoint.CalculatePPV(Globals.ActiveDocumentSettings.DocumentSettings);
                                userCompleted = true;

                            }
                            finally
                            {
                                doc.UndoHistory.StoreUndoGroup(false);
                            }
                        }
                    }
                }
                finally
                {
                    if (ActiveBaseForm != null)
                    {
                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(ActiveBaseForm.vdScrollableControlBase.BaseControl);
                    }
                }
            }
            finally
            {
                // A completed placement leaves monitor points visible, while any other exit,
                // including an exception, restores the earlier setting.
                if (!userCompleted)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.VibrationMonitorPointsVisible = restoreVisibleLayer;
                }

                doc.Update();
                doc.Redraw(true);

                // The negation of this result is passed to SetMenuState after every run, whether
                // it succeeded or not.
                bool bError = Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(Globals.ActiveDocumentSettings.DocumentSettings.Document, false);

                Menus.BLASTPlanMenuController.MenuSystem.SetMenuState(Globals.ActiveDocumentSettings.DocumentSettings, false, !bError, Globals.ActiveDocumentSettings.DocumentSettings.DocumentType, false);
            }
        }
    }
}
