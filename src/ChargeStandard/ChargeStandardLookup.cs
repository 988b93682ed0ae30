/*
 * Turns the charge-standard tables of a dataset into an in-memory tree and uses it to fill a blast
 * hole's parallel deck and detonator arrays. The constructor loads the timing-zone list and, for
 * each charge standard, its length bands, their decks in deck order and each explosive deck's
 * primers. The public calculation method clears the hole's arrays, finds the standard named by the
 * hole's id and the first band whose half-open range holds the hole length, then writes one entry
 * per deck into every deck array and one entry per primer into every detonator array. When the
 * hole has no standard id, the id is unknown or no band fits, a default bulk deck (plus an inert
 * deck for any uncharged length) is written instead. Firing times saved before the rebuild are put
 * back when the rebuilt arrays have the same counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Datasets;

namespace BLASTPlanSystem.ChargeStandard
{
    /// <summary>
    /// Holds the loaded zones and standards for one primer type; the whole tree is built once in
    /// the constructor, so later dataset edits are not seen until a new instance is made.
    /// </summary>
    public class ChargeStandardLookup
    {
        #region LookupTZName

        /// <summary>
        /// One timing-zone entry; its position in ZTimingZonesList is the zone id used by the name
        /// and colour lookups.
        /// </summary>
        public class LookupTZName
        {
            #region Properties Members

            public string TZName
            {
                get { return mTZName; }
                set { mTZName = value; }
            }

            public System.Drawing.Color TZFiredColour
            {
                get { return mTZFiredColour; }
                set { mTZFiredColour = value; }
            }

            #endregion

            #region Private Data Members

            private string mTZName = "";

            private System.Drawing.Color mTZFiredColour = System.Drawing.Color.Red;

            #endregion

            #region Constructor - Destructor

            public LookupTZName()
            {
            }


            #endregion
        }

        /// <summary>
        /// Replacing this list changes what every later zone-id lookup returns, because ids are
        /// used as list positions rather than matched against a stored id.
        /// </summary>
        public List<LookupTZName> ZTimingZonesList
        {
            get { return mZTimingZonesList; }
            set { mZTimingZonesList = value; }
        }

        #endregion

        #region LookupChargeStandard

        /// <summary>
        /// One charge standard with its length bands, kept in ascending LengthStart order because
        /// the loading DataView sorts on that column.
        /// </summary>
        private class LookupChargeStandard
        {
            #region Properties Members

            public long ChargeStandardId
            {
                get { return mChargeStandardId; }
                set { mChargeStandardId = value; }
            }

            public string Name
            {
                get { return mName; }
                set { mName = value; }
            }

            public List<LookupChargeStandardLength> Lengths
            {
                get { return mLengths; }
                set { mLengths = value; }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Scans the bands in order and uses the first whose range holds the hole length;
            /// returns false so the caller can fall back to the default layout when none fits.
            /// </summary>
            public bool CalculateChargeStandardDecksAndPrimersForHole(bpDocumentSettings docSettings,
                ChargeStandardGlobals.eChargeStandardPrimerType primerType, bpHole hole)
            {
                bool ret = false;
                LookupChargeStandardLength lkchLength = null;
                foreach (LookupChargeStandardLength item in mLengths)
                {
                    // The range is half-open: with bands 0–10 and 10–20, a 10.0 hole falls into
                    // the second band and a 20.0 hole matches neither.
                    if (hole.HoleLength >= item.LengthStart && hole.HoleLength < item.LengthEnd)
                    {
                        lkchLength = item;
                        break;
                    }
                }

                if (lkchLength != null)
                {
                    lkchLength.CalculateChargeStandardDecksAndPrimersForHole(docSettings,
                        primerType, hole);
                    ret = true;
                }
                else
                {
                    // Flags the hole before returning false; the default layout written afterwards
                    // does not reset this flag, so it survives the fallback.
                    hole.ChargeStandardLengthOutOfRange = true;
                }

                return ret;
            }

            #endregion

            #region Private Data Members - Properties

            long mChargeStandardId = 0;
            string mName = "";
            List<LookupChargeStandardLength> mLengths = new List<LookupChargeStandardLength>();

            #endregion

            #region Constructor - Destructor

            public LookupChargeStandard()
            {
            }


            #endregion
        }


        #endregion

        #region LookupChargeStandardLength

        /// <summary>
        /// One length band of a standard, holding the ordered decks to write for holes whose length
        /// falls in the band.
        /// </summary>
        private class LookupChargeStandardLength
        {
            #region Properties Members

            public double LengthStart
            {
                get { return mLengthStart; }
                set { mLengthStart = value; }
            }

            public double LengthEnd
            {
                get { return mLengthEnd; }
                set { mLengthEnd = value; }
            }

            /// <summary>
            /// Sum of the non-fill deck lengths as loaded; the calculation below derives its own
            /// total from the decks instead of reading this.
            /// </summary>
            public double TotalDeckFixedLength {
                get { return mTotalDeckFixedLength; }
                set { mTotalDeckFixedLength = value; }
            }

            /// <summary>
            /// Number of primer rows loaded across the band's explosive decks.
            /// </summary>
            public int TotalPrimers {
                get { return mTotalPrimers; }
                set { mTotalPrimers = value; }
            }

            public List<LookupChargeStandardLengthDeck> Decks
            {
                get { return mDecks; }
                set { mDecks = value; }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Sizes the fill decks from the length the fixed decks leave, then appends every deck
            /// and every explosive-deck primer to the hole's arrays in deck order. It expects the
            /// caller to have emptied those arrays, so index-based writes land on the deck just
            /// added.
            /// </summary>
            public void CalculateChargeStandardDecksAndPrimersForHole(bpDocumentSettings docSettings,
                ChargeStandardGlobals.eChargeStandardPrimerType primerType, bpHole hole)
            {
                // Marks the hole as using a standard that fitted, undoing any out-of-range flag
                // from an earlier call.
                hole.ChargeStandardInUse = true;
                hole.ChargeStandardLengthOutOfRange = false;
                // The line runs from the toe (start) to the collar origin (end), so distances
                // passed to getPointAtDist are measured up from the toe.
                vdLine HoleLine = new vdLine();
                HoleLine.EndPoint = new gPoint(hole.Origin);
                HoleLine.StartPoint.CopyFrom(hole.HoleToePoint);

                List<double> deckLengths = new List<double>();

                double totalFixedLength = 0, totalExplosiveRemainingLength = 0;
                int deckExplosiveCount = 0;
                int i;
                // Only non-fill decks count towards the fixed length; overwriting fill-deck
                // lengths below therefore never changes this total on later holes.
                for (i = 0; i < mDecks.Count; i++)
                {
                    if (!mDecks[i].IsFillLength)
                    {
                        totalFixedLength += mDecks[i].Length;
                        deckExplosiveCount++;
                    }
                }

                // Make allowance for the inert thickness between any decks that are explosive.
                // It has to be either a cutting deck or a filledwith deck
                // Assume 0.1 for now
                // Remove the fixed length of explosive decks
                totalExplosiveRemainingLength = hole.HoleLength - totalFixedLength;
                // Takes 0.1 off for each fill deck (Count minus the non-fill count); each fill
                // deck gets that 0.1 added back to its length below.
                totalExplosiveRemainingLength -= ((mDecks.Count - deckExplosiveCount) * 0.1);

                // Fill percentages are taken of this starting remainder, not of what is left after
                // earlier fill decks, so deck order only matters once the remainder runs out.
                double totalExplosiveRemainingLengthBase = totalExplosiveRemainingLength;

                for (i = 0; i < mDecks.Count; i++)
                {
                    if (mDecks[i].IsFillLength)
                    {
                        // Worked example: hole 10, one fixed deck of 2, fill decks of 50% and
                        // 100%. Remainder is 10 − 2 − 0.2 = 7.8; the 50% deck gets 3.9 + 0.1 = 4.0
                        // and leaves 3.9; the 100% deck asks for 7.8, which is not below 3.9, so
                        // it gets 3.9 + 0.1 = 4.0. Decks total 2 + 4 + 4 = 10.
                        double fillPercent = totalExplosiveRemainingLengthBase / 100 * mDecks[i].FillLengthPercentage;
                        // When a fill deck asks for at least what is left it takes the whole rest;
                        // if the percentages sum to under 100, part of the remainder stays
                        // unassigned and the decks total less than the hole length.
                        if (fillPercent < totalExplosiveRemainingLength)
                        {
                            // The computed length is stored on the shared deck object, so it holds
                            // the value from the last hole processed with this band.
                            mDecks[i].Length = 0.1 + fillPercent;
                            totalExplosiveRemainingLength -= fillPercent;
                        }
                        else
                        {
                            mDecks[i].Length = 0.1 + totalExplosiveRemainingLength;
                            totalExplosiveRemainingLength = 0;
                        }
                    }
                    // Captures every deck's length, fixed ones as loaded, so the writing loop
                    // below uses one consistent set of lengths.
                    deckLengths.Add(mDecks[i].Length);
                }

                for (i = 0; i < mDecks.Count; i++)
                {
                    LookupChargeStandardLengthDeck lkdeck = mDecks[i];

                    // Add the deck length to the hole
                    hole.DeckArrayLengths.Add(deckLengths[i]);
                    // Add the deck type to the hole
                    hole.DeckArrayTypes.AddItem((int)lkdeck.DeckType);
                    // Add default decks unique data
                    hole.DeckArrayZTimingZones.AddItem((int)-1);
                    // Firing state, time and mask start at 0; the public caller may replace the
                    // times with preserved ones afterwards.
                    hole.DeckArrayFiringState.AddItem((int)0);
                    hole.DeckArrayFiringTime.AddItem((int)0);
                    hole.DeckArrayFiringMask.AddItem((int)0);
                    // Mass, density and package diameter are placeholders that stay 0 for inert
                    // decks.
                    hole.DeckArrayExplosiveMassQ.Add(0);
                    hole.DeckArrayExplosiveDensity.Add(0);
                    hole.DeckArrayExplosivePkgDia.Add(0);

                    if (lkdeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        lkdeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        // Only explosive decks get the standard's zone id; other deck types keep
                        // the -1 added above.
                        hole.DeckArrayZTimingZones[hole.DeckArrayZTimingZones.Count - 1] = (int)lkdeck.ZTimingZoneId;

                        if (lkdeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk)
                        {
                            // Bulk explosive fills the hole, so the hole diameter is passed to the
                            // mass calculation.
                            hole.DeckArrayExplosiveMassQ[hole.DeckArrayExplosiveMassQ.Count - 1] =
                                hole.CalculateDeckExplosiveMass(docSettings, deckLengths[i], hole.Diameter, mDecks[i].ExplosiveDensity);
                        }

                        if (lkdeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                        {
                            // Packaged explosive uses the package diameter, divided by 1000 under
                            // metre units and by 12 otherwise before the mass call; the unscaled
                            // value is what gets stored in the package-diameter array.
                            if(docSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                hole.DeckArrayExplosiveMassQ[hole.DeckArrayExplosiveMassQ.Count - 1] =
                                    hole.CalculateDeckExplosiveMass(docSettings, deckLengths[i], 
                                    mDecks[i].PackagedExplosiveDiameter / 1000, mDecks[i].ExplosiveDensity);
                            }
                            else
                            {
                                hole.DeckArrayExplosiveMassQ[hole.DeckArrayExplosiveMassQ.Count - 1] =
                                    hole.CalculateDeckExplosiveMass(docSettings, deckLengths[i], 
                                    mDecks[i].PackagedExplosiveDiameter / 12, mDecks[i].ExplosiveDensity);
                            }
                            hole.DeckArrayExplosivePkgDia[hole.DeckArrayExplosivePkgDia.Count - 1] =
                                mDecks[i].PackagedExplosiveDiameter;
                        }

                        // Density is recorded for both bulk and packaged decks.
                        hole.DeckArrayExplosiveDensity[hole.DeckArrayExplosiveDensity.Count - 1] = mDecks[i].ExplosiveDensity;
                        double primerPosition;
                        int deckIndex, offsetFiringTime;
                        gPoint primerPoint;
                        bpVdProductData pdata;

                        // Primers come in ascending electronic-delay-offset order, the sort used
                        // when they were loaded.
                        foreach (LookupChargeStandardLengthDeckPrimer item in lkdeck.Primers)
                        {
                            primerPosition = 0;
                            // DeckLower takes the stored position as is; any other reference type
                            // measures back from the deck length, e.g. deck 4.0 with position 0.5
                            // gives 3.5.
                            if (item.PrimerPositionReferenceType == ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower)
                            {
                                primerPosition = item.PrimerPosition;
                            }
                            else
                            {
                                primerPosition = deckLengths[i] - item.PrimerPosition;
                            }

                            // The deck just appended; because the caller empties the arrays first,
                            // this equals i.
                            deckIndex = hole.DeckArrayLengths.Count - 1;
                            offsetFiringTime = item.ElectronicDelayOffsetFromDeck;
                            primerPoint = null;

                            try
                            {
                                // If the point lookup throws, the collar origin is used instead so
                                // the loop carries on.
                                primerPoint = HoleLine.getPointAtDist(primerPosition);
                            }
                            catch (Exception)
                            {
                                primerPoint = new gPoint(hole.Origin);
                            }

                            // Each primer adds one entry to every detonator array, keeping them
                            // aligned by detonator index.
                            hole.DetonatorArrayDecks.AddItem(deckIndex);
                            hole.DetonatorArrayDeckOffsetFiringTimes.AddItem(offsetFiringTime);
                            // New detonators start with -2 for both calculated and to-use firing
                            // times.
                            hole.DetonatorArrayCalculatedFiringTimes.AddItem(-2);
                            hole.DetonatorArrayFiringTimesToUse.AddItem(-2);
                            hole.DetonatorArrayPositions.Add(primerPosition);
                            // Non-electric primers carry the product ids and a product-data
                            // object; for other primer types the id arrays get empty strings and
                            // the product-data list gets no entry, so that list only lines up with
                            // detonators for non-electric primers.
                            if (primerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                            {
                                hole.DetonatorArrayProductRangeId.AddItem(item.ProductRangeId);
                                hole.DetonatorArrayProductTypeId.AddItem(item.ProductTypeId);
                                hole.DetonatorArrayProductId.AddItem(item.ProductId);

                                pdata = new bpVdProductData();
                                pdata.ProductRangeId = item.ProductRangeId;
                                pdata.ProductTypeId = item.ProductTypeId;
                                pdata.ProductId = item.ProductId;
                                pdata.Update();
                                hole.DetonatorArrayProductDataList.Add(pdata);
                            }
                            else
                            {
                                hole.DetonatorArrayProductRangeId.AddItem("");
                                hole.DetonatorArrayProductTypeId.AddItem("");
                                hole.DetonatorArrayProductId.AddItem("");
                            }
                        }
                    }
                }
            }

            #endregion

            #region Private Data Members

            /// <summary>
            /// Band start, inclusive, in hole-length units.
            /// </summary>
            double mLengthStart = 0;
            /// <summary>
            /// Band end, exclusive.
            /// </summary>
            double mLengthEnd = 0;
            double mTotalDeckFixedLength = 0;
            int mTotalPrimers = 0;
            List<LookupChargeStandardLengthDeck> mDecks = new List<LookupChargeStandardLengthDeck>();

            #endregion

            #region Constructor - Destructor

            public LookupChargeStandardLength()
            {
            }


            #endregion
        }


        #endregion

        #region LookupChargeStandardLengthDeck

        /// <summary>
        /// One deck of a length band; Length is the fixed length for non-fill decks and is
        /// overwritten with the computed length for fill decks.
        /// </summary>
        private class LookupChargeStandardLengthDeck
        {
            #region Properties Members

            public ChargeStandardGlobals.eDeckType DeckType
            {
                get { return mDeckType; }
                set { mDeckType = value; }
            }

            public double Length
            {
                get { return mLength; }
                set { mLength = value; }
            }

            public bool IsFillLength
            {
                get { return mIsFillLength; }
                set { mIsFillLength = value; }
            }

            public int FillLengthPercentage
            {
                get { return mFillLengthPercentage; }
                set { mFillLengthPercentage = value; }
            }

            public double ExplosiveDensity
            {
                get { return mExplosiveDensity; }
                set { mExplosiveDensity = value; }
            }

            public long ZTimingZoneId
            {
                get { return mZTimingZoneId; }
                set { mZTimingZoneId = value; }
            }

            public double PackagedExplosiveDiameter
            {
                get { return mPackagedExplosiveDiameter; }
                set { mPackagedExplosiveDiameter = value; }
            }

            public List<LookupChargeStandardLengthDeckPrimer> Primers
            {
                get { return mPrimers; }
                set { mPrimers = value; }
            }

            #endregion

            #region Private Data Members

            /// <summary>
            /// Defaults apply only to decks built without a dataset row; loading sets every field
            /// from the row.
            /// </summary>
            ChargeStandardGlobals.eDeckType mDeckType = ChargeStandardGlobals.eDeckType.InertCutting;
            double mLength = 1;
            bool mIsFillLength = false;
            int mFillLengthPercentage = 0;
            double mExplosiveDensity = 0.8;
            long mZTimingZoneId = 0;
            double mPackagedExplosiveDiameter = 0;
            List<LookupChargeStandardLengthDeckPrimer> mPrimers = new List<LookupChargeStandardLengthDeckPrimer>();

            #endregion

            #region Constructor - Destructor

            public LookupChargeStandardLengthDeck()
            {
            }


            #endregion
        }


        #endregion

        #region LookupChargeStandardLengthDeckPrimer

        /// <summary>
        /// One primer of an explosive deck, placed relative to one end of its deck.
        /// </summary>
        private class LookupChargeStandardLengthDeckPrimer
        {
            #region Properties Members

            public ChargeStandardGlobals.ePrimerPositionReferenceType PrimerPositionReferenceType
            {
                get { return mPrimerPositionReferenceType; }
                set { mPrimerPositionReferenceType = value; }
            }

            public double PrimerPosition
            {
                get { return mPrimerPosition; }
                set { mPrimerPosition = value; }
            }

            public int ElectronicDelayOffsetFromDeck
            {
                get { return mElectronicDelayOffsetFromDeck; }
                set { mElectronicDelayOffsetFromDeck = value; }
            }

            public string ProductRangeId
            {
                get { return mProductRangeId; }
                set { mProductRangeId = value; }
            }

            public string ProductTypeId
            {
                get { return mProductTypeId; }
                set { mProductTypeId = value; }
            }

            public string ProductId
            {
                get { return mProductId; }
                set { mProductId = value; }
            }

            #endregion

            #region Private Data Members

            /// <summary>
            /// Defaults apply only to primers built without a dataset row; loading sets every field
            /// from the row.
            /// </summary>
            ChargeStandardGlobals.ePrimerPositionReferenceType mPrimerPositionReferenceType = ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower;
            double mPrimerPosition = 1;
            int mElectronicDelayOffsetFromDeck = 0;
            string mProductRangeId = "";
            string mProductTypeId = "";
            string mProductId = "";

            #endregion

            #region Constructor - Destructor

            public LookupChargeStandardLengthDeckPrimer()
            {
            }


            #endregion
        }


        #endregion

        #region Constructor Destructor

        /// <summary>
        /// Stores the primer type before loading, as every later calculation passes it on; the
        /// dataset may be modified while loading, since null colours, package diameters and fill
        /// percentages are written back into its rows.
        /// </summary>
        public ChargeStandardLookup(BLASTPlanSystem.Datasets.DSChargeStandard dataset, 
            ChargeStandardGlobals.eChargeStandardPrimerType primerType)
        {
            mPrimerType = primerType;
            InitialiseDataObjectsfromDataSet(dataset);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The id is a list position: with three zones, id 2 returns the third loaded zone's name,
        /// while -1 or 3 gives "NOT KNOWN".
        /// </summary>
        public string GetZTimingZoneName(long zTimingZoneId)
        {
            string ret = "NOT KNOWN";
            if (zTimingZoneId >= 0 && zTimingZoneId < mZTimingZonesList.Count)
            {
                ret = mZTimingZonesList[(int)zTimingZoneId].TZName;
            }
            return ret;
        }

        /// <summary>
        /// Same position rule as the name lookup, with red returned for ids outside the list.
        /// </summary>
        public System.Drawing.Color GetZTimingZoneFiredColour(long zTimingZoneId)
        {
            System.Drawing.Color ret = System.Drawing.Color.Red;
            if (zTimingZoneId >= 0 && zTimingZoneId < mZTimingZonesList.Count)
            {
                ret = mZTimingZonesList[(int)zTimingZoneId].TZFiredColour;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds all of a hole's deck and detonator arrays from its charge standard, or from the
        /// default layout, and then updates the hole. The three firing-time arrays are copied first
        /// and put back afterwards when the rebuilt arrays have the same lengths, so a rebuild with
        /// an unchanged deck and primer count keeps existing times.
        /// </summary>
        public void CalculateChargeStandardDecksAndPrimersForHole(bpDocumentSettings docSettings, bpHole hole)
        {
            Int32Array deckFiringTimesPreserve = new Int32Array();
            Int32Array detonatorCalculatedFiringTimesPreserve = new Int32Array();
            Int32Array detonatorFiringTimesToUsePreserve = new Int32Array();

            // Preserve the firing times as a deck could be out of range and the 
            // system would try to recalculate them
            deckFiringTimesPreserve.AddRange(hole.DeckArrayFiringTime);
            detonatorCalculatedFiringTimesPreserve.AddRange(hole.DetonatorArrayCalculatedFiringTimes);
            detonatorFiringTimesToUsePreserve.AddRange(hole.DetonatorArrayFiringTimesToUse);

            // Both flags start false; only the band calculation sets them, so the default path
            // leaves ChargeStandardInUse false.
            hole.ChargeStandardInUse = false;
            hole.ChargeStandardLengthOutOfRange = false;

            // Every array is emptied before writing because the calculations append and then write
            // to the last index.
            hole.DeckArrayFiringState.RemoveAll();
            hole.DeckArrayFiringTime.RemoveAll();
            hole.DeckArrayFiringMask.RemoveAll();
            hole.DeckArrayLengths.RemoveAll();
            hole.DeckArrayTypes.RemoveAll();
            hole.DeckArrayZTimingZones.RemoveAll();
            hole.DeckArrayExplosiveMassQ.RemoveAll();
            hole.DeckArrayExplosiveDensity.RemoveAll();
            hole.DeckArrayExplosivePkgDia.RemoveAll();

            hole.DetonatorArrayDecks.RemoveAll();
            hole.DetonatorArrayDeckOffsetFiringTimes.RemoveAll();
            hole.DetonatorArrayCalculatedFiringTimes.RemoveAll();
            hole.DetonatorArrayFiringTimesToUse.RemoveAll();
            hole.DetonatorArrayPositions.RemoveAll();
            hole.DetonatorArrayProductRangeId.RemoveAll();
            hole.DetonatorArrayProductTypeId.RemoveAll();
            hole.DetonatorArrayProductId.RemoveAll();
            hole.DetonatorArrayProductDataList.Clear();

            try
            {
                // -1 means the hole has no standard, which goes straight to the default layout.
                if (hole.ChargeStandardId != (long)-1)
                {
                    LookupChargeStandard chargeStandard = null;
                    foreach (LookupChargeStandard item in mChargeStandardsList)
                    {
                        if (item.ChargeStandardId == hole.ChargeStandardId)
                        {
                            chargeStandard = item;
                            break;
                        }
                    }

                    if (chargeStandard != null)
                    {
                        if (!chargeStandard.CalculateChargeStandardDecksAndPrimersForHole(
                            docSettings, mPrimerType, hole))
                        {
                            // Reached when no band fits the hole length; the hole keeps its
                            // out-of-range flag.
                            CalculateDefaultChargeStandardDecksAndPrimersForHole(
                                docSettings, mPrimerType, hole);
                        }
                    }
                    else
                    {
                        // Reached when the id does not match any loaded standard.
                        CalculateDefaultChargeStandardDecksAndPrimersForHole(
                            docSettings, mPrimerType, hole);
                    }
                }
                else
                {
                    CalculateDefaultChargeStandardDecksAndPrimersForHole(
                        docSettings, mPrimerType, hole);
                }
            }
            finally
            {
                // Put the data back if the array match lengths (Unless a deck length
                // was changed the lengths would match.
                if (deckFiringTimesPreserve.Count == hole.DeckArrayFiringTime.Count &&
                    detonatorCalculatedFiringTimesPreserve.Count == hole.DetonatorArrayCalculatedFiringTimes.Count &&
                    detonatorFiringTimesToUsePreserve.Count == hole.DetonatorArrayFiringTimesToUse.Count)
                {
                    // Runs even if the calculation throws. Example: a hole that had 2 decks and 3
                    // detonators and still has 2 and 3 gets its old times back; if it now has 3
                    // decks, the new zeros and -2 values stay.
                    hole.DeckArrayFiringTime.RemoveAll();
                    hole.DetonatorArrayCalculatedFiringTimes.RemoveAll();
                    hole.DetonatorArrayFiringTimesToUse.RemoveAll();
                    hole.DeckArrayFiringTime.AddRange(deckFiringTimesPreserve);
                    hole.DetonatorArrayCalculatedFiringTimes.AddRange(detonatorCalculatedFiringTimesPreserve);
                    hole.DetonatorArrayFiringTimesToUse.AddRange(detonatorFiringTimesToUsePreserve);
                }
            }

            ((vdPrimary)hole).Update();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes one bulk explosive deck covering the hole length minus the uncharged length, with
        /// a single primer at a third of that deck, then an inert cutting deck for the uncharged
        /// length when it is positive. Example: hole 12, uncharged 3 gives an explosive deck of 9
        /// with its primer at 3, then an inert deck of 3.
        /// </summary>
        private void CalculateDefaultChargeStandardDecksAndPrimersForHole(bpDocumentSettings docSettings,
            ChargeStandardGlobals.eChargeStandardPrimerType primerType, bpHole hole)
        {
            bool hasUnchargedLength = false;
            vdLine HoleLine = new vdLine();
            HoleLine.EndPoint = new gPoint(hole.Origin);
            HoleLine.StartPoint.CopyFrom(hole.HoleToePoint);
            // Zero or negative uncharged lengths add no inert deck, and the explosive deck then
            // spans the whole hole length minus that value.
            if(hole.UnchargedLength > 0)
            {
                hasUnchargedLength = true;
            }


            double explosiveDeckLength = hole.HoleLength - hole.UnchargedLength;
            // The default deck uses zone 0 and the hole's own explosive density and diameter.
            int deckTypeIndex = (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk; // Explosive ExplosiveBulk
            int zTimingZoneId = 0; // Default type

            // Add the deck length to the hole
            hole.DeckArrayLengths.Add(explosiveDeckLength);
            // Add the deck type to the hole
            hole.DeckArrayTypes.AddItem(deckTypeIndex);
            // Add default decks unique data
            hole.DeckArrayZTimingZones.AddItem(zTimingZoneId);
            hole.DeckArrayFiringState.AddItem(0);
            hole.DeckArrayFiringTime.AddItem(0);
            hole.DeckArrayFiringMask.AddItem(0);
            hole.DeckArrayExplosiveMassQ.Add(0);
            hole.DeckArrayExplosiveDensity.Add(0);
            hole.DeckArrayExplosivePkgDia.Add(0);
            hole.DeckArrayExplosiveMassQ[hole.DeckArrayExplosiveMassQ.Count - 1] =
                hole.CalculateDeckExplosiveMass(docSettings, explosiveDeckLength, hole.Diameter, hole.ExplosiveDensity);
            hole.DeckArrayExplosiveDensity[hole.DeckArrayExplosiveDensity.Count - 1] = hole.ExplosiveDensity;

            double primerPosition = 0;
            int deckIndexPrimer = 0;
            int electronicDelayFroADWOffset = 0;
            // The primer sits at one third of the explosive deck length, counted from the toe
            // along the hole line.
            primerPosition = explosiveDeckLength / 3;
            gPoint primerPoint = null;

            // As in the band calculation, a throwing point lookup falls back to the collar origin.
            try
            {
                primerPoint = HoleLine.getPointAtDist(primerPosition);
            }
            catch (Exception)
            {
                primerPoint = new gPoint(hole.Origin);
            }

            // The single primer belongs to deck 0, the explosive deck just written.
            hole.DetonatorArrayDecks.AddItem((int)deckIndexPrimer);
            hole.DetonatorArrayDeckOffsetFiringTimes.AddItem(electronicDelayFroADWOffset);
            hole.DetonatorArrayCalculatedFiringTimes.AddItem(-2);
            hole.DetonatorArrayFiringTimesToUse.AddItem(-2);
            hole.DetonatorArrayPositions.Add(primerPosition);
            if (primerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
            {
                // Non-electric defaults take the hole's current product selection; other primer
                // types get empty ids and no product-data entry.
                hole.DetonatorArrayProductRangeId.AddItem(hole.ProductData.ProductRangeId);
                hole.DetonatorArrayProductTypeId.AddItem(hole.ProductData.ProductTypeId);
                hole.DetonatorArrayProductId.AddItem(hole.ProductData.ProductId);

                bpVdProductData pdata = new bpVdProductData();
                pdata.ProductRangeId = hole.ProductData.ProductRangeId;
                pdata.ProductTypeId = hole.ProductData.ProductTypeId;
                pdata.ProductId = hole.ProductData.ProductId;
                pdata.Update();
                hole.DetonatorArrayProductDataList.Add(pdata);
            }
            else
            {
                hole.DetonatorArrayProductRangeId.AddItem("");
                hole.DetonatorArrayProductTypeId.AddItem("");
                hole.DetonatorArrayProductId.AddItem("");
            }

            // Add the bottom deck as an inert cutting deck.
            // but onlu if there is an uncharged length
            if (hasUnchargedLength)
            {
                // The same variable is reused for the inert deck's length, which is the uncharged
                // length.
                explosiveDeckLength = hole.UnchargedLength;
                deckTypeIndex = (int)ChargeStandardGlobals.eDeckType.InertCutting;
                zTimingZoneId = 0; // Default type


                // Add the deck length to the hole
                hole.DeckArrayLengths.Add(explosiveDeckLength);
                // Add the deck type to the hole
                hole.DeckArrayTypes.AddItem(deckTypeIndex);
                // Add default decks unique data
                hole.DeckArrayZTimingZones.AddItem(-1);
                // The inert deck gets zone -1 and zero firing, mass, density and diameter entries,
                // keeping the deck arrays aligned at two entries.
                hole.DeckArrayFiringState.AddItem(0);
                hole.DeckArrayFiringTime.AddItem(0);
                hole.DeckArrayFiringMask.AddItem(0);
                hole.DeckArrayExplosiveMassQ.Add(0);
                hole.DeckArrayExplosiveDensity.Add(0);
                hole.DeckArrayExplosivePkgDia.Add(0);
            }
        }

        /// <summary>
        /// Linear search returning the first standard with this id, or an empty string when none
        /// matches.
        /// </summary>
        public string GetChargeStandardName(long Id)
        {
            string ret = "";
            foreach (LookupChargeStandard item in mChargeStandardsList)
            {
                if (item.ChargeStandardId == Id)
                {
                    ret = item.Name;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears both lists first, then reads zones and standards in dataset row order; that order
        /// fixes zone ids as list positions.
        /// </summary>
        private void InitialiseDataObjectsfromDataSet(BLASTPlanSystem.Datasets.DSChargeStandard dataset)
        {
            mZTimingZonesList.Clear();
            LookupTZName lkpTzName;
            foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow row in dataset.ZTimingZone.Rows)
            {
                lkpTzName = new LookupTZName();
                lkpTzName.TZName = row.ZTimingZoneName;
                // If either colour column is null, both are filled in the dataset row with the
                // charged-hole colour before the colour is read back.
                if (row.IsDeckFiredColourNull() || row.IsDeckFiredColourRGBNull())
                {
                    // Default to the charged state
                    row.DeckFiredColour = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[(int)BLASTPlanSystem.DrawingObjects.eHoleTimingState.Hole];
                    row.DeckFiredColourRGB = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[(int)BLASTPlanSystem.DrawingObjects.eHoleTimingState.Hole].ToArgb();
                }
                // The colour is built from the RGB integer column, not the colour column.
                lkpTzName.TZFiredColour = System.Drawing.Color.FromArgb(row.DeckFiredColourRGB);
                mZTimingZonesList.Add(lkpTzName);
            }

            mChargeStandardsList.Clear();
            LookupChargeStandard lkcs;
            foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow csRow in dataset.ChargeStandard.Rows)
            {
                lkcs = new LookupChargeStandard();
                lkcs.ChargeStandardId = csRow.CSID;
                lkcs.Name = csRow.CSName;
                mChargeStandardsList.Add(lkcs);

                // The standard is added to the list before its bands are loaded into it.
                AddLookupChargeStandardLengths(dataset, csRow, lkcs);
            }
        }

        private void AddLookupChargeStandardLengths(BLASTPlanSystem.Datasets.DSChargeStandard dataset,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow csRow, LookupChargeStandard lkcs)
        {
            // Selects the bands of this standard, sorted by LengthStart ascending, which sets the
            // order the band search tries them.
            DataView rows = new DataView(dataset.ChargeStandardLengthRule,
                dataset.ChargeStandardLengthRule.CSIDColumn.ColumnName + " = " + csRow.CSID.ToString(),
                dataset.ChargeStandardLengthRule.LengthStartColumn.ColumnName, DataViewRowState.CurrentRows);

            if (rows != null && rows.Count > 0)
            {
                BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow lengthRow;
                LookupChargeStandardLength lkCSLength;
                foreach (DataRowView item in rows)
                {
                    lengthRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow)item.Row;
                    lkCSLength = new LookupChargeStandardLength();
                    lkCSLength.LengthStart = lengthRow.LengthStart;
                    lkCSLength.LengthEnd = lengthRow.LengthEnd;
                    
                    lkcs.Lengths.Add(lkCSLength);

                    AddLookupChargeStandardLengthDecks(dataset, csRow, lkcs, lengthRow, lkCSLength);
                }
            }


        }

        private void AddLookupChargeStandardLengthDecks(BLASTPlanSystem.Datasets.DSChargeStandard dataset,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow csRow, LookupChargeStandard lkcs,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow lengthRow,
            LookupChargeStandardLength lkcsl)
        {
            // Selects the decks of this band and standard sorted by DeckOrder, which sets both the
            // fill allocation order and the order the decks are written to the hole.
            DataView rows = new DataView(dataset.ChargeStandardLengthRuleDeck,
                dataset.ChargeStandardLengthRuleDeck.CSIDColumn.ColumnName + " = " + csRow.CSID.ToString() + " and " +
                dataset.ChargeStandardLengthRuleDeck.CSLRIDColumn.ColumnName + " = " + lengthRow.CSLRID.ToString(),
                dataset.ChargeStandardLengthRuleDeck.DeckOrderColumn.ColumnName, DataViewRowState.CurrentRows);

            if (rows != null && rows.Count > 0)
            {
                double totalFixedLength = 0;
                int primerCount = 0;
                BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow;
                LookupChargeStandardLengthDeck lkCSLengthDeck;
                foreach (DataRowView item in rows)
                {
                    deckRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow)item.Row;
                    lkCSLengthDeck = new LookupChargeStandardLengthDeck();
                    if (!deckRow.IsFillLength)
                    {
                        totalFixedLength += deckRow.Length;
                    }
                    lkCSLengthDeck.DeckType = (ChargeStandardGlobals.eDeckType)deckRow.DeckType;
                    lkCSLengthDeck.ExplosiveDensity = deckRow.ExplosiveDensity;
                    // A null package diameter is written back to the row as 0 before being read.
                    if (deckRow.IsPackagedExplosiveDiameterNull())
                    {
                        deckRow.PackagedExplosiveDiameter = 0;
                    }
                    lkCSLengthDeck.PackagedExplosiveDiameter = deckRow.PackagedExplosiveDiameter;
                    lkCSLengthDeck.IsFillLength = deckRow.IsFillLength;
                    // A null fill percentage becomes 100 for fill decks, so a single fill deck
                    // without a value takes the whole remainder, and 0 otherwise.
                    if (deckRow.IsFillLengthPercentageNull())
                    {
                        if (deckRow.IsFillLength)
                        {
                            deckRow.FillLengthPercentage = 100;
                        }
                        else
                        {
                            deckRow.FillLengthPercentage = 0;
                        }
                    }
                    lkCSLengthDeck.FillLengthPercentage = deckRow.FillLengthPercentage;
                    lkCSLengthDeck.Length = deckRow.Length;
                    lkCSLengthDeck.ZTimingZoneId = deckRow.ZTimingZoneID;
                    lkcsl.Decks.Add(lkCSLengthDeck);

                    // Primers are loaded only for bulk and packaged explosive decks, the only deck
                    // types whose primers the calculation reads.
                    if (lkCSLengthDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk ||
                        lkCSLengthDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        // Add deck primers if explosive
                        primerCount += AddLookupChargeStandardLengthDeckPrimers(dataset, csRow, lkcs, lengthRow, lkcsl,
                            deckRow, lkCSLengthDeck);
                    }
                }
                // Totals are set only when the band has at least one deck row; otherwise they keep
                // their zero defaults.
                lkcsl.TotalDeckFixedLength = totalFixedLength;
                lkcsl.TotalPrimers = primerCount;
            }
        }

        /// <summary>
        /// Loads one deck's primers and returns how many rows matched, which the caller adds to the
        /// band's primer total.
        /// </summary>
        private int AddLookupChargeStandardLengthDeckPrimers(BLASTPlanSystem.Datasets.DSChargeStandard dataset,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow csRow, LookupChargeStandard lkcs,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow lengthRow,
            LookupChargeStandardLength lkcsl,
            BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow,
            LookupChargeStandardLengthDeck lkcsld)
        {
            int ret = 0;

            // Filters on standard, band and deck ids together, sorted by electronic delay offset
            // so primers are added to the hole in ascending offset order.
            DataView rows = new DataView(dataset.ChargeStandardLengthRuleDeckPrimer,
                dataset.ChargeStandardLengthRuleDeckPrimer.CSIDColumn.ColumnName + " = " + csRow.CSID.ToString() + " and " +
                dataset.ChargeStandardLengthRuleDeckPrimer.CSLRIDColumn.ColumnName + " = " + lengthRow.CSLRID.ToString() + " and " +
                dataset.ChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn.ColumnName + " = " + deckRow.CSLRDID.ToString(),
                dataset.ChargeStandardLengthRuleDeckPrimer.ElectronicDelayOffsetFromDeckColumn.ColumnName, DataViewRowState.CurrentRows);

            if (rows != null && rows.Count > 0)
            {
                // The count equals the number of primers added below, since every matching row
                // becomes one primer.
                ret = rows.Count;
                BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow;
                LookupChargeStandardLengthDeckPrimer lkCSLengthDeckPrimer;
                foreach (DataRowView item in rows)
                {
                    primerRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow)item.Row;
                    lkCSLengthDeckPrimer = new LookupChargeStandardLengthDeckPrimer();
                    lkCSLengthDeckPrimer.ElectronicDelayOffsetFromDeck = primerRow.ElectronicDelayOffsetFromDeck;
                    lkCSLengthDeckPrimer.PrimerPosition = primerRow.PrimerPosition;
                    lkCSLengthDeckPrimer.PrimerPositionReferenceType = (ChargeStandardGlobals.ePrimerPositionReferenceType)primerRow.PrimerPositionReferenceType;
                    lkCSLengthDeckPrimer.ProductRangeId = primerRow.ProductRangeId;
                    lkCSLengthDeckPrimer.ProductTypeId = primerRow.ProductTypeId;
                    lkCSLengthDeckPrimer.ProductId = primerRow.ProductId;

                    lkcsld.Primers.Add(lkCSLengthDeckPrimer);
                }
            }

            return ret;
        }


        #endregion

        #region Private Data Members

        /// <summary>
        /// Set by the constructor and passed to every calculation to choose between product ids and
        /// empty ids for primers.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mPrimerType =
            ChargeStandardGlobals.eChargeStandardPrimerType.Electronic;
        /// <summary>
        /// Zones in dataset row order, indexed directly by zone id.
        /// </summary>
        private List<LookupTZName> mZTimingZonesList = new List<LookupTZName>();
        /// <summary>
        /// Standards in dataset row order, searched linearly by id.
        /// </summary>
        private List<LookupChargeStandard> mChargeStandardsList = new List<LookupChargeStandard>();

        #endregion
    }
}
