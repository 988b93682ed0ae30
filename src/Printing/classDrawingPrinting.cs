/*
 * Runs the print layout mode of a drawing document. Initiate locks every layer except the print
 * box layer, builds the print page list with one print box per page centred on the blast holes,
 * and shows the layout tab. Shutdown erases the paper layouts, restores the saved layer states and
 * clears the page list. Each settings change goes through ResetPageBorders, which syncs page
 * settings from page one, reapplies the chosen border, resizes the print boxes and fits each
 * viewport. PrintPages and PrintPDF hide the print boxes and switch delay text to black for
 * output. Initiate must run first, because the layer snapshot and hole extents it sets are used
 * later.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.Analysis;
using VectorDraw.Render;
using VectorDraw.Actions;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ActionUtilities;
using BLASTPlanSystem.Menus;
using System.IO;
using System.Data.OleDb;
using VectorDraw.Professional.Memory;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Misc;
using System.Threading;
using BLASTPlanSystem.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;


namespace BLASTPlanSystem.Printing
{

    /// <summary>
    /// Printing mode object built on AnalysisObjectBase; the page list is filled by Initiate and
    /// emptied by Shutdown.
    /// </summary>
    public class classDrawingPrinting : AnalysisObjectBase
	{
        /// <summary>
        /// Labels that name the parts of a print border, such as the paper edge, the viewport and
        /// title block areas, headings, and text fields for file name, print date, page number,
        /// company, hole count and drill length.
        /// </summary>
        public const string BORDER_LOGO_IMAGE_LABEL = "BORDER_LOGO_IMAGE";
        public const string BORDER_PAPER_BORDER_LABEL = "PAPER_BORDER";
        public const string BORDER_VIEWPORT_AREA_LABEL = "VIEWPORT_AREA";
        public const string BORDER_TOC_AREA_LABEL = "TOC_AREA";
        public const string BORDER_LOGO_AREA_LABEL = "LOGO_AREA";
        public const string BORDER_HEADING_1_LABEL = "HEADING_1";
        public const string BORDER_HEADING_2_LABEL = "HEADING_2";
        public const string BORDER_HEADING_3_LABEL = "HEADING_3";
        public const string BORDER_HEADING_4_LABEL = "HEADING_4";
        public const string BORDER_HEADING_5_LABEL = "HEADING_5";
        public const string BORDER_HEADING_6_LABEL = "HEADING_6";
        public const string BORDER_HEADING_7_LABEL = "HEADING_7";
        public const string BORDER_HEADING_9_LABEL = "HEADING_9";
        public const string BORDER_HEADING_10_LABEL = "HEADING_10";
        public const string BORDER_HEADING_11_LABEL = "HEADING_11";
        public const string BORDER_TEXT_1_LABEL = "TEXT_1";
        public const string BORDER_TEXT_2_LABEL = "TEXT_2";
        public const string BORDER_TEXT_3_LABEL = "TEXT_3";
        public const string BORDER_TEXT_4_LABEL = "TEXT_4";
        public const string BORDER_TEXT_5_LABEL = "TEXT_5";
        public const string BORDER_TEXT_6_LABEL = "TEXT_6";
        public const string BORDER_TEXT_7_LABEL = "TEXT_7";
        public const string BORDER_FILENAME_LABEL = "FILENAME";
        public const string BORDER_TEXT_9_LABEL = "TEXT_9";
        public const string BORDER_TEXT_10_LABEL = "TEXT_10";
        public const string BORDER_TEXT_11_LABEL = "TEXT_11";
        public const string BORDER_PRINTDATE_LABEL = "PRINTDATE";
        public const string BORDER_PRINTPAGE_LABEL = "PRINTPAGE";
        public const string BORDER_COMPANY_NAME_LABEL = "COMPANY_NAME";
        public const string BORDER_HOLE_COUNT_LABEL = "HOLE_COUNT";
        public const string BORDER_TOTAL_DRILL_LENGTH_LABEL = "TOTAL_DRILL_LENGTH";

        /// <summary>
        /// Initiate sets this to the document's PrintingFrozenLayer, unlocked but frozen, so the
        /// layer can be changed while its contents stay hidden.
        /// </summary>
        public vdLayer PrintingFrozenLayer
        {
            get
            {
                return mPrintingFrozenLayer;
            }

            set
            {
                mPrintingFrozenLayer = value;
            }
        }

        /// <summary>
        /// Layer that holds the print box entities; Initiate unlocks, thaws and activates it, and
        /// Shutdown freezes and locks it again.
        /// </summary>
        public vdLayer PrintingBoxLayer
        {
            get
            {
                return mPrintingBoxLayer;
            }

            set
            {
                mPrintingBoxLayer = value;
            }
        }

        /// <summary>
        /// Style name that ResetPageBorders passes to PrintBorder.GetPrintBorder; setting it
        /// redraws nothing, so callers follow it with BorderStyleChanged.
        /// </summary>
        public string BorderStyle
        {
            get
            {
                return mBorderStyle;
            }

            set
            {
                mBorderStyle = value;
            }
        }

        /// <summary>
        /// The setter replaces the list object itself; page numbers are expected to run 1..Count,
        /// because AddNewPrintPage numbers each new page Count + 1 and printing looks pages up by
        /// number.
        /// </summary>
        public List<PrintPage> PrintPageList
        {
            get
            {
                return mPrintPageList;
            }

            set
            {
                mPrintPageList = value;
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool PDFPrinting
        {
            get
            {
                return mPDFPrinting;
            }

            set
            {
                mPDFPrinting = value;
            }
        }

        /// <summary>
        /// Only stored here; printing in this class does not read it.
        /// </summary>
        public string NonPDFPrinterName
		{
			get
			{

			return mNonPDFPrinterName;

			}
			set
			{

				mNonPDFPrinterName = value;

			}

		}
		

        /// <summary>
        /// Browsable(false) keeps this value off the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string NonPDFPaperSize
        {
            get
            {
                return mNonPDFPaperSize;
            }

            set
            {
                mNonPDFPaperSize = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid like NonPDFPaperSize.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string PDFPaperSize
        {
            get
            {
                return mPDFPaperSize;
            }

            set
            {
                mPDFPaperSize = value;
            }
        }

        #region Private Variables

        private vdLayer mPrintingFrozenLayer = null;
        private vdLayer mPrintingBoxLayer = null;
        /// <summary>
        /// Border found for mBorderStyle on the last ResetPageBorders; when it is null the existing
        /// page borders are left as they are.
        /// </summary>
        private PrintBorder mBorder = null;
        private string mBorderStyle = "";
        private List<PrintPage> mPrintPageList = new List<PrintPage>();
        /// <summary>
        /// Layer state snapshot taken by Initiate; Shutdown restores from it, so calling Shutdown
        /// without Initiate dereferences null.
        /// </summary>
        private LayerSaver mSavedLayers = null;
        private bool mPDFPrinting = false;
		private string mNonPDFPrinterName = string.Empty;
        private string mNonPDFPaperSize = string.Empty;
        private string mPDFPaperSize = string.Empty;

        /// <summary>
        /// Extent of the non-deleted holes found by Initiate; the first print box is centred on its
        /// midpoint, so AddNewPrintPage needs Initiate to have run.
        /// </summary>
        private Box mEntityBoundingBox = null;

        #endregion

        /// <summary>
        /// No setup of its own; the page list starts empty and the layers are found in Initiate.
        /// </summary>
        public classDrawingPrinting(bpDocumentSettings docsettings, formToolWindow associatedForm): base(docsettings, associatedForm) 
        {
        }

        /// <summary>
        /// Enters printing mode behind a splash window: it clears the selection and undo history,
        /// locks the layers, builds the pages, then sizes the borders, boxes and viewports.
        /// </summary>
        public override void Initiate()
        {
            // A null active child yields null, and every later use of drawingform checks for that.
            formMDIDrawing drawingform = (formMDIDrawing)(BLASTPlanMenuController.MainForm.ActiveMdiChild);
            // The splash is shown and DoEvents lets it paint before the slow setup blocks the UI
            // thread.
            using (formPrintingInitialiseSplash printingsplash = new formPrintingInitialiseSplash())
            {
                printingsplash.Show();
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // Any running command is cancelled and the view set to plan from above before
                    // the layout is built.
                    mDocSettings.Document.CommandAction.Cancel();
                    vdCommandAction.View3D_VTop(mDocSettings.Document);
                    // Clear all grip selected items
                    vdSelection selection;
                    if (drawingform != null)
                    {
                        selection = drawingform.GetGripSelection(true);
                        selection.ShowGrips(false);
                        selection.HighLight = false;
                        selection.RemoveAll();
                    }
                    // After this, undo cannot step back past the layer and print box changes that
                    // follow.
                    mDocSettings.Document.UndoHistory.Clear();
                    mDocSettings.Document.ClearEraseItems();

                    // The mode flag is set before the pages are built.
                    ActiveDocumentSettings.DocumentSettings.Printing.InMode = true;
                    mBorderStyle = PrintBorder.PrintBorders.Count > 0 ? PrintBorder.PrintBorders[0].BorderStyle : string.Empty;

                    // The current layer states are captured first so that Shutdown can restore
                    // them after they are locked here.
                    mSavedLayers = new LayerSaver(mDocSettings.Document);

                    mSavedLayers.SetAllLayersLockState(LayerSaver.eChangeState.True);

                    try
                    {
                        // FindName's result is used with no check, so both printing layers must
                        // already exist in the document.
                        mPrintingBoxLayer = mDocSettings.Document.Layers.FindName(classLayers.eDefaultLayer.PrintingBoxLayer.ToString());
                        mPrintingBoxLayer.Lock = false;
                        mPrintingBoxLayer.Frozen = false;
                        mDocSettings.Document.ActiveLayer = mPrintingBoxLayer;

                        mPrintingFrozenLayer = mDocSettings.Document.Layers.FindName(classLayers.eDefaultLayer.PrintingFrozenLayer.ToString());
                        mPrintingFrozenLayer.Lock = false;
                        mPrintingFrozenLayer.Frozen = true;

                        mEntityBoundingBox = new Box();
                        Box printboxboundingbox = new Box();

                        // Holes widen the entity box, and other entities on the print box layer
                        // widen the print box extent; because the hole test comes first, a hole on
                        // that layer counts only as a hole.
                        foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                        {
                            if (!item.Deleted && item.Layer != null)
                            {
                                if (item is bpHole)
                                {
                                    mEntityBoundingBox.AddBox(item.BoundingBox);
                                }
                                else if (item.Layer == mPrintingBoxLayer)
                                {
                                    printboxboundingbox.AddBox(item.BoundingBox);
                                }
                            }
                        }

                        // Positions are reset only when the print boxes lie clear of the holes;
                        // for example holes spanning x 0..100 and boxes spanning x 200..300 do not
                        // intersect, so resetPosition is true.
                        InitialisePrintPages(!BoxesIntersect2D(mEntityBoundingBox, printboxboundingbox));
                        SetFormState();
                        SetMode(typeof(classDrawingPrinting), true, true, false);
                        if (drawingform != null)
                        {
                            drawingform.vdScrollableControlBase.SetShowLayoutTab(true);
                        }

                        // No redraw here, because the Update and Redraw at the end of the method
                        // cover it.
                        ResetPageBorders(false);
                        SetPrintLayoutDisplayItems();
                    }
                    finally
                    {
                        // Show print boxes
                        foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                        {
                            // This runs even when setup throws, so print boxes left invisible by
                            // an earlier print or PDF export are shown again.
                            if (item is bpPrintBox && !item.Deleted)
                            {
                                if (item.visibility != vdFigure.VisibilityEnum.Visible)
                                {
                                    item.visibility = vdFigure.VisibilityEnum.Visible;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The splash is hidden in a finally block so that it closes even if setup
                    // fails; DoEvents repaints the area it covered.
                    printingsplash.Hide();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // The update and redraw run after the splash is gone.
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        /// <summary>
        /// Closed-interval overlap on x and y only, so touching edges count: b1 x 0..10 and b2 x
        /// 10..20 give 0 &lt;= 20 and 10 &gt;= 10, which is true.
        /// </summary>
        static bool BoxesIntersect2D(Box b1, Box b2)
        {
            return (
                 b1.Min.x <= b2.Max.x &&
                 b1.Max.x >= b2.Min.x &&
                 b1.Min.y <= b2.Max.y &&
                 b1.Max.y >= b2.Min.y);
        }

        /// <summary>
        /// Leaves printing mode in reverse: it clears the flag and selection, returns to model
        /// space, erases the paper layouts, restores layers and frees memory.
        /// </summary>
        public override void Shutdown()
        {
            ActiveDocumentSettings.DocumentSettings.Printing.InMode = false;

            SetMode(typeof(classDrawingPrinting), false, true, false);
            formMDIDrawing drawingform = (formMDIDrawing)(BLASTPlanMenuController.MainForm.ActiveMdiChild);
            // Clear all grip selected items
            vdSelection selection;
            if (drawingform != null)
            {
                selection = drawingform.GetGripSelection(true);
                selection.ShowGrips(false);
                selection.HighLight = false;
                selection.RemoveAll();
            }

            // Model space is made active before the paper layouts are deleted, so the active
            // layout is never one that is being removed.
            mDocSettings.Document.ActiveLayOut = mDocSettings.Document.Model;

            if (drawingform != null)
            {
                drawingform.vdScrollableControlBase.SetShowLayoutTab(false);
            }                
			
			// Every non-model layout is emptied and marked deleted, whoever created it.
			foreach (vdLayout layout in mDocSettings.Document.LayOuts)
            {
                if (!layout.IsModel)
                {
                    layout.Entities.EraseAll();
                    layout.Deleted = true;
                }
            }
			

            // Layers are restored first; the print box layer is then frozen and locked whatever
            // state was saved for it.
            mSavedLayers.RestoreLayersState();

            vdLayer benchlayer = mDocSettings.Document.Layers.FindName(classLayers.eDefaultLayer.Bench.ToString());
            mDocSettings.Document.ActiveLayer = benchlayer;

            mPrintingBoxLayer = mDocSettings.Document.Layers.FindName(classLayers.eDefaultLayer.PrintingBoxLayer.ToString());
            mPrintingBoxLayer.Frozen = true;
            mPrintingBoxLayer.Lock = true;

            // The list is emptied because InitialisePrintPages only builds pages when it is empty,
            // so the next Initiate starts fresh.
            mPrintPageList.Clear();

            // Undo history is cleared so that undo cannot reach back into printing mode changes.
            mDocSettings.Document.UndoHistory.Clear();
            mDocSettings.Document.ClearEraseItems();
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            if (drawingform != null)
            {
                drawingform.RefreshPropertyGrid();
            }

            // Both the VectorDraw memory and the .NET heap are collected after the layouts and
            // pages are dropped.
            vdMemory.Collect();
            GC.Collect();
        }


        /// <summary>
        /// Has the main form's print select window refresh its printer, paper and scale controls;
        /// that window must exist.
        /// </summary>
        public override void SetFormState()
        {
            formBLASTPlanMain mainform = BLASTPlanMenuController.MainForm;
            formPrintSelectPrinterPaperScale printselectform = mainform.PrintSelectWindow;
            printselectform.SetPrintFormSettings();
        }

        /// <summary>
        /// Builds page one, then one page for each further saved print box whose label continues
        /// the run of numbers. With labels 1,2,4 sorted in ascending order, label 2 adds page 2,
        /// and label 4 does not equal 3, so that box is deleted. With labels 1,1,2, the second 1 is
        /// deleted and 2 is added. A label that is not a number makes int.Parse throw.
        /// </summary>
        public void InitialisePrintPages(bool resetPosition)
        {
            if (mPrintPageList.Count == 0)
            {
                // create the first page
                AddNewPrintPage(false, false, resetPosition);
                // check if any other print boxes have been loaded from file
                List<bpPrintBox> itemslist = new List<bpPrintBox>();
                // Find all print boxes
                foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                {
                    if (item is bpPrintBox && !item.Deleted)
                    {                        
                        itemslist.Add(item as bpPrintBox);
                    }
                }
                // The loop's run check assumes this comparer orders the boxes by page number.
                itemslist.Sort(bpPrintBox.PrintBoxPageNumberComparer);

                int pagenumber = 1;
                // Index 0 is skipped because page one was already created above.
                for (int i = 1; i < itemslist.Count; i++)
                {
                    if (pagenumber == int.Parse(itemslist[i].Label) - 1)
                    {
                        AddNewPrintPage(false, false, resetPosition);
                        pagenumber = int.Parse(itemslist[i].Label);
                    }
                    else
                    {// out of order
                        itemslist[i].Deleted = true;
                    }
                }
            }
        }

        // Use to add a new print page given the print layoutxsettings
        public PrintPage AddNewPrintPage(bool doUpdateAndRedraw, bool doResetBorders, bool resetPosition)
        {
            // The new page takes the next number, Count + 1.
            PrintPage printpage = new PrintPage(mDocSettings.Document, mDocSettings, mPrintPageList.Count + 1);
            printpage.InitialisePrintLayout();
            // Page one is centred on the hole extents at angle 0 with a 100 by 50 box. Each later
            // page copies the angle and size of the previous box, one box height lower: a previous
            // centre (500,300) with height 50 gives (500,250). The shift is along world y whatever
            // the rotation.
            if (mPrintPageList.Count == 0)
            {
                printpage.InitialisePrintBox(mEntityBoundingBox.MidPoint,
                    0.0, 100.0, 50.0, resetPosition);
            }
            else
            {
                // The centre is cloned so the previous box's own centre point is not moved.
                gPoint newcentre = (gPoint)mPrintPageList[mPrintPageList.Count - 1].PrintBoxObject.CentrePoint.Clone();
                newcentre.y -= mPrintPageList[mPrintPageList.Count - 1].PrintBoxObject.Height;
                printpage.InitialisePrintBox(newcentre,
                mPrintPageList[mPrintPageList.Count - 1].PrintBoxObject.RotationAngle,
                mPrintPageList[mPrintPageList.Count - 1].PrintBoxObject.Width,
                mPrintPageList[mPrintPageList.Count - 1].PrintBoxObject.Height,
                resetPosition);
            }

            // The page is added before ResetPageBorders runs, so the new page gets its border and
            // viewport too.
            mPrintPageList.Add(printpage);
            if (doResetBorders)
            {
                ResetPageBorders(doUpdateAndRedraw);
            }
            if (doUpdateAndRedraw)
            {
                mDocSettings.Document.Update();
                mDocSettings.Document.Redraw(true);
            }
            return printpage;
        }

        /// <summary>
        /// pageName must match a page; if it does not, deleteitem stays null and reading PageNumber
        /// throws.
        /// </summary>
        public void DeletePrintPage(string pageName)
        {
            PrintPage deleteitem = null;
            foreach (PrintPage item in this.mPrintPageList)
            {
                if (item.PageName == pageName)
                {
                    deleteitem = item;
                    break;
                }
            }

            int deletepagenumber = deleteitem.PageNumber;
            deleteitem.DeletePrintPage();
            this.mPrintPageList.Remove(deleteitem);
            // Later pages are renumbered to close the gap: deleting 2 from pages 1..4 renames 3 to
            // 2 and 4 to 3.
            for (int i = 0; i < mPrintPageList.Count; i++)
            {
                if (mPrintPageList[i].PageNumber > deletepagenumber)
                {
                    mPrintPageList[i].RenamePage(mPrintPageList[i].PageNumber - 1);
                }
            }
            ResetPageBorders(false);
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }
        

        /// <summary>
        /// Has no body; printing mode is torn down by Shutdown.
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Page one is the master whose settings every other page copies; an empty list makes index
        /// 0 throw.
        /// </summary>
        public void SyncPrintPageSettings()
        {
            PrintPage mainprintpage = mPrintPageList[0];
            for (int i = 1; i < mPrintPageList.Count; i++)
            {
                mPrintPageList[i].SyncPrintSettings(mainprintpage);
            }
        }

        /// <summary>
        /// The change handlers all go through ResetPageBorders; only PaperSizeChanged lets the
        /// caller put off the redraw.
        /// </summary>
        public void BorderStyleChanged()
        {
            ResetPageBorders(true);
        }
        public void PrintScaleChanged()
        {
            ResetPageBorders(true);
        }
        public void PaperSizeChanged(bool doUpdateAndRedraw)
        {
            ResetPageBorders(doUpdateAndRedraw);
        }
        public void SelectedPrinterChanged()
        {
            ResetPageBorders(true);
        }
        public void PrintInBlackAndWhiteChanged()
        {
            ResetPageBorders(true);
        }
        /// <summary>
        /// Recomputes every page after a settings change: it syncs settings, reapplies the border,
        /// sizes the print boxes, then fits the viewports, in that order.
        /// </summary>
        public void ResetPageBorders(bool doUpdateAndRedraw
            )
        {
            // Calls sync through the active document's printing object, not through this instance.
            ActiveDocumentSettings.DocumentSettings.Printing.SyncPrintPageSettings();

            // When this yields null, borders are left untouched, but box sizes and viewports are
            // still recalculated.
            mBorder = PrintBorder.GetPrintBorder(mBorderStyle);

            if (mBorder != null)
            {
                foreach (PrintPage page in mPrintPageList)
                {
                    page.ResetPrintBorderLayout(mBorder);
                }
            }           

            // The document is updated after the border change and before the print boxes and
            // viewports are recalculated from the pages.
            mDocSettings.Document.Update();

            //Update print box and set extents
            CalculateAndSetPrintBoxSizes();
            // Sets the viewport screenrect to match the area size
            SetAllPrintBoxesToViewPorts();

            SetPrintLayoutDisplayItems();
            if (doUpdateAndRedraw)
            {
                mDocSettings.Document.Update();
                mDocSettings.Document.Redraw(false);
            }
        }

        /// <summary>
        /// Each page refreshes its own layout display items, then one document update covers them
        /// all.
        /// </summary>
        public void SetPrintLayoutDisplayItems()
        {
            foreach (PrintPage pritpage in mPrintPageList)
            {
                pritpage.SetPrintLayoutDisplayItems();
            }
            mDocSettings.Document.Update();
        }

        private void CalculateAndSetPrintBoxSizes()
        {
            foreach (PrintPage page in mPrintPageList)
            {
                page.CalculateAndSetPrintBoxSize();
            }
        }

        private void SetAllPrintBoxesToViewPorts()
        {
            foreach (PrintPage page in mPrintPageList)
            {
                page.SetPrintBoxToViewPort(false);
            }
        }

        /// <summary>
        /// Finds the page whose print box has the same label and refits only that viewport; with no
        /// match nothing happens.
        /// </summary>
        public void SetPrintBoxToViewPort(bpPrintBox printBox)
        {
            foreach (PrintPage page in mPrintPageList)
            {
                if (page.PrintBoxObject.Label == printBox.Label)
                {
                    page.SetPrintBoxToViewPort(false);
                    break;
                }
            }
        }

        /// <summary>
        /// Sends every page to the printer in page-number order, with print boxes hidden and delays
        /// drawn in black. Failures, including failures during restore, are shown in one error box
        /// and are not rethrown.
        /// </summary>
        public void PrintPages()
        {
            try
            {
                foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                {
                    if ((item is bpPrintBox) && !item.Deleted)
                    {
                        item.visibility = vdFigure.VisibilityEnum.Invisible;
                    }

                    if ((item is bpHoleTie) && !item.Deleted)
                    {
                        (item as bpHoleTie).ShowHoleTieDelayBlack = true;
                    }
                    if ((item is bpHole) && !item.Deleted)
                    {
                        (item as bpHole).ShowSurfaceDelayBlack = true;
                    }
                }

                mDocSettings.Document.Update();

                try
                {
                    // Pages are printed by PageNumber, not by list position; a page whose number
                    // is outside 1..Count is never printed, and a duplicate number is printed
                    // twice.
                    for (int i = 0; i < mPrintPageList.Count; i++)
                    {
                        foreach (PrintPage printpage in mPrintPageList)
                        {
                            if (printpage.PageNumber == i + 1)
                            {
                                printpage.Print();
                            }
                        }
                    }

                }
                finally
                {
                    // Boxes and delay colours are restored only when model space is active; with a
                    // paper layout active they stay hidden and black.
                    if (mDocSettings.Document.ActiveLayOut.IsModel)
                    {
                        foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                        {
                            if ((item is bpPrintBox) && !item.Deleted)
                            {
                                item.visibility = vdFigure.VisibilityEnum.Visible;
                            }

                            if ((item is bpHoleTie) && !item.Deleted)
                            {
                                (item as bpHoleTie).ShowHoleTieDelayBlack = false;
                            }
                            if ((item is bpHole) && !item.Deleted)
                            {
                                (item as bpHole).ShowSurfaceDelayBlack = false;
                            }
                        }

                        mDocSettings.Document.Update();
                    }
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintingErrorOccurredMsg,
                                                     Properties.Resources.PrintingErrorOccurredCaption,
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Exports all pages into one PDF, waits until the file can be opened exclusively, then
        /// opens it with the shell; each failure shows its own message.
        /// </summary>
        public void PrintPDF(string filename)
        {
            try
            {
                foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                {
                    if ((item is bpPrintBox) && !item.Deleted)
                    {
                        item.visibility = vdFigure.VisibilityEnum.Invisible;
                    }

                    if ((item is bpHoleTie) && !item.Deleted)
                    {
                        (item as bpHoleTie).ShowHoleTieDelayBlack = true;
                    }
                    if ((item is bpHole) && !item.Deleted)
                    {
                        (item as bpHole).ShowSurfaceDelayBlack = true;
                    }
                }

                mDocSettings.Document.Update();

                try
                {
                    // Settings are synced first so every page uses page one's printer settings.
                    SyncPrintPageSettings();
                    // Slot i holds page number i + 1; a number with no page leaves its slot null.
                    vdPrint[] printArgs = new vdPrint[mPrintPageList.Count];
                    for (int i = 0; i < mPrintPageList.Count; i++)
                    {
                        foreach (PrintPage printpage in mPrintPageList)
                        {
                            if (printpage.PageNumber == i + 1)
                            {
                                // Each page prints its extents, its print window is widened by
                                // 3.0, and the result is scaled to fit the paper before being
                                // copied into the printer properties.
                                printpage.PrintLayout.Printer.PrintExtents();
                                printpage.PrintLayout.Printer.PrintWindow.AddWidth(3.0);
                                printpage.PrintLayout.Printer.PrintScaleToFit();
                                printpage.PrintLayout.Printer.UpdatePrinterFromProperties();
                                printArgs[i] = printpage.PrintLayout.Printer;
                            }
                        }
                    }

                    // All printers go to a single multi-page PDF render of the document.
                    if (PrinterRender.ExportMultiPagePDF(new RenderFormats.PdfRender(),
                                                        mDocSettings.Document,
                                                        printArgs, filename))
                    {
                        // Hack - wait after successful export so can check for locking
                        Thread.Sleep(1000);

                        // Up to 10 attempts, one second apart, to open the file with no sharing;
                        // success means no other process holds it, so the longest wait is about 11
                        // seconds, counting the first sleep.
                        bool isOpened = false;
                        int numretries = 10;
                        while (!isOpened && numretries > 0)
                        {
                            try
                            {
                                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                                {
                                    stream.Close();
                                }
                                isOpened = true;
                                break;
                            }
                            catch
                            {
                                isOpened = false;
                            }
                            numretries--;
                            Thread.Sleep(1000);
                        }
                        
                        // Process.Start on the file name opens it in the system's default PDF
                        // handler.
                        if (isOpened)
                        {
                            try
                            {
                                System.Diagnostics.Process.Start(filename);
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintingErrorCannotOpenPDF + " " + filename,
                                                                        Properties.Resources.PrintingErrorCannotOpenPDF,
                                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                                        System.Windows.Forms.MessageBoxIcon.Stop);
                            }
                        }
                        else
                        {
                            // The file stayed locked through every retry.
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintingErrorCannotCheckPDF + " " + filename,
                                                                        Properties.Resources.PrintingErrorCannotCheckPDF,
                                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                                        System.Windows.Forms.MessageBoxIcon.Stop);
                        }
                        
                    }
                    else
                    {
                        // The export reported failure.
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintingErrorCannotPDFError + " " + filename,
                                                                        Properties.Resources.PrintingErrorCannotPDFError,
                                                                        System.Windows.Forms.MessageBoxButtons.OK,
                                                                        System.Windows.Forms.MessageBoxIcon.Stop);
                    }
                }
                finally
                {
                    // Same conditional restore as in PrintPages.
                    if (mDocSettings.Document.ActiveLayOut.IsModel)
                    {
                        foreach (vdFigure item in mDocSettings.Document.Model.Entities)
                        {
                            if ((item is bpPrintBox) && !item.Deleted)
                            {
                                item.visibility = vdFigure.VisibilityEnum.Visible;
                            }

                            if ((item is bpHoleTie) && !item.Deleted)
                            {
                                (item as bpHoleTie).ShowHoleTieDelayBlack = false;
                            }
                            if ((item is bpHole) && !item.Deleted)
                            {
                                (item as bpHole).ShowSurfaceDelayBlack = false;
                            }
                        }

                        mDocSettings.Document.Update();
                    }
                }
            }
            catch
            {
                // Any exception, including one from restore, is reported as a PDF failure for this
                // file.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.PrintingErrorCannotPDFError + " " + filename,
                                                                Properties.Resources.PrintingErrorCannotPDFError,
                                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }


    }
}
