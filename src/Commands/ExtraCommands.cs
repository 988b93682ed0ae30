/*
 * Provides the static command handlers that menus and toolbars call on a drawing document. They
 * include wrappers around drawing-library actions and dialogs, object-snap flag setters,
 * visibility toggles, report and export dialogs, and the blast-plan analysis commands. Most
 * handlers read and write the shared ActiveDocumentSettings.DocumentSettings object and reach the
 * main window through BLASTPlanMenuController.MainForm, so they expect a drawing window to be
 * active. The analysis and export commands follow one order: refresh the blast-set list, check
 * GetOkToCalc and the timing state, collect the user's choices from a modal form, then start a
 * mode or write a file. Visibility toggles flip a settings flag, update and redraw the document,
 * and then resync the menu check states.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Memory;
using VectorDraw.Professional.Dialogs;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Commands
{
	/// <summary>
	/// Implementation of some non standard commands
	/// </summary>
	public class ExtraCommands
	{
		/// <summary>
		/// Append a value to the history.
		/// </summary>
        private static void AppendToHistory(vdDocument doc, string description, string value)
        {
            // Shows the description as the prompt and posts the value to the action control as if
            // it were typed. getUserString then reads that value back, so the description and
            // value are taken in as one exchange. The prompt is cleared afterwards so later
            // commands don't inherit it. Distance, ID and Area report their results through this
            // helper.
            doc.Prompt(description);
            doc.PostCommandActionString(doc.ActionControl, value);
            doc.ActionUtility.getUserString();
            doc.Prompt(null);
        }

        public static void BPAbout()
        {
            // Shows the shared about form modally. That form is owned by AboutFormManager, so
            // unlike the forms created in using blocks further down it is not disposed here.
            AboutFormManager.AboutForm.ShowDialog();
        }

        /// <summary>
        /// Pan Command invoked from menu or from a toolbar button.
        /// </summary>
        public static void Pan(vdDocument doc)
        {
            // Hands panning over to the document's own command action; this wrapper adds nothing
            // around it.
            doc.CommandAction.Pan();
        }

        /// <summary>
        /// Text Styles Manager.
        /// </summary>
        public static void ShowTextStylesDialog(vdDocument doc)
        {
            // This and the following manager dialogs open through the library's static Show
            // methods, and each one receives the document whose styles, references, images or
            // lights it lists.
            frmTextStyle.Show(doc);
        }

        /// <summary>
        /// Dimension Style Manager.
        /// </summary>
        public static void ShowDimensionStyle(vdDocument doc)
        {
            frmDimStyle.Show(doc);
        }

        /// <summary>
        /// Point Style Manager.
        /// </summary>
        public static void ShowPointStyle(vdDocument doc)
        {
            frmPointStyleDialog.Show(doc);
        }

        /// <summary>
        /// Dialog with external referneces.
        /// </summary>
        public static void ShowExternalReferencesDialog(vdDocument doc)
        {
            frmXrefManager.Show(doc);
        }

        /// <summary>
        /// Show image definitions from this document.
        /// </summary>
        public static void ShowImageDefinitionsDialog(vdDocument doc)
        {
            FrmImageDefs.Show(doc);
        }

        /// <summary>
        /// Shows ligths dialog.
        /// </summary>
        public static void ShowLightsDialog(vdDocument doc)
        {
            frmLightManager.Show(doc);
        }

        /// <summary>
        /// Show Osnap/Dsettings dialog.
        /// </summary>
        public static void ShowOsnapDialog(vdDocument doc)
        {
            // The osnap dialog also takes the document's action control, unlike the other manager
            // dialogs, which take only the document.
            OSnapDialog.Show(doc, doc.ActionControl);
        }

        /// <summary>
        /// Bring to Front
        /// </summary>
        public static void BringToFront(vdDocument doc)
        {
            // Asks the user to pick one entity; the returned point is not used. Any status other
            // than Success, such as a cancelled pick, ends the command with nothing changed.
            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionBringSelectFigure);
            vdFigure p; gPoint pt; 
            StatusCode res=doc.ActionUtility.getUserEntity(out p,out pt);
            doc.Prompt(null);
            if (res != StatusCode.Success )
                return;
            // A successful pick can still return no figure, so the reorder is guarded by a null
            // check.
            if (p != null)
            {
                // Invalidating before the reorder repaints the area at the figure's old draw
                // position. Update and a second Invalidate then repaint it at the new position.
                p.Invalidate();
                // ChangeOrder with false moves the figure to the front of the active layout's draw
                // order; SendToBack passes true for the other end.
                doc.ActiveLayOut.Entities.ChangeOrder(p, false);//Send to Front
                p.Update();
                p.Invalidate();
            }
        }

        /// <summary>
        /// Send to Back
        /// </summary>
        public static void SendToBack(vdDocument doc)
        {
            // Follows the same flow as BringToFront and reuses its pick prompt; only the
            // ChangeOrder flag differs.
            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionBringSelectFigure);
            vdFigure p; gPoint pt;
            StatusCode res = doc.ActionUtility.getUserEntity(out p, out pt);
            doc.Prompt(null);
            if (res != StatusCode.Success)
                return;
            if (p != null)
            {
                p.Invalidate();
                doc.ActiveLayOut.Entities.ChangeOrder(p, true);//Send to Back
                p.Update();
                p.Invalidate();
            }
        }

        /// <summary>
        /// Get distance command.
        /// </summary>
        public static void Distance(vdDocument doc)
        {
            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionSelectDistance);
            // getUserDist hands back a boxed double when a distance is measured, which is why the
            // result is kept as object and unboxed only after the null check. A null result means
            // nothing is reported.
            object dist = doc.ActionUtility.getUserDist(null);
            doc.Prompt(null);

            if (dist != null)
            {
                double length = (double)dist;
                // The length is formatted with the document's linear units, so the history shows
                // it the same way as other lengths in the drawing.
                AppendToHistory(doc, BLASTPlanSystem.Properties.Resources.CmdActionDistanceDisplay, doc.lunits.FormatLength(length));
            }
        }

        /// <summary>
        /// Ordinates command
        /// </summary>
        public static void ID(vdDocument doc)
        {
            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionIDPickPoint);
            gPoint p;
            // Only a successful pick goes on to report its point; a cancelled or failed pick
            // returns silently.
            StatusCode res = doc.ActionUtility.getUserPoint(out p);
            doc.Prompt(null);
            if (res != StatusCode.Success)
                return;
            // Each coordinate goes through the document's length formatting, giving text such as
            // x:12.5 y:3 z:0 depending on the unit settings.
            string strPoint = "x:" + doc.lunits.FormatLength(p.x) + " y:" + doc.lunits.FormatLength(p.y) + " z:" + doc.lunits.FormatLength(p.z);
            AppendToHistory(doc, BLASTPlanSystem.Properties.Resources.CmdActionIdIdDisplay, strPoint);
        }

        /// <summary>
        /// Compute area.
        /// </summary>
        public static void Area(vdDocument doc)
        {
            double area=0, length=0;
            // CmdArea is given null arguments, so the library collects the boundary interactively.
            // It returns false when no area is produced, and in that case nothing is written to
            // the history.
            bool ok = doc.CommandAction.CmdArea(null, null, out area, out length);

            if (ok)
            {
                // Area and perimeter length are written as two separate history entries, area
                // first, and both values go through FormatLength.
                AppendToHistory(doc, BLASTPlanSystem.Properties.Resources.CmdActionAreaAreaDisplay, doc.lunits.FormatLength(area));
                AppendToHistory(doc, BLASTPlanSystem.Properties.Resources.CmdActionAreaLengthDisplay, doc.lunits.FormatLength(length));
            }
        }

        /// <summary>
        /// Slice command.
        /// </summary>
        public static void Slice(vdDocument doc)
        {
            // Slicing takes three picks in order: the figure, an origin point, and a point that
            // sets the direction. Cancelling any one of them ends the command without changing the
            // figure.
            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionSliceSelectvdPolyface);
            vdFigure sliceFigure=null; gPoint p;
            StatusCode res = doc.ActionUtility.getUserEntity(out sliceFigure, out p);
            doc.Prompt(null);
            if (res != StatusCode.Success)
                return;
            // A picked figure that is not a polyface is ignored silently, and no further picks are
            // asked for.
            vdPolyface polyface=sliceFigure as vdPolyface;
            if (polyface!=null)
            {

                doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionSliceSelectOriginPoint);
                gPoint origin;
                res=  doc.ActionUtility.getUserPoint(out origin);
                doc.Prompt(null);

                if (res != StatusCode.Success)
                    return;
                doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionSliceSetDirectionVector);
                gPoint dir;
                res = doc.ActionUtility.getUserPoint(out dir);
                doc.Prompt(null);
                if (res != StatusCode.Success)
                    return;

                // The direction vector is built from the coordinates of the second picked point
                // itself. It is therefore measured from the coordinate origin, not from the slice
                // origin picked before it.
                Vector direction = new Vector(dir);

                // Invalidate before and after the slice, with Update in between, repaints both the
                // old geometry and the sliced geometry.
                polyface.Invalidate();
                polyface.Slice(origin, direction);
                polyface.Update();
                polyface.Invalidate();

            }
        }

        /// <summary>
        /// OSNAP: EndPoint
        /// </summary>
        public static void OsnapEnd(vdDocument doc)
        {
            // Each osnap command ORs one flag into the document's mode, so snaps that are already
            // on stay active and repeating a command changes nothing. Snaps are cleared only by
            // assigning the whole value, as OsnapCancel and SetRotationCentre do.
            doc.osnapMode |= OsnapMode.END;
        }

        /// <summary>
        /// OSNAP: Center
        /// </summary>
        public static void OsnapCen(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.CEN;
        }

        /// <summary>
        /// OSNAP: Middle Point
        /// </summary>
        public static void OsnapMid(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.MID;
        }

        /// <summary>
        /// OSNAP: Insert
        /// </summary>
        public static void OsnapIns(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.INS;
        }

        /// <summary>
        /// OSNAP: Perp
        /// </summary>
        public static void OsnapPer(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.PER;
        }

        /// <summary>
        /// OSNAP: Nearest
        /// </summary>
        public static void OsnapNea(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.NEA;
        }

        /// <summary>
        /// OSNAP: Intersection
        /// </summary>
        public static void OsnapInters(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.INTERS;
        }

        /// <summary>
        /// OSNAP: Node
        /// </summary>
        public static void OsnapNode(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.NODE;
        }

        /// <summary>
        /// OSNAP: Quadrant
        /// </summary>
        public static void OsnapQua(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.QUA;
        }

        /// <summary>
        /// OSNAP: Tangent
        /// </summary>
        public static void OsnapTang(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.TANG;
        }

        /// <summary>
        /// OSNAP: ApparentInt
        /// </summary>
        public static void OsnapApparentint(vdDocument doc)
        {
            doc.osnapMode |= OsnapMode.APPARENTINT;
        }

        /// <summary>
        /// Cancel OSNAP
        /// </summary>
        public static void OsnapCancel(vdDocument doc)
        {
            // When more than one action is running overall, the mode becomes DISABLE; otherwise it
            // becomes NONE. The null check on OverAllActiveActions comes before Count, so a
            // missing collection takes the NONE branch.
            if (doc.ActionLayout.OverAllActiveActions != null && doc.ActionLayout.OverAllActiveActions.Count > 1)
                doc.osnapMode = OsnapMode.DISABLE;
            else
                doc.osnapMode = OsnapMode.NONE;
        }

        /// <summary>
        /// Basic Pdf printing to a file.
        /// </summary>
        public static void PDFExport(vdDocument doc)
        {
            // A print object is created from the active layout's printer. Its printer name is set
            // to the document's file name without its extension plus .pdf.
            vdPrint print = new vdPrint(doc.ActiveLayOut.Printer);
            print.PrinterName = vdGlobals.GetFileNameWithoutExtension(doc.FileName) + ".pdf";
            // The preview form properties are set before DialogPreview opens the preview dialog.
            print.InitializePreviewFormProperties(true, true, false, false);
            print.DialogPreview();
        }

        /// <summary>
        /// Polygon select command.
        /// </summary>
        public static void PolygonSelect(vdDocument doc)
        {
            // CmdSelect runs the interactive selection with the given mode string and returns true
            // when the selection finishes. Only then is the stored previous selection read.
            if (doc.CommandAction.CmdSelect("USERWP"))
            {
                //Assign the selection.
                //Last Selection name oject is VDRAW_PREVIOUS_SELSET
                vdSelection sel = doc.Selections.FindName("VDRAW_PREVIOUS_SELSET");
                // If there is no previous selection or no drawing window is active, the grips are
                // left unchanged.
                if (sel != null)
                {
                    // The active MDI child is cast directly here rather than with as, so this path
                    // expects the active child to be a drawing window.
                    formMDIDrawing vdform = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (vdform != null)
                    {
                        // Property-grid updates are switched off while figures are added to the
                        // grip set. They are restored to the saved value in finally, so the flag
                        // returns to its prior state even if adding throws, and the grid is
                        // refreshed once at the end.
                        bool allowPropertyGridChange = vdform.AllowPropertyGridChange;
                        vdform.AllowPropertyGridChange = false;
                        try
                        {
                            // The grip set is created the first time it is needed. Nothing is
                            // removed from it before the selected figures are added, and their
                            // grips are then shown.
                            vdSelection s1 = doc.Selections.FindName("VDGRIPSET_1");
                            if (s1 == null)
                            {
                                s1 = doc.Selections.Add("VDGRIPSET_1");
                            }
                            foreach (vdFigure fig in sel)
                                s1.AddItem(fig);
                            s1.ShowGrips(true);
                        }
                        finally
                        {
                            vdform.AllowPropertyGridChange = allowPropertyGridChange;
                            // Update, redraw and the grid refresh run in finally, so the display
                            // is refreshed even if adding stopped partway.
                            doc.Update();
                            doc.Redraw(true);
                            vdform.RefreshPropertyGrid();
                        }
                    }
                }
                
            }
        }
        /// <summary>
        /// Show the dialog to manage layers and properties.
        /// </summary>
        public static void ShowLayersDialog(vdDocument doc)
        {
            // The layers form is modal and is disposed by the using block before the menu states
            // are recomputed, so the menus reflect whatever layer visibility the user left.
            using (formLayers newform = new formLayers())
            {
                newform.ShowDialog();
            }

            //Update the Layer Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }

        //<<<<<<< Custom Commands >>>>>>>

        /// <summary>
        /// Used to start the printing mode.
        /// </summary>
        public static void BPPrintWindow(vdDocument doc)
        {
            // The InMode check stops a second print session from starting while one is running.
            // The mode-based analysis commands below use the same guard.
            if (!ActiveDocumentSettings.DocumentSettings.Printing.InMode)
            {
                ActiveDocumentSettings.DocumentSettings.Printing.Initiate();
            }
        }

        /// <summary>
        /// Used to show a report of the items used in the current drawing.
        /// </summary>
        public static void ReportUsedItems(vdDocument doc)
        {
            // Each report form receives the settings object for the passed document and is
            // disposed when its modal dialog closes.
            using (formItemsUsed newform = new formItemsUsed(bpDocumentSettings.GetDocumentSettingsObject(doc)))
            {
                newform.ShowDialog();
            }
        }

        /// <summary>
        /// Used to show a report of the hookup information in the current drawing.
        /// </summary>
        public static void ReportHookups(vdDocument doc)
        {
            using (formHookupsReport newform = new formHookupsReport(bpDocumentSettings.GetDocumentSettingsObject(doc)))
            {
                newform.ShowDialog();
            }
        }
        /// <summary>
        /// Used to show a report of the charge sheet.
        /// </summary>
        public static void ReportChargeSheet(vdDocument doc)
        {
            using (formChargeSheetReport newform = new formChargeSheetReport(bpDocumentSettings.GetDocumentSettingsObject(doc)))
            {
                newform.ShowDialog();
            }
        }
        /// <summary>
        /// Used to setup the import of hole information from a CSV file.
        /// </summary>
        public static void DrillPatternImport(vdDocument doc)
        {
            // Import is allowed for electronic documents, and for non-electric documents only once
            // a default hole product id is set. Any other document type, or a non-electric
            // document with an empty default product id, gets the warning instead.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic ||
                (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric && ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId != String.Empty))
            {
                // With CheckFileExists set, the dialog returns OK only for an existing file, so
                // the import form is given a path that exists at that moment.
                using (OpenFileDialog ofDialog = new OpenFileDialog())
                {
                    ofDialog.DefaultExt = "CSV";
                    ofDialog.Filter = Properties.Resources.DrillPatternImportOpenDialogFilter;
                    ofDialog.CheckFileExists = true;
                    ofDialog.Title = Properties.Resources.DrillPatternImportOpenDialogTitle;
                    if (ofDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The import form reads the chosen file. Only when it returns OK are the
                        // blast sets, the hole extremes and the view refreshed; a cancelled import
                        // skips these steps.
                        using (formDrillPatternImport newForm = new formDrillPatternImport(doc, ofDialog.FileName))
                        {
                            if (newForm.ShowDialog(BLASTPlanMenuController.MainForm) == DialogResult.OK)
                            {
                                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                                // The largest hole radius and highest Z are recomputed after the
                                // import and before the view is fitted to the new extents.
                                ActiveDocumentSettings.DocumentSettings.RefreshLargestHoleRadiusAndHighestZ();
                                ExtraCommands.ZoomExtentsSmaller(doc);
                                doc.Redraw(true);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.DrillPatternImportSetDefaultFirstMsg, Properties.Resources.DrillPatternImportSetDefaultFirstCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Used to Export a drawing to a bitmap file.
        /// </summary>
        public static void BPExportToBitmap(vdDocument doc)
        {
            // Like the other export commands, this does nothing unless the active MDI child is a
            // drawing window; the as cast yields null otherwise.
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                using (formExportToBitmap newform = new formExportToBitmap())
                {
                    newform.ShowDialog(doc);
                }
            }
        }
        /// <summary>
        /// Used to Export a drawing to a drawing file.
        /// </summary>
        public static void BPExportToDrawing(vdDocument doc)
        {
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                // The scrollable control and its base control are both disabled while the export
                // dialog is open, so the drawing surface takes no input. They are re-enabled in
                // finally, in reverse order, even if the export throws.
                childForm.vdScrollableControlBase.Enabled = false;
                childForm.vdScrollableControlBase.BaseControl.Enabled = false;
                try
                {
                    using (formExportToDrawing newform = new formExportToDrawing(doc))
                    {
                        newform.ShowDialog(BLASTPlanMenuController.MainForm);
                        // The view is reset to extents and redrawn after the dialog closes,
                        // whatever its result, because the return value of ShowDialog is not
                        // checked here.
                        doc.ZoomExtents();
                        doc.Update();
                        doc.Redraw(true);
                    }
                }
                finally
                {
                    childForm.vdScrollableControlBase.BaseControl.Enabled = true;
                    childForm.vdScrollableControlBase.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Import from drawing command
        /// </summary>
        public static void BPImportFromDrawing(vdDocument doc)
        {
            // The import file dialog is the main form's own instance. Its FileName therefore stays
            // set between imports.
            if (BLASTPlanMenuController.MainForm.openImportFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (formImportFromDrawing newform = new formImportFromDrawing(doc, BLASTPlanMenuController.MainForm.openImportFileDialog.FileName))
                {
                    if (newform.ShowDialog(BLASTPlanMenuController.MainForm) == DialogResult.OK)
                    {
                        // After a successful import, imported objects are made visible so the new
                        // entities show. The view is then fitted to the extents, updated and
                        // redrawn.
                        ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible = true;
                        ExtraCommands.ZoomExtentsSmaller(doc);
                        doc.Update();
                        doc.Redraw(true);
                    }
                }
            }
        }

        /// <summary>
        /// Export the timing data points to *.dat
        /// </summary>
        public static void BPExportDataPoints3DField(vdDocument doc)
        {
            // Export requires the blast sets to pass GetOkToCalc and timing to be calculated.
            // Otherwise the command does nothing and shows no message.
            if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
            {
                formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
                if (childForm != null)
                {
                    // The suggested name is the drawing's file name without folder or extension
                    // plus a suffix. For example, plans\Pit1.vdml suggests Pit1-3DFieldTiming.dat.
                    BLASTPlanMenuController.MainForm.saveFileTimingDialog3dField.FileName = Path.GetFileNameWithoutExtension(doc.FileName) + "-3DFieldTiming.dat";
                    if (BLASTPlanMenuController.MainForm.saveFileTimingDialog3dField.ShowDialog() == DialogResult.OK)
                    {
                        ActiveDocumentSettings.DocumentSettings.BlastSets.ExportTimingToFile3DField(BLASTPlanMenuController.MainForm.saveFileTimingDialog3dField.FileName, doc);
                    }
                }
            }
        }

        /// <summary>
        /// Export the timing data points to *.txt
        /// </summary>
        public static void BPExportDataPointsDM(vdDocument doc)
        {
            if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
            {
                formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
                if (childForm != null)
                {
                    // The checks are the same as for the .dat export; here Pit1.vdml suggests
                    // Pit1-DMTiming.txt.
                    BLASTPlanMenuController.MainForm.saveFileTimingDialogDM.FileName = Path.GetFileNameWithoutExtension(doc.FileName) + "-DMTiming.txt";
                    if (BLASTPlanMenuController.MainForm.saveFileTimingDialogDM.ShowDialog() == DialogResult.OK)
                    {
                        ActiveDocumentSettings.DocumentSettings.BlastSets.ExportTimingToFileDM(BLASTPlanMenuController.MainForm.saveFileTimingDialogDM.FileName, doc);
                    }
                }
            }
        }
        /// <summary>
        /// Writes one CSV row per hole in the model: collar and toe coordinates, bearing, angle,
        /// depth and diameter, then a mass and delay pair for each explosive deck. The Angle column
        /// is filled from HoleDrop and Depth from HoleLength. All rows are collected in memory
        /// first, so the header can grow to fit the hole with the most explosive decks before
        /// anything is written.
        /// </summary>
        public static void BPExportToCSV(vdDocument doc)
        {
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                List<string> heading = new List<string>(new string[] { "Hole ID", "Collar Easting", "Collar Northing", "Collar RL", "Toe Easting", "Toe Northing", "Toe RL", "Bearing", "Angle", "Depth", "Diameter" });

                List<List<object>> lines = new List<List<object>>();
                // deckArrayItemCount is the number of deck column pairs already in the header,
                // across all holes seen so far. rowItems counts the explosive decks in the current
                // hole.
                int deckArrayItemCount = 0;
                foreach (vdFigure entity in doc.Model.Entities)
                {
                    List<object> values = new List<object>();
                    bpHole holeFigure = entity as bpHole;
                    if (holeFigure != null)
                    {
                        values.Add(holeFigure.HoleId);
                        values.Add(holeFigure.Origin.x);
                        values.Add(holeFigure.Origin.y);
                        values.Add(holeFigure.Origin.z);
                        values.Add(holeFigure.HoleToePoint.x);
                        values.Add(holeFigure.HoleToePoint.y);
                        values.Add(holeFigure.HoleToePoint.z);
                        values.Add(holeFigure.HoleBearing);
                        values.Add(holeFigure.HoleDrop);
                        values.Add(holeFigure.HoleLength);
                        values.Add(holeFigure.Diameter);
                        int rowItems = 0;
                        // Only decks typed as bulk or packaged explosive produce columns. Other
                        // deck types are skipped and do not advance rowItems.
                        for (int i = 0; i < holeFigure.DeckArrayExplosiveMassQ.Count; i++)
                        {
                            if (holeFigure.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk || holeFigure.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                // A header pair is added only when this hole has more explosive
                                // decks than any earlier hole. For example, a first hole with two
                                // explosive decks adds Deck 1 and Deck 2. A later hole with three
                                // decks skips the first two (2 <= 0 and 2 <= 1 are false) and adds
                                // Deck 3 at its third deck. Holes with fewer decks simply end with
                                // fewer cells than the header.
                                if (deckArrayItemCount <= rowItems)
                                {
                                    deckArrayItemCount += 1;
                                    heading.Add(String.Format("Deck {0} Charge Mass", deckArrayItemCount));
                                    heading.Add(String.Format("Deck {0} Delay", deckArrayItemCount));
                                }
                                values.Add(holeFigure.DeckArrayExplosiveMassQ[i]);
                                // A negative firing time is written as an empty cell. Other times
                                // use the invariant culture, so the decimal separator is a point
                                // whatever the user's locale.
                                values.Add((holeFigure.DeckArrayFiringTime[i] >= 0 ? holeFigure.DeckArrayFiringTime[i].ToString(CultureInfo.InvariantCulture) : String.Empty));
                                rowItems += 1;
                            }
                        }
                        lines.Add(values);
                    }
                }

                // With no holes the save dialog is not shown, and the user gets a warning instead.
                if (lines.Count > 0)
                {
                    // The suggested name combines the drawing name, _Export_ and the current date
                    // formatted as year-month-day.
                    BLASTPlanMenuController.MainForm.saveFileDialogCSV.FileName = String.Format("{0}_Export_{1:yyyy-MM-dd}.csv", Path.GetFileNameWithoutExtension(doc.FileName), DateTime.Now);
                    if (BLASTPlanMenuController.MainForm.saveFileDialogCSV.ShowDialog() == DialogResult.OK)
                    {
                        // new StreamWriter(path) overwrites an existing file. The header line is
                        // written first, then the rows in model entity order.
                        using (StreamWriter sw = new StreamWriter(BLASTPlanMenuController.MainForm.saveFileDialogCSV.FileName))
                        {
                            sw.WriteLine(CSVFormatLine(heading));
                            foreach (List<object> line in lines)
                            {
                                sw.WriteLine(CSVFormatLine(line));
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CSVExportPatternNoHolesPrompt, Properties.Resources.CSVExportPatternNoHolesPromptCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Joins a list into one line by formatting each item with CSVFormatValue and appending a
        /// comma after every item, including the last. An empty list gives an empty string.
        /// </summary>
        private static string CSVFormatLine(System.Collections.IList list)
        {
            StringBuilder line = new StringBuilder();
            foreach (object o in list)
            {
                line.Append(CSVFormatValue(o));
                line.Append(",");
            }
            return line.ToString();
        }

        /// <summary>
        /// Formats a value with the invariant culture, so null becomes an empty string and 2.5
        /// stays 2.5 in any locale. The text is wrapped in double quotes only when it contains a
        /// comma; other characters are left unchanged.
        /// </summary>
        private static string CSVFormatValue(object o)
        {
            string value = string.Format(CultureInfo.InvariantCulture, "{0}", o);
            return value.Contains(",") ? string.Format(CultureInfo.InvariantCulture, "\"{0}\"", value) : value;
        }

        public static void CalculateDirectionOfMovement(vdDocument doc)
        {

        }
        /// <summary>
        /// Starts the decks-per-delay mode only if it is not already running and only when the
        /// blast sets pass GetOkToCalc with timing calculated. In every other case nothing happens
        /// and no message is shown.
        /// </summary>
        public static void CalculateDecksPerDelay(vdDocument doc)
        {
            if (!ActiveDocumentSettings.DocumentSettings.DecksPerDelay.InMode)
            {
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
                {
                    // The duration in milliseconds is copied out while the form still exists. The
                    // mode is started only after the form has been disposed, and only if the user
                    // pressed OK.
                    bool ok = false;
                    int durationMs = 0;
                    using (formDecksPerDelayStartupQuery newform = new formDecksPerDelayStartupQuery(Properties.Resources.DecksPerDelayStartupTitle))
                    {
                        if (newform.ShowDialog() == DialogResult.OK)
                        {
                            ok = true;
                            durationMs = newform.Duration;
                        }
                    }
                    if (ok)
                    {
                        // The blast-set list is refreshed immediately before Initiate, so the mode
                        // starts from the current document state.
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        ActiveDocumentSettings.DocumentSettings.DecksPerDelay.Initiate(durationMs);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same flow as CalculateDecksPerDelay and reuses its startup query form with a
        /// different title, but starts the instantaneous-charge mode.
        /// </summary>
        public static void CalculateInstantaneousChargePerDelay(vdDocument doc)
        {
            if (!ActiveDocumentSettings.DocumentSettings.InstantaneousChargePerDelay.InMode)
            {
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
                {
                    bool ok = false;
                    int durationMs = 0;
                    using (formDecksPerDelayStartupQuery newform = new formDecksPerDelayStartupQuery(Properties.Resources.InstantaneousChargeStartupTitle))
                    {
                        if (newform.ShowDialog() == DialogResult.OK)
                        {
                            ok = true;
                            durationMs = newform.Duration;
                        }
                    }
                    if (ok)
                    {
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        ActiveDocumentSettings.DocumentSettings.InstantaneousChargePerDelay.Initiate(durationMs);
                    }
                }
            }
        }

        /// <summary>
        /// Calculate Contour Or Relief
        /// </summary>
        public static void CalculateRelief(vdDocument doc)
        {
            // Works as a toggle. If relief is already visible, it is switched off in the else
            // branch. Otherwise the timing is validated, the zones are chosen, and a new grid is
            // built and processed.
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                if (!ActiveDocumentSettings.DocumentSettings.ReliefVisible)
                {
                    bool ok = true;
                    List<classXYZZoneUsage> xyzZonesSelectedForAnalysis = new List<classXYZZoneUsage>();
                    // Zones are chosen only for licensed electronic documents. In every other case
                    // the list stays empty and null is passed to the grid calculation instead.
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                        {
                            //Check if electronic timing has been done.  If not then don't continue.
                            if (ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects.Count == 0)
                            {
                                // Both of these failures return at once with a message, before the
                                // blast sets are refreshed or any previous grid is disposed.
                                MessageBox.Show(Properties.Resources.CalculateContourReliefFunSetTimingDesignFirstMsg);
                                return;
                            }
                            // CalculateTiming runs with both flags false to confirm that the
                            // electronic timing is currently valid; a false result stops the
                            // command.
                            if (!ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.CalculateTiming(false, false))
                            {
                                MessageBox.Show(Properties.Resources.CalculateContourReliefFunTimingNotValidMsg);
                                return;
                            }

                            // When more than one zone is in use, the user picks which zones to
                            // analyse, and cancelling sets ok to false so nothing is calculated.
                            // With a single zone, that zone is used directly.
                            List<classXYZZoneUsage> xyzZonesUsed = classXYZZoneUsage.BuildMasterXYZZonesUsageList(ActiveDocumentSettings.DocumentSettings);//Get the list of the uniq zone usage.
                            //Check if only one.  If selected to only process a certain number of blast zones use that.
                            if (xyzZonesUsed.Count > 1)
                            {
                                //Show the selection form.
                                using (formSelectXYZZonesToShowForContoursAndRelief newform = new formSelectXYZZonesToShowForContoursAndRelief(ActiveDocumentSettings.DocumentSettings))
                                {
                                    if (newform.ShowDialog() == DialogResult.OK)
                                    {
                                        xyzZonesSelectedForAnalysis.Clear();
                                        xyzZonesSelectedForAnalysis.AddRange(newform.SelectedTimingObjects);
                                    }
                                    else
                                    {
                                        ok = false;
                                    }
                                }
                            }
                            else
                            {
                                xyzZonesSelectedForAnalysis.Clear();
                                xyzZonesSelectedForAnalysis.Add(xyzZonesUsed[0]);
                            }
                        }
                    }
                    if (ok)
                    {
                        // The blast sets are refreshed before the GetOkToCalc check, so the check
                        // sees the current document.
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
                        {
                            if (ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid != null)
                            {
                                // Any previous contour or relief grid is disposed and dropped, and
                                // both the library's memory collector and the garbage collector
                                // are run. This lets the old grid's memory be reclaimed before the
                                // new grid is allocated.
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid.Dispose();
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = null;
                                vdMemory.Collect();
                                GC.Collect();
                            }
                            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                            {
                                if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                                {
                                    // The third argument is true here and false in
                                    // CalculateContours. Electronic documents pass the selected
                                    // zone list, and all others pass a typed null so that the
                                    // zone-list overload is chosen.
                                    ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, true, xyzZonesSelectedForAnalysis);
                                }
                                else
                                {
                                    ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, true, (List<classXYZZoneUsage>)null);
                                }
                            }
                            else
                            {
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, true, (List<classXYZZoneUsage>)null);
                            }

                            //Process the contour points.
                            using (formContourProcess newform = new formContourProcess(ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid))
                            {
                                // After the processing form returns OK, ReliefVisible is read
                                // again. Relief mode and the colour table are set only if it is
                                // now true, and the menu check mark follows its value either way.
                                if (newform.ShowDialog() == DialogResult.OK)
                                {
                                    if (ActiveDocumentSettings.DocumentSettings.ReliefVisible)
                                    {
                                        classContourAndReliefCalculate.SetReliefMode(ActiveDocumentSettings.DocumentSettings.ReliefVisible);
                                        BLASTPlanMenuController.MainForm.ReliefColourTable.SetReliefDetails(ActiveDocumentSettings.DocumentSettings);
                                    }
                                    BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateRelief, ActiveDocumentSettings.DocumentSettings.ReliefVisible);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Switching relief off clears the flag, unchecks the menu item and turns
                    // relief mode off. The grid itself is not disposed here; the next calculation
                    // disposes it.
                    ActiveDocumentSettings.DocumentSettings.ReliefVisible = false;
                    BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateRelief, ActiveDocumentSettings.DocumentSettings.ReliefVisible);
                    classContourAndReliefCalculate.SetReliefMode(ActiveDocumentSettings.DocumentSettings.ReliefVisible);
                    doc.Update();
                    doc.Redraw(true);
                }
            }
        }
        /// <summary>
        /// Calculate contours based upon the firing times.
        /// </summary>
        public static void CalculateContours(vdDocument doc)
        {
            // Mirrors CalculateRelief, but toggles ContoursVisible and works with electronic
            // timing objects instead of zone usages.
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                if (!ActiveDocumentSettings.DocumentSettings.ContoursVisible)
                {
                    bool ok = true;
                    List<bpEDTimingObject> timingCalculationObjectsSelectedForAnalysis = new List<bpEDTimingObject>();
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                        {
                            //Check if electronic timing has been done.  If not then don't continue.
                            if (ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects.Count == 0)
                            {
                                MessageBox.Show(Properties.Resources.CalculateContourReliefFunSetTimingDesignFirstMsg);
                                return;
                            }
                            if (!ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.CalculateTiming(false, false))
                            {
                                MessageBox.Show(Properties.Resources.CalculateContourReliefFunTimingNotValidMsg);
                                return;
                            }
                            // The choices come from the timing calculation objects themselves.
                            // With several, the user chooses and cancelling stops the command; a
                            // single object is taken directly.
                            List<bpEDTimingObject> eDTimingObjects = ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects;
                            //Check if only one.  If selected to only process a certain number of blast zones use that.
                            if (eDTimingObjects.Count > 1)
                            {
                                //Show the selection form.
                                using (formSelectTimingObjectsToShowForContoursAndRelief newform = new formSelectTimingObjectsToShowForContoursAndRelief(ActiveDocumentSettings.DocumentSettings))
                                {
                                    if (newform.ShowDialog() == DialogResult.OK)
                                    {
                                        timingCalculationObjectsSelectedForAnalysis.Clear();
                                        timingCalculationObjectsSelectedForAnalysis.AddRange(newform.SelectedTimingObjects);
                                    }
                                    else
                                    {
                                        ok = false;
                                    }
                                }
                            }
                            else
                            {
                                timingCalculationObjectsSelectedForAnalysis.Clear();
                                timingCalculationObjectsSelectedForAnalysis.Add(eDTimingObjects[0]);
                            }
                        }
                    }
                    if (ok)
                    {
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false) && ActiveDocumentSettings.DocumentSettings.BlastSets.TimingCalculated)
                        {
                            if (ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid != null)
                            {
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid.Dispose();
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = null;
                                vdMemory.Collect();
                                GC.Collect();
                            }
                            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                            {
                                if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                                {
                                    // The false flag separates this contour calculation from the
                                    // relief one. Non-electronic or unlicensed documents pass a
                                    // typed null list.
                                    ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, false, timingCalculationObjectsSelectedForAnalysis);
                                }
                                else
                                {
                                    ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, false, (List<bpEDTimingObject>)null);
                                }
                            }
                            else
                            {
                                ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid = new classContourAndReliefCalculate(doc, classContourAndReliefCalculate.eContourGriddingMethod.Fast, false, (List<bpEDTimingObject>)null);
                            }
                            //Process the contour points.
                            using (formContourProcess newform = new formContourProcess(ActiveDocumentSettings.DocumentSettings.ContourOrReliefGrid))
                            {
                                if (newform.ShowDialog() == DialogResult.OK)
                                {
                                    // On OK only the menu check state is synced; unlike the relief
                                    // command, no render mode is switched here.
                                    BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, ActiveDocumentSettings.DocumentSettings.ContoursVisible);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Switching contours off clears the flag and the menu check mark. Any grid
                    // built earlier is left in place.
                    ActiveDocumentSettings.DocumentSettings.ContoursVisible = false;
                    BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, false);
                    doc.Update();
                    doc.Redraw(true);
                }
            }
        }
        public static void CalculateFiringSimulation(vdDocument doc)
        {
            // Playback is never started twice. Non-electronic documents start it right away with
            // null, meaning every zone, while electronic documents first need timing that
            // calculates successfully.
            if (!ActiveDocumentSettings.DocumentSettings.Playback.InMode)
            {
                if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    //Check if electronic timing has been done.  If not then don't continue.
                    if (ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.CalculateTiming(false, false))
                    {
                        bool ok = true;
                        bool allTimingObjectsSelectedForPlayback = true;
                        // The master zone list serves as the default choice. With more than one
                        // zone, the form decides both whether all zones play and which subset
                        // does.
                        List<classXYZZoneUsage> xyzZonesSelectedForPlayback = classXYZZoneUsage.BuildMasterXYZZonesUsageList(ActiveDocumentSettings.DocumentSettings);
                        if (xyzZonesSelectedForPlayback.Count > 1)
                        {
                            using (formSelectTimingObjectsForPlayback newform = new formSelectTimingObjectsForPlayback(ActiveDocumentSettings.DocumentSettings))
                            {
                                if (newform.ShowDialog() == DialogResult.OK)
                                {
                                    allTimingObjectsSelectedForPlayback = newform.AllTimingObjects;
                                    xyzZonesSelectedForPlayback = newform.SelectedTimingObjects;
                                }
                                else
                                {
                                    ok = false;
                                }
                            }
                        }
                        if (ok)
                        {
                            // When all are selected, null is passed instead of the list, the same
                            // value the non-electronic path uses; both branches refresh the blast
                            // sets first.
                            if (allTimingObjectsSelectedForPlayback)
                            {
                                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                                ActiveDocumentSettings.DocumentSettings.Playback.Initiate(null);
                            }
                            else
                            {
                                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                                ActiveDocumentSettings.DocumentSettings.Playback.Initiate(xyzZonesSelectedForPlayback);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.FiringSimSetupElectronicMsg);
                    }
                }
                else
                {
                    ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                    ActiveDocumentSettings.DocumentSettings.Playback.Initiate(null);
                }
            }
        }
        /// <summary>
        /// This and the following one-line commands pass the document to their action or helper
        /// classes and add no checks of their own.
        /// </summary>
        public static void Hole(vdDocument doc)
        {
            ActionHole.CmdHole(doc);
        }
        public static void DummyHole(vdDocument doc)
        {
            ActionDummyHole.CmdDummyHole(doc);
        }
        public static void HolePattern(vdDocument doc)
        {
            classAddHolePattern.AddHolePattern(doc);
        }
        public static void HoleTie(vdDocument doc)
        {
            classAddHoleTie.AddHoleTie(doc);
        }
        public static void WireUp(vdDocument doc)
        {
            classAddWireUp.AddWireUp(doc);
        }
        /// <summary>
        /// Add Incremental Timing Arrow.
        /// </summary>
        public static void IncrementalTimingArrow(vdDocument doc)
        {
            classAddIncrementalTimingArrow.AddIncrementalTimingArrow(doc);
        }
        /// <summary>
        /// Add Vibration Analysis Monitor Point.
        /// </summary>
        public static void VibrationMonitorPoint(vdDocument doc)
        {
            ActionVibrationAnalysisMonitorPoint.CmdVibrationAnalysisMonitorPoint(doc);
        }
        public static void DrawImage(vdDocument doc)
        {
            // The settings object is fetched for the passed document, and the layer switch below
            // happens on the same document.
            bpDocumentSettings ds = bpDocumentSettings.GetDocumentSettingsObject(doc);
            // The current layer is remembered so it can be restored after the image is placed.
            vdLayer oldLayer = doc.ActiveLayer;
            // Undo recording is switched off while the imported-objects flags are raised and the
            // Imported layer is made active, so these preparations are not recorded as undo steps.
            // PopEnable in finally restores the previous undo state even if a step throws.
            doc.UndoHistory.PushEnable(false);
            try
            {
                ds.ImportedObjectsVisible = true;
                ds.ImportedObjectsEditable = true;
                // The layer is looked up by the name of the Imported default-layer enum value, so
                // the inserted image goes onto that layer.
                doc.ActiveLayer = doc.Layers.FindName(classLayers.eDefaultLayer.Imported.ToString());
            }
            finally
            {
                doc.UndoHistory.PopEnable();
            }
            try
            {
                // The image is inserted with undo recording back in its normal state.
                vdCommandAction.ImageEx(doc);
            }
            finally
            {
                // The previous layer is restored in finally, again outside undo recording, so a
                // failed or cancelled insert still leaves the original layer active.
                doc.UndoHistory.PushEnable(false);
                try
                {
                    doc.ActiveLayer = oldLayer;
                }
                finally
                {
                    doc.UndoHistory.PopEnable();
                }
            }
        }
        /// <summary>
        /// The Auto variants call the automatic counterparts in the same helper classes as their
        /// interactive versions.
        /// </summary>
        public static void HoleTieAuto(vdDocument doc)
        {
            classAddHoleTie.AddHoleTieAuto(doc);
        }
        public static void WireUpAuto(vdDocument doc)
        {
            classAddWireUp.AddWireUpAuto(doc);
        }
        public static void IncrementalTimingArrowAuto(vdDocument doc)
        {
            classAddIncrementalTimingArrow.AddIncrementalTimingArrowAuto(doc);
        }
        /// <summary>
        /// Add Initiation Point.
        /// </summary>
        public static void InitiationPoint(vdDocument doc)
        {
            ActionInitiationPoint.CmdInitiationPoint(doc);
        }
        public static void SelectLikeTies(vdDocument doc)
        {
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                // The grip selection is read with false here and with true further down; a null or
                // empty result ends the command.
                vdSelection sel = childForm.GetGripSelection(false);
                if (sel != null && sel.Count > 0)
                {
                    //Gather all of the hole ties.
                    vdSelection holeTie = new vdSelection();
                    // Only hole ties in the selection matter here; other figure types are ignored.
                    foreach (vdFigure entity in sel)
                    {
                        if (entity is bpHoleTie)
                        {
                            holeTie.AddItem(entity);
                        }
                    }
                    if (holeTie.Count > 0)
                    {
                        //Get a list of all of the products used.
                        List<DSProduct.ProductRow> usedProducts = new List<DSProduct.ProductRow>();
                        // Collects the distinct product rows used by those ties. Contains compares
                        // the row objects by reference, and ties with no product row are skipped.
                        foreach (vdFigure entity in holeTie)
                        {
                            bpHoleTie hole = entity as bpHoleTie;
                            if (hole.ProductData.ProductRow != null)
                            {
                                if (!usedProducts.Contains(hole.ProductData.ProductRow))
                                {
                                    usedProducts.Add(hole.ProductData.ProductRow);
                                }
                            }
                        }
                        //Determine which product is to be selected.
                        DSProduct.ProductRow productToSelect = null;
                        // With several products the user chooses one, and cancelling leaves
                        // productToSelect null. With exactly one, it is used directly. With none,
                        // the command ends without changing the selection.
                        if (usedProducts.Count > 1)
                        {
                            using (formSelectHoleTieToSelect newform = new formSelectHoleTieToSelect(usedProducts))
                            {
                                if (newform.ShowDialog() == DialogResult.OK)
                                {
                                    productToSelect = newform.SelectedProduct;
                                }
                            }
                        }
                        else if (usedProducts.Count > 0)
                        {
                            productToSelect = usedProducts[0];
                        }
                        if (productToSelect != null)
                        {
                            // Property-grid updates are suspended while the selection is rebuilt.
                            // In finally they are switched back on and the grid is filled once
                            // from the new selection.
                            childForm.AllowPropertyGridChange = false;
                            try
                            {
                                // The existing selection is cleared and the grip set emptied, so
                                // the result holds only matching ties and not the figures that
                                // were selected before.
                                childForm.ClearSelection();
                                sel = childForm.GetGripSelection(true);
                                sel.RemoveAll();
                                // Every non-deleted hole tie in the model whose product row is the
                                // same object as the chosen one is added and shows its grips. This
                                // includes ties that were not in the original selection.
                                foreach (vdFigure entity in doc.Model.Entities)
                                {
                                    if (entity is bpHoleTie && !entity.Deleted)
                                    {
                                        bpHoleTie hole = entity as bpHoleTie;
                                        if (hole.ProductData.ProductRow != null)
                                        {
                                            if (hole.ProductData.ProductRow == productToSelect)
                                            {
                                                sel.AddItem(entity);
                                                entity.ShowGrips = true;
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                childForm.AllowPropertyGridChange = true;
                                childForm.FillPropertyGrid(sel);
                            }
                        }
                    }
                }
            }
        }
        public static void ViewHideHoleId(vdDocument doc)
        {
            // Like the other view toggles below, this flips one display flag in the active
            // settings, updates and redraws the document, then resyncs the menu check states.
            ActiveDocumentSettings.DocumentSettings.HoleTextVisible = !ActiveDocumentSettings.DocumentSettings.HoleTextVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// View/Hide Electronic Timing Contour
        /// </summary>
        public static void ViewHideElectronicTimingContour(vdDocument doc)
        {
            // Turning the contour on needs at least one timing calculation object. With several,
            // the user chooses which to show, and cancelling leaves every visibility as it was.
            if (!ActiveDocumentSettings.DocumentSettings.ElectronicTimingContourVisible)
            {
                if (ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects.Count > 0)
                {
                    List<object> holdVisibleList = new List<object>();
                    bool show = true;
                    //Get a list of the timing objects currently being displayed.  If a resulting timing object is not in this list then display it.
                    if (ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects.Count > 1)
                    {
                        using (formSelectTimingObjectsToShow newform = new formSelectTimingObjectsToShow(ActiveDocumentSettings.DocumentSettings))
                        {
                            if (newform.ShowDialog() == DialogResult.OK)
                            {
                                holdVisibleList = newform.SelectedTimingObjects;
                            }
                            else
                            {
                                show = false;
                            }
                        }
                    }
                    else
                    {
                        holdVisibleList.Add(ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects[0]);
                    }
                    if (show)
                    {
                        vdFigure.VisibilityEnum visibility;
                        // Each timing object is made visible if it is in the chosen list and
                        // invisible otherwise. Items that are not timing objects are left
                        // untouched.
                        foreach (object timingCalculateItem in ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.TimingCalculationObjects)
                        {
                            visibility = vdFigure.VisibilityEnum.Invisible;
                            if (holdVisibleList.Contains(timingCalculateItem))
                            {
                                visibility = vdFigure.VisibilityEnum.Visible;
                            }
                            if (timingCalculateItem is bpEDTimingObject)
                            {
                                (timingCalculateItem as bpEDTimingObject).visibility = visibility;
                            }
                        }
                        // The flag is set only after the visibilities are applied. Turning it off
                        // later just clears the flag and leaves each object's visibility as set
                        // here.
                        ActiveDocumentSettings.DocumentSettings.ElectronicTimingContourVisible = true;
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ViewHideContourNoTiming);
                }
            }
            else
            {
                ActiveDocumentSettings.DocumentSettings.ElectronicTimingContourVisible = false;
            }
            // Update, redraw and the menu refresh run on every path, including a cancelled choice
            // and the no-timing message.
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// Show/Hide the hole timing for the surface.
        /// </summary>
        public static void ViewHideHoleSurfaceFiringTime(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface = !ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// Show/Hide the hole timing for the hole.
        /// </summary>
        public static void ViewHideHoleHoleFiringTime(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole = !ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// Show/Hide the hole delay time.
        /// </summary>
        public static void ViewHideHoleDelayTime(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleDelay = !ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleDelay;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideHoleProductNo(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleProductNoVisible = !ActiveDocumentSettings.DocumentSettings.HoleProductNoVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideHoleLength(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleLengthVisible = !ActiveDocumentSettings.DocumentSettings.HoleLengthVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideHoleAngle(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleAngleVisible = !ActiveDocumentSettings.DocumentSettings.HoleAngleVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideHoleTracks(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.HoleTracksVisible = !ActiveDocumentSettings.DocumentSettings.HoleTracksVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideHoleTieId(vdDocument doc)
        {

            // For non-electric documents only the tie product text is toggled. Otherwise the ties
            // themselves are toggled, and the product text is set to match their new visibility.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText = !ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText;
            }
            else
            {
                ActiveDocumentSettings.DocumentSettings.HoleTiesVisible = !ActiveDocumentSettings.DocumentSettings.HoleTiesVisible;
                //Ensure that the hole text is set to visible if the hole text is visible.
                ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText = ActiveDocumentSettings.DocumentSettings.HoleTiesVisible;
            }
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideBench(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.BenchVisible = !ActiveDocumentSettings.DocumentSettings.BenchVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideXYZones(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.XYZonesVisible = !ActiveDocumentSettings.DocumentSettings.XYZonesVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// View/Hide Vibration Monitor Points
        /// </summary>
        public static void ViewHideVibrationMonitorPoints(vdDocument doc)
        {
            ActiveDocumentSettings.DocumentSettings.VibrationMonitorPointsVisible = !ActiveDocumentSettings.DocumentSettings.VibrationMonitorPointsVisible;
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        /// <summary>
        /// View or hide the Z Timing Zone Surfaces.
        /// </summary>
        public static void ViewHideZTimingZoneSurfaces(vdDocument doc)
        {
            // Surfaces can be turned on only for licensed electronic documents. When the form
            // returns OK, the chosen zones' surfaces are added or removed and the flag is set. In
            // every other case nothing changes, but the document is still updated and redrawn.
            if (!ActiveDocumentSettings.DocumentSettings.ZTimingZoneSurfacesVisible)
            {
                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                    {
                        using (formSelectZTimingZonesForSurfaces newform = new formSelectZTimingZonesForSurfaces(ActiveDocumentSettings.DocumentSettings.Document))
                        {
                            if (newform.ShowDialog() == DialogResult.OK)
                            {
                                //Add/Remove the surfaces.
                                bpZTimingZoneSurface.AddRemoveZTimingZoneSurfaces(ActiveDocumentSettings.DocumentSettings.Document, newform.ZTimingZonesToDisplay);
                                ActiveDocumentSettings.DocumentSettings.Document.Redraw(true);
                                ActiveDocumentSettings.DocumentSettings.ZTimingZoneSurfacesVisible = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Hiding only clears the flag; the surface objects added earlier are not removed
                // here.
                ActiveDocumentSettings.DocumentSettings.ZTimingZoneSurfacesVisible = false;
            }
            doc.Update();
            doc.Redraw(true);
            //Update the Hole Visibility state menu items
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(doc);
        }
        public static void ViewHideTieProductSelectionWindow(vdDocument doc)
        {
            // Flips the docking window's hidden state and sets the menu check to the window's new
            // visible state, so the check mark is on while the window is shown. The next two
            // commands do the same for their windows.
            BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.IsHidden = !BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.IsHidden;
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideTieProductSelection, !BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.IsHidden);
        }
        public static void ViewHideProductSelectionWindow(vdDocument doc)
        {
            BLASTPlanMenuController.MainForm.ProductSelectionWindow.IsHidden = !BLASTPlanMenuController.MainForm.ProductSelectionWindow.IsHidden;
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideProductSelection, !BLASTPlanMenuController.MainForm.ProductSelectionWindow.IsHidden);
        }
        public static void ViewHidePropertiesWindow(vdDocument doc)
        {
            BLASTPlanMenuController.MainForm.PropertiesWindow.IsHidden = !BLASTPlanMenuController.MainForm.PropertiesWindow.IsHidden;
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideProperties, !BLASTPlanMenuController.MainForm.PropertiesWindow.IsHidden);
        }
        public static void ElectronicTimingContourAndCalculate(vdDocument doc)
        {
            // The timing calculate mode starts only when it is not already active, and the blast
            // sets are refreshed first.
            if (!ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.InMode)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.Initiate();
            }
        }
        /// <summary>
        /// Export the Electronic Timing information using the TeldaRia format.
        /// </summary>
        public static void TeldaRiaTimingExport(vdDocument doc)
        {
            // Export goes ahead only for electronic documents whose detonator type matches this
            // format. The checks then run in order: blast sets refreshed and passing GetOkToCalc,
            // hookup sequences validated, and the system type confirmed by the user. Each failing
            // check shows its own message, and the three exports below follow the same sequence.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.TeldaRia)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false))
                {
                    // ValidateHookupSequences returns null or an empty string when there is
                    // nothing to report. Any other text is prefixed with this format's resource
                    // message and shown as a warning.
                    string errorMsg = ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(true);
                    if (String.IsNullOrEmpty(errorMsg))
                    {
                        // The confirmation form is given the document's own database system type
                        // here, while the other three formats always pass Standard.
                        using (formElectronicDownloadConfirmSystemType newForm = new formElectronicDownloadConfirmSystemType(GlobalDefines.eElectronicDetonatorType.TeldaRia, ActiveDocumentSettings.DocumentSettings.DBSystemType))
                        {
                            if (newForm.ShowDialog() == DialogResult.OK)
                            {
                                // A Standard system type uses the plain export form. Any other
                                // type uses the second export form, which is also given the system
                                // type.
                                if (ActiveDocumentSettings.DocumentSettings.DBSystemType == GlobalDefines.eDBSystemType.Standard)
                                {
                                    using (formTeldaRiaTimingExport newform = new formTeldaRiaTimingExport(doc))
                                    {
                                        newform.ShowDialog();
                                    }
                                }
                                else
                                {
                                    using (formTeldaRiaSynchroTimingExport newform = new formTeldaRiaSynchroTimingExport(doc, ActiveDocumentSettings.DocumentSettings.DBSystemType))
                                    {
                                        newform.ShowDialog();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMsg = Properties.Resources.ExpDBTimingCannotBeProcessedMsg + errorMsg;
                        MessageBox.Show(errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CannotExportIncompletePlanMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ElectronicDetonatorSequenceTypeNotTeldaRia, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Export the Electronic Timing information using the ZenneVia format.
        /// </summary>
        public static void ZenneViaTimingExport(vdDocument doc)
        {
            // Follows the same sequence as the previous export, with its own type check, prefix
            // message and export form; the confirmation form is given Standard.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.ZenneVia)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false))
                {
                    string errorMsg = ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(true);
                    if (String.IsNullOrEmpty(errorMsg))
                    {
                        using (formElectronicDownloadConfirmSystemType newForm = new formElectronicDownloadConfirmSystemType(GlobalDefines.eElectronicDetonatorType.ZenneVia, GlobalDefines.eDBSystemType.Standard))
                        {
                            if (newForm.ShowDialog() == DialogResult.OK)
                            {
                                using (formZenneViaTimingExport newform = new formZenneViaTimingExport(doc))
                                {
                                    newform.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMsg = Properties.Resources.ExpAPTimingExportCannotBeProcessedMsg + errorMsg;
                        MessageBox.Show(errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CannotExportIncompletePlanMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ElectronicDetonatorSequenceTypeNotZenneVia, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Export the Electronic Timing information using the Galmevo format.
        /// </summary>
        public static void GalmevoTimingExport(vdDocument doc)
        {
            // Same sequence again, differing only in the detonator type checked, the resource
            // messages and the export form.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.Galmevo)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false))
                {
                    string errorMsg = ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(true);
                    if (String.IsNullOrEmpty(errorMsg))
                    {
                        using (formElectronicDownloadConfirmSystemType newForm = new formElectronicDownloadConfirmSystemType(GlobalDefines.eElectronicDetonatorType.Galmevo, GlobalDefines.eDBSystemType.Standard))
                        {
                            if (newForm.ShowDialog() == DialogResult.OK)
                            {
                                using (formGalmevoTimingExport newform = new formGalmevoTimingExport(doc))
                                {
                                    newform.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMsg = Properties.Resources.ExpORTimingExportCannotBeProcessedMsg + errorMsg;
                        MessageBox.Show(errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CannotExportIncompletePlanMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ElectronicDetonatorSequenceTypeNotGalmevo, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Export the Electronic Timing information using the Quaronex format.
        /// </summary>
        public static void QuaronexTimingExport(vdDocument doc)
        {
            // Same sequence as the other three exports, with this format's type check, messages
            // and export form.
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.Quaronex)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                if (ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false))
                {
                    string errorMsg = ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(true);
                    if (String.IsNullOrEmpty(errorMsg))
                    {
                        using (formElectronicDownloadConfirmSystemType newForm = new formElectronicDownloadConfirmSystemType(GlobalDefines.eElectronicDetonatorType.Quaronex, GlobalDefines.eDBSystemType.Standard))
                        {
                            if (newForm.ShowDialog() == DialogResult.OK)
                            {
                                using (formQuaronexTimingExport newform = new formQuaronexTimingExport(doc))
                                {
                                    newform.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        errorMsg = Properties.Resources.ExpDNTimingExportCannotBeProcessedMsg + errorMsg;
                        MessageBox.Show(errorMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.CannotExportIncompletePlanMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.ElectronicDetonatorSequenceTypeNotQuaronex, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static void DocumentChargeStandardEditor(vdDocument doc)
        {
            bpDocumentSettings ds = bpDocumentSettings.GetDocumentSettingsObject(doc);
            if (ds != null)
            {
                // Document types other than the two surface types fall back to the NonElectric
                // primer type.
                ChargeStandardGlobals.eChargeStandardPrimerType chargeStandardType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
                if (ds.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    chargeStandardType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
                }
                else if (ds.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    chargeStandardType = ChargeStandardGlobals.eChargeStandardPrimerType.Electronic;
                }
                using (formChargeStandardMaintenance newform = new formChargeStandardMaintenance(chargeStandardType, ds.MeasurementUnits, ds.ChargeStandardDataset, false))
                {
                    if (newform.ShowDialog() == DialogResult.OK)
                    {
                        // On OK the edited dataset is copied with DataSet.Copy, so the document
                        // holds data separate from the form's. The lookup is then rebuilt from
                        // that copy with the same primer type.
                        ds.ChargeStandardDataset = (DSChargeStandard)newform.ChargeStandardDataSet.Copy();
                        ds.ChargeStandardLookup = new ChargeStandardLookup(ds.ChargeStandardDataset, chargeStandardType);
                        // The licensed recalculation runs on the global active settings after the
                        // new lookup is in place. The document is then updated, redrawn and marked
                        // modified.
                        ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(true);
                        ds.Document.Update();
                        ds.Document.Redraw(false);
                        ds.Document.IsModified = true;
                    }
                }
            }
        }
        public static void SetHoleChargeStandard(vdDocument doc)
        {
            formMDIDrawing childForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                vdSelection selectionSet = childForm.GetGripSelection(true); // an empty set when nothing was ever selected
                //Gather all of the holes.
                vdSelection holes = new vdSelection();
                // Only non-deleted, non-dummy holes are taken from the grip set; other figures are
                // ignored.
                foreach (vdFigure entity in selectionSet)
                {
                    if (!entity.Deleted && entity is bpHole)
                    {
                        if (!(entity as bpHole).IsDummyHole)
                        {
                            holes.AddItem(entity);
                        }
                    }
                }
                if (holes.Count > 0)
                {
                    bpDocumentSettings ds = bpDocumentSettings.GetDocumentSettingsObject(doc);
                    // With a null dataset nothing happens and no message is shown. With an empty
                    // charge standard table, the user is told that none are defined.
                    if (ds.ChargeStandardDataset != null)
                    {
                        if (ds.ChargeStandardDataset.ChargeStandard.Rows.Count == 0)
                        {
                            MessageBox.Show(Properties.Resources.NoChargeStandardsDefinedMsg);
                        }
                        else
                        {
                            using (formSetHoleChargeStandard newform = new formSetHoleChargeStandard(ds.ChargeStandardDataset, holes))
                            {
                                // The form receives the dataset and the collected holes. On OK the
                                // same recalculation, refresh and modified flag follow as in the
                                // document-level editor.
                                if (newform.ShowDialog() == DialogResult.OK)
                                {
                                    ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(true);
                                    ds.Document.Update();
                                    ds.Document.Redraw(false);
                                    ds.Document.IsModified = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.SelectHolesToChangeFirstMsg);
                }
            }
        }
        public static void XYZonesMaintenance(vdDocument doc)
        {
            // The zone maintenance and vibration analysis modes each start only when not already
            // active, after the blast sets are refreshed.
            if (!ActiveDocumentSettings.DocumentSettings.XYZonesMaintenance.InMode)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                ActiveDocumentSettings.DocumentSettings.XYZonesMaintenance.Initiate();
            }
        }
        public static void VibrationAnalysisCalculate(vdDocument doc)
        {
            if (!ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.InMode)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                ActiveDocumentSettings.DocumentSettings.VibrationAnalysisCalculate.Initiate();
            }
        }
        /// <summary>
        /// Rotate in 3d.
        /// </summary>
        public static void CmdRotate3D(vdDocument doc)
        {
            // The current zoom is stored in the zoom history before the rotation starts.
            doc.AddCurentZoomToHistory();
            // The rotation action orbits around the centre held in the active settings, which
            // SetRotationCentre changes.
            ActionRotateView act = new ActionRotateView(doc.ActiveLayOut, ActiveDocumentSettings.DocumentSettings.RotationCentre);
            doc.ActionAdd(act);
            // WaitToFinish keeps the command here until the rotation action ends.
            act.WaitToFinish();
        }

        /// <summary>
        /// Used to set the point which will be used as the center during the 3dOrbit view rotation.
        /// </summary>
        public static void SetRotationCentre(vdDocument doc)
        {
            doc.Prompt(Properties.Resources.ViewRotationCentrePointPrompt);
            // The current snap mode is saved and replaced by endpoint, node and centre snaps for
            // the pick. In finally the saved mode is restored and the prompt cleared, whether or
            // not a point was picked.
            OsnapMode curentSnapMode = doc.osnapMode;
            doc.osnapMode = OsnapMode.END | OsnapMode.NODE | OsnapMode.CEN;
            try
            {
                // The result is a gPoint only when a point was picked; otherwise the as cast
                // yields null and nothing changes.
                gPoint p = doc.ActionUtility.getUserPoint() as gPoint;
                if (p != null)
                {
                    // The picked point is in user coordinates and is converted to world
                    // coordinates before being stored as the rotation centre.
                    p = doc.User2WorldMatrix.Transform(p);
                    ActiveDocumentSettings.DocumentSettings.RotationCentre = p;

                    // A running rotation was built with the old centre, so it is cancelled here
                    // and restarted with the new centre after the view has moved.
                    ActionRotateView rotateView = doc.Model.ActiveAction as ActionRotateView;
                    if (rotateView != null)
                        rotateView.CancelAction(rotateView); //kill it...
                    // The new view matrix comes from the current view-to-world matrix. Translating
                    // by ViewCenter makes its offset the world point at the view centre, and
                    // translating by p minus that offset moves the offset to p. Inverting gives a
                    // world-to-view matrix that maps p to the view origin, so ViewCenter is reset
                    // to zero and the picked point ends up at the centre of the view.
                    Matrix mt = doc.View2WorldMatrix;
                    mt.TranslateMatrix(doc.ViewCenter);
                    mt.TranslateMatrix(p - mt.Offset);
                    mt.Invert();
                    doc.World2ViewMatrix = mt;
                    doc.ViewCenter = new gPoint(0, 0, 0);
                    // Render properties are updated after the matrix change and before the redraw,
                    // so the redraw uses the new view.
                    doc.ActiveRender.UpdateProperties();
                    doc.Redraw(true);
                    if (rotateView != null)
                    {
                        ActionRotateView newActiveRotateView = new ActionRotateView(doc.ActiveLayOut, ActiveDocumentSettings.DocumentSettings.RotationCentre);
                        doc.ActionAdd(newActiveRotateView);
                    }
                }
            }
            finally
            {
                doc.osnapMode = curentSnapMode;
                doc.Prompt(null);
            }
        }
        /// <summary>
        /// Apply zoom extents and then apply a zoom shrink.
        /// </summary>
        public static void ZoomExtentsSmaller(vdDocument doc)
        {
            // The view is fitted to the extents first and then scaled by 1.2 from that fit, with a
            // non-forced redraw at the end. DrillPatternImport and BPImportFromDrawing call this
            // after adding entities.
            doc.ZoomExtents();
            doc.ZoomScale(1.2);
            doc.Redraw(false);
        }
    }
}
