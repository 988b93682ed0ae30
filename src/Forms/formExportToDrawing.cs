/*
 * Shows the caller's drawing in a preview, lets the user pick which item groups it will include,
 * and saves it to a DXF file. On load the document's visibility settings are copied into private
 * fields and into the checkboxes. After that, each checkbox change writes the choices back to the
 * shared document settings and to the Contours and Relief layer frozen states, so the preview and
 * the saved file both use the current choices. Export saves the same document object. On close the
 * copied values are written back, so the main view gets its original settings again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    public class formExportToDrawing : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private vdScrollableControl.vdScrollableControl vdScrollableControlExport;
        private System.Windows.Forms.Button buttonExportToDoc;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxHoleTimingSurface;
        private System.Windows.Forms.CheckBox checkBoxImportedObjects;
        private System.Windows.Forms.CheckBox checkBoxHoles;
        private System.Windows.Forms.CheckBox checkBoxHoleTiesShowProductDataForAll;
        private System.Windows.Forms.CheckBox checkBoxHoleTies;
        private System.Windows.Forms.CheckBox checkBoxHoleTracks;
        private System.Windows.Forms.CheckBox checkBoxHoleText;
        private System.Windows.Forms.CheckBox checkBoxBench;
        private System.Windows.Forms.GroupBox groupBoxItemsToExport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxContours;
        private System.Windows.Forms.SaveFileDialog saveFileDialogDXFFile;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox checkBoxHoleTimingHole;
        private System.Windows.Forms.ComboBox comboBoxExportFileType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxRelief;

        /// <summary>
        /// The caller's document, shown in the preview and saved on export; its settings and layer
        /// states are changed while the form is open, and its FileName only during an export.
        /// </summary>
        private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;
        /// <summary>
        /// This and the following fields hold a snapshot of the settings taken in Load and written
        /// back in FormClosed.
        /// </summary>
        private bool mSavedHolesVisible = false;
        private bool mSavedHoleTracksVisible = false;
        private bool mSavedHoleTiesVisible = false;
        private bool mSavedHoleTextVisible = false;
        private bool mSavedHoleTimingVisibleSurface = false;
        private bool mSavedHoleTimingVisibleHole = false;
        private bool mSavedBenchVisible = false;
        private bool mSavedShowAllHoleTieProductText = false;
        private bool mSavedImportedObjectsVisible = false;
        private bool mSavedContoursVisible = false;
        private bool mSavedReliefVisible = false;
        /// <summary>
        /// Stays false until Load has filled every checkbox, so the CheckedChanged events raised
        /// while filling them do not push half-set values into the document.
        /// </summary>
        private bool mInitialised = false;

        public formExportToDrawing(vdDocument doc)
        {
            InitializeComponent();
            mDoc = doc;

            // When this global setting is on, the logo set by InitializeComponent is replaced with
            // another resource image.
            if (Globals.GlobalSettingsManager.GlobalSettings.IsTeldaRia)
            {
                pictureBox2.Image = Properties.Resources.blastPlan_150w_DB;
            }
        }

        private void formExportToDrawing_Load(object sender, EventArgs e)
        {
            // save
            mSavedHolesVisible = ActiveDocumentSettings.DocumentSettings.HolesVisible;
            mSavedHoleTracksVisible = ActiveDocumentSettings.DocumentSettings.HoleTracksVisible;
            mSavedHoleTiesVisible = ActiveDocumentSettings.DocumentSettings.HoleTiesVisible;
            mSavedHoleTextVisible = ActiveDocumentSettings.DocumentSettings.HoleTextVisible;
            mSavedHoleTimingVisibleSurface = ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface;
            mSavedHoleTimingVisibleHole = ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole;
            mSavedBenchVisible = ActiveDocumentSettings.DocumentSettings.BenchVisible;
            mSavedShowAllHoleTieProductText = ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText;
            mSavedImportedObjectsVisible = ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible;
            mSavedContoursVisible = ActiveDocumentSettings.DocumentSettings.ContoursVisible;
            mSavedReliefVisible = ActiveDocumentSettings.DocumentSettings.ReliefVisible;

            // Binds the preview to the caller's document and turns off the layout popup, layout
            // tab and drag-drop on it.
            vdScrollableControlExport.BaseControl.SetActiveDocument(mDoc);
            vdScrollableControlExport.ShowLayoutPopupMenu = false;
            vdScrollableControlExport.SetShowLayoutTab(false);
            vdScrollableControlExport.AllowDrop = false;

            // Unsubscribed in FormClosed.
            vdScrollableControlExport.BaseControl.vdMouseDown += BaseControl_vdMouseDown;

            // Setting Checked raises CheckedChanged, but mInitialised is still false here, so
            // ProcessExportItemsState does nothing yet.
            checkBoxHoles.Checked = mSavedHolesVisible;
            checkBoxHoleTracks.Checked = mSavedHoleTracksVisible;
            checkBoxHoleTies.Checked = mSavedHoleTiesVisible;
            checkBoxHoleText.Checked = mSavedHoleTextVisible;
            checkBoxHoleTimingSurface.Checked = mSavedHoleTimingVisibleSurface;
            checkBoxHoleTimingHole.Checked = mSavedHoleTimingVisibleHole;
            checkBoxBench.Checked = mSavedBenchVisible;
            checkBoxHoleTiesShowProductDataForAll.Checked = mSavedShowAllHoleTieProductText;
            checkBoxImportedObjects.Checked = mSavedImportedObjectsVisible;

            // Contours can only be included if they were visible at load; otherwise the box is
            // unchecked and disabled, so the layer stays frozen for the whole dialog.
            if (mSavedContoursVisible == true)
            {
                checkBoxContours.Checked = true;
            }
            else
            {
                checkBoxContours.Checked = false;
                checkBoxContours.Enabled = false;
            }

            if (mSavedReliefVisible == true)
            {
                checkBoxRelief.Checked = true;
            }
            else
            {
                checkBoxRelief.Checked = false;
                checkBoxRelief.Enabled = false;
            }

            vdScrollableControlExport.BaseControl.Focus();
            // The item text is later passed to SaveAs as the format name; index 0 makes DXF2000
            // the default.
            comboBoxExportFileType.Items.Clear();
            comboBoxExportFileType.Items.Add("DXF2000");
            comboBoxExportFileType.Items.Add("DXF2004");
            comboBoxExportFileType.SelectedIndex = 0;

            Application.DoEvents();

            // Zooms and redraws the preview after pending window messages have been handled.
            ExtraCommands.ZoomExtentsSmaller(mDoc);
            mDoc.Update();
            mDoc.Redraw(true);

            // Set before the call below, which then applies every checkbox value at once,
            // including freezing the Contours and Relief layers when their boxes are unchecked.
            mInitialised = true;

            ProcessExportItemsState();
        }

        private void ExportToDXFFile()
        {
            // The name is restored in the finally block, so the document keeps it whether the save
            // succeeds, fails, throws or is cancelled.
            string sSavedDocName = mDoc.FileName;

            try
            {
                string sDefaultExt = "";
                string sFilter = "";
                // Maps the chosen format to the dialog's extension and filter; any unlisted text
                // falls back to DXF.
                switch (comboBoxExportFileType.Text)
                {
                    case "DXF2004":
                    case "DXF2000":
                        sDefaultExt = "dxf";
                        sFilter = "DXF Files (*.dxf)|*.dxf";
                        break;
                    case "DWG2007":
                    case "DWG2004":
                    case "DWG2000":
                        sDefaultExt = "dwg";
                        sFilter = "DWG Files (*.dwg)|*.dwg";
                        break;
                    default:
                        sDefaultExt = "dxf";
                        sFilter = "DXF Files (*.dxf)|*.dxf";
                        break;
                }

                // Suggests the document's own name with the extension swapped, e.g. "plan.bpd"
                // becomes "plan.dxf".
                saveFileDialogDXFFile.FileName = Path.ChangeExtension(mDoc.FileName, "." + sDefaultExt);
                saveFileDialogDXFFile.DefaultExt = sDefaultExt;
                saveFileDialogDXFFile.Filter = sFilter;

                if (saveFileDialogDXFFile.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Ends up true only when the export worked; false shows the error message
                        // below.
                        bool bDoesntWorkOnNonWindows = false;
                        if (sDefaultExt != "dxf")
                        {
                            StringArray sa = new StringArray();

                            try
                            {
                                // For non-DXF types the files go into the chosen file's folder;
                                // the call's result is not checked, so success here means only
                                // that it did not throw.
                                mDoc.ExportDistributionFiles(ref sa, Path.GetDirectoryName(saveFileDialogDXFFile.FileName), sDefaultExt, comboBoxExportFileType.Text, true);
                                bDoesntWorkOnNonWindows = true;
                            }
                            catch
                            {
                                bDoesntWorkOnNonWindows = false;
                            }
                        }
                        else
                        {
                            // DXF uses SaveAs, whose boolean result decides success.
                            bDoesntWorkOnNonWindows = mDoc.SaveAs(saveFileDialogDXFFile.FileName, null, comboBoxExportFileType.Text);
                        }

                        if (bDoesntWorkOnNonWindows == false)
                        {
                            MessageBox.Show(Properties.Resources.ExportDrawingExportError);
                        }
                    }
                    catch
                    {
                        // Any other exception during the save is reported with the same message
                        // instead of propagating.
                        MessageBox.Show(Properties.Resources.ExportDrawingExportError);
                    }
                }
            }
            finally
            {
                mDoc.FileName = sSavedDocName;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.OK, so when the form is shown modally it
        /// also closes once the export returns.
        /// </summary>
        private void buttonExportToDoc_Click(object sender, EventArgs e)
        {
            ExportToDXFFile();
        }

        /// <summary>
        /// Sets cancel on every mouse press, whatever the button, so none reach the preview's own
        /// handling.
        /// </summary>
        private void BaseControl_vdMouseDown(System.Windows.Forms.MouseEventArgs e, ref bool cancel)
        {
            cancel = true;      // disable panning so it has to be explicitly asked for 
        }

        private void formExportToDrawing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handler added in Load before the document is handed back.
            vdScrollableControlExport.BaseControl.vdMouseDown -= BaseControl_vdMouseDown;

            // and restore
            ActiveDocumentSettings.DocumentSettings.HolesVisible = mSavedHolesVisible;
            ActiveDocumentSettings.DocumentSettings.HoleTracksVisible = mSavedHoleTracksVisible;         
            ActiveDocumentSettings.DocumentSettings.HoleTiesVisible = mSavedHoleTiesVisible;
            ActiveDocumentSettings.DocumentSettings.HoleTextVisible = mSavedHoleTextVisible;
            ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface = mSavedHoleTimingVisibleSurface;
            ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole = mSavedHoleTimingVisibleHole;
            ActiveDocumentSettings.DocumentSettings.BenchVisible = mSavedBenchVisible;
            ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText = mSavedShowAllHoleTieProductText;
            ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible = mSavedImportedObjectsVisible;

            // Only layers that were visible at load are unfrozen; layers hidden at load had
            // disabled, unchecked boxes and were kept frozen, so they stay that way.
            if (mSavedContoursVisible == true)
            {
                classHelperFunctions.SetLayerFrozenState(mDoc, classLayers.eDefaultLayer.Contours, false);
            }

            if (mSavedReliefVisible == true)
            {
                classHelperFunctions.SetLayerFrozenState(mDoc, classLayers.eDefaultLayer.Relief, false);
            }

            // The document is updated before the zoom and again after it.
            mDoc.Update();

            ExtraCommands.ZoomExtentsSmaller(mDoc);

            mDoc.Update();
        }

        /// <summary>
        /// Designer-wired to CheckedChanged of every checkbox in the group.
        /// </summary>
        private void ExportStateItem_CheckedChanged(object sender, EventArgs e)
        {
            ProcessExportItemsState();
        }

        private void ProcessExportItemsState()
        {
            // Skips all work until Load has finished filling the checkboxes.
            if (mInitialised == true)
            {
                ActiveDocumentSettings.DocumentSettings.HolesVisible = checkBoxHoles.Checked;
                ActiveDocumentSettings.DocumentSettings.HoleTracksVisible = checkBoxHoleTracks.Checked;
                ActiveDocumentSettings.DocumentSettings.HoleTiesVisible = checkBoxHoleTies.Checked;
                ActiveDocumentSettings.DocumentSettings.HoleTextVisible = checkBoxHoleText.Checked;
                ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface = checkBoxHoleTimingSurface.Checked;
                ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole = checkBoxHoleTimingHole.Checked;
                ActiveDocumentSettings.DocumentSettings.BenchVisible = checkBoxBench.Checked;
                ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText = checkBoxHoleTiesShowProductDataForAll.Checked;
                ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible = checkBoxImportedObjects.Checked;
                // Contours and Relief are controlled by freezing their layers rather than by a
                // settings flag; an unchecked box freezes the layer.
                classHelperFunctions.SetLayerFrozenState(mDoc, classLayers.eDefaultLayer.Contours, !checkBoxContours.Checked);
                classHelperFunctions.SetLayerFrozenState(mDoc, classLayers.eDefaultLayer.Relief, !checkBoxRelief.Checked);

                // Update then redraw, so the preview shows the new choices at once.
                mDoc.Update();
                mDoc.Redraw(true);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which restores the saved settings.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container; mDoc belongs to the caller and is not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: attaches Load, FormClosed and each checkbox's CheckedChanged handler;
        /// Load later turns off the ShowLayoutPopupMenu value set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formExportToDrawing));
            this.vdScrollableControlExport = new vdScrollableControl.vdScrollableControl();
            this.buttonExportToDoc = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxHoleTimingSurface = new System.Windows.Forms.CheckBox();
            this.checkBoxImportedObjects = new System.Windows.Forms.CheckBox();
            this.checkBoxHoles = new System.Windows.Forms.CheckBox();
            this.checkBoxHoleTiesShowProductDataForAll = new System.Windows.Forms.CheckBox();
            this.checkBoxHoleTies = new System.Windows.Forms.CheckBox();
            this.checkBoxHoleTracks = new System.Windows.Forms.CheckBox();
            this.checkBoxHoleText = new System.Windows.Forms.CheckBox();
            this.checkBoxBench = new System.Windows.Forms.CheckBox();
            this.groupBoxItemsToExport = new System.Windows.Forms.GroupBox();
            this.checkBoxRelief = new System.Windows.Forms.CheckBox();
            this.checkBoxHoleTimingHole = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxContours = new System.Windows.Forms.CheckBox();
            this.saveFileDialogDXFFile = new System.Windows.Forms.SaveFileDialog();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.comboBoxExportFileType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxItemsToExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            //
            // vdScrollableControlExport
            //
            resources.ApplyResources(this.vdScrollableControlExport, "vdScrollableControlExport");
            this.vdScrollableControlExport.BackColor = System.Drawing.SystemColors.Control;
            this.vdScrollableControlExport.Name = "vdScrollableControlExport";
            this.vdScrollableControlExport.ShowLayoutPopupMenu = true;
            //
            // buttonExportToDoc
            //
            resources.ApplyResources(this.buttonExportToDoc, "buttonExportToDoc");
            this.buttonExportToDoc.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExportToDoc.Name = "buttonExportToDoc";
            this.buttonExportToDoc.Click += new System.EventHandler(this.buttonExportToDoc_Click);
            //
            // buttonCancel
            //
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // checkBoxHoleTimingSurface
            //
            resources.ApplyResources(this.checkBoxHoleTimingSurface, "checkBoxHoleTimingSurface");
            this.checkBoxHoleTimingSurface.Name = "checkBoxHoleTimingSurface";
            this.checkBoxHoleTimingSurface.UseVisualStyleBackColor = true;
            this.checkBoxHoleTimingSurface.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxImportedObjects
            //
            resources.ApplyResources(this.checkBoxImportedObjects, "checkBoxImportedObjects");
            this.checkBoxImportedObjects.Name = "checkBoxImportedObjects";
            this.checkBoxImportedObjects.UseVisualStyleBackColor = true;
            this.checkBoxImportedObjects.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoles
            //
            resources.ApplyResources(this.checkBoxHoles, "checkBoxHoles");
            this.checkBoxHoles.Name = "checkBoxHoles";
            this.checkBoxHoles.UseVisualStyleBackColor = true;
            this.checkBoxHoles.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoleTiesShowProductDataForAll
            //
            resources.ApplyResources(this.checkBoxHoleTiesShowProductDataForAll, "checkBoxHoleTiesShowProductDataForAll");
            this.checkBoxHoleTiesShowProductDataForAll.Name = "checkBoxHoleTiesShowProductDataForAll";
            this.checkBoxHoleTiesShowProductDataForAll.UseVisualStyleBackColor = true;
            this.checkBoxHoleTiesShowProductDataForAll.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoleTies
            //
            resources.ApplyResources(this.checkBoxHoleTies, "checkBoxHoleTies");
            this.checkBoxHoleTies.Name = "checkBoxHoleTies";
            this.checkBoxHoleTies.UseVisualStyleBackColor = true;
            this.checkBoxHoleTies.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoleTracks
            //
            resources.ApplyResources(this.checkBoxHoleTracks, "checkBoxHoleTracks");
            this.checkBoxHoleTracks.Name = "checkBoxHoleTracks";
            this.checkBoxHoleTracks.UseVisualStyleBackColor = true;
            this.checkBoxHoleTracks.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoleText
            //
            resources.ApplyResources(this.checkBoxHoleText, "checkBoxHoleText");
            this.checkBoxHoleText.Name = "checkBoxHoleText";
            this.checkBoxHoleText.UseVisualStyleBackColor = true;
            this.checkBoxHoleText.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxBench
            //
            resources.ApplyResources(this.checkBoxBench, "checkBoxBench");
            this.checkBoxBench.Name = "checkBoxBench";
            this.checkBoxBench.UseVisualStyleBackColor = true;
            this.checkBoxBench.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // groupBoxItemsToExport
            //
            resources.ApplyResources(this.groupBoxItemsToExport, "groupBoxItemsToExport");
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxRelief);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleTimingHole);
            this.groupBoxItemsToExport.Controls.Add(this.label1);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxContours);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxImportedObjects);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleTimingSurface);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxBench);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoles);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleText);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleTiesShowProductDataForAll);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleTracks);
            this.groupBoxItemsToExport.Controls.Add(this.checkBoxHoleTies);
            this.groupBoxItemsToExport.Name = "groupBoxItemsToExport";
            this.groupBoxItemsToExport.TabStop = false;
            //
            // checkBoxRelief
            //
            resources.ApplyResources(this.checkBoxRelief, "checkBoxRelief");
            this.checkBoxRelief.Name = "checkBoxRelief";
            this.checkBoxRelief.UseVisualStyleBackColor = true;
            this.checkBoxRelief.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // checkBoxHoleTimingHole
            //
            resources.ApplyResources(this.checkBoxHoleTimingHole, "checkBoxHoleTimingHole");
            this.checkBoxHoleTimingHole.Name = "checkBoxHoleTimingHole";
            this.checkBoxHoleTimingHole.UseVisualStyleBackColor = true;
            this.checkBoxHoleTimingHole.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // checkBoxContours
            //
            resources.ApplyResources(this.checkBoxContours, "checkBoxContours");
            this.checkBoxContours.Name = "checkBoxContours";
            this.checkBoxContours.UseVisualStyleBackColor = true;
            this.checkBoxContours.CheckedChanged += new System.EventHandler(this.ExportStateItem_CheckedChanged);
            //
            // saveFileDialogDXFFile
            //
            this.saveFileDialogDXFFile.DefaultExt = "dxf";
            resources.ApplyResources(this.saveFileDialogDXFFile, "saveFileDialogDXFFile");
            //
            // pictureBox2
            //
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Image = global::BLASTPlanSystem.Properties.Resources.blastPlan_150w;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            //
            // comboBoxExportFileType
            //
            this.comboBoxExportFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExportFileType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExportFileType, "comboBoxExportFileType");
            this.comboBoxExportFileType.Name = "comboBoxExportFileType";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // formExportToDrawing
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxExportFileType);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.groupBoxItemsToExport);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExportToDoc);
            this.Controls.Add(this.vdScrollableControlExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "formExportToDrawing";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formExportToDrawing_FormClosed);
            this.Load += new System.EventHandler(this.formExportToDrawing_Load);
            this.groupBoxItemsToExport.ResumeLayout(false);
            this.groupBoxItemsToExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
