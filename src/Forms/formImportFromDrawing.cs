using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Opens another drawing file and, on OK, copies its model figures into the document on the
    /// Imported layer (one undo step). A file that cannot be opened or holds nothing is refused.
    /// </summary>
    public partial class formImportFromDrawing : Form
    {
        private vdDocument mDoc = null;
        private string mFileName = null;
        private vdDocumentComponent mImportComponent = null;
        private List<vdFigure> mFiguresToImport = new List<vdFigure>();

        public formImportFromDrawing(vdDocument doc, string fileName)
        {
            InitializeComponent();
            mDoc = doc;
            mFileName = fileName;
        }

        private void formImportFromDrawing_Load(object sender, EventArgs e)
        {
            labelFile.Text = Path.GetFileName(mFileName);
            bool opened = false;
            mImportComponent = new vdDocumentComponent();
            try
            {
                opened = mImportComponent.Document.Open(mFileName);
            }
            catch (Exception)
            {
                opened = false;
            }
            if (opened)
            {
                // Only plain drawing figures are taken: the program's own objects (holes, ties ...) would
                // join the blast design instead of lying under it.
                foreach (vdFigure figure in mImportComponent.Document.Model.Entities)
                {
                    if (!figure.Deleted && figure.GetType().Assembly != typeof(formImportFromDrawing).Assembly)
                    {
                        mFiguresToImport.Add(figure);
                    }
                }
            }
            if (mFiguresToImport.Count == 0)
            {
                MessageBox.Show(Properties.Resources.ImportFromDrawingImportFileNotValid, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Cancel;
                return;
            }
            labelObjects.Text = string.Format(labelObjects.Text, mFiguresToImport.Count);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            vdLayer importedLayer = mDoc.Layers.FindName(classLayers.eDefaultLayer.Imported.ToString());
            mDoc.UndoHistory.StoreUndoGroup(true, "ImportFromDrawing");
            try
            {
                foreach (vdFigure figure in mFiguresToImport)
                {
                    vdFigure importedFigure = (vdFigure)figure.Clone(mDoc);
                    importedFigure.MatchProperties(figure, mDoc);
                    if (importedLayer != null)
                    {
                        importedFigure.Layer = importedLayer;
                    }
                    mDoc.Model.Entities.AddItem(importedFigure);
                }
            }
            finally
            {
                mDoc.UndoHistory.StoreUndoGroup(false);
            }
            mDoc.IsModified = true;
        }

        private void formImportFromDrawing_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mImportComponent != null)
            {
                mImportComponent.Dispose();
                mImportComponent = null;
            }
        }
    }
}
