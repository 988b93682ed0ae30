/*
 * Groups the drawing's holes, hole ties and initiation points into blast sets, then derives
 * whether timing can be calculated, the overall firing times and timing export files.
 * RefreshBlastSetsList drives the main path: CreateObjectLists fills working lists from the active
 * layout, AnalyseObjectLists moves connected objects out of those lists into sets, and
 * ProcessUnassignedObjects gathers what is left. GetOkToCalc then checks the sets, CalculateTiming
 * runs when needed, and SetMenuState updates the menu. The working lists are shared state that
 * these steps empty in turn, so they must run in that order. The charge-standard methods
 * recalculate hole decks and then refresh the sets for non-electric documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.ObjectSnaps;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Commands;
using System.Windows.Forms;
using BLASTPlanSystem.Properties;
using BLASTPlanSystem.Globals;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using System.IO;


namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Holds the blast sets from the latest refresh, the objects that no set claimed, and the
    /// largest firing times across all sets.
    /// </summary>
    public class BlastSets : IDisposable
    {
        #region private data members

        /// <summary>
        /// Result of the last refresh: one entry per connected group of ties, holes and initiation
        /// points, or a single set holding every hole for document types other than
        /// SurfaceNonElectric.
        /// </summary>
        private List<BlastSet> mBlastSetsList = null;
        /// <summary>
        /// Holes, ties and initiation points still in the working lists after analysis, in that
        /// order; GetOkToCalc reads its count.
        /// </summary>
        private List<vdFigure> mUnassignedObjects = null;
        /// <summary>
        /// Working list of holes not yet claimed by a set. Traversal removes each hole once it is
        /// claimed, so a hole can join only one set, and the recursion cannot revisit it.
        /// </summary>
        private List<bpHole> mHoleList = null;
        /// <summary>
        /// Working list of unclaimed ties; TraverseHoleConnectedObjects checks Contains on it so
        /// each tie is followed only once.
        /// </summary>
        private List<bpHoleTie> mHoleTieList = null;
        /// <summary>
        /// Working list of unclaimed initiation points; after tie traversal, AnalyseObjectLists
        /// starts one new set from each point left here.
        /// </summary>
        private List<bpInitiationPoint> mInitiationPointList = null;

        /// <summary>
        /// Largest TotalFiringTimeSurface of any set, not a sum; CalculateTiming resets it to 0
        /// before scanning.
        /// </summary>
        private int mTotalFiringTimeSurface = 0;
        /// <summary>
        /// Largest TotalFiringTimeHole of any set; for document types other than
        /// SurfaceNonElectric, a value above 0 marks timing as calculated.
        /// </summary>
        private int mTotalFiringTimeHole = 0;
        /// <summary>
        /// Lets GetOkToCalc skip CalculateTiming when it is not forced and timing is already done.
        /// </summary>
        private bool mTimingCalculated = false;

        /// <summary>
        /// Set to true when CreateObjectLists deletes a tie that lacks product data; this class
        /// never clears it, so callers reset it through the setter.
        /// </summary>
        private bool _invalidTiesRemoved = false;

        #endregion


        #region public properties

        public List<BlastSet> BlastSetsList
        {
            get { return mBlastSetsList; }
            set { mBlastSetsList = value; }
        }
        public List<vdFigure> UnassignedObjects
        {
            get { return mUnassignedObjects; }
            set { mUnassignedObjects = value; }
        }
        public int TotalFiringTimeHole
        {
            get { return mTotalFiringTimeHole; }
            set { mTotalFiringTimeHole = value; }
        }
        public int TotalFiringTimeSurface
        {
            get { return mTotalFiringTimeSurface; }
            set { mTotalFiringTimeSurface = value; }
        }
        public bool TimingCalculated
        {
            get { return mTimingCalculated; }
            set { mTimingCalculated = value; }
        }


        /// <summary>
        /// Lets callers detect, and reset, the tie removal done during a refresh.
        /// </summary>
        public bool InvalidTiesRemoved { get => _invalidTiesRemoved; set => _invalidTiesRemoved = value; }

        #endregion

        #region constructors

        /// <summary>
        /// Creates every list up front so the clear, add and remove calls never need a null check
        /// before Dispose.
        /// </summary>
        public BlastSets()
        {
            mHoleList = new List<bpHole>();
            mHoleTieList = new List<bpHoleTie>();
            mInitiationPointList = new List<bpInitiationPoint>();
            mBlastSetsList = new List<BlastSet>();
            mUnassignedObjects = new List<vdFigure>();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Rebuilds all sets from the document, trims initiation points, adjusts dummy holes,
        /// recalculates timing and refreshes the menu state.
        /// </summary>
        public void RefreshBlastSetsList(vdDocument doc)
        {
            // Undo recording is turned off while entities are flagged Deleted and values are
            // reset; the matching pop in the finally block restores it even if analysis throws.
            doc.UndoHistory.PushEnable(false);

            try
            {
                // Must run first: it clears the previous sets and refills the working lists that
                // the next two steps consume.
                CreateObjectLists(doc);

                AnalyseObjectLists(doc);

                // Runs after analysis so only objects that no traversal claimed are gathered.
                ProcessUnassignedObjects();

                // we don't allow multiple initiation points - adjust if needed
                foreach(BlastSet thisSet in mBlastSetsList)
                {
                    if (thisSet.InitiationPointList.Count > 1)
                    {
                        // Walks down to index 1 and keeps only the first point. For example, with
                        // three points, indices 2 and 1 are marked deleted and removed, and index
                        // 0 stays.
                        for (int iCount = thisSet.InitiationPointList.Count - 1; iCount >= 1; iCount--)
                        {
                            thisSet.InitiationPointList[iCount].Deleted = true;
                            thisSet.InitiationPointList.RemoveAt(iCount);
                        }
                    }
                }

                foreach (BlastSet thisSet in mBlastSetsList)
                {
                    // Each set handles its own dummy holes once its membership is final.
                    thisSet.AdjustDummyHoleZOffsets();
                }


                // Forcing the timing calculation here is needed because the sets were just
                // rebuilt, so any earlier timing is stale.
                bool newOkToCalcState = GetOkToCalc(doc, true);
                // Passes the computed result so SetMenuState does not evaluate GetOkToCalc, and
                // run the timing calculation, a second time.
                SetMenuState(doc, false, newOkToCalcState);
            }
            finally
            {
                doc.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// When doOkToCalc is true, it works out the state itself without forcing timing; otherwise
        /// it uses OkToCalcState. It then resets the contour and relief display and redraws.
        /// </summary>
        public void SetMenuState(vdDocument doc, bool doOkToCalc, bool OkToCalcState)
        {
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            bool okToCalcUpdate = false;
            if (doOkToCalc)
            {
                // The menu system receives the negation of the ok-to-calc result; the same
                // inversion is applied in the else branch.
                okToCalcUpdate = !GetOkToCalc(doc, false);
            }
            else
            {
                okToCalcUpdate = !OkToCalcState;
            }

            BLASTPlanMenuController.MenuSystem.SetMenuState(docSettings, false, okToCalcUpdate, docSettings.DocumentType, false);
            // Contour and relief display are switched off and their menu checks cleared on every
            // call, so an overlay is not left showing for old data.
            docSettings.ContoursVisible = false;
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateContours, false);
            docSettings.ReliefVisible = false;
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandCalculateRelief, false);



            doc.Update();
            doc.Redraw(false);
        }

        /// <summary>
        /// For SurfaceNonElectric documents, this first rejects any unassigned object unless
        /// partial blast sets are allowed, then rejects an empty set list. Without partial sets,
        /// every set needs an initiation point; with partial sets, at least one set needs one. Any
        /// other document type always passes and always recalculates timing.
        /// </summary>
        public bool GetOkToCalc(vdDocument doc, bool forceTimingCalc)
        {
            bool okToCalc = true;

            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                // For example, a single hole left with no tie makes this true when partial sets
                // are off, and calculation is blocked.
                if ((mUnassignedObjects.Count > 0) && (!GlobalSettingsManager.GlobalSettings.AllowPartialBlastSets))
                {
                    okToCalc = false;
                }
                else if (mBlastSetsList.Count == 0)
                {
                    okToCalc = false;
                }
                else
                {
                    if (!GlobalSettingsManager.GlobalSettings.AllowPartialBlastSets)
                    {
                        foreach (BlastSet thisSet in mBlastSetsList)
                        {
                            if (thisSet.InitiationPointList.Count == 0)
                            {
                                okToCalc = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Starts false so that, with partial sets allowed, at least one initiated
                        // set is needed to pass.
                        okToCalc = false;

                        foreach (BlastSet thisSet in mBlastSetsList)
                        {
                            if (thisSet.InitiationPointList.Count > 0)
                            {
                                okToCalc = true;
                                break;
                            }
                        }
                    }
                }

                if (okToCalc)
                {
                    // Timing is computed only after the checks pass, and is skipped when it is
                    // already valid unless forceTimingCalc is set.
                    if ((mTimingCalculated == false) || (forceTimingCalc))
                    {
                        CalculateTiming(doc);
                    }
                }
            }
            else
            {
                okToCalc = true;
                CalculateTiming(doc);
            }


            return okToCalc;
        }

        /// <summary>
        /// Each set calculates its own timings, and the overall totals are the per-set maximums.
        /// For example, sets with surface totals of 100 and 250 give mTotalFiringTimeSurface = 250.
        /// </summary>
        public void CalculateTiming(vdDocument doc)
        {
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            mTotalFiringTimeSurface = 0;
            mTotalFiringTimeHole = 0;

            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
            {

                // For electronic documents, this seeds the flag from the document's electronic
                // timing validity before the sets are scanned.
                mTimingCalculated = docSettings.ElectronicTimingCalculate.ElectronicTimingValid;
            }

            foreach (BlastSet thisBlastSet in mBlastSetsList)
            {
                thisBlastSet.CalculateTimings(doc);

                if (thisBlastSet.TotalFiringTimeSurface > mTotalFiringTimeSurface)
                {
                    mTotalFiringTimeSurface = thisBlastSet.TotalFiringTimeSurface;
                }
                if (thisBlastSet.TotalFiringTimeHole > mTotalFiringTimeHole)
                {
                    mTotalFiringTimeHole = thisBlastSet.TotalFiringTimeHole;
                }
            }

            // Non-electric timing counts as calculated after any pass. For other types, the flag
            // becomes true only if some hole fires after 0; otherwise it keeps its earlier value.
            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                mTimingCalculated = true;
            }
            else
            {
                if (mTotalFiringTimeHole > 0)
                {
                    mTimingCalculated = true;
                }
            }

        }

        /// <summary>
        /// Writes one line per non-deleted, non-dummy hole in the active layout as "x y
        /// firingTime", separated by spaces and using string.Format's current-culture number
        /// formatting. Nothing is written when GetOkToCalc fails; a successful check also
        /// recalculates timing first.
        /// </summary>
        public void ExportTimingToFile3DField(string fileName, vdDocument doc)
        {
            if (GetOkToCalc(doc, true))
            {
                using (FileStream outfile = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    using (StreamWriter writer = new StreamWriter(outfile))
                    {
                        foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                        {
                            if (!(figure.Deleted))
                            {
                                //if it's a hole, just export as is
                                if (figure is bpHole)
                                {
                                    bpHole hole = figure as bpHole;

                                    if (!hole.IsDummyHole)
                                    {
                                        writer.WriteLine(string.Format("{0} {1} {2}", hole.Origin.x, hole.Origin.y, hole.HoleFiringTime));
                                    }

                                }


                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Writes one file per blast set, with the content produced by BlastSet.ProcessDMExport.
        /// Nothing is written when GetOkToCalc fails or there are no sets.
        /// </summary>
        public void ExportTimingToFileDM(string fileName, vdDocument doc)
        {
            if (GetOkToCalc(doc, true))
            {
                List<string> fileNames = new List<string>();

                if (BlastSetsList.Count > 0)
                {                     
                    //we're going to have multiple export files - if we have only on blastset we'll just go with the name the user has supplied
                    //otherwise we'll append the blast number to the file name                    
                    if (BlastSetsList.Count == 1)
                    {
                        //use filename specified
                        fileNames.Add(fileName);

                    }
                    else
                    {
                        //create a new file name, taking filename and appending a number into the file path 
                        string path = Path.GetDirectoryName(fileName) + "\\" + Path.GetFileNameWithoutExtension(fileName); //we end up with no trailing "\\" because path is without filename
                        
                        // The user's extension is replaced. For example, "C:\out\plan.csv" with
                        // three sets gives "C:\out\plan-1.txt", "C:\out\plan-2.txt" and
                        // "C:\out\plan-3.txt".
                        for (int i = 0; i < BlastSetsList.Count; i++)
                        {
                            fileNames.Add(path + "-" + (i + 1).ToString() + ".txt");
                        }
                    }
                    
                    
                    //each step open a new stream, write file and close
                    for (int i = 0; i < BlastSetsList.Count; i++)
                    {
                        using (FileStream outfile = new FileStream(fileNames[i], System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            using (StreamWriter writer = new StreamWriter(outfile))
                            {
                                // fileNames has exactly one name per set in both branches, so
                                // index i always lines up with BlastSetsList[i].
                                if(!BlastSetsList[i].ProcessDMExport(writer, doc))
                                {
                                    MessageBox.Show(Resources.DMExportFileDecksNoDetMsg);
                                    break; //don't create any more files once we've failed
                                }

                            }
                        }

                    }

                    

                    
                }

                
                
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Clears all lists, including the previous sets, then sorts the non-deleted layout
        /// entities into the working lists. For non-electronic documents it also resets hole timing
        /// values to -2 so that stale times do not survive a rebuild.
        /// </summary>
        void CreateObjectLists(vdDocument doc)
        {
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            mHoleList.Clear();
            mHoleTieList.Clear();
            mInitiationPointList.Clear();
            mBlastSetsList.Clear();
            mUnassignedObjects.Clear();

            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
            {
                if (!(figure.Deleted))
                {
                    if (figure is bpHole)
                    {
                        mHoleList.Add(figure as bpHole);

                        // Electronic documents keep their hole times, since those are not
                        // recalculated from ties.
                        if (docSettings.DocumentType != GlobalDefines.eDocumentType.SurfaceElectronic)
                        { 
                            bpHole hole = figure as bpHole;
                            hole.HoleFiringTime = -2;
                            hole.HoleFiringCompletionTime = -2;
                            hole.SurfaceFiringTime = -2;

                            //check if we're supporting e-dets/charge standards
                            if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                            {
                                //reset electronic parameters
                                if (!hole.IsDummyHole)
                                {
                                    // Loops over the DetonatorArrayFiringTimesToUse count and
                                    // writes the same index into both detonator arrays, so the
                                    // calculated array is indexed by that length.
                                    for (int decksCount = 0; decksCount < hole.DetonatorArrayFiringTimesToUse.Count; decksCount++)
                                    {
                                        hole.DetonatorArrayCalculatedFiringTimes[decksCount] = -2;
                                        hole.DetonatorArrayFiringTimesToUse[decksCount] = -2;
                                    }
                                }

                            }
                        }

                    }
                    else if (figure is bpHoleTie)
                    {
                        bpHoleTie holeTie = figure as bpHoleTie;
                        // Electronic documents keep every tie. Other types keep a tie only when
                        // its product data and product type row are both present, and delete any
                        // other tie during the scan.
                        if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic || (holeTie.ProductData != null && holeTie.ProductData.ProductTypeRow != null)) //check tie valid for "bad tie product" error (jira sblasts-46)
                        {
                            mHoleTieList.Add(holeTie);
                        }
                        else
                        {
                            holeTie.Deleted = true;
                            _invalidTiesRemoved = true;
                            continue;
                        }
                    }
                    else if (figure is bpInitiationPoint)
                    {
                        mInitiationPointList.Add(figure as bpInitiationPoint);
                    }

                }
            }
        }

        /// <summary>
        /// For SurfaceNonElectric, each loop pass seeds a set from the first unclaimed tie;
        /// traversal removes that tie at least, so the loop ends. Initiation points still unclaimed
        /// afterwards, whose holes no tie reached, each seed a set starting from their hole.
        /// </summary>
        void AnalyseObjectLists(vdDocument doc)
        {
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                while (mHoleTieList.Count > 0)
                {
                    BlastSet blastSet = new BlastSet();
                    TraverseHoleTie(doc, blastSet, mHoleTieList[0]);
                    mBlastSetsList.Add(blastSet);
                }

                if (mInitiationPointList.Count > 0)
                {
                    while (mInitiationPointList.Count > 0)
                    {
                        BlastSet blastSet = new BlastSet();

                        //just add the hole to the blast and traverse connected objects
                        blastSet.HoleList.Add(mInitiationPointList[0].Hole);
                        mHoleList.Remove(mInitiationPointList[0].Hole);

                        // This traversal removes the seeding point from mInitiationPointList when
                        // the point is found by its hole handle, which is what moves the while
                        // loop on.
                        TraverseHoleConnectedObjects(doc, blastSet, mInitiationPointList[0].Hole);

                        mBlastSetsList.Add(blastSet);
                    }
                }
                
            }
            else
            {
                //Electronic - ties and init pts are ignored so every hole is in a blast set
                BlastSet blastSet = new BlastSet();

                // Every hole goes into one set. Ties and initiation points stay in their working
                // lists, so ProcessUnassignedObjects reports them as unassigned.
                foreach (bpHole hole in mHoleList)
                {
                    blastSet.HoleList.Add(hole);
                }
                mHoleList.Clear();

                mBlastSetsList.Add(blastSet);
            }
        }

        /// <summary>
        /// Claims the tie, then claims each end hole that is still unclaimed. It recurses from a
        /// hole only after both ends are claimed, so the two branches cannot take the same hole
        /// twice.
        /// </summary>
        void TraverseHoleTie(vdDocument doc, BlastSet blastSet, bpHoleTie holeTie)
        {
            blastSet.HoleTieList.Add(holeTie);
            mHoleTieList.Remove(holeTie);

            // Handles that no longer resolve give null, and that end is simply not followed.
            bpHole holeAStart = (bpHole)doc.FindFromHandle(holeTie.HoleHandleStart, typeof(bpHole));
            bpHole holeB = (bpHole)doc.FindFromHandle(holeTie.HoleHandleEnd, typeof(bpHole));

            bool bTraverseStart = false;
            bool bTraverseEnd = false;


            // A hole already claimed, by this set or another, is not added again and not
            // traversed.
            if ((holeAStart != null) && (mHoleList.Contains(holeAStart)))
            {
                bTraverseStart = true;
                blastSet.HoleList.Add(holeAStart);
                mHoleList.Remove(holeAStart);
            }

            if ((holeB != null) && (mHoleList.Contains(holeB)))
            {
                bTraverseEnd = true;
                blastSet.HoleList.Add(holeB);
                mHoleList.Remove(holeB);
            }

            if (bTraverseStart)
            {
                TraverseHoleConnectedObjects(doc, blastSet, holeAStart);
            }


            if (bTraverseEnd)
            {
                TraverseHoleConnectedObjects(doc, blastSet, holeB);
            }

        }

        /// <summary>
        /// Scans every layout entity for each hole visited, so a refresh costs about holes times
        /// entities. Unclaimed ties that touch the hole at either end lead on through
        /// TraverseHoleTie; unclaimed initiation points on the hole join the set.
        /// </summary>
        void TraverseHoleConnectedObjects(vdDocument doc, BlastSet blastSet, bpHole hole)
        {

            foreach (vdFigure thisFigure in doc.ActiveLayOut.Entities)
            {
                if (!(thisFigure.Deleted))
                {

                    if (thisFigure is bpHoleTie)
                    {
                        bpHoleTie thisHoleTie = thisFigure as bpHoleTie;
                        if ((thisHoleTie.HoleHandleStart == hole.Handle) || (thisHoleTie.HoleHandleEnd == hole.Handle))
                        {
                            // The Contains check stops endless recursion, because TraverseHoleTie
                            // removes the tie before it walks on.
                            if (mHoleTieList.Contains(thisHoleTie))
                            {
                                TraverseHoleTie(doc, blastSet, thisHoleTie);
                            }
                        }
                    }

                    if (thisFigure is bpInitiationPoint)
                    {
                        bpInitiationPoint thisInitiationPoint = thisFigure as bpInitiationPoint;
                        if (thisInitiationPoint.HoleHandle == hole.Handle)
                        {
                            if (mInitiationPointList.Contains(thisInitiationPoint))
                            {
                                blastSet.InitiationPointList.Add(thisInitiationPoint);
                                mInitiationPointList.Remove(thisInitiationPoint);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Moves whatever the traversals left in the three working lists into mUnassignedObjects
        /// and empties those lists, so they hold nothing between refreshes.
        /// </summary>
        void ProcessUnassignedObjects()
        {
            mUnassignedObjects.Clear();

            foreach (bpHole hole in mHoleList)
            {

                mUnassignedObjects.Add(hole);

            }

            mHoleList.Clear();


            foreach (bpHoleTie holeTie in mHoleTieList)
            {

                mUnassignedObjects.Add(holeTie);

            }

            mHoleTieList.Clear();

            foreach (bpInitiationPoint initPt in mInitiationPointList)
            {

                mUnassignedObjects.Add(initPt);

            }

            mInitiationPointList.Clear();

        }

        /// <summary>
        /// Every set is called, with no early exit, so each one updates its position; the result is
        /// true if any set reported a match.
        /// </summary>
        public bool SetTimingPosition(int mCurrentTimingPosition)
        {
            bool bFound = false; //if we set timing pos but it's not visible, doesn't matter, we only need to know this to determine whether or not to redraw the screen

            foreach (BlastSet blastSet in mBlastSetsList)
            {
                if (blastSet.SetTimingPosition(mCurrentTimingPosition))
                {
                    bFound = true;
                }
            }

            return bFound;

        }

        #endregion


        #region IDisposable Members

        /// <summary>
        /// Disposes each set, then drops all list references.
        /// </summary>
        public void Dispose()
        {
            if (mBlastSetsList != null)
            {

                foreach (BlastSet blast in mBlastSetsList)
                {
                    blast.Dispose();
                }
            }

            mBlastSetsList = null;
            mUnassignedObjects = null;
            mHoleList = null;
            mHoleTieList = null;
            mInitiationPointList = null;
        }

        #endregion


        /// <summary>
        /// Recalculates decks and primers for every non-deleted, non-dummy hole in the model's
        /// entities when a charge standard lookup exists. Non-electric documents then get a full
        /// refresh through the document's own BlastSets object.
        /// </summary>
        public void CalculateHoleChargeStandards(bpDocumentSettings docSettings)
        {
            if (docSettings.ChargeStandardLookup != null)
            {
                foreach (vdFigure thisEntity in docSettings.Document.Model.Entities)
                {
                    if (!thisEntity.Deleted)
                    {
                        if ((thisEntity is bpHole) && (!(thisEntity as bpHole).IsDummyHole))
                        {
                            docSettings.ChargeStandardLookup.CalculateChargeStandardDecksAndPrimersForHole(docSettings, thisEntity as bpHole);
                        }
                    }
                }
            }

            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                docSettings.BlastSets.RefreshBlastSetsList(docSettings.Document);
            }
        }

        /// <summary>
        /// Same work for a single hole. The refresh is optional, so callers doing several holes can
        /// refresh once at the end.
        /// </summary>
        public void CalculateHoleChargeStandardsForSingleHole(bpDocumentSettings docSettings, bpHole hole, bool RefreshBlastSet)
        {
            if (docSettings.ChargeStandardLookup != null)
            {
                if ((!hole.Deleted) && (!hole.IsDummyHole))
                {
                    docSettings.ChargeStandardLookup.CalculateChargeStandardDecksAndPrimersForHole(docSettings, hole);
                }
            }

            if (RefreshBlastSet)
            {
                if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    docSettings.BlastSets.RefreshBlastSetsList(docSettings.Document);
                }
            }
        }

        /// <summary>
        /// Only non-deleted, non-dummy holes in the selection are recalculated; other selected
        /// entities are ignored, and the optional refresh runs once after the loop.
        /// </summary>
        public void CalculateHoleChargeStandardsForHoleSelection(bpDocumentSettings docSettings, vdSelection selSet, bool RefreshBlastSet)
        {
            if (docSettings.ChargeStandardLookup != null)
            {
                foreach (vdFigure thisEntity in selSet)
                {
                    if (thisEntity is bpHole)
                    {
                        bpHole hole = thisEntity as bpHole;

                        if ((!hole.Deleted) && (!hole.IsDummyHole))
                        {
                            docSettings.ChargeStandardLookup.CalculateChargeStandardDecksAndPrimersForHole(docSettings, hole);
                        }
                    }
                }
            }

            if (RefreshBlastSet)
            {
                if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                {
                    docSettings.BlastSets.RefreshBlastSetsList(docSettings.Document);
                }
            }
        }
    }


}
