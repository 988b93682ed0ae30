using System;
using BLASTPlanSystem.DrawingObjects;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Analysis
{
    public static class classProcessHookupLists
    {
        /// <summary>
        /// creates the heierarchy necessary for HookupSequenceContainer,
        ///  HookupSequences and all HookupTies.
        /// Ties are null checked and grouped into sequences.
        /// </summary>
        /// <param name="doc">drawing doc</param>
        /// <param name="docSettings">document settings saved with drawing</param>
        /// <returns>
        /// returns an enter HookupSequenceContainer object 
        /// containing all other objects necessary for firing and blast design.
        /// </returns>
        public static HookupSequenceContainer ProcessHookups(vdDocument doc, bpDocumentSettings docSettings)
        {
            // Disable drawing Undo for performance improvements
            doc.UndoHistory.PushEnable(false);

            try
            {
                List<bpHoleTie> allTies = new List<bpHoleTie>();
                List<bpWireupStart> allStarts = new List<bpWireupStart>();

                // get undeleted hookups
                foreach (var item in doc.Model.Entities)
                {
                    vdFigure activeFigure = (vdFigure)item;
                    if (!activeFigure.Deleted)
                    {
                        if (activeFigure is bpHoleTie && (activeFigure as bpHoleTie).IsHookup)
                        {
                            allTies.Add(activeFigure as bpHoleTie);
                        }

                        if (activeFigure is bpHole) 
                        {
                            (activeFigure as bpHole).HookupText = string.Empty ;
                            (activeFigure as bpHole).HookupTextDisplay = string.Empty;
                        }
                        
                        if (activeFigure is bpWireupStart)
                        {
                            allStarts.Add(activeFigure as bpWireupStart);
                        }
                    }
                }

                if (allTies.Count > 0)
                {
                    return CreateHookupSequences(doc, allTies, allStarts);
                }
                else
                {
                    return new HookupSequenceContainer(doc);
                }
            }
            finally
            {
                // ReEnable Undo
                doc.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// removes ties missing a hole and groups the remaining ties into sequences
        /// </summary>
        /// <param name="doc">loaded document</param>
        /// <param name="masterHookupsList">a list of hookup HoleTies weeded for bad data</param>
        /// <param name="allStartPoints">wireup start points found in the drawing</param>
        /// <returns>container holding all created sequences</returns>
        private static HookupSequenceContainer CreateHookupSequences(vdDocument doc, List<bpHoleTie> masterHookupsList, List<bpWireupStart> allStartPoints)
        {
            HookupSequenceContainer NewContainer = new HookupSequenceContainer(doc);
            int i = 0;

            while (i < masterHookupsList.Count)
            {
                if (masterHookupsList[i].HoleStart != null
                && masterHookupsList[i].HoleEnd != null)
                {
                    i++;
                }
                else
                {
                    masterHookupsList[i].Deleted = true;
                    masterHookupsList.RemoveAt(i);
                }
            }

            while (masterHookupsList.Count > 0)
            {
                // create sequences as you find wireup start points
                while (allStartPoints.Count > 0)
                {

                    allStartPoints[0].Update();
                    if (allStartPoints[0].FirstTie != null) CreateSequence(masterHookupsList, NewContainer, allStartPoints[0].FirstTie, allStartPoints[0]);
                    else allStartPoints[0].Deleted = true;
                    allStartPoints.RemoveAt(0);
                }

                // create sequences with remaining ties
                int j = 0;
                while (j < masterHookupsList.Count)
                {
                    bpHoleTie tie = masterHookupsList[j];
                    int checkCount = 0;
                    foreach (bpHoleTie innerTie in masterHookupsList)
                    {
                        if (tie != innerTie)
                        {
                            if (tie.HoleHandleStart == innerTie.HoleHandleStart
                                || tie.HoleHandleStart == innerTie.HoleHandleEnd
                                || tie.HoleHandleEnd == innerTie.HoleHandleStart
                                || tie.HoleHandleEnd == innerTie.HoleHandleEnd)
                            {
                                checkCount++;
                            }
                        }
                    }
                    if (checkCount <= 1)
                    {
                        tie = CreateSequence(masterHookupsList, NewContainer, tie, null);
                        j = 0;
                    }
                    else
                    {
                        j++;
                    }
                }

                // ties left here form closed loops, so start a sequence at any one of them
                if (masterHookupsList.Count > 0)
                {
                    CreateSequence(masterHookupsList, NewContainer, masterHookupsList[0], null);
                }
            }

            NewContainer.FixSequenceOrder();
            NewContainer.SetInitialUndoState();

            return NewContainer;
        }

        private static bpHoleTie CreateSequence(List<bpHoleTie> masterHookupsList, HookupSequenceContainer sequences, bpHoleTie refTie, bpWireupStart startPoint)
        {
            masterHookupsList.Remove(refTie);
            HookupSequence Sequence;

            if (refTie.HoleStart != null && refTie.HoleEnd != null)
            {
                Sequence = sequences.NewSequence();
                sequences.AddWithoutValidation(Sequence);
                Sequence.SortedHookups.Add(refTie);
            }
            else
            {
                return refTie;
            }

            int i = 0;
            // trace to the end of the sequence
            while (i < masterHookupsList.Count)
            {
                bpHoleTie tie = masterHookupsList[i];
                if (refTie.HoleHandleStart == tie.HoleHandleStart
                || refTie.HoleHandleStart == tie.HoleHandleEnd
                || refTie.HoleHandleEnd == tie.HoleHandleStart
                || refTie.HoleHandleEnd == tie.HoleHandleEnd)
                {
                    if (tie.HoleStart != null && tie.HoleEnd != null)
                    {
                        Sequence.SortedHookups.Add(tie);
                        i = 0;
                    }
                    else
                    {
                        // dont need chain after null hole
                        i = masterHookupsList.Count;
                    }
                    refTie = tie;
                    masterHookupsList.Remove(tie);
                }
                else
                {
                    i++;
                }
            }

            // reverse list as needed and fix connections that are out of order
            Sequence.FixTieDirections();
            Sequence.FixHolesList();

            if (startPoint != null)
            {
                Sequence.StartPoint = startPoint;
                Sequence.Number = startPoint.SequenceNumber;
                Sequence.UpdateStartPoint();
            }
            else
            {
                Sequence.AddStartPoint();
                Sequence.Number = sequences.WiringPathCount;
                Sequence.SortedHookups[0].ShowHookupId = false;
                Sequence.SortedHookups[Sequence.SortedHookups.Count - 1].ShowHookupId = false;
            }

            return refTie;
        }
    }

}
