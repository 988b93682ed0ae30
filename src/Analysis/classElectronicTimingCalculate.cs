/*
 * Computes electronic delay firing times for the holes of a drawing from its timing objects:
 * contour lines, infinite crosses, eggs and incremental timing arrows. Initiate and Shutdown
 * bracket the timing mode, saving and then restoring layer lock states and contour visibility
 * flags. InitialiseObjects fills the shared timing object list that nearly every other method
 * reads. User actions reach ProcessCommand, which always ends with a licensed recalculation and a
 * redraw. CalculateTiming clears all hole times, runs each object zone by zone, zero-shifts and
 * offsets each zone, derives deck and hole times, and clears everything again if any step marked
 * the result invalid.
 */
namespace BLASTPlanSystem.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using VectorDraw.Generics;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdPrimaries;
    using BLASTPlanSystem;
    using BLASTPlanSystem.ChargeStandard;
    using BLASTPlanSystem.Commands;
    using BLASTPlanSystem.Datasets;
    using BLASTPlanSystem.DrawingObjects;
    using BLASTPlanSystem.Forms;
    using BLASTPlanSystem.Globals;
    using BLASTPlanSystem.Menus;
    using BLASTPlanSystem.Misc;
    using BLASTPlanSystem.Properties;

    /// <summary>
    /// Holds the state of one timing session: the timing objects found in the model, the master
    /// XY/Z zone usage list, and the selected main object and sub object. The selection is mirrored
    /// onto the main form's ElectronicTimingCalculateWindow by SetActiveMainObject,
    /// SetActiveSubObject and SetFormState.
    /// </summary>
    public class classElectronicTimingCalculate : AnalysisObjectBase
    {
        #region Fields

        /// <summary>
        /// 
        /// </summary>
        public const double TIMING_OBJECT_Z_OFFSET_HOLE_DIA_COUNT = 10.0;
        /// <summary>
        /// 
        /// </summary>
        private LayerSaver mSavedLayers = null;
        /// <summary>
        /// 
        /// </summary>
        private bool mElectronicTimingContourVisibleSavedState = false;
        /// <summary>
        /// 
        /// </summary>
        private bool mElectronicTimingContourBoundaryVisibleSavedState = false;
        /// <summary>
        /// 
        /// </summary>
        private List<bpEDTimingObject> mTimingCalculationObjects = new List<bpEDTimingObject>();
        /// <summary>
        /// 
        /// </summary>
        private List<classXYZZoneUsage> mXYZZonesUsage = null;
        /// <summary>
        /// 
        /// </summary>
        private object mSelectedMainObject = null;
        /// <summary>
        /// 
        /// </summary>
        private object mSelectedSubObject = null;
        /// <summary>
        /// 
        /// </summary>
        private bool mElectronicTimingValid = false;
        /// <summary>
        /// 
        /// </summary>
        private int mIncrementalArrowsIncrementValue = 0;

        #endregion Fields

        #region Delegates

        /// <summary>
        /// Handler signature that takes the same three arguments as ProcessCommand, so a handler
        /// can pass them straight through.
        /// </summary>
        public delegate void DelegateEDControlCommandFired(eEDTimingCommand command, object obj, object value);

        #endregion Delegates

        #region Enumerations

        /// <summary>
        /// 
        /// </summary>
        public enum eEDTimingCommand: int
        {
            /// <summary>
            /// Values run from zero in the order listed. ProcessCommand has one case for each
            /// value; commands that act on contours do nothing unless the selected main object is a
            /// contour line.
            /// </summary>
            CalculateTiming = 0, AddNewTimingObject, DeleteTimingObject,
            ContourSetAsControllingReliefSegment, ContourUpdateControlReliefSegmentTime, ContourSwapReliefDirection,
            ContourReliefUpPolyLinesShowAll, ContourReliefDownPolyLinesShowAll,
            IncrementalArrowsAddSingle, IncrementalArrowsAddAuto, IncrementalTimingValueChange
        }

        #endregion Enumerations

        #region Constructor

        /// <summary>
        /// 
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="associatedForm"></param>
        public classElectronicTimingCalculate(bpDocumentSettings settings, formToolWindow associatedForm)
            : base(settings, associatedForm)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// 
        /// </summary>
        public override void Initiate()
        {
            // Set before any other work so the base class sees the mode as active while the layers
            // and form are prepared.
            mInMode = true;

            // Any grip selection left from normal editing is cleared so no earlier figures stay
            // highlighted or grip-editable inside the timing mode.
            formMDIDrawing frm = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (frm != null)
            {
                vdSelection sel = frm.GetGripSelection(true);
                sel.ShowGrips(false);
                sel.HighLight = false;
                sel.RemoveAll();
            }

            //save initial states - turn layers on then turn off layer visibility
            mElectronicTimingContourVisibleSavedState = mDocSettings.ElectronicTimingContourVisible;
            mElectronicTimingContourBoundaryVisibleSavedState = mDocSettings.ElectronicTimingContourBoundaryVisible;
            // The user's own contour flags were saved just above, and Shutdown writes them back,
            // so forcing both on here lasts only for the session.
            mDocSettings.ElectronicTimingContourVisible = true;
            mDocSettings.ElectronicTimingContourBoundaryVisible = true;

            //save the current layer state for all the layers, and then turn the timing layers visible and all others frozen
            mSavedLayers = new LayerSaver(mDocSettings.Document);
            // Every layer is locked, then only the electronic timing contour layer is unlocked, so
            // the contour layer is the only one left editable. LayerSaver keeps the earlier states
            // for Shutdown.
            mSavedLayers.SetAllLayersLockState(LayerSaver.eChangeState.True);
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.ElectronicTimingContour, false);
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
            // Auto grips start off; SetActiveMainObject turns them on again only when an
            // incremental arrows object is selected.
            mDocSettings.Document.EnableAutoGripOn = false;

            mSelectedMainObject = null;
            mSelectedSubObject = null;
            // With at least one timing object, the first one in the list becomes the selection.
            // With none, both selections stay null and the form shows nothing selected.
            if (mTimingCalculationObjects.Count > 0)
            {
                mSelectedMainObject = mTimingCalculationObjects[0];
            }

            //set mode to calculate 
            SetMode(typeof(classElectronicTimingCalculate), true, true, false);

            // Refreshes the tool window's object list and applies the selection chosen above,
            // which also sets which timing object is visible.
            SetFormState();


            // The undo history is cleared after the mode has been set up, so undo cannot step back
            // into actions taken before the timing mode began.
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            // Clear out the undo history.
            mDocSettings.Document.UndoHistory.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Shutdown()
        {
            // Any command still running, such as a posted arrow drawing command, is cancelled
            // before grips are enabled again and the selection is cleared.
            mDocSettings.Document.CommandAction.Cancel();
            mDocSettings.Document.EnableAutoGripOn = true;

            formMDIDrawing frm = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (frm != null)
            {
                vdSelection sel = frm.GetGripSelection(true);
                sel.ShowGrips(false);
                sel.HighLight = false;
                sel.RemoveAll();
            }

            //restore the initial fired contour visibility states
            foreach (object fig in mTimingCalculationObjects)
            {
                // Every relief segment of every contour line has its up and down polylines hidden,
                // so toggles made with the show-all commands do not carry outside the mode.
                if (fig is bpEDCalcContourLine)
                {
                    foreach (bpEDCalcContourLineReliefSegment lineEntity in (fig as bpEDCalcContourLine).ReliefSegmentList)
                    {
                        lineEntity.ShowUpPoly = false;
                        lineEntity.ShowDownPoly = false;
                    }
                }
            }

            //now reset mode
            mInMode = false;
            // mInMode is cleared before SetMode is called with false, mirroring Initiate, which
            // sets it before SetMode is called with true.
            SetMode(typeof(classElectronicTimingCalculate), false, true, false);

            //restore initial visibility states and all the layers
            if (mSavedLayers != null)
            {
                // Restores the lock states captured in Initiate. The saver is then dropped, so a
                // second Shutdown skips this step.
                mSavedLayers.RestoreLayersState();
                mSavedLayers = null;
            }

            // Hole queries called with showOnlySelectedHoles can hide holes, so every non-deleted
            // hole is made visible again before the user leaves the mode.
            ResetHoleVisibility();

            //restore the initial fired contour visibility states
            mDocSettings.ElectronicTimingContourVisible = mElectronicTimingContourVisibleSavedState;
            mDocSettings.ElectronicTimingContourBoundaryVisible = mElectronicTimingContourBoundaryVisibleSavedState;
            // The saved flags go back first, then the contour layer is locked again; Initiate
            // unlocked it on top of the lock-all state.
            classHelperFunctions.SetLayerLockState(mDocSettings.Document, classLayers.eDefaultLayer.ElectronicTimingContour, true);
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            // Menu items that depend on layer states are refreshed after the layers have been
            // restored.
            BLASTPlanMenuController.MainForm.SetBasicLayerMenuStates(mDocSettings.Document);
        }

        /// <summary>
        /// 
        /// </summary>
        public override void InitialiseObjects()
        {
            // The list is rebuilt from scratch, so calling this again never duplicates entries.
            mTimingCalculationObjects.Clear();
            List<bpEDTimingObject> objects = new List<bpEDTimingObject>();
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (fig != null && !fig.Deleted)
                {
                    if (fig is bpEDTimingObject)
                    {
                        objects.Add(fig as bpEDTimingObject);
                    }
                }
            }

            // Timing objects are first gathered into a separate list, so the upgrade and update
            // calls below run outside the enumeration of Model.Entities.
            foreach (bpEDTimingObject obj in objects)
            {
                mTimingCalculationObjects.Add(obj);

                // The Z and XY zone upgrades run before UpdateOrCreateRelatedEntitiesList, so the
                // related entities are built from the upgraded zone layout.
                if (obj.NeedsUpgradeToMultipleZZones)
                {
                    obj.UpgradeToMultipleZTimingZones();
                }
                if (obj.NeedsUpgradeToMultipleXYZones)
                {
                    obj.UpgradeToMultipleXYTimingZones();
                }
                obj.UpdateOrCreateRelatedEntitiesList(mDocSettings, false);

                if (obj is bpEDCalcContourLine)
                {
                    bpEDCalcContourLine ctrObj = obj as bpEDCalcContourLine;
                    // The contour design upgrade runs before CalculateContourSegmentReliefValues,
                    // so relief values are always computed on the upgraded structure.
                    if (ctrObj.NeedsUpgrade)
                    {
                        ctrObj.UpgradeContourLinetoNewXYTimingDesign();
                    }
                    //always call this on load to ensure that segment times match the segment hole up/down control payload time
                    ctrObj.CalculateContourSegmentReliefValues();
                }

                // Update runs last for each object, after all upgrades and relief recalculations
                // have changed its data.
                obj.Update();
            }

            // Zone usage is built only after the loop, because SetXYZZonesUsageList walks the full
            // timing object list and needs every object in it.
            SetXYZZonesUsageList();

            // Hookup sequences are rebuilt from the document once the timing objects are in place.
            mDocSettings.HookupSequences = classProcessHookupLists.ProcessHookups(mDocSettings.Document, mDocSettings);
        }

        /// <summary>
        /// 
        /// </summary>
        public void CheckElectronicTimingObjectsValidity()
        {
            // Only surface electronic documents are checked; for any other document type the
            // timing objects are left as they are.
            if (mDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
            {
                // Each object's old zone usage list is copied before SetXYZZonesUsageList replaces
                // it, so old and new zone positions can be compared below.
                Dictionary<bpEDTimingObject, List<classXYZZoneUsage>> savedStates = new Dictionary<bpEDTimingObject, List<classXYZZoneUsage>>();
                foreach (bpEDTimingObject obj in mTimingCalculationObjects)
                {
                    bpEDTimingObject timingObject = obj;
                    savedStates[timingObject] = new List<classXYZZoneUsage>(timingObject.XYZTimingZonesUsage);
                }

                //rebuild the xyz zone useage list
                SetXYZZonesUsageList();

                //first rebuild all the lists
                foreach (bpEDTimingObject obj in mTimingCalculationObjects)
                {
                    // For each object the zones are re-registered. An object left with no zones is
                    // flagged deleted; otherwise its per-zone delay offsets and exclusion flags
                    // are remapped from old positions to new ones.
                    bpEDTimingObject timingObject = obj;

                    //register with the available objects
                    classXYZZoneUsage.UpdateTimingObjectUsageFromXYZoneList(timingObject.XYZTimingZonesUsage, timingObject, mDocSettings);

                    //if the timing object list is empty, no free zones, then set it to deleted
                    if (timingObject.XYZTimingZonesUsage.Count == 0)
                    {
                        // Only the Deleted flag is set here; the object leaves
                        // TimingCalculationObjects in the backward pass below.
                        timingObject.Deleted = true;
                    }
                    else
                    {
                        // Zones that are new to this object get default values. For example, an
                        // old list [A, B, C] and a new list [C, D, A] give an added list of [D].
                        List<classXYZZoneUsage> addedZones = SubtractZones(timingObject.XYZTimingZonesUsage, savedStates[timingObject]);

                        // Clones are taken before RemoveAll empties the live arrays, because the
                        // saved values are read back by old index while the arrays are refilled.
                        Int32Array savedStateTimings = timingObject.DelayOffsets.Clone() as Int32Array;
                        Int32Array savedZonesExcluded = timingObject.ZonesExcludedFromIncrementalTiming.Clone() as Int32Array;
                        timingObject.DelayOffsets.RemoveAll();
                        timingObject.ZonesExcludedFromIncrementalTiming.RemoveAll();
                        // Continuing the example, with old offsets [10, 20, 30] for [A, B, C] and
                        // the new order [C, D, A], AddZoneInfo is called with 30, then 0 for the
                        // new D, then 10. Matching relies on Contains and IndexOf, so it depends
                        // on how classXYZZoneUsage compares for equality.
                        foreach (classXYZZoneUsage zoneUsage in timingObject.XYZTimingZonesUsage)
                        {
                            if (addedZones.Contains(zoneUsage))
                            {
                                timingObject.AddZoneInfo(0, 0);
                            }
                            else
                            {
                                int savedStatesIndex = savedStates[timingObject].IndexOf(zoneUsage);
                                timingObject.AddZoneInfo(savedStateTimings[savedStatesIndex], savedZonesExcluded[savedStatesIndex]);
                            }
                        }

                        // Arrows objects also need their related entity list and arrow holes
                        // checked again, since the zone changes above can add or remove holes
                        // under the arrows.
                        if (timingObject is bpEDCalcIncrementalTimingArrows)
                        {
                            // Rebuild the relationship list now so it has the latest data from the grid.
                            (timingObject as bpEDCalcIncrementalTimingArrows).UpdateOrCreateRelatedEntitiesList(mDocSettings, false);

                            // This function will ensure that removed holes turn into dummy holes where appropriate.
                            // This function will ensure that restored holes from dummy holes are converted back into real holes where appropriate.
                            (timingObject as bpEDCalcIncrementalTimingArrows).ValidateArrowsHolesAreStillValid();
                        }
                    }
                }

                //now check each entity and delete if needed
                for (int i=TimingCalculationObjects.Count-1; i>=0; i--)
                {
                    // The list is walked backwards. Only contour lines, infinite crosses, eggs and
                    // incremental arrows are checked for the Deleted flag.
                    object obj = TimingCalculationObjects[i];
                    if (obj is bpEDCalcContourLine)
                    {
                        if ((obj as bpEDCalcContourLine).Deleted)
                        {
                            TimingCalculationObjects.RemoveAt(i);
                            // After a removal, i is set to the new count and the loop's decrement
                            // makes it count minus one, so the scan starts again from the last
                            // entry.
                            i = TimingCalculationObjects.Count;
                            continue;
                        }
                    }
                    if (obj is bpEDCalcInfiniteCross)
                    {
                        if ((obj as bpEDCalcInfiniteCross).Deleted)
                        {
                            TimingCalculationObjects.RemoveAt(i);
                            i = TimingCalculationObjects.Count;
                            continue;
                        }
                    }
                    if (obj is bpEDCalcEgg)
                    {
                        if ((obj as bpEDCalcEgg).Deleted)
                        {
                            TimingCalculationObjects.RemoveAt(i);
                            i = TimingCalculationObjects.Count;
                            continue;
                        }
                    }
                    if (obj is bpEDCalcIncrementalTimingArrows)
                    {
                        if ((obj as bpEDCalcIncrementalTimingArrows).Deleted)
                        {
                            TimingCalculationObjects.RemoveAt(i);
                            i = TimingCalculationObjects.Count;
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="firstSet"></param>
        /// <param name="secondSet"></param>
        /// <returns></returns>
        private static List<classXYZZoneUsage> SubtractZones(List<classXYZZoneUsage> firstSet, List<classXYZZoneUsage> secondSet)
        {
            // Returns, in firstSet order, every zone that secondSet does not contain. For example,
            // [A, B, C] minus [B] gives [A, C], and an empty firstSet gives an empty list.
            // Matching uses List.Contains and so depends on equality.
            List<classXYZZoneUsage> ret = new List<classXYZZoneUsage>();
            foreach (classXYZZoneUsage zone in firstSet)
            {
                if (!secondSet.Contains(zone))
                    ret.Add(zone);
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public void SetXYZZonesUsageList()
        {
            // The master list of every XY/Z zone pair is built first, then each object gets its
            // own usage list. RebuildMasterXYZZoneUsage rebuilds only the master part.
            mXYZZonesUsage = classXYZZoneUsage.BuildMasterXYZZonesUsageList(mDocSettings);
            foreach (bpEDTimingObject obj in mTimingCalculationObjects)
            {
                obj.XYZTimingZonesUsage = classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(obj, mDocSettings);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public override void SetFormState()
        {
            // The tool window's object list is filled before the selection is set, so the selected
            // main object can be found among the freshly listed entries.
            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formElectronicTimingCalculate calcForm = main.ElectronicTimingCalculateWindow;

            main.ElectronicTimingCalculateWindow.FillTimingObjects();
            SetActiveMainObject(mSelectedMainObject);
            main.ElectronicTimingCalculateWindow.ActiveSubObject = mSelectedSubObject;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Fig"></param>
        public void SetActiveMainObject(object Fig)
        {
            // Any running command is cancelled first, so a grip or drawing action begun on the old
            // selection does not continue against the new one.
            mDocSettings.Document.CommandAction.Cancel();

            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formElectronicTimingCalculate calcForm = main.ElectronicTimingCalculateWindow;

            // The field and the form's ActiveMainObject are set together, so the class and the
            // window always agree on the selection.
            mSelectedMainObject = Fig;
            calcForm.ActiveMainObject = mSelectedMainObject;

            if (mSelectedMainObject == null)
            {
                mDocSettings.Document.EnableAutoGripOn = false;
            }
            else if (mSelectedMainObject is bpEDTimingObject)
            {
                // Auto grips are turned on only for incremental arrows. The related entities list
                // is rebuilt with true here, while load and add pass false.
                mDocSettings.Document.EnableAutoGripOn = mSelectedMainObject is bpEDCalcIncrementalTimingArrows;
                (mSelectedMainObject as bpEDTimingObject).UpdateOrCreateRelatedEntitiesList(mDocSettings, true);
            }

            //now do the object visibility settings
            HideAllTimingObjectsApartFromSelected(false);
        }

        /// <summary>
        /// 
        /// </summary>
        public void RebuildMasterXYZZoneUsage()
        {
            mXYZZonesUsage = classXYZZoneUsage.BuildMasterXYZZonesUsageList(mDocSettings);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hideAll"></param>
        public void HideAllTimingObjectsApartFromSelected(bool hideAll)
        {
            // ActiveZZones is emptied and then refilled only from the selected object's Z zones,
            // so it never holds zones of more than one object.
            mDocSettings.ActiveZZones.RemoveAll();
            foreach (bpEDTimingObject fig in mTimingCalculationObjects)
            {
                vdFigure.VisibilityEnum vis = vdFigure.VisibilityEnum.Invisible;
                // An object is shown only when hideAll is false and it is the selected object. For
                // example, with three objects and the second selected, only the second stays
                // visible.
                if ((!hideAll) && (mSelectedMainObject != null) && (fig == mSelectedMainObject))
                {
                    vis = vdFigure.VisibilityEnum.Visible;
                }
                fig.visibility = vis;
                // This test does not check hideAll, so ActiveZZones is still filled with the
                // selected object's zones even while everything is hidden during the add dialog.
                if (fig == mSelectedMainObject)
                {
                    mDocSettings.ActiveZZones.AddRange(fig.ZTimingZonesUsedOn);
                }
            }
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Fig"></param>
        public void SetActiveSubObject(object Fig)
        {
            // Sets only the sub object field and mirrors it onto the form, without changing
            // visibility or grips.
            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formElectronicTimingCalculate calcForm = main.ElectronicTimingCalculateWindow;

            mSelectedSubObject = Fig;
            calcForm.ActiveSubObject = mSelectedSubObject;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currSelection"></param>
        public void GripSelectionModified(vdSelection currSelection)
        {
            // The property grid is enabled only when the selected main object is an incremental
            // arrows object and no non-deleted figure in the current selection is anything other
            // than an arrow. An empty selection therefore enables it, while a null selection or
            // any other main object disables it.
            bool enabled = true;

            formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
            formMDIDrawing drawingFormMdiChild = (formMDIDrawing)main.ActiveMdiChild;

            if (currSelection != null)
            {
                // Deleted figures in the selection are skipped, so they never block editing.
                if (mSelectedMainObject is bpEDCalcIncrementalTimingArrows)
                {
                    bool canEdit = true;
                    foreach (vdFigure fig in currSelection)
                    {
                        if (!fig.Deleted)
                        {
                            if (!(fig is bpEDCalcIncrementalTimingArrow))
                            {
                                canEdit = false;
                                break;
                            }
                        }
                    }
                    //if any non arrow objects selected for EDIncremental object, disallow edit
                    enabled = !canEdit;
                }
            }
            // The grid is enabled when enabled is false, so enabled here means the grid is
            // blocked; the grid is then refreshed to show the new state.
            main.PropertiesWindow.PropertyGridMain.Enabled = !enabled;
            drawingFormMdiChild.RefreshPropertyGrid();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="command"></param>
        public void ProcessCommand(eEDTimingCommand command, object fig, object value)
        {
            // Each command runs first; afterwards the shared tail always runs the licensed
            // recalculation and redraws the document, even for commands that only store a value.
            switch (command)
            {
                case eEDTimingCommand.CalculateTiming:
                    CalculateTiming(true, true);
                    break;
                case eEDTimingCommand.AddNewTimingObject:
                    AddNewTimingObject();
                    break;
                // The figure is flagged deleted and removed from the list, then zone usage is
                // rebuilt so the object's zones count as free again. The first remaining object,
                // if any, becomes the selection.
                case eEDTimingCommand.DeleteTimingObject:
                    (fig as vdFigure).Deleted = true;
                    this.mTimingCalculationObjects.Remove(fig as bpEDTimingObject);
                    SetXYZZonesUsageList();
                    if (mTimingCalculationObjects.Count > 0)
                    {
                        mSelectedMainObject = mTimingCalculationObjects[0];
                    }
                    else
                    {
                        mSelectedMainObject = null;
                        mSelectedSubObject = null;
                    }
                    SetFormState();
                    break;
                case eEDTimingCommand.ContourSetAsControllingReliefSegment:
                    // Relief values are recalculated before the segment is made the sub object,
                    // and Update follows so the drawn contour shows the new values.
                    if (mSelectedMainObject != null && mSelectedMainObject is bpEDCalcContourLine)
                    {
                        (mSelectedMainObject as bpEDCalcContourLine).CalculateContourSegmentReliefValues();
                        SetActiveSubObject(fig);
                        (mSelectedMainObject as bpEDCalcContourLine).Update();
                    }
                    break;
                case eEDTimingCommand.ContourUpdateControlReliefSegmentTime:
                    if (mSelectedMainObject != null && mSelectedMainObject is bpEDCalcContourLine)
                    {
                        (mSelectedMainObject as bpEDCalcContourLine).CalculateContourSegmentReliefValues();
                        (mSelectedMainObject as bpEDCalcContourLine).Update();
                    }
                    break;
                case eEDTimingCommand.ContourSwapReliefDirection:
                    // The relief direction is swapped first, because the relief values
                    // recalculated next depend on that direction.
                    if (mSelectedMainObject != null && mSelectedMainObject is bpEDCalcContourLine)
                    {
                        (mSelectedMainObject as bpEDCalcContourLine).SwapContourReliefDirections();
                        (mSelectedMainObject as bpEDCalcContourLine).CalculateContourSegmentReliefValues();
                        (mSelectedMainObject as bpEDCalcContourLine).Update();
                    }
                    break;
                case eEDTimingCommand.ContourReliefUpPolyLinesShowAll:
                    // Each segment's flag is inverted on its own rather than all being set to one
                    // value. For example, up flags [true, false] become [false, true].
                    if (mSelectedMainObject != null && mSelectedMainObject is bpEDCalcContourLine)
                    {
                        foreach (bpEDCalcContourLineReliefSegment lineEntity in (mSelectedMainObject as bpEDCalcContourLine).ReliefSegmentList)
                        {
                            bpEDCalcContourLineReliefSegment relief = lineEntity;
                            relief.ShowUpPoly = !relief.ShowUpPoly;
                        }
                    }
                    break;
                case eEDTimingCommand.ContourReliefDownPolyLinesShowAll:
                    if (mSelectedMainObject != null && mSelectedMainObject is bpEDCalcContourLine)
                    {
                        foreach (bpEDCalcContourLineReliefSegment lineEntity in (mSelectedMainObject as bpEDCalcContourLine).ReliefSegmentList)
                        {
                            bpEDCalcContourLineReliefSegment relief = lineEntity;
                            relief.ShowDownPoly = !relief.ShowDownPoly;
                        }
                    }
                    break;
                case eEDTimingCommand.IncrementalArrowsAddSingle:
                    // The value is unboxed to int, so callers must pass a boxed int; any other
                    // type throws InvalidCastException.
                    DoIncrementalTimingArrows(false, (int)value);
                    break;
                case eEDTimingCommand.IncrementalArrowsAddAuto:
                    DoIncrementalTimingArrows(true, (int)value);
                    break;
                case eEDTimingCommand.IncrementalTimingValueChange:
                    mIncrementalArrowsIncrementValue = (int)value;
                    break;
            }
            // Runs after every command, including ones whose selection guards skipped all work, so
            // results and display always follow the latest state.
            mDocSettings.DoElectronicLicensedRecalc(false);
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
        }

        /// <summary>
        /// 
        /// </summary>
        private void DoIncrementalTimingArrows(bool isAuto, int incrementValue)
        {
            // The increment is stored before the arrow command is posted, so
            // IncrementalArrowsIncrementValue already holds it when that command runs.
            mIncrementalArrowsIncrementValue = incrementValue;
            if (isAuto)
            {
                BLASTPlanMenuController.MainForm.commandLine.PostExecuteCommand(Resources.CommandDrawAutoIncrementalTimingArrow);
            }
            else
            {
                BLASTPlanMenuController.MainForm.commandLine.PostExecuteCommand(Resources.CommandDrawIncrementalTimingArrow);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void AddNewTimingObject()
        {
            // A new object can only be added while some XY/Z zone pair is still unassigned;
            // otherwise the user is told that all zones are used.
            if (classXYZZoneUsage.BuildFreeZonesXYZZonesUsageList(mDocSettings).Count > 0)
            {
                using (formAddNewTimingObject frm = new formAddNewTimingObject(mDocSettings))
                {
                    formBLASTPlanMain main = BLASTPlanMenuController.MainForm;
                    formElectronicTimingCalculate calcForm = main.ElectronicTimingCalculateWindow;

                    // The tool window and every timing object are hidden while the dialog is open,
                    // so the drawing shows no earlier timing objects while the user chooses zones.
                    calcForm.Hide();
                    HideAllTimingObjectsApartFromSelected(true);

                    try
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The dialog's chosen type selects one of four creation helpers; each
                            // helper adds, selects and displays the new object itself.
                            if (frm.NewTimingObjectType == typeof(bpEDCalcContourLine))
                            {
                                AddNewEDContourLine(frm.SelectedXYZZonesUsage);
                            }
                            if (frm.NewTimingObjectType == typeof(bpEDCalcInfiniteCross))
                            {
                                AddNewEDInfiniteCross(frm.SelectedXYZZonesUsage);
                            }
                            if (frm.NewTimingObjectType == typeof(bpEDCalcEgg))
                            {
                                AddNewEDEgg(frm.SelectedXYZZonesUsage);
                            }
                            if (frm.NewTimingObjectType == typeof(bpEDCalcIncrementalTimingArrows))
                            {
                                AddNewEDIncrementalTimingArrows(frm.SelectedXYZZonesUsage);
                            }
                        }
                    }
                    finally
                    {
                        // The finally block shows the window and the selected object again even if
                        // the dialog is cancelled or a creation helper throws.
                        calcForm.Show();
                        HideAllTimingObjectsApartFromSelected(false);
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.ElectronicTimingXYZZonesAllUsedMsg);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zonesUsage"></param>
        private void AddNewEDContourLine(List<classXYZZoneUsage> zonesUsage)
        {
            // The command helper creates the contour line. A null result adds nothing and leaves
            // the selection unchanged.
            bpEDCalcContourLine line = classEDContourLineCommands.AddEDContourLine(this.mDocSettings, zonesUsage);
            if (line != null)
            {
                mTimingCalculationObjects.Add(line);
                line.UpdateOrCreateRelatedEntitiesList(mDocSettings, false);
                // Only contour lines need their relief segment values computed before the first
                // Update; the other three object types skip this step.
                line.CalculateContourSegmentReliefValues();
                line.Update();
                // The master list is rebuilt before the object's own list, so the zones just
                // claimed no longer count as free.
                this.RebuildMasterXYZZoneUsage();
                line.XYZTimingZonesUsage = classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(line, mDocSettings);

                // The new object becomes the selection and is the only timing object shown, then
                // the form is refreshed to list it.
                mSelectedMainObject = line;
                HideAllTimingObjectsApartFromSelected(false);
                SetFormState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zonesUsage"></param>
        private void AddNewEDInfiniteCross(List<classXYZZoneUsage> zonesUsage)
        {
            // Follows the same steps as a new contour line, but without the relief segment
            // calculation.
            bpEDCalcInfiniteCross crossObj = classEDInfiniteCrossCommands.AddEDInfiniteCross(this.mDocSettings, zonesUsage);
            if (crossObj != null)
            {
                mTimingCalculationObjects.Add(crossObj);
                crossObj.UpdateOrCreateRelatedEntitiesList(mDocSettings, false);
                crossObj.Update();
                this.RebuildMasterXYZZoneUsage();
                crossObj.XYZTimingZonesUsage = classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(crossObj, this.mDocSettings);

                mSelectedMainObject = crossObj;
                HideAllTimingObjectsApartFromSelected(false);
                SetFormState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zonesUsage"></param>
        private void AddNewEDEgg(List<classXYZZoneUsage> zonesUsage)
        {
            // Follows the same steps as a new infinite cross: add to the list, build related
            // entities, update, rebuild the master zone list, then the object's own list, select
            // it and refresh the form.
            bpEDCalcEgg eggObj = classEDEggCommands.AddEDEgg(this.mDocSettings, zonesUsage);
            if (eggObj != null)
            {
                mTimingCalculationObjects.Add(eggObj);
                eggObj.UpdateOrCreateRelatedEntitiesList(mDocSettings, false);
                eggObj.Update();
                this.RebuildMasterXYZZoneUsage();
                eggObj.XYZTimingZonesUsage = classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(eggObj, this.mDocSettings);

                mSelectedMainObject = eggObj;
                HideAllTimingObjectsApartFromSelected(false);
                SetFormState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zonesUsage"></param>
        private void AddNewEDIncrementalTimingArrows(List<classXYZZoneUsage> zonesUsage)
        {
            // Arrows objects are added like crosses and eggs; the arrows themselves are drawn
            // later through the posted arrow commands.
            bpEDCalcIncrementalTimingArrows arrowsObj = classEDIncrementalTimingArrowsCommands.AddEDIncrementalTimingArrows(this.mDocSettings, zonesUsage);
            if (arrowsObj != null)
            {
                mTimingCalculationObjects.Add(arrowsObj);
                arrowsObj.UpdateOrCreateRelatedEntitiesList(mDocSettings, false);
                arrowsObj.Update();
                this.RebuildMasterXYZZoneUsage();
                arrowsObj.XYZTimingZonesUsage = classXYZZoneUsage.BuildTimingObjectXYZZonesUsageList(arrowsObj, mDocSettings);

                mSelectedMainObject = arrowsObj;
                HideAllTimingObjectsApartFromSelected(false);
                SetFormState();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private void ClearAllFiringTimes()
        {
            // Every non-deleted hole gets -2 in each of its firing time fields, which later steps
            // treat as not yet timed.
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        bpHole hole = fig as bpHole;
                        hole.SurfaceFiringTime = -2;
                        hole.HoleFiringTime = -2;
                        hole.HoleFiringCompletionTime = -2;
                        // Each per-deck and per-detonator array is cleared only when it exists, so
                        // holes without decks or detonators are still handled.
                        if (hole.DeckArrayFiringTime != null)
                        {
                            for (int i = 0; i < hole.DeckArrayFiringTime.Count; i++)
                            {
                                hole.DeckArrayFiringTime[i] = -2;
                            }
                        }
                        if (hole.DetonatorArrayCalculatedFiringTimes != null)
                        {
                            for (int i = 0; i < hole.DetonatorArrayCalculatedFiringTimes.Count; i++)
                            {
                                hole.DetonatorArrayCalculatedFiringTimes[i] = -2;
                            }
                        }
                        if (hole.DetonatorArrayFiringTimesToUse != null)
                        {
                            for (int i = 0; i < hole.DetonatorArrayFiringTimesToUse.Count; i++)
                            {
                                hole.DetonatorArrayFiringTimesToUse[i] = -2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the timing states for every unmasked hole in the surface and saves them to the .bpt files
        /// </summary>
        /// <returns>True if no errors</returns>
        public bool CalculateTiming(bool showErrorMessage, bool doCancelAction)
        {
            // Any other document type returns true at once without touching times.
            if (mDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
            {
                // doCancelAction lets a caller that is running inside an active command skip
                // cancelling it.
                if (doCancelAction)
                {
                    mDocSettings.Document.CommandAction.Cancel();
                }

                //default valid to true
                mElectronicTimingValid = true;
                // All times are cleared before the valid flag can fail again, so a failed run
                // never leaves stale times from an earlier calculation.
                ClearAllFiringTimes();

                //main calc loop
                //First calculate all the timing values from the ED timing contour line objects
                //- this populates the individual holes intensities that are used to alter the timing
                //- reset the holes control up or control down segment because we are 
                //  recalculating the timing anyway
                //next do an infinite timing cross line
                //next do an egg
                //next process XY masks - this will alter the previously calculated hole times according to this timing
                //next process any incremental payload arrows
                //after the timing calculations are done there maybe holes with a negative firing time as a result of incremental timing or 
                //XY masking of holes. The lowest positive firing time for any of the holes on a deck is subtracted so that all hole firing times are 
                //zero or more.
                //Second step through all holes set their hole, surface and deck firing times (not detonator specific]

                List<bpHole> holesExludedFromIncrementalTiming = new List<bpHole>();

                // Timing runs only when no XY/Z zone pair is left unassigned; otherwise the else
                // branch lists the free zones and marks the result invalid.
                if (classXYZZoneUsage.BuildFreeZonesXYZZonesUsageList(mDocSettings).Count == 0)
                {
                    foreach (bpEDTimingObject timingObject in mTimingCalculationObjects)
                    {
                        // didTimingProcess guards the zero-shift and offset step, so a failed
                        // object does not shift its holes' times.
                        bool didTimingProcess = true;
                        List<classXYZZoneUsage> objectXYZZonesUsage = timingObject.XYZTimingZonesUsage;

                        if (timingObject is bpEDCalcContourLine)
                        {
                            bpEDCalcContourLine contourObj = timingObject as bpEDCalcContourLine;
                            // Relief values are refreshed first, so each segment's controlling
                            // time matches its current state before holes are timed.
                            contourObj.CalculateContourSegmentReliefValues();

                            //for contour the hole list is all in the relief segemnst objects and masks
                            //- for each control segment set time any masked holes and calculate timings, ignore potential duplicates in the down list
                            //
                            bool reliefBiSectorCrossFound = false;
                            foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                            {
                                classXYZZoneUsage xyzZoneUsage = usage;
                                // Each zone is handled alone: its holes are split among the relief
                                // segments, and segment timing runs only if no hole sits in two
                                // segments.
                                vdSelection holesListForTimingZone = GetHolesListForXYZZonesViaStandardSelections(new classXYZZoneUsage[] { xyzZoneUsage });
                                ProcessIntoReliefSegmentHoleLists(holesListForTimingZone, timingObject, xyzZoneUsage.ZZone);
                                if (!CheckForDuplicateHolesInReliefLists(timingObject))
                                {
                                    foreach (bpEDCalcContourLineReliefSegment segObj in contourObj.ReliefSegmentList)
                                    {
                                        segObj.CalculateHoleTiming(xyzZoneUsage.ZZone);
                                    }
                                }
                                else
                                {
                                    reliefBiSectorCrossFound = true;
                                    break;
                                }
                            }
                            // This warning is shown even when showErrorMessage is false, and the
                            // break leaves the loop over timing objects, so later objects are not
                            // timed in this run.
                            if (reliefBiSectorCrossFound)
                            {
                                MessageBox.Show(Resources.ElectronicTimingBiSectorCrossingMsg, Resources.ElectronicTimingBiSectorCrossingCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                didTimingProcess = false;
                                mElectronicTimingValid = false;
                                break;
                            }
                        }

                        // Infinite crosses and eggs both split each zone's holes into four
                        // quadrant lists and time each quadrant, indexes 0 to 3, for that Z zone.
                        if (timingObject is bpEDCalcInfiniteCross)
                        {
                            bpEDCalcInfiniteCross crossObj = timingObject as bpEDCalcInfiniteCross;
                            foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                            {
                                classXYZZoneUsage xyzZoneUsage = usage;
                                vdSelection holesListForTimingZone = GetHolesListForXYZZonesViaStandardSelections(new classXYZZoneUsage[] { xyzZoneUsage });
                                //process all the holes in the selection, separate into quadrants and process those quadrants
                                ProcessIntoReliefSegmentHoleLists(holesListForTimingZone, timingObject, xyzZoneUsage.ZZone);
                                for (int i = 0; i < 4; i++)
                                {
                                    crossObj.CalculateHoleTiming(i, xyzZoneUsage.ZZone);
                                }
                            }
                        }

                        if (timingObject is bpEDCalcEgg)
                        {
                            bpEDCalcEgg eggObj = timingObject as bpEDCalcEgg;
                            foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                            {
                                classXYZZoneUsage xyzZoneUsage = usage;
                                vdSelection holesListForTimingZone = GetHolesListForXYZZonesViaStandardSelections(new classXYZZoneUsage[] { xyzZoneUsage });
                                //process all the holes in the selection, separate into quadrants and process those quadrants
                                ProcessIntoReliefSegmentHoleLists(holesListForTimingZone, timingObject, xyzZoneUsage.ZZone);
                                for (int i = 0; i < 4; i++)
                                {
                                    eggObj.CalculateHoleTiming(i, xyzZoneUsage.ZZone);
                                }
                            }
                        }

                        if (timingObject is bpEDCalcIncrementalTimingArrows)
                        {
                            // The arrows object gets the holes of all its zones at once, so its
                            // arrows can link holes across zones.
                            vdSelection holesListForXYTimingZone = GetHolesListForXYZZonesViaStandardSelections(timingObject.XYZTimingZonesUsage);
                            bpEDCalcIncrementalTimingArrows arrowsObj = timingObject as bpEDCalcIncrementalTimingArrows;
                            //this sets the visible holes that can be used to highlight the arrows subobjects 
                            arrowsObj.SetArrowHoles(holesListForXYTimingZone);
                            // ValidateArrowsSet returns a list of holes; exactly one entry,
                            // together with at least one zone, is the only case that is timed.
                            List<bpHole> missingEntries = arrowsObj.ValidateArrowsSet();
                            if ((missingEntries.Count == 1) && (objectXYZZonesUsage.Count > 0))
                            {
                                //there should be missing start entry always needed to known starting time, all other need to be there
                                foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                                {
                                    classXYZZoneUsage xyzZoneUsage = usage;
                                    arrowsObj.CalculateHoleTiming(xyzZoneUsage.ZZone);
                                }
                            }
                            else
                            {
                                if (showErrorMessage)
                                {
                                    // With no entries the start hole is reported missing; with
                                    // more than one, the hole ids are listed.
                                    if (missingEntries.Count == 0)
                                    {
                                        MessageBox.Show(Resources.ElectronicTimingIncrementalTimingMissingStartMsg, Resources.ElectronicTimingIncrementalTimingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        // Up to eight ids are joined with ", ". For example, ids
                                        // H1, H2 and H3 give "H1, H2, H3" once the trailing
                                        // separator is removed, while ten entries keep the
                                        // separator and end in ", ...". If none of the first eight
                                        // has an id, the count message shows the number of entries
                                        // minus one.
                                        StringBuilder sb = new StringBuilder();
                                        for (int i = 0; i < Math.Min(8, missingEntries.Count); i++ )
                                        {
                                            if (!String.IsNullOrEmpty(missingEntries[i].HoleId))
                                                sb.AppendFormat("{0}, ", missingEntries[i].HoleId);
                                        }
                                        if (sb.Length > 2)
                                        {
                                            if (missingEntries.Count <= 8)
                                                sb.Remove(sb.Length - 2, 2);
                                            else
                                                sb.Append("...");
                                            MessageBox.Show(string.Format(Resources.ElectronicTimingIncrementalTimingIncompleteMsg, sb), Resources.ElectronicTimingIncrementalTimingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            // Exclude the first item in the list, which will be the real hole missing.
                                            MessageBox.Show(string.Format(Resources.ElectronicTimingIncrementalTimingIncompleteCntMsg, missingEntries.Count-1), Resources.ElectronicTimingIncrementalTimingErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                                // A failed arrows object marks the whole run invalid, but the loop
                                // goes on to the remaining timing objects.
                                didTimingProcess = false;
                                mElectronicTimingValid = false;
                            }
                        }

                        //handle each objects holes XY mask settings
                        //- for each XY zone
                        //- get the lowest detonator firing time across all the zZO found on the timing object
                        //- get the (potential) offset time
                        //- process all holes and subtract lowest firing time and add offset
                        //
                        if (didTimingProcess)
                        {
                            // The lowest lead detonator time is found across all of this object's
                            // zones together, so all its zones shift by the same amount.
                            int lowestTime = int.MaxValue;
                            foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                            {
                                classXYZZoneUsage xyzZoneUsage = usage;
                                vdSelection holesListForTimingZone = GetHolesListForXYZZonesViaStandardSelections(new classXYZZoneUsage[] { xyzZoneUsage });
                                foreach (vdFigure fig in holesListForTimingZone)
                                {
                                    if (!fig.Deleted)
                                    {
                                        if (fig is bpHole)
                                        {
                                            bpHole hole = fig as bpHole;
                                            int iDown = -1;
                                            // iDown returns the detonator index of the hole's
                                            // lowest primer in this Z zone; a negative value means
                                            // the hole has none there and is skipped.
                                            gPoint pt = hole.GetLowestPrimerTimingPointforZTimingZone(xyzZoneUsage.ZZone, ref iDown);
                                            if (iDown >= 0)
                                            {
                                                if (hole.DetonatorArrayCalculatedFiringTimes[iDown] < lowestTime)
                                                {
                                                    lowestTime = hole.DetonatorArrayCalculatedFiringTimes[iDown];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The second pass subtracts the shared lowest time and adds each
                            // zone's own delay offset.
                            foreach (classXYZZoneUsage usage in objectXYZZonesUsage)
                            {
                                classXYZZoneUsage xyzZoneUsage = usage;
                                int timingOffset = 0;
                                bool isExcludedFromIncrementalTiming = false;
                                // DelayOffsets, XYZonesUsedOn, ZTimingZonesUsedOn and
                                // ZonesExcludedFromIncrementalTiming are read as parallel arrays
                                // by index. A zone with no matching entry keeps an offset of 0 and
                                // is not excluded.
                                for (int i = 0; i < timingObject.DelayOffsets.Count; i++)
                                {
                                    if (timingObject.XYZonesUsedOn[i] == xyzZoneUsage.XYZone.ZoneId && timingObject.ZTimingZonesUsedOn[i] == xyzZoneUsage.ZZone)
                                    {
                                        timingOffset = timingObject.DelayOffsets[i];
                                        // If this value is 0 - it has not been excluded, any other value means it has been excluded.
                                        isExcludedFromIncrementalTiming = (timingObject.ZonesExcludedFromIncrementalTiming[i] != 0);
                                        break;
                                    }
                                }
                                vdSelection holesListForTimingZone = GetHolesListForXYZZonesViaStandardSelections(new classXYZZoneUsage[] { xyzZoneUsage });
                                foreach (vdFigure fig in holesListForTimingZone)
                                {
                                    if (!fig.Deleted)
                                    {
                                        if (fig is bpHole)
                                        {
                                            bpHole hole = fig as bpHole;
                                            // Holes in excluded zones are still timed here, but
                                            // they are collected so CalculateIncrementalDeckTiming
                                            // leaves them out.
                                            if (isExcludedFromIncrementalTiming)
                                                holesExludedFromIncrementalTiming.Add(hole);

                                            int iDown = -1;
                                            gPoint pt = hole.GetLowestPrimerTimingPointforZTimingZone(xyzZoneUsage.ZZone, ref iDown);
                                            // For example, lead times of 120, 150 and 200 with a
                                            // lowest of 120 and an offset of 25 become 25, 55 and
                                            // 105. The ZenneVia type adds one more, giving 26, 56
                                            // and 106.
                                            if (iDown >= 0)
                                            {
                                                //shift hole timings in this zZO sp they start from zero
                                                hole.DetonatorArrayCalculatedFiringTimes[iDown] -= lowestTime;
                                                //add on the specified delay
                                                hole.DetonatorArrayCalculatedFiringTimes[iDown] += timingOffset;
                                                // This detonator type adds 1 after the shift, so no
                                                // time in the zone ends at zero.
                                                if (mDocSettings.ElectronicDetonatorType == GlobalDefines.eElectronicDetonatorType.ZenneVia)
                                                {
                                                    //AP specifies that minimium time is 1ms, shift all +1
                                                    hole.DetonatorArrayCalculatedFiringTimes[iDown] += 1;
                                                }

                                                //set all the deck in the same zZO to the "master" time i.e. control down
                                                //if the hole is still using all primers there is no need to change any other deck times
                                                for (int i = 0; (i < hole.DetonatorArrayDecks.Count); i++)
                                                {
                                                    // Other detonators on decks in the same Z zone copy
                                                    // the lead time. Every detonator's time to use then
                                                    // becomes its calculated time plus its deck offset,
                                                    // including detonators whose decks are in other
                                                    // zones.
                                                    if (i != iDown)
                                                    {
                                                        int iDeck = hole.DetonatorArrayDecks[i];
                                                        if (hole.DeckArrayZTimingZones[iDeck] == xyzZoneUsage.ZZone)
                                                        {
                                                            hole.DetonatorArrayCalculatedFiringTimes[i] = hole.DetonatorArrayCalculatedFiringTimes[iDown];
                                                        }
                                                    }
                                                    //after adjusting all the master and slaves to all in the same zZo then add the deck offset
                                                    hole.DetonatorArrayFiringTimesToUse[i] = hole.DetonatorArrayCalculatedFiringTimes[i] + hole.DetonatorArrayDeckOffsetFiringTimes[i];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // SECOND - calc the final hole, surface and deck timings
                    // SHOULD be completely deck type generic and work with standard initiators or explosives with strings
                    foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
                    {
                        // The second stage derives deck, hole and surface times from the detonator
                        // times to use on every non-deleted hole.
                        if (!fig.Deleted)
                        {
                            if (fig is bpHole)
                            {
                                bpHole hole = fig as bpHole;
                                    // 10000000 marks "no time yet" for surface and deck times, and
                                    // -2 does the same for hole start and completion; the tests
                                    // below compare against these marks.
                                    hole.SurfaceFiringTime = 10000000;
                                    hole.HoleFiringTime = -2;
                                    hole.HoleFiringCompletionTime = -2;
                                    //first reset deck timings in case we are masked
                                    for (int i=0; i < hole.DeckArrayFiringTime.Count;i++)
                                    {
                                        hole.DeckArrayFiringTime[i] = 10000000;
                                    }
                                    //then set the deck times, each detonator in the array corresponds
                                    //1:1 with a deck - so set the deck firing
                                    for (int i = 0; i < hole.DetonatorArrayFiringTimesToUse.Count; i++)
                                    {
                                        // A deck takes the minimum time of its detonators.
                                        // Detonators still at -2 from the clear step also win,
                                        // because of the less-than-zero test.
                                        int iDeck = hole.DetonatorArrayDecks[i];
                                        if (hole.DetonatorArrayFiringTimesToUse[i] < hole.DeckArrayFiringTime[iDeck] || hole.DeckArrayFiringTime[iDeck] < 0)
                                        {
                                            hole.DeckArrayFiringTime[iDeck] = hole.DetonatorArrayFiringTimesToUse[i];
                                        }

                                        // The hole start is the earliest detonator time and the
                                        // completion is the latest; the surface time is also the
                                        // earliest.
                                        if (hole.DetonatorArrayFiringTimesToUse[i] < hole.HoleFiringTime || hole.HoleFiringTime < 0)
                                        {
                                            hole.HoleFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                                        }
                                        if (hole.DetonatorArrayFiringTimesToUse[i] > hole.HoleFiringCompletionTime || hole.HoleFiringCompletionTime < 0)
                                        {
                                            hole.HoleFiringCompletionTime = hole.DetonatorArrayFiringTimesToUse[i];
                                        }
                                        
                                        if (hole.DetonatorArrayFiringTimesToUse[i] < hole.SurfaceFiringTime)
                                        {
                                            hole.SurfaceFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                                        }
                                    }
                                    // A hole with no detonators keeps both marks. For example, a
                                    // hole with a bulk explosive deck but no detonator has a hole
                                    // time of -2 and a surface time of 10000000, so the run is
                                    // marked invalid.
                                    if (hole.HoleFiringTime == -2 || hole.SurfaceFiringTime == 10000000)
                                    {
                                        bool flaggedError = false;
                                        // Only holes with bulk or packaged explosive decks fail
                                        // the run; untimed holes with no explosive decks are
                                        // accepted.
                                        if (hole.DeckArrayTypes != null)
                                        {
                                            for (int i=0; i<hole.DeckArrayTypes.Count; i++)
                                            {
                                                ChargeStandardGlobals.eDeckType iType = (ChargeStandardGlobals.eDeckType)hole.DeckArrayTypes[i];
                                                if (iType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                                    iType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                                {
                                                    flaggedError = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (flaggedError)
                                        {
                                            mElectronicTimingValid = false;
                                        }
                                    }
                                    else
                                    {
                                        // check for explosive decks that must still have some value - it's either that or incremental time to do this
                                        for (int i = 0; i < hole.DeckArrayFiringTime.Count; i++)
                                        {
                                            // An explosive deck with no detonator of its own takes
                                            // a time from the nearest timed explosive deck above
                                            // it in the array and the nearest below it.
                                            if (hole.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                                    hole.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                            {
                                                // this explosive type so if its valid deck time just use it, otherwise search for a neighbor valid timed explosive deck
                                                // - if we find a valid timed neighbor use the smallest valid timing
                                                if (hole.DeckArrayFiringTime[i] == 10000000)
                                                {
                                                    // The smaller of the two times wins. For example,
                                                    // deck types [explosive at 300, stemming, explosive
                                                    // untimed, explosive at 250] give the untimed deck
                                                    // 250. If neither neighbour is timed, the deck stays
                                                    // at 10000000.
                                                    int iEarlierTime = 10000000;
                                                    int iLaterTime = 10000000;
                                                    for (int j = i - 1; j >= 0; j--)
                                                    {
                                                        if (hole.DeckArrayTypes[j] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                                            hole.DeckArrayTypes[j] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                                        {
                                                            if (hole.DeckArrayFiringTime[j] < 10000000)
                                                            {
                                                                iEarlierTime = hole.DeckArrayFiringTime[j];
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    for (int j = i + 1; j < hole.DeckArrayFiringTime.Count; j++)
                                                    {
                                                        if (hole.DeckArrayTypes[j] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                                            hole.DeckArrayTypes[j] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                                        {
                                                            if (hole.DeckArrayFiringTime[j] < 10000000)
                                                            {
                                                                iLaterTime = hole.DeckArrayFiringTime[j];
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (iEarlierTime != 10000000 || iLaterTime != 10000000)
                                                    {
                                                        // take the earlier time for preference
                                                        if (iEarlierTime < iLaterTime)
                                                            hole.DeckArrayFiringTime[i] = iEarlierTime;
                                                        else
                                                            hole.DeckArrayFiringTime[i] = iLaterTime;
                                                    }
                                                }
                                            }
                                        }
                                    }
                            }
                        }
                    }

                    // Incremental spacing runs only on a valid result with a positive document
                    // offset. The warning is gated by showErrorMessage, but the spacing runs
                    // either way.
                    if (mElectronicTimingValid && mDocSettings.IncrementalTimingOffset > 0)
                    {
                        if (showErrorMessage)
                        {
                            MessageBox.Show(Resources.ElectronicTimingTimingWillBeModifiedMsg, Resources.ElectronicTimingTimingWillBeModifiedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        CalculateIncrementalDeckTiming(mDocSettings.IncrementalTimingOffset, holesExludedFromIncrementalTiming);
                    }

                    // refresh the blast sets list for any new max delay and set number
                    mDocSettings.BlastSets.RefreshBlastSetsList(mDocSettings.Document);
                }
                else
                {
                    // error reporting
                    if (showErrorMessage)
                    {
                        // Each free zone is appended on its own line after the two message parts.
                        List<classXYZZoneUsage> missingZones = classXYZZoneUsage.BuildFreeZonesXYZZonesUsageList(mDocSettings);
                        string missingZonesString = "";
                        foreach (classXYZZoneUsage zone in missingZones)
                        {
                            missingZonesString += ("\n" + zone.ToString());
                        }
                        MessageBox.Show(Resources.ElectronicTimingMissingZonesMsg1 + Resources.ElectronicTimingMissingZonesMsg2 + missingZonesString);
                    }
                    //default valid to false
                    mElectronicTimingValid = false;
                }

                // An invalid result clears all hole times, so no partial timing is left on holes.
                if (!mElectronicTimingValid)
                {
                    // Clear out all the firing times to ensure they are invalid when an electronic time is lost.
                    ClearAllFiringTimes();
                }
                //return success flag
                return mElectronicTimingValid;
            }
            // Documents that are not surface electronic always report success, since nothing was
            // calculated.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="timingIncrement"></param>
        /// <param name="holesExludedFromIncrementalTiming">These holes will be used to actutally calculate timings but are not to be included in the total time.</param>
        private void CalculateIncrementalDeckTiming(int timingIncrement, List<bpHole> holesExludedFromIncrementalTiming)
        {
            //makes all the explosive decks within a set distance of eachother firing at the same time
            List<MasterDeck> AllMasters = new List<MasterDeck>();
            // Gathers one MasterDeck for each master explosive deck, with its slave decks, on
            // every non-excluded hole.
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        bpHole hole = fig as bpHole;
                        // Holes from zones flagged as excluded are never spaced and are not used
                        // as reference points for the spacing.
                        if (!holesExludedFromIncrementalTiming.Contains(hole))
                        {
                            List<int> included = new List<int>();
                            for (int i = 0; (i < hole.DeckArrayFiringTime.Count); i++)
                            {
                                if (hole.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                    hole.DeckArrayTypes[i] == (int)ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                {
                                    if (!included.Contains(i))
                                    {
                                        // A deck already listed as a slave of an earlier master is
                                        // skipped, so each deck belongs to at most one group.
                                        if (hole.IsDeckMasterExplosiveDeck(i))
                                        {
                                            //this is a master for a linked group
                                            included.Add(i);
                                            //find slaves
                                            List<int> slaveList = new List<int>();
                                            for (int j = 0; j < hole.DeckArrayFiringTime.Count; j++)
                                            {
                                                if (j != i && !included.Contains(j))
                                                {
                                                    //this is the test for an explosive deck linked to the master
                                                    if (hole.IsDeckSlaveExplosiveDeck(i, j))
                                                    {
                                                        slaveList.Add(j);
                                                        included.Add(j);
                                                    }
                                                }
                                            }
                                            // SortTiming stores the master's deck time before any
                                            // shifting and is not changed afterwards.
                                            AllMasters.Add(new MasterDeck(hole, i, hole.DeckArrayFiringTime[i], slaveList));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Masters are sorted by time; ties are ordered by the comparer's position rules.
            AllMasters.Sort(new Comparison<MasterDeck>(MasterDeck.MasterDeckTimeSortComparer));
            // The shift builds up along the sorted list. With increment 8 and times 100, 102, 110,
            // 130: 102 is 2 after 100, so the shift becomes 6 and it moves to 108; 110 is 8 after
            // the original 102, so the shift stays 6 and it moves to 116; 130 moves to 136.
            int lastTiming = -2;
            int added = 0;
            foreach (MasterDeck master in AllMasters)
            {
                if (lastTiming >= 0)
                {
                    // diff compares original times, not shifted ones, so a shift once added is
                    // carried by every later master.
                    int diff = master.SortTiming - lastTiming;
                    if (diff < timingIncrement)
                    {
                        added += (timingIncrement - diff);
                    }
                    if (added > 0)
                    {
                        //apply it to the master and all the linked decks
                        int newTiming = master.SortTiming + added;
                        // Detonators sitting exactly at the old deck time are set to the new time;
                        // the others get the new time plus their deck offset.
                        for (int i = 0; i < master.Hole.DetonatorArrayFiringTimesToUse.Count; i++)
                        {
                            if (master.Hole.DetonatorArrayDecks[i] == master.DeckIndex)
                            {
                                //if this is a pure master deck its will have a zero offset
                                if (master.Hole.DetonatorArrayFiringTimesToUse[i] == master.Hole.DeckArrayFiringTime[master.DeckIndex])
                                {
                                    master.Hole.DetonatorArrayFiringTimesToUse[i] = newTiming;
                                }
                                else
                                {
                                    master.Hole.DetonatorArrayFiringTimesToUse[i] = newTiming + master.Hole.DetonatorArrayDeckOffsetFiringTimes[i];
                                }
                            }
                        }
                        // The master deck time is written only after its detonators have been
                        // compared with the old value; writing it earlier would break the test
                        // above.
                        master.Hole.DeckArrayFiringTime[master.DeckIndex] = newTiming;
                        // Slave deck detonators are moved the same way, compared against the slave
                        // deck's own time.
                        for (int i = 0; i < master.LinkedDeckList.Count; i++)
                        {
                            for (int j = 0; j < master.Hole.DetonatorArrayFiringTimesToUse.Count; j++)
                            {
                                if (master.Hole.DetonatorArrayDecks[j] == master.LinkedDeckList[i])
                                {
                                    if (master.Hole.DetonatorArrayFiringTimesToUse[j] == master.Hole.DeckArrayFiringTime[master.LinkedDeckList[i]])
                                    {
                                        master.Hole.DetonatorArrayFiringTimesToUse[j] = newTiming;
                                    }
                                    else
                                    {
                                        master.Hole.DetonatorArrayFiringTimesToUse[j] = newTiming + master.Hole.DetonatorArrayDeckOffsetFiringTimes[j];
                                    }
                                }
                            }
                        }
                    }
                }
                // lastTiming is the original time, and comparing with it is skipped while it is
                // negative, so the first master and any master that follows a negative one gains
                // no new shift here.
                lastTiming = master.SortTiming;
            }

            //finally one more pass to reset the hole and surface firing times
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        bpHole hole = fig as bpHole;
                        // Hole start, completion and surface times are taken again from the
                        // shifted detonator times; deck times are not recomputed in this pass.
                        hole.SurfaceFiringTime = 10000000;
                        hole.HoleFiringTime = -2;
                        hole.HoleFiringCompletionTime = -2;
                        for (int i = 0; i < hole.DetonatorArrayFiringTimesToUse.Count; i++)
                        {
                            int iDeck = hole.DetonatorArrayDecks[i];

                            if (hole.DetonatorArrayFiringTimesToUse[i] < hole.HoleFiringTime || hole.HoleFiringTime < 0)
                            {
                                hole.HoleFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                            }
                            if (hole.DetonatorArrayFiringTimesToUse[i] > hole.HoleFiringCompletionTime || hole.HoleFiringCompletionTime < 0)
                            {
                                hole.HoleFiringCompletionTime = hole.DetonatorArrayFiringTimesToUse[i];
                            }
                            if (hole.DetonatorArrayFiringTimesToUse[i] < hole.SurfaceFiringTime)
                            {
                                hole.SurfaceFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="timingObject"></param>
        /// <returns></returns>
        private bool CheckForDuplicateHolesInReliefLists(object timingObject)
        {
            // Returns true when any hole appears in the up or down list of two different relief
            // segments of a contour line. A hole that is only in both lists of one segment is not
            // counted; other object types always return false.
            bool holesForCurrObjectFound = false;
            if (timingObject is bpEDCalcContourLine)
            {
                bpEDCalcContourLine ctrObj = timingObject as bpEDCalcContourLine;
                foreach (bpEDCalcContourLineReliefSegment reliefSeg1 in ctrObj.ReliefSegmentList)
                {
                    foreach (bpEDCalcContourLineReliefSegment reliefSeg2 in ctrObj.ReliefSegmentList)
                    {
                        // Every ordered pair of distinct segments is compared, and the first
                        // duplicate found ends all the loops.
                        if (reliefSeg2 != reliefSeg1)
                        {
                            foreach (bpHole hole1 in reliefSeg1.HoleListUp)
                            {
                                bpHole poss = hole1;
                                if (reliefSeg2.HoleListUp.Contains(poss))
                                {
                                    holesForCurrObjectFound = true;
                                    break;
                                }
                                if (reliefSeg2.HoleListDown.Contains(poss))
                                {
                                    holesForCurrObjectFound = true;
                                    break;
                                }
                            }
                            if (!holesForCurrObjectFound)
                            {
                                foreach (bpHole hole2 in reliefSeg1.HoleListDown)
                                {
                                    bpHole poss = hole2;
                                    if (reliefSeg2.HoleListUp.Contains(poss))
                                    {
                                        holesForCurrObjectFound = true;
                                        break;
                                    }
                                    if (reliefSeg2.HoleListDown.Contains(poss))
                                    {
                                        holesForCurrObjectFound = true;
                                        break;
                                    }
                                }
                            }
                            if (holesForCurrObjectFound)
                            {
                                break;
                            }
                        }
                    }
                    if (holesForCurrObjectFound)
                    {
                        break;
                    }
                }
            }
            return holesForCurrObjectFound;
        }

        /// <summary>
        /// 
        /// </summary>
        public void ResetHoleVisibility()
        {
            // Every non-deleted hole is made visible again, dummy holes included.
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        fig.visibility = vdFigure.VisibilityEnum.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="timingObject"></param>
        /// <param name="timingZonesToUse"></param>
        /// <returns></returns>
        public vdSelection GetHolesListForXYZZones(bpEDTimingObject timingObject, ref int[] timingZonesToUse, bool showOnlySelectedHoles)
        {
            // Uses the object's own parallel XY and Z zone arrays and never sets deck firing
            // masks.
            return GetHolesListForXYZZonesViaStandardSelections(timingObject.XYZonesUsedOn, timingObject.ZTimingZonesUsedOn, ref timingZonesToUse, showOnlySelectedHoles, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zonesUsed"></param>
        /// <returns></returns>
        public vdSelection GetHolesListForXYZZonesViaStandardSelections(IList<classXYZZoneUsage> zonesUsed)
        {
            // An empty zone list returns an empty selection without scanning the model.
            vdSelection ret = new vdSelection();

            if (zonesUsed.Count > 0)
            {
                // Just process all the holes, this is faster than using the selected.
                foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
                {
                    if (!fig.Deleted)
                    {
                        if (fig is bpHole)
                        {
                            bpHole hole = fig as bpHole;
                            // Dummy holes are never returned, so they never get times from a
                            // timing object.
                            if (!hole.IsDummyHole)
                            {
                                //pull out all the holes with a matching xZ zZO to the current timed xY zZO
                                foreach (classXYZZoneUsage zoneUsed in zonesUsed)
                                {
                                    // A hole matches when its XY zone equals the zone's id and any
                                    // of its decks is in the zone's Z zone.
                                    if (hole.HoleXYZone == zoneUsed.XYZone.ZoneId && hole.DeckArrayZTimingZones.Contains(zoneUsed.ZZone))
                                    {
                                        ret.AddItem(hole, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objectXYZonesUsedOn"></param>
        /// <param name="objectZTimingZonesUsedOn"></param>
        /// <param name="timingZonesToUse"></param>
        /// <returns></returns>
        public vdSelection GetHolesListForXYZZonesViaStandardSelections(Int32Array objectXYZonesUsedOn, Int32Array objectZTimingZonesUsedOn, ref int[] timingZonesToUse, bool showOnlySelectedHoles, bool setDeckFiringMask)
        {
            // The XY and Z arrays are read as pairs by index j, so the Z array must be at least as
            // long as the XY array.
            vdSelection ret = new vdSelection();
            List<int> timingZonesInUse = new List<int>();
            if (objectXYZonesUsedOn.Count >= 0 && objectZTimingZonesUsedOn.Count > 0)
            {
                // Just process all the holes, this is faster than using the selected.
                foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
                {
                    if (!fig.Deleted)
                    {
                        if (fig is bpHole)
                        {
                            bpHole hole = fig as bpHole;
                            if (!hole.IsDummyHole)
                            {
                                bool added = false;
                                //pull out all the holes with a matching xZ zZO to the current timed xY zZO
                                for (int j = 0; j < objectXYZonesUsedOn.Count; j++)
                                {
                                    // Each matching pair adds the hole and records the Z zone
                                    // once. For example, pairs (XY 1, Z 3), (XY 2, Z 3) and (XY 1,
                                    // Z 5) with matching holes give in-use zones [3, 5].
                                    if (hole.HoleXYZone == objectXYZonesUsedOn[j] && hole.DeckArrayZTimingZones.Contains(objectZTimingZonesUsedOn[j]))
                                    {
                                        ret.AddItem(hole, true);
                                        added = true;
                                        if (!timingZonesInUse.Contains(objectZTimingZonesUsedOn[j]))
                                        {
                                            timingZonesInUse.Add(objectZTimingZonesUsedOn[j]);
                                        }
                                        // When asked, every deck of the hole in the matched Z zone
                                        // gets a firing mask of 1; decks in other zones keep their
                                        // masks.
                                        if (setDeckFiringMask)
                                        {
                                            for (int k = 0; k < hole.DeckArrayFiringMask.Count; k++)
                                            {
                                                if (hole.DeckArrayZTimingZones[k] == objectZTimingZonesUsedOn[j])
                                                {
                                                    hole.DeckArrayFiringMask[k] = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Non-dummy holes with no matching pair are hidden;
                                // ResetHoleVisibility shows them again when the mode ends.
                                if (showOnlySelectedHoles)
                                {
                                    if (added)
                                    {
                                        hole.visibility = vdFigure.VisibilityEnum.Visible;
                                    }
                                    else
                                    {
                                        hole.visibility = vdFigure.VisibilityEnum.Invisible;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //finally do in use timings
            Array.Resize<int>(ref timingZonesToUse, timingZonesInUse.Count);
            // timingZonesToUse is resized to the number of distinct Z zones found, in the order
            // first seen, then filled; with no matches it becomes an empty array.
            timingZonesInUse.ToArray().CopyTo(timingZonesToUse, 0);
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="holesList"></param>
        private void ProcessIntoReliefSegmentHoleLists(vdSelection holesList, object timingObject, int zZone)
        {
            // Only non-deleted holes from the selection are passed on to the timing object.
            List<bpHole> holes = new List<bpHole>();
            foreach (vdFigure fig in holesList)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        holes.Add(fig as bpHole);
                    }
                }
            }
            // Each relief segment receives the full hole list and picks out its own holes for the
            // given Z zone.
            if (timingObject is bpEDCalcContourLine)
            {
                foreach (bpEDCalcContourLineReliefSegment seg in (timingObject as bpEDCalcContourLine).ReliefSegmentList)
                {
                    seg.ProcessIncludedHolesToSegment(holes, zZone);
                }
            }
            if (timingObject is bpEDCalcInfiniteCross)
            {
                bpEDCalcInfiniteCross infObj = timingObject as bpEDCalcInfiniteCross;
                // The quadrant lists are rebuilt on every call; an empty list is added for index i
                // before ProcessHolesIntoQuadrant(i) is called.
                infObj.QuadrantHoles.Clear();
                for (int i=0; i<4; i++)
                {
                    infObj.QuadrantHoles.Add(new List<bpHole>());
                    infObj.ProcessHolesIntoQuadrant(i, holes, zZone);
                }
            }
            if (timingObject is bpEDCalcEgg)
            {
                bpEDCalcEgg eggObj = timingObject as bpEDCalcEgg;
                eggObj.QuadrantHoles.Clear();
                for (int i = 0; i < 4; i++)
                {
                    eggObj.QuadrantHoles.Add(new List<bpHole>());
                    eggObj.ProcessHolesIntoQuadrant(i, holes, zZone);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void EraseSelectedEntities()
        {
            // Erases only the incremental timing arrows in the grip selection, through the
            // document's erase command; any other selected figures are left in place.
            formMDIDrawing frm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
            if (frm != null)
            {
                vdSelection sel = frm.GetGripSelection(false);
                if (sel != null)
                {
                    vdSelection entities = new vdSelection();
                    foreach (vdFigure fig in sel)
                    {
                        if (!fig.Deleted)
                        {
                            if (fig is bpEDCalcIncrementalTimingArrow)
                            {
                                entities.AddItem(fig, true);
                            }
                        }
                    }
                    if (entities.Count > 0)
                    {
                        mDocSettings.Document.CommandAction.CmdErase(entities);
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataSet"></param>
        public void FillTimingObjectDataSet(DSTimingObjects dataSet)
        {
            // The data set is cleared first, then one parent row is added for each timing object
            // and one child row for each of its Z zone entries.
            dataSet.Clear();
            foreach (bpEDTimingObject fig in mTimingCalculationObjects)
            {
                DSTimingObjects.TimingObjectRow row = dataSet.TimingObject.NewTimingObjectRow();
                row.TimingObject = fig;
                dataSet.TimingObject.Rows.Add(row);
                // XYZTimingZonesUsage and ZTimingZonesUsedOn are read by the same index, so they
                // must line up entry for entry. Each child row is named as the XY zone name, " -
                // ", then the Z zone name.
                for (int i = 0; i < fig.ZTimingZonesUsedOn.Count; i++)
                {
                    DSTimingObjects.XYZZoneRow child = dataSet.XYZZone.NewXYZZoneRow();
                    child.XYZZoneUsage = fig.XYZTimingZonesUsage[i];
                    child.Name = fig.XYZTimingZonesUsage[i].XYZone.ZoneName + " - " + this.mDocSettings.ChargeStandardLookup.GetZTimingZoneName(fig.ZTimingZonesUsedOn[i]);
                    child.TimingObject = fig;
                    dataSet.XYZZone.Rows.Add(child);
                } 
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public List<bpEDTimingObject> TimingCalculationObjects
        {
            // The setter swaps the list that every other method reads, including the selection
            // defaults.
            get { return mTimingCalculationObjects; }
            set { mTimingCalculationObjects = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public List<classXYZZoneUsage> XYZZonesUsage
        {
            get { return mXYZZonesUsage; }
            set { mXYZZonesUsage = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool ElectronicTimingValid
        {
            // Holds the result of the last CalculateTiming; callers may also set it directly.
            get { return mElectronicTimingValid; }
            set { mElectronicTimingValid = value; }
        }

        /// <summary>
        /// Gets or sets the value that the incremental arrows increments the firing time by.
        /// </summary>
        public int IncrementalArrowsIncrementValue
        {
            get { return mIncrementalArrowsIncrementValue; }
            set { mIncrementalArrowsIncrementValue = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public object SelectedMainObject
        {
            // Read only; the selection changes through SetActiveMainObject, which also updates the
            // form and visibility.
            get { return mSelectedMainObject; }
        }

        #endregion Properties

        #region Nested Types

        /// <summary>
        /// 
        /// </summary>
        private class MasterDeck
        {
            #region Fields

            /// <summary>
            /// 
            /// </summary>
            private bpHole mHole = null;

            /// <summary>
            /// 
            /// </summary>
            private int mDeckIndex = -1;

            /// <summary>
            /// 
            /// </summary>
            private int mSortTiming = -2;

            /// <summary>
            /// 
            /// </summary>
            private List<int> mLinkedDeckList = null;

            #endregion Fields

            #region Constructors

            /// <summary>
            /// 
            /// </summary>
            /// <param name="hole"></param>
            /// <param name="deckIndex"></param>
            /// <param name="sortTiming"></param>
            /// <param name="linkedDeckList"></param>
            public MasterDeck(bpHole hole, int deckIndex, int sortTiming, List<int> linkedDeckList)
            {
                // Groups a hole's master explosive deck with its time before spacing and the
                // indexes of its slave decks.
                mHole = hole;
                mDeckIndex = deckIndex;
                mSortTiming = sortTiming;
                mLinkedDeckList = linkedDeckList;
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// 
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public static int MasterDeckTimeSortComparer(MasterDeck x, MasterDeck y)
            {
                // Sorts by ascending time. For example, times 50 and 40 put 40 first.
                if (x.SortTiming > y.SortTiming)
                {
                    return 1;
                }
                else if (x.SortTiming < y.SortTiming)
                {
                    return -1;
                }
                else
                {
                    // On equal times the hole with the larger y comes first, then the smaller x.
                    // For example, at equal times (0, 10) sorts before (0, 5), and (2, 5) sorts
                    // before (7, 5).
                    if (x.Hole.Origin.y != y.Hole.Origin.y)
                    {
                        return y.Hole.Origin.y.CompareTo(x.Hole.Origin.y);
                    }
                    else
                    {
                        return x.Hole.Origin.x.CompareTo(y.Hole.Origin.x);
                    }
                }
            }

            #endregion Methods

            #region Properties

            /// <summary>
            /// 
            /// </summary>
            public bpHole Hole
            {
                get { return mHole; }
                set { mHole = value; }
            }

            /// <summary>
            /// 
            /// </summary>
            public int DeckIndex
            {
                get { return mDeckIndex; }
                set { mDeckIndex = value; }
            }

            /// <summary>
            /// 
            /// </summary>
            public int SortTiming
            {
                get { return mSortTiming; }
                set { mSortTiming = value; }
            }

            /// <summary>
            /// 
            /// </summary>
            public List<int> LinkedDeckList
            {
                get { return mLinkedDeckList; }
                set { mLinkedDeckList = value; }
            }

            #endregion Properties
        }

        #endregion Nested Types
    }
}
