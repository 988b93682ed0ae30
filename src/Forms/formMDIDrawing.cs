/*
 * The drawing window: an MDI child of the main form holding one drawing in the VectorDraw control. The File New and
 * Open commands make it (formBLASTPlanMain.createForm); a new drawing gets the default layers and the document settings
 * of the type the main form was asked for. When the window is activated its document settings become the active ones
 * and the menus and the status bar follow them; changes of the grip selection fill the properties window, the
 * cursor's coordinates the status bar. Closing asks to save a changed drawing, unless the window is force closed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Forms
{
    public partial class formMDIDrawing : Form
    {
        private bool mAllowPropertyGridChange = true;
        private bool mForceClose = false;
        private bpDocumentSettings mSettings; // the settings whose electronic objects were initialised

        public formMDIDrawing()
        {
            InitializeComponent();

            vdDocument doc = vdScrollableControlBase.BaseControl.ActiveDocument;

            vdScrollableControlBase.BaseControl.GripSelectionModified += new GripSelectionModifiedEventHandler(BaseControl_GripSelectionModified);
            vdScrollableControlBase.BaseControl.vdMouseDown += new MouseDownEventHandler(BaseControl_vdMouseDown);
            vdScrollableControlBase.BaseControl.vdKeyDown += new KeyDownEventHandler(BaseControl_vdKeyDown);
            vdScrollableControlBase.BaseControl.MouseMoveAfter += new MouseMoveAfterEventHandler(BaseControl_MouseMoveAfter);
            doc.ActionStart += new vdDocument.ActionStartEventHandler(ActiveDocument_ActionStart);

            // a new drawing: the default layers first, as the settings set their states
            classLayers.AddDefaultLayers(doc, true);
            mSettings = bpDocumentSettings.GetDocumentSettingsObject(doc, BLASTPlanMenuController.MainForm.NewDocumentCreationDetonatorType);
            mSettings.DoElectronicLicensedInitialise();
            GetGripSelection(true); // as in VectorDraw, the drawing has its (empty) grip selection from the start
            doc.IsModified = false;
        }

        /// <summary>
        /// False while the code changes the grip selection itself: the properties window is then left as it is.
        /// </summary>
        public bool AllowPropertyGridChange
        {
            get { return mAllowPropertyGridChange; }
            set { mAllowPropertyGridChange = value; }
        }

        private void formMDIDrawing_Load(object sender, EventArgs e)
        {
            // the main form tells when the active window changes (also when the active one is activated again)
            MdiParent.MdiChildActivate += new EventHandler(MdiParent_MdiChildActivate);
        }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;
            vdDocument doc = vdScrollableControlBase.BaseControl.ActiveDocument;

            if (mainForm.ActiveMdiChild == this)
            {
                // the settings are looked up again, as opening a file replaces the document's content
                ActiveDocumentSettings.ResetDocumentSettingsList(mainForm);
                ActiveDocumentSettings.DocumentSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);
                if (mSettings != ActiveDocumentSettings.DocumentSettings)
                {
                    // an opened file brought its own settings; its objects find each other by handle first
                    mSettings = ActiveDocumentSettings.DocumentSettings;
                    doc.Update();
                    mSettings.ApplyDocumentSettings();
                    mSettings.DoElectronicLicensedInitialise();
                    GetGripSelection(true);
                }
                // the status bar shows this drawing's ortho and ruler states
                mainForm.toolOrtho.Checked = doc.OrthoMode;
                mainForm.toolOrtho.Text = doc.OrthoMode ? Properties.Resources.OrthoOnText : Properties.Resources.OrthoOffText;
                mainForm.toolRuler.Checked = mSettings.RulerState;
                mainForm.toolRuler.Text = mSettings.RulerState ? Properties.Resources.RulerOnText : Properties.Resources.RulerOffText;
                if (!mainForm.SuspendDrawStartupShutdown)
                {
                    ActiveDocumentSettings.DocumentSettings.AnalysisObjectList.DoDocumentChanged(ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false));
                    mainForm.UpdateMenu(false);
                    mainForm.SetBasicLayerMenuStates(doc);
                    RefreshPropertyGrid();
                }
            }
        }

        /// <summary>
        /// Closes the window without asking to save the drawing.
        /// </summary>
        public void ForceClose()
        {
            mForceClose = true;
            Close();
        }

        private void formMDIDrawing_FormClosing(object sender, FormClosingEventArgs e)
        {
            vdDocument doc = vdScrollableControlBase.BaseControl.ActiveDocument;

            if (!mForceClose && doc.IsModified)
            {
                formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;
                ComponentResourceManager resources = new ComponentResourceManager(typeof(formMDIDrawing));
                DialogResult result = MessageBox.Show(mainForm, string.Format(resources.GetString("SaveChangesMsg"), Text),
                                                      resources.GetString("SaveChangesCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // saving acts on the active drawing
                    mainForm.ActivateMdiChild(this);
                    string fileName = doc.FileName;
                    if (!File.Exists(fileName))
                    {
                        mainForm.saveFileDialog.FileName = fileName;
                        fileName = (mainForm.saveFileDialog.ShowDialog() == DialogResult.OK) ? mainForm.saveFileDialog.FileName : null;
                    }
                    e.Cancel = (fileName == null) || !classCommandLineExtension.SaveBLASTPlanDocument(mainForm, fileName, true);
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            if (!e.Cancel)
            {
                bpDocumentSettings.GetDocumentSettingsObject(doc).AnalysisObjectList.DoDocumentClosing();
            }
        }

        private void formMDIDrawing_FormClosed(object sender, FormClosedEventArgs e)
        {
            formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;

            mainForm.MdiChildActivate -= new EventHandler(MdiParent_MdiChildActivate);
            if ((e.CloseReason != CloseReason.MdiFormClosing) && mainForm.IsHandleCreated)
            {
                // once the window has gone: the open documents, then the drawing now active (not every platform
                // tells of it), or the menus of no drawing
                mainForm.BeginInvoke(new MethodInvoker(delegate
                {
                    formMDIDrawing activeForm = mainForm.ActiveMdiChild as formMDIDrawing;

                    ActiveDocumentSettings.ResetDocumentSettingsList(mainForm);
                    if (activeForm != null)
                    {
                        activeForm.MdiParent_MdiChildActivate(mainForm, EventArgs.Empty);
                    }
                    else
                    {
                        mainForm.PropertyDisplayObject = null;
                        mainForm.UpdateMenu(true);
                    }
                }));
            }
        }

        #region Selection and properties window

        /// <summary>
        /// The grip selection of the active layout (and viewport); made when create is true and there is none.
        /// </summary>
        public vdSelection GetGripSelection(bool create)
        {
            vdSelection res = null;
            try
            {
                vdLayout layout = vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut;
                string selsetName = "VDGRIPSET_" + layout.Handle.ToStringValue() + (layout.ActiveViewPort != null ? layout.ActiveViewPort.Handle.ToStringValue() : "");
                res = layout.Document.Selections.FindName(selsetName);
                if (create && (res == null))
                {
                    res = layout.Document.Selections.Add(selsetName);
                }
            }
            catch
            {
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Clears the grip selection.
        /// </summary>
        public void ClearSelection()
        {
            vdSelection selSet = GetGripSelection(false);
            if (selSet != null)
            {
                foreach (vdFigure fig in selSet)
                {
                    fig.Invalidate();
                    fig.ShowGrips = false;
                    fig.Invalidate();
                }
                selSet.RemoveAll();
            }
        }

        /// <summary>
        /// Shows the object (a selection, or the document settings) in the properties window; an empty selection shows
        /// the document settings.
        /// </summary>
        public void FillPropertyGrid(object displayObject)
        {
            vdSelection selection = displayObject as vdSelection;
            if ((displayObject == null) || ((selection != null) && (selection.Count == 0)))
            {
                displayObject = bpDocumentSettings.GetDocumentSettingsObject(vdScrollableControlBase.BaseControl.ActiveDocument);
            }
            BLASTPlanMenuController.MainForm.PropertyDisplayObject = displayObject;
        }

        /// <summary>
        /// Fills the properties window again from the grip selection.
        /// </summary>
        public void RefreshPropertyGrid()
        {
            FillPropertyGrid(GetGripSelection(false));
        }

        private void BaseControl_GripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection)
        {
            if (mAllowPropertyGridChange)
            {
                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(vdScrollableControlBase.BaseControl.ActiveDocument);
                if (settings.ElectronicTimingCalculate.InMode)
                {
                    settings.ElectronicTimingCalculate.GripSelectionModified(gripSelection);
                }
                else if (settings.VibrationAnalysisCalculate.InMode)
                {
                    settings.VibrationAnalysisCalculate.GripSelectionModified(gripSelection);
                }
                else
                {
                    FillPropertyGrid(gripSelection);
                }
            }
        }

        #endregion

        #region Drawing events

        /// <summary>
        /// The Delete key erases the selected entities: through the erase command, or, while the electronic timing is
        /// designed, the selected timing arrows.
        /// </summary>
        private void BaseControl_vdKeyDown(KeyEventArgs e, ref bool cancel)
        {
            vdSelection selection = GetGripSelection(false);
            if ((e.KeyCode == Keys.Delete) && (selection != null) && (selection.Count > 0))
            {
                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(vdScrollableControlBase.BaseControl.ActiveDocument);
                if (settings.ElectronicTimingCalculate.InMode)
                {
                    settings.ElectronicTimingCalculate.EraseSelectedEntities();
                }
                else
                {
                    BLASTPlanMenuController.MainForm.commandLine.PostExecuteCommand(Properties.Resources.CommandEditErase);
                }
                cancel = true;
            }
        }

        /// <summary>
        /// The status bar shows the cursor's drawing coordinates.
        /// </summary>
        private void BaseControl_MouseMoveAfter(MouseEventArgs e)
        {
            vdDocument doc = vdScrollableControlBase.BaseControl.ActiveDocument;
            gPoint p = doc.CCS_CursorPos();
            BLASTPlanMenuController.MainForm.CoordDisplay.Text = doc.lunits.FormatLength(p.x) + ", " + doc.lunits.FormatLength(p.y) + ", " + doc.lunits.FormatLength(p.z);
        }

        /// <summary>
        /// A left click on a grip of the selection drags the grips with the program's own grip move (while grips may be
        /// edited, and no command waits for input).
        /// </summary>
        private void BaseControl_vdMouseDown(MouseEventArgs e, ref bool cancel)
        {
            vdDocument doc = vdScrollableControlBase.BaseControl.ActiveDocument;
            vdSelection res = GetGripSelection(false);
            if ((e.Button != MouseButtons.Left) || (Control.ModifierKeys != Keys.None) || !doc.EnableAutoGripOn ||
                (res == null) || (res.Count == 0) || (doc.CommandAction.OpenLoops > 0))
            {
                return;
            }

            vdLayout layout = doc.ActiveLayOut;
            Box grip = new Box();
            grip.AddPoint(layout.ActiveActionRender.CurrentMatrix.Transform(layout.OverAllActiveAction.MouseLocation));
            grip.AddWidth(layout.ActiveActionRender.GlobalProperties.GripSize * layout.ActiveActionRender.PixelSize / 2);
            vdSelection onGripFigures = new vdSelection();
            vdArray<Int32Array> gripIndexes = new vdArray<Int32Array>();
            foreach (vdFigure fig in res)
            {
                Int32Array gripsArray = layout.getGripIndexes(fig, grip);
                if (gripsArray.Count != 0)
                {
                    onGripFigures.AddItem(fig, false, vdSelection.AddItemCheck.Nochecking);
                    gripIndexes.AddItem(gripsArray);
                }
            }
            if (onGripFigures.Count > 0)
            {
                CustomCmdMoveGripsPoints cm = new CustomCmdMoveGripsPoints(doc.World2UserMatrix.Transform(layout.OverAllActiveAction.MouseLocation), layout, onGripFigures, gripIndexes);
                layout.ActionAdd(cm);
                cm.WaitToFinish();
                cancel = true;
            }
        }

        /// <summary>
        /// Refuses VectorDraw's own grip move: grips are moved by the program's (see the mouse down). Paste unhooks this
        /// handler while it moves the pasted entities with VectorDraw's.
        /// </summary>
        public void ActiveDocument_ActionStart(object sender, string actionName, ref bool cancel)
        {
            if (actionName == "CmdMoveGripPoints")
            {
                cancel = true;
            }
        }

        #endregion
    }
}
