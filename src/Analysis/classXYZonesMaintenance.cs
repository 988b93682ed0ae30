/*
 * Manages the XY timing zones of a drawing. It caches the undeleted zone entities from the model,
 * sorted by ZoneId, and keeps their ids contiguous from 0. When ids change, it rewrites the zone
 * references held by holes and by electronic timing objects. Initiate enters the mode: it clears
 * the grip selection, saves and locks all layers except zones and holes, forces zones visible and
 * clears undo history. Shutdown reverses each of these. ProcessCommand dispatches tool-window
 * commands to add or delete zones, assign selected holes, or filter hole visibility, and zone 0
 * serves as the unassigned zone that cannot be deleted.
 */
using System;
using System.Collections.Generic;

using VectorDraw.Professional.vdObjects;
using vdRender = VectorDraw.Render;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;

namespace BLASTPlanSystem.Analysis
{
    public class classXYZonesMaintenance : AnalysisObjectBase
    {
        #region "Delegates"

        /// <summary>
        /// Signature taking a maintenance command and its argument, the same pair that
        /// ProcessCommand accepts.
        /// </summary>
        public delegate void DelegateXYZonesMaintenanceCommandFired(eXYZonesMaintenanceCommand command, object obj);

        #endregion

        #region "Enums"

        /// <summary>
        /// Commands handled by ProcessCommand; the four Show values all go to ShowHoles, which
        /// tells them apart a second time.
        /// </summary>
        public enum eXYZonesMaintenanceCommand
        {
            AddNew,
            Delete,
            AddSelectedHoles,
            ShowAllHoles,
            ShowOnlyZoneHoles,
            ShowOnlyUnassignedHoles,
            ShowOnlyUnassignedAndZoneHoles,
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Exposes the cached list instance itself; BuildXYTimingZonesList clears and refills
        /// whatever list is held here, so a replaced list is overwritten on the next rebuild.
        /// </summary>
        public List<bpXYZone> XYTimingZones
        {
            get { return mXYTimingZones; }
            set { mXYTimingZones = value; }
        }

        #endregion

        #region "Private Fields"

        /// <summary>
        /// Lock states captured in Initiate and restored in Shutdown; null means there is nothing
        /// to restore.
        /// </summary>
        private LayerSaver mSavedLayers = null;
        /// <summary>
        /// The XYZonesVisible value from before Initiate forced it true, put back by Shutdown.
        /// </summary>
        private bool mXYZonesVisibleSavedState = false;
        /// <summary>
        /// Last object given to SetActiveObject, handed to the tool window again on every
        /// SetFormState.
        /// </summary>
        private object mSelectedObject = null;
        /// <summary>
        /// Zones sorted by ZoneId, refilled only by BuildXYTimingZonesList, so it does not reflect
        /// zones added or deleted until the next rebuild.
        /// </summary>
        private List<bpXYZone> mXYTimingZones = new List<bpXYZone>();

        #endregion

        #region "Constructors"

        public classXYZonesMaintenance(bpDocumentSettings settings, formToolWindow associatedForm) : base(settings, associatedForm)
        {
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Guarantees at least one zone exists: if the model has none, a zone with id 0 is created
        /// and the list rebuilt before renumbering.
        /// </summary>
        public void InitialiseXYZoneMaintenanceObjects()
        {
            BuildXYTimingZonesList();
            
            if (mXYTimingZones.Count == 0)
            {
                bpXYZone.AddNewZoneToDocument(mDocSettings, 0);
                BuildXYTimingZonesList();
            }

            // Stored ids can have gaps, so renumbering turns ids 0, 2, 5 into 0, 1, 2 and updates
            // everything that refers to them.
            RenumberXYTimingZones();
        }

        public void ResetZoneAndHoleVisibility()
        {
            // Visibility changes are kept out of undo history; PopEnable in finally restores the
            // previous undo state even if a step throws.
            mDocSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                foreach (bpXYZone zone in mXYTimingZones)
                {
                    zone.visibility = vdFigure.VisibilityEnum.Visible;
                }
                foreach (vdFigure figure in mDocSettings.Document.Model.Entities)
                {
                    // Dummy holes are included here, unlike in ShowHoles, so every live hole ends
                    // up visible.
                    if (!(figure.Deleted) && (figure as bpHole) != null) {
                        bpHole hole = figure as bpHole;
                        hole.visibility = vdFigure.VisibilityEnum.Visible;
                    }
                }
            }
            finally
            {
                mDocSettings.Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Rebuilds the cache from model entities, skipping deleted ones and recalculating each
        /// zone's boundary as it is added.
        /// </summary>
        public void BuildXYTimingZonesList()
        {
            mXYTimingZones.Clear();
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!(fig.Deleted) && (fig as bpXYZone) != null)
                {
                    mXYTimingZones.Add(fig as bpXYZone);
                    bpXYZone zone = fig as bpXYZone;
                    zone.RecalculateZoneBoundary();
                }
            }
            // Sorting makes list position follow ZoneId, which RenumberXYTimingZones relies on to
            // keep the relative order of zones.
            mXYTimingZones.Sort(XYZoneIdSortComparer);
        }

        /// <summary>
        /// Gives each cached zone its list index as id and the name "Zone n", then remaps the ids
        /// held by timing objects and holes through the old-to-new table.
        /// </summary>
        public void RenumberXYTimingZones()
        {
            mDocSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                // Keyed by old id. For cached ids [0, 3, 7] it holds {0→0, 3→1, 7→2}, so a hole in
                // zone 7 moves to zone 2.
                Dictionary<int, int> idMapping = new Dictionary<int, int>();

                for (int ii = 0; ii < mXYTimingZones.Count; ii++)
                {
                    idMapping[mXYTimingZones[ii].ZoneId] = ii;
                    mXYTimingZones[ii].ZoneId = ii;
                    mXYTimingZones[ii].ZoneName = "Zone " + ii.ToString();
                }

                foreach (bpEDTimingObject obj in mDocSettings.ElectronicTimingCalculate.TimingCalculationObjects)
                {
                    for (int ii = 0; ii < obj.XYZonesUsedOn.Count; ii++)
                    {
                        // Every id referenced here must belong to a cached zone; the Dictionary
                        // indexer throws KeyNotFoundException for an id it does not hold.
                        obj.XYZonesUsedOn[ii] = idMapping[obj.XYZonesUsedOn[ii]];
                    }
                }

                // renumber holes
                foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
                {
                    bpHole hole = fig as bpHole;
                    if (hole != null && !(fig.Deleted))
                    {
                        // Dummy holes are remapped as well, so their ids must also map to a cached
                        // zone.
                        hole.HoleXYZone = idMapping[hole.HoleXYZone];
                    }
                }
            }
            finally
            {
                mDocSettings.Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Recomputes boundaries of the zones already cached without re-reading the model, so newly
        /// added zones are not covered.
        /// </summary>
        public void RefreshXYTimingZonesListBoundaries()
        {
            mDocSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                for (int ii = 0; ii < mXYTimingZones.Count; ii++)
                {
                    mXYTimingZones[ii].RecalculateZoneBoundary();
                }
            }
            finally
            {
                mDocSettings.Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Comparison for List.Sort, ascending by ZoneId, returning -1, 0 or 1 explicitly.
        /// </summary>
        public static int XYZoneIdSortComparer(bpXYZone x, bpXYZone y)
        {
            if (x.ZoneId > y.ZoneId)
            {
                return 1;
            }
            else if (x.ZoneId < y.ZoneId)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Moves every live, non-dummy hole in the given zone back to zone 0. Entities come from
        /// the doc parameter, while undo suppression is applied to mDocSettings.Document.
        /// </summary>
        public void ResetHolesForDeletedXYZoneId(int deletedZoneId,  vdDocument doc)
        {
            mDocSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                foreach (vdFigure fig in doc.Model.Entities)
                {
                    if (!(fig.Deleted) && (fig as bpHole) != null && !(fig as bpHole).IsDummyHole)
                    {
                        if ((fig as bpHole).HoleXYZone == deletedZoneId)
                        {
                            (fig as bpHole).HoleXYZone = 0;
                        }
                    }
                }
            }
            finally
            {
                mDocSettings.Document.UndoHistory.PopEnable();
            }
        }

        #endregion

        #region "Overrides from AnalysisObjectBase"

        public override void Initiate()
        {
            // Sets the flag on the document settings' own maintenance object.
            mDocSettings.XYZonesMaintenance.InMode = true;

            // Direct cast, so an active child that is not a formMDIDrawing throws
            // InvalidCastException; no child at all gives null and skips the selection clearing.
            formMDIDrawing currentDrawingWindow = (formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (currentDrawingWindow != null)
            {
                // Clears grips, highlight and selection so that figures picked before the mode are
                // not carried into it.
                vdSelection selection = currentDrawingWindow.GetGripSelection(true);
                selection.ShowGrips(false);
                selection.HighLight = false;
                selection.RemoveAll();
            }

            //set zones visibility as to zones on
            mXYZonesVisibleSavedState = mDocSettings.XYZonesVisible;

            // LayerSaver captures the current states before every layer is locked, so Shutdown can
            // restore them.
            mSavedLayers = new LayerSaver(mDocSettings.Document);
            mSavedLayers.SetAllLayersLockState(LayerSaver.eChangeState.True);

            // unlock the xyzone and hole layer
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.XYZones, false);
            // Only the zone and hole layers stay editable while the mode is active.
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.Holes, false);

            //set mode for analysis controller
            SetMode(typeof(classXYZonesMaintenance), true, true, false);

            SetFormState();

            // Forced on only after the earlier value was saved in mXYZonesVisibleSavedState.
            mDocSettings.XYZonesVisible = true;

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            // Cleared last, so edits made before entering the mode cannot be undone from inside
            // it.
            mDocSettings.Document.UndoHistory.Clear();
        }

        /// <summary>
        /// Reverses Initiate: restores grips, mode flags, layer states and zone visibility, and
        /// makes all zones and holes visible again.
        /// </summary>
        public override void Shutdown()
        {
            mDocSettings.Document.EnableAutoGripOn = true;
            formMDIDrawing currentDrawingWindow = (formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (currentDrawingWindow != null)
            {
                vdSelection selection = currentDrawingWindow.GetGripSelection(true);
                selection.ShowGrips(false);
                selection.HighLight = false;
                selection.RemoveAll();
            }

            mDocSettings.XYZonesMaintenance.InMode = false;
            SetMode(typeof(classXYZonesMaintenance), false, true, false);

            if (mSavedLayers != null) {
                // The XYZones layer is locked explicitly after the restore, so it ends up locked
                // whatever its saved state was.
                mSavedLayers.RestoreLayersState();
                mSavedLayers = null;
            }

            mDocSettings.XYZonesVisible = mXYZonesVisibleSavedState;

            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.XYZones, true);

            // Removes any filtering left by ShowHoles.
            ResetZoneAndHoleVisibility();
            //redraw and update
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        /// <summary>
        /// Pushes the selected object and the current zone data from the document settings to the
        /// tool window.
        /// </summary>
        public override void SetFormState()
        {
            formBLASTPlanMain MainForm = Menus.BLASTPlanMenuController.MainForm;
            formXYZonesMaintenance zonesWindow = MainForm.XYZoneMaintenanceWindow;
            zonesWindow.ActiveObject = mSelectedObject;
            zonesWindow.UpdateZoneDataFromDocumentSettings(mDocSettings, false);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Records the object and passes it to the window straight away, without the full refresh
        /// SetFormState does.
        /// </summary>
        public void SetActiveObject(object Fig)
        {
            formBLASTPlanMain MainForm = Menus.BLASTPlanMenuController.MainForm;
            formXYZonesMaintenance zonesWindow = MainForm.XYZoneMaintenanceWindow;
            mSelectedObject = Fig;
            zonesWindow.ActiveObject = mSelectedObject;
        }

        #endregion


        #region "Command Processors"

        /// <summary>
        /// Delete ignores an argument that is not a zone. The other cases pass fig as bpXYZone,
        /// which is null for anything else.
        /// </summary>
        public void ProcessCommand(eXYZonesMaintenanceCommand command, object fig)
        {
            switch (command)
            {
                case eXYZonesMaintenanceCommand.AddNew:
                    {
                        AddNewXYZone();
                        break;
                    }
                case eXYZonesMaintenanceCommand.Delete:
                    {
                        if (fig is bpXYZone)
                        {
                            DeleteXYZone(fig as bpXYZone);
                        }
                        break;
                    }
                case eXYZonesMaintenanceCommand.AddSelectedHoles:
                    {
                        AddSelectedHolesToXYZone(fig as bpXYZone);
                        break;
                    }
                case eXYZonesMaintenanceCommand.ShowAllHoles:
                case eXYZonesMaintenanceCommand.ShowOnlyZoneHoles:
                case eXYZonesMaintenanceCommand.ShowOnlyUnassignedHoles:
                case eXYZonesMaintenanceCommand.ShowOnlyUnassignedAndZoneHoles:
                    {
                        ShowHoles(command, fig as bpXYZone);
                        break;
                    }
            }
        }

        /// <summary>
        /// The new id is the current zone count; with ids kept at 0..n-1 this is the next free id,
        /// for example 3 for three zones. The cache is not rebuilt here.
        /// </summary>
        private void AddNewXYZone()
        {
            //add new XYZone
            bpXYZone.AddNewZoneToDocument(mDocSettings, mXYTimingZones.Count);
            SetFormState();

            mDocSettings.DoElectronicLicensedRecalc(false);

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        /// <summary>
        /// Zone 0 is protected and only produces a message. Any other zone is marked Deleted and
        /// its holes are moved to zone 0 before the cache is rebuilt and renumbered.
        /// </summary>
        private void DeleteXYZone(bpXYZone XYZone)
        {
            if (XYZone != null)
            {
                if (XYZone.ZoneId != 0)
                {
                    mDocSettings.Document.UndoHistory.PushEnable(false);
                    try
                    {
                        XYZone.Deleted = true;
                        ResetHolesForDeletedXYZoneId(XYZone.ZoneId, mDocSettings.Document);
                    }
                    finally
                    {
                        mDocSettings.Document.UndoHistory.PopEnable();
                    }
                    BuildXYTimingZonesList();

                    mDocSettings.DoElectronicLicensedRecalc(false);

                    // Renumbering after the rebuild closes the gap. Deleting zone 1 of [0, 1, 2]
                    // turns the old zone 2 into zone 1, and holes and timing objects follow it.
                    RenumberXYTimingZones();
                    
                    mDocSettings.Document.Update();
                    mDocSettings.Document.Redraw(true);
                    SetFormState();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.XYZoneMaintZone0DeleteMsg);
                }
            }
        }

        /// <summary>
        /// Assigns live, non-dummy holes in the current grip selection to the zone. Nothing happens
        /// when the zone is null, there is no drawing window, or the selection is empty.
        /// </summary>
        private void AddSelectedHolesToXYZone(bpXYZone XYZone)
        {
            if (XYZone != null)
            {
                formMDIDrawing activeWindow = Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
                if (activeWindow != null)
                {
                    vdSelection selection = activeWindow.GetGripSelection(false);
                    if (selection != null && selection.Count > 0)
                    {
                        mDocSettings.Document.UndoHistory.PushEnable(false);
                        try
                        {
                            foreach (vdFigure fig in selection)
                            {
                                if (!(fig.Deleted) && (fig as bpHole) != null)
                                {
                                    bpHole hole = fig as bpHole;
                                    if (!hole.IsDummyHole)
                                    {
                                        hole.HoleXYZone = XYZone.ZoneId;
                                        hole.Update();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            mDocSettings.Document.UndoHistory.PopEnable();
                        }

                        //recal the electronic tims based on these zones
                        mDocSettings.DoElectronicLicensedRecalc(false);

                        mDocSettings.Document.Update();
                        mDocSettings.Document.Redraw(true);
                        SetFormState();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visibility of live, non-dummy holes by command. The zone is read only by
        /// ShowOnlyZoneHoles and ShowOnlyUnassignedAndZoneHoles, which need it to be non-null.
        /// </summary>
        private void ShowHoles(eXYZonesMaintenanceCommand command, bpXYZone zone)
        {
            mDocSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
                {
                    if (!(fig.Deleted) && (fig as bpHole) != null)
                    {
                        bpHole hole = fig as bpHole;
                        if (!hole.IsDummyHole)
                        {
                            switch (command)
                            {
                                case eXYZonesMaintenanceCommand.ShowAllHoles:
                                    {
                                         hole.visibility = vdFigure.VisibilityEnum.Visible;
                                        break;
                                    }
                                case eXYZonesMaintenanceCommand.ShowOnlyUnassignedHoles:
                                    {
                                        // only holes with no XY Zone
                                        if (hole.HoleXYZone == 0)
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Visible;
                                        }
                                        else
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Invisible;
                                        }
                                        break;
                                    }
                                case eXYZonesMaintenanceCommand.ShowOnlyZoneHoles:
                                    {
                                        // only holes in the XY Zone
                                        if (hole.HoleXYZone == zone.ZoneId)
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Visible;
                                        }
                                        else
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Invisible;
                                        }
                                        break;
                                    }
                                case eXYZonesMaintenanceCommand.ShowOnlyUnassignedAndZoneHoles:
                                    {
                                        // With zone 2 given, holes in zones 0 and 2 are shown and
                                        // a hole in zone 1 is hidden.
                                        if (hole.HoleXYZone == 0 || hole.HoleXYZone == zone.ZoneId)
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Visible;
                                        }
                                        else
                                        {
                                            hole.visibility = vdFigure.VisibilityEnum.Invisible;
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            finally
            {
                mDocSettings.Document.UndoHistory.PopEnable();
            }
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        #endregion
     }
}
