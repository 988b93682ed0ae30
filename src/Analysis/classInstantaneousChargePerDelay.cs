/*
 * Builds a step-by-step timeline of which explosive decks are firing inside a sliding window, and
 * marks the holes firing at a chosen time. Initiate stores the window length and checks that the
 * blast sets can be calculated. CalculateTimingData then collects and sorts the qualifying decks
 * into mDecksList and fills mTimingData, after which the mode is switched on and the tool window
 * is refreshed. FireHolesAtTime and ClearFiredHoles set and reset hole timing states from
 * mDecksList, so they rely on a finished calculation. Shutdown undoes all of this and drops the
 * calculated data.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;
using System.Windows.Forms;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Professional.vdCollections;
using BLASTPlanSystem.Licensing;

namespace BLASTPlanSystem.Analysis
{
    public class classInstantaneousChargePerDelay : BLASTPlanSystem.Analysis.AnalysisObjectBase
    {
        #region public properties

        /// <summary>
        /// Timeline filled by CalculateTimingData, with one entry per time step from StartingTime
        /// onward, each holding the decks active at that step.
        /// </summary>
        public classDecksPerDelayCalcData TimingData { get { return mTimingData; } set { mTimingData = value; } }
        public int FiringWindow { get { return mFiringWindow; } set { mFiringWindow = value; } }
        public int TotalFiringTime { get { return mTotalFiringTime; } set { mTotalFiringTime = value; } }
        public int ScrollPosition { get { return mScrollPosition; } set { mScrollPosition = value; } }
        public double ZoomLevel { get { return mZoomLevel; } set { mZoomLevel = value; } }
        public int StartingTime { get { return mStartingTime; } set { mStartingTime = value; } }
        public int EndingTime { get { return mEndingTime; } set { mEndingTime = value; } }
        public classDecksPerDelayDeckInstanceData[] DecksList { get { return mDecksList; } set { mDecksList = value; } }
        public int SelectedTime { get { return mSelectedTime; } set { mSelectedTime = value; } }

        #endregion

        #region private fields

        private classDecksPerDelayCalcData mTimingData = null;
        /// <summary>
        /// Window length in the same units as firing times; a deck counts as active from its firing
        /// time up to, but not including, its firing time plus this value.
        /// </summary>
        private int mFiringWindow = 0;
        /// <summary>
        /// Copied from the blast sets when timing data is calculated; together with the window it
        /// sets how many time steps are scanned.
        /// </summary>
        private int mTotalFiringTime = 0;
        private int mScrollPosition = 0;
        private double mZoomLevel = 100.0;
        private int mStartingTime = 0;
        private int mEndingTime = 0;
        private int mSelectedTime = -1;
        /// <summary>
        /// Every qualifying deck in sorted order, copied before CalculateTimingData starts
        /// consuming its working list; null until calculated and again after Shutdown.
        /// </summary>
        private classDecksPerDelayDeckInstanceData[] mDecksList = null;

        #endregion

        #region private methods

        public classInstantaneousChargePerDelay(bpDocumentSettings settings, formToolWindow associatedForm)
            : base(settings, associatedForm)
        {
            mDocSettings = settings;
        }

        /// <summary>
        /// The window length is stored first, so it is kept even when the blast sets are not ready;
        /// in that case nothing is calculated, the mode stays off and the form is not updated.
        /// </summary>
        public void Initiate(int duration)
        {
            mFiringWindow = duration;

            //Return if the blast sets are not ready to be calculated
            if (!mDocSettings.BlastSets.GetOkToCalc(mDocSettings.Document, true))
                return;

            this.CalculateTimingData();
            this.mInMode = true;
            SetMode(typeof(classInstantaneousChargePerDelay), true, true, false);
            // Runs last so the window reads finished timing data and start and end times.
            SetFormState();
        }

        /// <summary>
        /// Clears fired marks on the calculated decks, then resets every hole in the active layout
        /// to Normal, so holes outside mDecksList are reset too; the redraw happens before the
        /// timing data is disposed and both data fields are nulled.
        /// </summary>
        public override void Shutdown()
        {
            mInMode = false;
            ClearFiredHoles();
            SetMode(typeof(classInstantaneousChargePerDelay), false, true, false);

            foreach (vdFigure f in mDocSettings.Document.ActiveLayOut.Entities)
            {
                if (f is bpHole)
                    (f as bpHole).TimingState = eHoleTimingState.Normal;
            }

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);
            if (mTimingData != null)
                mTimingData.Dispose();
            mTimingData = null;

            mDecksList = null;
        }

        public override void SetFormState()
        {
            formBLASTPlanMain mainform = BLASTPlanMenuController.MainForm;
            formInstantaneousChargePerDelay form = mainform.InstantaneousChargePerDelayWindow;
            
            form.SetHolesPerDelayDetails(this);
        }

        #endregion

        #region time interval methods

        /// <summary>
        /// Does nothing before a calculation. The deck-level state is reset only when the
        /// electronic detonators and charge standards licence option is on; the hole state is
        /// always reset.
        /// </summary>
        public void ClearFiredHoles()
        {
            if (mDecksList != null)
            {
                foreach (classDecksPerDelayDeckInstanceData hole in mDecksList)
                {
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        hole.DeckTimingState = BLASTPlanSystem.DrawingObjects.eHoleTimingState.Normal;
                    }
                    hole.Hole.TimingState = BLASTPlanSystem.DrawingObjects.eHoleTimingState.Normal;
                }
            }
        }

        /// <summary>
        /// Same as the overload below, for callers that do not need the fired mass.
        /// </summary>
        public int FireHolesAtTime(int currTime)
        {
            double dummy;
            return FireHolesAtTime(currTime, out dummy);
        }

        /// <summary>
        /// Marks each deck whose IsInTimeWindow check passes for the single instant currTime, adds
        /// its explosive mass to massFiring and returns how many decks matched; a hole with several
        /// matching decks is counted once per deck. Iterates mDecksList, so a calculation must have
        /// run first. A hole marked by an earlier call stays marked unless ClearFiredHoles runs.
        /// </summary>
        public int FireHolesAtTime(int currTime, out double massFiring)
        {
            int num = 0;
            massFiring = 0.0;
            foreach (classDecksPerDelayDeckInstanceData hole in mDecksList)
            {
                if (hole.IsInTimeWindow(currTime, currTime, mFiringWindow))
                {
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        hole.DeckTimingState = BLASTPlanSystem.DrawingObjects.eHoleTimingState.Hole;
                    }
                    hole.Hole.TimingState = BLASTPlanSystem.DrawingObjects.eHoleTimingState.Hole;
                    massFiring += hole.DeckExplosiveMass;
                    num++;
                }
            }

            // Updates and redraws once after all marks are set, not once per deck.
            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            return num;
        }

        /// <summary>
        /// Sweeps every time step from 0 to total firing time plus window minus 1, keeping
        /// currDecks as the decks whose window covers the step. Example with a window of 8: a deck
        /// firing at 10 is added at t=10 and dropped at t=18, so it appears in the entries for 10
        /// through 17. mStartingTime is the first step with any active deck; empty steps before it
        /// are not recorded.
        /// </summary>
        private void CalculateTimingData()
        {
            mTimingData = new classDecksPerDelayCalcData();

            mTotalFiringTime = mDocSettings.BlastSets.TotalFiringTimeHole;

            List<classDecksPerDelayDeckInstanceData> decksList = GetSortedDecksList();
            // The array copy is taken before the loop below removes entries from decksList, so
            // mDecksList keeps every deck.
            mDecksList = new classDecksPerDelayDeckInstanceData[decksList.Count];
            decksList.CopyTo(mDecksList, 0);

            List<classDecksPerDelayDeckInstanceData> currDecks = new List<classDecksPerDelayDeckInstanceData>();
            int numTimeSlots = mTotalFiringTime + mFiringWindow;

            bool firstTimeFound = false;

            for (int t = 0; t < numTimeSlots; t++)
            {
                //Remove old decks from current list
                int i;
                if (currDecks.Count > 0)
                {
                    i = 0;
                    while (i < currDecks.Count)
                    {
                        // A deck is dropped once the step reaches its firing time plus the window;
                        // after each removal the scan restarts at index 0.
                        if (t >= currDecks[i].DeckFiringTime + mFiringWindow)
                        {
                            currDecks.RemoveAt(i);
                            i = 0;
                        }

                        else
                            i++;
                    }
                }

                //Add new decks to the current list
                List<classDecksPerDelayDeckInstanceData> newDecks = GetDecksFiringAtTime(t, decksList);
                if (newDecks != null && newDecks.Count > 0)
                {
                    foreach (classDecksPerDelayDeckInstanceData deck in newDecks)
                    {
                        // Clones go into the active set, and the matching original is removed from
                        // decksList by hole reference and deck index, so later steps scan fewer
                        // decks and never pick it up again.
                        currDecks.Add(deck.Clone());

                        for (int e = 0; e < decksList.Count; e++)
                        {
                            if (decksList[e].Hole == deck.Hole && decksList[e].DeckIndex == deck.DeckIndex)
                            {
                                decksList.RemoveAt(e);
                                break;
                            }
                        }
                    }
                }

                //Add to the chart
                if (firstTimeFound || (!firstTimeFound && currDecks.Count > 0))
                {
                    if (!firstTimeFound)
                    {
                        mStartingTime = t;
                        firstTimeFound = true;
                    }

                    mTimingData.Add(t, currDecks);
                }
            }

            // The last step scanned; for example, a total firing time of 500 and a window of 8
            // give 507.
            mEndingTime = mTotalFiringTime + (mFiringWindow - 1);
        }

        /// <summary>
        /// Returns clones of every deck firing exactly at firingTime, or null rather than an empty
        /// list when none match.
        /// </summary>
        private List<classDecksPerDelayDeckInstanceData> GetDecksFiringAtTime(int firingTime, List<classDecksPerDelayDeckInstanceData> decksList)
        {
            List<classDecksPerDelayDeckInstanceData> newDecks = null;
            foreach (classDecksPerDelayDeckInstanceData deck in decksList)
            {
                if (deck.DeckFiringTime == firingTime)
                {
                    if (newDecks == null)
                    {
                        newDecks = new List<classDecksPerDelayDeckInstanceData>();
                    }

                    newDecks.Add(deck.Clone());
                }
            }

            return newDecks;
        }

        /// <summary>
        /// Takes non-deleted, non-dummy holes from the model that have a non-negative hole firing
        /// time. With the licence option on, each bulk or packaged explosive deck with a
        /// non-negative firing time becomes its own entry; otherwise each hole gives one entry with
        /// deck index 0. The list is then sorted with the deck firing time comparer.
        /// </summary>
        private List<classDecksPerDelayDeckInstanceData> GetSortedDecksList()
        {
            List<classDecksPerDelayDeckInstanceData> decksList = new List<classDecksPerDelayDeckInstanceData>();
            foreach (vdFigure f in DocSettings.Document.Model.Entities)
            {
                if (!f.Deleted && f is bpHole)
                {
                    bpHole hole = f as bpHole;

                    if (!hole.IsDummyHole)
                    {
                        if (hole.HoleFiringTime >= 0)
                        {
                            if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                            {
                                for (int d = 0; d < hole.DeckArrayTypes.Count; d++)
                                {
                                    if (hole.DeckArrayTypes[d] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || hole.DeckArrayTypes[d] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                    {
                                        if (hole.DeckArrayFiringTime[d] >= 0)
                                            decksList.Add(new classDecksPerDelayDeckInstanceData(hole, d));
                                    }
                                }
                            }

                            else
                            {
                                decksList.Add(new classDecksPerDelayDeckInstanceData(hole, 0));
                            }
                        }
                    }
                }
            }

            decksList.Sort(classDecksPerDelayDeckInstanceData.DeckFiringTimeSortComparer);

            return decksList;
        }

        #endregion
    }
}
