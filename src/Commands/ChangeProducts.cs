/*
 * Lets the user reassign the product identifiers (range, type and id) on selected hole ties and
 * holes through a product selection dialog. Each command wraps its work in one undo group, then
 * refreshes the blast set list and redraws. When licensed, holes with a charge standard in use are
 * left unchanged and a warning is shown. If the selection holds no holes, a repeating mode starts
 * where holes are picked one by one with a custom action; during picking the action can step
 * through products of the same range and type, ordered by DelayNominal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Datasets;
using VectorDraw.Professional.Control;
using VectorDraw.Actions;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Commands
{
    class ChangeProducts
    {
        /// <summary>
        /// Works on the grip selection of the active drawing window and does nothing when the
        /// active MDI child is not a formMDIDrawing.
        /// </summary>
        public static void ChangeTieProduct(vdDocument doc)
        {
            formMDIDrawing frm = Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (frm != null)
            {
                ChangeHoleTieProduct(doc, frm.GetGripSelection(false));
            }
        }

        public static void ChangeHoleTieProduct(vdDocument doc, IEnumerable selection)
        {
            if (selection != null)
            {
                // The undo group is opened before the try and closed in the finally, so it is
                // always closed, even when the dialog is cancelled or an update throws.
                doc.UndoHistory.StoreUndoGroup(true, "CHANGEHOLETIEPRODUCT");
                try
                {
                    List<bpHoleTie> tiesList = new List<bpHoleTie>();
                    // An empty string means no tie has been seen yet; null means the selected ties
                    // disagree on this value.
                    String prodRangeId = String.Empty;
                    String prodTypeId = String.Empty;
                    String productId = String.Empty;

                    foreach (vdFigure fig in selection)
                    {
                        if (fig is bpHoleTie)
                        {
                            bpHoleTie tie = fig as bpHoleTie;
                            tiesList.Add(tie);
                            // Worked example: ties with ranges A, A, B give A, then A, then null.
                            // Once the value is null it stays null, because null matches neither
                            // "" nor any later id.
                            prodRangeId = (prodRangeId == "" || prodRangeId == tie.ProductData.ProductRangeId) ? tie.ProductData.ProductRangeId : null;
                            prodTypeId = (prodTypeId == "" || prodTypeId == tie.ProductData.ProductTypeId) ? tie.ProductData.ProductTypeId : null;
                            productId = (productId == "" || productId == tie.ProductData.ProductId) ? tie.ProductData.ProductId : null;
                        }
                    }

                    // With no ties selected, no dialog is shown, but the finally block still
                    // refreshes, redraws and closes the undo group.
                    if (tiesList.Count > 0)
                    {
                        // The dialog is pre-filled with the ids that all selected ties share, and
                        // null where they differ.
                        using (formProductSelect frmSelectProduct = new formProductSelect(false, prodRangeId, prodTypeId, productId, null, true))
                        {
                            if (frmSelectProduct.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // Every collected tie gets the same three ids, and Update is
                                // called after each assignment.
                                foreach (bpHoleTie holeTie in tiesList)
                                {
                                    holeTie.ProductData.ProductRangeId = frmSelectProduct.ProductRangeId;
                                    holeTie.ProductData.ProductTypeId = frmSelectProduct.ProductTypeId;
                                    holeTie.ProductData.ProductId = frmSelectProduct.ProductId;

                                    holeTie.Update();
                                }
                            }
                        }
                    }


                }
                finally
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                    doc.Redraw(true);
                    doc.UndoHistory.StoreUndoGroup(false);
                }
            }
        }

        public static void ChangeHoleProduct(vdDocument doc)
        {
            formMDIDrawing frm = Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            // This is skipped while the dynamic pick action is already active on the layout, so
            // the dynamic mode cannot start again inside itself. The form's own active document is
            // passed on, not the doc argument.
            if (frm != null && !(doc.ActiveLayOut.ActiveAction is DynamicProductAssignmentAction))
            {
                ChangeHolesProduct(frm.vdScrollableControlBase.BaseControl.ActiveDocument, frm.GetGripSelection(false));
            }
        }

        public static void ChangeHolesProduct(vdDocument doc, IEnumerable selection)
        {
            if (selection != null)
            {
                doc.UndoHistory.StoreUndoGroup(true, "CHANGEHOLEPRODUCT");
                try
                {
                    List<bpHole> holesWithOutCS = new List<bpHole>();
                    List<bpHole> holesWithCS = new List<bpHole>();
                    String prodRangeId = String.Empty;
                    String prodTypeId = String.Empty;
                    String productId = String.Empty;

                    foreach (vdFigure fig in selection)
                    {
                        if (fig is bpHole)
                        {
                          bpHole hole = fig as bpHole;
                          // The charge standard check applies only when the license flag is on;
                          // otherwise every hole goes to the editable list.
                          if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards && hole.ChargeStandardInUse)
                            {
                                holesWithCS.Add(hole);
                            }
                          else
                          {
                            holesWithOutCS.Add(hole);
                            // The shared ids are worked out over the editable holes only, using
                            // the same empty-then-null rule as for ties.
                            prodRangeId = (prodRangeId == "" || prodRangeId == hole.ProductData.ProductRangeId) ? hole.ProductData.ProductRangeId : null;
                            prodTypeId = (prodTypeId == "" || prodTypeId == hole.ProductData.ProductTypeId) ? hole.ProductData.ProductTypeId : null;
                            productId = (productId == "" || productId == hole.ProductData.ProductId) ? hole.ProductData.ProductId : null;
                          }
                        }
                    }

                    if (holesWithOutCS.Count > 0)
                    {
                        ChangeSelectedHolesProduct(holesWithOutCS, prodRangeId, prodTypeId, productId);
                    }

                    // The warning comes after the change dialog, so the editable holes have
                    // already been handled when it appears.
                    if (holesWithCS.Count > 0)
                    {
                      MessageBox.Show(Properties.Resources.CmdChangeHoleProductCSDetected, 
                                      Properties.Resources.CmdChangeHoleProductCSDetectedCaption, 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcon.Warning);
                    }

                    // This branch runs only when the selection contains no holes at all. The whole
                    // dynamic session then falls inside this command's undo group.
                    if (holesWithCS.Count == 0 && holesWithOutCS.Count == 0)
                        DynamicProductAssignment(doc);
                }
                finally
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                    doc.Redraw(true);
                    doc.UndoHistory.StoreUndoGroup(false);
                }
            }
        }

        private static void DynamicProductAssignment(vdDocument doc)
        {
            formMDIDrawing frm = (formMDIDrawing)(Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild);
            if (frm != null)
            {

                // The dialog is pre-filled with the product last chosen in this document.
                using (formProductSelect frmSelectProduct = new formProductSelect(false,
                    Globals.ActiveDocumentSettings.DocumentSettings.LastProductRangeIdSelected,
                    Globals.ActiveDocumentSettings.DocumentSettings.LastProductTypeIdSelected,
                    Globals.ActiveDocumentSettings.DocumentSettings.LastProductIdSelected,
                    null,
                    true))
                {
                    // Each accepted dialog starts a picking round. When picking ends, the dialog
                    // opens again; cancelling it ends the mode.
                    while (frmSelectProduct.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The choice is stored so that the next dialog opens on it.
                        Globals.ActiveDocumentSettings.DocumentSettings.LastProductRangeIdSelected = frmSelectProduct.ProductRangeId;
                        Globals.ActiveDocumentSettings.DocumentSettings.LastProductTypeIdSelected = frmSelectProduct.ProductTypeId;
                        Globals.ActiveDocumentSettings.DocumentSettings.LastProductIdSelected = frmSelectProduct.ProductId;

                        // Single quotes are doubled so the ids stay valid inside the
                        // DataTable.Select filter. Sorting by DelayNominal ascending gives the
                        // order that the action steps through.
                        DSProduct.ProductRow[] selectedProductRange = (DSProduct.ProductRow[])Datasets.GlobalDataSets.ProductData.Product.Select(
                                "ProductRangeId = '" + (frmSelectProduct.ProductRangeId ?? String.Empty).Replace("'", "''") + "' AND ProductTypeId = '" + (frmSelectProduct.ProductTypeId ?? String.Empty).Replace("'", "''") + "'",
                                "DelayNominal ASC");
                        DSProduct.ProductRow selectedProduct = Datasets.GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(frmSelectProduct.ProductRangeId, frmSelectProduct.ProductTypeId, frmSelectProduct.ProductId);

                        doc.Prompt(Properties.Resources.CmdActionPromptChangeProduct);

                        // The action's constructor pushes the custom cursor right away; the
                        // finally block below pops it.
                        DynamicProductAssignmentAction action = new DynamicProductAssignmentAction(frm.vdScrollableControlBase.BaseControl, selectedProductRange, selectedProduct);
                        try
                        {
                            // Holes are picked one after another until the helper returns null.
                            bpHole hole = Misc.classHelperFunctions.SelectHoleWithCustomAction(doc, action);
                            while (hole != null)
                            {
                              if(!hole.ChargeStandardInUse)
                              {
                                // action.CurrentProduct is used, not the dialog's choice, because
                                // the user may have stepped it to a neighbouring delay while
                                // picking.
                                UpdateHoleProduct(hole, action.CurrentProduct);
                                // The blast sets are refreshed and the drawing redrawn after each
                                // hole, so every assignment shows at once.
                                Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
                                doc.Redraw(true);
                              }
                              else
                              {                                 
                                 MessageBox.Show(Properties.Resources.CmdChangeHoleProductCSDetectedInHole,
                                                 Properties.Resources.CmdChangeHoleProductCSDetectedCaption,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Warning);
                              }
                                hole = Misc.classHelperFunctions.SelectHoleWithCustomAction(doc, action);
                            }
                        }
                        finally
                        {
                            // The prompt is cleared and the cursor restored even if picking
                            // throws.
                            doc.Prompt(null);
                            action.RestoreCursor();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The product row is looked up once, and that same row is applied to every editable hole.
        /// </summary>
        private static void ChangeSelectedHolesProduct(List<bpHole> holesWithOutCS, String prodRangeId, String prodTypeId, String productId)
        {
            using (formProductSelect frmSelectProduct = new formProductSelect(false, prodRangeId, prodTypeId, productId, null, true))
            {
                if (frmSelectProduct.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DSProduct.ProductRow newProduct = Datasets.GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(frmSelectProduct.ProductRangeId, frmSelectProduct.ProductTypeId, frmSelectProduct.ProductId);

                    foreach (bpHole hole in holesWithOutCS)
                    {
                      UpdateHoleProduct(hole, newProduct);
                    }
                }
            }
        }

        /// <summary>
        /// The row passed in must not be null, since its fields are read directly.
        /// </summary>
        private static void UpdateHoleProduct(bpHole hole, DSProduct.ProductRow product)
        {
          hole.ProductData.ProductRangeId = product.ProductRangeId;
          hole.ProductData.ProductTypeId = product.ProductTypeId;
          hole.ProductData.ProductId = product.ProductId;
          // Update DetonatorArray if any
          if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
          {
            // Only entry 0 of the detonator array is replaced, with a fresh product data object
            // holding the same three ids. Any other entries are left as they are.
            if (hole.DetonatorArrayDecks.Count > 0)
            {
              bpVdProductData pd = new bpVdProductData();
              pd.ProductRangeId = hole.ProductData.ProductRangeId;
              pd.ProductTypeId = hole.ProductData.ProductTypeId;
              pd.ProductId = hole.ProductData.ProductId;
              pd.Update();
              hole.DetonatorArrayProductDataList[0] = pd;
              hole.DetonatorArrayProductRangeId[0] = hole.ProductData.ProductRangeId;
              hole.DetonatorArrayProductTypeId[0] = hole.ProductData.ProductTypeId;
              hole.DetonatorArrayProductId[0] = hole.ProductData.ProductId;
            }
          }
          // Update runs last, after both the main product and the detonator array entry have been
          // set.
          hole.Update();
        }

        /// <summary>
        /// A point-getting action that carries the sorted product list and the current product, and
        /// shows the current product id on the cursor.
        /// </summary>
        public class DynamicProductAssignmentAction : ActionGetPoint
        {
          public DynamicProductAssignmentAction(VectorDrawBaseControl baseControl, DSProduct.ProductRow[] products, DSProduct.ProductRow currentProduct)
            {
                mBaseControl = baseControl;
                // The document settings hold the cursor stack that SetCursor pushes onto and
                // RestoreCursor pops from.
                mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(baseControl.ActiveDocument);
                mCurrentProduct = currentProduct;
                mCurrentProductRange = products;
                SetCursor();                
            }

            public void RestoreCursor()
            {
                mDocSettings.DocumentCursorStack.RestoreCursor(mBaseControl);
            }

            /// <summary>
            /// When pop is true, the previous cursor is restored before the new one is pushed, so
            /// changing product keeps one stack entry per action. The label is "#" followed by the
            /// ProductId.
            /// </summary>
            private void SetCursor(Boolean pop = false)
            {
                if (pop)
                {
                    RestoreCursor();
                }
            mDocSettings.DocumentCursorStack.SetNewCursor(mBaseControl, Misc.eCursorType.CursorTieNotConnected,
              String.Format("#{0}", mCurrentProduct.ProductId));
            }

            /// <summary>
            /// Example: in a list of three rows sorted by delay with the current product at index
            /// 1, increasing moves to index 2. Increasing again leaves it at 2, and the cursor is
            /// not touched. IndexOf compares references, so a current row that is not in the list
            /// gives -1 and nothing changes.
            /// </summary>
            public void ChangeDynamicProduct(Boolean increaseDelay)
            {
                int currentIndex = Array.IndexOf(mCurrentProductRange, mCurrentProduct);
                DSProduct.ProductRow productToChange = null;

                if (currentIndex >= 0)
                {
                    if (increaseDelay && currentIndex < mCurrentProductRange.Length - 1)
                    {
                        productToChange = mCurrentProductRange[currentIndex + 1];
                    }
                    else if (!increaseDelay & currentIndex > 0)
                    {
                        productToChange = mCurrentProductRange[currentIndex - 1];
                    }
                }

                if (productToChange != null)
                {
                    mCurrentProduct = productToChange;
                    SetCursor(true);
                }
            }

            /// <summary>
            /// This list is sorted by DelayNominal ascending, so a step up or down moves to the
            /// next or previous delay.
            /// </summary>
            private DSProduct.ProductRow[] mCurrentProductRange;
            private DSProduct.ProductRow mCurrentProduct;
            private VectorDrawBaseControl mBaseControl;
            private bpDocumentSettings mDocSettings;

            /// <summary>
            /// Read by the picking loop each time a hole is picked, so each hole gets whatever
            /// product is current at that moment.
            /// </summary>
            public DSProduct.ProductRow CurrentProduct
            {
                get { return mCurrentProduct; }
            }
        }
    }
}
