/*
 * Builds an infinite-cross delay-calculation entity for electronic detonator timing from a list of
 * zone usages. The zone list is turned into timing arrays, and those arrays select the holes in
 * the chosen zones. If a convex hull can be made around those holes, a temporary boundary entity
 * is drawn on its own layer to highlight the area. The user then picks a centre point, and a valid
 * pick adds a new cross entity at that point carrying the zone arrays. The boundary is marked
 * deleted whatever the outcome, and undo recording stays disabled until the outermost finally
 * re-enables it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Actions;
using VectorDraw.Generics;
using VectorDraw.Professional.ActionUtilities.ActionUtility;
using VectorDraw.Serialize;

using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Commands
{
    public static class classEDInfiniteCrossCommands
    {
        //Creates an electronic detonator compatible delay calculator with the details and selection
        //supplied
        public static bpEDCalcInfiniteCross AddEDInfiniteCross(bpDocumentSettings docSettings, List<classXYZZoneUsage> xyzZones)
        {
            // Stays null, and is returned as null, when the user cancels or the point pick does
            // not return a point, so callers must test the result.
            bpEDCalcInfiniteCross aEDICross = null;

            //Allow for the fact that even cancellation is recorded
            docSettings.Document.UndoHistory.PushEnable(false);

            //define a contour boundary around the holes to select
            
            try
            {
                bpEDCalcContourLineBoundary aContourBoundary = null;
                Int32Array xyzZonesUsedOn = new Int32Array();
                Int32Array zZonesUsedOn = new Int32Array();
                Int32Array delayOffsets = new Int32Array();
                Int32Array zZonesExclIncTiming = new Int32Array();
                StatusCode aStatus;

                // The four arrays are filled by reference from the zone list and are later
                // assigned as they are to the new cross entity.
                classXYZZoneUsage.UpdateTimingObjectArraysFromXYZoneList(xyzZones,
                                ref xyzZonesUsedOn, ref zZonesUsedOn, ref delayOffsets, ref zZonesExclIncTiming, docSettings);
            
                //get the convex hull for pick points in the existing zones and draw a contour bound line

                int[] mPickColors = new int[0];

                //need to update the holes selection here to suit the chosen excluded incremental zones
                vdSelection selCrossSel = ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate
                    .GetHolesListForXYZZonesViaStandardSelections(xyzZonesUsedOn, zZonesUsedOn, ref mPickColors, true, false);

                // mPickColors starts empty and is filled by reference by the selection call above,
                // then passed with that selection to the hull builder.
                Vertexes myVertexes = classConvexHull.GetConvexHullVertexListFromHolesSelection(
                        docSettings.Document, selCrossSel, mPickColors, false, 0, true, 0.5, null);

                // With no hull, no boundary is drawn, but the point pick still runs and a cross
                // can still be created.
                if (myVertexes != null)
                {
                    //create a bpecalcContourBound object as well to provide a focus for the highlighted area and selection
                        aContourBoundary = new bpEDCalcContourLineBoundary();

                        aContourBoundary.InitializeProperties();

                        // The document and its defaults are set before the entity joins the
                        // model's entity list, and its layer is looked up by name afterwards.
                        aContourBoundary.SetUnRegisterDocument(docSettings.Document);
                        aContourBoundary.setDocumentDefaults();
                        docSettings.Document.Model.Entities.AddItem(aContourBoundary);
                        aContourBoundary.Layer = docSettings.Document.Layers.FindName(
                            classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());

                        aContourBoundary.VertexList = myVertexes;

                        // Updating and redrawing here makes the boundary visible before the prompt
                        // below blocks for input.
                        docSettings.Document.Update();
                        docSettings.Document.Redraw(true);
                }

                    try
                    {

                        docSettings.Document.Prompt(Resources.BoxCentrePointSelect);
                        gPoint digPoint = new gPoint();
                        // Blocks until the user picks a point or cancels; any status other than
                        // Normal skips creation of the cross.
                        aStatus = docSettings.Document.ActionUtility.getUserPoint(out digPoint);
                        docSettings.Document.Prompt(null);

                        if ((aStatus == StatusCode.Normal) && (digPoint != null))
                        {
                            // Nested inside the outer disable and popped in its own finally, so
                            // the enable stack stays balanced.
                            docSettings.Document.UndoHistory.PushEnable(false);

                            try
                            {
                                aEDICross = new bpEDCalcInfiniteCross();

                                aEDICross.InitializeProperties();

                                aEDICross.SetUnRegisterDocument(docSettings.Document);
                                aEDICross.setDocumentDefaults();
                                docSettings.Document.Model.Entities.AddItem(aEDICross);
                                aEDICross.Layer = docSettings.Document.Layers.FindName(
                                    classLayers.eDefaultLayer.ElectronicTimingContour.ToString());

                                // The origin and all four zone arrays must be assigned before
                                // Update, which is called only after every property is set.
                                aEDICross.Origin = digPoint;
                                aEDICross.XYZonesUsedOn = xyzZonesUsedOn;
                                aEDICross.ZTimingZonesUsedOn = zZonesUsedOn;
                                aEDICross.DelayOffsets = delayOffsets;
                                aEDICross.ZonesExcludedFromIncrementalTiming = zZonesExclIncTiming;
                                // Both upgrade flags are cleared because the entity is given the
                                // multiple-zone arrays directly at creation.
                                aEDICross.NeedsUpgradeToMultipleZZones = false;
                                aEDICross.NeedsUpgradeToMultipleXYZones = false;

                                aEDICross.Update();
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
                        // The boundary is only marked Deleted rather than removed from the entity
                        // list, and this runs after a cancel, a failed pick or an exception alike.
                        if (aContourBoundary != null)
                        {
                            aContourBoundary.Deleted = true;
                        }
                        docSettings.Document.Update();
                        docSettings.Document.Redraw(true);
                    }
                    // The return sits inside the outer try, so the undo pop in the outer finally
                    // runs before the caller gets the entity.
                    return aEDICross;
            }
            finally
            {
                docSettings.Document.UndoHistory.PopEnable();
            }

        }


    }
}
