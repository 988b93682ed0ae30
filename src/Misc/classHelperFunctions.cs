/*
 * Static helpers for a VectorDraw document holding blast-plan entities: they gather the hole ties,
 * initiation points and wireup starts linked to a hole so they can be moved or selected together,
 * compute statistics over ties and hole spacing, and read or set the lock and frozen state of
 * default layers by name. They also reorder the layout's draw order by type, rebuild the ruler
 * grid, and prompt the user to pick a hole. The pick methods and ReAdjustZOrder save layer states
 * with LayerSaver, change them, and restore them in a finally block. GripPointMoveExtraItems is
 * process-wide state that InitialiseGripPointMoveExtraItems clears and refills on each call.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using System.Windows.Forms;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;
using System.Drawing;
using System.Reflection;
using BLASTPlanSystem.Forms;
using VectorDraw.Geometry;
using VectorDraw.Generics;

using Infragistics.Win.UltraWinGrid;
using VectorDraw.Professional.Constants;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// Every member is static, so the one field below is shared by all documents and callers in the
    /// process.
    /// </summary>
    public static class classHelperFunctions
    {
        /// <summary>
        /// Holds the entities that should follow a hole during a grip move. In the shown code only
        /// InitialiseGripPointMoveExtraItems fills it, so its contents reflect the most recent
        /// call.
        /// </summary>
        public static vdSelection GripPointMoveExtraItems = new vdSelection();

        /// <summary>
        /// For each hole in gripItems, scans the whole model and collects the ties that reference
        /// the hole at either end, plus the initiation points and wireup starts that reference it.
        /// Grip items that are not holes add nothing. The cost is the number of grip items times
        /// the number of model entities.
        /// </summary>
        public static void InitialiseGripPointMoveExtraItems(vdDocument doc, vdSelection gripItems)
        {

            // Cleared first so entities from an earlier grip edit never carry over. A null or
            // empty gripItems therefore leaves the set empty.
            GripPointMoveExtraItems.RemoveAll();

            if ((gripItems != null) && (gripItems.Count > 0))
            {
                foreach (vdFigure figure in gripItems)
                {
                    //if we are dealing with a hole then automatically add any initiationpoints, holeties and wireups
                    //that are associated with it
                    if (figure is bpHole)
                    {
                        //cast figure as a hole
                        bpHole holeToProcess = figure as bpHole;

                        // Searches doc.Model.Entities, while the related-object methods further
                        // down search doc.ActiveLayOut.Entities.
                        foreach (vdFigure extraFigure in doc.Model.Entities)
                        {
                            // Deleted entities stay in the collection with the flag set, so they
                            // must be skipped here or a removed tie would still be dragged along.
                            if (!extraFigure.Deleted)
                            {
                                //got a blast hole tie add it to the selection set of everything that should move when
                                //the hole is being moved. it has to have a reference to the hole in either the start or end
                                //handle
                                if (extraFigure is bpHoleTie)
                                {
                                    bpHoleTie holeTie = extraFigure as bpHoleTie;
                                    // Links are matched on the numeric handle values. A tie
                                    // joining two holes that are both being gripped is reached
                                    // once per hole, so AddItem sees it twice.
                                    if ((holeTie.HoleHandleStart.Value == holeToProcess.Handle.Value) ||
                                        (holeTie.HoleHandleEnd.Value == holeToProcess.Handle.Value))
                                    {
                                        GripPointMoveExtraItems.AddItem(extraFigure, true);
                                    }

                                }

                                //got an iniation point add it to the selection set of everything that should move when
                                //the hole is being moved. it has to have a reference to the hole
                                else if (extraFigure is bpInitiationPoint)
                                {
                                    // An initiation point belongs to exactly one hole through
                                    // HoleHandle, so a single comparison is enough.
                                    bpInitiationPoint initPoint = extraFigure as bpInitiationPoint;
                                    if (initPoint.HoleHandle.Value == holeToProcess.Handle.Value)
                                    {
                                        GripPointMoveExtraItems.AddItem(extraFigure, true);
                                    }
                                }

                                //got an wireup add it to the selection set of everything that should move when
                                //the hole is being moved. it has to have a reference to the hole
                                else if (extraFigure is bpWireupStart)
                                {
                                    // Wireup starts are linked the same way as initiation points,
                                    // through a single HoleHandle.
                                    bpWireupStart wireupPoint = extraFigure as bpWireupStart;
                                    if (wireupPoint.HoleHandle.Value == holeToProcess.Handle.Value)
                                    {
                                        GripPointMoveExtraItems.AddItem(extraFigure, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method: GetAssemblyAttributes
        /// Description: Gets assembly attribute details.
        /// </summary>
        public static void GetAssemblyAttributes(Assembly assemblyForDetails, 
                                                out string productName,
                                                out string productDescription,
                                                out string copyright,
                                                out string version)
        {
            // All outputs start as empty strings, so an assembly that lacks an attribute yields ""
            // for it rather than null.
            productName = "";
            productDescription = "";
            copyright = "";
            version = "";

            // Each attribute type is queried separately. The result array is empty when the
            // assembly does not declare that attribute.
            object[] attributes =
                assemblyForDetails.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

            // A value is copied only when exactly one attribute is found. With none found, the
            // empty default from above stays.
            if (attributes.Length == 1)
            {
                productName = ((AssemblyTitleAttribute)attributes[0]).Title; ;
            }

            attributes =
                assemblyForDetails.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

            if (attributes.Length == 1)
            {
                productDescription = ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }

            attributes =
                assemblyForDetails.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            if (attributes.Length == 1)
            {
                copyright = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }

            version = assemblyForDetails.GetName().Version.ToString();
        } 

        /// <summary>
        /// Method: GetMouseWheelZoomFactor
        /// Description: Gets the wheel zoom factor for the users settings
        /// </summary>
        public static double GetMouseWheelZoomFactor()
        {
            // The zoom-in factor is the default. Only the Out setting switches to the zoom-out
            // factor, so any other value of the setting keeps the zoom-in factor.
            double result = GlobalDefines.MOUSE_WHEEL_ZOOM_FACTOR_IN;
            if (GlobalSettingsManager.GlobalSettings.MouseWheelZoomDirection == GlobalDefines.eMouseWheelForwardZoomDirection.Out)
            {
                result = GlobalDefines.MOUSE_WHEEL_ZOOM_FACTOR_OUT;
            }
            return result;
        }

        /// <summary>
        /// Method: DocHasHoles
        /// Description: Sees if theres a list of holes inside a drawing document
        /// but stops once it has found mincount holes
        /// </summary>
        public static bool DocHasHoles(vdDocument doc, int minCount)
        {
            // Counts non-deleted holes and stops scanning as soon as minCount is reached. For
            // example, with minCount 3 and five holes, the loop breaks at the third hole. With
            // minCount 0 or below, the result is true as soon as one hole exists, and false for a
            // document with no holes at all.
            bool result = false;
            int holeCount = 0;
            //count how many holes we have
            foreach (vdFigure fig in doc.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        holeCount += 1;
                        // The check sits inside the hole branch, so non-hole entities never end
                        // the scan early.
                        if (holeCount >= minCount)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Method; SetLayerFrozenState
        /// Description: Sets the frozen state of the layer
        /// if the layer can be found
        /// </summary>
        public static void SetLayerFrozenState(vdDocument doc, classLayers.eDefaultLayer layerType, bool state)
        {
            // The layer is looked up by the enum member's name, for example eDefaultLayer.Holes
            // becomes "Holes". A document whose layer names differ from the enum names is left
            // untouched.
            vdLayer layer = doc.Layers.FindName(layerType.ToString());
            if (layer != null)
            {
                // Any exception from setting Frozen is swallowed, so the caller gets no signal
                // that it failed. Reading the state back with GetLayerFrozenState is the only way
                // to confirm it.
                try
                {
                    layer.Frozen = state;
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Method; SetLayerLockState
        /// Description: Sets the lock state of the layer
        /// if the layer can be found
        /// </summary>
        public static void SetLayerLockState(vdDocument doc, classLayers.eDefaultLayer layerType, bool state)
        {
            VectorDraw.Professional.vdPrimaries.vdLayer layer = doc.Layers.FindName(layerType.ToString());
            if (layer != null)
            {
                // The layer's Update is called before the lock state changes. As with the frozen
                // setter, a failure to set Lock is swallowed.
                layer.Update();
                try
                {
                    layer.Lock = state;
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Method; GetLayerLockState
        /// Description: Retrieves the layer lock state for the layer - returns 
        /// false if layer can not be found
        /// </summary>
        public static bool GetLayerLockState(vdDocument doc, classLayers.eDefaultLayer layerType)
        {
            // False is returned both when the layer is missing and when it is unlocked, so callers
            // cannot tell those two cases apart.
            bool result = false;
            VectorDraw.Professional.vdPrimaries.vdLayer layer = doc.Layers.FindName(layerType.ToString());
            if (layer != null)
            {
                result = layer.Lock;
            }
            return result;
        }

        /// <summary>
        /// Method: GetLayerFrozenState
        /// Description: Retrieves the layer frozen state for the layer - returns false
        /// if layer can not be found.
        /// </summary>
        public static bool GetLayerFrozenState(vdDocument doc, classLayers.eDefaultLayer layerType)
        {
            // As with the lock getter, false covers both a missing layer and a layer that is not
            // frozen.
            bool result = false;
            VectorDraw.Professional.vdPrimaries.vdLayer layer = doc.Layers.FindName(layerType.ToString());
            if (layer != null)
            {
                result = layer.Frozen;
            }
            return result;

        }

        /// <summary>
        /// GetUsedHoleTieProducts: Returns the products used in holeties as a list
        /// </summary>
        public static System.Collections.Generic.List<bpVdProductData> GetUsedHoleTieProducts(vdDocument doc)
        {
            // existingProductRows grows in step with result, one entry per distinct ProductRow, so
            // the two lists share indexes. It is used only for the Contains test.
            System.Collections.Generic.List<BLASTPlanSystem.Datasets.DSProduct.ProductRow> existingProductRows = new System.Collections.Generic.List<BLASTPlanSystem.Datasets.DSProduct.ProductRow>();
            System.Collections.Generic.List<BLASTPlanSystem.Datasets.bpVdProductData> result = new System.Collections.Generic.List<BLASTPlanSystem.Datasets.bpVdProductData>();

            //loop through drawing and gather used info
            foreach (vdFigure figure in doc.Model.Entities)
            {
                if (!figure.Deleted)
                {
                    if (figure is bpHoleTie)
                    {
                        //add tie product if it does not exist
                        if (!existingProductRows.Contains((figure as bpHoleTie).ProductData.ProductRow))
                        {
                            existingProductRows.Add((figure as bpHoleTie).ProductData.ProductRow);
                            result.Add((figure as bpHoleTie).ProductData);
                            (figure as bpHoleTie).ProductData.UsedCount = 0;
                        }

                        //increase used count  for tie product
                        foreach (bpVdProductData productData in result)
                        {
                            // The increment goes to the result entry that shares this tie's
                            // ProductRow, which can be a different ProductData object from this
                            // tie's own. For example, ties using rows A, B, A give two entries
                            // with counts 2 and 1.
                            if (productData.ProductRow == (figure as bpHoleTie).ProductData.ProductRow)
                            {
                                productData.UsedCount = productData.UsedCount + 1;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// CalculateMinMaxAverageLengths3D: Calculates the 3d distance between all holeties.
        /// </summary>
        public static void CalculateMinMaxAverageTieLengths3D(vdDocument doc,
            out double MinLength,
            out double MaxLength,
            out double AverageLength)
        {
            //init values
            MinLength = 0.0f;
            MaxLength = 0.0f;
            AverageLength = 0.0f;

            // The first tie seeds both MinLength and MaxLength, so MinLength is never left at the
            // 0 start value when ties exist.
            bool first = true;
            int count = 0;

            //loop through entities
            foreach (vdFigure figure in doc.Model.Entities)
            { 
                //if not deleted
                if (!figure.Deleted)
                {
                    //if the entity is a tie
                    if (figure is bpHoleTie)
                    {
                        // RealLength is the tie's own measured length. For lengths 4, 2 and 6, the
                        // outputs are min 2, max 6 and average 12 / 3 = 4.
                        double length = (figure as bpHoleTie).RealLength;
  
                        if (!first)
                        {
                            //compare min and max
                            if (length > MaxLength)
                            {
                                MaxLength = length;
                            }

                            if (length < MinLength)
                            {
                                MinLength = length;
                            }
                        }
                        else
                        {
                            MaxLength = length;
                            MinLength = length;
                            first = false;
                        }

                        //update average
                        AverageLength = AverageLength + length;
                        count++;
                    }
                }
            }

            //get average of the lengths
            if (count > 0)
            {
                // The running total is divided only when at least one tie was seen. With no ties,
                // all three outputs stay 0.
                AverageLength = AverageLength / count;
            }
        }

        /// <summary>
        /// AdjustZOrderForFigureType: Puts objects in the z order by type.
        /// </summary>
        private static void AdjustZOrderForFigureType(vdDocument doc, Type objtype)
        {
            //reliefarea needs special behaviour as they can
            //potentially be greater in size than other blast item
            //types, so they are done z order by size
            if (objtype == typeof(bpReliefArea))
            {
                // -1 marks "no relief area found". By the comparisons below, largestorder ends up
                // holding the lowest DrawOrder seen and smallestorder the highest.
                int largestorder = -1;
                int smallestorder = -1;
                System.Collections.Generic.List<bpReliefArea> figList = new System.Collections.Generic.List<bpReliefArea>();
                bool first = true;
                //loop through records first to get minmax order
                foreach (vdFigure fig in doc.ActiveLayOut.Entities)
                {
                    if (!fig.Deleted)
                    {
                        if (fig is bpReliefArea)
                        {
                            figList.Add((bpReliefArea)fig);
                            if (first)
                            {
                                largestorder = ((bpReliefArea)fig).DrawOrder;
                                smallestorder = ((bpReliefArea)fig).DrawOrder;
                                first = false;
                            }
                            else
                            {
                                // A lower DrawOrder replaces largestorder and a higher one
                                // replaces smallestorder, so the pair brackets every relief area's
                                // DrawOrder.
                                if (((bpReliefArea)fig).DrawOrder < largestorder)
                                {
                                    largestorder = ((bpReliefArea)fig).DrawOrder;
                                }
                                if (((bpReliefArea)fig).DrawOrder > smallestorder)
                                {
                                    smallestorder = ((bpReliefArea)fig).DrawOrder;
                                }
                            }
                        }
                    }
                }
                //now go through list object and change the order of the entities
                for (int i = smallestorder; i >= largestorder; i--)
                {
                    // Walks DrawOrder values from the highest down to the lowest and passes each
                    // matching relief area to ChangeOrder. For example, DrawOrders 3, 7 and 5 give
                    // i = 7, 6, 5, 4, 3, so the areas are moved in the order 7, 5, 3. With no
                    // relief areas the loop runs once, for i = -1, and matches nothing. Each step
                    // scans the whole list.
                    foreach (bpReliefArea fig in figList)
                    {
                        if (fig.DrawOrder == i)
                        {
                            doc.ActiveLayOut.Entities.ChangeOrder(fig, true);
                        }
                    }
                }
            }
            else
            {
                //Now adjust the layout Z Order to match the model;
                foreach (vdFigure fig in doc.ActiveLayOut.Entities)
                {
                    if (!fig.Deleted)
                    {
                        // The match is on the exact runtime type, so subclasses of objtype are not
                        // moved by this call.
                        if (fig.GetType() == objtype)
                        {
                            doc.ActiveLayOut.Entities.ChangeOrder(fig, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ReAdjustZOrder: Redraws the blasts in the layout so that certain
        /// objects appear ontop of others
        /// </summary>
        public static void ReAdjustZOrder(vdDocument doc)
        {

            //unlock all the layers while reordering
            doc.UndoHistory.PushEnable(false);
            // Undo recording is switched off before the reorder, so the draw-order changes are not
            // recorded as undo steps. LayerSaver keeps the layer states so they can be put back
            // afterwards.
            LayerSaver layer = new LayerSaver(doc);
            try
            {
                layer.SetAllLayersLockState(LayerSaver.eChangeState.False);
                // The call order matters: each call repositions every entity of its type after the
                // earlier types have been repositioned. The sequence therefore sets the stacking
                // between types, with images handled last.
                AdjustZOrderForFigureType(doc, typeof(bpHoleTie));
                AdjustZOrderForFigureType(doc, typeof(bpHole));
                AdjustZOrderForFigureType(doc, typeof(bpDummyHole));
                AdjustZOrderForFigureType(doc, typeof(bpHoleTrack));
                AdjustZOrderForFigureType(doc, typeof(bpInitiationPoint));
                AdjustZOrderForFigureType(doc, typeof(bpEDCalcContourLine));
                AdjustZOrderForFigureType(doc, typeof(bpEDCalcContourLineBiSector));
                AdjustZOrderForFigureType(doc, typeof(bpEDCalcContourLineBoundary));
                AdjustZOrderForFigureType(doc, typeof(bpEDCalcContourLineReliefSegment));
                AdjustZOrderForFigureType(doc, typeof(bpReliefArea));
                AdjustZOrderForFigureType(doc, typeof(vdImage));
            }
            finally
            {
             // Runs even if a reorder throws. Layer states are restored, the document is updated
             // and redrawn, and PopEnable pairs with the PushEnable above.
             layer.RestoreLayersState();   
                doc.Update();
                doc.Redraw(false);
                doc.UndoHistory.PopEnable();
            }
        }
        
        /// <summary>
        /// SelectHole: Prompts the user for a hole and then returns it.
        /// </summary>
        public static bpHole SelectHole(vdDocument doc)
        {
            // Stays null if the user ends the prompt without picking a hole or initiation point.
            bpHole result = null;

            LayerSaver layer = new LayerSaver(doc);
            try
            {
                // All layers are locked and then only the Holes layer is unlocked for the duration
                // of the pick. The finally block restores the saved states.
                layer.SetAllLayersLockState(LayerSaver.eChangeState.True);
                layer.SetLayerLockState(classLayers.eDefaultLayer.Holes, LayerSaver.eChangeState.False);

                StatusCode code = StatusCode.None;
                do
                {

                    vdFigure fig;
                    gPoint pt;

                    // getUserEntity waits for the user's pick. The loop repeats while the status
                    // is successful but nothing usable was picked, for example a click on empty
                    // space or on a tie. Any other status ends the loop with a null result.
                    code = doc.ActionUtility.getUserEntity(out fig, out pt);
                    if (fig is bpHole)
                    {
                        result = (bpHole)fig;
                    }
                    if (fig is bpInitiationPoint)
                    {
                        // Picking an initiation point is accepted and resolved to the hole it
                        // belongs to through its Hole property.
                        result = ((bpInitiationPoint)fig).Hole;
                    }
                }
                while ((code == StatusCode.Sucessfull) && (result == null));
            }
            finally
            {
                layer.RestoreLayersState();
            }
            return result;
        }

        /// <summary>
        /// SelectHoleWithCustomAction: Prompts the user for a hole and then returns it.
        /// </summary>
        public static bpHole SelectHoleWithCustomAction(vdDocument doc, BaseAction action)
        {
            // Same contract as SelectHole, but the point comes from the caller's action instead of
            // getUserEntity.
            bpHole result = null;
            LayerSaver layer = new LayerSaver(doc);
            try
            {
                layer.SetAllLayersLockState(LayerSaver.eChangeState.True);
                layer.SetLayerLockState(classLayers.eDefaultLayer.Holes, LayerSaver.eChangeState.False);

                StatusCode code = StatusCode.None;
                do
                {
                    // The same action object is added to the document again on every retry and
                    // waited on until it finishes.
                    doc.ActionAdd(action);
                    code = action.WaitToFinish();
                    if (code == StatusCode.Sucessfull)
                    {
                        // The action's world point is converted to pixels because
                        // GetEntityFromPoint takes a screen Point. The int casts truncate the
                        // fraction, and the entity is found within the render pick size.
                        gPoint snappedPixel = doc.World2PixelMatrix.Transform(action.Value as gPoint);
                        Point pt = new Point((int)snappedPixel.x, (int)snappedPixel.y);
                        vdFigure fig = doc.ActiveLayOut.GetEntityFromPoint(pt, doc.ActiveLayOut.Render.GlobalProperties.PickSize);
                        if (fig != null)
                        {
                            if (fig is bpHole)
                            {
                                result = (bpHole)fig;
                            }
                            if (fig is bpInitiationPoint)
                            {
                                result = ((bpInitiationPoint)fig).Hole;
                            }
                        }
                    }
                }
                while ((code == StatusCode.Sucessfull) && (result == null));
            }
            finally
            {
                layer.RestoreLayersState();
            }
            return result;
        }

        /// <summary>
        ///DeSelectLinkedObjectsOfType
        /// Description: Removes every object whose type is in the type list
        /// from the selection.
        /// </summary>
        public static bool DeSelectLinkedObjectsOfType(vdSelection selection
            , System.Collections.Generic.List<Type> typeArray
            , formMDIDrawing form)
        {
            // The form's property-grid updates are suppressed while items are removed. The finally
            // block restores the previous value rather than forcing true.
            bool result = false;
            bool lastallowproperty = form.AllowPropertyGridChange;
            form.AllowPropertyGridChange = false;
            try
            {
                // A null selection returns false without touching anything. typeArray must not be
                // null because Contains is called on it.
                if (selection != null)
                {
                    for (int i = 0; i < selection.Count; i++)
                    {
        
                        vdFigure fig = selection[i];
                        //check type is valid
                        if (typeArray.Contains(fig.GetType()))
                        {
                            // After a removal, i is reset to -1 so the scan restarts at index 0 on
                            // the shrunken collection. This never skips the item that shifts into
                            // the removed slot, but it can take up to n × n checks.
                            selection.RemoveItem(fig);
                            result = true;
                            //reset counter as collection has changed
                            i = -1;
                        }
                    }
                }
            }
            finally
            {
                form.AllowPropertyGridChange = lastallowproperty;
            }
            return result;
        }

        /// <summary>
        /// AddSelectionAndGripsForRelatedObjects : Looks for objects that are related to currently selected objects
        ///  cursorPos is the gripeditposition.
        /// </summary>
        /// 
        /// 
        public static void AddSelectionAndGripsForRelatedObjects(vdDocument doc, 
            gPoint cursorPos, 
            bool ignoreCursorPos,
            vdSelection baseSelection, 
            vdSelection moveSelection, 
            vdArray<Int32Array> moveGripArray,
            bool HoleTieSelection,
            vdSelection holeTieSet,
            bool InitiationPointSelection,
            vdSelection InitiationPointSet)
        {
            // A null baseSelection does nothing. The other selection and array arguments may each
            // be null, and their branches are then skipped.
            if (baseSelection != null)
            {
            // Maps each figure to the Int32Array already added to moveGripArray for it, so a
            // second matching grip of the same figure extends that array instead of creating a new
            // entry.
            Dictionary<vdFigure, Int32Array> figureGrips = new Dictionary<vdFigure, Int32Array>();
            foreach (vdFigure ent in baseSelection)
            {
                bool keepEntity = false;
                // With ignoreCursorPos true, every grip of every entity counts as matched.
                // Otherwise only grips equal to cursorPos do; for example, a two-grip line whose
                // second end is under the cursor records index 1.
                gPoints points = ent.GetGripPoints();    
                //Cycle through the points for the entity, and only selecte the entity
                //for moving if one of the gripping points matches the cursor position
                for (int i = 0;i < points.Count;i++)
                {
                    if ((ignoreCursorPos) || (points[i] == cursorPos))
                    { 
                        if (moveSelection != null)
                        {
                            // Called once for each matching grip, so an entity with several
                            // matching grips is offered to the selection several times.
                            moveSelection.AddItem(ent, true);
                        }
                        if (moveGripArray != null)
                        {
                            Int32Array idx;
                            if (!figureGrips.TryGetValue(ent, out idx))
                            {
                                idx = new Int32Array();
                                moveGripArray.AddItem(idx);
                                figureGrips[ent] = idx;
                            }
                            idx.AddItem(i);
                        }
                        keepEntity = true;
                    }
                }
                // Related objects are pulled in only for entities that matched a grip, and only
                // when there is a moveSelection to add them to.
                if (keepEntity && (moveSelection != null))
                {
                    if (ent is bpHole)
                {
                    //For Move actions check and dragging of holes, forcibly select Initiation Point and associated 
                    //hole ties.
                    bpHole hole = ent as bpHole;
                    foreach (vdFigure entExt in doc.ActiveLayOut.Entities)
                    {
                        if (!entExt.Deleted)
                        {
                            if (entExt is bpInitiationPoint)
                            {
                                bpInitiationPoint init = entExt as bpInitiationPoint;
                                if (init.HoleHandle == hole.Handle)
                                {
                                    gPoints intPoints = init.GetGripPoints();
                                    // An initiation point is added only if it is not already in
                                    // moveSelection. It also goes into InitiationPointSet, and
                                    // gets its own grip entry holding index 0 when
                                    // InitiationPointSelection is set. That entry is not recorded
                                    // in figureGrips.
                                    if (!moveSelection.FindItem(init))
                                    {
                                        moveSelection.AddItem(init, false);
                                        if (InitiationPointSet != null)
                                        {
                                            InitiationPointSet.AddItem(init,true);
                                        }
                                        if ((moveGripArray != null) && (InitiationPointSelection))
                                        {
                                            Int32Array idx = new Int32Array();
                                            idx.AddItem(0);
                                            moveGripArray.AddItem(idx);
                                        }
                                    }
                                }
                            }
                            if (entExt is bpHoleTie)
                            {
                                bpHoleTie tie = entExt as bpHoleTie;
                                if ((tie.HoleHandleStart == hole.Handle) || (tie.HoleHandleEnd == hole.Handle))
                                {
                                    gPoints tiePoints = tie.GetGripPoints();
                                    for (int i = 0; i < tiePoints.Count; i++)
                                    {
                                        // Only the tie grips that lie exactly on the hole's origin
                                        // are recorded. A tie joining two moved holes first gets a
                                        // new grip entry, and the second hole's grip index is then
                                        // appended to it through figureGrips.
                                        if (tiePoints[i] == ((ent as bpHole).Origin))
                                        {
                                            if (!moveSelection.FindItem(tie))
                                            {
                                                moveSelection.AddItem(tie, false);
                                                if (holeTieSet != null)
                                                {
                                                    holeTieSet.AddItem(tie,true);
                                                }
                                                if ((moveGripArray != null)
                                                    && (HoleTieSelection))
                                                {
                                                    Int32Array idx = new Int32Array();
                                                    idx.AddItem(i);
                                                    moveGripArray.AddItem(idx);
                                                    figureGrips[tie] = idx;
                                                }
                                            }
                                            else
                                            {
                                                //tie already exists in move selection, if we are needing to track the tie grips
                                                //then add the moved hole tie grip point
                                                if ((moveGripArray != null)
                                                    && (HoleTieSelection))
                                                {
                                                    Int32Array tieGrips;
                                                    if (figureGrips.TryGetValue(tie, out tieGrips))
                                                    {
                                                        tieGrips.AddItem(i);
                                                    }
                                                    else
                                                    {
                                                        // Fallback for a tie that was already in
                                                        // moveSelection without a figureGrips entry, such as
                                                        // one supplied by the caller. It finds the tie's
                                                        // position in moveSelection and appends to the
                                                        // moveGripArray entry at that same position, which
                                                        // relies on the two collections being kept in the
                                                        // same order.
                                                        for (int movSelIdx = 0; movSelIdx < moveSelection.Count;movSelIdx++)
                                                        {
                                                            if (moveSelection[movSelIdx] == tie)
                                                            {
                                                                moveGripArray[movSelIdx].AddItem(i);
                                                            }
                                                        }
                                                    }
                                                }                                                
                                           }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                }
            }
            }
        }

        /// <summary>
        ///  GetRelatedHoleObjects : Adds the initiation points and hole ties that belong
        ///  to any of the holes to the selection.
        /// </summary>
        public static void GetRelatedHoleObjects(vdDocument doc, System.Collections.Generic.List<vdHandle> HoleSet, vdSelection selSet)
        {
            // Each HoleSet.Contains is a linear search, so the cost is entities times holes. Only
            // initiation points and ties are added here; wireup starts are not.
            foreach (vdFigure fig in doc.ActiveLayOut.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpInitiationPoint)
                    {
                            if (HoleSet.Contains((fig as bpInitiationPoint).HoleHandle))
                            {
                                selSet.AddItem(fig,true);
                            }
                    }
                    if (fig is bpHoleTie)
                    {
                        // A tie is added when either end references a hole in the set. A tie
                        // between two listed holes is added only once per pass because of the
                        // single if.
                        if ((HoleSet.Contains((fig as bpHoleTie).HoleHandleStart)) 
                        || (HoleSet.Contains((fig as bpHoleTie).HoleHandleEnd)))
                        {
                           selSet.AddItem(fig,true);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  AddRelatedHoleObjects : Adds the initiation points and hole ties that belong
        ///  to the hole to the selection.
        /// </summary>
        public static void AddRelatedHoleObjects(vdDocument doc, vdHandle hole, vdSelection selSet)
        {
            // Single-hole version of GetRelatedHoleObjects. It compares handles with the vdHandle
            // == operator.
            foreach (vdFigure fig in doc.ActiveLayOut.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpInitiationPoint)
                    {
                            if ((fig as bpInitiationPoint).HoleHandle == hole)
                            {
                                selSet.AddItem(fig,true);
                            }
                    }
                    if (fig is bpHoleTie)
                    {
                        if (((fig as bpHoleTie).HoleHandleStart == hole)
                        || ((fig as bpHoleTie).HoleHandleEnd == hole))
                        {
                           selSet.AddItem(fig,true);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///FilterProductRowsForEmptySubBands
        ///This is used when restricting visible product to a certain category excludes parent
        ///rows that do not have any associated child rows.
        /// </summary>
        public static void FilterProductRowsForEmptySubBands(UltraGrid grid)
        {
            // Works over three grid levels: range rows, their product-type band and the product
            // band under that. Each count starts at the band's row total and is reduced for every
            // hidden child.
            foreach(UltraGridRow row in grid.Rows)
            {
                //count valid children, hidden children do not count
                int validRowCountOne = row.ChildBands["ProductRange_ProductType"].Rows.Count;
                foreach (UltraGridRow rowChild in row.ChildBands["ProductRange_ProductType"].Rows)
                {
                    if (rowChild.Hidden)
                    {
                        validRowCountOne -= 1;
                    }
                    else
                    {
                     
                        // Counts the visible products under this product type.
                        int validRowCountTwo = rowChild.ChildBands["ProductType_Product"].Rows.Count;
                        foreach (UltraGridRow rowChildTwo in rowChild.ChildBands["ProductType_Product"].Rows)
                        {
                            if (rowChildTwo.Hidden)
                            {
                                validRowCountTwo -= 1;
                            }
                        }
                        
                        //hide product types that have no visible products
                        if (validRowCountTwo <= 0)
                        {
                            // A product type with no visible products is hidden and also taken off
                            // its range's count. For example, a range with three types, one
                            // already hidden and one whose products are all hidden, ends with a
                            // count of 1 and stays visible.
                            validRowCountOne -= 1;
                            rowChild.Hidden = true;
                        }
                    }
                 }

                //hide product ranges that have no visible product types
                if (validRowCountOne <= 0)
                {
                    // The range row is hidden only when none of its product types is left visible.
                    row.Hidden = true;
                }
            }
        }

        /// <summary>
        /// HoleTieWidthToLineWeight: Calculates the away to spec the lineweights cos thats how the buggers work
        /// </summary>

        public static VdConstLineWeight HoleTieWidthToLineWeight(int width)
        {
            // Maps a pixel-style width to a line weight. Width 1 maps to LW_0, not to 10. Other
            // widths up to 10, including 0 and negatives, cast width × 10 to the enum, so 5 gives
            // the member with value 50. Above 10, widths fall into bands: 11 gives LW_106, 12
            // gives LW_120, 13 to 14 give LW_140, 15 to 16 give LW_158, and anything larger gives
            // LW_200.
            VdConstLineWeight result = VdConstLineWeight.LW_0;
            if (width == 1)
            {
                result = VdConstLineWeight.LW_0;
            }
            else
            {
                if (width <= 10)
                {
                    result = (VdConstLineWeight)(width * 10);
                }
                else
                {
                    if ((width > 10) && (width <= 11))
                    {
                        result = VdConstLineWeight.LW_106;
                    }
                    else if ((width > 11) && (width <= 12))
                    {
                        result = VdConstLineWeight.LW_120;
                    }
                    else if ((width > 12) && (width <= 14))
                    {
                        result = VdConstLineWeight.LW_140;
                    }
                    else if ((width > 14) && (width <= 16))
                    {
                        result = VdConstLineWeight.LW_158;
                    }
                    else if (width > 16)
                    {
                        result = VdConstLineWeight.LW_200;
                    }
                }
            }
            return result;
        }


        /// <summary>
        ///  CalculateMinMaxAverageInterHoleDistance2D
        /// </summary>
        public static void CalculateMinMaxAverageInterHoleDistance2D(vdDocument mDoc,
            out double MinLength,
            out double MaxLength,
            out double AverageLength)
        {
        // Compares every ordered pair of non-dummy holes, so each pair is measured twice. That
        // leaves the average unchanged. For holes at (0,0), (3,4) and (6,8), the distances are 5,
        // 10 and 5, count is 6, the total is 40, so min is 5, max is 10 and the average is about
        // 6.67.
        MinLength = 0.0f;
        MaxLength = 0.0f;
        AverageLength = 0.0f;
        int count = 0;
        double cumulTptal = 0.0f;
            //loop through entities calculating the distance between each one in 2d
            foreach (vdFigure figure in mDoc.Model.Entities)
            {
                // Deleted entities, non-holes and holes flagged IsDummyHole are all excluded at
                // both levels of the loop.
                if ((!figure.Deleted) && (figure is bpHole) && (!(figure as bpHole).IsDummyHole))
                {
                    bpHole holeTarg = figure as bpHole;
                    foreach (vdFigure figLoop in mDoc.Model.Entities)
                    {
                        if ((!figLoop.Deleted) && (figLoop is bpHole) && (!(figLoop as bpHole).IsDummyHole))
                        {
                            bpHole holeDest = figLoop as bpHole;
                            if (holeTarg != holeDest)
                            {
                                // Distance2D ignores z, so holes at different collar heights are
                                // measured in plan.
                                double length2d = gPoint.Distance2D(holeTarg.Origin, holeDest.Origin);
                                if (length2d > MaxLength)
                                {
                                    MaxLength = length2d;
                                }
                                // The first distance seeds MinLength. MaxLength can start at 0
                                // because distances are never negative. Coincident holes give a
                                // minimum of 0.
                                if ((count == 0) || (length2d < MinLength))
                                {
                                    MinLength = length2d;
                                }
                                cumulTptal += length2d;
                                count += 1;
                            }
                        }
                    }

                }
            }

            //get average of the distances
            if (count > 0)
            {
                // With fewer than two real holes, count stays 0 and all outputs stay 0.
                AverageLength = cumulTptal / count;
            }
        }

        /// <summary>
        /// GetProductRangeIsFiltered Determines if product range is marked for exclusion.
        /// </summary>
        public static bool GetProductRangeIsFiltered(string productRangeId)
        {
            // Linear scan with an exact, case-sensitive string comparison against the excluded
            // range ids held in the global settings.
            bool result = false;
            foreach (string prodId in GlobalSettingsManager.GlobalSettings.ExcludedProductRanges)
            {
                if (productRangeId == prodId)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Method: RefreshRulerGrid
        /// Description: Regenerates the ruler grid on the baseplan around the
        /// centre of the drawing file
        /// </summary>
        public static void RefreshRulerGrid(vdDocument doc, bpDocumentSettings docSettings)
        {

            // Undo recording is off while the old grid is deleted and the new one added, so these
            // changes are not recorded as undo steps. PopEnable in the finally block restores
            // recording.
            doc.UndoHistory.PushEnable(false);
            try
            {
                //find ruler grid layer
                vdLayer layer = doc.Layers.FindName(classLayers.eDefaultLayer.RulerGrid.ToString());
                
                //delete all figures that exist on the layer
                if (layer != null)
                {
                    // Old grid lines are flagged Deleted rather than removed from the collection.
                    // If the RulerGrid layer is missing, nothing is deleted, yet new lines are
                    // still added with a null Layer.
                    foreach (vdFigure figure in doc.Model.Entities)
                    {
                        if (!figure.Deleted)
                        {
                            if (figure.Layer == layer)
                            {
                              figure.Deleted = true;  
                            }
                        }
                    }
                }

                //set the increment to grid space
                double spacing = docSettings.GridSpacing;
                
                //get current bounding box
                Box box = doc.Model.Entities.GetBoundingBox(false, true);
                
                //find 0 point
                gPoint start = (gPoint)box.MidPoint.Clone();
                // The model's bounding-box midpoint is snapped toward zero onto a multiple of the
                // spacing. For example, x = 1234.7 with spacing 100 truncates to 1234, the
                // remainder is 34, and x becomes 1200; for -1234.7, the remainder is -34 and x
                // becomes -1200. z is flattened to 0.
                start.z = 0;
                start.x = Math.Truncate(start.x);
                start.x -= (start.x % docSettings.GridSpacing);
                start.y = Math.Truncate(start.y);
                start.y -= (start.y % docSettings.GridSpacing);

                //number of lines to generate in each direction
                double noOfLines = 1000;
                // Each pass adds a vertical and a horizontal line k spacings from start, and
                // passes after the first also add the mirrored pair. This gives 1000 + 999 lines
                // in each direction, 3998 in all, spanning ±999 spacings.
                for (int k = 0; k < noOfLines; k++)
                {
                    //generate up and right lines at incremented spacing from the "0"
                    vdInfinityLine newup = new vdInfinityLine(start + new gPoint((double)k * spacing, 0, 0), new Vector(Math.PI / 2));
                    // newup runs along a π/2 direction, which makes it a vertical line offset in
                    // x, while newright runs along angle 0 as a horizontal line offset in y. Each
                    // line is initialised against the document without being registered, then
                    // added to the model on the grid layer.
                    newup.InitializeProperties();
                    newup.SetUnRegisterDocument(doc);
                    newup.setDocumentDefaults();
                    newup.InfinityType = vdInfinityLine.InfinityTypes.Both;
                    newup.Layer = layer;
                    // Alpha 100 out of 255 keeps the light-grey grid translucent behind the
                    // drawing.
                    newup.PenColor.SystemColor = Color.FromArgb(100, Color.LightGray);
                    doc.Model.Entities.AddItem(newup);
                    vdInfinityLine newright = new vdInfinityLine(start + new gPoint(0, (double)k * spacing, 0), new Vector(0));
                    newright.InitializeProperties();
                    newright.SetUnRegisterDocument(doc);
                    newright.setDocumentDefaults();
                    newright.InfinityType = vdInfinityLine.InfinityTypes.Both;
                    newright.Layer = layer;
                    newright.PenColor.SystemColor = Color.FromArgb(100, Color.LightGray);
                    doc.Model.Entities.AddItem(newright);


                    // Skipped when k is 0 because the negative offset would duplicate the lines
                    // through start.
                    if (k > 0)
                    {
                        //generate down and left lines at incremented spacing from the "0"
                        vdInfinityLine newdown = new vdInfinityLine(start + new gPoint((double)k * spacing * -1, 0, 0), new Vector(Math.PI / 2));
                        newdown.InitializeProperties();
                        newdown.SetUnRegisterDocument(doc);
                        newdown.setDocumentDefaults();
                        newdown.InfinityType = vdInfinityLine.InfinityTypes.Both;
                        newdown.Layer = layer;
                        newdown.PenColor.SystemColor = Color.FromArgb(100, Color.LightGray);
                        doc.Model.Entities.AddItem(newdown);
                        vdInfinityLine newleft = new vdInfinityLine(start + new gPoint(0, (double)k * spacing * -1, 0), new Vector(0));
                        newleft.InitializeProperties();
                        newleft.SetUnRegisterDocument(doc);
                        newleft.setDocumentDefaults();
                        newleft.InfinityType = vdInfinityLine.InfinityTypes.Both;
                        newleft.Layer = layer;
                        newleft.PenColor.SystemColor = Color.FromArgb(100, Color.LightGray);
                        doc.Model.Entities.AddItem(newleft);
                    }
                }
                                                                
            }
            finally
            {
                doc.UndoHistory.PopEnable();
            }



        }

        /// <summary>
        /// SetDocumentActivatorTypes: Adds the blast objects to the activator types of the document.
        /// </summary>
        public static void SetDocumentActivatorTypes(vdDocument doc)
        { 
            //setup activator tyeps for our custom entities
            doc.Activator.AddType(typeof(bpHole));
            // Each AddType registers one type with the document's activator. The list mixes
            // drawable figures with non-figure objects such as bpDocumentSettings and
            // bpVdProductData.
            doc.Activator.AddType(typeof(bpDummyHole));
            doc.Activator.AddType(typeof(bpHoleTrack));
            doc.Activator.AddType(typeof(bpHoleTie));
            doc.Activator.AddType(typeof(bpDocumentSettings));
            doc.Activator.AddType(typeof(bpInitiationPoint));
            doc.Activator.AddType(typeof(bpWireupStart));
            doc.Activator.AddType(typeof(bpArrowLine));
            doc.Activator.AddType(typeof(bpVdProductData));
            doc.Activator.AddType(typeof(bpContourLine));
            doc.Activator.AddType(typeof(bpPrintBox));
            doc.Activator.AddType(typeof(bpNorthArrow));
            doc.Activator.AddType(typeof(bpReliefArea));
            doc.Activator.AddType(typeof(bpEDCalcContourLine));
            doc.Activator.AddType(typeof(bpEDCalcContourLineBiSector));
            doc.Activator.AddType(typeof(bpEDCalcContourLineBoundary));
            doc.Activator.AddType(typeof(bpEDCalcContourLineReliefSegment));
            doc.Activator.AddType(typeof(bpXYZone));
            doc.Activator.AddType(typeof(bpEDCalcInfiniteCross));
            doc.Activator.AddType(typeof(bpEDCalcInfiniteCrossArm));
            doc.Activator.AddType(typeof(bpEDCalcEgg));
            doc.Activator.AddType(typeof(bpEDCalcEggArm));
            doc.Activator.AddType(typeof(bpEDCalcIncrementalTimingArrows));
            doc.Activator.AddType(typeof(bpEDCalcIncrementalTimingArrow));
            doc.Activator.AddType(typeof(bpVibrationAnalysisMonitorPoint));
            doc.Activator.AddType(typeof(bpZTimingZoneSurface));
        }

    
        /// <summary>
        /// StripMenuAmpersandFromString: Removes the character &  used for keyboard shortcuts in
        /// menus from the string.
        /// </summary>
        public static string StripMenuAmpersandFromString(string str)
        {
            // Removes every ampersand, including doubled ones, so "&File" becomes "File" and "Save
            // && Exit" becomes "Save  Exit". A null str throws.
            return str.Replace("&", "");
        }

        /// <summary>
        /// GetTextSize: Returns the bounding box that the string will occupy
        /// with the given textstyle.
        /// </summary>
        public static Box GetTextSize(vdDocument doc, string textString, vdTextstyle textStyle, double textHeight)
        {
            // Returns null when no text style is given or the string is blank. textString must not
            // be null, since Trim is called on it.
            Box result = null;
            if ((textStyle != null) && (textString.Trim() != string.Empty))
            {
                // The text is never added to the model; it exists only to measure the extents.
                vdText textDrawn = new vdText();
               
                textDrawn.SetUnRegisterDocument(doc);
                textDrawn.setDocumentDefaults();
                textDrawn.Style = textStyle;
                textDrawn.TextString = textString;
                textDrawn.Height = textHeight;
                // Update runs after the style, string and height are set, so the bounding box
                // reflects all three.
                textDrawn.Update();
                // The bounding box is copied into a new Box before it is returned to the caller.
                result = new Box(textDrawn.BoundingBox);
            }


            return result;
        }

    }
}
