/*
 * Edits the length rules of one charge standard through a grid bound to a filtered, start-sorted
 * view of the ChargeStandardLengthRule table, and redraws a preview drawing whenever the current
 * grid item changes. The caller must set ChargeStandardDataSet first, because ChargeStandardId
 * only applies its filter and sort when a dataset is present, and new rows are stamped with
 * whatever id is current. Grid events keep lengths contiguous, so each row starts where the
 * previous row ends. They validate edited cells, shift later rows after an edit, and re-chain
 * starts after a delete. Dataset events cascade a length's deletion to its decks and primers and
 * report every row change to subscribers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Render;
using VectorDraw.Professional.vdCollections;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ActionUtilities.ActionTools;
using VectorDraw.Professional.Actions.ActionTools;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlChargeStandardList : UserControl
    {
        #region ~Local Types
        /// <summary>
        /// Signature for edit requests; the argument is the drawing object of the length that was
        /// double-clicked, or the length that owns a double-clicked deck.
        /// </summary>
        public delegate void DelegateChargeStandardLengthEditRequest(bpChargeStandardLengthEdit chargeStandardLengthEditObject);
        #endregion
 
        #region ~Public Events
        /// <summary>
        /// Raised from the drawing's double-click handler, only when a length or deck figure is
        /// found under the cursor.
        /// </summary>
        public event DelegateChargeStandardLengthEditRequest OnChargeStandardEditRequest;
        /// <summary>
        /// Raised after every committed change to any ChargeStandardLengthRule row, including the
        /// rows that the grid shifts automatically after an edit or delete.
        /// </summary>
        public event ChargeStandardGlobals.DelegateChargeStandardDataChanged OnChargeStandardDataChanged;
        #endregion

        #region ~Constants
        /// <summary>
        /// Horizontal spacing in drawing units between successive length previews: the first is
        /// drawn at x = 0, the second at x = 40, the third at x = 80.
        /// </summary>
        private const double LENGTH_RULE_DISPLAY_POSITON_OFFSET = 40;
        #endregion

        #region ~Locals
        /// <summary>
        /// Cell whose edit failed validation; the deactivate, key-up and mouse-up handlers put
        /// focus back on it and leave edit mode, then clear it.
        /// </summary>
        private UltraGridCell mBadLengthCell = null;
        /// <summary>
        /// Set in BeforeCellUpdate only when a first-row LengthStart passes validation, and
        /// consumed and cleared in AfterCellUpdate, so it applies only to that one cell update.
        /// </summary>
        private bool mUpdateLengthEndWithLengthStart = false;
        private DSChargeStandard mChargeStandardDataSet = null;
        /// <summary>
        /// Assigning a dataset rebinds the grid's binding source to its ChargeStandardLengthRule
        /// table and hooks the table events; assigning null changes nothing else.
        /// </summary>
        public DSChargeStandard ChargeStandardDataSet
        {
            get { return mChargeStandardDataSet;}
            set
            {
                mChargeStandardDataSet = value;
                // Register data table events after bindingsource has been assigned dataset
                if (mChargeStandardDataSet != null)
                {
                    // The binding source is repointed before the table events are hooked, so the
                    // grid shows the caller's dataset rather than the design-time one.
                    bindingSourceChargeStandardLengthRule.DataSource = mChargeStandardDataSet;
                    bindingSourceChargeStandardLengthRule.DataMember = mChargeStandardDataSet.ChargeStandardLengthRule.TableName; 
                    // New rows get their charge standard id, next length rule id and default start
                    // from ChargeStandardLengthRule_TableNewRow.
                    mChargeStandardDataSet.ChargeStandardLengthRule.TableNewRow +=
                        new DataTableNewRowEventHandler(ChargeStandardLengthRule_TableNewRow);
                    mChargeStandardDataSet.ChargeStandardLengthRule.RowDeleting +=
                        new DataRowChangeEventHandler(ChargeStandardLengthRule_RowDeleting);
                    mChargeStandardDataSet.ChargeStandardLengthRule.RowChanged +=
                        new DataRowChangeEventHandler(ChargeStandardLengthRule_RowChanged);
                }
            }
        }
        
        private long mChargeStandardId = -1;
        /// <summary>
        /// Selects which charge standard the grid shows; it has an effect only if
        /// ChargeStandardDataSet was set earlier.
        /// </summary>
        public long ChargeStandardId
        {
            get { return mChargeStandardId; }
            // Set the binding source as the charge standard is determined by the caller
            set 
            { 
                mChargeStandardId = value; 
                if(mChargeStandardDataSet!=null)
                {
                    // The filter is built as the CSID column name, an equals sign and the id, so
                    // an id of 7 keeps only rows whose CSID is 7.
                    bindingSourceChargeStandardLengthRule.Filter = 
                        mChargeStandardDataSet.ChargeStandardLengthRule.CSIDColumn.ColumnName + "=" + mChargeStandardId.ToString();
                    // Sorting by LengthStart makes grid row order match length order, which the
                    // row-shifting handlers and ValidateLengths rely on when they pair grid row
                    // indexes with binding-source positions.
                    bindingSourceChargeStandardLengthRule.Sort =
                        mChargeStandardDataSet.ChargeStandardLengthRule.LengthStartColumn.ColumnName;
                    // After rebinding, LengthStart stays editable only in the first row.
                    SetEditColumnsForSubsequentLengths();
                }
            }
        }

        /// <summary>
        /// Passed to each length's drawing object on redraw; changing it has no visible effect
        /// until the preview is rebuilt.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
        public ChargeStandardGlobals.eChargeStandardPrimerType ChargeStandardPrimerType
        {
            get { return mChargeStandardPrimerType; }
            set { mChargeStandardPrimerType = value; }
        }
        
        /// <summary>
        /// Passed to each length's drawing object on redraw, like the primer type above.
        /// </summary>
        private GlobalDefines.eMeasurementUnits mMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
        public GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            get { return mMeasurementUnits; }
            set { mMeasurementUnits = value; }
        }
       #endregion
        
        #region ~Dataset Events
        /// <summary>
        /// Runs before a length row is deleted and deletes its decks and their primers from the
        /// same dataset, matched on CSID and CSLRID (and CSLRDID for primers).
        /// </summary>
        private void ChargeStandardLengthRule_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // The ids are read before any child is deleted, while the length row still holds its
            // current values.
            long chargeStandardId = ((DSChargeStandard.ChargeStandardLengthRuleRow)e.Row).CSID;
            long chargeStandardLengthRuleId = ((DSChargeStandard.ChargeStandardLengthRuleRow)e.Row).CSLRID;
            // Delete lower level records also
            DataView chargeStandardLengthRuleDeckDataView = new DataView(
                mChargeStandardDataSet.ChargeStandardLengthRuleDeck,
                mChargeStandardDataSet.ChargeStandardLengthRuleDeck.CSIDColumn.ColumnName + " = " + chargeStandardId.ToString()
                + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeck.CSLRIDColumn.ColumnName + " = " + chargeStandardLengthRuleId.ToString(),
                "",
                DataViewRowState.CurrentRows);
            if (chargeStandardLengthRuleDeckDataView != null)
            {
                // Iterates from the end because a deleted row drops out of a CurrentRows view,
                // which would shift the indexes of rows not yet visited.
                for (int deckIndex = (chargeStandardLengthRuleDeckDataView.Count - 1); deckIndex >= 0; deckIndex--)
                {
                    DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow =
                        (DSChargeStandard.ChargeStandardLengthRuleDeckRow)chargeStandardLengthRuleDeckDataView[deckIndex].Row;
                    DataView chargeStandardLengthRuleDeckPrimerDataView = new DataView(
                        mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer,
                        mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSIDColumn.ColumnName + " = " + chargeStandardId.ToString()
                        + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSLRIDColumn.ColumnName + " = " + chargeStandardLengthRuleId.ToString()
                        + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn.ColumnName + " = " + deckRow.CSLRDID.ToString(),
                        "",
                        DataViewRowState.CurrentRows);
                    if (chargeStandardLengthRuleDeckPrimerDataView != null)
                    {
                        // Primers are removed backwards for the same reason, before their deck is
                        // deleted.
                        for (int deckPrimerIndex = (chargeStandardLengthRuleDeckPrimerDataView.Count - 1);
                            deckPrimerIndex >= 0; deckPrimerIndex--)
                        {
                            chargeStandardLengthRuleDeckPrimerDataView[deckPrimerIndex].Row.Delete();
                        }
                    }
                    // The deck goes only after all of its primers matching the three ids are gone.
                    deckRow.Delete();
                }
            }
        }

        /// <summary>
        /// Fills the keys of a newly created length row: CSID comes from ChargeStandardId, and
        /// CSLRID is one more than the largest current CSLRID in that standard.
        /// </summary>
        private void ChargeStandardLengthRule_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            long newChargeStandardLengthRuleId = 0;
            // Sorted ascending by CSLRID over current rows only, so the last entry holds the
            // largest live id; rows already deleted are not counted.
            DataView lengthsDataView = new System.Data.DataView(mChargeStandardDataSet.ChargeStandardLengthRule,
                mChargeStandardDataSet.ChargeStandardLengthRule.CSIDColumn.ColumnName + " = " + mChargeStandardId.ToString(),
                mChargeStandardDataSet.ChargeStandardLengthRule.CSLRIDColumn.ColumnName,
                DataViewRowState.CurrentRows);
            // With existing ids 1, 2 and 4 the last view row gives 4, and the new id becomes 5;
            // with no rows the id starts from 0.
            if (lengthsDataView != null && lengthsDataView.Count > 0)
            {
                // Get the last row ID, sorted in ascending order so the last row is what we want.
                newChargeStandardLengthRuleId = (long)lengthsDataView[lengthsDataView.Count - 1].Row[mChargeStandardDataSet.ChargeStandardLengthRule.CSLRIDColumn.ColumnName];
            }
            // This increment turns the largest existing id into the next free one, and gives 1
            // when the standard has no lengths.
            newChargeStandardLengthRuleId++;

            // Set the new row's CSID column to the current charge standard's ID
            e.Row[mChargeStandardDataSet.ChargeStandardLengthRule.CSIDColumn.ColumnName] = mChargeStandardId;
            // Set the new row's CSLRID column to the new charge length rule ID
            e.Row[mChargeStandardDataSet.ChargeStandardLengthRule.CSLRIDColumn.ColumnName] = newChargeStandardLengthRuleId;
            // Default length start of 0.5 metres
            e.Row[mChargeStandardDataSet.ChargeStandardLengthRule.LengthStartColumn.ColumnName] = 0.5;
        }
       
        /// <summary>
        /// Fires for every committed row change in the length table, whether it came from the user
        /// or from the automatic shifting of later rows.
        /// </summary>
        private void ChargeStandardLengthRule_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Tell OnChargeStandardDataChanged subscribers changes need to be updated
            if (OnChargeStandardDataChanged != null)
            {
                OnChargeStandardDataChanged();
            }
        }

        #endregion

        #region ~Constructor
        /// <summary>
        /// Builds the designer layout, then applies the toolbar images, preview options and
        /// localised grid captions.
        /// </summary>
        public UserControlChargeStandardList()
        {
            InitializeComponent();
            // Initialise toolbars
            SetupToolstripItems();

            // Some extra initialisations on top of the standard drawing control
            userControlBaseDBvdDocument1.ScrollableControl.ShowLayoutPopupMenu = false;
            // The preview shows only the model space, so the layout tab and its popup menu are
            // turned off.
            userControlBaseDBvdDocument1.ScrollableControl.SetShowLayoutTab(false);

            // Set the colum header text
            ultraGridChargeStandardLengths.DisplayLayout.Bands[0].Columns["LengthStart"].Header.Caption
                 = Properties.Resources.UCSLGridLengthStartHeader;
            ultraGridChargeStandardLengths.DisplayLayout.Bands[0].Columns["LengthEnd"].Header.Caption
                 = Properties.Resources.UCSLGridLengthEndHeader;

            // Set "Add Row" Button Text
            ultraGridChargeStandardLengths.DisplayLayout.Bands[0].AddButtonCaption
                = Properties.Resources.UCSLGridAddLengthButtonText;
        }
        #endregion
	
        #region ~Methods

        /// <summary>
        /// Public entry point for callers to rebuild the preview after changing the data or display
        /// settings.
        /// </summary>
        public void RefreshData()
        {
            // Re-display the current charge standard length instance
            SetChargeLengthsDisplayFromData();
        }

        /// <summary>
        /// Clears the drawing and recreates one length preview per current row of the selected
        /// standard, laid out left to right in LengthStart order.
        /// </summary>
        private void SetChargeLengthsDisplayFromData()
        {
            // Layout is suspended while entities are added, and resumed in the finally block even
            // if creating an entity throws.
            userControlBaseDBvdDocument1.SuspendLayout();
            try
            {
                // Each call starts a fresh document, so earlier previews are removed rather than
                // duplicated.
                SetupNewDocument(userControlBaseDBvdDocument1.ActiveDocument);
                // Uses the same CSID filter and LengthStart sort as the grid, so the drawing order
                // matches the grid order.
                DataView chargeStandardLengthViews = new System.Data.DataView(mChargeStandardDataSet.ChargeStandardLengthRule,
                    mChargeStandardDataSet.ChargeStandardLengthRule.CSIDColumn.ColumnName + " = " + mChargeStandardId.ToString(),
                    mChargeStandardDataSet.ChargeStandardLengthRule.LengthStartColumn.ColumnName,
                    DataViewRowState.CurrentRows);
                if (chargeStandardLengthViews != null)
                {
                    // Advanced by the offset after every drawn length, so the lengths never
                    // overlap at the same origin.
                    double xPosition = 0;
                    foreach (DataRowView chargeStandardLengthView in chargeStandardLengthViews)
                    {
                        DSChargeStandard.ChargeStandardLengthRuleRow chargeStandardLengthRuleRow =
                            (DSChargeStandard.ChargeStandardLengthRuleRow)chargeStandardLengthView.Row;
                        if (chargeStandardLengthRuleRow != null)
                        {
                            bpChargeStandardLengthEdit chargeStandardLengthEditObject =
                                bpChargeStandardLengthEdit.CreateChargeStandardEditFromDataRow(userControlBaseDBvdDocument1.ActiveDocument,
                                mChargeStandardDataSet,
                                chargeStandardLengthRuleRow,
                                mChargeStandardPrimerType, mMeasurementUnits);
                            // Move to the offset position
                            chargeStandardLengthEditObject.Origin = new gPoint(xPosition, 0);
                            // Update runs only after Origin is set, so the entity is refreshed at
                            // its offset position before its primer positions are rationalised.
                            chargeStandardLengthEditObject.Update();
                            chargeStandardLengthEditObject.RationalisePrimerPositions();
                            xPosition += LENGTH_RULE_DISPLAY_POSITON_OFFSET;
                        }
                    }
                }
            }
            finally
            {
                // After the rebuild, the view zooms to the extents of all previews and redraws,
                // whether or not the loop completed.
                userControlBaseDBvdDocument1.ResumeLayout();
                userControlBaseDBvdDocument1.ActiveDocument.ZoomExtents();
                userControlBaseDBvdDocument1.ActiveDocument.Update();
                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
            }
        }
        #endregion

        #region ~Local Methods
        /// <summary>
        /// Sets the zoom button icons from icon resources and their tooltips from menu captions
        /// with the ampersand removed by StripMenuAmpersandFromString.
        /// </summary>
        private void SetupToolstripItems()
        {
            toolStripButtonZoomIn.Image = BLASTPlanSystem.Properties.Resources.EditZoomIn.ToBitmap();
            toolStripButtonZoomIn.ToolTipText = BLASTPlanSystem.Misc.classHelperFunctions.
                 StripMenuAmpersandFromString(BLASTPlanSystem.Properties.Resources.MenuZoomIn);

            toolStripButtonZoomOut.Image = BLASTPlanSystem.Properties.Resources.EditZoomOut.ToBitmap();
            toolStripButtonZoomOut.ToolTipText = BLASTPlanSystem.Misc.classHelperFunctions.
                 StripMenuAmpersandFromString(BLASTPlanSystem.Properties.Resources.MenuZoomOut);
            
            toolStripButtonZoomExtents.Image = BLASTPlanSystem.Properties.Resources.EditZoomExtents.ToBitmap();
            toolStripButtonZoomExtents.ToolTipText = BLASTPlanSystem.Misc.classHelperFunctions.
                 StripMenuAmpersandFromString(BLASTPlanSystem.Properties.Resources.MenuZoomExtents);
            
            toolStripButtonZoomPan.Image = BLASTPlanSystem.Properties.Resources.EditZoomPan.ToBitmap();
            toolStripButtonZoomPan.ToolTipText = BLASTPlanSystem.Misc.classHelperFunctions.
                 StripMenuAmpersandFromString(BLASTPlanSystem.Properties.Resources.MenuZoomPan);
        }

        /// <summary>
        /// The zoom buttons forward directly to the drawing control and do not touch the data.
        /// </summary>
        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomIn();
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomOut();
        }

        private void toolStripButtonZoomExtents_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomExtents();
        }

        private void toolStripButtonZoomPan_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomPan();
        }

        /// <summary>
        /// Resets a document for the preview and adds two layers: one for the lengths, made active,
        /// and one for decks and detonators.
        /// </summary>
        private void SetupNewDocument(vdDocument doc)
        {
            // New discards all existing entities and layers before the settings and layers below
            // are reapplied.
            doc.New();
            doc.ShowUCSAxis = false;
            doc.RenderMode = vdRender.Mode.Wire3d;
            doc.RenderingQuality = vdRender.RenderingQualityMode.HighQuality;
            doc.EnableAutoFocus = true;
            doc.EnableActiveLayerFrozen = true;
            doc.ExplodeCustomObjectsOnSave = false;
            // Mouse wheel zoom uses the factor from GetMouseWheelZoomFactor instead of the
            // document default.
            doc.MouseWheelZoomScale = classHelperFunctions.GetMouseWheelZoomFactor();
            doc.EnableToolTips = false;
            // Marked unmodified so that building the preview does not count as a user change to
            // the drawing.
            doc.IsModified = false;
            vdLayer chargeStandardDefaultLayer = doc.Layers.Add(ChargeStandardGlobals.eChargeStandardEditLayers.ChargeStandardLayer.ToString());
            vdLayer chargeStandardDeckAndDetonatorLayer = doc.Layers.Add(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());
            chargeStandardDefaultLayer.Lock = false;
            chargeStandardDefaultLayer.Frozen = false;
            // The deck and detonator layer is locked but not frozen, so its entities stay visible
            // while the drawing's own editing tools cannot change them.
            chargeStandardDeckAndDetonatorLayer.Lock = true;
            chargeStandardDeckAndDetonatorLayer.Frozen = false;
            doc.ActiveLayer = chargeStandardDefaultLayer;
        }

        /// <summary>
        /// Raised on a change of current row or of a value in it; the whole preview is rebuilt from
        /// the dataset each time.
        /// </summary>
        private void bindingSourceChargeStandardLengthRule_CurrentItemChanged(object sender, EventArgs e)
        {
            SetChargeLengthsDisplayFromData();
            // Ultragrid losing focus bug fix
            ultraGridChargeStandardLengths.Focus();
        }

        /// <summary>
        /// Picks the entity under the cursor within the render pick size and raises an edit request
        /// for the length it belongs to.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnControlMouseDoubleClick(MouseEventArgs e, ref bool cancel)
        {
            if (userControlBaseDBvdDocument1.ActiveDocument != null)
            {
                vdDocument doc = userControlBaseDBvdDocument1.ActiveDocument;
                Point relativeControlPos = new Point(e.X, e.Y);
                // Point coordinates are the mouse position within the control, as
                // GetEntityFromPoint expects for the active layout.
                vdFigure foundFigure = doc.ActiveLayOut.GetEntityFromPoint
                    (relativeControlPos, doc.ActiveLayOut.Render.GlobalProperties.PickSize, false);
                if (foundFigure != null && foundFigure.Deleted == false)
                {
                    // Double click may be over a charge standard length or over one of its decks; in both
                    // cases the length's bpChargeStandardLengthEdit object is supplied to the edit request.
                    if (foundFigure is bpChargeStandardLengthEdit)
                    {
                        if (OnChargeStandardEditRequest!= null)
                        {
                            OnChargeStandardEditRequest((bpChargeStandardLengthEdit)foundFigure);
                        }
                    }
                    // A deck figure is resolved to its owning length through
                    // ChargeStandardLengthEditObject, so subscribers always receive a length
                    // object.
                    if (foundFigure is bpChargeStandardLengthEditDeck)
                    {
                        if (OnChargeStandardEditRequest != null)
                        {
                            OnChargeStandardEditRequest(((bpChargeStandardLengthEditDeck)foundFigure).ChargeStandardLengthEditObject);
                        }
                    }
                }
            }
        }
        #endregion

        #region ~Charge Length Grid
        /// <summary>
        /// Stops the user from entering LengthStart on the add row once lengths exist, since
        /// InitializeRow fills that start from the previous length's end.
        /// </summary>
        private void ultraGridChargeStandardLengths_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // The test is Rows.Count greater than 1, so the first length ever added keeps an
            // editable start.
            if (e.Cell.Column.Key == "LengthStart" 
                && e.Cell.Row.IsAddRow == true && ultraGridChargeStandardLengths.Rows.Count > 1)
            {
                // So user can't edit it if we autofill LengthStart from last LengthEnd
                e.Cell.Activation = Activation.Disabled;
            }
        }

        /// <summary>
        /// Only the first row's LengthStart is editable; every later start is NoEdit because it is
        /// derived from the previous row's end.
        /// </summary>
        private void SetEditColumnsForSubsequentLengths()
        {
            // So user can't edit it if we autofill LengthStart from last LengthEnd
            for (int index = 0; index<ultraGridChargeStandardLengths.Rows.Count;index++)
            {
                if (index == 0)
                {
                    ultraGridChargeStandardLengths.Rows[index].Cells["LengthStart"].Activation
                        = Activation.AllowEdit;
                }
                else
                {
                    ultraGridChargeStandardLengths.Rows[index].Cells["LengthStart"].Activation
                        = Activation.NoEdit;
                }
            }
        }


        /// <summary>
        /// Seeds values on the template add row: it chains a new length onto the last one, or gives
        /// the very first length 0.5 to 10.5.
        /// </summary>
        private void ultraGridChargeStandardLengths_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // The code treats the row at Rows.Count - 2 as the last existing length, with the add
            // row itself last in the collection. Like the first length, it is seeded only on first
            // initialisation, so reinitialising the add row keeps the end the user typed.
            if (e.ReInitialize == false && ultraGridChargeStandardLengths.Rows.Count>1 && e.Row.IsAddRow == true)
            {
                // Start the new length at the end of the previous length rather than at the default
                // length start, as lengths may not update with the default when multiple new segments are added
                e.Row.Cells["LengthStart"].Value
                    = ultraGridChargeStandardLengths.Rows[ultraGridChargeStandardLengths.Rows.Count - 2].Cells["LengthEnd"].Value;
                e.Row.Cells["LengthStart"].Activation
                    = Activation.NoEdit;
                // New lengths default to 10 long, so a previous end of 20.5 gives a new row of
                // 20.5 to 30.5.
                e.Row.Cells["LengthEnd"].Value
                    = (double)e.Row.Cells["LengthStart"].Value + 10d;
                // Focus moves to LengthEnd because the start of this row is not editable.
                ultraGridChargeStandardLengths.ActiveCell =
                    e.Row.Cells["LengthEnd"];
            }
            else if (e.ReInitialize == false && ultraGridChargeStandardLengths.Rows.Count == 1 && e.Row.IsAddRow == true)
            {
                // Applies only on first initialisation of the sole add row, so reinitialising it
                // does not overwrite values the user has typed.
                e.Row.Cells["LengthStart"].Value
                    = 0.5;
                e.Row.Cells["LengthEnd"].Value
                    = 10.5;
            }
        }

        /// <summary>
        /// After a committed edit to an existing row, shifts every later row so it starts at the
        /// previous row's end while keeping its own length.
        /// </summary>
        private void ultraGridChargeStandardLengths_AfterRowUpdate(object sender, RowEventArgs e)
        {
            // Add-row commits are skipped because InitializeRow has already chained the new row
            // onto the previous one.
            if (e.Row.IsAddRow == false)
            {
                ultraGridChargeStandardLengths.SuspendLayout();
                try
                {
                    // Modify subsequent rows so they come after the end of this one
                    int updateRowIndex = e.Row.Index;
                    // Starts from the edited row; each pass moves currentRow down one row, so the
                    // shift cascades to the end of the grid.
                    UltraGridRow currentRow = ultraGridChargeStandardLengths.Rows[updateRowIndex];
                    // Iterate subsequent rows
                    for (int rowIndex = (updateRowIndex + 1); rowIndex < ultraGridChargeStandardLengths.Rows.Count; rowIndex++)
                    {
                        UltraGridRow nextRow = ultraGridChargeStandardLengths.Rows[rowIndex];
                        // Difference between the new previous end and this row's old start; it is
                        // added to this row's end so its length stays the same.
                        double rowLength = (double)currentRow.Cells["LengthEnd"].Value
                            - (double)nextRow.Cells["LengthStart"].Value;
                        // Example: row 0 end changed from 10.5 to 12.5 with row 1 at 10.5 to 20.5
                        // gives rowLength 2, so row 1 becomes 12.5 to 22.5.
                        nextRow.Cells["LengthStart"].Value
                            = currentRow.Cells["LengthEnd"].Value;
                        nextRow.Cells["LengthEnd"].Value
                            = (double)nextRow.Cells["LengthEnd"].Value + rowLength;
                        // Update the row
                        nextRow.Update();
                        // Update the current row
                        currentRow = nextRow;
                    }
                }
                finally
                {
                    // Layout resumes even if a cast or an update in the loop throws.
                    ultraGridChargeStandardLengths.ResumeLayout();
                }
                // So user can't edit it if we autofill LengthStart from last LengthEnd
                SetEditColumnsForSubsequentLengths();
            }
        }

        /// <summary>
        /// Validates a cell before the grid commits it, and on failure cancels the edit and records
        /// the cell for the refocus handlers.
        /// </summary>
        private void ultraGridChargeStandardLengths_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            // Cleared on every update so a flag left over from an earlier cell cannot trigger the
            // automatic LengthEnd in AfterCellUpdate.
            mUpdateLengthEndWithLengthStart = false;
            // The first row, or the sole add row of an empty grid, is the only place where
            // LengthStart can be edited, so both columns are checked here.
            if (e.Cell.Row.Index == 0 ||
                (ultraGridChargeStandardLengths.Rows.Count == 1 && e.Cell.Row.IsAddRow == true)
               )
            {
                if (e.Cell.Column.Key == "LengthStart")
                {
                    if (!ValidateLengths(e, true))
                    {
                        e.Cancel = true;
                        mBadLengthCell = e.Cell;
                    }
                    else
                    {
                        try
                        {
                            // The flag is set only when the new value converts to double; if the
                            // cast throws, the update proceeds without the automatic end length.
                            double newLengthStart = (double)e.NewValue;
                            mUpdateLengthEndWithLengthStart = true;
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // A LengthEnd edit on the first row is checked against that row's start.
                    if (!ValidateLengths(e, true))
                    {
                        e.Cancel = true;
                        mBadLengthCell = e.Cell;
                    }
                }
            }
            else if (e.Cell.Column.Key == "LengthEnd")
            {
                // In later rows only LengthEnd can change, because their LengthStart cells are
                // NoEdit.
                if (!ValidateLengths(e, true))
                {
                    e.Cancel = true;
                    mBadLengthCell = e.Cell;
                }
            }
        }

        // Prevent edit if cell is first is less than 0.5metres
        // and length start and length end cannot be equal
        private bool ValidateLengths(BeforeCellUpdateEventArgs e, bool showMessage)
        {
            // Returns false, optionally after a message box, when the edited value breaks a length
            // rule; it clears mBadLengthCell first, so callers set it after the call.
            bool valid = true;
            UltraGridCell currentCell = e.Cell;
            mBadLengthCell = null;
            double cellValue = 0;
            bool lengthStartValid = false;
            double lengthEndValue = 0;
            bool lengthEndValid = false;
            // For a start edit, the new value is the start and the row's stored LengthEnd is the
            // end; for an end edit, the reverse is used.
            if (e.Cell.Column.Key == "LengthStart")
            {
                try
                {
                    // The cast throws when the value is null, DBNull or not a boxed double, and
                    // the matching flag stays false.
                    cellValue = (double)e.NewValue;
                    lengthStartValid = true;
                }
                catch
                {
                    lengthStartValid = false;
                }
                try
                {
                    // The row's stored LengthEnd may still be DBNull on a new row, in which case
                    // the end is treated as unreadable.
                    lengthEndValue = (double)currentCell.Row.Cells["LengthEnd"].Value;
                    lengthEndValid = true;
                }
                catch
                {
                    lengthEndValid = false;
                }
            }
            // The second block mirrors the first: the new value is the end and the stored
            // LengthStart is the start.
            if (e.Cell.Column.Key == "LengthEnd")
            {
                try
                {
                    lengthEndValue = (double)e.NewValue;
                    lengthEndValid = true;
                }
                catch
                {
                    lengthEndValid = false;
                }
                try
                {
                    cellValue = (double)e.Cell.Row.Cells["LengthStart"].Value;
                    lengthStartValid = true;
                }
                catch
                {
                    lengthStartValid = false;
                }
            }
            // If either value could not be read as a double, no rule is checked and the method
            // returns true.
            if (lengthStartValid && lengthEndValid)
            {
                if (e.Cell.Column.Key == "LengthStart")
                {
                        // A new first length only has to start at 0.5 or more.
                        if (e.Cell.Row.IsAddRow)
                        {
                            if (cellValue < 0.5)
                            {
                                if (showMessage == true)
                                {
                                    MessageBox.Show(Properties.Resources.UCCSLStartLengthMustBeGreaterMsg
                                        + 0.5.ToString());
                                }
                                valid = false;
                            }
                        }
                        else
                        {
                            // Get the existing deck component that comprises the length
                            DSChargeStandard.ChargeStandardLengthRuleRow chargeStandardLengthRule
                                =  ((DSChargeStandard.ChargeStandardLengthRuleRow)((System.Data.DataRowView)
                                    bindingSourceChargeStandardLengthRule[e.Cell.Row.Index]).Row);
                            // The rule row is found through the binding source at the grid row's
                            // index, which matches only because both use the same filter and
                            // LengthStart sort.
                            if (chargeStandardLengthRule != null)
                            {
                                DSChargeStandard.ChargeStandardLengthRuleDeckRow[] decks =
                                    chargeStandardLengthRule.GetChargeStandardLengthRuleDeckRows();
                                int deckCount = decks.Length;
                                // Sums the fixed Length of every deck that is not a fill length;
                                // fill-length decks are counted separately below.
                                double minDeckLength = 0;
                                int resizableDeckCount = 0;
                                foreach (DSChargeStandard.ChargeStandardLengthRuleDeckRow deck in decks)
                                {
                                    if (!deck.IsFillLength)
                                    {
                                        resizableDeckCount++;
                                        minDeckLength += deck.Length;
                                    }
                                }
                                // Start length must allow 0.1 metres for each fill length deck plus the fixed deck lengths
                                double minNewLengthStart = ((deckCount - resizableDeckCount) * 0.1) + minDeckLength;
                                // Start length cannot be less than 0.5 metres
                                if (minNewLengthStart < 0.5)
                                {
                                    minNewLengthStart = 0.5;
                                }
                                // Example: three decks, one fill-length deck and two fixed decks
                                // of 1.2 and 0.8, need at least 0.1 + 2.0 = 2.1; a minimum below
                                // 0.5 becomes 0.5.
                                if (cellValue < minNewLengthStart)
                                {
                                    if (showMessage == true)
                                    {
                                        MessageBox.Show(Properties.Resources.UCCSLStartLengthMustBeGreaterMsg
                                            + Math.Round(minNewLengthStart, 1).ToString());
                                    }
                                    valid = false;
                                }
                            }
                        }
                }
                else
                {
                    // Reached only for LengthEnd edits, so an end equal to or below the start,
                    // such as 10.5 against a start of 10.5, is rejected.
                    if (cellValue >= lengthEndValue)
                    {
                        if (showMessage == true)
                        {
                            MessageBox.Show(Properties.Resources.UCCSLStartLengthMustBeLesssThanEndMsg);
                        }
                        valid = false;
                    }
                    else if (lengthEndValue <= cellValue)
                    {
                        if (showMessage == true)
                        {
                            MessageBox.Show(Properties.Resources.UCCSLEndLengthMustBeGreaterMsg);
                        }
                        valid = false;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Keeps focus on a cell that just failed validation by cancelling the deactivation and
        /// reactivating that cell.
        /// </summary>
        private void ultraGridChargeStandardLengths_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            // Deactivation of cell inside event is disallowed by Ultragrid - cancel the event, and set a flag to deal with
            // deactivation in the Ultragrid KeyUp event
            if(mBadLengthCell!=null)
            {
                // Cancelling stops the grid from leaving the cell; switching cells directly inside
                // the update event is avoided, as the comments below explain.
                e.Cancel = true;
                // Leaving edit mode after reactivating the cell discards the rejected text, so the
                // cell shows its stored value again.
                ultraGridChargeStandardLengths.ActiveCell = mBadLengthCell;
                // force the dropdown to reset the value
                ultraGridChargeStandardLengths.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode, false, false);
                // Nullify the bad control as the ultragird will now be able to handle the deactivate if permitted in future.
                mBadLengthCell = null;
            }
        }

        /// <summary>
        /// Restores the rejected cell after a keystroke, or commits the active row when Return is
        /// pressed with no pending bad cell.
        /// </summary>
        private void ultraGridChargeStandardLengths_KeyUp(object sender, KeyEventArgs e)
        {
            // Making sure ultragrid is happy with a deactivation within a cell update event is proving difficult as it
            // seems the ultragrid is caching things throughout its various events
            // There are 2 ultragrid bugs that arise from deactivating a cell  that fails validation, within a
            // cell update event :
            // 1) Grid is in an undefined state after accepting cell changes in the AfterCellUpdate event.
            // Don't accept cell changes in the AfterCellUpdate event, or work around the variable
            // state of the grid in code before accepting the cell changes.
            // 2) Provider error selecting a different Cell in the BeforeCellUpdate event
            // Selecting a different cell in the BeforeCellUpdate event can cause this error.
            // As a workaround for this issue, select the new cell in the BeforeCellDeactivate event rather than the BeforeCellUpdate event.
            if(mBadLengthCell!=null)
            {
                // The key is marked handled so the grid does not also act on it after focus has
                // been moved back.
                e.Handled = true;
                ultraGridChargeStandardLengths.ActiveCell = mBadLengthCell;
                // force the dropdown to reset the value
                ultraGridChargeStandardLengths.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode, false, false);
                // Clear the bad cell so the user doesn't get caught in a feedback loop
                mBadLengthCell = null;
            }
            // Status of flag causes problem with the ultragrid noneditable row - most noticeably when the grid
            // has 2 rows - when tabbing/pressing enter into e new row, BeforeCellUpdate isn't called - it is all messed up
            // casuing the wrong new length rows to be added - therefore, it seems wise to call the active row update method
            // whenever a user hits the return key
            else if (e.KeyCode == Keys.Return)
            {
                // on the last row, the active row IS null ...
                if (ultraGridChargeStandardLengths.ActiveRow != null)
                {
                    // Committing here raises the row-update events, including AfterRowUpdate,
                    // which shifts the later lengths.
                    ultraGridChargeStandardLengths.ActiveRow.Update();
                }
            }
        }

        /// <summary>
        /// Mouse clicks elsewhere while a rejected cell is pending put focus back on that cell and
        /// leave edit mode.
        /// </summary>
        private void ultraGridChargeStandardLengths_MouseUp(object sender, MouseEventArgs e)
        {
            // Clicking on other cells after bad cell hanging about
            if (mBadLengthCell != null)
            {
                ultraGridChargeStandardLengths.ActiveCell = mBadLengthCell;
                // force the dropdown to reset the value
                ultraGridChargeStandardLengths.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode, false, false);
                // Clear the bad cell so the user doesn't get caught in a feedback loop
                mBadLengthCell = null;
            }
        }

        /// <summary>
        /// After deletion, each remaining row from the second onward gets its start set to the
        /// previous row's end; ends are left unchanged.
        /// </summary>
        private void ultraGridChargeStandardLengths_AfterRowsDeleted(object sender, EventArgs e)
        {
            ultraGridChargeStandardLengths.SuspendLayout();
            try
            {
                // Readjust the start/end offsets of all the lengths in the charge standard after a delete
                if (ultraGridChargeStandardLengths.Rows.Count > 0)
                {
                    // Modify ALL rows offsets to reflect their new positions after the delete,
                    // only need to update from row[1] onwards
                    UltraGridRow currentRow = ultraGridChargeStandardLengths.Rows[0];
                    // Iterate subsequent rows
                    for (int rowIndex = 1; rowIndex < ultraGridChargeStandardLengths.Rows.Count; rowIndex++)
                    {
                        // Example: rows 0.5 to 10.5, 10.5 to 20.5 and 20.5 to 30.5 with the middle
                        // one deleted leave the last row as 10.5 to 30.5.
                        UltraGridRow nextRow = ultraGridChargeStandardLengths.Rows[rowIndex];
                        nextRow.Cells["LengthStart"].Value
                            = currentRow.Cells["LengthEnd"].Value;
                        // Each row is committed before moving on, so the next row reads an end
                        // that is already stored.
                        nextRow.Update();
                        currentRow = nextRow;
                    }
                }
            }
            finally
            {
                ultraGridChargeStandardLengths.ResumeLayout();
            }
        }
        #endregion

	    #region ~ Helper Methods for GUI to prevent direct selection
	
	    /// <summary>
	    /// Cancels the active command action
	    /// </summary>
	    public void CancelActions()
	    {
	        // Cancels whatever command action the preview document is running; nothing happens
	        // when there is no active document.
	        if ((userControlBaseDBvdDocument1.ActiveDocument != null))
	        {
		        userControlBaseDBvdDocument1.ActiveDocument.CommandAction.Cancel();
            }
        }

	    #endregion

	    /// <summary>
	    /// Gives a first length whose start was just accepted a LengthEnd of start + 10, so 2.5
	    /// becomes 2.5 to 12.5.
	    /// </summary>
	    private void ultraGridChargeStandardLengths_AfterCellUpdate(object sender, CellEventArgs e)
	    {
		    // Uses end length if we don't specify one - so charge standards are created faster
		    if (e.Cell.Column.Key=="LengthStart" && mUpdateLengthEndWithLengthStart)
		    {
                e.Cell.Row.Cells["LengthEnd"].Value
                    = (double)e.Cell.Value + 10d;
		    }
		    // Cleared unconditionally so the automatic end applies only to the one update that
		    // BeforeCellUpdate approved.
		    mUpdateLengthEndWithLengthStart = false;
	    }
    }
}
