/*
 * Loads print border drawings from a PrintBorders folder beside the executing assembly and copies
 * their entities into a target drawing. Initialise builds a static list with one border per .vdml
 * file that opens, naming each by its file name without extension. GetPrintBorder finds a border
 * by that name. Each border keeps its own opened document, from which labelled rectangles are read
 * and whose entities are cloned into a layout. A caller-held selection tracks the copies, so each
 * later add or remove deletes them first. Initialise must run before GetPrintBorder, as the list
 * is null until then.
 */
namespace BLASTPlanSystem.Misc
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;

    public class PrintBorder
    {
        public static List<PrintBorder> PrintBorders
        {
            get { return mPrintBorders; }
            set { mPrintBorders = value; }
        }

        /// <summary>
        /// Replaces the whole list on each call. A missing folder leaves an empty list, and files
        /// that fail to open are skipped.
        /// </summary>
        public static void Initialise()
        {
            string PrintBorderFolderName = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\PrintBorders";
            DirectoryInfo TempDirInfo = new DirectoryInfo(PrintBorderFolderName);
            PrintBorders = new List<PrintBorder>();
            if (TempDirInfo.Exists)
            {
                foreach (FileInfo TempFile in TempDirInfo.GetFiles("*.vdml"))
                {
                    PrintBorder TempPrintBorder = new PrintBorder();
                    if (TempPrintBorder.ImportBorderFile(TempFile.FullName) == true)
                    {
                        PrintBorders.Add(TempPrintBorder);
                    }
                }
            }
        }

        /// <summary>
        /// Trimmed, case-insensitive comparison. The loop does not stop at a match, so if several
        /// styles match, the last one wins; it returns null when none match.
        /// </summary>
        public static PrintBorder GetPrintBorder(string borderStyle)
        {
            PrintBorder TmpPrintBorder = null;
            foreach (PrintBorder Pb in mPrintBorders)
            {
                if (string.Compare(Pb.BorderStyle.Trim(),  borderStyle.Trim(), true) == 0) 
                {
                    TmpPrintBorder = Pb;
                }
            }
            return TmpPrintBorder;
        }

        public string FileName
        {
            get { return this.mFileName; }
            set { this.mFileName = value; }
        }

        public string BorderStyle
        {
            get { return this.mBorderStyle; }
            set { this.mBorderStyle = value; }
        }

        public string PaperSize
        {
            get { return this.mPaperSize; }
            set { this.mPaperSize = value; }
        }

        public VectorDraw.Professional.vdObjects.vdDocument BorderDocument
        {
            get { return this.mBorderDocument; }
            set { this.mBorderDocument = value; }
        }

        public PrintBorder()
        {
        }

        /// <summary>
        /// BorderStyle comes from the file name, so "A3 Landscape.vdml" gives "A3 Landscape". Any
        /// exception while opening returns false. FileName is recorded even when the file is
        /// missing or fails to open.
        /// </summary>
        public bool ImportBorderFile(string fname)
        {
            bool RetVal = false;
            mFileName = fname;
            if (File.Exists(fname) == true)
            {
                try
                {
                    mBorderStyle = System.IO.Path.GetFileNameWithoutExtension(mFileName);
                    this.mBaseControl = new VectorDraw.Professional.Components.vdDocumentComponent();
                    this.mBorderDocument = this.mBaseControl.Document;
                    mBorderDocument.Open(mFileName);
                    RetVal = true;
                }
                catch
                {
                    RetVal = false;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Returns the last model entity labelled VIEWPORT_AREA, or null if there is none. The cast
        /// throws if that entity is not a vdRect.
        /// </summary>
        public VectorDraw.Professional.vdFigures.vdRect GetBorderViewPortRect()
        {
            vdRect TmpBorderRect = null;
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure TempFigure in this.mBorderDocument.Model.Entities)
            {
                if (TempFigure.Label == "VIEWPORT_AREA")
                {
                    TmpBorderRect = (vdRect)TempFigure;
                }
            }
            return TmpBorderRect;
        }

        /// <summary>
        /// Same lookup as GetBorderViewPortRect, for the entity labelled PAPER_BORDER.
        /// </summary>
        public VectorDraw.Professional.vdFigures.vdRect GetBorderPaperBorder()
        {
            vdRect TmpBorderRect = null;
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure TempFigure in this.mBorderDocument.Model.Entities)
            {
                if (TempFigure.Label == "PAPER_BORDER")
                {
                    TmpBorderRect = (vdRect)TempFigure;
                }
            }
            return TmpBorderRect;
        }

        /// <summary>
        /// First deletes any copies tracked in borderItems, then clones each border entity into doc
        /// and matches its properties. Each clone is added to the layout and to borderItems without
        /// checks, so the selection holds exactly this border's copies.
        /// </summary>
        public void AddBorderDetailsToDocument(vdSelection borderItems, VectorDraw.Professional.vdObjects.vdDocument doc, VectorDraw.Professional.vdPrimaries.vdLayout docLayout)
        {
            this.RemoveBorderDetailsFromDocument(borderItems, doc);
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure TempFigure in this.mBorderDocument.Model.Entities)
            {
                VectorDraw.Professional.vdPrimaries.vdFigure TempClonedFigure = (VectorDraw.Professional.vdPrimaries.vdFigure)TempFigure.Clone(doc);
                TempClonedFigure.MatchProperties(TempFigure, doc);
                docLayout.Entities.AddItem(TempClonedFigure);
                borderItems.AddItem(TempClonedFigure, true, vdSelection.AddItemCheck.Nochecking);
            }
        }

        /// <summary>
        /// Marks every tracked figure as deleted, empties the selection and updates the document.
        /// An empty selection does nothing, not even the update.
        /// </summary>
        public void RemoveBorderDetailsFromDocument(vdSelection borderItems, VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            if (borderItems.Count > 0)
            {
                foreach (VectorDraw.Professional.vdPrimaries.vdFigure TempFigure in borderItems)
                {
                    TempFigure.Deleted = true;
                }
                borderItems.RemoveAll();
                doc.Update();
            }
        }

        #region Private Data 

        private string mFileName = null;
        private string mBorderStyle = null;
        private string mPaperSize = null;
        private VectorDraw.Professional.Components.vdDocumentComponent mBaseControl = null;
        private VectorDraw.Professional.vdObjects.vdDocument mBorderDocument = null;
        /// <summary>
        /// Shared by all instances; null until Initialise runs.
        /// </summary>
        private static List<PrintBorder> mPrintBorders = null;

        #endregion

    }
}
