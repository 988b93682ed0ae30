/*
 * Runs a docked tool window of eight product buttons, from which the user picks one hole-tie
 * product; mSelectedIndex records which button is checked, and ProductButton_Click unchecks the
 * others whenever a button with a product is chosen. Products are assigned by drag and drop. A
 * drop that comes from the wider product selection puts a product on a button, and can also
 * rewrite matching hole ties in the active drawing. A drag between this window's own buttons moves
 * or swaps products. Clicks, drops and clears are copied into the active document's settings by
 * SaveSettingsToDocument, and RestoreDataFromArray loads them back. When no valid selection
 * remains, SetDefaultSelection checks the first button that holds a product.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    public partial class formHoleTieProductSelectionWindow : formToolWindow
    {
        #region public members
        /// <summary>
        /// HasSelectedProduct is true whenever mSelectedIndex points at a button; the three
        /// Selected getters below return an empty string when nothing is selected, otherwise they
        /// read the selected button's ids at the moment of the call.
        /// </summary>
        public bool HasSelectedProduct { get { return (mSelectedIndex != -1); } }
        public string SelectedProductRangeId { get { string retval = ""; if (mSelectedIndex != -1) { retval = mButtonArray[mSelectedIndex].ProductRangeId; } return retval; } }
        public string SelectedProductTypeId { get { string retval = ""; if (mSelectedIndex != -1) { retval = mButtonArray[mSelectedIndex].ProductTypeId; } return retval; } }
        public string SelectedProductId { get { string retval = ""; if (mSelectedIndex != -1) { retval = mButtonArray[mSelectedIndex].ProductId; } return retval; } }
        #endregion

        #region private members
        /// <summary>
        /// This field stores the index of the selected product button.
        /// </summary>
        private int mSelectedIndex = -1;

        /// <summary>
        /// Maps indexes 0 to 7 onto the designer buttons; this order is the order saved into the
        /// document's product array and the index mSelectedIndex refers to, and the slots stay null
        /// until the constructor fills them.
        /// </summary>
        BLASTPlanSystem.CustomControls.componentProductButton[] mButtonArray = new BLASTPlanSystem.CustomControls.componentProductButton[8];
        #endregion

        #region constructors and destructors
        public formHoleTieProductSelectionWindow()
        {
            // InitializeComponent must run first because the button fields are null until it
            // creates them; every loop in this class assumes all eight slots are filled, so adding
            // a button means changing the array size, these assignments and each hard-coded 8.
            InitializeComponent();
            mButtonArray[0] = componentProductButton1;
            mButtonArray[1] = componentProductButton2;
            mButtonArray[2] = componentProductButton3;
            mButtonArray[3] = componentProductButton4;
            mButtonArray[4] = componentProductButton5;
            mButtonArray[5] = componentProductButton6;
            mButtonArray[6] = componentProductButton7;
            mButtonArray[7] = componentProductButton8;
        }
        #endregion

        /// <summary>
        /// This method is called to save the product button settings into an
        /// array to be serialized with the document settings.
        /// </summary>
        /// <param name="prodArray"></param>
        /// <param name="selectedIndex"></param>
        public void SaveDataToArray(BLASTPlanSystem.Globals.HoleTieProduct[] prodArray, ref int selectedIndex)
        {
            // prodArray is indexed from 0 to 7 directly, so it must hold at least eight elements;
            // selectedIndex is only overwritten for a checked button, so when none is checked the
            // caller's starting value is what remains.
            for (int ii = 0; ii < 8; ii++)
            {
                SaveComponentSetting(prodArray, ref selectedIndex, ii);
            }
        }

        /// <summary>
        /// Copies one button's set flag and three ids into the array element at the same index, and
        /// reports that index if the button is checked.
        /// </summary>
        private void SaveComponentSetting(BLASTPlanSystem.Globals.HoleTieProduct[] prodArray, ref int selectedIndex, int index)
        {
            //Save the prodArray data
            BLASTPlanSystem.Globals.HoleTieProduct arrayItem = prodArray[index];
            arrayItem.IsSet = mButtonArray[index].IsProductSet;
            arrayItem.ProductRangeId = mButtonArray[index].ProductRangeId;
            arrayItem.ProductTypeId = mButtonArray[index].ProductTypeId;
            arrayItem.ProductId = mButtonArray[index].ProductId;

            //Determine the selected ID
            if (mButtonArray[index].Checked)
            {
                // Because the loop runs upward, a later checked button would overwrite an earlier
                // one, so the highest checked index wins.
                selectedIndex = index;
            }
        }

        /// <summary>
        /// This method is called to restore the product button settings from an array.
        /// </summary>
        /// <param name="prodArray"></param>
        /// <param name="selectedIndex"></param>
        public void RestoreDataFromArray(BLASTPlanSystem.Globals.HoleTieProduct[] prodArray, int selectedIndex)
        {
            // Clearing the selection first means it is still -1 after the loop only if no restored
            // button both matched selectedIndex and held a product.
            mSelectedIndex = -1;
            for (int ii = 0; ii < 8; ii++)
            {
                RestoreComponentSetting(prodArray, selectedIndex, ii);
            }

            if (mSelectedIndex == -1)
            {
                // Example: the saved selectedIndex is 5 but slot 5 has IsSet false, so
                // mSelectedIndex stays -1 and the first button that holds a product is clicked,
                // which also saves the settings again.
                SetDefaultSelection();
            }
        }

        private void RestoreComponentSetting(BLASTPlanSystem.Globals.HoleTieProduct[] prodArray, int selectedIndex, int index)
        {
            BLASTPlanSystem.Globals.HoleTieProduct arrayItem = prodArray[index];
            // Set entries get their ids and tooltip through SetProductButtonData; unset entries
            // are emptied, unchecked and given a blank tooltip so that nothing left over from a
            // previous document remains.
            if (arrayItem.IsSet == true)
            {
                SetProductButtonData(mButtonArray[index], arrayItem.ProductRangeId, arrayItem.ProductTypeId, arrayItem.ProductId);

                //Check the status of the checkbox
                mButtonArray[index].Checked = false;
                // IsProductSet is tested after the ids are assigned, so an entry flagged as set
                // whose ids do not give the button a product is not selected even when it is the
                // saved index.
                if (index == selectedIndex && mButtonArray[index].IsProductSet == true)
                {
                    mButtonArray[index].Checked = true;
                    mSelectedIndex = index;
                }
            }
            else
            {
                mButtonArray[index].ProductRangeId = "";
                mButtonArray[index].ProductTypeId = "";
                mButtonArray[index].ProductId = "";
                mButtonArray[index].SetProduct();
                mButtonArray[index].Checked = false;
                toolTip1.SetToolTip(mButtonArray[index], "");
            }
        }

        /// <summary>
        /// Calls SetProduct on every button without touching ids, Checked, tooltips or the
        /// selection; the body is the same as RefreshData.
        /// </summary>
        public void ResetProductData()
        {
            for (int ii = 0; ii < 8; ii++)
            {
                mButtonArray[ii].SetProduct();
            }
        }

        /// <summary>
        /// Wired to the form's Click, and also called directly by MouseDown and
        /// SetDefaultSelection. For a button sender the selection is cleared first; a button with a
        /// product becomes the only checked one and its index is found by reference in
        /// mButtonArray, while an empty button is only unchecked, leaving the selection at -1.
        /// </summary>
        private void ProductButton_Click(object sender, EventArgs e)
        {
            if (sender is BLASTPlanSystem.CustomControls.componentProductButton)
            {
                mSelectedIndex = -1;
                if ((sender as BLASTPlanSystem.CustomControls.componentProductButton).IsProductSet == true)
                {
                    // Walks the panel's controls rather than mButtonArray; both hold the same
                    // eight buttons, so every other button ends unchecked.
                    foreach (Control ctrl in flowLayoutPanel1.Controls)
                    {
                        if(ctrl is BLASTPlanSystem.CustomControls.componentProductButton)
                        {
                            if (ctrl != sender)
                            {
                                (ctrl as BLASTPlanSystem.CustomControls.componentProductButton).Checked = false;
                            }
                        }
                    }
                    (sender as BLASTPlanSystem.CustomControls.componentProductButton).Checked = true;
                    for (int ii = 0; ii < 8; ii++)
                    {
                        if (sender == (object)mButtonArray[ii])
                        {
                            mSelectedIndex = ii;
                            break;
                        }
                    }
                }
                else
                {
                    (sender as BLASTPlanSystem.CustomControls.componentProductButton).Checked = false;
                }
                // Saves even when an empty button was clicked, so the cleared selection reaches
                // the document before the fallback below picks a new one.
                SaveSettingsToDocument();
            }

            // When the form itself is the sender, mSelectedIndex is not reset, so this fallback
            // only acts if nothing was selected already. The nested call from SetDefaultSelection
            // always passes a button holding a product, so it sets an index and does not recurse
            // again; example: clicking empty button 3 while button 1 holds a product moves the
            // selection to button 1.
            if (mSelectedIndex == -1)
            {
                SetDefaultSelection();
            }
        }

        /// <summary>
        /// Scans from index 0 upward and clicks only the first button holding a product; if none
        /// holds one, nothing happens and the selection stays -1.
        /// </summary>
        private void SetDefaultSelection()
        {
            for (int ii = 0; ii < 8; ii++)
            {
                if (mButtonArray[ii].IsProductSet == true)
                {
                    ProductButton_Click(mButtonArray[ii], new EventArgs());
                    return;
                }
            }
        }


        private void formHoleTieProductSelectionWindow_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the view menu's item checked while this window is not hidden, and unchecked
            // while it is hidden.
            BLASTPlanSystem.Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(BLASTPlanSystem.Commands.eCommand.CommandViewHideTieProductSelection, !this.IsHidden);
        }

        /// <summary>
        /// The tooltip is read from the button's ToolTip property only after the three ids are
        /// assigned. This method changes neither Checked nor the selection and does not save, so
        /// callers save themselves.
        /// </summary>
        public void SetProductButtonData(BLASTPlanSystem.CustomControls.componentProductButton productButton, string rangeId, string typeId, string productId)
        {
            productButton.ProductRangeId = rangeId;
            productButton.ProductTypeId = typeId;
            productButton.ProductId = productId;
            toolTip1.SetToolTip(productButton, productButton.ToolTip);
        }

        /// <summary>
        /// Handles three kinds of drop, according to DropOrigin and whether the target already
        /// holds a product; disabled buttons ignore every drop.
        /// </summary>
        private void ProductSelectionControl_DragDrop(object sender, DragEventArgs e)
        {
            if (sender is BLASTPlanSystem.CustomControls.componentProductButton
                && (sender as BLASTPlanSystem.CustomControls.componentProductButton).Enabled == true)
            {
                if (e.Data != null && e.Data.GetDataPresent(typeof(BLASTPlanSystem.Misc.ProductDataDragDrop)))
                {
                    var dropData = (BLASTPlanSystem.Misc.ProductDataDragDrop)e.Data.GetData(typeof(BLASTPlanSystem.Misc.ProductDataDragDrop)); // Mono keeps no Serializable format
                    var targetControl = (BLASTPlanSystem.CustomControls.componentProductButton)sender;
                    // A drop from the product selection source; needToChangeExisting decides
                    // whether the target button is overwritten and the settings are saved.
                    if (dropData != null && dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.ProductSelection)
                    {
                        bool needToChangeExisting = false;
                        // If the target already holds a product, replacement is considered only
                        // when no button, the target included, holds the dropped product, so
                        // duplicates are never created.
                        if (targetControl.IsProductSet == true)
                        {
                            bool isTargetReplaceable = true;
                            for (int ii = 0; ii < 8; ii++)
                            {
                                if (mButtonArray[ii].ProductRangeId == dropData.ProductRangeId
                                    && mButtonArray[ii].ProductTypeId == dropData.ProductTypeId
                                    && mButtonArray[ii].ProductId == dropData.ProductId)
                                {
                                    isTargetReplaceable = false;
                                    break;
                                }
                            }
                            if (isTargetReplaceable == true)
                            {
                                // With no drawing window active, needToChangeExisting stays false
                                // and the occupied target keeps its product.
                                BLASTPlanSystem.Forms.formMDIDrawing mdiForm = (BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild as BLASTPlanSystem.Forms.formMDIDrawing);
                                if (mdiForm != null)
                                {
                                    VectorDraw.Professional.vdObjects.vdDocument dwgDoc = mdiForm.vdScrollableControlBase.BaseControl.ActiveDocument;
                                    bool anyExisting = false;
                                    // Looks through the active layout for hole ties that use the
                                    // target button's current product, to see whether replacing it
                                    // affects the drawing.
                                    foreach (VectorDraw.Professional.vdPrimaries.vdFigure fig in dwgDoc.ActiveLayOut.Entities)
                                    {
                                        if (fig is BLASTPlanSystem.DrawingObjects.bpHoleTie)
                                        {
                                            BLASTPlanSystem.DrawingObjects.bpHoleTie ht = (fig as BLASTPlanSystem.DrawingObjects.bpHoleTie);
                                            if (ht.ProductData.ProductRangeId == targetControl.ProductRangeId
                                                && ht.ProductData.ProductTypeId == targetControl.ProductTypeId
                                                && ht.ProductData.ProductId == targetControl.ProductId)
                                            {
                                                anyExisting = true;
                                            }
                                        }
                                    }

                                    // The prompt shows the old and new product ids. Yes rewrites
                                    // every matching tie and then changes the button; No changes
                                    // only the button and leaves ties on the old product; Cancel,
                                    // which is also the result of closing the box, changes
                                    // nothing.
                                    if (anyExisting == true)
                                    {
                                        var result = MessageBox.Show(this, string.Format(BLASTPlanSystem.Properties.Resources.HoleTieProdSelChangeTieMsg, 
                                            targetControl.ProductRangeId + " " + targetControl.ProductTypeId + " " + targetControl.ProductId,
                                            dropData.ProductRangeId + " " + dropData.ProductTypeId + " " + dropData.ProductId),
                                            BLASTPlanSystem.Properties.Resources.HoleTieProdSelChangeTieCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                        if (result == DialogResult.Yes)
                                        {
                                            foreach (VectorDraw.Professional.vdPrimaries.vdFigure fig in dwgDoc.ActiveLayOut.Entities)
                                            {
                                                if (fig is BLASTPlanSystem.DrawingObjects.bpHoleTie)
                                                {
                                                    BLASTPlanSystem.DrawingObjects.bpHoleTie ht = (fig as BLASTPlanSystem.DrawingObjects.bpHoleTie);
                                                    if (ht.ProductData.ProductRangeId == targetControl.ProductRangeId
                                                        && ht.ProductData.ProductTypeId == targetControl.ProductTypeId
                                                        && ht.ProductData.ProductId == targetControl.ProductId)
                                                    {
                                                        ht.ProductData.ProductRangeId = dropData.ProductRangeId;
                                                        ht.ProductData.ProductTypeId = dropData.ProductTypeId;
                                                        ht.ProductData.ProductId = dropData.ProductId;
                                                        // Each rewritten tie reloads its product data and
                                                        // updates before the drawing is redrawn below.
                                                        ht.ForceDataReload();
                                                        ht.Update();
                                                    }
                                                }
                                            }
                                            // Runs once after all ties are rewritten, not per tie,
                                            // followed by a single redraw of the document.
                                            BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.Document);
                                            dwgDoc.Redraw(true);

                                            needToChangeExisting = true;
                                        }
                                        else if (result == DialogResult.No)
                                        {
                                            needToChangeExisting = true;
                                        }
                                        else if (result == DialogResult.Cancel)
                                        {
                                            needToChangeExisting = false;
                                        }

                                    }
                                    else
                                    {
                                        needToChangeExisting = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty target takes the product unless some button already holds
                            // it; for example, dropping the product already on button 2 onto empty
                            // button 5 changes nothing.
                            needToChangeExisting = true;
                            for (int ii = 0; ii < 8; ii++)
                            {
                                if (mButtonArray[ii].ProductRangeId == dropData.ProductRangeId
                                    && mButtonArray[ii].ProductTypeId == dropData.ProductTypeId
                                    && mButtonArray[ii].ProductId == dropData.ProductId)
                                {
                                    needToChangeExisting = false;
                                    break;
                                }
                            }
                        }

                        if (needToChangeExisting == true)
                        {
                            if (targetControl != null)
                            {
                                // targetControl comes from a sender that passed the type check
                                // above.
                                SetProductButtonData(targetControl, dropData.ProductRangeId, dropData.ProductTypeId, dropData.ProductId);
                            }

                            SaveSettingsToDocument();
                        }
                    }
                    else if (dropData != null && dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.HoleTieProductSelection
                        && targetControl.IsProductSet == false)
                    {
                        SetProductButtonData(targetControl, dropData.ProductRangeId, dropData.ProductTypeId, dropData.ProductId);

                        for (int ii = 0; ii < 8; ii++)
                        {
                            // The target is skipped by reference because it now carries the same
                            // ids as the source being searched for.
                            if ((object)mButtonArray[ii] != (object)targetControl
                                && mButtonArray[ii].ProductRangeId == dropData.ProductRangeId
                                && mButtonArray[ii].ProductTypeId == dropData.ProductTypeId
                                && mButtonArray[ii].ProductId == dropData.ProductId)
                            {
                                // Because MouseDown clicks a button before starting its drag, the
                                // dragged button is normally the checked one, so the selection
                                // usually follows the product; for example, checked button 2
                                // dropped on empty button 6 leaves mSelectedIndex at 5.
                                bool wasChecked = mButtonArray[ii].Checked;

                                mButtonArray[ii].ProductRangeId = string.Empty;
                                mButtonArray[ii].ProductTypeId = string.Empty;
                                mButtonArray[ii].ProductId = string.Empty;
                                mButtonArray[ii].Checked = false;
                                mButtonArray[ii].SetProduct();
                                toolTip1.SetToolTip(mButtonArray[ii], "");

                                if (wasChecked == true)
                                {
                                    targetControl.Checked = true;
                                    mSelectedIndex = Array.IndexOf(mButtonArray, targetControl);
                                }
                                break;
                            }
                        }

                        SaveSettingsToDocument();
                    }
                    else if (dropData != null && dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.HoleTieProductSelection
                        && targetControl.IsProductSet == true )
                    {
                        // A drop onto an occupied button swaps the two products; dropping a button
                        // onto one holding the same product does nothing.
                        if (targetControl.ProductRangeId != dropData.ProductRangeId
                        || targetControl.ProductTypeId != dropData.ProductTypeId
                        || targetControl.ProductId != dropData.ProductId)
                        {
                            // The target's old ids are kept here because SetProductButtonData
                            // overwrites them, and the source button receives them. Example:
                            // button 1 holding A dropped on button 4 holding B leaves button 4
                            // with A and checked, and button 1 with B and unchecked.
                            string tgtRangeId = targetControl.ProductRangeId;
                            string tgtTypeId = targetControl.ProductTypeId;
                            string tgtId = targetControl.ProductId;
                            SetProductButtonData(targetControl, dropData.ProductRangeId, dropData.ProductTypeId, dropData.ProductId);

                            for (int ii = 0; ii < 8; ii++)
                            {
                                if ((object)mButtonArray[ii] != (object)targetControl
                                    && mButtonArray[ii].ProductRangeId == dropData.ProductRangeId
                                    && mButtonArray[ii].ProductTypeId == dropData.ProductTypeId
                                    && mButtonArray[ii].ProductId == dropData.ProductId)
                                {
                                    bool wasChecked = mButtonArray[ii].Checked;
                                    SetProductButtonData(mButtonArray[ii], tgtRangeId, tgtTypeId, tgtId);
                                    mButtonArray[ii].Checked = false;
                                    if (wasChecked == true)
                                    {
                                        targetControl.Checked = true;
                                        mSelectedIndex = Array.IndexOf(mButtonArray, targetControl);
                                    }
                                    break;
                                }
                            }

                            SaveSettingsToDocument();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the cursor effect to None by default and to Link for the drops that DragDrop acts
        /// on: any drop from the product selection source, a drop from this window onto an empty
        /// button, or one onto a button with a different product. Product selection drops can still
        /// end with no change, for example when the product is a duplicate.
        /// </summary>
        private void ProductSelectionControl_DragOver(object sender, DragEventArgs e)
        {
            if (sender is BLASTPlanSystem.CustomControls.componentProductButton
                && (sender as BLASTPlanSystem.CustomControls.componentProductButton).Enabled == true)
            {
                e.Effect = DragDropEffects.None;
                if (e.Data != null && e.Data.GetDataPresent(typeof(BLASTPlanSystem.Misc.ProductDataDragDrop)))
                {
                    var dropData = (BLASTPlanSystem.Misc.ProductDataDragDrop)e.Data.GetData(typeof(BLASTPlanSystem.Misc.ProductDataDragDrop)); // Mono keeps no Serializable format
                    if (dropData != null)
                    {
                        if (dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.ProductSelection
                            || ((sender as BLASTPlanSystem.CustomControls.componentProductButton).IsProductSet == false && dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.HoleTieProductSelection))
                        {
                            e.Effect = DragDropEffects.Link;
                        }
                        else
                        {
                            if ((sender as BLASTPlanSystem.CustomControls.componentProductButton).IsProductSet == true && dropData.DropOrigin == BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.HoleTieProductSelection)
                            {
                                var ctrl = (sender as BLASTPlanSystem.CustomControls.componentProductButton);
                                if (ctrl.ProductRangeId != dropData.ProductRangeId
                                || ctrl.ProductTypeId != dropData.ProductTypeId
                                || ctrl.ProductId != dropData.ProductId)
                                {
                                    e.Effect = DragDropEffects.Link;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // All eight buttons share this menu, so SourceControl tells which one was
            // right-clicked; the menu is cancelled for empty buttons, so Clear is only offered
            // when there is a product to remove.
            if ((sender as ContextMenuStrip).SourceControl is BLASTPlanSystem.CustomControls.componentProductButton)
            {
                if ((((sender as ContextMenuStrip).SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).IsProductSet == false)
                {
                    e.Cancel = true;
                }
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The owner of the clicked item is the shared menu, whose SourceControl is the button
            // being cleared.
            ContextMenuStrip menuTemp = (ContextMenuStrip)(sender as ToolStripMenuItem).Owner;
            if (menuTemp.SourceControl is BLASTPlanSystem.CustomControls.componentProductButton)
            {
                // Checked must be read before it is cleared below, otherwise it would always be
                // false.
                bool wasChecked = ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).Checked;
                ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).ProductRangeId = string.Empty;
                ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).ProductTypeId = string.Empty;
                ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).ProductId = string.Empty;
                ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).Checked = false;
                ((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton).SetProduct();
                toolTip1.SetToolTip(((menuTemp.SourceControl) as BLASTPlanSystem.CustomControls.componentProductButton), "");

                // Clearing the selected button passes the selection to the first remaining button
                // with a product, which saves through ProductButton_Click; the save after it then
                // runs in every case.
                if (wasChecked == true)
                {
                    mSelectedIndex = -1;
                    SetDefaultSelection();
                }
                SaveSettingsToDocument();
            }
        }

        private void ProductSelectionControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press on an enabled button acts, and the button is selected at once,
            // before any drag starts.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (sender is BLASTPlanSystem.CustomControls.componentProductButton)
                {
                    BLASTPlanSystem.CustomControls.componentProductButton prodButton = sender as BLASTPlanSystem.CustomControls.componentProductButton;
                    if (prodButton.Enabled == true)
                    {
                        ProductButton_Click(sender, new EventArgs());
                        if (prodButton.IsProductSet == true)
                        {
                            // Only buttons holding a product start a drag. The Link effect and the
                            // HoleTieProductSelection origin are what DragOver and DragDrop look
                            // for to treat it as a move or swap within this window. DoDragDrop
                            // does not return until the drag ends.
                            var dragObject = new BLASTPlanSystem.Misc.ProductDataDragDrop();
                            dragObject.DropOrigin = BLASTPlanSystem.Misc.ProductDataDragDrop.DropOriginType.HoleTieProductSelection;
                            dragObject.ProductRangeId = prodButton.ProductRangeId;
                            dragObject.ProductTypeId = prodButton.ProductTypeId;
                            dragObject.ProductId = prodButton.ProductId;
                            prodButton.DoDragDrop(dragObject, DragDropEffects.Link);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when a setting is modified to serialize all data to 
        /// the current DocumentSettings instance.
        /// </summary>
        private void SaveSettingsToDocument()
        {
            // The array and index are written only while the active child window is a
            // formMDIDrawing; otherwise the change stays only in the buttons.
            BLASTPlanSystem.Forms.formMDIDrawing mdiForm = (Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild as BLASTPlanSystem.Forms.formMDIDrawing);
            if (mdiForm != null)
            {
                // Starts at 0, so when no button is checked, index 0 is what gets stored as the
                // selected product.
                int selectedIndex = 0;
                SaveDataToArray(Globals.ActiveDocumentSettings.DocumentSettings.HoleTieProductsArray, ref selectedIndex);
                Globals.ActiveDocumentSettings.DocumentSettings.HoleTieProductSelectedIndex = selectedIndex;
            }
        }

        private void formHoleTieProductSelectionWindow_EnabledChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < 8; ii++)
            {
                // Copies the window's enabled state onto each button, which matters because
                // MouseDown, DragOver and DragDrop all ignore disabled buttons.
                mButtonArray[ii].Enabled = this.Enabled;
            }
        }

        internal void RefreshData()
        {
            for (int ii = 0; ii < 8; ii++)
            {
                // Calls SetProduct on each button and leaves ids, the selection, tooltips and
                // document settings as they were.
                mButtonArray[ii].SetProduct();
            }
        }
    }
}
