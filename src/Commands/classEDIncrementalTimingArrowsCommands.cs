/*
 * Adds an electronic incremental timing arrows object for the chosen zone usages. The zone usages
 * become the object's timing arrays; the object needs no point (its arrows are drawn afterwards with
 * the incremental timing arrow commands, and its boundary is built from its holes when its related
 * entities are created). Undo recording stays off while the object is added.
 */
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Generics;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Commands
{
    public static class classEDIncrementalTimingArrowsCommands
    {
        /// <summary>
        /// Add an eD Incremental Timing Arrows object to the current drawing in the electronic timing contour layer
        /// </summary>
        /// <param name="docSettings"></param>
        /// <param name="xyzZones"></param>
        /// <returns></returns>
        public static DrawingObjects.bpEDCalcIncrementalTimingArrows AddEDIncrementalTimingArrows(Globals.bpDocumentSettings docSettings, List<classXYZZoneUsage> xyzZones)
        {
            DrawingObjects.bpEDCalcIncrementalTimingArrows timingArrows = null;

            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                Int32Array tempXYZ = new Int32Array();
                Int32Array tempZTZ = new Int32Array();
                Int32Array tempDelayOffsets = new Int32Array();
                Int32Array tempZonesIncRT = new Int32Array();
                classXYZZoneUsage.UpdateTimingObjectArraysFromXYZoneList(xyzZones, ref tempXYZ, ref tempZTZ, ref tempDelayOffsets, ref tempZonesIncRT, docSettings);

                timingArrows = new DrawingObjects.bpEDCalcIncrementalTimingArrows();
                timingArrows.InitializeProperties();
                timingArrows.SetUnRegisterDocument(docSettings.Document);
                timingArrows.setDocumentDefaults();

                docSettings.Document.Model.Entities.AddItem(timingArrows);

                timingArrows.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContour.ToString());

                timingArrows.XYZonesUsedOn = tempXYZ;
                timingArrows.ZTimingZonesUsedOn = tempZTZ;
                timingArrows.DelayOffsets = tempDelayOffsets;
                timingArrows.ZonesExcludedFromIncrementalTiming = tempZonesIncRT;

                timingArrows.NeedsUpgradeToMultipleZZones = false;
                timingArrows.NeedsUpgradeToMultipleXYZones = false;

                timingArrows.Update();
            }
            finally
            {
                docSettings.Document.UndoHistory.PopEnable();
            }

            return timingArrows;
        }
    }
}
