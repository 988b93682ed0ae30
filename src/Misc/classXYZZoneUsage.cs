/*
 * Pairs an XY timing zone object with a Z timing zone number and the timing object, if any, that
 * the pair is assigned to. The master list is built from the Z zones of every XY zone and assigned
 * from each timing object's parallel XY and Z arrays. The other builders filter the document's
 * stored usage list by assignment and return clones sorted by XY zone id, then Z zone. The array
 * updaters write a chosen list back into those parallel arrays, so index i of both arrays
 * describes one pair, the same pairing the master builder reads.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Actions;

using BLASTPlanSystem;
using BLASTPlanSystem.Analysis;

using BLASTPlanSystem.DrawingObjects;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;
namespace BLASTPlanSystem.Misc
{
    public class classXYZZoneUsage
    {
        #region Private Variables and Objects

        private bpXYZone mXYZone = null;

        private int mZZone = 0;

        /// <summary>
        /// Null means the pair is free; it plays no part in Equals or the sort order.
        /// </summary>
        private bpEDTimingObject mTimingObjectAssignedTo = null;

        #endregion

        #region Constructors

        public classXYZZoneUsage(bpXYZone xyZone, int zZone)
        {
            mXYZone = xyZone;
            mZZone = zZone;
        }

        public classXYZZoneUsage(bpXYZone xyZone, int zZone, bpEDTimingObject timingObjectAssigned)
        {
            mXYZone = xyZone;
            mZZone = zZone;
            mTimingObjectAssignedTo = timingObjectAssigned;
        }

        #endregion

        #region Public Methods and Functions

        public override string ToString()
        {
            // Names come from the globally active document's lookup, not from a settings object
            // passed in.
            return XYZone.ZoneName + " - " + BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.ChargeStandardLookup.GetZTimingZoneName(ZZone);
        }

        public classXYZZoneUsage Clone()
        {
            // A shallow copy that shares the XY zone and timing object references; reassigning
            // TimingObjectAssignedTo on the clone leaves the original entry unchanged.
            return new classXYZZoneUsage(mXYZone, mZZone, mTimingObjectAssignedTo);
        }

        public override bool Equals(object obj)
        {
            bool returnValue = false;

            classXYZZoneUsage compareObj = obj as classXYZZoneUsage;

            if (compareObj != null)
                returnValue = ((object)compareObj.XYZone == (object)this.XYZone) && (compareObj.ZZone == this.ZZone);

            return returnValue;
        }

        public override int GetHashCode()
        {
            return this.XYZone.GetHashCode() + this.ZZone.GetHashCode();
        }

        #endregion

        #region Public Properties

        public bpXYZone XYZone
        {
            get { return mXYZone; }
            set { mXYZone = value; }
        }

        public int ZZone
        {
            get { return mZZone; }
            set { mZZone = value; }
        }

        public bpEDTimingObject TimingObjectAssignedTo
        {
            get { return mTimingObjectAssignedTo; }
            set { mTimingObjectAssignedTo = value; }
        }

        #endregion

        #region External / static functions

        #region Static Objects 
        /// <summary>
        /// Readonly fixes only the reference; this shared instance has no XY zone and its
        /// properties remain settable.
        /// </summary>
        public static readonly classXYZZoneUsage Empty = new classXYZZoneUsage(null, 0);
        #endregion

        #region Static Methods and Functions

        public static List<classXYZZoneUsage> BuildMasterXYZZonesUsageList(bpDocumentSettings docSettings)
        {
            List<classXYZZoneUsage> returnList = new List<classXYZZoneUsage>();

            //First zones from the Master XYZ Zones List, add them all
            foreach (bpXYZone xyZone in docSettings.XYZonesMaintenance.XYTimingZones)
            {
                // An XY zone with no Z zones contributes nothing, and a Z zone listed twice yields
                // two entries.
                if (xyZone.ZTimingZonesUsed.Count > 0)
                {
                    foreach (int zZone in xyZone.ZTimingZonesUsed)
                    {
                        classXYZZoneUsage addZone = new classXYZZoneUsage(xyZone, zZone);
                        returnList.Add(addZone);
                    }
                }
            }

            //Now Parse timing objects that are in use, adding any Zzones that are used by that object to the master list.
            foreach (bpEDTimingObject timingObject in docSettings.ElectronicTimingCalculate.TimingCalculationObjects)
            {
                // XYZonesUsedOn and ZTimingZonesUsedOn are read as parallel arrays: an entry
                // matches when, at some index, the XY id equals the entry's zone id and the Z
                // value at that same index equals its Z zone. E.g. XY [5,5,7] with Z [1,2,1]
                // claims (5,1), (5,2) and (7,1) but not (7,2).
                if (timingObject.XYZonesUsedOn.Count > 0 && timingObject.ZTimingZonesUsedOn.Count > 0)
                {
                    for (int i = 0; i < returnList.Count; i++)
                    {
                        classXYZZoneUsage zoneCheck = returnList[i];

                        bool xyCheck = false;
                        int pairIndex = 0;
                        foreach (int xyz in timingObject.XYZonesUsedOn)
                        {
                            // The pairIndex bound skips XY positions that lie beyond the end of a
                            // shorter Z array.
                            if (zoneCheck.XYZone.ZoneId == xyz && pairIndex < timingObject.ZTimingZonesUsedOn.Count && timingObject.ZTimingZonesUsedOn[pairIndex] == zoneCheck.ZZone)
                            {
                                xyCheck = true;
                            }
                            pairIndex++;
                        }

                        if (xyCheck)
                        {
                            // The previous owner is not checked, so a later timing object in the
                            // list takes over a pair already assigned to an earlier one.
                            zoneCheck.TimingObjectAssignedTo = timingObject;
                        }
                    }
                }
            }

            // Sorting last gives the master list the XY-then-Z order that the other builders and
            // the array updaters use.
            returnList.Sort(new Comparison<classXYZZoneUsage>(XYZZoneUsageSortComparer));

            return returnList;
        }

        public static List<classXYZZoneUsage> BuildTimingObjectXYZZonesUsageList(bpEDTimingObject timingObject, bpDocumentSettings docSettings)
        {
            List<classXYZZoneUsage> returnList = new List<classXYZZoneUsage>();

            foreach (classXYZZoneUsage zone in docSettings.ElectronicTimingCalculate.XYZZonesUsage)
            {
                // Selects the pairs owned by this timing object; the clones let callers edit the
                // result without changing the entries of the stored usage list.
                if (zone.mTimingObjectAssignedTo == timingObject)
                {
                    returnList.Add(zone.Clone());
                }
            }

            returnList.Sort(new Comparison<classXYZZoneUsage>(XYZZoneUsageSortComparer));

            return returnList;
        }

        public static List<classXYZZoneUsage> BuildTimingObjectXYZZonesUsageListWithFreeZones(bpEDTimingObject timingObject, bpDocumentSettings docSettings)
        {
            List<classXYZZoneUsage> returnList = new List<classXYZZoneUsage>();

            foreach (classXYZZoneUsage zone in docSettings.ElectronicTimingCalculate.XYZZonesUsage)
            {
                // Returns the object's own pairs plus every unassigned pair, i.e. the choices open
                // to that object.
                if (zone.TimingObjectAssignedTo == timingObject || zone.TimingObjectAssignedTo == null)
                {
                    returnList.Add(zone.Clone());
                }
            }

            returnList.Sort(new Comparison<classXYZZoneUsage>(XYZZoneUsageSortComparer));

            return returnList;
        }

        public static List<classXYZZoneUsage> BuildFreeZonesXYZZonesUsageList(bpDocumentSettings docSettings)
        {
            List<classXYZZoneUsage> returnList = new List<classXYZZoneUsage>();

            foreach (classXYZZoneUsage zone in docSettings.ElectronicTimingCalculate.XYZZonesUsage)
            {
                if (zone.TimingObjectAssignedTo == null)
                {
                    returnList.Add(zone.Clone());
                }
            }

            returnList.Sort(new Comparison<classXYZZoneUsage>(XYZZoneUsageSortComparer));

            return returnList;
        }

        public static List<long> GetZZonesUsedList(bpDocumentSettings docSettings)
        {
            List<long> returnList = new List<long>();

            foreach (classXYZZoneUsage xyz in docSettings.ElectronicTimingCalculate.XYZZonesUsage)
            {
                // Distinct Z zones across all XY zones, sorted ascending, e.g. pairs (5,2), (7,2)
                // and (7,1) give 1, 2.
                if (!returnList.Contains(xyz.ZZone))
                {
                    returnList.Add(xyz.ZZone);
                }
            }

            returnList.Sort();
            return returnList;
        }


        public static void UpdateTimingObjectUsageFromXYZoneList(List<classXYZZoneUsage> zonesList, bpEDTimingObject timingObject, bpDocumentSettings docSettings)
        {
            Int32Array xyzonesUsedOn = new Int32Array();
            Int32Array zTimingZonesUsedOn = new Int32Array();
            Int32Array delayOffsets = new Int32Array();
            Int32Array excludeFromIncTiming = new Int32Array();

            // Only the XY and Z arrays are written back to the timing object, and the list passed
            // in gets sorted in place.
            UpdateTimingObjectArraysFromXYZoneList(zonesList, ref xyzonesUsedOn, ref zTimingZonesUsedOn, ref delayOffsets, ref excludeFromIncTiming, docSettings);

            timingObject.XYZonesUsedOn = xyzonesUsedOn;
            timingObject.ZTimingZonesUsedOn = zTimingZonesUsedOn;
        }

        public static void UpdateTimingObjectArraysFromXYZoneList(CheckedListBox.CheckedItemCollection zonesList, ref Int32Array objectXYZonesUsedOn, ref Int32Array objectZTimingZonesUsedOn, ref Int32Array objectDelayOffsets, ref Int32Array objectExcludeFromIncTiming, bpDocumentSettings docSettings)
        {
            List<classXYZZoneUsage> convertList = new List<classXYZZoneUsage>();

            for (int i = 0; i < zonesList.Count; i++)
            {
                // Each checked item must be a classXYZZoneUsage, otherwise the cast throws
                // InvalidCastException.
                convertList.Add((classXYZZoneUsage)zonesList[i]);
            }

            UpdateTimingObjectArraysFromXYZoneList(convertList, ref objectXYZonesUsedOn, ref objectZTimingZonesUsedOn, ref objectDelayOffsets, ref objectExcludeFromIncTiming, docSettings);
        }

        public static void UpdateTimingObjectArraysFromXYZoneList(List<classXYZZoneUsage> zonesList, ref Int32Array objectXYZonesUsedOn, ref Int32Array objectZTimingZonesUsedOn, ref Int32Array objectDelayOffsets, ref Int32Array objectExcludeFromIncTiming, bpDocumentSettings docSettings)
        {

            // A null list leaves all four arrays unchanged.
            if (zonesList != null)
            {
                // Sorting changes the caller's list and gives the arrays a fixed XY-then-Z order.
                zonesList.Sort(new Comparison<classXYZZoneUsage>(XYZZoneUsageSortComparer));

                objectXYZonesUsedOn.RemoveAll();
                objectZTimingZonesUsedOn.RemoveAll();

                for (int i = 0; i < zonesList.Count; i++)
                {
                    objectXYZonesUsedOn.AddItem(zonesList[i].XYZone.ZoneId);
                    objectZTimingZonesUsedOn.AddItem(zonesList[i].ZZone);
                }

                // for legacy reasons these lists could be a little out of sync
                while (objectDelayOffsets.Count < objectZTimingZonesUsedOn.Count)
                {
                    // The delay and exclude arrays are never cleared, only padded with zeros up to
                    // the Z count, so existing values keep their positions and an array that is
                    // already longer is left as it is. E.g. three zones and one stored offset add
                    // two zeros.
                    objectDelayOffsets.AddItem(0);
                }
                while (objectExcludeFromIncTiming.Count < objectZTimingZonesUsedOn.Count)
                {
                    objectExcludeFromIncTiming.AddItem(0);
                }
            }
        }

        public static bool CheckHoleXYZoneIsInList(bpHole hole, List<classXYZZoneUsage> zoneList)
        {
            bool returnValue = false;

            foreach (classXYZZoneUsage zone in zoneList)
            {
                // Only the XY zone id is compared and the Z zone is ignored; an empty list gives
                // false.
                if (hole.HoleXYZone == zone.XYZone.ZoneId)
                {
                    returnValue = true;
                    break;
                }
            }

            return returnValue;
        }

        public static void GetXYZZonesDataSetFromXYZZoneList(DSXYZZones dataSet, List<classXYZZoneUsage> zoneList)
        {
            dataSet.Clear();

            DSXYZZones.XYZoneRow xyzoneRow;
            bool zonesRowFound;

            foreach (classXYZZoneUsage zone in zoneList)
            {
                // Reuses the row if this XY zone id was already added, so each id gets exactly one
                // XYZone row.
                xyzoneRow = dataSet.XYZone.FindByID(zone.XYZone.ZoneId);

                if (xyzoneRow == null)
                {
                    xyzoneRow = dataSet.XYZone.NewXYZoneRow();
                    xyzoneRow.ID = zone.XYZone.ZoneId;
                    xyzoneRow.Name = zone.XYZone.ZoneName;
                    xyzoneRow.XYZoneObject = zone.XYZone;
                    dataSet.XYZone.Rows.Add(xyzoneRow);
                }

                // now check ZZONE and add if not there
                zonesRowFound = false;
                // Z rows are searched only among this XY row's child rows, so a Z zone can appear
                // under several XY zones but only once under each. E.g. (5,1), (5,1), (5,2), (7,1)
                // give XY rows 5 and 7, with Z rows 1 and 2 under 5 and 1 under 7.
                foreach (DSXYZZones.ZZoneRow zZoneRow in xyzoneRow.GetZZoneRows())
                {
                    if (zZoneRow.ID == zone.ZZone)
                    {
                        zonesRowFound = true;
                        break;
                    }
                }
                if (!zonesRowFound)
                {
                    DSXYZZones.ZZoneRow addzone = dataSet.ZZone.NewZZoneRow();
                    addzone.ID = zone.ZZone;
                    addzone.XYZoneID = zone.XYZone.ZoneId;
                    addzone.Name = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.ChargeStandardLookup.GetZTimingZoneName(zone.ZZone);
                    dataSet.ZZone.Rows.Add(addzone);
                }
            }
        }

        public static int XYZZoneUsageSortComparer(classXYZZoneUsage x, classXYZZoneUsage y)
        {
            // Orders by XY zone id, then by Z zone, returning 0 only when both match; e.g. (5,2)
            // sorts before (7,1) because 5 < 7, and (7,1) before (7,2).
            if (x.mXYZone.ZoneId > y.mXYZone.ZoneId)
            {
                return 1;
            }
            else if (x.mXYZone.ZoneId < y.mXYZone.ZoneId)
            {
                return -1;
            }
            else
            {
                if (x.mZZone > y.mZZone)
                {
                    return 1;
                }
                else if (x.mZZone < y.mZZone)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion

        #endregion
    }
}
