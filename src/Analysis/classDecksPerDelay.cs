/*
 * Builds and steps through a decks-per-delay timing analysis for the holes in the drawing.
 * Initiate stores the firing window and checks through BlastSets that fire times can be
 * calculated. CalculateTimingData then collects the charged decks, or whole holes when the
 * electronic detonator licence option is off, sorts them by firing time and records, for every
 * time step, which decks are still inside their firing window. FireHolesAtTime marks the decks in
 * the window at one time so the drawing shows them, and ClearFiredHoles and Shutdown reset those
 * marks. mDecksList, mTimingData and mFiringWindow are shared state, so FireHolesAtTime needs a
 * prior successful Initiate.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Licensing;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace BLASTPlanSystem.Analysis
{
    public class classDecksPerDelay : AnalysisObjectBase
    {
        #region Private Data

        /// <summary>
        /// Per-time snapshots built by CalculateTimingData; disposed and set to null by Shutdown.
        /// </summary>
        private classDecksPerDelayCalcData mTimingData = null;
        /// <summary>
        /// Number of time steps a deck counts as firing: a deck fired at t is active from t to t +
        /// window - 1.
        /// </summary>
        private int mFiringWindow = 0;
        private int mTotalFiringTime = 0;
        private int mScrollPosition = 0;
        private double mZoomLevel = 100;
        /// <summary>
        /// First time step at which any deck was active, set by CalculateTimingData.
        /// </summary>
        private int mStartingTime = 0;
        /// <summary>
        /// Last time step covered, total firing time + window - 1.
        /// </summary>
        private int mEndingTime = 0;
        private int mSelectedTime = -1;
        /// <summary>
        /// Every deck taken into the analysis, sorted by firing time, copied before
        /// CalculateTimingData consumes its working list.
        /// </summary>
        private classDecksPerDelayDeckInstanceData[] mDecksList = null;

        #endregion Private Data

        #region Properties

        public classDecksPerDelayCalcData TimingData
        {
            get { return mTimingData; }
            set { mTimingData = value; }
        }

        public int FiringWindow
        {
            get { return mFiringWindow; }
            set { mFiringWindow = value; }
        }

        public int TotalFiringTime
        {
            get { return mTotalFiringTime; }
            set { mTotalFiringTime = value; }
        }

        public int ScrollPosition
        {
            get { return mScrollPosition; }
            set { mScrollPosition = value; }
        }

        public double ZoomLevel
        {
            get { return mZoomLevel; }
            set { mZoomLevel = value; }
        }

        public int StartingTime
        {
            get { return mStartingTime; }
            set { mStartingTime = value; }
        }

        public int EndingTime
        {
            get { return mEndingTime; }
            set { mEndingTime = value; }
        }

        public classDecksPerDelayDeckInstanceData[] DecksList
        {
            get { return mDecksList; }
            set { mDecksList = value; }
        }

        public int SelectedTime
        {
            get { return mSelectedTime; }
            set { mSelectedTime = value; }
        }

        #endregion Properties


        #region Constructor

        public classDecksPerDelay(bpDocumentSettings settings, BLASTPlanSystem.Forms.formToolWindow associatedForm)
            : base(settings, associatedForm)
        {
            mDocSettings = settings;
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// The duration is stored before the check, so it changes even when the check fails and the
        /// mode is not entered.
        /// </summary>
        public void Initiate(int duration)
        {
            //---- First check we can do holes per delay (fire times calculated)
            mFiringWindow = duration;
            if (mDocSettings.BlastSets.GetOkToCalc(mDocSettings.Document, true))
            {
                CalculateTimingData();

                mInMode = true;
                AnalysisObjectBase.SetMode(typeof(classDecksPerDelay), true, true, false);

                // Runs after the timing data is built so the form receives populated lists.
                SetFormState();
            }
        }

        /// <summary>
        /// Clears the fire marks while mDecksList is still set; it is only nulled at the end, so
        /// this order matters.
        /// </summary>
        public override void Shutdown()
        {
            mInMode = false;
            ClearFiredHoles();
            AnalysisObjectBase.SetMode(typeof(classDecksPerDelay), false, true, false);

            // Resets every hole in the active layout, not only those in mDecksList.
            foreach (vdFigure ent in mDocSettings.Document.ActiveLayOut.Entities)
            {
                if (ent is bpHole)
                {
                    (ent as bpHole).TimingState = eHoleTimingState.Normal;
                }
            }

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            if (mTimingData != null)
            {
                mTimingData.Dispose();
            }
            mTimingData = null;

            mDecksList = null;
        }

        public override void SetFormState()
        {
            formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;
            formDecksPerDelay decksPerDelayForm = mainForm.DecksPerDelayWindow;

            decksPerDelayForm.SetHolesPerDelayDetails(this);
        }

        /// <summary>
        /// Does nothing when no deck list has been built. Per-deck states are reset only under the
        /// licence option, matching the way FireHolesAtTime sets them.
        /// </summary>
        public void ClearFiredHoles()
        {
            if (mDecksList != null)
            {
                foreach (classDecksPerDelayDeckInstanceData hdepind in mDecksList)
                {
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        hdepind.DeckTimingState = eHoleTimingState.Normal;
                    }
                    hdepind.Hole.TimingState = eHoleTimingState.Normal;
                }
            }
        }

        /// <summary>
        /// Passing currTime as both start and end makes a deck count when DeckFiringTime &lt;=
        /// currTime &lt;= DeckFiringTime + window - 1; for example, with window 8 a deck fired at
        /// 100 counts for times 100 to 107. The count is of decks, so a hole with two decks in the
        /// window adds 2. Marks are only set here, so decks outside the window keep any state from
        /// earlier calls until ClearFiredHoles runs.
        /// </summary>
        public int FireHolesAtTime(int currTime)
        {
            int holesFired = 0;

            foreach (classDecksPerDelayDeckInstanceData hdepind in mDecksList)
            {
                if (hdepind.IsInTimeWindow(currTime, currTime, mFiringWindow) == true)
                {
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        hdepind.DeckTimingState = eHoleTimingState.Hole;
                    }
                    hdepind.Hole.TimingState = eHoleTimingState.Hole;
                    holesFired++;
                }
            }

            mDocSettings.Document.Update();
            mDocSettings.Document.Redraw(true);

            return (holesFired);
        }

        #endregion Public Methods


        #region Private Methods

        /// <summary>
        /// Walks time steps 0 to total + window - 1. At each step it drops expired decks from the
        /// active list, adds the decks firing exactly at this step, and stores a snapshot. Example:
        /// window 5, total 20, decks at 3 and 10 give StartingTime 3, deck 3 active for 3 to 7,
        /// empty steps 8 and 9, deck 10 active for 10 to 14, and the loop ends at 24.
        /// </summary>
        private void CalculateTimingData()
        {
            mTimingData = new classDecksPerDelayCalcData();

            //-------- Calculate start and end times
            mTotalFiringTime = DocSettings.BlastSets.TotalFiringTimeHole;

            //-------- Get the list of holes sorted by fire time
            List<classDecksPerDelayDeckInstanceData> lDecksPerDelayList = GetSortedDecksList();

            // The copy is taken before the loop below removes entries from lDecksPerDelayList.
            mDecksList = new classDecksPerDelayDeckInstanceData[lDecksPerDelayList.Count];
            lDecksPerDelayList.CopyTo(mDecksList, 0);

            //-------- Cycle through the list
            List<classDecksPerDelayDeckInstanceData> lDecksFiringList = new List<classDecksPerDelayDeckInstanceData>();
            bool bStartTimingListAdded = false;
            for (int currTime = 0; currTime < (mTotalFiringTime + mFiringWindow); currTime++)
            {
                //------------ Remove the selected holes from the active list so that they are not included again at a later stage
                if (lDecksFiringList.Count > 0)
                {
                    // A deck leaves once currTime reaches its firing time + window. After each
                    // removal the scan restarts from index 0.
                    int j = 0;
                    while (j < lDecksFiringList.Count)
                    {
                        if (currTime >= (lDecksFiringList[j].DeckFiringTime + mFiringWindow))
                        {
                            lDecksFiringList.RemoveAt(j);
                            j = 0;
                        }
                        else
                        {
                            j++;
                        }
                    }
                }

                //--------- Get the list of holes firing at the selected time
                List<classDecksPerDelayDeckInstanceData> lDecksFiringAtTime = GetDecksFiringAtTime(currTime, lDecksPerDelayList);

                if ((lDecksFiringAtTime != null) && (lDecksFiringAtTime.Count > 0))
                {
                    //--------- Copy the list of holes firing at the selected time to the active list
                    foreach (classDecksPerDelayDeckInstanceData hdepind in lDecksFiringAtTime)
                    {
                        // A clone is stored, so the active list holds its own instances.
                        lDecksFiringList.Add(hdepind.Clone());

                        //--------- Remove the selected holes from the master list
                        for (int j = 0; j < lDecksPerDelayList.Count; j++)
                        {
                            // Matches on the same hole object and deck index, and removes only the
                            // first match, so each deck enters the active list once and later
                            // scans get shorter.
                            if ((lDecksPerDelayList[j].Hole == hdepind.Hole) &&
                                (lDecksPerDelayList[j].DeckIndex == hdepind.DeckIndex))
                            {
                                lDecksPerDelayList.RemoveAt(j);
                                break;
                            }
                        }
                    }
                }

                //--------- Add the active firing list to the calculation data
                if ((bStartTimingListAdded == true) || ((bStartTimingListAdded == false) && (lDecksFiringList.Count > 0)))
                {
                    if (bStartTimingListAdded == false)
                    {
                        mStartingTime = currTime;
                        bStartTimingListAdded = true;
                    }
                    // The snapshot copies the list, so later changes to lDecksFiringList do not
                    // alter it.
                    mTimingData.Add(currTime, lDecksFiringList);
                }
            }

            mEndingTime = mTotalFiringTime + (mFiringWindow - 1);
        }

        /// <summary>
        /// Exact-time match over the whole list. Returns null rather than an empty list when
        /// nothing fires, which is why the caller checks for both.
        /// </summary>
        private List<classDecksPerDelayDeckInstanceData> GetDecksFiringAtTime(int firingTime, List<classDecksPerDelayDeckInstanceData> decksList)
        {
            List<classDecksPerDelayDeckInstanceData> ldecksFiringAtTime = null;
            foreach (classDecksPerDelayDeckInstanceData hdepind in decksList)
            {
                if (hdepind.DeckFiringTime == firingTime)
                {
                    if (ldecksFiringAtTime == null)
                    {
                        ldecksFiringAtTime = new List<classDecksPerDelayDeckInstanceData>();
                    }
                    ldecksFiringAtTime.Add(hdepind.Clone());
                }
            }

            return (ldecksFiringAtTime);
        }

        /// <summary>
        /// Reads Model entities, skipping deleted entities, dummy holes and holes with a negative
        /// firing time. Under the licence option it adds one entry per bulk or packaged explosive
        /// deck with a non-negative deck firing time. Otherwise it adds one entry per hole with
        /// deck index 0, whose DeckFiringTime then reads the hole firing time.
        /// </summary>
        private List<classDecksPerDelayDeckInstanceData> GetSortedDecksList()
        {
            List<classDecksPerDelayDeckInstanceData> lDecksList = new List<classDecksPerDelayDeckInstanceData>();

            foreach (vdFigure ent in DocSettings.Document.Model.Entities)
            {
                if ((ent.Deleted == false) && (ent is bpHole))
                {
                    bpHole hole = ent as bpHole;

                    if ((hole.IsDummyHole == false) &&
                        (hole.HoleFiringTime >= 0))
                    {
                        if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                        {
                            for (int i = 0; i < hole.DeckArrayTypes.Count; i++)
                            {
                                if ((hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk) ||
                                    (hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged))
                                {
                                    if (hole.DeckArrayFiringTime[i] >= 0)
                                    {
                                        lDecksList.Add(new classDecksPerDelayDeckInstanceData(hole, i));
                                    }
                                }
                            }
                        }
                        else
                        {
                            lDecksList.Add(new classDecksPerDelayDeckInstanceData(hole, 0));
                        }
                    }
                }
            }

            //---- Sort the hole list
            lDecksList.Sort(classDecksPerDelayDeckInstanceData.DeckFiringTimeSortComparer);

            return (lDecksList);
        }

        #endregion Private Methods
    }
}
