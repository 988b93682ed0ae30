/*
 * Lets the user place an electronic timing egg. The chosen zone usages are turned into timing
 * arrays, and the holes in those zones are hulled into a temporary boundary shown as a guide. The
 * user then picks the egg's centre point. Undo recording is switched off around the whole sequence
 * and restored in finally blocks, and the guide boundary is always marked deleted and the drawing
 * redrawn even if picking fails. The new egg is returned, or null if the user does not finish
 * picking a point.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Generics;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.Actions;
using VectorDraw.Geometry;

namespace BLASTPlanSystem.Commands
{
    public static class classEDEggCommands
    {
        /// <summary>
        /// Add an eD Calc Egg To The Current drawing in the electronic timing contour layer
        /// </summary>
        /// <param name="docSettings"></param>
        /// <param name="xyzZones"></param>
        /// <returns></returns>
        public static DrawingObjects.bpEDCalcEgg AddEDEgg(Globals.bpDocumentSettings docSettings, System.Collections.Generic.List<classXYZZoneUsage> xyzZones)
        {
            DrawingObjects.bpEDCalcEgg eggEnd = null;
            var ret = VectorDraw.Actions.StatusCode.Done;

            // Suppresses undo recording for the temporary guide and the new egg. The matching
            // PopEnable in the outer finally always restores the previous state.
            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                DrawingObjects.bpEDCalcContourLineBoundary eggBoundary = null;

                Int32Array tempXYZ = new Int32Array();
                Int32Array tempZTZ = new Int32Array();
                Int32Array tempDelayOffsets = new Int32Array();
                Int32Array tempZonesIncRT = new Int32Array();
                // Fills the four arrays by reference from the zone usage list. The same arrays are
                // later assigned to the egg's zone and delay properties.
                Misc.classXYZZoneUsage.UpdateTimingObjectArraysFromXYZoneList(xyzZones, ref tempXYZ, ref tempZTZ, ref tempDelayOffsets, ref tempZonesIncRT, docSettings);

                Int32[] selHolesXYZZonesExcluded = new Int32[] { };
                
                // Hole selection goes through the active document's settings, not docSettings.
                // Holes whose zones are excluded come back in selHolesXYZZonesExcluded and are
                // passed to the hull.
                var tempSel = Globals.ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.GetHolesListForXYZZonesViaStandardSelections(tempXYZ, tempZTZ, ref selHolesXYZZonesExcluded, true, false);
                Vertexes tempCHPoints = classConvexHull.GetConvexHullVertexListFromHolesSelection(docSettings.Document, tempSel, selHolesXYZZonesExcluded, false, 0, true, 0.5, null);
                // A null hull leaves eggBoundary null, so no guide is shown and the finally block
                // skips deleting it; the user can still pick a centre point.
                if (!(tempCHPoints == null))
                {
                    eggBoundary = new DrawingObjects.bpEDCalcContourLineBoundary();
                    eggBoundary.InitializeProperties();
                    eggBoundary.SetUnRegisterDocument(docSettings.Document);
                    eggBoundary.setDocumentDefaults();

                    docSettings.Document.Model.Entities.AddItem(eggBoundary);

                    eggBoundary.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                    eggBoundary.VertexList = tempCHPoints;

                    // Update and Redraw make the guide visible before the prompt waits for input.
                    docSettings.Document.Update();
                    docSettings.Document.Redraw(true);
                }

                try
                {
                    docSettings.Document.Prompt(Properties.Resources.EggCentrePointSelect);

                    gPoint firstPoint = new gPoint();
                    ret = docSettings.Document.ActionUtility.getUserPoint(out firstPoint);
                    docSettings.Document.Prompt(null);

                    // A cancelled or failed pick leaves eggEnd null, which is what the method
                    // returns.
                    if (ret == VectorDraw.Actions.StatusCode.Done && firstPoint != null)
                    {
                        docSettings.Document.UndoHistory.PushEnable(false);
                        try
                        {

                            eggEnd = new DrawingObjects.bpEDCalcEgg();

                            eggEnd.InitializeProperties();
                            eggEnd.SetUnRegisterDocument(docSettings.Document);
                            eggEnd.setDocumentDefaults();

                            docSettings.Document.Model.Entities.AddItem(eggEnd);

                            // The egg goes on the timing contour layer, separate from the boundary
                            // layer used by the guide.
                            eggEnd.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                            eggEnd.Origin = firstPoint;

                            eggEnd.XYZonesUsedOn = tempXYZ;
                            eggEnd.ZTimingZonesUsedOn = tempZTZ;
                            eggEnd.DelayOffsets = tempDelayOffsets;
                            eggEnd.ZonesExcludedFromIncrementalTiming = tempZonesIncRT;

                            eggEnd.NeedsUpgradeToMultipleZZones = false;
                            eggEnd.NeedsUpgradeToMultipleXYZones = false;
                            
                            //update 
                            eggEnd.Update();
                        }
                        finally
                        {
                            docSettings.Document.UndoHistory.PopEnable();
                        }

                        docSettings.Document.Prompt(null);
                    }
                }
                finally
                {
                    // The guide is only marked deleted, not removed from the entity list. This
                    // runs whether or not a point was picked.
                    if (!(eggBoundary == null))
                    {
                        eggBoundary.Deleted = true;
                    }
                    docSettings.Document.Update();
                    docSettings.Document.Redraw(true);
                }
            }
            finally
            {
                docSettings.Document.UndoHistory.PopEnable();
            }

            return eggEnd;
        }

    }

}
