/*
 * Holds the per-time snapshots that the decks-per-delay calculation builds, one entry per time
 * step from the starting time on. Add wraps a time and deck list in a
 * classDecksPerDelayInstanceTimeData, which copies the list; Dispose only empties the list.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Analysis
{
    public class classDecksPerDelayCalcData : IDisposable
    {
        #region Private Data

        private List<classDecksPerDelayInstanceTimeData> mTimingList = null;

        #endregion Private Data

        #region Properties

        public List<classDecksPerDelayInstanceTimeData> TimingList
        {
            get { return mTimingList; }
            set { mTimingList = value; }
        }

        #endregion Properties


        #region Constructors And Finaliser

        public classDecksPerDelayCalcData()
        {
            mTimingList = new List<classDecksPerDelayInstanceTimeData>();
        }

        #endregion Constructors And Finaliser


        #region Public Methods

        /// <summary>
        /// Appends in call order; nothing sorts the entries or merges duplicate times.
        /// </summary>
        public void Add(int time, List<classDecksPerDelayDeckInstanceData> deckList)
        {
            mTimingList.Add(new classDecksPerDelayInstanceTimeData(time, deckList));
        }

        /// <summary>
        /// Clears the list without disposing its entries, leaving TimingList empty but usable.
        /// </summary>
        public void Dispose()
        {
            mTimingList.Clear();
        }

        #endregion Public Methods
    }
}
