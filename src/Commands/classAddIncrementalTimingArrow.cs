    /*
     * Adds incremental timing arrows between drill holes in a VectorDraw document, in two
     * interactive modes that only run while electronic timing calculation is active and an
     * incremental-arrow set is the selected main object. AddIncrementalTimingArrow loops over
     * pairs of picks: a start hole, then an end hole chosen with a rubber band. It refuses a pair
     * that is the same hole or that the set reports would close a loop, and adds one arrow per
     * accepted pair. AddIncrementalTimingArrowAuto picks a start hole and then subscribes
     * doc_OnActionDrawAutoHoleTie while the end hole is picked. On every preview redraw that
     * handler rebuilds a band of width AutoHoleTieWidth along the drag, collects the holes inside
     * it into static fields and sorts them along the drag direction. Once the end hole is picked,
     * the auto mode chains arrows through that sorted list. Each pass groups its new arrows into
     * one undo group, and every cursor change is paired with a restore in a finally block.
     */
    using System;
    using System.Collections.Generic;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using System.Windows.Forms;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Actions;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Render;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.Threading;
    using BLASTPlanSystem.Globals;
    using BLASTPlanSystem.DrawingObjects;
    using BLASTPlanSystem.Menus;
    using BLASTPlanSystem.Forms;
    using BLASTPlanSystem.Misc;

    namespace BLASTPlanSystem.Commands
    {
        /// <summary>
        /// Holds no instance state; the static fields below are shared between the auto mode and
        /// its draw handler, so only one auto-tie band can be tracked at a time.
        /// </summary>
        public static class classAddIncrementalTimingArrow
        {
            #region Auto Arrow Functions

            #region Local Variables
            /// <summary>
            /// Full band width in drawing units, copied from AutoHoleTieWidth; the band extends
            /// half of it to each side of the drag line and the same half past the cursor.
            /// </summary>
            private static double mAHTSelRectWidth;
            /// <summary>
            /// Start hole origin captured when the auto pass begins; the draw handler measures the
            /// band and the preview arrow from it.
            /// </summary>
            private static gPoint mAHTSelectionStartPoint;
            /// <summary>
            /// Emptied and refilled on every preview redraw, with the start hole first and then
            /// each hole whose origin lies inside the band.
            /// </summary>
            private static vdSelection mAHTSelection;
            /// <summary>
            /// Last band outline in world coordinates, reset to null before each end-hole pick and
            /// overwritten on each redraw.
            /// </summary>
            private static gPoints mAHTPolySelectionPoints;
            /// <summary>
            /// Fill settings rebuilt for each auto pass.
            /// </summary>
            private static vdHatchProperties mAHThatchprops;
            /// <summary>
            /// Re-entry guard for the manual mode only; the auto mode never reads or sets it.
            /// </summary>
            private static bool mDoingIncrementalTimingArrow = false;
            /// <summary>
            /// Holes in the band sorted along the drag; after the end hole is picked the auto mode
            /// links them in this order, so it reflects the last preview that was drawn.
            /// </summary>
            private static List<SelectedHoleAndPoint> mAHTSelectedHolesAndPoints = null;
            /// <summary>
            /// The auto mode's start hole, which the draw handler always adds first to the band
            /// selection.
            /// </summary>
            private static bpHole mAutoTieStartHole = null;
            /// <summary>
            /// Set by the auto mode to the picked end hole when that differs from the start hole.
            /// </summary>
            private static bpHole mAutoTieEndHole = null;
            #endregion

            /// <summary>
            /// Manual mode: each pass of the outer loop picks a start hole and then an end hole and
            /// adds one arrow for the pair. The loop ends on the first pass that adds no arrow, for
            /// example when either pick is cancelled. It returns false at once when the settings
            /// are missing, timing mode is off, the selected main object is not a
            /// bpEDCalcIncrementalTimingArrows, or the command is already running.
            /// </summary>
            public static bool AddIncrementalTimingArrow(vdDocument doc)
            {
                bool arrowAdded = false;

                bpDocumentSettings xDS = ActiveDocumentSettings.DocumentSettings;
                if (xDS == null || !(xDS.ElectronicTimingCalculate.InMode) || !(xDS.ElectronicTimingCalculate.SelectedMainObject is bpEDCalcIncrementalTimingArrows))
                {
                    return false;
                }
                if (mDoingIncrementalTimingArrow)
                    return false;

                // Cleared in the finally of the try that follows, so a call that throws inside
                // that try still lets a later call start.
                mDoingIncrementalTimingArrow = true;

                // Set the cursor as necessary
                formMDIDrawing xMdi = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                // The cast gives null when no MDI child is active, so every cursor change and
                // restore below is guarded by the same null check.
                if (xMdi != null)
                {
                    // Paired with the RestoreCursor in the outer finally; the end-hole loop sets
                    // and restores its own cursor on top of this one.
                    xDS.DocumentCursorStack.SetNewCursor(xMdi.vdScrollableControlBase.BaseControl, eCursorType.CursorTieNotConnected);
                }
                try
                {
                    // Check there are holes in the drawing otherwise error is thrown
                    if ((classHelperFunctions.DocHasHoles(doc, 2)))
                    {
                        // The guard at the top proved SelectedMainObject is this type, so the
                        // as-cast is not null here; every arrow added in this call goes into this
                        // one set.
                        bpEDCalcIncrementalTimingArrows xMasterArrows = xDS.ElectronicTimingCalculate.SelectedMainObject as bpEDCalcIncrementalTimingArrows;
                        // A fresh start hole is picked on each pass, and another pass follows only
                        // when the previous one added an arrow.
                        do
                        {
                            bpHole xHoleStart = null;

                            // Get the start hole for the arrow
                            doc.Prompt(Properties.Resources.CmdActionHoleTieSelectHoleFrom);
                            // A cancelled pick returns null, which leads to the else branch below
                            // and ends the loop.
                            xHoleStart = classHelperFunctions.SelectHole(doc);
                            doc.Prompt(null);
                            if (xHoleStart != null)
                            {
                                // save layer states
                                LayerSaver xLayerStates = new LayerSaver(doc);
                                // Every layer except Holes stays locked for the rest of this pass
                                // so that only holes can be hit; the finally restores the states
                                // LayerSaver recorded when it was created, even if adding the
                                // arrow throws.
                                try
                                {
                                    // Lock all layers
                                    xLayerStates.SetAllLayersLockState(LayerSaver.eChangeState.True);

                                    // Unlock holes layer so user can continue tieup (can only tie to holes)
                                    xLayerStates.SetLayerLockState(classLayers.eDefaultLayer.Holes, LayerSaver.eChangeState.False);

                                    // Declared outside the retry loop; it is left non-null only by
                                    // a pick that passed both the same-hole check and the
                                    // closed-loop check.
                                    bpHole xHoleEnd = null;

                                    // Now get a PolyLine...
                                    StatusCode stat = StatusCode.Error;

                                    if (xMdi != null)
                                    {
                                        xDS.DocumentCursorStack.SetNewCursor(xMdi.vdScrollableControlBase.BaseControl, eCursorType.CursorTieConnectedAtHead);
                                    }
                                    try
                                    {
                                        // Repeats the end pick until a usable end hole is found or
                                        // the rubber band ends with a status other than Success.
                                        do
                                        {
                                            doc.Prompt(Properties.Resources.CmdActionHoleTieSelectHoleTo);
                                            gPoint xPt;

                                            ActionIncrementalTimingArrow xLine;
                                            // The rubber band starts from a clone of the start
                                            // hole's origin, so the action works on its own point
                                            // object rather than on the hole's Origin.
                                            xLine = new ActionIncrementalTimingArrow((gPoint)xHoleStart.Origin.Clone(), doc.ActiveLayOut);
                                            doc.ActionAdd(xLine);

                                            // Blocks until the user clicks or cancels; xLine.Value
                                            // is read only when the status is Success.
                                            stat = xLine.WaitToFinish();

                                            bool pickFromScreen = false;
                                            System.Drawing.Point xPtmp = System.Drawing.Point.Empty;
                                            if (stat == StatusCode.Success)
                                            {
                                                // Converts the clicked world point to pixels,
                                                // truncated to int, because GetEntityFromPoint below
                                                // takes a screen point.
                                                xPt = (doc.World2PixelMatrix.Transform((gPoint)xLine.Value));
                                                xPtmp = new System.Drawing.Point((int)xPt.x, (int)xPt.y);

                                                // Set flag to say pick the next hole from the document via mouse picking rather than action value. 
                                                // This is because otherwise it wont be able to select holes hidden by the action rectangle
                                                pickFromScreen = true;
                                            }
                                            doc.Prompt(null);
                                            if (pickFromScreen)
                                            {
                                                // Looks within the render's pick size around that
                                                // pixel; a hit that is not a bpHole is ignored,
                                                // which leaves xHoleEnd null so the user is asked
                                                // again.
                                                vdFigure pickFig = doc.ActiveLayOut.GetEntityFromPoint(xPtmp, doc.ActiveLayOut.Render.GlobalProperties.PickSize, false, vdDocument.LockLayerMethodEnum.DisableAll);

                                                if (pickFig != null)
                                                {
                                                    if (pickFig is bpHole)
                                                        xHoleEnd = pickFig as bpHole;
                                                }
                                            }
                                            // Picking the start hole again counts as no end hole,
                                            // which keeps the retry loop going.
                                            if (stat == StatusCode.Success && xHoleEnd != null)
                                            {
                                                if (xHoleEnd == xHoleStart)
                                                    xHoleEnd = null;
                                            }
                                            // The set is asked before anything changes; a pair
                                            // that would close a loop is dropped and the user
                                            // picks again.
                                            if (xHoleEnd != null && xHoleStart != null && xMasterArrows.CheckForArrowSetClosedLoop(xHoleStart, xHoleEnd))
                                            {
                                                // The chosen tie up will cause a closed loop.
                                                xHoleEnd = null;
                                            }
                                            // The temporary rubber-band entity is erased after
                                            // every attempt with undo recording off, so it leaves
                                            // no undo step.
                                            if (xLine.Entity != null && !xLine.Entity.Deleted)
                                            {
                                                doc.UndoHistory.PushEnable(false);
                                                try
                                                {
                                                    doc.CommandAction.CmdErase(xLine.Entity);
                                                }
                                                finally { doc.UndoHistory.PopEnable(); }
                                            }
                                        } while (stat == StatusCode.Success && xHoleEnd == null);
                                    }
                                    finally { if (xMdi != null) { xDS.DocumentCursorStack.RestoreCursor(xMdi.vdScrollableControlBase.BaseControl); } }

                                    // all went ok and now have start and end holes defined
                                    if (xHoleEnd != null)
                                    {
                                        // One undo group per arrow, so the removals and the new
                                        // arrow undo together; the finally closes the group even
                                        // if a step throws.
                                        doc.UndoHistory.StoreUndoGroup(true, "ADDINCREMENTARROW");
                                        try
                                        {
                                            // Draw an arrow from start to end holes
                                            xMasterArrows.RemoveInArrowFromHole(xHoleEnd);
                                            // RemoveInArrowFromHole on the end hole and
                                            // RemoveDuplicateArrows on the pair are both called
                                            // before the new arrow is created.
                                            xMasterArrows.RemoveDuplicateArrows(xHoleStart, xHoleEnd);

                                            // The new arrow is initialised, attached to the
                                            // document and given document defaults before it is
                                            // added to the layout.
                                            bpEDCalcIncrementalTimingArrow xIncrimentalArrow = new bpEDCalcIncrementalTimingArrow();

                                            // register/Load Arrow
                                            xIncrimentalArrow.InitializeProperties();
                                            xIncrimentalArrow.SetUnRegisterDocument(doc);

                                            xIncrimentalArrow.setDocumentDefaults();
                                            // Added while undo recording is still on; recording is
                                            // switched off only for the property assignments that
                                            // follow.
                                            doc.ActiveLayOut.Entities.AddItem(xIncrimentalArrow);

                                            // Keeps the property assignments below from being
                                            // recorded as separate undo entries.
                                            doc.UndoHistory.PushEnable(false);
                                            try
                                            {
                                                // set arrow in clockwise direction
                                                xIncrimentalArrow.HoleHandleStart = xHoleStart.Handle;
                                                // The arrow refers to its holes by handle, start
                                                // then end, which fixes its direction from the first
                                                // pick to the second.
                                                xIncrimentalArrow.HoleHandleEnd = xHoleEnd.Handle;
                                                xIncrimentalArrow.Transformby(doc.User2WorldMatrix);
                                                xIncrimentalArrow.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());

                                                // Ties the arrow back to its owning set by handle.
                                                xIncrimentalArrow.MasterTimingArrowsHandle = xMasterArrows.Handle;

                                                // Each arrow takes the increment value that is
                                                // current in the timing settings at the moment it is
                                                // created.
                                                xIncrimentalArrow.DelayValue = xDS.ElectronicTimingCalculate.IncrementalArrowsIncrementValue;

                                                // add to master holes to global list
                                                xMasterArrows.AddTimingArrow(xIncrimentalArrow);

                                                // Draw the actual new connection
                                                doc.ActionDrawFigure(xIncrimentalArrow);
                                            }
                                            finally { doc.UndoHistory.PopEnable(); }
                                        }
                                        finally { doc.UndoHistory.StoreUndoGroup(false); }

                                        // Keeps the outer loop running so the user can go straight
                                        // on to pick another start hole.
                                        arrowAdded = true;

                                        // Set Holde Start to Hole End therby allowing continuous arrows
                                        xHoleStart = xHoleEnd;
                                    }
                                    else
                                    {
                                        arrowAdded = false;
                                    }
                                }
                                finally
                                {
                                    // Restore layer locked states
                                    xLayerStates.RestoreLayersState();
                                }
                            }
                            else
                            {
                                arrowAdded = false;
                            }
                        }
                        while (arrowAdded);
                    }
                    else
                    {
                        arrowAdded = false;
                        // Shown when DocHasHoles reports false; no pick is attempted, but the
                        // blast sets are still refreshed after this branch.
                        MessageBox.Show(Properties.Resources.MessageNotEnoughHolesOnDocument);
                    }

                    // Update the blast sets
                    xDS.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                }
                finally
                {
                    // Restore the cursor
                    if (xMdi != null)
                    {
                        // Pairs with the cursor set at the start of the method.
                        xDS.DocumentCursorStack.RestoreCursor(xMdi.vdScrollableControlBase.BaseControl);
                    }

                    // Cleared last so that a new call can begin whether the loop ended normally or
                    // threw.
                    mDoingIncrementalTimingArrow = false;
                }

                return arrowAdded;


            }
            #region ATHEventFunctions

            /// <summary>
            /// Auto mode: each pass picks a start hole and shows a band that follows the cursor
            /// while the end hole is picked, then links the holes inside the band one after another
            /// in sorted order. It has no re-entry flag. It needs the static fields set before
            /// doc_OnActionDrawAutoHoleTie is subscribed, because the handler reads them on every
            /// preview redraw.
            /// </summary>
            public static bool AddIncrementalTimingArrowAuto(vdDocument doc)
            {
                bool arrowAdded = false;

                bpDocumentSettings xDS = ActiveDocumentSettings.DocumentSettings;
                if (xDS == null || !(xDS.ElectronicTimingCalculate.InMode) || !(xDS.ElectronicTimingCalculate.SelectedMainObject is bpEDCalcIncrementalTimingArrows))
                {
                    return false;
                }

                // When DocHasHoles reports false only the message is shown; in this mode the blast
                // sets are refreshed only inside this branch.
                if ((classHelperFunctions.DocHasHoles(doc, 2)))
                {
                    bpHole xHoleStart = null;

                    // Set the cursor as necessary
                    formMDIDrawing xMdi = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (xMdi != null)
                    {
                        xDS.DocumentCursorStack.SetNewCursor(xMdi.vdScrollableControlBase.BaseControl, eCursorType.CursorTieNotConnected);
                    }
                    try
                    {

                        bpEDCalcIncrementalTimingArrows xMasterArrows = xDS.ElectronicTimingCalculate.SelectedMainObject as bpEDCalcIncrementalTimingArrows;
                        // Passes repeat while the previous one linked holes; cancelling the start
                        // pick or the end pick ends the command.
                        do
                        {
                            // Reset at the start of each pass, so only a pass that reaches the
                            // linking step keeps the loop going.
                            arrowAdded = false;
                            // Get the start hole for the arrow
                            doc.Prompt(Properties.Resources.CmdActionAutoHoleTieSelectStartHole);
                            xHoleStart = classHelperFunctions.SelectHole(doc);
                            doc.Prompt(null);
                            if (xHoleStart != null)
                            {
                                // The handler reads this to seed the band selection.
                                mAutoTieStartHole = xHoleStart;
                                mAutoTieEndHole = null;

                                // Display the pick rectangle and wait to select the end hole
                                mAHTSelectionStartPoint = (gPoint)(xHoleStart.Origin.Clone());

                                // Converted once per pass, so the band width stays fixed while the
                                // user drags.
                                double WidthAdd = Convert.ToDouble(xDS.AutoHoleTieWidth);

                                doc.Prompt(Properties.Resources.CmdActionAutoHoleTieSelectEndHole);
                                // Set before the holes are invalidated and redrawn, so they redraw
                                // with the flag on; the finally further down clears it and redraws
                                // them again.
                                xDS.IsInAutoTieSelect = true;

                                // set all holes to invalidate
                                foreach (vdFigure vFig in doc.Model.Entities)
                                {
                                    // Deleted entities and anything that is not a hole are
                                    // skipped.
                                    if (!vFig.Deleted && vFig is bpHole)
                                    {
                                        (vFig as bpHole).Invalidate();
                                    }
                                }
                                // redraw
                                doc.Update();

                                // This try's finally clears the prompt and IsInAutoTieSelect and
                                // redraws the holes, even when the pick or the linking throws.
                                try
                                {
                                    // These fields must all be ready before the handler is
                                    // subscribed below, since it dereferences the selection and
                                    // the list on its first redraw.
                                    mAHTSelRectWidth = WidthAdd;

                                    // create selection.
                                    mAHTSelection = new vdSelection();
                                    mAHTSelection.SetUnRegisterDocument(doc);

                                    // Cleared so that no outline from an earlier pass remains.
                                    mAHTPolySelectionPoints = null;

                                    // Selected Holes and points
                                    mAHTSelectedHolesAndPoints = new List<SelectedHoleAndPoint>();

                                    // Setup the hatch props
                                    mAHThatchprops = new vdHatchProperties();
                                    mAHThatchprops.SetUnRegisterDocument(doc);
                                    mAHThatchprops.FillMode = VdConstFill.VdFillModeSolid;
                                    mAHThatchprops.FillColor = new vdColor(System.Drawing.Color.Blue);
                                    // Solid blue fill at alpha blending 50.
                                    mAHThatchprops.FillColor.AlphaBlending = 50;

                                    // Subscribed only for the end pick; the finally below removes
                                    // it with a new delegate for the same static method, which
                                    // removes the matching handler.
                                    doc.OnActionDraw += new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);
                                    try
                                    {
                                        // Get the end hole                    
                                        bpHole xHoleEnd = null;

                                        // Now get a PolyLine...
                                        StatusCode stat = StatusCode.Error;

                                        if (xMdi != null)
                                        {
                                            xDS.DocumentCursorStack.SetNewCursor(xMdi.vdScrollableControlBase.BaseControl, eCursorType.CursorTieConnectedAtHead);
                                        }
                                        try
                                        {
                                            stat = StatusCode.Error;

                                            // A null pick sets Cancel and ends the loop; picking
                                            // the start hole again sets Success with a null end,
                                            // which asks once more.
                                            do
                                            {
                                                xHoleEnd = classHelperFunctions.SelectHole(doc);
                                                if (xHoleEnd != null)
                                                {
                                                    if (xHoleEnd == xHoleStart)
                                                        xHoleEnd = null;
                                                    else
                                                        mAutoTieEndHole = xHoleEnd;

                                                    stat = StatusCode.Success;
                                                }
                                                else
                                                    stat = StatusCode.Cancel;
                                            } while (stat == StatusCode.Success && xHoleEnd == null);
                                        }
                                        finally { if (xMdi != null) { xDS.DocumentCursorStack.RestoreCursor(xMdi.vdScrollableControlBase.BaseControl); } }

                                        // Links are made only if a real end hole was picked and
                                        // the last preview found holes; by then the list holds
                                        // what the handler sorted on its final redraw, including
                                        // the start hole.
                                        if (xHoleEnd != null && mAHTSelectedHolesAndPoints.Count > 0)
                                        {
                                            // all went ok and now have start and end holes defined
                                            bpHole xHoleFirst = mAHTSelectedHolesAndPoints[0].Hole;

                                            // One undo group covers every link of the pass. The
                                            // chain starts at whichever hole sorted first, which
                                            // need not be the picked start hole.
                                            doc.UndoHistory.StoreUndoGroup(true, "AUTOINCREMENTARROW");
                                            try
                                            {
                                                bool blnCheck = false;
                                                // Index 0 is the first hole of the chain, so the
                                                // search for the end hole starts at 1.
                                                for (int i = 1; i < mAHTSelectedHolesAndPoints.Count; i++)
                                                {
                                                    if (mAHTSelectedHolesAndPoints[i].Hole == xHoleEnd)
                                                    {
                                                        blnCheck = true;
                                                        break;
                                                    }
                                                }

                                                // An end hole that is not already in the chain is
                                                // appended after the sorted holes and becomes the
                                                // last link target.
                                                if (!blnCheck)
                                                {
                                                    SelectedHoleAndPoint holeAndPoint = new SelectedHoleAndPoint(xHoleEnd, (gPoint)xHoleEnd.Origin.Clone());
                                                    mAHTSelectedHolesAndPoints.Add(holeAndPoint);
                                                }

                                                // Links each hole to the next. With sorted holes A,
                                                // B and C the pairs are A to B and B to C.
                                                // xHoleFirst advances even when a pair is skipped,
                                                // so after a skipped A to B the next pair is still B
                                                // to C.
                                                for (int i = 1; i < mAHTSelectedHolesAndPoints.Count; i++)
                                                {
                                                    bpHole xHoleEnd12 = mAHTSelectedHolesAndPoints[i].Hole;

                                                    // Draw an arrow from start to end holes
                                                    xMasterArrows.RemoveInArrowFromHole(xHoleEnd12);
                                                    // Both removal calls run before the closed-loop
                                                    // check, so they run even when the pair is then
                                                    // skipped.
                                                    xMasterArrows.RemoveDuplicateArrows(xHoleFirst, xHoleEnd12);

                                                    // A pair that would close a loop is skipped without
                                                    // a message.
                                                    if (!xMasterArrows.CheckForArrowSetClosedLoop(xHoleFirst, xHoleEnd12))
                                                    {
                                                        // The arrow is added with undo recording on; the
                                                        // property assignments are made with it off.
                                                        bpEDCalcIncrementalTimingArrow xIncrimentalArrow = new bpEDCalcIncrementalTimingArrow();

                                                        // register/Load Arrow
                                                        xIncrimentalArrow.InitializeProperties();
                                                        xIncrimentalArrow.SetUnRegisterDocument(doc);

                                                        xIncrimentalArrow.setDocumentDefaults();
                                                        doc.ActiveLayOut.Entities.AddItem(xIncrimentalArrow);

                                                        doc.UndoHistory.PushEnable(false);
                                                        try
                                                        {
                                                            // set arrow in clockwise direction
                                                            xIncrimentalArrow.HoleHandleStart = xHoleFirst.Handle;
                                                            xIncrimentalArrow.HoleHandleEnd = xHoleEnd12.Handle;
                                                            xIncrimentalArrow.Transformby(doc.User2WorldMatrix);
                                                            xIncrimentalArrow.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());

                                                            xIncrimentalArrow.MasterTimingArrowsHandle = xMasterArrows.Handle;

                                                            xIncrimentalArrow.DelayValue = xDS.ElectronicTimingCalculate.IncrementalArrowsIncrementValue;

                                                            // add to master holes to global list
                                                            xMasterArrows.AddTimingArrow(xIncrimentalArrow);

                                                            // Draw the actual new connection
                                                            doc.ActionDrawFigure(xIncrimentalArrow);
                                                        }
                                                        finally { doc.UndoHistory.PopEnable(); }
                                                    }

                                                    xHoleFirst = xHoleEnd12;
                                                }
                                            }
                                            finally { doc.UndoHistory.StoreUndoGroup(false); }

                                            // Full redraw after all the links are added;
                                            // arrowAdded then starts the next pass.
                                            doc.Redraw(true);
                                            arrowAdded = true;
                                        }
                                        else
                                        {
                                            arrowAdded = false;
                                        }
                                    }
                                    finally
                                    {
                                        // Removed before the finally below redraws, so the band is
                                        // not drawn again.
                                        doc.OnActionDraw -= new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);
                                    }
                                }
                                finally
                                {
                                    doc.Prompt(null);
                                    // Cleared before the holes are invalidated, so they redraw
                                    // without the auto-tie state.
                                    xDS.IsInAutoTieSelect = false;

                                    // refresh screen so the rectangle can be removed
                                    // set all holes to invalidate
                                    foreach (vdFigure vFig in doc.Model.Entities)
                                    {
                                        if (!vFig.Deleted && vFig is bpHole)
                                        {
                                            (vFig as bpHole).Invalidate();
                                        }
                                    }

                                    doc.Update();
                                    // Second redraw so that the last band and preview are cleared
                                    // from the screen.
                                    doc.Redraw(false);
                                }
                            }
                        }
                        while (arrowAdded);
                    }
                    finally
                    {
                        // Restore the cursor
                        if (xMdi != null)
                        {
                            // Pairs with the cursor set before the pass loop.
                            xDS.DocumentCursorStack.RestoreCursor(xMdi.vdScrollableControlBase.BaseControl);
                        }
                    }

                    // Update the blast sets
                    xDS.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                }
                else
                {
                    arrowAdded = false;
                    MessageBox.Show(Properties.Resources.MessageNotEnoughHolesOnDocument);
                }

                return arrowAdded;
            }

            /// <summary>
            /// Turns the band outline, which is built at the origin with its length along local Y,
            /// to follow the drag and moves it to the start point. The orientation comes only from
            /// the vector (end.y - start.y, start.x - end.x), which is the drag direction turned a
            /// quarter turn clockwise.
            /// </summary>
            private static Matrix RectECSMatrix(gPoint startPoint, gPoint endPoint, double width, double length)
            {
                Matrix mat = new Matrix();
                mat.ApplyECS2WCS(new Vector(), new Vector(endPoint.y - startPoint.y, startPoint.x - endPoint.x, 0));
                mat.TranslateMatrix(startPoint);
                return mat;
            }

            /// <summary>
            /// Builds a matrix from the angle alone, using the direction at 2π minus the drag
            /// angle, with no translation; the handler applies it to flattened hole origins to get
            /// sort keys measured along the drag.
            /// </summary>
            private static Matrix PointsECSMatrix(gPoint startPoint, gPoint endPoint, double width, double length, double angle)
            {
                Matrix mat = new Matrix();
                mat.ApplyECS2WCS(new Vector(), new Vector((2.0 * Math.PI) - angle));
                return mat;
            }

            /// <summary>
            /// Runs on each redraw of an active action but handles only point-picking actions. It
            /// draws an arrow from the start hole to the cursor, rebuilds the band outline and
            /// collects the holes inside it. It then sorts them along the drag and draws a polyline
            /// through them as a preview of the chain the auto mode will create.
            /// </summary>
            private static void doc_OnActionDrawAutoHoleTie(object sender, object action, bool isHideMode, ref bool cancel)
            {
                if (action is ActionGetPoint)
                {
                    vdDocument doc = sender as vdDocument;
                    bpDocumentSettings xDS = bpDocumentSettings.GetDocumentSettingsObject(doc);

                    BaseAction act = (BaseAction)action;

                    // get the start and end points and Ortho Region Points. These are the points 
                    // defining the selection rectangle.
                    gPoint startPoint = mAHTSelectionStartPoint;
                    // Flat copy at z 0, so the band length and the angle are measured in plan,
                    // matching the flattened hole points below.
                    gPoint startPointZ = new gPoint(mAHTSelectionStartPoint.x, mAHTSelectionStartPoint.y, 0);
                    gPoint endPoint = act.OrthoPoint;

                    // Calculate the relevant points and form a Polygon
                    gPoints lineTemp = new gPoints();
                    lineTemp.Add(startPointZ);
                    lineTemp.Add(endPoint);

                    gPoints polyPoints = new gPoints();

                    // Band outline in local coordinates, closed by repeating the first corner.
                    // With width 4 and drag length 10 the corners are (2,0), (-2,0), (-2,12) and
                    // (2,12), so the band reaches half the width past the cursor but not behind
                    // the start.
                    polyPoints.Add(new gPoint(mAHTSelRectWidth / 2, 0, 0));
                    polyPoints.Add(new gPoint(-mAHTSelRectWidth / 2, 0, 0));
                    polyPoints.Add(new gPoint(-mAHTSelRectWidth / 2, lineTemp.Length() + (mAHTSelRectWidth / 2), 0));
                    polyPoints.Add(new gPoint(mAHTSelRectWidth / 2, lineTemp.Length() + (mAHTSelRectWidth / 2), 0));
                    polyPoints.Add(new gPoint(mAHTSelRectWidth / 2, 0, 0));

                    Matrix ECSMat = RectECSMatrix(startPointZ, act.OrthoPoint, mAHTSelRectWidth, lineTemp.Length());

                    // Moves the outline into world coordinates in place; the stored copy below is
                    // taken after this step.
                    ECSMat.Transform(polyPoints);

                    mAHTPolySelectionPoints = (gPoints)polyPoints.Clone();

                    // Draw the Wide line                
                    bpArrowLine xAHTDrawArrow = new bpArrowLine();
                    xAHTDrawArrow.SetUnRegisterDocument(doc);
                    xAHTDrawArrow.setDocumentDefaults();

                    xAHTDrawArrow.StartPoint = startPoint;
                    xAHTDrawArrow.EndPoint = endPoint;
                    // Arrow head size is the largest hole diameter times the global hole radius
                    // scale factor; for example, radius 0.5 and factor 2 give 2.
                    xAHTDrawArrow.arrowSize = (xDS.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor);

                    xAHTDrawArrow.PenColor.SystemColor = System.Drawing.Color.White;
                    xAHTDrawArrow.PenColor.IsForGround = true;

                    // Drawn straight into the action's render, so it is a preview only and is
                    // never added to the document.
                    xAHTDrawArrow.Draw(act.Render);

                    // Get a list of holes that have an origin that falls within in the polygon just created
                    // turn polyPoints into screen coordinates
                    gPoints xPolysScreenPoints = (gPoints)polyPoints.Clone();
                    // The outline and the hole origins are both tested in view coordinates, so
                    // inside means inside as seen in the view.
                    doc.World2ViewMatrix.Transform(xPolysScreenPoints);

                    // loop through all holes in the document to see if they are within the polygon selection
                    mAHTSelection.RemoveAll();
                    mAHTSelection.AddItem(mAutoTieStartHole, true, vdSelection.AddItemCheck.Nochecking);

                    // Every model entity is tested; entities that are not holes fail the as-cast
                    // and are skipped.
                    foreach (vdFigure vFig in doc.Model.Entities)
                    {
                        bpHole xHole = vFig as bpHole;
                        if (xHole != null && !xHole.Deleted && xPolysScreenPoints.IsPointInside(doc.World2ViewMatrix.Transform(xHole.Origin)))
                        {
                            mAHTSelection.AddItem(xHole, true, vdSelection.AddItemCheck.Nochecking);
                        }
                    }

                    if (mAHTSelection.Count > 0)
                    {
                        gPoints xSelectedPoints = new gPoints();

                        // Convert holes to their origins as an array of points
                        for (int i = 0; i < mAHTSelection.Count; i++)
                        {
                            // Flattened to z 0 and kept in selection order, so point i here
                            // matches item i of mAHTSelection in the pairing loop below.
                            xSelectedPoints.Add(new gPoint((mAHTSelection[i] as bpHole).Origin.x, (mAHTSelection[i] as bpHole).Origin.y, 0));
                        }

                        // Transform the points to be in line with the startPoint -> current mouse point
                        // First we need the angle of the selection, and then that we need to take off 90 to get into the correct orientation.
                        double dblAngle = VectorDraw.Geometry.Globals.GetAngle(startPointZ, endPoint);
                        // Rotates the flat origins by the drag angle so that their x and y act as
                        // sort keys relative to the drag direction.
                        Matrix xRectECSMatrix = PointsECSMatrix(startPointZ, endPoint, mAHTSelRectWidth, lineTemp.Length(), dblAngle);
                        xRectECSMatrix.Transform(xSelectedPoints);

                        // Add the points to a holdertable - use this because we want to sort the points via their transformed position,
                        mAHTSelectedHolesAndPoints.Clear();

                        // Pairs each hole with its rotated point; sorting compares only these
                        // points and leaves the holes' own origins untouched.
                        for (int i = 0; i < mAHTSelection.Count; i++)
                        {
                            mAHTSelectedHolesAndPoints.Add(new SelectedHoleAndPoint(mAHTSelection[i] as bpHole, new gPoint(xSelectedPoints[i].x, xSelectedPoints[i].y, 0)));
                        }

                        // if the line Is +ve in Y then we need to sort only via X. Else we need to sort via the X -ve, Y +ve.
                        if (dblAngle <= Math.PI)
                        {
                            // For points (1,2), (1,5) and (0,9) this sort gives (0,9), (1,2),
                            // (1,5).
                            mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXY);
                        }
                        else
                        {
                            // The same points sort as (0,9), (1,5), (1,2) here.
                            mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXReversedY);
                        }

                        // The preview passes through the holes' real origins in sorted order, not
                        // through the rotated sort keys.
                        gPoints holeOrigins = new gPoints();
                        for (int i = 0; i < mAHTSelectedHolesAndPoints.Count; i++)
                        {
                            holeOrigins.Add((gPoint)mAHTSelectedHolesAndPoints[i].Hole.Origin.Clone());
                        }

                        // Temporary polyline that is only drawn into the render.
                        vdPolyline altTempLine = new vdPolyline();
                        altTempLine.SetUnRegisterDocument(doc);
                        altTempLine.setDocumentDefaults();

                        altTempLine.VertexList.AddRange(holeOrigins);

                        altTempLine.PenColor.IsForGround = true;
                        altTempLine.Draw(act.Render);
                    }
                }
            }

            #region ComparerFunctions
            /// <summary>
            /// Orders by x and then by y ascending; equal points compare as 0, and because
            /// List.Sort is not stable their final order is not fixed.
            /// </summary>
            private static int SelectedHoleAndPointCompareNormalXY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
            {
                // normal X,Y compare
                if (x.Point.x > y.Point.x)
                {
                    return 1;
                }
                else if (x.Point.x < y.Point.x)
                {
                    return -1;
                }
                else
                {
                    if (x.Point.y < y.Point.y)
                    {
                        return -1;
                    }
                    else if (x.Point.y > y.Point.y)
                    {
                        return 1;
                    }
                    else
                        return 0;
                }
            }

            /// <summary>
            /// Uses the same x order as the other comparer, but for equal x the larger y comes
            /// first.
            /// </summary>
            private static int SelectedHoleAndPointCompareNormalXReversedY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
            {
                // normal X, -ve Y compare
                if (x.Point.x > y.Point.x)
                {
                    return 1;
                }
                else if (x.Point.x < y.Point.x)
                {
                    return -1;
                }
                else
                {
                    // -ve Y Sort
                    if (x.Point.y > y.Point.y)
                    {
                        return -1;
                    }
                    else if (x.Point.y < y.Point.y)
                    {
                        return 1;
                    }
                    else
                        return 0;
                }
            }

            #endregion

            /// <summary>
            /// Pairs a hole with the point used to sort it. In the draw handler that point is the
            /// rotated, flattened origin; the end hole appended by the auto mode carries a clone of
            /// its own origin.
            /// </summary>
            internal class SelectedHoleAndPoint
            {
                private gPoint mPoint;
                private bpHole mHole;

                public gPoint Point
                {
                    get { return mPoint; }
                    set { mPoint = value; }
                }

                public bpHole Hole
                {
                    get { return mHole; }
                    set { mHole = value; }
                }

                /// <summary>
                /// Stores both references as given, without copying the point.
                /// </summary>
                public SelectedHoleAndPoint(bpHole hole, gPoint point)
                {
                    mHole = hole;
                    mPoint = point;
                }
            }

            #endregion
            #endregion
        }
    }
