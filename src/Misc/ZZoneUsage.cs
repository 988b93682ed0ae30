/*
 * Builds a sorted list of the distinct Z timing zones that the document's holes use, each paired
 * with its display name. Deleted entities and figures that are not holes are skipped. For every
 * deck listed in a hole's DetonatorArrayDecks, that deck's zone is looked up in
 * DeckArrayZTimingZones.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Actions;

using BLASTPlanSystem.Misc;

using BLASTPlanSystem.DrawingObjects;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;


namespace BLASTPlanSystem.Misc
{
    public class ZZoneUsage
    {
        public static List<ZZoneUsage> BuildZZoneUsageList(bpDocumentSettings docSettings)
        {
            List<ZZoneUsage> returnList = new List<ZZoneUsage>();

            // Zone ids are kept distinct by a Contains check and then sorted ascending, e.g. decks
            // mapping to zones 3, 1 and 3 give 1, 3.
            List<long> zoneIdList = new List<long>();

            foreach (vdFigure figure in docSettings.Document.Model.Entities)
            {
                if (!figure.Deleted && figure is bpHole)
                {
                    bpHole hole = figure as bpHole;
                    for (int i = 0; i < hole.DetonatorArrayDecks.Count; i++)
                    {
                        if (!zoneIdList.Contains(hole.DeckArrayZTimingZones[hole.DetonatorArrayDecks[i]]))
                        {
                            zoneIdList.Add(hole.DeckArrayZTimingZones[hole.DetonatorArrayDecks[i]]);
                        }
                    }
                }
            }

            zoneIdList.Sort();

            foreach (long zone in zoneIdList)
            {
                returnList.Add(new ZZoneUsage(zone, docSettings.ChargeStandardLookup.GetZTimingZoneName(zone)));
            }

            return returnList;
        }

        public long ZZoneId
        {
            get { return mZZoneId; }
            set { mZZoneId = value; }
        }

        public string ZZoneName
        {
            get { return mZZoneName; }
            set { mZZoneName = value; }
        }

        private long mZZoneId = 0;

        private string mZZoneName = string.Empty;

        public ZZoneUsage(long zoneId, string zoneName)
        {
            mZZoneId = zoneId;

            mZZoneName = zoneName;
        }

        /// <summary>
        /// Shows the id before the name, e.g. zone 3 appears as "3 - " followed by its looked-up
        /// name.
        /// </summary>
        public override string ToString()
        {
            return mZZoneId.ToString() + " - " + mZZoneName;
        }
    }
}
