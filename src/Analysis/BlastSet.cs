/*
 * Holds one blast's holes, the ties joining them and its initiation points, and works out when
 * each hole fires. CalculateTimings starts a recursive walk at the first initiation point, which
 * pushes surface times along ties and sets hole and detonator times. The walk also records, in a
 * tree of TreeNode objects, which tie gave each hole its earliest time, and it can reverse one-way
 * ties and repeat to reach holes left unfired. With electronic detonators enabled it then derives
 * per-deck times, and it ends by taking the blast's overall surface and hole durations.
 * ProcessDMExport writes that tree and each hole's charges to a text stream, so it relies on the
 * tree built by the last CalculateTimings call.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Licensing;
using System.Windows.Forms;
using BLASTPlanSystem.Datasets;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using System.IO;

using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Owns the lists that describe one blast; the list properties hand out the live lists, so
    /// callers that add or remove holes or ties change what the next timing run and export see.
    /// </summary>
    public class BlastSet : IDisposable
    {
        //members
        private List<bpHole> mHoleList = null;
        /// <summary>
        /// The order of this list defines the 1-based hole indexes written by the export.
        /// </summary>
        public List<bpHole> HoleList
        {
            get { return mHoleList; }
            set { mHoleList = value; }
        }

        /// <summary>
        /// Parallel to mHoleList: entry j is the firing-tree node for mHoleList[j], or null when
        /// that hole is not in the tree; rebuilt by ProcessTreeNodeSynchList before each export.
        /// </summary>
        private List<TreeNode> mTreeNodeListSyncedWithHolesList = null;

        private List<bpHoleTie> mHoleTieList = null;
        public List<bpHoleTie> HoleTieList
        {
            get { return mHoleTieList; }
            set { mHoleTieList = value; }
        }

        private List<bpInitiationPoint> mInitiationPointList = null;
        public List<bpInitiationPoint> InitiationPointList
        {
            get { return mInitiationPointList; }
            set { mInitiationPointList = value; }
        }

        /// <summary>
        /// Refilled with every hole at the start of each timing pass; holes are struck off as the
        /// walk reaches them, so after CalculateTimings it holds the holes no tie path reached.
        /// </summary>
        private List<bpHole> mHolesThatNeverFire = null;
        public List<bpHole> HolesThatNeverFire
        {
            get { return mHolesThatNeverFire; }
            set { mHolesThatNeverFire = value; }
        }

        /// <summary>
        /// Root of the firing tree: its Tag is the start hole and each child node is a hole reached
        /// from its parent along one tie. Replaced on every pass of CalculateTimings and read by
        /// the export.
        /// </summary>
        private TreeNode mHolesTreeNodeStart = null;

        /// <summary>
        /// Latest SurfaceFiringTime over all holes, set by CalculateTimings; stays 0 when no hole
        /// has a positive time.
        /// </summary>
        private int mTotalFiringTimeSurface = 0;
        public int TotalFiringTimeSurface
        {
            get { return mTotalFiringTimeSurface; }
            set { mTotalFiringTimeSurface = value; }
        }

        /// <summary>
        /// Latest HoleFiringCompletionTime over all holes, that is, the time the last detonator in
        /// the blast fires.
        /// </summary>
        private int mTotalFiringTimeHole = 0;
        public int TotalFiringTimeHole
        {
            get { return mTotalFiringTimeHole; }
            set { mTotalFiringTimeHole = value; }
        }

        //public methods
        public BlastSet()
        {
            // All lists start empty and the root node has no Tag until CalculateTimings gives it
            // one.
            mHoleList = new List<bpHole>();
            mHoleTieList = new List<bpHoleTie>();
            mInitiationPointList = new List<bpInitiationPoint>();
            mHolesThatNeverFire = new List<bpHole>();
            mHolesTreeNodeStart = new TreeNode();
        }

        /// <summary>
        /// Recomputes firing times for every hole and then the two totals. Only surface
        /// non-electric documents are walked from the initiation point; for any other document type
        /// the times already stored on the holes are only summed into the totals. With no
        /// initiation points nothing is computed and both totals stay 0.
        /// </summary>
        public void CalculateTimings(vdDocument doc)
        {
            // Reset up front so a run that computes nothing leaves the totals at 0 rather than at
            // values from an earlier run.
            mTotalFiringTimeSurface = 0;
            mTotalFiringTimeHole = 0;

            bpDocumentSettings documentSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            if (documentSettings.DocumentType == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                if (mInitiationPointList.Count > 0)
                {
                    // Each pass re-times the whole blast from scratch; the loop repeats only while
                    // some holes stay unfired and the pass just finished reversed at least one
                    // tie.
                    do
                    {
                        mHolesThatNeverFire.Clear();

                        foreach (bpHole hole in mHoleList)
                        {
                            mHolesThatNeverFire.Add(hole);

                            // -2 marks a time as not yet set; holes the walk never reaches keep
                            // it, and the detonator pass below treats any negative time as unset.
                            hole.HoleFiringTime = -2;
                            hole.HoleFiringCompletionTime = -2;
                            hole.SurfaceFiringTime = -2;
                        }

                        // A copy, so the walk can strike holes off without touching mHoleList.
                        List<bpHole> unProcessedHoles = new List<bpHole>(mHoleList);

                        //start at first initiation point that is sent out as list of nonfiring holes
                        bpHole startHole = mInitiationPointList[0].Hole;

                        // Only the first initiation point seeds the walk, starting at its
                        // DelayOffset; its hole is struck off before the walk so it counts as
                        // fired.
                        mHolesThatNeverFire.Remove(startHole);
                        unProcessedHoles.Remove(startHole);

                        // A fresh root on each pass discards the tree built by the previous pass.
                        mHolesTreeNodeStart = new TreeNode();
                        mHolesTreeNodeStart.Tag = startHole;

                        // The walk fills in hole times, builds the firing tree under
                        // mHolesTreeNodeStart and strikes every reached hole off
                        // mHolesThatNeverFire.
                        ProcessFiringTimes(startHole, unProcessedHoles, mInitiationPointList[0].DelayOffset, mHolesTreeNodeStart);

                        // With automatic tie direction change off, only one pass runs, whatever
                        // holes stay unfired.
                        if (GlobalSettingsManager.GlobalSettings.AllowAutoTieDirectionChange)
                        {
                            bool tieReversed = false;

                            if (mHolesThatNeverFire.Count > 0)
                            {
                                //is there still non firing holes
                                foreach (bpHole nonFiringHole in mHolesThatNeverFire)
                                {
                                    bpHole nonFiringHoleBase = nonFiringHole;
                                    //need to change the direction of a unidirectional tie
                                    foreach (bpHoleTie tie in mHoleTieList)
                                    {
                                        // Reloads the tie's product data when its type row is
                                        // missing so that IsProductValid and IsUniDirectional can
                                        // be read.
                                        if (tie.ProductData.ProductTypeRow == null)
                                        {
                                            tie.ProductData.ForceDataReload();
                                            tie.ProductData.Update();
                                        }

                                        if (tie.ProductData.IsProductValid)
                                        {
                                            if (tie.ProductData.ProductTypeRow.IsUniDirectional)
                                            {
                                                //get holes on end for lookup
                                                bpHole testHole = null;

                                                // testHole becomes the far end of a tie that touches
                                                // the unfired hole, or stays null when the tie does
                                                // not touch it.
                                                if (tie.HoleStart == nonFiringHoleBase)
                                                {
                                                    testHole = tie.HoleEnd;
                                                }
                                                else
                                                {
                                                    if (tie.HoleEnd == nonFiringHoleBase)
                                                    {
                                                        testHole = tie.HoleStart;
                                                    }
                                                }

                                                // Only a one-way tie whose far end already fired is
                                                // reversed; the next pass then re-walks the blast
                                                // with that tie's new direction.
                                                if (testHole != null)
                                                {
                                                    //test if hole is in firing group
                                                    if (!mHolesThatNeverFire.Contains(testHole))
                                                    {
                                                        //this is correct tie to change
                                                        tie.ReverseDirection();
                                                        tie.Update();
                                                        tieReversed = true;
                                                        // The break leaves only the tie loop: the search
                                                        // moves on to the next unfired hole, so one pass can
                                                        // reverse several ties, at most one per unfired
                                                        // hole.
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }

                            // With no reversal a repeat pass would give the same result, so the
                            // loop stops even though holes remain unfired.
                            if (!tieReversed)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    } while (mHolesThatNeverFire.Count > 0);

                    // Detonator times set by the walk are folded into per-deck times, and the
                    // hole's own times are widened to cover every detonator.
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                    {
                        //need to modify deck time becasue each detonator inside a deck can have a different firing time
                        foreach (bpHole hole in mHoleList)
                        {
                            // Dummy holes keep the times the walk gave them.
                            if (!hole.IsDummyHole)
                            {
                                //need to reset deck firing times
                                int i = 0;
                                // 10000000 marks a deck with no detonator time yet; every deck
                                // starts there.
                                for (i = 0; i < hole.DeckArrayFiringTime.Count; i++)
                                {
                                    hole.DeckArrayFiringTime[i] = 10000000;
                                }

                                //need to reset firing times
                                i = 0;
                                // Each detonator belongs to the deck named by
                                // DetonatorArrayDecks[i]. A deck takes its earliest detonator
                                // time; HoleFiringTime and SurfaceFiringTime are lowered and
                                // HoleFiringCompletionTime raised to cover each detonator, and a
                                // negative (unset) value is always overwritten. Example:
                                // detonators at 517 in deck 0 and 525 in deck 2 give those decks
                                // 517 and 525, and a completion time of at least 525.
                                for (i = 0; i < hole.DetonatorArrayFiringTimesToUse.Count; i++)
                                {
                                    int deckIndex = hole.DetonatorArrayDecks[i];
                                    if (hole.DetonatorArrayFiringTimesToUse[i] < hole.DeckArrayFiringTime[deckIndex] || hole.DeckArrayFiringTime[deckIndex] < 0)
                                    {
                                        hole.DeckArrayFiringTime[deckIndex] = hole.DetonatorArrayFiringTimesToUse[i];
                                    }

                                    if (hole.DetonatorArrayFiringTimesToUse[i] < hole.HoleFiringTime || hole.HoleFiringTime < 0)
                                    {
                                        hole.HoleFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                                    }

                                    if (hole.DetonatorArrayFiringTimesToUse[i] > hole.HoleFiringCompletionTime || hole.HoleFiringCompletionTime < 0)
                                    {
                                        hole.HoleFiringCompletionTime = hole.DetonatorArrayFiringTimesToUse[i];
                                    }

                                    if (hole.DetonatorArrayFiringTimesToUse[i] < hole.SurfaceFiringTime || hole.SurfaceFiringTime < 0)
                                    {
                                        hole.SurfaceFiringTime = hole.DetonatorArrayFiringTimesToUse[i];
                                    }
                                }

                                //for charge decks without a firing time, use the lower of the nearest firing times above and below
                                i = 0;
                                // Only charge decks (bulk or packaged explosive) are filled. The
                                // nearest timed charge deck at a lower index and the nearest at a
                                // higher index are found, skipping other deck types between, and
                                // the earlier of the two is used. Example: charge-deck times 300,
                                // unset, 350 give the middle deck 300. If either side has no timed
                                // charge deck, the deck keeps 10000000.
                                for (i = 0; i < hole.DeckArrayFiringTime.Count; i++)
                                {
                                    if (hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                    {
                                        if (hole.DeckArrayFiringTime[i] == 10000000)
                                        {
                                            // firingTimeDiff holds the time found at a lower index
                                            // and firingTimeUp the one at a higher index; both
                                            // start at the unset marker.
                                            int firingTimeDiff = 10000000;
                                            int firingTimeUp = 10000000;

                                            int j = i - 1;
                                            for (; j >= 0; j--)
                                            {
                                                if (hole.DeckArrayTypes[j] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || hole.DeckArrayTypes[j] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                                {
                                                    if (hole.DeckArrayFiringTime[j] < 10000000)
                                                    {
                                                        firingTimeDiff = hole.DeckArrayFiringTime[j];
                                                        break;
                                                    }
                                                }
                                            }

                                            j = i + 1;
                                            for (; j < hole.DeckArrayFiringTime.Count; j++)
                                            {
                                                if (hole.DeckArrayTypes[j] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || hole.DeckArrayTypes[j] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                                {
                                                    if (hole.DeckArrayFiringTime[j] < 10000000)
                                                    {
                                                        firingTimeUp = hole.DeckArrayFiringTime[j];
                                                        break;
                                                    }
                                                }
                                            }

                                            if (firingTimeUp != 10000000 && firingTimeDiff != 10000000)
                                            {
                                                if (firingTimeDiff < firingTimeUp)
                                                {
                                                    hole.DeckArrayFiringTime[i] = firingTimeDiff;
                                                }
                                                else
                                                {
                                                    hole.DeckArrayFiringTime[i] = firingTimeUp;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    //calculate overall firing times
                    mTotalFiringTimeSurface = 0;
                    mTotalFiringTimeHole = 0;

                    // Totals are the maxima over all holes, so a hole still at -2 cannot raise
                    // them above 0.
                    foreach (bpHole hole in mHoleList)
                    {
                        bpHole holeBase = hole;

                        if (holeBase.HoleFiringCompletionTime > mTotalFiringTimeHole)
                        {
                            mTotalFiringTimeHole = holeBase.HoleFiringCompletionTime;
                        }

                        if (holeBase.SurfaceFiringTime > mTotalFiringTimeSurface)
                        {
                            mTotalFiringTimeSurface = holeBase.SurfaceFiringTime;
                        }
                    }
                }
            }
            else
            {
                //calculate overall firing times
                mTotalFiringTimeSurface = 0;
                // Other document types are not walked here: the times already stored on each hole
                // are only summed into the totals.
                mTotalFiringTimeHole = 0;

                foreach (bpHole hole in mHoleList)
                {
                    bpHole holeBase = hole;

                    if (holeBase.HoleFiringCompletionTime > mTotalFiringTimeHole)
                    {
                        mTotalFiringTimeHole = holeBase.HoleFiringCompletionTime;
                    }

                    if (holeBase.SurfaceFiringTime > mTotalFiringTimeSurface)
                    {
                        mTotalFiringTimeSurface = holeBase.SurfaceFiringTime;
                    }
                }
            }
        }

        /// <summary>
        /// Recursive walk: gives startHole the surface time TieFiringTime, derives its hole and
        /// detonator times, then follows each usable tie leaving it, adding that tie's nominal
        /// delay. currentNode is startHole's node in the firing tree, and holes reached from here
        /// are attached under it.
        /// </summary>
        private void ProcessFiringTimes(bpHole startHole, List<bpHole> unProcessedHoles, int TieFiringTime, TreeNode currentNode)
        {
            // Strikes the hole off both lists on its first arrival; later re-timings of the same
            // hole find it already gone.
            if (unProcessedHoles.Contains(startHole))
            {
                mHolesThatNeverFire.Remove(startHole);
                unProcessedHoles.Remove(startHole);
            }

            // Overwritten on every visit, so a later walk along an earlier path replaces the time.
            startHole.SurfaceFiringTime = TieFiringTime;

            // Dummy holes and holes without a valid product fire at the surface time itself, with
            // no downhole delay added.
            if (!startHole.IsDummyHole && startHole.ProductData.IsProductValid)
            {
                // With electronic detonators, each detonator's time is the surface time plus its
                // own nominal delay, falling back to the hole product's delay when the detonator
                // has no data or invalid data. Example: surface time 100 with detonator delays 17
                // and 25 gives 117 and 125, so HoleFiringTime 117 and HoleFiringCompletionTime
                // 125.
                if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    if (startHole.DetonatorArrayProductDataList.Count > 0)
                    {
                        //needs to set firing time for all detonators in the detonator array
                        int detonatorFiringTimeMin = int.MaxValue;
                        int detonatorFiringTimeMax = int.MinValue;
                        int i = 0;
                        for (i = 0; i < startHole.DetonatorArrayProductDataList.Count; i++)
                        {
                            bpVdProductData detonatorProductData = startHole.DetonatorArrayProductDataList[i];

                            if (detonatorProductData != null)
                            {
                                if (detonatorProductData.IsProductValid)
                                {
                                    startHole.DetonatorArrayFiringTimesToUse[i] = TieFiringTime + detonatorProductData.ProductRow.DelayNominal;
                                }
                                else
                                {
                                    startHole.DetonatorArrayFiringTimesToUse[i] = TieFiringTime + startHole.ProductData.ProductRow.DelayNominal;
                                }
                            }
                            else
                            {
                                startHole.DetonatorArrayFiringTimesToUse[i] = TieFiringTime + startHole.ProductData.ProductRow.DelayNominal;
                            }

                            // When a detonator sets a new earliest time and its data is valid, its
                            // range, type and product ids are copied into the hole's ProductData,
                            // so the hole ends up with the product of the last valid detonator
                            // that lowered the minimum; equal times keep the earlier one.
                            if (startHole.DetonatorArrayFiringTimesToUse[i] < detonatorFiringTimeMin)
                            {
                                if (detonatorProductData != null)
                                {
                                    if (detonatorProductData.IsProductValid)
                                    {
                                        startHole.ProductData.ProductRangeId = detonatorProductData.ProductRow.ProductRangeId;
                                        startHole.ProductData.ProductTypeId = detonatorProductData.ProductRow.ProductTypeId;
                                        startHole.ProductData.ProductId = detonatorProductData.ProductRow.ProductId;
                                    }
                                }

                                detonatorFiringTimeMin = startHole.DetonatorArrayFiringTimesToUse[i];
                            }

                            if (startHole.DetonatorArrayFiringTimesToUse[i] > detonatorFiringTimeMax)
                            {
                                detonatorFiringTimeMax = startHole.DetonatorArrayFiringTimesToUse[i];
                            }
                        }

                        // The hole starts with its first detonator and completes with its last.
                        startHole.HoleFiringTime = detonatorFiringTimeMin;
                        startHole.HoleFiringCompletionTime = detonatorFiringTimeMax;
                    }
                    else
                    {
                        //using electronics but still need hole and detonator firing time
                        startHole.HoleFiringTime = TieFiringTime;
                        startHole.HoleFiringCompletionTime = startHole.HoleFiringTime;
                    }
                }
                else
                {
                    // Without electronic detonators the hole product's nominal delay is added to
                    // the surface time, and the hole completes at the moment it fires.
                    startHole.HoleFiringTime = TieFiringTime + startHole.ProductData.ProductRow.DelayNominal;
                    startHole.HoleFiringCompletionTime = startHole.HoleFiringTime;
                }
            }
            else
            {
                startHole.HoleFiringTime = TieFiringTime;
                startHole.HoleFiringCompletionTime = startHole.HoleFiringTime;
            }

            // Ties without a valid product are ignored. A one-way tie is followed only from
            // HoleStart to HoleEnd; any other tie is followed from whichever end is startHole.
            // Each followed tie delivers TieFiringTime plus its nominal delay to the far hole.
            foreach (bpHoleTie tie in mHoleTieList)
            {
                if (tie.ProductData.IsProductValid)
                {
                    if (tie.ProductData.ProductTypeRow.IsUniDirectional)
                    {
                        if (tie.HoleStart == startHole)
                        {
                            // A hole not yet reached becomes a new child of currentNode and is
                            // walked from there.
                            if (unProcessedHoles.Contains(tie.HoleEnd))
                            {
                                TreeNode newNode = new TreeNode();
                                newNode.Tag = tie.HoleEnd;
                                currentNode.Nodes.Add(newNode);

                                ProcessFiringTimes(tie.HoleEnd, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, newNode);
                            }
                            else
                            {
                                // An already reached hole is walked again only when this path is
                                // strictly earlier than its current surface time. Its node, with
                                // the subtree under it, is detached from wherever it sits and
                                // moved under currentNode, so each node's parent is the tie that
                                // gave its earliest time found so far.
                                if ((TieFiringTime + tie.ProductData.ProductRow.DelayNominal) < tie.HoleEnd.SurfaceFiringTime)
                                {
                                    //found another path to same hole may use unchecked timing for this path
                                    TreeNode oldNode = GetTreeNodeForHoleAndRemoveFromCollectionSearchLevel(tie.HoleEnd, mHolesTreeNodeStart);

                                    // If no node in the tree carries the hole, a new one is made
                                    // for it.
                                    if (oldNode == null)
                                    {
                                        oldNode = new TreeNode();
                                        oldNode.Tag = tie.HoleEnd;
                                    }

                                    currentNode.Nodes.Add(oldNode);

                                    ProcessFiringTimes(tie.HoleEnd, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, oldNode);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Two-way ties follow the same rules as one-way ties when startHole is the
                        // tie's HoleStart.
                        if (tie.HoleStart == startHole)
                        {
                            if (unProcessedHoles.Contains(tie.HoleEnd))
                            {
                                TreeNode newNode = new TreeNode();
                                newNode.Tag = tie.HoleEnd;
                                currentNode.Nodes.Add(newNode);

                                ProcessFiringTimes(tie.HoleEnd, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, newNode);
                            }
                            else
                            {
                                // Same earlier-path rule as for one-way ties.
                                if ((TieFiringTime + tie.ProductData.ProductRow.DelayNominal) < tie.HoleEnd.SurfaceFiringTime)
                                {
                                    //found another path to same hole may use unchecked timing for this path
                                    TreeNode oldNode = GetTreeNodeForHoleAndRemoveFromCollectionSearchLevel(tie.HoleEnd, mHolesTreeNodeStart);

                                    if (oldNode == null)
                                    {
                                        oldNode = new TreeNode();
                                        oldNode.Tag = tie.HoleEnd;
                                    }

                                    currentNode.Nodes.Add(oldNode);

                                    ProcessFiringTimes(tie.HoleEnd, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, oldNode);
                                }
                            }
                        }
                        else
                        {
                            // Here startHole is the tie's HoleEnd, so the walk runs back toward
                            // HoleStart.
                            if (tie.HoleEnd == startHole)
                            {
                                if (unProcessedHoles.Contains(tie.HoleStart))
                                {
                                    TreeNode newNode = new TreeNode();
                                    newNode.Tag = tie.HoleStart;
                                    currentNode.Nodes.Add(newNode);

                                    ProcessFiringTimes(tie.HoleStart, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, newNode);
                                }
                                else
                                {
                                    // Same earlier-path rule, applied to the HoleStart end.
                                    if ((TieFiringTime + tie.ProductData.ProductRow.DelayNominal) < tie.HoleStart.SurfaceFiringTime)
                                    {
                                        //found another path to same hole may use unchecked timing for this path
                                        TreeNode oldNode = GetTreeNodeForHoleAndRemoveFromCollectionSearchLevel(tie.HoleStart, mHolesTreeNodeStart);

                                        if (oldNode == null)
                                        {
                                            oldNode = new TreeNode();
                                            oldNode.Tag = tie.HoleStart;
                                        }

                                        currentNode.Nodes.Add(oldNode);

                                        ProcessFiringTimes(tie.HoleStart, unProcessedHoles, TieFiringTime + tie.ProductData.ProductRow.DelayNominal, oldNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search from currentNode for the first node whose Tag is hole. On the way
        /// back up, the parent whose Nodes holds the match removes it, so the node comes back
        /// detached with its own children intact. If currentNode itself matches it is returned with
        /// nothing removed; null means no node carries the hole.
        /// </summary>
        private TreeNode GetTreeNodeForHoleAndRemoveFromCollectionSearchLevel(bpHole hole, TreeNode currentNode)
        {
            TreeNode retVal = null;

            if ((bpHole)currentNode.Tag == hole)
            {
                retVal = currentNode;
            }
            else
            {
                foreach (TreeNode searchSubNode in currentNode.Nodes)
                {
                    retVal = GetTreeNodeForHoleAndRemoveFromCollectionSearchLevel(hole, searchSubNode);

                    if (retVal != null)
                    {
                        break;
                    }
                }

                if (retVal != null)
                {
                    if (currentNode.Nodes.Contains(retVal))
                    {
                        currentNode.Nodes.Remove(retVal);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Asks every hole to set its fired state for CurrentTimingPosition, passing this set;
        /// returns true if any hole returned true. Each hole is still called after one has returned
        /// true.
        /// </summary>
        public bool SetTimingPosition(int CurrentTimingPosition)
        {
            bool retVal = false;

            foreach (bpHole hole in mHoleList)
            {
                if (hole.SetHoleFiredStateTimingPosition(CurrentTimingPosition, this, null, false))
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Each dummy hole copies ZOffset from the non-dummy hole nearest to it by 2D distance; on
        /// equal distances the first in mHoleList wins, and with no non-dummy hole ZOffset becomes
        /// 0. Each dummy hole scans the whole list, so the cost grows with the square of the hole
        /// count.
        /// </summary>
        public void AdjustDummyHoleZOffsets()
        {
            //used to sort out which z offset the dummy holes should be
            //uses the closest z offset hole found
            foreach (bpHole hole in mHoleList)
            {
                if (hole.IsDummyHole)
                {
                    bpHole closestHole = null;
                    double closestDist = 0.0;

                    foreach (bpHole compareHole in mHoleList)
                    {
                        //don't compare to self
                        if (compareHole != hole)
                        {
                            //skip dummy holes
                            if (!compareHole.IsDummyHole) 
                            {
                                double dist = hole.Origin.Distance2D(compareHole.Origin);

                                // closestHole == null lets the first candidate set closestDist,
                                // which starts at 0.
                                if (closestHole == null || dist < closestDist) 
                                {
                                    closestDist = dist;
                                    closestHole = compareHole;
                                }
                            }
                        }
                    }

                    if (closestHole != null)
                    {
                        hole.ZOffset = closestHole.ZOffset;
                    }
                    else
                    {
                        hole.ZOffset = 0.0;
                    }
                }
            }
        }


        /// <summary>
        /// Writes only when an initiation point exists; otherwise nothing is written and true is
        /// returned. Layout: the 1-based index of the root's hole, one block per hole from
        /// ProcessDMExportNode, a blank line, then number_of_holes=N. Returns false when a charge
        /// deck has no usable detonator; lines already written stay in the stream. The tree used is
        /// the one from the last CalculateTimings call.
        /// </summary>
        public bool ProcessDMExport(StreamWriter sw, vdDocument doc)
        {
            bool retVal = true;
            if (mInitiationPointList.Count > 0)
            {
                ProcessTreeNodeSynchList();

                // IndexOf is 0-based while the file's hole indexes are 1-based.
                sw.WriteLine((mHoleList.IndexOf((bpHole)mHolesTreeNodeStart.Tag) + 1).ToString());

                retVal = ProcessDMExportNode(sw, doc);

                sw.WriteLine("");
                sw.WriteLine("number_of_holes=" + mHoleList.Count.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Builds the lookup so ProcessDMExportNode can reach hole j's tree node by index; each
        /// entry costs a full tree search.
        /// </summary>
        private void ProcessTreeNodeSynchList()
        {
            mTreeNodeListSyncedWithHolesList = new List<TreeNode>();
            for (int i = 0; i < mHoleList.Count; i++)
            {
                mTreeNodeListSyncedWithHolesList.Add(FindTreeNodeForHole(mHolesTreeNodeStart, mHoleList[i]));
            }
        }

        /// <summary>
        /// Depth-first search returning the first node tagged with hole, or null; unlike the
        /// detaching search it leaves the tree unchanged.
        /// </summary>
        private TreeNode FindTreeNodeForHole(TreeNode currNode, bpHole hole)
        {
            TreeNode retVal = null;

            if ((bpHole)currNode.Tag == hole)
            {
                retVal = currNode;
            }
            else
            {
                foreach (TreeNode subNode in currNode.Nodes)
                {
                    retVal = FindTreeNodeForHole(subNode, hole);

                    if (retVal != null)
                    {
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// For each hole j in list order writes a header "j,childCount,chargeDeckCount,Handle" with
        /// 1-based j, one "childIndex,delay,stdev" line per child node, then one
        /// "x,y,z,DeckArrayExplosiveMassQ,delay,stdev" line per charge deck. Stops at the first
        /// charge deck with no usable detonator and returns false.
        /// </summary>
        private bool ProcessDMExportNode(StreamWriter sw, vdDocument doc)
        {
            bool retVal = true;

            for(int j = 0; j < mHoleList.Count;j++)
            {
                bpHole hole = mHoleList[j];
                TreeNode node = mTreeNodeListSyncedWithHolesList[j];

                //formats as currentholeindex,numlinks,numcharges
                int numCharges = 0;
                // Charge decks are those typed bulk or packaged explosive; other deck types are
                // not counted.
                for(int indexCharges = 0; indexCharges < hole.DeckArrayTypes.Count;indexCharges++)
                {
                    if (hole.DeckArrayTypes[indexCharges] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        hole.DeckArrayTypes[indexCharges] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        numCharges++;
                    }
                }

                sw.WriteLine(((int)(j + 1)).ToString() + "," + ((int)node.Nodes.Count).ToString() + "," + ((int)numCharges).ToString() + "," + hole.Handle);

                //writeout connections

                //formats as holeindex,ms, ms dev
                if (node.Nodes.Count > 0)
                {
                    // Children are the holes this hole passed its time to in the firing tree; the
                    // delay and deviation come from the tie between the pair, looked up in either
                    // direction.
                    foreach (TreeNode nextNode in node.Nodes)
                    {
                        bpHole nextHole = (bpHole)nextNode.Tag;

                        int nextIndex = mHoleList.IndexOf(nextHole) + 1;

                        bpHoleTie tie = GetLinkedHolesHoleTie(hole, nextHole);

                        //nextIndex,delay,dev
                        sw.WriteLine(nextIndex.ToString() + "," + ((int)tie.ProductData.ProductRow.DelayNominal).ToString() + "," + ((decimal)tie.ProductData.ProductRow.DelayStandardDeviation).ToString());
                    }
                }

                //write out charges

                if (numCharges > 0)
                {
                    // currentLength is the distance from the toe to the start of the current deck;
                    // it grows by every deck's length, charge or not, so decks are laid end to end
                    // from the toe toward Origin in index order.
                    double currentLength = 0.0;
                    for (int indexCharges = 0; indexCharges < hole.DeckArrayTypes.Count; indexCharges++)
                    {
                        if (hole.DeckArrayTypes[indexCharges] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                            hole.DeckArrayTypes[indexCharges] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                        {
                            //gets middle point on deck to get relative position of each charge
                            gPoint pt = new gPoint();
                            vdLine lineTest = new vdLine();  //get point at mid deck to determine depth
                            // The point at currentLength plus half the deck length along the
                            // toe-to-Origin line is the deck's midpoint. Example: deck lengths 2
                            // and 3 put the second deck's midpoint 3.5 from the toe. If
                            // getPointAtDist throws, the hole's Origin is used instead.
                            lineTest.StartPoint = hole.HoleToePoint;
                            lineTest.EndPoint = hole.Origin;


                            try
                            {
                                pt = lineTest.getPointAtDist(currentLength + (hole.DeckArrayLengths[indexCharges] / 2.0));
                            }
                            catch
                            {
                                pt = new gPoint(hole.Origin);
                            }

                            //getting the detonator type in that deck
                            int lowestFiringDetonatorIndex = GetLowestFiringDetonatorIndexForDeck(hole, indexCharges);
                            //if none found search up
                            if (lowestFiringDetonatorIndex < 0)
                            {
                                // With no detonator in the deck, neighbouring charge decks at
                                // lower indexes are searched first, stopping at the first
                                // non-charge deck, then the same at higher indexes; the earliest
                                // detonator of the first deck that has one is used.
                                int i = indexCharges - 1;
                                for (; i >= 0; i--)
                                {
                                    if (hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || 
                                        hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                    {
                                        lowestFiringDetonatorIndex = GetLowestFiringDetonatorIndexForDeck(hole, i);
                                        if (lowestFiringDetonatorIndex >= 0)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                //if none of them search down
                                if (lowestFiringDetonatorIndex < 0)
                                {
                                    for (i = indexCharges + 1; i < hole.DeckArrayTypes.Count; i++)
                                    {
                                        if (hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                                            hole.DeckArrayTypes[i] == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                        {
                                            lowestFiringDetonatorIndex = GetLowestFiringDetonatorIndexForDeck(hole, i);
                                            if (lowestFiringDetonatorIndex >= 0)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // delay and stdev come from the chosen detonator's product, looked up
                            // fresh from its stored range, type and product ids.
                            int delay = 0;
                            decimal stdev = 0.0M;
                            //if found one in deck use it for delay and stdev
                            if (lowestFiringDetonatorIndex >= 0)
                            {
                                bpVdProductData data = new bpVdProductData();
                                data.ProductRangeId = hole.DetonatorArrayProductRangeId[lowestFiringDetonatorIndex];
                                data.ProductTypeId = hole.DetonatorArrayProductTypeId[lowestFiringDetonatorIndex];
                                data.ProductId = hole.DetonatorArrayProductId[lowestFiringDetonatorIndex];
                                data.Update();

                                if (data.IsProductValid)
                                {
                                    delay = data.ProductRow.DelayNominal;
                                    stdev = data.ProductRow.DelayStandardDeviation;
                                }
                                else
                                {
                                    // An invalid detonator product ends the export with false;
                                    // break leaves the deck loop and the check after it leaves the
                                    // hole loop.
                                    retVal = false;
                                    break;
                                }
                            }
                            else
                            {
                                // No detonator anywhere in the run of adjoining charge decks ends
                                // the export the same way.
                                retVal = false;
                                break;
                            }

                            sw.WriteLine(
                                pt.x.ToString() + "," +
                                pt.y.ToString() + "," +
                                pt.z.ToString() + "," +
                                hole.DeckArrayExplosiveMassQ[indexCharges].ToString() + "," +
                                delay.ToString() + "," +
                                stdev.ToString());

                        }
                        // Runs for every deck so the next deck's position is measured past this
                        // one.
                        currentLength += hole.DeckArrayLengths[indexCharges];
                    }
                }

                // Stops the hole loop once a charge deck has failed.
                if(!retVal)
                {
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the index into the detonator arrays of the earliest-firing detonator whose deck
        /// is deckIndex, or -1 when no detonator is in that deck below the 10000000 unset marker.
        /// Equal times keep the first.
        /// </summary>
        private int GetLowestFiringDetonatorIndexForDeck(bpHole hole, int deckIndex)
        {
            int retVal = -1;
            int lowestTimeFound = 10000000;
            for (int i = 0; i < hole.DetonatorArrayDecks.Count; i++)
            {
                if (hole.DetonatorArrayDecks[i] == deckIndex)
                {
                    if (hole.DetonatorArrayFiringTimesToUse[i] < lowestTimeFound)
                    {
                        retVal = i;
                        lowestTimeFound = hole.DetonatorArrayFiringTimesToUse[i];
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the first tie in mHoleTieList joining the two holes in either direction, or null
        /// when none does; direction is ignored because the firing tree can follow a two-way tie
        /// from its HoleEnd.
        /// </summary>
        private bpHoleTie GetLinkedHolesHoleTie(bpHole currHole, bpHole linkHole)
        {
            bpHoleTie retVal = null;
            foreach (bpHoleTie tie in mHoleTieList)
            {
                //check if valid link either direction
                if ((tie.HoleStart == currHole && tie.HoleEnd == linkHole) || (tie.HoleEnd == currHole && tie.HoleStart == linkHole))
                {
                    retVal = tie;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only drops the references held by this set; the holes and ties themselves are not
        /// disposed, and the set cannot be used for timing or export afterwards.
        /// </summary>
        public void Dispose()
        {
            mHoleList = null;
            mHoleTieList = null;
            mInitiationPointList = null;
            mHolesThatNeverFire = null;
            mHolesTreeNodeStart = null;
            mTreeNodeListSyncedWithHolesList = null;
        }
    }
}
