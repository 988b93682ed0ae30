/*
 * Lets the user draw an electronic timing contour line. The chosen zone usages become timing
 * arrays, and a convex hull of the holes in those zones is shown as a temporary guide. The user
 * picks a start point and then further points one at a time. Each confirmed point is appended to a
 * shared list that feeds both the next polyline action and a preview polyline, and the loop ends
 * at the first action that does not return Done. A contour line carrying the points and timing
 * arrays is created only if at least two points were picked; otherwise null is returned. Temporary
 * entities are marked deleted and undo recording is restored in finally blocks.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Generics;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.Actions;
using VectorDraw.Geometry;

namespace BLASTPlanSystem.Commands
{
    public static class classEDContourLineCommands
    {
        /// <summary>
        /// Add an eD Contour Line To The Current drawing in the electronic timing contour layer
        /// </summary>
        /// <param name="docSettings"></param>
        /// <param name="xyzZones"></param>
        /// <returns></returns>
        public static DrawingObjects.bpEDCalcContourLine AddEDContourLine(Globals.bpDocumentSettings docSettings, System.Collections.Generic.List<classXYZZoneUsage> xyzZones)
        {
            DrawingObjects.bpEDCalcContourLine contourLine = null;
            var ret = VectorDraw.Actions.StatusCode.Done;

            // Undo recording stays off for the guide, the preview polyline and the new contour
            // line. The outer finally restores it.
            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                DrawingObjects.bpEDCalcContourLineBoundary eggBoundary = null;

                Int32Array tempXYZ = new Int32Array();
                Int32Array tempZTZ = new Int32Array();
                
                Int32Array tempDelayOffsets = new Int32Array();
                Int32Array tempZonesIncRT = new Int32Array();
                // Fills the four timing arrays by reference from the zone usage list; they end up
                // on the contour line unchanged.
                Misc.classXYZZoneUsage.UpdateTimingObjectArraysFromXYZoneList(xyzZones, ref tempXYZ, ref tempZTZ, ref tempDelayOffsets, ref tempZonesIncRT, docSettings);

                Int32[] selHolesXYZZonesExcluded = new Int32[] { };
                
                // Holes are gathered through the active document's settings rather than
                // docSettings. The holes of excluded zones are reported in
                // selHolesXYZZonesExcluded for the hull.
                var tempSel = Globals.ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.GetHolesListForXYZZonesViaStandardSelections(tempXYZ, tempZTZ, ref selHolesXYZZonesExcluded, true, false);
                Vertexes tempCHPoints = classConvexHull.GetConvexHullVertexListFromHolesSelection(docSettings.Document, tempSel, selHolesXYZZonesExcluded, false, 0, true, 0.5, null);
                // With no hull there is no guide, eggBoundary stays null and the finally block
                // skips it; drawing the line still proceeds.
                if (!(tempCHPoints == null))
                {
                    eggBoundary = new DrawingObjects.bpEDCalcContourLineBoundary();
                    eggBoundary.InitializeProperties();
                    eggBoundary.SetUnRegisterDocument(docSettings.Document);
                    eggBoundary.setDocumentDefaults();

                    docSettings.Document.Model.Entities.AddItem(eggBoundary);

                    eggBoundary.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                    eggBoundary.VertexList = tempCHPoints;

                    docSettings.Document.Update();
                    docSettings.Document.Redraw(true);
                }

                try
                {
                    //vector draw being sucky again.. uses the last created line =/ After creating a line we need to grab a copy of it
                    //as it is created and use that for creating the next line before proceeding further (any changes to the line lickely affect the current
                    //location point).
                    docSettings.Document.Prompt(Properties.Resources.ContourLineSelectStart);

                    gPoint firstPoint = new gPoint();
                    ret = docSettings.Document.ActionUtility.getUserPoint(out firstPoint);
                    docSettings.Document.Prompt(null);

                    if (ret == VectorDraw.Actions.StatusCode.Done && firstPoint != null)
                    {
                        docSettings.Document.Prompt(Properties.Resources.ContourLineSelectPoints);

                        // allPoints accumulates every confirmed vertex, starting with the start
                        // point. It is also the preview's vertex list.
                        Vertexes allPoints = new Vertexes();
                        allPoints.Add(firstPoint);

                        docSettings.Document.UndoHistory.PushEnable(false);
                        try
                        {
                            // busyLineGo is a plain polyline shown while picking so that earlier
                            // segments stay visible. It is marked deleted once picking ends.
                            vdPolyline busyLineGo = new vdPolyline();
                            busyLineGo.SetUnRegisterDocument(docSettings.Document);
                            busyLineGo.InitializeProperties();
                            busyLineGo.setDocumentDefaults();
                            docSettings.Document.Model.Entities.AddItem(busyLineGo);

                            busyLineGo.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                            busyLineGo.PenColor.IsForGround = true;

                            do
                            {
                                // Each pass starts a fresh polyline action anchored at the last
                                // confirmed point, with allPoints passed in. It then blocks in
                                // WaitToFinish until the user completes or cancels it.
                                ActionPolyLine line = new ActionPolyLine(firstPoint, allPoints, docSettings.Document.ActiveLayOut);
                                docSettings.Document.ActionAdd(line);

                                ret = line.WaitToFinish();

                                if (ret == VectorDraw.Actions.StatusCode.Done)
                                {
                                    // Only the action entity's final vertex is taken as the next
                                    // point, and it becomes the anchor for the next pass.
                                    allPoints.Add((line.Entity as vdPolyline).VertexList[(line.Entity as vdPolyline).VertexList.Count - 1].AsgPoint());
                                    firstPoint = allPoints[allPoints.Count - 1];

                                    busyLineGo.VertexList = allPoints;
                                    busyLineGo.Update();
                                    docSettings.Document.Update();
                                    docSettings.Document.Redraw(true);
                                }

                            } while (ret == VectorDraw.Actions.StatusCode.Done);

                            //clean up mess
                            busyLineGo.Deleted = true;

                            // This needs the start point plus at least one more. Example: if start
                            // A is picked, then B and C, and the next action is cancelled, the
                            // list is [A, B, C] and a three-vertex line results. Cancelling before
                            // B leaves [A], and the method returns null.
                            if (allPoints.Count > 1)
                            {
                                contourLine = new DrawingObjects.bpEDCalcContourLine();

                                contourLine.InitializeProperties();
                                contourLine.SetUnRegisterDocument(docSettings.Document);
                                contourLine.setDocumentDefaults();

                                docSettings.Document.Model.Entities.AddItem(contourLine);

                                contourLine.Layer = docSettings.Document.Layers.FindName(Globals.classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                                // Clone gives the contour line its own point list instead of the
                                // instance assigned to the preview polyline.
                                contourLine.VertexList = (VectorDraw.Geometry.Vertexes)allPoints.Clone();

                                contourLine.XYZonesUsedOn = tempXYZ;
                                contourLine.ZTimingZonesUsedOn = tempZTZ;
                                contourLine.DelayOffsets = tempDelayOffsets;
                                contourLine.ZonesExcludedFromIncrementalTiming = tempZonesIncRT;

                                contourLine.NeedsUpgrade = false;
                                contourLine.NeedsUpgradeToMultipleZZones = false;
                                contourLine.NeedsUpgradeToMultipleXYZones = false;

                                //update 
                                contourLine.Update();
                            }
                        }
                        finally
                        {
                            docSettings.Document.UndoHistory.PopEnable();
                        }

                        // Clears the point-picking prompt shown before the loop.
                        docSettings.Document.Prompt(null);
                    }
                }
                finally
                {
                    // The guide boundary is marked deleted and the drawing redrawn on every exit
                    // path, including a cancelled start point or an exception.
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

            return contourLine;
        }

    }

}
