/*
 * Dispatches command-line command names for the main drawing window and implements opening and
 * saving of drawing documents. CommandExecute compares each name case-insensitively against
 * resource strings. It first handles initial-file loading and analysis-object shutdown, then
 * applies a permission check and a bench-visibility gate, and then walks a chain of per-command
 * branches that act on the active MDI child's document. Several branches re-post a command through
 * mainForm.commandLine.PostExecuteCommand, so it runs again after an open command loop is
 * cancelled or a setting is changed. OpenBLASTPlanDocument loads a file into a new child window.
 * SaveBLASTPlanDocument writes through a temporary file that is test-loaded before it replaces the
 * target, and the static doingSave flag turns away nested saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Actions.Utilities;
using VectorDraw.Geometry;
using VectorDraw.Generics;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.CommondDialogs;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.ControlCollection;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdTools;
using VectorDraw.Professional.vdUIToolControls;
using VectorDraw.Render;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.Memory;
using System.Threading;
using BLASTPlanSystem.Licensing;
using BLASTPlanControls;

namespace BLASTPlanSystem.Commands
{
    /// <summary>
    /// Static holder for the command dispatcher and the open and save helpers. Its only shared
    /// state is the doingSave flag, which SaveBLASTPlanDocument sets and clears around each save.
    /// </summary>
    public static class classCommandLineExtension
    {
        #region CommandExecute
        /// <summary>
        /// Command name handled at startup. It loads mainForm.InitialFile, and if that fails it
        /// resets the active child to a blank drawing.
        /// </summary>
        public const string INITIAL_FILE_LOAD_COMMAND = "InitialFileLoad";
        /// <summary>
        /// This function executes a command.
        /// </summary>
        public static void CommandExecute(formBLASTPlanMain mainForm, string commandname, bool isDefaultImplemented, ref bool success)
        {
            // Shared document local, reassigned inside whichever branch runs.
            vdDocument doc;

            // The third argument true makes the comparison ignore case, so "initialfileload"
            // matches as well. Every other comparison in this method uses the same form.
            if (string.Compare(commandname, INITIAL_FILE_LOAD_COMMAND, true) == 0)
            {
                // Passing isInitialStartup true keeps OpenBLASTPlanDocument from refreshing menus,
                // layer states and the property grid after the load.
                if (OpenBLASTPlanDocument(mainForm, mainForm.InitialFile, true))
                {
                    success = true;
                    // Clears the stored path once it has been opened successfully. On failure the
                    // path is kept.
                    mainForm.InitialFile = string.Empty;
                }
                else
                {
                    // The load failed, so the active child's document is reset to an empty drawing
                    // with the UCS axis hidden.
                    doc = ((formMDIDrawing)mainForm.ActiveMdiChild).vdScrollableControlBase.BaseControl.ActiveDocument;
                    
                    doc.New();
                    doc.ShowUCSAxis = false;
                    doc.Update();
                }
            }
            else if(commandname.ToUpper().StartsWith(Properties.Resources.CommandShutDownAnalysisObject,true,null))
            {
                // Shutdown commands carry an analysis object name as a suffix after the resource
                // prefix. The prefix test runs on the upper-cased name with ignoreCase also set.
                Forms.formMDIDrawing mdiForm;
                vdDocument ldoc;
                bpDocumentSettings dsettings;

                mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                if( mdiForm != null)
                {
                    ldoc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;
                    if(ldoc != null)
                    {
                        dsettings = bpDocumentSettings.GetDocumentSettingsObject(ldoc);
                        if(dsettings != null && dsettings.AnalysisObjectList != null)
                        {
                            string analysisObjectName;
                            AnalysisObjectForList analysisObjectInfo;

                            // The object name is cut from the original commandname, so it keeps
                            // its own case. For example, a 12-character prefix followed by "Vib1"
                            // yields "Vib1".
                            analysisObjectName =commandname.Substring(BLASTPlanSystem.Properties.Resources.CommandShutDownAnalysisObject.Length);
                            analysisObjectInfo = dsettings.AnalysisObjectList.GetAnalysisObjectForListViaObjectName(analysisObjectName);
                            if( analysisObjectInfo != null)
                            {
                                // Objects that are not currently InMode are left alone, and the
                                // command still counts as handled.
                                if(analysisObjectInfo.AnalysisObject.InMode)
                                {
                                    if(analysisObjectInfo.DoShutdownCancelCommands)
                                    {
                                        // When the object asks for commands to be cancelled and a
                                        // command loop is still open, the loop is cancelled and
                                        // this same shutdown command is re-posted. The shutdown
                                        // then runs on the next pass, once OpenLoops is back to
                                        // zero.
                                        if(ldoc.CommandAction.OpenLoops > 0 )
                                        {
                                            ldoc.CommandAction.Cancel();
                                            mainForm.commandLine.PostExecuteCommand(commandname);
                                            success = true;
                                            return;
                                        }
                                    }
                                    analysisObjectInfo.AnalysisObject.Shutdown();
                                }
                            }
                        }
                    }
                }
                // The shutdown name counts as handled even when no document, settings or matching
                // object was found.
                success = true; 
            }
            else
            {
                bool noDocument;
                List<CommandFunction.eCommandPermssion> commandPermissions;
                bool rtnValue;

                // No MDI child means there is no document whose analysis objects could veto the
                // command.
                noDocument = BLASTPlanMenuController.MainForm.ActiveMdiChild == null;

                // Names with no registered permission list come back as null and skip both the
                // permission gate and the cancel-before-execute step.
                BLASTPlanSystemCommandManager.CommandSystem.GetCommandByNamePermissions(commandname, out commandPermissions);
                if(commandPermissions != null)
                {
                    rtnValue = true;
                    if(!noDocument)
                    {
                        // With a document open, the active analysis objects decide together
                        // whether this command may run now.
                        rtnValue = ActiveDocumentSettings.DocumentSettings.AnalysisObjectList.CheckCommandPermissionsForList(commandPermissions);
                    }
                    // Blocked commands return with success true and do nothing. A command is
                    // blocked when no document is open and NoDocument is not among its
                    // permissions, or when an analysis object refused it.
                    if( (noDocument && !commandPermissions.Contains(CommandFunction.eCommandPermssion.NoDocument)) || (!rtnValue))
                    {
                        success = true;
                        return;
                    }
                    // Commands marked CancelBeforeExecute end any open command loop first. The
                    // command then re-posts itself and returns, and on the next pass OpenLoops is
                    // zero, so it falls through to its own branch.
                    if(commandPermissions.Contains(CommandFunction.eCommandPermssion.CancelBeforeExecute))
                    {
                        Forms.formMDIDrawing mdiForm;

                        mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        if( mdiForm != null)
                        {
                            doc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;
                            if(doc != null)
                            {
                                if(doc.CommandAction.OpenLoops > 0 )
                                {
                                    doc.CommandAction.Cancel();
                                    mainForm.commandLine.PostExecuteCommand(commandname);
                                    success = true;
                                    return;
                                }
                            }
                        }
                    }
                }

                // Drawing commands need the bench layer visible. If BenchVisible is off, it is
                // switched on, the layer menu states and the drawing are refreshed, and the same
                // command is re-posted. On that second pass BenchVisible is true, so execution
                // falls through to the command's normal branch.
                if ((string.Compare(commandname, Properties.Resources.CommandDrawLine, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandDrawBench, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandDrawCircle, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandDrawText, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandDrawLeader, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandDrawDimensionsAlignedDimension, true) == 0)
                  )
                {
                    Forms.formMDIDrawing mdiForm;

                    mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if( mdiForm != null)
                    {
                        doc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;
                        if(doc != null)
                        {
                            bpDocumentSettings dsettings;

                            dsettings = bpDocumentSettings.GetDocumentSettingsObject(doc);
                            if(!dsettings.BenchVisible)
                            {
                                dsettings.BenchVisible = true;
                                mainForm.SetBasicLayerMenuStates(doc);
                                doc.Update();
                                doc.Redraw(true);
                                success = true;
                                mainForm.commandLine.PostExecuteCommand(commandname);
                                return;
                            }
                        }
                    }
                }

                #region file open command
                // Opens a file chosen in the open dialog. A cancelled dialog does nothing, and
                // success is still set.
                if (string.Compare(commandname, Properties.Resources.CommandFileOpen, true) == 0)
                {
                    // OpenFile
                    if (mainForm.openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Remembers the child that was active before the attempt. If the open
                        // fails and a different child has become active, that window is the
                        // half-loaded one created by OpenBLASTPlanDocument, and it is
                        // force-closed.
                        Form activeBefore = mainForm.ActiveMdiChild;
                        if (!OpenBLASTPlanDocument(mainForm, mainForm.openFileDialog.FileName, false) && mainForm.ActiveMdiChild != activeBefore)
                        {
                            ((formMDIDrawing)mainForm.ActiveMdiChild).ForceClose();
                        }
                    }
                    success = true;
                }
                    #endregion file open command
                #region file new command
                else
                if (string.Compare(commandname, Properties.Resources.CommandFileNew, true) == 0)
                {
                    // With the electronic detonator licence feature on, the user picks a document
                    // type and the matching new-document command is posted. Cancelling the dialog
                    // posts nothing. Without the feature, the non-electric new command is posted
                    // directly.
                    if (BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        using (var fsnd = new Forms.formSelectNewDocumentType())
                        {
                            if (fsnd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                if (fsnd.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                                {
                                    mainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandFileNewSurfaceNonElectric);
                                }
                                if (fsnd.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                                {
                                    mainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandFileNewSurfaceElectronic);
                                }
                            }
                        }
                    }
                    else
                    {
                        mainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandFileNewSurfaceNonElectric);
                    }
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandFileNewSurfaceNonElectric, true) == 0)
                {
                    // Creates a non-electric drawing child, then hides the UCS axis on whatever
                    // child is active afterwards.
                    mainForm.createForm(GlobalDefines.eDocumentType.SurfaceNonElectric);
                    {
                        Forms.formMDIDrawing mdiForm;

                        mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        if (mdiForm != null)
                        {
                            doc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;

                            doc.ShowUCSAxis = false;
                            doc.Update();
                        }
                    }
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandFileNewSurfaceElectronic, true) == 0)
                {
                    // Same as the non-electric branch, but the child is created with the
                    // electronic document type.
                    mainForm.createForm(GlobalDefines.eDocumentType.SurfaceElectronic);
                    {
                        Forms.formMDIDrawing mdiForm;

                        mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        if (mdiForm != null)
                        {
                            doc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;

                            doc.ShowUCSAxis = false;
                            doc.Update();
                        }
                    }
                    success = true;
                }
                #endregion file new command
                #region file save command
                else
                if (string.Compare(commandname, Properties.Resources.CommandFileSave, true) == 0)
                {
                    // Saves the active document to its current FileName with NoSaveAs false. If
                    // that file does not exist yet, SaveBLASTPlanDocument posts Save As instead of
                    // writing.
                    Forms.formMDIDrawing mdiForm;

                    mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiForm != null)
                    {
                        vdDocument tdoc;

                        tdoc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;

                        if(tdoc != null)
                        {
                            SaveBLASTPlanDocument(mainForm, tdoc.FileName, false);
                        }
                    }
                    success = true;
                }
                #endregion file save command
                else
                #region file save as command
                if (string.Compare(commandname, Properties.Resources.CommandFileSaveAs, true) == 0)
                {
                    Forms.formMDIDrawing mdiForm;

                    mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiForm != null)
                    {
                        vdDocument tdoc;

                        tdoc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;

                        if(tdoc != null)
                        {
                            // Pre-fills the dialog with the current name. Passing NoSaveAs true
                            // lets the save write to a file that does not exist yet.
                            mainForm.saveFileDialog.FileName = tdoc.FileName;
                            if (mainForm.saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                SaveBLASTPlanDocument(mainForm, mainForm.saveFileDialog.FileName, true);
                            }
                        }
                    }
                    success = true;
                }
                #endregion file save as command
                #region file startup drill pattern import command
                else if (string.Compare(commandname, Properties.Resources.CommandStartupDrillPatternImport, true) == 0)
                {
                    // Imports the drill pattern file named by mainForm.InitialFile into the active
                    // document. No success flag is set in this branch.
                    Forms.formMDIDrawing mdiForm;

                    mdiForm = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiForm != null)
                    {
                        vdDocument tdoc;
                        bpDocumentSettings settings;

                        tdoc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;

                        settings = bpDocumentSettings.GetDocumentSettingsObject(tdoc);
                        // Import is allowed for electronic documents, or for non-electric ones
                        // once a default hole product id has been set. In every other case the
                        // user is warned to set the default first and nothing is imported.
                        if ((settings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic) ||
                            ((settings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric) &&
                             (settings.DefaultHoleDefaultProductId != string.Empty))
                           )
                        {
                            DrillPatternImport dpimport = new DrillPatternImport(tdoc);
                            if (dpimport.ImportData(mainForm.InitialFile))
                            {
                                // The document takes the source file's base name with the .alledex
                                // extension and no directory. For example, pattern.csv becomes
                                // pattern.alledex, and the window title follows.
                                tdoc.FileName = Path.GetFileNameWithoutExtension(mainForm.InitialFile) + ".alledex";
                                mdiForm.Text = tdoc.FileName;

                                // After a successful import, the derived data is rebuilt: the
                                // blast set list, the largest hole radius and the highest Z. The
                                // view is then zoomed to the new extents.
                                settings.BlastSets.RefreshBlastSetsList(tdoc);
                                settings.RefreshLargestHoleRadiusAndHighestZ();
                                ExtraCommands.ZoomExtentsSmaller(tdoc);
                                tdoc.Redraw(true);
                            }
                        }
                        else
                        {
                            MessageBox.Show(BLASTPlanSystem.Properties.Resources.DrillPatternImportSetDefaultFirstMsg,
                                            BLASTPlanSystem.Properties.Resources.DrillPatternImportSetDefaultFirstCaption,
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Warning);
                        }
                    }
                }
                #endregion file startup drill pattern import command
                #region help about command
                else
                if (string.Compare(commandname, Properties.Resources.CommandHelpAbout, true) == 0)
                {
                    ExtraCommands.BPAbout();

                    success = true;
                }
                #endregion help about command
                #region help help command
                else
                if (string.Compare(commandname, Properties.Resources.CommandHelp, true) == 0)
                {
                    string pth;
                    string chmfile;

                    // Help files are looked up in a Help folder beside the executing assembly.
                    pth = Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Help");
                    {
                        Forms.formMDIDrawing mdiChild;
                        GlobalDefines.eDocumentType documentType;

                        // The help variant follows the active document's type. With no drawing
                        // open, it falls back to the global default type for new documents.
                        documentType = GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType;
                        mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        if (mdiChild != null)
                        {
                            bpDocumentSettings settings;

                            doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;

                            settings = bpDocumentSettings.GetDocumentSettingsObject(doc);
                            documentType = settings.DocumentType;
                        }
                        string startHelpFile = (documentType == GlobalDefines.eDocumentType.SurfaceElectronic) ? "BLASTPLANElectonicHelp" : "BLASTPLANNonelHelp";
                        // A language-specific file is tried first, built from the two-letter UI
                        // language. For example, a German UI looks for BLASTPLANNonelHelp.de.chm.
                        // If that file is missing, the neutral BLASTPLANNonelHelp.chm is used.
                        chmfile = System.IO.Path.Combine(pth, string.Format("{0}.{1}.chm", startHelpFile, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower()));
                        if (!File.Exists(chmfile))
                        {
                            chmfile = Path.Combine(pth, string.Format("{0}.chm", startHelpFile));
                        }
                    }
                    // If neither help file exists, nothing is shown and the command still reports
                    // success.
                    if (File.Exists(chmfile))
                    {
                        try
                        {
                            // The CHM is opened through a file URL. Any exception from the help
                            // viewer is caught and shown as an error with the file path.
                            Help.ShowHelp(mainForm, "file://" + chmfile);
                        }
                        catch
                        {
                            MessageBox.Show(string.Format("{0}:\n{1}", Properties.Resources.HelpFileOpenMsg, chmfile), Properties.Resources.HelpFileOpenMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    success = true;
                }
                #endregion help help command
                #region edit undo command
                else
                if (string.Compare(commandname, Properties.Resources.CommandEditUndo, true) == 0)
                {
                    // This branch expects a drawing child to be active, because mdiChild and doc
                    // are used without null checks.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    if (doc.UndoHistory.UndoStackLength > 0)
                    {
                        // After undoing, the data derived from the restored entities is rebuilt:
                        // the blast set list, the electronic recalculation and the property grid.
                        vdCommandAction.UndoEx(doc);
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(true);
                        mdiChild.RefreshPropertyGrid();
                    }
                    // Memory is collected after every undo request, including when the undo stack
                    // was empty.
                    vdMemory.Collect();
                    GC.Collect();
                    success = true;
                }
                else
                #endregion edit undo command
                #region edit redo command
                if (string.Compare(commandname, Properties.Resources.CommandEditRedo, true) == 0)
                {
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    if (doc.UndoHistory.RedoStackLength > 0)
                    {
                        // Redo mirrors undo: it runs only when the redo stack has entries, then
                        // refreshes the same derived data.
                        doc.CommandAction.Redo();
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                        ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(true);
                        mdiChild.RefreshPropertyGrid();
                    }
                    success = true;
                }
                else
                #endregion edit redo command
                #region window cascade, tile, arrange, close all commands
                if (string.Compare(commandname, Properties.Resources.CommandWindowCascade, true) == 0)
                {
                    mainForm.LayoutMdi(MdiLayout.Cascade);
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandWindowTileHorizontal, true) == 0)
                {
                    mainForm.LayoutMdi(MdiLayout.TileHorizontal);
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandWindowTileVertical, true) == 0)
                {
                    mainForm.LayoutMdi(MdiLayout.TileVertical);
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandWindowArrangeIcons, true) == 0)
                {
                    mainForm.LayoutMdi(MdiLayout.ArrangeIcons);
                    success = true;
                }
                else
                if (string.Compare(commandname, Properties.Resources.CommandWindowCloseAllWindows, true) == 0)
                {
                    // MdiChildren returns an array, so closing children during the loop does not
                    // disturb the iteration. Each child may still cancel its own close.
                    foreach (Form form in mainForm.MdiChildren)
                    {
                        form.Close();
                    }
                    success = true;
                }
                #endregion
                #region exit command
                else
                if (string.Compare(commandname, Properties.Resources.CommandExit, true) == 0)
                {
                    success = true;
                    // success is set before Close so that the flag is already set when the main
                    // window starts closing.
                    mainForm.Close();
                }
                #endregion exit command
                #region global settings command
                else
                if (string.Compare(commandname, Properties.Resources.CommandGlobalSettings, true) == 0)
                {
                    // The same global settings form instance is shown modally each time, owned by
                    // the main form.
                    mainForm.GlobalSetttingsForm.ShowDialog(mainForm);
                    success = true;
                }
                #endregion global settings command
                #region advanced document settings
                else
                if (string.Compare(commandname, Properties.Resources.CommandAdvancedDocumentSettings, true) == 0)
                {
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiChild != null)
                    {
                        doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                        using (Forms.formAdvancedDocumentSettings ficd = new Forms.formAdvancedDocumentSettings(doc))
                        {
                            if (ficd.ShowDialog(mainForm) == DialogResult.OK)
                            {
                                // After the dialog is accepted, detonator IDs are reassigned
                                // across the hookup sequences, then the document and property grid
                                // are refreshed.
                                bpDocumentSettings.GetDocumentSettingsObject(doc).HookupSequences.ReassignDetonatorIDs();
                                doc.Update();
                                doc.Redraw(true);
                                mdiChild.RefreshPropertyGrid();
                            }
                        }
                    }
                    success = true;
                }
                #endregion advanced document settings
                #region product maintenance command
                else
                if (string.Compare(commandname, Properties.Resources.CommandProductMaintenance, true) == 0)
                {
                    // Product maintenance is refused while a drawing child is active, and a
                    // message tells the user. Otherwise the maintenance form opens modally.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiChild != null)
                    {
                        MessageBox.Show(BLASTPlanSystem.Properties.Resources.CmdProdMaintNoOpenDocs);
                    }
                    else
                    {
                        using (Forms.formProductMaintenance pmFrm = new Forms.formProductMaintenance())
                        {
                            pmFrm.ShowDialog();
                        }
                    }
                    success = true;
                }
                #endregion product maintenance command
                #region edit selection command
                #region edit move command
                else
                if (string.Compare(commandname, Properties.Resources.CommandEditMove, true) == 0)
                {
                    // Move does not move anything itself. It makes sure a grip selection exists,
                    // asking the user to pick items when it is empty, and turns on the items'
                    // grips so they can be dragged.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    // Undo recording is suspended while the selection is built, so picking items
                    // is not an undoable step. PopEnable in finally restores the previous state
                    // even if selection throws.
                    doc.UndoHistory.PushEnable(false);
                    try
                    {
                        vdSelection editSelection;
                        editSelection = mdiChild.GetGripSelection(false);

                        if ((editSelection == null) || (editSelection.Count == 0))
                        {
                            editSelection = classGetSelection.GetSelection(Properties.Resources.CmdActionSelectItemsToMove, doc);
                            if ((editSelection != null) && (editSelection.Count > 0))
                            {
                                vdSelection gripSelection;

                                gripSelection = mdiChild.GetGripSelection(false);
                                if (gripSelection != null)
                                {
                                    bool AllowPropertyGridChange;

                                    AllowPropertyGridChange = mdiChild.AllowPropertyGridChange;
                                    // Property grid updates are suppressed while items are added
                                    // one by one. The previous setting is restored in finally.
                                    mdiChild.AllowPropertyGridChange = false;
                                    try
                                    {
                                        foreach (vdFigure ent in editSelection)
                                        {
                                            gripSelection.AddItem(ent);
                                            ent.ShowGrips = true;
                                        }
                                    }
                                    finally
                                    {
                                        mdiChild.AllowPropertyGridChange = AllowPropertyGridChange;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        doc.UndoHistory.PopEnable();
                    }
                }
                else
                #endregion edit move command
                #region edit erase command
                if (string.Compare(commandname, Properties.Resources.CommandEditErase, true) == 0)
                {
                    // Erase works in three phases. First it builds or confirms the grip selection
                    // with undo off. Next it erases everything inside a single undo group. Last it
                    // clears the grips and refreshes the property grid with undo off again.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    vdSelection editSelection = null;

                    doc.UndoHistory.PushEnable(false);
                    try
                    {
                        editSelection = mdiChild.GetGripSelection(false);
                        if ((editSelection == null) || (editSelection.Count == 0))
                        {
                            editSelection = classGetSelection.GetSelection(Properties.Resources.CmdActionSelectItemsToErase, doc);
                            if ((editSelection != null) && (editSelection.Count > 0))
                            {
                                vdSelection gripSelection;

                                gripSelection = mdiChild.GetGripSelection(false);
                                if (gripSelection != null)
                                {
                                    bool AllowPropertyGridChange;

                                    AllowPropertyGridChange = mdiChild.AllowPropertyGridChange;
                                    mdiChild.AllowPropertyGridChange = false;
                                    try
                                    {
                                        foreach (vdFigure ent in editSelection)
                                        {
                                            gripSelection.AddItem(ent);
                                            ent.ShowGrips = true;
                                        }
                                    }
                                    finally
                                    {
                                        mdiChild.AllowPropertyGridChange = AllowPropertyGridChange;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        doc.UndoHistory.PopEnable();
                        doc.Redraw(true);
                    }

                    // The erase step is skipped when the user picked nothing or cancelled the
                    // selection.
                    if ((editSelection != null) && (editSelection.Count > 0))
                    {
                        LayerSaver layerSaver;

                        // All layers are unlocked so entities on locked layers can be erased.
                        // RestoreLayersState in finally puts the saved lock states back.
                        layerSaver = new LayerSaver(doc);

                        doc.UndoHistory.StoreUndoGroup(true, "EDITERAASE");

                        // These static bpHole flags are set for the duration of the erase, and
                        // HoleSuspendDeleteObjects is cleared again in finally.
                        bpHole.HoleSuspendDeleteObjects = true;
                        bpHole.LastHoleDeleteCancelled = false;
                        try
                        {
                            layerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                            // call erase only
                            {
                                vdSelection selectionToDelete;

                                selectionToDelete = new vdSelection();
                                selectionToDelete.SetUnRegisterDocument(doc);
                                // Each hole adds its related objects by handle before the hole
                                // itself, so erasing a hole also erases the objects linked to it.
                                foreach(vdFigure ent in editSelection)
                                {
                                    if (ent is bpHole)
                                    {
                                        classHelperFunctions.AddRelatedHoleObjects(doc, ent.Handle, selectionToDelete);
                                    }
                                    selectionToDelete.AddItem(ent);
                                }

                                doc.CommandAction.CmdErase(selectionToDelete); 
                            }

                            // The blast set list is rebuilt from the active document settings once
                            // the erase has run.
                            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                        }
                        finally
                        {
                            doc.Redraw(true);
                            doc.UndoHistory.StoreUndoGroup(false);
                            bpHole.HoleSuspendDeleteObjects = false;
                            layerSaver.RestoreLayersState();
                        }
                    }

                    doc.UndoHistory.PushEnable(false);
                    try
                    {
                        vdSelection gripSelection;

                        // Grips left over from the erased items are removed, and the property grid
                        // is refilled from the document settings.
                        gripSelection = mdiChild.GetGripSelection(false);
                        if ((gripSelection != null) && (gripSelection.Count > 0))
                        {
                            gripSelection.RemoveAll();
                        }
                        mdiChild.FillPropertyGrid(ActiveDocumentSettings.DocumentSettings);
                    }
                    finally
                    {
                        doc.UndoHistory.PopEnable();
                    }

                    success = true;
                }
                else
                #endregion edit erase command
                #region edit rotate command
                if (string.Compare(commandname, Properties.Resources.CommandEditRotate, true) == 0)
                {
                    // Rotate drops linked ties and initiation points from the user's selection. It
                    // then builds the actual rotate set with
                    // AddSelectionAndGripsForRelatedObjects, with all the work wrapped in one undo
                    // group and the layers temporarily unlocked.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    vdSelection editSelection;

                    editSelection = mdiChild.GetGripSelection(false);
                    if ((editSelection == null) || (editSelection.Count == 0))
                    {
                        editSelection = classGetSelection.GetSelection(Properties.Resources.CmdActionSelectItemsToRotate, doc);
                    }

                    if ((editSelection != null) && (editSelection.Count > 0))
                    {
                        LayerSaver layerSaver;

                        layerSaver = new LayerSaver(doc);

                        doc.UndoHistory.StoreUndoGroup(true, "EDITROTATE");
                        try
                        {
                            layerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                            vdSelection rotateSelection;
                            vdArray<Int32Array> rotateVertices;
                            vdSelection relatedObjects;
                            vdSelection initiationPointObjects;


                            rotateSelection = new vdSelection();
                            rotateVertices = new vdArray<Int32Array>();
                            relatedObjects = new vdSelection();
                            initiationPointObjects = new vdSelection();

                            if (classHelperFunctions.DeSelectLinkedObjectsOfType(editSelection, 
                                                                                 new List<Type>(new Type[] {typeof(bpHoleTie), 
                                                                                                            typeof(bpInitiationPoint)}),
                                                                                 mdiChild
                                                                                ))
                            {
                                // The drawing is redrawn without full refresh when linked items
                                // were removed from the selection, so the dropped highlights
                                // disappear.
                                mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument.Redraw(false);
                            }

                            classHelperFunctions.AddSelectionAndGripsForRelatedObjects(doc,
                                                                                        null,
                                                                                        true,
                                                                                        editSelection, 
                                                                                        rotateSelection, 
                                                                                        rotateVertices,
                                                                                        false, 
                                                                                        relatedObjects,
                                                                                        false, 
                                                                                        initiationPointObjects);
                            if (rotateSelection.Count > 0)
                            {
                                success = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument.CommandAction.CmdRotate(rotateSelection, null, null);
                                if (success)
                                {
                                    // After a successful rotate, each initiation point is moved
                                    // back onto its hole's rotated origin. A point whose hole
                                    // handle no longer resolves is left where it is.
                                    foreach (bpInitiationPoint pt in initiationPointObjects)
                                    {
                                        bpHole hole;

                                        hole = (bpHole)doc.FindFromHandle(pt.HoleHandle, typeof(bpHole));
                                        if (hole != null)
                                        {
                                            pt.Origin.CopyFrom(hole.Origin);
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            layerSaver.RestoreLayersState();
                            doc.Update();
                            doc.Redraw(true);
                            doc.UndoHistory.StoreUndoGroup(false);
                        }
                    }
                    success = true;
                }
                else
                #endregion edit rotate command
                #region edit clip copy and edit copy commands
                if ((string.Compare(commandname, Properties.Resources.CommandEditClipCopy, true) == 0) ||
                    (string.Compare(commandname, Properties.Resources.CommandEditCopy, true) == 0))
                {
                    // Both commands fill mainForm.CopySelection. Plain copy also posts the paste
                    // command, so copy behaves like clip copy followed by paste.
                    bool doPaste;
                    Forms.formMDIDrawing mdiChild;

                    doPaste = (string.Compare(commandname, Properties.Resources.CommandEditCopy, true) == 0);

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    vdSelection editSelection;

                    LayerSaver layerSaver;

                    layerSaver = new LayerSaver(doc);
                    // Undo recording is off and layers are unlocked while the selection is
                    // gathered. Both are restored in finally.
                    doc.UndoHistory.PushEnable(false);
                    bool didCopy = false;
                    try
                    {
                        layerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                        editSelection = mdiChild.GetGripSelection(false);
                        if ((editSelection == null) || (editSelection.Count == 0))
                        {
                            editSelection = classGetSelection.GetSelection(Properties.Resources.CmdActionSelectItemsToCopy, doc);
                        }

                        if (editSelection != null)
                        {
                            vdSelection todelete;

                            // Items to leave out are collected in todelete and removed after the
                            // scan, so editSelection is not changed while it is being enumerated.
                            todelete = new vdSelection();

                            // there seems to be an issue with duplicating tie lines so do not allow copying of lines that do not have either of their ends attached to the holes
                            // simply don't include it in the list of objects to copy
                            foreach (vdFigure ent in editSelection)
                            {
                                // A tie is kept only when both its start and end holes are also
                                // selected. For example, a tie from hole A to hole B with only A
                                // selected is dropped.
                                if (ent is bpHoleTie)
                                {
                                    bool foundstart, foundend;

                                    foundstart = false;
                                    foundend = false;

                                    foreach (vdFigure entts in editSelection)
                                    {
                                        if (entts is bpHole)
                                        {
                                            if ((entts as bpHole).Handle == (ent as bpHoleTie).HoleHandleStart)
                                            {
                                                foundstart = true;
                                            }
                                            if ((entts as bpHole).Handle == (ent as bpHoleTie).HoleHandleEnd)
                                            {
                                                foundend = true;
                                            }
                                        }

                                        // Stops scanning as soon as both ends of the tie have been
                                        // found.
                                        if (foundstart && foundend)
                                        {
                                            break;
                                        }
                                    }

                                    if (!foundstart || !foundend)
                                    {
                                        todelete.AddItem(ent);
                                    }
                                }
                                else if ((ent is bpInitiationPoint) || (ent is bpWireupStart))
                                {
                                    // nor an initiation point or wireup start without its hole, as the paste has no hole to hang it on
                                    vdHandle holeHandle;
                                    bool foundhole;

                                    // Initiation points and wireup starts both name their owning
                                    // hole by HoleHandle, and they are kept only if that hole is
                                    // in the selection.
                                    holeHandle = (ent is bpInitiationPoint) ? (ent as bpInitiationPoint).HoleHandle : (ent as bpWireupStart).HoleHandle;
                                    foundhole = false;
                                    foreach (vdFigure entts in editSelection)
                                    {
                                        if (entts.Handle == holeHandle)
                                        {
                                            foundhole = true;
                                        }
                                    }

                                    if (!foundhole)
                                    {
                                        todelete.AddItem(ent);
                                    }
                                }
                            }
                            foreach (vdFigure ent in todelete)
                            {
                                editSelection.RemoveItem(ent);
                            }

                            if ((editSelection != null) && (editSelection.Count > 0))
                            {
                                // A fresh selection replaces any previous copy buffer. It lists
                                // the original entities, and paste clones from them later.
                                mainForm.CopySelection = new vdSelection();
                                foreach (vdFigure ent in editSelection)
                                {
                                    mainForm.CopySelection.AddItem(ent);
                                }
                                didCopy = true;
                            }
                        }
                    }
                    finally
                    {
                        layerSaver.RestoreLayersState();
                        doc.UndoHistory.PopEnable();
                    }
                    success = true;

                    // Paste is posted only when something survived the filtering and was copied.
                    if (doPaste && didCopy)
                    {
                        mainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandEditClipPaste);
                    }
                }
                else
                #endregion edit clip copy and edit copy commands
                #region edit clip paste command
                if (string.Compare(commandname, Properties.Resources.CommandEditClipPaste, true) == 0)
                {
                    // With an empty or missing copy buffer, paste does nothing but still reports
                    // success.
                    if ((mainForm.CopySelection != null) && (mainForm.CopySelection.Count > 0))
                    {
                        Forms.formMDIDrawing mdiChild;

                        mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;

                        LayerSaver layerSaver;

                        layerSaver = new LayerSaver(doc);

                        doc.UndoHistory.StoreUndoGroup(true, "EDITPASTE");
                        try
                        {
                            layerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                            // make copy of copy selection
                            List<vdHandle> originalHandles;
                            vdSelection copyPasteSelection;

                            // originalHandles lines up with CopySelection by index, and
                            // copyPasteSelection is built in the same order. So clone j
                            // corresponds to original j, and the handle fix-up below depends on
                            // that.
                            originalHandles = new List<vdHandle>();
                            for (int i = 0; i < mainForm.CopySelection.Count; i++)
                            {
                                vdFigure ent;

                                ent = mainForm.CopySelection[i];
                                originalHandles.Add(ent.Handle);
                            }
                            copyPasteSelection = new vdSelection();
                            for (int i = 0; i < mainForm.CopySelection.Count; i++)
                            {
                                vdFigure tent;

                                // Each clone is made for this document, takes the original's
                                // properties, and is added to the active layout's entities.
                                tent = (vdFigure)((vdFigure)mainForm.CopySelection[i]).Clone(doc);
                                tent.MatchProperties((vdPrimary)mainForm.CopySelection[i], doc);
                                doc.ActiveLayOut.Entities.AddItem(tent);
                                copyPasteSelection.AddItem(tent);
                            }

                            // fix up user data handles
                            for (int i = 0; i < copyPasteSelection.Count; i++)
                            {
                                vdFigure ent;

                                ent = copyPasteSelection[i];
                                // Clones still refer to the original holes' handles, so each tie,
                                // initiation point and wireup start is re-pointed at the clone
                                // with the same index. For example, a tie whose start is
                                // originalHandles[2] gets copyPasteSelection[2].Handle, then
                                // reloads its data.
                                if (ent is bpHoleTie)
                                {
                                    bpHoleTie line;
                                    int foundStart, foundEnd;

                                    line = (ent as bpHoleTie);
                                    foundStart = foundEnd = -1;
                                    for (int j = 0; j < originalHandles.Count; j++)
                                    {
                                        if (originalHandles[j] == line.HoleHandleStart)
                                        {
                                            foundStart = j;
                                        }
                                        if (originalHandles[j] == line.HoleHandleEnd)
                                        {
                                            foundEnd = j;
                                        }
                                    }

                                    line.HoleHandleStart = copyPasteSelection[foundStart].Handle;
                                    line.HoleHandleEnd = copyPasteSelection[foundEnd].Handle;
                                    line.ForceDataReload();
                                }
                                else if(ent is bpInitiationPoint)
                                {
                                    bpInitiationPoint pt;
                                    int foundHole;

                                    pt = (ent as bpInitiationPoint);
                                    foundHole = -1;
                                    for (int j = 0; j < originalHandles.Count; j++)
                                    {
                                        if (originalHandles[j] == pt.HoleHandle)
                                        {
                                            foundHole = j;
                                        }
                                    }

                                    pt.HoleHandle = copyPasteSelection[foundHole].Handle;
                                    pt.ForceHoleUpdate();
                                }
                                else if (ent is bpWireupStart)
                                {
                                    bpWireupStart pt;
                                    int foundHole;

                                    pt = (ent as bpWireupStart);
                                    foundHole = -1;
                                    for (int j = 0; j < originalHandles.Count; j++)
                                    {
                                        if (originalHandles[j] == pt.HoleHandle)
                                        {
                                            foundHole = j;
                                        }
                                    }

                                    pt.HoleHandle = copyPasteSelection[foundHole].Handle;
                                    pt.ForceHoleUpdate();
                                }
                            }

                            // use move command to move the selection around
                            vdSelection gpselection;
                            vdArray<Int32Array> rpselection;
                            List<bpHole> allHolesForCopy;

                            // gpselection holds every clone plus the related objects of each
                            // cloned hole, so the objects attached to a hole move with it.
                            gpselection = new vdSelection();
                            allHolesForCopy = new List<bpHole>();

                            for (int i = 0; i < copyPasteSelection.Count; i++)
                            {
                                vdFigure ent;

                                ent = copyPasteSelection[i];
                                gpselection.AddItem(ent);

                                if (ent is bpHole)
                                {
                                    allHolesForCopy.Add(ent as bpHole);
                                    (ent as bpHole).AddRelatedObjects(doc, gpselection);
                                    (ent as bpHole).ForceDataReload();
                                }
                            }
                            // For each object, the grip index list covers every grip point, so the
                            // whole object moves. For example, three grip points give [0, 1, 2].
                            rpselection = new vdArray<Int32Array>();
                            for (int i = 0; i < gpselection.Count; i++)
                            {
                                gPoints tpts;
                                Int32Array tint;

                                tpts = gpselection[i].GetGripPoints();
                                tint = new Int32Array();
                                for (int j = 0; j < tpts.Count; j++)
                                {
                                    tint.AddItem(j);
                                }
                                rpselection.AddItem(tint);
                            }

                            // success is reset here, and only a move that is not cancelled sets it
                            // true again.
                            success = false;
                            {
                                gPoint basePoint;

                                // Asks for a base point, and the prompt is cleared as soon as the
                                // point is returned.
                                doc.CommandAction.Prompt(Properties.Resources.CmdActionClipPasteSelectBasePoint);
                                basePoint = (gPoint)doc.ActionUtility.getUserPoint();
                                doc.CommandAction.Prompt(null);
                                if ((basePoint != null) && (basePoint != null))
                                {
                                    // The child's ActionStart handler is detached while the
                                    // interactive move runs, and re-attached in finally even if
                                    // the move throws.
                                    doc.ActionStart -= new vdDocument.ActionStartEventHandler(mdiChild.ActiveDocument_ActionStart);
                                    doc.CommandAction.Prompt(Properties.Resources.CmdActionClipPasteSelectDestinationPoint);
                                    try
                                    {
                                        CmdMoveGripPoints command;

                                        // The grip move is added as an action, started, and waited
                                        // on, so the code below sees the final destination in its
                                        // Value.
                                        command = new CmdMoveGripPoints(basePoint, doc.ActionLayout, gpselection, rpselection);
                                        doc.ActionAdd((BaseAction)command);
                                        command.Start();
                                        command.WaitToFinish();

                                        // When the destination z differs from the base z, the
                                        // difference is added to each cloned hole's ZOffset. For
                                        // example, base z 100 and destination z 95 give ZOffset
                                        // minus 5. OriginalHandleForMove is also set to the hole's
                                        // own HandleId.
                                        if ((allHolesForCopy.Count > 0) && (basePoint.z != (((gPoint)(((BaseAction)command).Value)).z)))
                                        {
                                            foreach (bpHole hole in allHolesForCopy)
                                            {
                                                hole.ZOffset += ((gPoint)(((BaseAction)command).Value)).z - basePoint.z;
                                                hole.OriginalHandleForMove = hole.HandleId;
                                            }
                                        }
                                        // A completed move sets success, and a cancelled move
                                        // leaves it false.
                                        success = !command.Cancelled;

                                    }
                                    finally
                                    {
                                        doc.ActionStart += new vdDocument.ActionStartEventHandler(mdiChild.ActiveDocument_ActionStart);
                                        doc.CommandAction.Prompt(null);
                                    }
                                }
                                // if the operation was cancelled then delete the created objects
                                if (!success)
                                {
                                    // Without a base point or after a cancelled move, every
                                    // created object, clones and related items alike, is marked
                                    // Deleted.
                                    for (int i = 0; i < gpselection.Count; i++)
                                    {
                                        gpselection[i].Deleted = true;
                                    }
                                }
                                else
                                {
                                    // if monitoring point onr ensure a different name
                                    foreach (vdFigure ent in gpselection)
                                    {
                                        // Pasted vibration monitor points that survived get a
                                        // unique copied name and are added to the monitor points
                                        // list.
                                        if ((!ent.Deleted) && (ent is bpVibrationAnalysisMonitorPoint))
                                        {
                                            (ent as bpVibrationAnalysisMonitorPoint).MakeUniqueCopiedNameAndAddToMonitorPointsList(ActiveDocumentSettings.DocumentSettings);
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            layerSaver.RestoreLayersState();
                            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);

                            doc.Redraw(true);
                            doc.UndoHistory.StoreUndoGroup(false);
                        }
                    }
                    success = true;
                }
                else
                #endregion edit clip paste command
                #region edit explode
                if(string.Compare(commandname, Properties.Resources.CommandExplode, true) == 0)
                {
                    // Explode first removes holes, dummy holes, ties and initiation points from
                    // the selection. If anything remains, CmdExplode runs on it inside one undo
                    // group with all layers unlocked.
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                    vdSelection editSelection;

                    editSelection = mdiChild.GetGripSelection(false);
                    if ((editSelection == null) || (editSelection.Count == 0))
                    {
                        editSelection = classGetSelection.GetSelection(Properties.Resources.CmdActionSelectItemsToExplode, doc);
                    }

                    if ((editSelection != null) && (editSelection.Count > 0))
                    {
                        LayerSaver layerSaver;

                        layerSaver = new LayerSaver(doc);

                        doc.UndoHistory.StoreUndoGroup(true, "EXPLODE");
                       
                        try
                        {
                            layerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                            vdSelection explodeSelection;
                            vdArray<Int32Array> explodeVertices;
                            vdSelection relatedObjects;
                            vdSelection initiationPointObjects;


                            explodeSelection = new vdSelection();
                            explodeVertices = new vdArray<Int32Array>();
                            relatedObjects = new vdSelection();
                            initiationPointObjects = new vdSelection();

                            if (classHelperFunctions.DeSelectLinkedObjectsOfType(editSelection,
                                                                                 new List<Type>(new Type[] {typeof(bpHole), 
                                                                                                            typeof(bpDummyHole), 
                                                                                                            typeof(bpHoleTie), 
                                                                                                            typeof(bpInitiationPoint)}),
                                                                                 mdiChild
                                                                                ))
                            {
                                mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument.Redraw(false);
                            }

                            // The selection can be empty after the removal step, and then nothing
                            // is exploded.
                            if (editSelection.Count > 0)
                            {
                                success =  mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument.CommandAction.CmdExplode(editSelection);
                            }
                        }
                        finally
                        {
                            layerSaver.RestoreLayersState();
                            doc.Update();
                            doc.Redraw(true);
                            doc.UndoHistory.StoreUndoGroup(false);
                        }
                    }
                    success = true;
                }
                #endregion edit explode
                #endregion edit selection commands
            }
        }
        #endregion

        /// <summary>
        /// Guards SaveBLASTPlanDocument against re-entry. While it is true, a further call returns
        /// true at once without saving. It is a plain static bool with no lock.
        /// </summary>
        private static bool doingSave = false;
        #region OpenBLASTPlanDocument
        /// <summary>
        /// Loads fileName into a newly created child window and returns true on success. Failures
        /// are logged, shown in a message box and returned as false. Exceptions raised during the
        /// load are caught. SuspendDrawStartupShutdown is held true throughout and restored to its
        /// earlier value in finally, including on the early returns.
        /// </summary>
        public static bool OpenBLASTPlanDocument(formBLASTPlanMain mainForm, string fileName, bool isInitialStartup)
        {
            bool success = false;
            // The earlier suspension state also decides, further down, whether menus are refreshed
            // after a successful load.
            bool oldSuspend = BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown;

            try
            {
                BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown = true;

                if (System.IO.File.Exists(fileName))
                {
                    Form[] children;
                    formMDIDrawing form = null;

                    // Looks for an open child already showing this file. The comparison is an
                    // exact, case-sensitive string match on FileName.
                    children = mainForm.MdiChildren;
                    foreach (Form child in children)
                    {
                        vdDocument doc;

                        form = (formMDIDrawing)child;
                        doc = form.vdScrollableControlBase.BaseControl.ActiveDocument;
                        if (doc.FileName == fileName)
                        {
                            break;
                        }
                        form = null;
                    }
                    if (form != null)
                    {
                        string path;
                        int suffix;
                        string newName;

                        // If the file is already open, the user is offered a copy with the first
                        // free numeric suffix. For example, with plan-1.alledex present,
                        // plan.alledex yields plan-2.alledex. The copy is given the .alledex
                        // extension whatever the source's extension.
                        path = System.IO.Path.GetDirectoryName(fileName) + "\\" + System.IO.Path.GetFileNameWithoutExtension(fileName);
                        suffix = 1;
                        while (System.IO.File.Exists(path + "-" + suffix.ToString() + ".alledex"))
                        {
                            suffix ++;
                        }
                        newName = path + "-" + suffix.ToString() + ".alledex";
                        DialogResult result;

                        result = MessageBox.Show(mainForm,
                                                 string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentAlreadyOpenWarnMsg,
                                                               fileName,
                                                               newName),
                                                 BLASTPlanSystem.Properties.Resources.BPOpenDocumentAlreadyOpenWarnCaption,
                                                 MessageBoxButtons.YesNo, 
                                                 MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            try
                            {
                                // The suffix loop chose a name that did not exist, so File.Copy
                                // does not hit an existing target. On success the copy is opened
                                // instead of the original.
                                System.IO.File.Copy(fileName, newName);
                                fileName = newName;

                                if (!System.IO.File.Exists(fileName))
                                {
                                    StartupSplashScreenManager.HideStartupSplashPanel();
                                    MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentErrorCopyingMsg, fileName),
                                                    BLASTPlanSystem.Properties.Resources.BPOpenDocumentError,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                    success = false;
                                    return (success);
                                }
                            }
                            catch(System.Exception ex)
                            {
                                StartupSplashScreenManager.HideStartupSplashPanel();
                                MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentErrorCopyingDetailMsg,
                                                             newName,
                                                             ex.Message),
                                                BLASTPlanSystem.Properties.Resources.BPOpenDocumentError,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                                success = false;
                                return (success);
                            }
                        }
                        else
                        {
                            // Declining the copy opens nothing and returns false.
                            success = false;
                            return (success);
                        }
                    }

                    System.IO.FileStream strmSource;

                    // The file is opened read-only, and the using block closes the stream however
                    // the load ends.
                    using (strmSource = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        Forms.formMDIDrawing child;
                        vdDocument doc;

                        // A new non-electric child is created and made active, and its document
                        // receives the loaded data.
                        mainForm.createForm(GlobalDefines.eDocumentType.SurfaceNonElectric);
                        child = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                        doc = child.vdScrollableControlBase.BaseControl.ActiveDocument;

                        if (doc.LoadFromMemory(strmSource, true))
                        {
                            mainForm.AddToRecentFiles(fileName);

                            doc.FileName = fileName;
                            child.Text = fileName;

                            // Activation is cleared and then set back to the active child.
                            mainForm.ActivateMdiChild(null);
                            mainForm.ActivateMdiChild(mainForm.ActiveMdiChild);
                            child.WindowState = FormWindowState.Maximized;

                            // The fresh document starts with no undo history and no erased items,
                            // then memory is collected.
                            doc.UndoHistory.Clear();
                            doc.ClearEraseItems();

                            doc.Update();
                            doc.Redraw(true);

                            vdMemory.Collect();
                            GC.Collect();

                            success = true;

                            // Menus, layer states and the property grid are refreshed only for
                            // interactive opens made while suspension was off before the call.
                            // Startup loads and loads made under suspension skip this.
                            if (!isInitialStartup && !oldSuspend)
                            {
                                if (doc != null)
                                {
                                    Forms.formMDIDrawing mdiChild;

                                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                                    bpDocumentSettings settings;

                                    settings = bpDocumentSettings.GetDocumentSettingsObject(doc);
                                    if (settings != null)
                                    {
                                        bool okToCalc;

                                        // Suspension is lifted before the menu refresh. On this
                                        // path oldSuspend is false, so finally leaves it false.
                                        BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown = false;
                                        // SetMenuState receives the inverse of the blast sets'
                                        // ok-to-calc result.
                                        okToCalc = ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false);
                                        BLASTPlanMenuController.MenuSystem.SetMenuState(settings, false, !okToCalc, settings.DocumentType, true);

                                        mainForm.SetBasicLayerMenuStates(doc);

                                        mdiChild.RefreshPropertyGrid();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every failure path hides the startup splash panel before showing its
                            // message box.
                            StartupSplashScreenManager.HideStartupSplashPanel();
                            Log.Error(@"VDraw error opening " + fileName);
                            MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentGeneralExceptionMsg, System.IO.Path.GetFileName(fileName), BLASTPlanSystem.Properties.Resources.BPOpenDocumentLoadFail),
                                            BLASTPlanSystem.Properties.Resources.BPOpenDocumentError,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            success = false;
                        }
                    }
                }
                else
                {
                    StartupSplashScreenManager.HideStartupSplashPanel();
                    Log.Error(@"File not found " + fileName);
                    MessageBox.Show(mainForm, string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentFileNoLongerExistsMsg, fileName),
                                    BLASTPlanSystem.Properties.Resources.BPOpenDocumentError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    success = false;
                }
            }
            catch (System.Exception ex)
            {
                StartupSplashScreenManager.HideStartupSplashPanel();
                Log.Error("Error opening file " + fileName, ex);
                MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPOpenDocumentGeneralExceptionMsg, System.IO.Path.GetFileName(fileName), ex.Message),
                                BLASTPlanSystem.Properties.Resources.BPOpenDocumentError,
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
                success = false;
            }
            finally
            {
                BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown = oldSuspend;
            }

            return (success);
        }
        #endregion OpenBLASTPlanDocument

        #region TestLoadDocumentFromFile
        /// <summary>
        /// Checks that a stream holds a loadable document by loading it into a throwaway
        /// vdDocumentComponent. The stream is flushed and rewound to the start first, so its
        /// position on entry does not matter. The method returns the load result, returns false on
        /// any exception, and disposes the component in every case.
        /// </summary>
        private static bool TestLoadDocumentFromStream(System.IO.Stream stream, string fileName)
        {
            bool rtnValue = false;

            vdDocumentComponent vdocComponent;

            vdocComponent = new vdDocumentComponent();
            try
            {
                // The scratch document gets the activator types set before it loads anything.
                classHelperFunctions.SetDocumentActivatorTypes(vdocComponent.Document);
                vdocComponent.Document.FileName = fileName;

                stream.Flush();
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                rtnValue = vdocComponent.Document.LoadFromMemory(stream, true);
            }
            catch 
            {
                rtnValue = false;
            }
            finally
            {
                vdocComponent.Dispose();
                vdocComponent = null;
            }

            return rtnValue;
        }
        #endregion TestLoadDocumentFromFile

        #region SaveBLASTPlanDocument
        /// <summary>
        /// Saves the active child's document, not a document looked up by fileName. With NoSaveAs
        /// false and no existing file, it posts Save As and returns false. Otherwise it checks the
        /// data in memory, writes fileName.tmpSave, checks the data again from disk, moves the old
        /// file to a _BAK copy, and renames the temp file into place. A call made while another
        /// save runs returns true.
        /// </summary>
        public static bool SaveBLASTPlanDocument(formBLASTPlanMain mainForm, string fileName, bool NoSaveAs)
        {
            bool success = false;

            if (!doingSave)
            {
                doingSave = true;
                // The garbage-collect and memory-display timers are paused during the save, and
                // their earlier states are restored in finally.
                bool stdgcenabled = mainForm.GarbageCollectTimer.Enabled;
                bool stdmemuemoryenaled = mainForm.MemoryDisplayTimer.Enabled;
                mainForm.GarbageCollectTimer.Enabled = false;
                mainForm.MemoryDisplayTimer.Enabled = false;
                try
                {
                    Forms.formMDIDrawing mdiChild;

                    mdiChild = mainForm.ActiveMdiChild as Forms.formMDIDrawing;
                    if (mdiChild != null)
                    {
                        vdDocument doc;

                        doc = mdiChild.vdScrollableControlBase.BaseControl.ActiveDocument;
                        if (doc != null)
                        {
                            // Before serialising, product usage data is stored, undo history and
                            // erased items are dropped, and the document is garbage-collected and
                            // updated.
                            DocumentProductUsedData.SaveProductUsedData(doc, ActiveDocumentSettings.DocumentSettings);
                            doc.UndoHistory.Clear();
                            doc.ClearEraseItems();
                            doc.GarbageCollector();
                            doc.Update();
                            if (!NoSaveAs && !System.IO.File.Exists(fileName))
                            {
                                mainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandFileSaveAs);
                            }
                            else
                            {
                                // FileName is set before serialising, so the saved data carries
                                // the target name.
                                doc.FileName = fileName;

                                //save out to a temp file and then load it to check it has not errors
                                string saveName;
                                bool testSuccess;
                                System.IO.FileStream strmSource;

                                // The temp file sits next to the target with an extra suffix. For
                                // example, plan.alledex gives plan.alledex.tmpSave.
                                saveName = fileName + ".tmpSave";
                                testSuccess = false;
                                using (strmSource = new System.IO.FileStream(saveName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                {
                                    // The serialised document is test-loaded from memory first,
                                    // before anything reaches disk.
                                    using (System.IO.MemoryStream msDest = doc.ToStream(true))
                                    {
                                        msDest.Seek(0, System.IO.SeekOrigin.Begin);
                                        testSuccess = TestLoadDocumentFromStream(msDest, fileName);
                                        if (testSuccess)
                                        {
                                            // GetBuffer returns the stream's whole backing array,
                                            // which can be longer than the data, so the write is
                                            // limited to Length bytes.
                                            byte[] buff = msDest.GetBuffer();
                                            strmSource.Write(buff, 0, (int)msDest.Length);
                                            strmSource.Flush();
                                            strmSource.Close();
                                        }
                                        else
                                        {
                                            MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPSaveDocumentGeneralExceptionMsg, fileName, BLASTPlanSystem.Properties.Resources.BPSaveDocumentStreamError),
                                                            BLASTPlanSystem.Properties.Resources.BPSaveDocumentError,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Error);
                                            // for debugging
                                            msDest.Seek(0, System.IO.SeekOrigin.End);
                                            // After the seek to the end, Position equals the
                                            // stream length, so all the unverified bytes go to the
                                            // temp file. testSuccess stays false, so that file is
                                            // never renamed over the target.
                                            strmSource.Write(msDest.GetBuffer(), 0, (int)msDest.Position);
                                            strmSource.Flush();
                                            strmSource.Close();
                                        }
                                    }
                                }
                                if (testSuccess)
                                {
                                    //load file to check all is ok
                                    using (strmSource = new System.IO.FileStream(saveName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                    {
                                        // The second check reads the temp file back from disk,
                                        // catching data that was written incorrectly.
                                        testSuccess = TestLoadDocumentFromStream(strmSource, fileName);
                                        strmSource.Close();
                                    }
                                    if (testSuccess)
                                    {
                                        // foind file copy to bak

                                        if (System.IO.File.Exists(fileName))
                                        {
                                            string bakfilename;

                                            // The previous file becomes a backup. For example,
                                            // plan.alledex becomes plan_BAK.alledex. An older
                                            // backup is deleted first, because File.Move fails
                                            // when the target exists.
                                            bakfilename = System.IO.Path.GetDirectoryName(fileName) + @"\" + System.IO.Path.GetFileNameWithoutExtension(fileName) + @"_BAK.alledex";
                                            System.IO.File.Delete(bakfilename);
                                            System.IO.File.Move(fileName, bakfilename);
                                        }

                                        // The original was moved away above, so this Delete finds
                                        // no file, which File.Delete allows. The verified temp
                                        // file then takes the target name.
                                        System.IO.File.Delete(fileName);
                                        System.IO.File.Move(saveName, fileName);
                                        mdiChild.Text = fileName;

                                        mainForm.AddToRecentFiles(fileName);
                                        doc.UndoHistory.Clear();
                                        doc.ClearEraseItems();
                                        // A successful save clears the modified flag and the undo
                                        // history, and records the file in the recent list.
                                        doc.IsModified = false;

                                        vdMemory.Collect();
                                        GC.Collect();

                                        success = true;
                                    }
                                    else
                                    {
                                        // If the disk read-back fails, the original file is left
                                        // untouched and the temp file stays on disk.
                                        MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPSaveDocumentGeneralExceptionMsg, fileName, BLASTPlanSystem.Properties.Resources.BPSaveDocumentCorrupt),
                                                        BLASTPlanSystem.Properties.Resources.BPSaveDocumentError,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions from any step are shown with the file name and message, and false
                    // is returned.
                    MessageBox.Show(string.Format(BLASTPlanSystem.Properties.Resources.BPSaveDocumentGeneralExceptionMsg, fileName, ex.Message),
                                    BLASTPlanSystem.Properties.Resources.BPSaveDocumentError,
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                    success = false;
                }
                finally
                {
                    mainForm.GarbageCollectTimer.Enabled = stdgcenabled;
                    mainForm.MemoryDisplayTimer.Enabled = stdmemuemoryenaled;
                    doingSave = false;
                }
            }
            else
            {
                // A save is already running, so this call reports success without writing
                // anything.
                success = true;
            }

            return (success);
        }
        #endregion SaveBLASTPlanDocument
    }
}
