/*
 * Plays back the firing sequence of a blast. Initiate checks that timing can be calculated,
 * switches the document into playback mode and builds snapshots indexed by time. Slot t of the
 * snapshot array lists the holes whose surface firing time is t or less. Setting
 * CurrentTimingPosition picks a snapshot and has its holes update their fired state for that time.
 * The holes come either from every hole with firing times or only from holes in chosen XYZ zones,
 * each linked to its ties and initiation point. Shutdown restores hole state and visibility and
 * drops the snapshots, so Initiate must run again before the position is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;

using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Licensing;

namespace BLASTPlanSystem.Analysis
{
    public class classPlayback : AnalysisObjectBase
    {
        /// <summary>
        /// Starts at 0, so the first assignment made during initialisation is compared against 0
        /// when deciding on a full reset.
        /// </summary>
        private int mCurrentTimingPosition = 0;
        /// <summary>
        /// Forward steps update only the holes in the target slot, so moving backwards forces a
        /// full reset. For example, going from 120 to 80 passes position 80 with fullReset true to
        /// the last slot. A position of -1, or one at or past the array length, also forces a full
        /// reset, because it cannot index a slot.
        /// </summary>
        public int CurrentTimingPosition
        {
            get { return mCurrentTimingPosition; }
            set
            {
                bool doFullReset = false;
                if (value < mCurrentTimingPosition)
                {
                    doFullReset = true;
                }

                mCurrentTimingPosition = value;

                bool resultReturned = false;
                if (mCurrentTimingPosition == -1 || mCurrentTimingPosition >= mPlayBackTimeInstanceArray.Length)
                {
                    doFullReset = true;
                }
                if (doFullReset)
                {
                    // The last slot holds the most holes because slots are cumulative, so a reset
                    // re-evaluates the widest set against the new position.
                    resultReturned = mPlayBackTimeInstanceArray[mPlayBackTimeInstanceArray.Length - 1].DrawHoles(mCurrentTimingPosition, true);
                }
                else
                {
                    resultReturned = mPlayBackTimeInstanceArray[mCurrentTimingPosition].DrawHoles(mCurrentTimingPosition, false);
                }
            }
        }
        /// <summary>
        /// The holes taking part in playback, each carrying its ties and initiation point. It is
        /// rebuilt on each initialisation.
        /// </summary>
        private List<PlayBackHoleInstance> mHoleInstanceList = new List<PlayBackHoleInstance>();
        /// <summary>
        /// Has length TotalFiringTimeHole + 1. Hole instances are shared between slots, not copied,
        /// so a hole firing at 2 appears in slot 2 and every later slot.
        /// </summary>
        PlayBackTimeInstance[] mPlayBackTimeInstanceArray = null;
        /// <summary>
        /// When this is null, playback covers all holes with firing times; otherwise it covers only
        /// holes in these zones.
        /// </summary>
        List<classXYZZoneUsage> mXYZZonesForPlayback = null;
        /// <summary>
        /// Together with the maximum, this is the range sent to the playback form. Playback starts
        /// one position below the minimum.
        /// </summary>
        int mMinimumFiringTime = -1;
        int mMaximumFiringTime = -1;

        public classPlayback(bpDocumentSettings settings, formToolWindow associatedForm)
            : base(settings, associatedForm)
        {
        }

        /// <summary>
        /// The zone list is stored first because InitialisePlaybackObjects branches on it. If the
        /// blast sets report that timing cannot be calculated, nothing is set up and the mode stays
        /// unchanged.
        /// </summary>
        public void Initiate(List<classXYZZoneUsage> timingObjectList)
        {
            mXYZZonesForPlayback = timingObjectList;
            if(mDocSettings.BlastSets.GetOkToCalc(mDocSettings.Document, true))
            {
                mDocSettings.Playback.InMode = true;
                SetMode(typeof(classPlayback), true, true, false);

                InitialisePlaybackObjects();
                // This must follow initialisation, since the form's range and position come from
                // the firing times and position computed there.
                SetFormState();

                mDocSettings.Document.Update();
                mDocSettings.Document.Redraw(true);
            }
        }

        /// <summary>
        /// Both branches build the hole instances, the snapshot array and the tie and initiation
        /// links in the same way. They differ in which holes are included and how the firing range
        /// is found. The method ends by setting the position one below the minimum.
        /// </summary>
        private void InitialisePlaybackObjects()
        {
            List<bpHoleTie> holeTies = new List<bpHoleTie>();
            List<bpInitiationPoint> initiationPoints = new List<bpInitiationPoint>();
            mHoleInstanceList = new List<PlayBackHoleInstance>();

            if (mXYZZonesForPlayback == null)
            {
                foreach (vdFigure ent in mDocSettings.Document.Model.Entities)
                {
                    if (!ent.Deleted)
                    {
                        if (ent is bpHole)
                        {
                            bpHole hole = ent as bpHole;
                            // Holes with a surface or hole firing time of -2 are left out of
                            // playback entirely.
                            if (hole.SurfaceFiringTime != -2 && hole.HoleFiringTime != -2)
                            {
                                PlayBackHoleInstance holeInstance = new PlayBackHoleInstance();
                                holeInstance.Hole = hole;
                                mHoleInstanceList.Add(holeInstance);

                                //for deck charging only display that the hole is all fired up against the time of the playback
                                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                                {
                                    for (int ii = 0; ii < hole.DeckArrayFiringMask.Count; ii++)
                                    {
                                        hole.DeckArrayFiringMask[ii] = 1;
                                    }
                                }
                            }
                        }
                        else if (ent is bpHoleTie)
                        {
                            holeTies.Add(ent as bpHoleTie);
                        }
                        else if (ent is bpInitiationPoint)
                        {
                            initiationPoints.Add(ent as bpInitiationPoint);
                        }
                    }
                }

                // There is one slot per time unit, from 0 to the total inclusive. For example, a
                // total of 3 gives slots 0 to 3, and a hole with surface firing time 2 is listed
                // in slots 2 and 3.
                mPlayBackTimeInstanceArray = new PlayBackTimeInstance[ActiveDocumentSettings.DocumentSettings.BlastSets.TotalFiringTimeHole + 1];
                for (int ii = 0; ii < ActiveDocumentSettings.DocumentSettings.BlastSets.TotalFiringTimeHole + 1; ii++)
                {
                    mPlayBackTimeInstanceArray[ii] = new PlayBackTimeInstance();
                    foreach (PlayBackHoleInstance hi in mHoleInstanceList)
                    {
                        if (!(hi.Hole.SurfaceFiringTime > ii))
                        {
                            mPlayBackTimeInstanceArray[ii].HoleInstanceList.Add(hi);
                        }
                    }
                }

                // Links are matched by hole handle. A hole receives every tie whose start or end
                // is that hole. If several initiation points carry its handle, the last one found
                // is kept.
                foreach (PlayBackHoleInstance hi in mHoleInstanceList)
                {
                    //find ties
                    foreach (bpHoleTie ht in holeTies)
                    {
                        if (ht.HoleHandleStart == hi.Hole.Handle || ht.HoleHandleEnd == hi.Hole.Handle)
                        {
                            hi.HoleTiesList.Add(ht);
                        }
                    }

                    //find initiation points
                    foreach (bpInitiationPoint ip in initiationPoints)
                    {
                        if (ip.HoleHandle == hi.Hole.Handle)
                        {
                            hi.InitiationPoint = ip;
                        }
                    }
                }

                // In this mode playback runs from 0 to the total hole firing time, so the start
                // position is -1.
                mMinimumFiringTime = 0;
                mMaximumFiringTime = mDocSettings.BlastSets.TotalFiringTimeHole;
            }
            else
            {
                // Every deck firing mask is reset to 0 before zone selection. The range search
                // further down counts only decks whose mask is 1.
                foreach (vdFigure ent in mDocSettings.Document.Model.Entities)
                {
                    if (!ent.Deleted)
                    {
                        if (ent is bpHole)
                        {
                            bpHole hole = ent as bpHole;
                            for (int ii = 0; ii < hole.DeckArrayFiringMask.Count; ii++)
                            {
                                hole.DeckArrayFiringMask[ii] = 0;
                            }
                        }
                    }
                }

                List<bpHole> holesToDisplay = new List<bpHole>();
                foreach (classXYZZoneUsage zone in mXYZZonesForPlayback)
                {
                    // Each zone is queried on its own, using one-item arrays for its XY zone id
                    // and its Z zone. A null selection adds no holes.
                    int[] someZoneToDo = new int[0];
                    Int32Array zonesZ = new Int32Array();
                    zonesZ.AddItem(zone.ZZone);
                    Int32Array zonesXY = new Int32Array();
                    zonesXY.AddItem(zone.XYZone.ZoneId);

                    vdSelection sel = mDocSettings.ElectronicTimingCalculate.GetHolesListForXYZZonesViaStandardSelections(zonesXY, zonesZ, ref someZoneToDo, false, true);
                    if (sel != null)
                    {
                        foreach (vdFigure ent in sel)
                        {
                            if (!ent.Deleted)
                            {
                                if (ent is bpHole)
                                {
                                    holesToDisplay.Add(ent as bpHole);
                                }
                            }
                        }
                    }
                }

                // Starting the minimum high and the maximum at 0 lets the first qualifying deck
                // time set both. If no deck qualifies, the start position becomes 99999999, which
                // lies past the array and triggers a full reset in the position setter.
                mMinimumFiringTime = 100000000;
                mMaximumFiringTime = 0;
                foreach (vdFigure ent in mDocSettings.Document.Model.Entities)
                {
                    if (!ent.Deleted)
                    {
                        if (ent is bpHole)
                        {
                            bpHole hole = ent as bpHole;
                            if (holesToDisplay.Contains(hole))
                            {
                                PlayBackHoleInstance holeInstance = new PlayBackHoleInstance();
                                holeInstance.Hole = hole;
                                mHoleInstanceList.Add(holeInstance);

                                for (int ii = 0; ii < hole.DeckArrayFiringTime.Count; ii++)
                                {
                                    // Only decks of type 4 or 5 with a mask of 1 widen the range.
                                    // The index check covers a mask list shorter than the firing
                                    // time list.
                                    if (hole.DeckArrayTypes[ii] == 4 || hole.DeckArrayTypes[ii] == 5)
                                    {
                                        if (ii < hole.DeckArrayFiringMask.Count && hole.DeckArrayFiringMask[ii] == 1)
                                        {
                                            if (hole.DeckArrayFiringTime[ii] < mMinimumFiringTime)
                                            {
                                                mMinimumFiringTime = hole.DeckArrayFiringTime[ii];
                                            }
                                            if (hole.DeckArrayFiringTime[ii] > mMaximumFiringTime)
                                            {
                                                mMaximumFiringTime = hole.DeckArrayFiringTime[ii];
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Holes outside the chosen zones are hidden here, and Shutdown
                                // makes them visible again.
                                hole.visibility = vdFigure.VisibilityEnum.Invisible;
                            }
                        }
                        else if (ent is bpHoleTie)
                        {
                            bpHoleTie holeTie = ent as bpHoleTie;
                            // A tie is kept only when the holes at both of its ends are displayed.
                            if (holesToDisplay.Contains(holeTie.HoleStart) && holesToDisplay.Contains(holeTie.HoleEnd))
                            {
                                holeTies.Add(holeTie);
                            }
                        }
                        else if (ent is bpInitiationPoint)
                        {
                            initiationPoints.Add(ent as bpInitiationPoint);
                        }
                    }
                }

                // The snapshots are still sized by the total hole firing time and filled by
                // surface firing time, not by the deck range found above.
                mPlayBackTimeInstanceArray = new PlayBackTimeInstance[ActiveDocumentSettings.DocumentSettings.BlastSets.TotalFiringTimeHole + 1];
                for (int ii = 0; ii < ActiveDocumentSettings.DocumentSettings.BlastSets.TotalFiringTimeHole + 1; ii++)
                {
                    mPlayBackTimeInstanceArray[ii] = new PlayBackTimeInstance();
                    foreach (PlayBackHoleInstance hi in mHoleInstanceList)
                    {
                        if (!(hi.Hole.SurfaceFiringTime > ii))
                        {
                            mPlayBackTimeInstanceArray[ii].HoleInstanceList.Add(hi);
                        }
                    }
                }

                foreach (PlayBackHoleInstance hi in mHoleInstanceList)
                {
                    //find ties
                    foreach (bpHoleTie ht in holeTies)
                    {
                        if (ht.HoleHandleStart == hi.Hole.Handle || ht.HoleHandleEnd == hi.Hole.Handle)
                        {
                            hi.HoleTiesList.Add(ht);
                        }
                    }

                    //find initiation points
                    foreach (bpInitiationPoint ip in initiationPoints)
                    {
                        if (ip.HoleHandle == hi.Hole.Handle)
                        {
                            hi.InitiationPoint = ip;
                        }
                    }
                }
            }

            // This passes through the setter, so the first snapshot is drawn immediately. In
            // all-holes mode the value is -1, which causes a full reset from the last slot.
            CurrentTimingPosition = mMinimumFiringTime - 1;
        }

        /// <summary>
        /// Reverses Initiate. It leaves playback mode and returns holes on the active layout to the
        /// normal timing state. When the electronic detonator licence is enabled, it also zeroes
        /// each deck firing state.
        /// </summary>
        public override void Shutdown()
        {
            mDocSettings.Playback.InMode = false;
            SetMode(typeof(classPlayback), false, true, false);

            foreach (vdFigure fig in mDocSettings.Document.ActiveLayOut.Entities)
            {
                if (fig is bpHole)
                {
                    (fig as bpHole).TimingState = eHoleTimingState.Normal;
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        for (int ii = 0; ii < (fig as bpHole).DeckArrayFiringState.Count; ii++)
                        {
                            (fig as bpHole).DeckArrayFiringState[ii] = 0;
                        }
                    }
                }
            }

            // Once the array is null, setting CurrentTimingPosition would index a missing array,
            // so only Initiate may set up playback again.
            mHoleInstanceList.Clear();
            mPlayBackTimeInstanceArray = null;

            // Only zone mode hides holes, so only zone mode needs to restore visibility here.
            if (mXYZZonesForPlayback != null)
            {
                //make sure they are all visble
                foreach (vdFigure ent in ActiveDocumentSettings.DocumentSettings.Document.Model.Entities)
                {
                    if (!ent.Deleted)
                    {
                        if (ent is bpHole)
                        {
                            ent.visibility = vdFigure.VisibilityEnum.Visible;
                        }
                    }
                }
            }

            // Update comes before redraw so the restored states and visibility appear on screen.
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            GC.Collect();
        }

        /// <summary>
        /// The form always receives a range starting one below the minimum. Its end is extended by
        /// the detonation period unless fired holes are shown as toe circles. For example, a
        /// minimum of 0, a maximum of 500 and a period of 25 give a range of -1 to 525.
        /// </summary>
        public override void SetFormState()
        {
            formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;
            formTimingPlayback timingPlaybackForm = mainForm.TimingPlaybackWindow;

            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
            {
                if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                {
                    timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime, mCurrentTimingPosition);
                }
                else
                {
                    timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod, mCurrentTimingPosition);
                }
            }
            else
            {
                if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                {
                    if (mDocSettings.HoleTracksVisible)
                    {
                        timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime, mCurrentTimingPosition);
                    }
                    else
                    {
                        timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime, mCurrentTimingPosition);
                    }
                }
                else
                {
                    if (mDocSettings.HoleTracksVisible)
                    {
                        timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod, mCurrentTimingPosition);
                    }
                    else
                    {
                        timingPlaybackForm.SetTimingDetails(mMinimumFiringTime - 1, mMaximumFiringTime + GlobalSettingsManager.GlobalSettings.HoleFiringDetonationPeriod, mCurrentTimingPosition);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Groups a hole with the ties touching it and its initiation point, so all of them are
    /// refreshed together when the hole's fired state changes.
    /// </summary>
    public class PlayBackHoleInstance
    {
        public bpHole Hole = null;
        public List<bpHoleTie> HoleTiesList = new List<bpHoleTie>();
        public bpInitiationPoint InitiationPoint = null;
    }

    /// <summary>
    /// One snapshot of the playback. It lists the holes that have surface-fired by its time.
    /// </summary>
    public class PlayBackTimeInstance
    {
        public List<PlayBackHoleInstance> HoleInstanceList = new List<PlayBackHoleInstance>();

        /// <summary>
        /// Each hole is asked to update its fired state for the position. Only holes that report a
        /// change have themselves, their ties and their initiation point refreshed. These items are
        /// collected into one selection so a single invalidate redraws them all. The return value
        /// says whether any hole changed.
        /// </summary>
        public bool DrawHoles(int CurrentTimingPosition, bool fullReset)
        {
            vdSelection selection = new vdSelection();
            selection.SetUnRegisterDocument(ActiveDocumentSettings.DocumentSettings.Document);
            bool anyChange = false;
            foreach (PlayBackHoleInstance hi in HoleInstanceList)
            {
                // The hole instance is passed in so the hole can consult its linked ties and
                // initiation point. With fullReset, state set by earlier forward steps can be
                // undone.
                if(hi.Hole.SetHoleFiredStateTimingPosition(CurrentTimingPosition, null, hi, fullReset))
                {
                    anyChange = true;
                    hi.Hole.Invalidate();
                    selection.AddItem(hi.Hole, true, vdSelection.AddItemCheck.Nochange);
                    foreach (bpHoleTie ht in hi.HoleTiesList)
                    {
                        ht.Update();
                        selection.AddItem(ht, true, vdSelection.AddItemCheck.Nochange);
                    } 
                    if (hi.InitiationPoint != null)
                    {
                        hi.InitiationPoint.Update();
                        selection.AddItem(hi.InitiationPoint, true, vdSelection.AddItemCheck.Nochange);
                    }
                }
            }
            // An empty selection is not invalidated, so a step with no changes triggers no redraw.
            if (selection.Count > 0)
            {
                selection.Invalidate();
            }

            return anyChange;
        }
    }
}
