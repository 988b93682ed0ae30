/*
 * Holds the values one charge deck contributes to the PPV at a monitor point. The constructor
 * finds the deck midpoint along the line from the hole's toe point to its Origin, then the 3D
 * distance D to the monitor point. It also records the charge mass Q, the firing time and an
 * arrival time. The static comparer orders instances by arrival time.
 */
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;

namespace BLASTPlanSystem.DrawingObjects
{
    public class DeckPPVCalc
    {
        private bpHole mDeckHole;
        public bpHole DeckHole
        {
            get { return mDeckHole; }
        }
        public int DeckIndex
        {
            get { return mDeckIndex; }
        }
        public gPoint DeckMidPoint
        {
            get { return mDeckMidPoint; }
        }
        public double DeckQ
        {
            get { return mDeckQ; }
        }
        public double DeckD
        {
            get { return mDeckD; }
        }
        public int DeckArrivalTime
        {
            get { return mDeckArrivalTime; }
        }
        public int DeckFiringTime
        {
            get { return mDeckFiringTime; }
            // Setting the firing time does not recompute DeckArrivalTime, which keeps the value
            // fixed at construction.
            set { mDeckFiringTime = value; }
        }

        private int mDeckIndex = -1;
        private gPoint mDeckMidPoint = new gPoint();
        private double mDeckQ = 0.0;
        private double mDeckD = 0.0;
        private int mDeckArrivalTime = 0;
        private int mDeckFiringTime = 0;

        public DeckPPVCalc(bpHole hole, int deckIndex, bpVibrationAnalysisMonitorPoint monitorPoint, double deckBasePoint)
        {
            mDeckHole = hole;
            mDeckIndex = deckIndex;

            // Distance is measured from the toe: deckBasePoint plus half the deck length, for
            // example 4.0 + 3.0 / 2 = 5.5 along the line.
            double distanceToDeckMidPoint = deckBasePoint + (mDeckHole.DeckArrayLengths[mDeckIndex] / 2.0);
            vdLine workLine = new vdLine();
            workLine.StartPoint = mDeckHole.HoleToePoint;
            workLine.EndPoint = mDeckHole.Origin;
            mDeckMidPoint = workLine.getPointAtDist(distanceToDeckMidPoint);
            mDeckD = monitorPoint.Origin.Distance3D(mDeckMidPoint);

            mDeckFiringTime = mDeckHole.DeckArrayFiringTime[mDeckIndex];

            // Arrival adds the travel time D / V × 1000, rounded, to the firing time. For example,
            // D = 250 and V = 5000 give 50, so a firing time of 100 arrives at 150.
            mDeckArrivalTime = mDeckHole.DeckArrayFiringTime[mDeckIndex] + (int)Math.Round((mDeckD / monitorPoint.MonitorPointV) * 1000.0, 0);

            mDeckQ = mDeckHole.DeckArrayExplosiveMassQ[mDeckIndex];

        }

        /// <summary>
        /// Returns 1, -1 or 0, giving ascending DeckArrivalTime when used as a sort comparison;
        /// equal arrival times compare as 0.
        /// </summary>
        public static int DeckPPVSortComparer(DeckPPVCalc x, DeckPPVCalc y)
        {
            if (x.DeckArrivalTime > y.DeckArrivalTime)
                return 1;
            else if (x.DeckArrivalTime < y.DeckArrivalTime)
                return -1;
            else
                return 0;
        }
    }
}
