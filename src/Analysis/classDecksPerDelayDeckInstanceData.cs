/*
 * Pairs a hole with one deck index and reads that deck's firing time, explosive mass and timing
 * state from the hole's deck arrays, or the hole-level values when the electronic detonator
 * licence option is off. It is the item type of the decks-per-delay lists, ordered by
 * DeckFiringTimeSortComparer and tested with IsInTimeWindow.
 */
using System;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Analysis
{
    public class classDecksPerDelayDeckInstanceData : IDisposable
    {
        #region Private Data

        private bpHole mHole = null;
        /// <summary>
        /// -1 after the parameterless constructor, so deck-array properties need a real index set
        /// first.
        /// </summary>
        private int mDeckIndex = -1;
        
        #endregion Private Data


        #region Properties

        public bpHole Hole
        {
            get { return mHole; }
            set { mHole = value; }
        }

        public int DeckIndex
        {
            get { return mDeckIndex; }
            set { mDeckIndex = value; }
        }

        /// <summary>
        /// The licence flag is read on each access, so the same instance reports deck or hole time
        /// depending on the current licence state.
        /// </summary>
        public int DeckFiringTime
        {
            get
            {
                if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    return (mHole.DeckArrayFiringTime[mDeckIndex]);
                }
                else
                {
                    return (mHole.HoleFiringTime);
                }
            }
        }

        public double DeckExplosiveMass
        {
            get
            {
                if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    return (mHole.DeckArrayExplosiveMassQ[mDeckIndex]);
                }
                else
                {
                    return (mHole.ExplosiveLoaded);
                }
            }
        }

        /// <summary>
        /// Always uses the deck arrays whatever the licence state, so callers guard it with the
        /// licence check.
        /// </summary>
        public eHoleTimingState DeckTimingState
        {
            get { return ((eHoleTimingState)mHole.DeckArrayFiringState[mDeckIndex]); }
            set { mHole.DeckArrayFiringState[mDeckIndex] = (int)value; }
        }

        #endregion Properties


        #region Constructor

        public classDecksPerDelayDeckInstanceData()
	    {
	    }

        public classDecksPerDelayDeckInstanceData(bpHole hole, int deckIndex)
        {
            mHole = hole;
            mDeckIndex = deckIndex;
        }

        #endregion Constructor


        #region Static Methods

        /// <summary>
        /// Orders by ascending firing time; equal times compare as 0.
        /// </summary>
        public static int DeckFiringTimeSortComparer(classDecksPerDelayDeckInstanceData x, classDecksPerDelayDeckInstanceData y)
        {
            if (x.DeckFiringTime > y.DeckFiringTime)
            {
                return (1);
            }
            else if (x.DeckFiringTime < y.DeckFiringTime)
            {
                return (-1);
            }
            else
            {
                return (0);
            }
        }

        #endregion Static Methods


        #region Public Methods

        /// <summary>
        /// Shallow copy: the clone refers to the same bpHole, so timing states set through either
        /// instance affect the same hole.
        /// </summary>
        public classDecksPerDelayDeckInstanceData Clone()
        {
            return (new classDecksPerDelayDeckInstanceData(mHole, mDeckIndex));
        }

        /// <summary>
        /// The deck's firing span is inclusive, from DeckFiringTime to DeckFiringTime + duration -
        /// 1, and the result is true when it overlaps startTime to endTime. Example: deck at 100,
        /// duration 8 gives 100 to 107; window 105 to 110 matches the second branch, and window 90
        /// to 99 matches none.
        /// </summary>
        public bool IsInTimeWindow(int startTime, int endTime, int firingDuration)
        {
            bool bIsFiringInWindow = false;

            int firingStartTime = DeckFiringTime;
            int firingEndTime = DeckFiringTime + firingDuration - 1;

            if ((startTime >= firingStartTime) && (endTime <= firingEndTime))
            {
                bIsFiringInWindow = true;   //---- Window is entirely within the hole firing duration
            }
            else if ((startTime >= firingStartTime) && (startTime <= firingEndTime))
            {
                bIsFiringInWindow = true;   //---- Window overlaps with end of the hole firing duration
            }
            else if ((endTime >= firingStartTime) && (endTime <= firingEndTime))
            {
                bIsFiringInWindow = true;   //---- Window overlaps with start of the hole firing duration
            }
            else if ((firingStartTime >= startTime) && (firingEndTime <= endTime))
            {
                bIsFiringInWindow = true;   //---- Hole is totally within window
            }

            return (bIsFiringInWindow);
        }

        public void Dispose()
        {
        }

        #endregion Public Methods
    }
}
