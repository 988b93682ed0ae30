/*
 * Shows the X/Y timing zones in a grid and lets the user edit the selected zone's border colour,
 * text height and text rotation. The grid is bound through a binding source to a one-table data
 * set. UpdateZoneDataFromDocumentSettings rebuilds that table from the document settings' zone
 * list and keeps each zone object in the ZoneObject column. When the binding source's current row
 * moves, ActiveObject is set, which fills the detail panel and reapplies the hole display filter.
 * Grid and panel edits are written straight to the zone with undo recording switched off, and then
 * the document is updated and redrawn.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.Forms
{
  /// <summary>
  /// Maintenance window for the X/Y timing zones.
  /// </summary>
  public partial class formXYZonesMaintenance : formBaseAnalysisObjectForm
  {
    #region Object Properties
    /// <summary>
    /// Setting this refreshes the detail panel; a null value leaves the panel showing the previous
    /// zone, because SetActiveObjectPanel only acts on a non-null object.
    /// </summary>
    public object ActiveObject
    {
      get { return mActiveObject; }
      set
      {
        mActiveObject = value;
        SetActiveObjectPanel();
      }
    }
    private object mActiveObject = null;
    #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    public formXYZonesMaintenance()
		{
      mBaseObjectType = typeof(classXYZonesMaintenance);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // The order of these four items is the index order the switch in
      // comboBoxHolesToBeDisplayed_SelectedIndexChanged relies on: 0 all holes, 1 unassigned, 2
      // selected zone's holes, 3 unassigned plus selected zone's. Selecting index 0 here sends no
      // command while the grid has no current row.
      comboBoxHolesToBeDisplayed.Items.Clear();
      comboBoxHolesToBeDisplayed.Items.Add(Properties.Resources.XYZoneMaintActListAllHoles );
      comboBoxHolesToBeDisplayed.Items.Add(Properties.Resources.XYZoneMaintActListUnasHoles);
      comboBoxHolesToBeDisplayed.Items.Add(Properties.Resources.XYZoneMaintActListHolesForSelZone);
      comboBoxHolesToBeDisplayed.Items.Add(Properties.Resources.XYZoneMaintActListUnalAndSelHoles);
      comboBoxHolesToBeDisplayed.SelectedIndex = 0;
    }
		#endregion

    #region Private Methods
    private void SetActiveObjectPanel()
    {
      if (mActiveObject != null)
      {
        // The active object is expected to be a bpXYZone; every panel field below is read from it.
        bpXYZone activeObject = mActiveObject as bpXYZone;

        //Have a zone object, update the Zone details
        labelZoneDetails.Text = activeObject.ZoneId.ToString() + " - " + activeObject.ZoneName;

        // The combo box gets a clone with its own palette, so editing in the box does not touch
        // the zone's colour directly; the zone changes only when ValueChanged copies the value
        // back.
        vdColor zoneBorderColour = (vdColor)activeObject.Colour.Clone();
        zoneBorderColour.Palette = new vdPalette();
        comboBoxVdColorZoneBorderColour.Value = zoneBorderColour;

        ultraNumericEditorTextHeight.Value = activeObject.TextHeight;
        ultraNumericEditorTextRotation.Value = activeObject.TextRotationDegrees;

        // Zone id 0 cannot be deleted, so the delete button is disabled for it.
        if (activeObject.ZoneId == 0)
          buttonDeleteSelectedZone.Enabled = false;
        else
          buttonDeleteSelectedZone.Enabled = true;

        //Show all relevant holes
        comboBoxHolesToBeDisplayed_SelectedIndexChanged(this, new EventArgs());
      }
    }

    /// <summary>
    /// Zone commands are forwarded only while the document's zone maintenance mode is on; otherwise
    /// the request is dropped without notice.
    /// </summary>
    private void OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand command, object obj)
    {
      if (Globals.ActiveDocumentSettings.DocumentSettings.XYZonesMaintenance.InMode)
      {
        Globals.ActiveDocumentSettings.DocumentSettings.XYZonesMaintenance.ProcessCommand(command, obj);
      }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Rebuilds the grid rows from the document's zones and restores the selected row by index when
    /// resetSelection is false. For example, with 5 rows and position 3, rebuilding to 2 rows makes
    /// 3 out of range, so position falls back to 0. With resetSelection true, or with no previous
    /// rows, the position is always 0.
    /// </summary>
    public void UpdateZoneDataFromDocumentSettings(bpDocumentSettings docSettings, bool resetSelection)
    {
      int position = -1;

      if (resetSelection == false)
      {
        //Have to get grid position before dataset rebuilding because the position changes
        if (dataSetZones.Tables[0].Rows.Count > 0)
        {
          if (bindingSourceZones.Position >= 0)
          {
            position = bindingSourceZones.Position;
          }
        }
      }

      //Use dataset to rebuild the content of the datagridview
      dataSetZones.Clear();
      DataRow dataRow;

      // Values are stored by column index, so the COLUMN_INDEX constants must keep matching the
      // order of the table's columns: ZoneId, ZoneName, Visible, HoleCount, ZoneObject.
      foreach (bpXYZone XYZone in docSettings.XYZonesMaintenance.XYTimingZones)
      {
        dataRow = dataSetZones.Tables[0].NewRow();

        dataRow[COLUMN_INDEX_ZONE_ID] = XYZone.ZoneId;
        dataRow[COLUMN_INDEX_ZONE_NAME] = XYZone.ZoneName;
        dataRow[COLUMN_INDEX_ZONE_VISIBLE] = XYZone.ZoneNormalVisibility;
        dataRow[COLUMN_INDEX_ZONE_HOLE_COUNT] = XYZone.CurrentHoleCountDisplay;
        dataRow[COLUMN_INDEX_ZONE_OBJECT] = XYZone;

        dataSetZones.Tables[0].Rows.Add(dataRow);
      }

      //Have to call the .Update to ensure the dataset view is in sync with the datagridview
      dataGridViewZones.Update();

      //Set the position of the display to the previous current position (as best we can)
      if (position >= 0)
      {
        if (position < dataGridViewZones.Rows.Count)
        {
          //nothing to do, stay in same position
        }
        else
        {
          position = 0;
        }
      }
      else
      {
        position = 0;
      }

      // This guard skips setting the position when the rebuilt grid is empty.
      if (position >= 0 && position < dataGridViewZones.Rows.Count)
        bindingSourceZones.Position = position;
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Writes a committed edit to the Visible or ZoneName column back to the zone object held in
    /// the ZoneObject cell of that row. Undo is disabled around the setter, and PopEnable sits in
    /// finally so recording is restored even if the setter throws.
    /// </summary>
    private void dataGridViewZones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
      {
        bpXYZone objectData;
        bpDocumentSettings docSettings;

        if (dataGridViewZones.Columns[e.ColumnIndex].DataPropertyName == "Visible")
        {
          objectData = (bpXYZone)dataGridViewZones.Rows[e.RowIndex].Cells[COLUMN_INDEX_ZONE_OBJECT].Value;

          if (objectData != null)
          {
            docSettings = bpDocumentSettings.GetDocumentSettingsObject(objectData.Document);

            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
              objectData.ZoneNormalVisibility = (bool)dataGridViewZones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            finally
            {
              docSettings.Document.UndoHistory.PopEnable();
            }


            objectData.Document.Update();
            objectData.Document.Redraw(true);
          }
        }
        else if (dataGridViewZones.Columns[e.ColumnIndex].DataPropertyName == "ZoneName")
        {
          objectData = (bpXYZone)dataGridViewZones.Rows[e.RowIndex].Cells[COLUMN_INDEX_ZONE_OBJECT].Value;

          if (objectData != null)
          {
            docSettings = bpDocumentSettings.GetDocumentSettingsObject(objectData.Document);

            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
              objectData.ZoneName = (string)dataGridViewZones.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            }
            finally
            {
              docSettings.Document.UndoHistory.PopEnable();
            }

            objectData.Document.Update();
            objectData.Document.Redraw(true);
          }
        }
      }
    }

    /// <summary>
    /// Rejects a zone name that is null, empty or whitespace only. Setting e.Cancel after the
    /// message keeps the cell in edit mode until a real name is entered.
    /// </summary>
    private void dataGridViewZones_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
      {
        if (dataGridViewZones.Columns[e.ColumnIndex].DataPropertyName == "ZoneName")
        {
          bool bCancel = false;

          if (e.FormattedValue != null)
          {
            if (((string)e.FormattedValue).Trim().Length == 0)
            {
              bCancel = true;
            }
          }
          else
          {
            bCancel = true;
          }

          if (bCancel)
          {
            MessageBox.Show(BLASTPlanSystem.Properties.Resources.XYZoneMainZoneNameMustBeSet);
            e.Cancel = true;
          }
        }
      }
    }

    /// <summary>
    /// Ending the edit when a Visible checkbox is clicked commits the value at once, so
    /// CellValueChanged updates the zone on the click instead of when the cell is left.
    /// </summary>
    private void dataGridViewZones_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
      {
        if (dataGridViewZones.Columns[e.ColumnIndex].DataPropertyName == "Visible")
        {
          dataGridViewZones.EndEdit();
        }
      }
    }

    private void buttonAddZone_Click(object sender, EventArgs e)
    {
      OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.AddNew, null);
    }

    private void buttonDeleteSelectedZone_Click(object sender, EventArgs e)
    {
      // Passes the zone object of the grid's current row as the target of the delete command.
      OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.Delete, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
    }

    private void buttonAddHolesToZone_Click(object sender, EventArgs e)
    {
      // Passes the current row's zone to the command that adds the selected holes to it.
      OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.AddSelectedHoles, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
    }

    private void bindingSourceZones_CurrentChanged(object sender, EventArgs e)
    {
      if (bindingSourceZones.Current is DataRowView) // Mono: Current is not a row while the empty list is bound
      {
        //Have valid zone
        ActiveObject = (bpXYZone)((DataRowView)bindingSourceZones.Current).Row[COLUMN_INDEX_ZONE_OBJECT];
      }

    }

    /// <summary>
    /// Copies the chosen colour into the zone's existing colour object, so the zone keeps its own
    /// instance. The zone is then updated before the document, so the redraw shows the new border
    /// colour.
    /// </summary>
    private void comboBoxVdColorZoneBorderColour_ValueChanged(object sender, EventArgs e)
    {
      if (ActiveObject != null)
      {
        bpXYZone activeObject = ActiveObject as bpXYZone;

        //Set the Colour
        bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(activeObject.Document);

        docSettings.Document.UndoHistory.PushEnable(false);
        try
        {
          activeObject.Colour.CopyFrom((vdColor)comboBoxVdColorZoneBorderColour.Value);
        }
        finally
        {
          docSettings.Document.UndoHistory.PopEnable();
        }

        //Update
        activeObject.Update();
        activeObject.Document.Update();
        activeObject.Document.Redraw(true);
      }
    }

    /// <summary>
    /// Sends the filter command that matches the combo box index, with the current row's zone as
    /// the argument. Nothing is sent when there is no current row or the index is outside 0 to 3.
    /// </summary>
    private void comboBoxHolesToBeDisplayed_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (dataGridViewZones.CurrentRow != null)
      {
        switch (comboBoxHolesToBeDisplayed.SelectedIndex)
        {
          case 0: //Show All Holes
            OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.ShowAllHoles, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
            break;
          case 1: //Show Only Unassigned Holes
            OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.ShowOnlyUnassignedHoles, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
            break;
          case 2: //Show Only Current Zone Holes
            OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.ShowOnlyZoneHoles, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
            break;
          case 3: //Show Only Unassigned and Current Zone Holes
            OnProcessCommandRequest(classXYZonesMaintenance.eXYZonesMaintenanceCommand.ShowOnlyUnassignedAndZoneHoles, dataGridViewZones.CurrentRow.Cells[COLUMN_INDEX_ZONE_OBJECT].Value);
            break;
        }
      }
    }

    /// <summary>
    /// Enter commits the text height as if the editor had been left and then reselects the text for
    /// further typing. The cast runs first, so a value that is not a double ends in the empty catch
    /// without committing anything.
    /// </summary>
    private void ultraNumericEditorTextHeight_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // the keypress event gives you the ASCII numeric value of the character, not it's textual value
        if (e.KeyChar == '\r')
        {
          double dblCurrentValue = (double)ultraNumericEditorTextHeight.Value;
          ultraNumericEditorTextHeight_Leave(this, new System.EventArgs());
          TextHeightClickOrEnter(this, new System.EventArgs());
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Writes the editor's value to the zone's text height; the designer limits it to 0.5 through
    /// 1000 with one decimal place. A failed cast or setter is ignored by the inner catch, but the
    /// zone and document are still updated and redrawn.
    /// </summary>
    private void ultraNumericEditorTextHeight_Leave(object sender, EventArgs e)
    {
      bpXYZone activeObject = ActiveObject as bpXYZone;

      //Set the Text height
      bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(activeObject.Document);

      docSettings.Document.UndoHistory.PushEnable(false);
      try
      {
        try
        {
          activeObject.TextHeight = (double)ultraNumericEditorTextHeight.Value;
        }
        catch
        {
        }
      }
      finally
      {
        docSettings.Document.UndoHistory.PopEnable();
      }

      //Update
      activeObject.Update();
      activeObject.Document.Update();
      activeObject.Document.Redraw(true);
    }

    /// <summary>
    /// Handles both Click and Enter on the height editor, so any new typing replaces the whole
    /// value.
    /// </summary>
    private void TextHeightClickOrEnter(object sender, EventArgs e)
    {
      ultraNumericEditorTextHeight.SelectAll();
    }

    /// <summary>
    /// Does the same as the height handler for rotation: Enter commits the value through the Leave
    /// handler and then reselects the text.
    /// </summary>
    private void ultraNumericEditorTextRotation_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // the keypress event gives you the ASCII numeric value of the character, not it's textual value
        if (e.KeyChar == '\r')
        {
          double dblCurrentValue = (double)ultraNumericEditorTextRotation.Value;
          ultraNumericEditorTextRotation_Leave(this, new System.EventArgs());
          RotationClickOrEnter(this, new System.EventArgs());
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Writes the editor's value to the zone's text rotation in degrees; the designer limits it to
    /// 0 through 360 with one decimal place. Failures in the setter are swallowed, and the zone and
    /// document are still updated and redrawn.
    /// </summary>
    private void ultraNumericEditorTextRotation_Leave(object sender, EventArgs e)
    {
      bpXYZone activeObject = ActiveObject as bpXYZone;

      //Set the Text Rotation
      bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(activeObject.Document);

      docSettings.Document.UndoHistory.PushEnable(false);
      try
      {
        try
        {
          activeObject.TextRotationDegrees = (double)ultraNumericEditorTextRotation.Value;
        }
        catch
        {
        }
      }
      finally
      {
        docSettings.Document.UndoHistory.PopEnable();
      }

      //Update
      activeObject.Update();
      activeObject.Document.Update();
      activeObject.Document.Redraw(true);
    }

    /// <summary>
    /// Handles both Click and Enter on the rotation editor, so any new typing replaces the whole
    /// value.
    /// </summary>
    private void RotationClickOrEnter(object sender, EventArgs e)
    {
      ultraNumericEditorTextRotation.SelectAll();
    }

    #endregion

    /// <summary>
    /// Wired to the grid's CellLeave event in the designer; it takes no action.
    /// </summary>
    private void dataGridViewZones_CellLeave(object sender, DataGridViewCellEventArgs e)
    {

    }
  }
}
