/*
 * Snapshot of the decks active at one time step. The constructor builds a new list of new deck
 * instances, so later changes to the caller's list do not change the snapshot.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Analysis
{
    public class classDecksPerDelayInstanceTimeData : IDisposable
    {
        #region Private Data

        private int mTime = 0;
        private List<classDecksPerDelayDeckInstanceData> mDecksFiringList = null;

        #endregion Private Data

        #region Properties

        public int Time
        {
            get { return mTime; }
            set { mTime = value; }
        }

        public List<classDecksPerDelayDeckInstanceData> DecksFiringList
        {
            get { return mDecksFiringList; }
            set { mDecksFiringList = value; }
        }

        #endregion Properties


        #region Constructors And Finaliser

        public classDecksPerDelayInstanceTimeData(int time, List<classDecksPerDelayDeckInstanceData> deckList)
        {
            mDecksFiringList = new List<classDecksPerDelayDeckInstanceData>();

            mTime = time;
            foreach (classDecksPerDelayDeckInstanceData hdepind in deckList)
            {
                AddDeck(hdepind.Hole, hdepind.DeckIndex, 100.0);
            }
        }

        #endregion Constructors And Finaliser


        #region Public Methods

        /// <summary>
        /// Creates a new instance that refers to the same hole and deck index.
        /// </summary>
        public void AddDeck(bpHole hole, int deckIndex, double decayFactor)
        {
            mDecksFiringList.Add(new classDecksPerDelayDeckInstanceData(hole, deckIndex));
        }

        public void Dispose()
        {
            mDecksFiringList.Clear();
        }

        #endregion Public Methods
    }
}
