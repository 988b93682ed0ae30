/*
 * Interactive commands that join blast holes with hookup ties in a VectorDraw document. AddWireUp
 * has the user pick a start hole and then drag a rubber-band tie to each next hole, so every
 * accepted pair is tied and the reached hole becomes the next start. AddWireUpAuto takes a start
 * point and, while the user drags toward an end point, doc_OnActionDrawAutoHoleTie builds a
 * corridor of the configured width along the drag, collects the holes in it, sorts them and
 * previews the chain. On the click, AddWireUpAuto ties the holes pairwise in that sorted order.
 * The static fields carry this preview state between the handler and AddWireUpAuto, so the handler
 * only works while AddWireUpAuto has set them up. AddTie wraps each tie in an undo group and rolls
 * it back when the hookup sequences reject it.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Analysis;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Actions;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Constants;
using BLASTPlanSystem.Globals;
using System.Windows.Forms;
using BLASTPlanSystem.Menus;
using VectorDraw.Geometry;
using VectorDraw.Render;
using System.Drawing;

namespace BLASTPlanSystem.Commands
{
    public static class classAddWireUp
    {
        #region Fields

        /// <summary>
        /// Re-entry guard for AddWireUp: while it is true, a further call skips all prompting and
        /// returns false straight away.
        /// </summary>
        private static bool mDoingWireUp = false;
        /// <summary>
        /// Corridor width, copied from AutoHoleTieWidth at the start of each auto round; the draw
        /// handler uses half of it on each side of the drag line.
        /// </summary>
        private static double mAHTSelRectWidth;
        /// <summary>
        /// Scratch selection that the draw handler empties and refills on every preview redraw.
        /// </summary>
        private static vdSelection mAHTSelection;
        /// <summary>
        /// Corridor outline in world coordinates from the latest preview draw; reset to null at the
        /// start of each auto round.
        /// </summary>
        private static gPoints mAHTPolySelectionPoints;
        /// <summary>
        /// Holes from the latest preview, already sorted; after the click AddWireUpAuto ties them
        /// in exactly this order, so the previewed chain is the one that gets built.
        /// </summary>
        private static List<SelectedHoleAndPoint> mAHTSelectedHolesAndPoints = null;
        /// <summary>
        /// Semi-transparent solid blue fill settings, rebuilt at the start of each auto round.
        /// </summary>
        private static vdHatchProperties mAHThatchprops;
        /// <summary>
        /// Base point of the current auto corridor, read by the draw handler; after a successful
        /// batch it takes the end point's value, so the next corridor starts where the last one
        /// ended.
        /// </summary>
        private static gPoint mStartPoint;
        private static gPoint mEndPoint;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Wire Up holes
        /// </summary>
        /// <remarks>return true if new tie made</remarks>
        public static bool AddWireUp(vdDocument doc)
        {
            // Drives the outer loop: it stays true only while each pass ends in a tie whose result
            // is not Error.
            bool TieMade = false;
            if (!mDoingWireUp)
            {
                mDoingWireUp = true;

                bpHole lastholefound = null;

                LayerSaver saver = null;

                // May be null when no drawing window is active, so every cursor change below is
                // guarded by a null check.
                formMDIDrawing BLASTPlanMDIMAcadDoc = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;

                Analysis.HookupResult hr = Analysis.HookupResult.OK;

                if (BLASTPlanMDIMAcadDoc != null)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl, eCursorType.CursorWireUpUngripped);
                }

                // Passed to AddTie, which creates ties through its hookup sequences.
                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject((doc));
                try
                {
                    //is there at least 2 holes in the doc
                    if (classHelperFunctions.DocHasHoles(doc, 2))
                    {
                        //if yes get first hole
                        do
                        {
                            // The start hole is only prompted for on the first pass; later passes
                            // reuse the hole reached by the previous tie, chaining A→B→C.
                            if (lastholefound == null)
                            {
                                doc.Prompt(Properties.Resources.CmdActionHoleTieSelectHoleFrom);

                                lastholefound = classHelperFunctions.SelectHole(doc);

                                doc.Prompt(null);
                            }

                            if (lastholefound != null)
                            {
                                // A new LayerSaver per pass locks every layer except Holes while
                                // the tie target is picked; the finally below puts the saved lock
                                // states back.
                                saver = new LayerSaver(doc);
                                try
                                {
                                    saver.SetAllLayersLockState(LayerSaver.eChangeState.True);
                                    saver.SetLayerLockState(classLayers.eDefaultLayer.Holes, LayerSaver.eChangeState.False);

                                    bpHole holetofind = null;
                                    StatusCode sc = StatusCode.Error;

                                    if (BLASTPlanMDIMAcadDoc != null)
                                    {
                                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl, eCursorType.CursorWireUpGripped);
                                    }

                                    try
                                    {
                                        //tie from first to next holes
                                        do
                                        {
                                            doc.Prompt(Properties.Resources.CmdActionHoleTieSelectHoleTo);
                                            //make tie and find hole to

                                            //create new hole tie
                                            ActionHoleTie aht = new ActionHoleTie((gPoint)lastholefound.Origin.Clone(),
                                                doc.ActiveLayOut);

                                            // The action starts from a clone of the start hole's
                                            // origin, so it holds its own point rather than the
                                            // hole's.
                                            doc.ActionAdd(aht);


                                            // Any status other than OK (for example a cancel) ends
                                            // the inner loop with no target, which also ends the
                                            // wire-up.
                                            sc = aht.WaitToFinish();

                                            if (sc == StatusCode.OK)
                                            {
                                                // The picked world point is converted to pixel
                                                // coordinates and truncated to int, because
                                                // GetEntityFromPoint searches around a screen point
                                                // using the render's pick size.
                                                gPoint gp = doc.World2PixelMatrix.Transform(aht.Value as gPoint);

                                                System.Drawing.Point p = new System.Drawing.Point((int)gp.x, (int)gp.y);
                                                vdFigure fg = doc.ActiveLayOut.GetEntityFromPoint(p, doc.ActiveLayOut.Render.GlobalProperties.PickSize,
                                                    false, vdDocument.LockLayerMethodEnum.None);

                                                if (fg != null)
                                                {
                                                    // A click on a hole or on an initiation point
                                                    // resolves to the hole; any other figure leaves
                                                    // holetofind null, and the loop prompts again.
                                                    if (fg is bpHole)
                                                    {
                                                        holetofind = (bpHole)fg;
                                                    }

                                                    if (fg is bpInitiationPoint)
                                                    {
                                                        holetofind = ((bpInitiationPoint)fg).Hole;
                                                    }
                                                }

                                            }

                                            doc.Prompt(null);

                                            if (sc == StatusCode.OK)
                                            {
                                                if (holetofind != null)
                                                {
                                                    // Picking the start hole again counts as no hit, so
                                                    // a hole is never tied to itself and the user is
                                                    // asked for another target.
                                                    if (holetofind == lastholefound)
                                                    {
                                                        holetofind = null;
                                                    }
                                                }
                                            }

                                            // The rubber-band entity left by the action is erased
                                            // with undo recording disabled, so it leaves no undo
                                            // step; PopEnable in the finally puts the previous
                                            // undo state back.
                                            if (aht.Entity != null)
                                            {
                                                if (!aht.Entity.Deleted)
                                                {
                                                    doc.UndoHistory.PushEnable(false);
                                                    try
                                                    {
                                                        doc.CommandAction.CmdErase(aht.Entity);
                                                    }
                                                    finally
                                                    {
                                                        doc.UndoHistory.PopEnable();
                                                    }
                                                }
                                            }

                                        } 
                                        while (sc == StatusCode.OK && holetofind == null);
                                    }
                                    finally
                                    {
                                        // Restores the gripped cursor set before the pick loop,
                                        // whether the loop ended normally or threw.
                                        if (BLASTPlanMDIMAcadDoc != null)
                                        {
                                            Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl);
                                        }
                                    }

                                    if (holetofind != null)
                                    {
                                        // Only an Error result stops the chain; any other result
                                        // counts as a tie, and the reached hole becomes the next
                                        // start.
                                        hr = AddTie(doc, docSettings, lastholefound, holetofind);

                                        TieMade = !(hr == HookupResult.Error);
                                        lastholefound = holetofind;
                                    }
                                    else
                                    {
                                        TieMade = false;
                                    }

                                }
                                finally
                                {
                                    // Layer lock states are restored after every pass, even when
                                    // tie creation throws.
                                    saver.RestoreLayersState();
                                }

                            }
                            else
                            {
                                // No start hole was picked, so the loop ends.
                                TieMade = false;
                            }
                        }
                        while (TieMade);
                    }
                    else
                    {
                        TieMade = false;
                        // With fewer than two holes there is nothing to tie, so the user is told
                        // and no prompt is shown.
                        MessageBox.Show(Properties.Resources.MessageNotEnoughHolesOnDocument);
                    }

                    // Blast sets are refreshed once after all passes, using the document held by
                    // the active document settings.
                    Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(Globals.ActiveDocumentSettings.DocumentSettings.Document);

                }
                finally
                {
                    // Undoes the ungripped cursor change made at entry; every cursor set in this
                    // method is paired with a restore.
                    if (BLASTPlanMDIMAcadDoc != null)
                    {
                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl);
                    }

                    // Cleared in the finally, so an exception does not leave AddWireUp refusing
                    // every later call.
                    mDoingWireUp = false;
                }
            }
            return TieMade;
        }

        public static bool AddWireUpAuto(vdDocument doc)
        {
            bool TieMade = false;

            if (classHelperFunctions.DocHasHoles(doc, 2))
            {

                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject((doc));

                // Both points are cleared, so each call asks for a fresh start point instead of
                // continuing a previous command's corridor.
                mStartPoint = null;
                mEndPoint = null;

                formMDIDrawing BLASTPlanMDIMAcadDoc = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;

                if (BLASTPlanMDIMAcadDoc != null)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl, eCursorType.CursorWireUpUngripped);
                }

                try
                {
                    do
                    {
                        TieMade = false;

                        if (mStartPoint == null)
                        {
                            doc.Prompt(Properties.Resources.CmdActionAutoHoleTieSelectStartHole);
                            // A result that is not a gPoint becomes null; a null start point skips
                            // the round, leaves TieMade false and ends the loop.
                            mStartPoint = doc.ActionUtility.getUserPoint() as gPoint;
                            doc.Prompt(null);
                        }

                        if (mStartPoint != null)
                        {
                            //AutoTie align and width function selection
                            double sw = Globals.ActiveDocumentSettings.DocumentSettings.AutoHoleTieWidth;

                            doc.Prompt(Properties.Resources.CmdActionAutoHoleTieSelectEndHole);
                            // The flag stays set while the corridor is picked and is cleared in
                            // the finally; holes and initiation points are invalidated on both
                            // sides so they redraw under the flag's current value.
                            docSettings.IsInAutoTieSelect = true;

                            //refresh holes
                            foreach (vdFigure fig in doc.Model.Entities)
                            {
                                if (!fig.Deleted)
                                {
                                    if (fig is bpHole || fig is bpInitiationPoint)
                                        fig.Invalidate();
                                }
                            }
                            doc.Update();

                            try
                            {
                                // Preview state is reset before the handler is attached, because
                                // the handler reads the width, selection and list on every cursor
                                // move.
                                mAHTSelRectWidth = sw;
                                mAHTSelection = new vdSelection();
                                mAHTSelection.SetUnRegisterDocument(doc);
                                mAHTPolySelectionPoints = null;
                                // A fresh list means that if no preview is ever drawn, the click
                                // finds zero holes and makes no ties.
                                mAHTSelectedHolesAndPoints = new List<SelectedHoleAndPoint>();

                                mAHThatchprops = new vdHatchProperties();
                                mAHThatchprops.SetUnRegisterDocument(doc);
                                mAHThatchprops.FillMode = VdConstFill.VdFillModeSolid;
                                mAHThatchprops.FillColor = new vdColor(Color.Blue);
                                mAHThatchprops.FillColor.AlphaBlending = 50;


                                // The handler is attached only around the end-point pick and
                                // detached in the matching finally, so other actions never draw
                                // the corridor.
                                doc.OnActionDraw += new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);


                                try
                                {
                                    if (BLASTPlanMDIMAcadDoc != null)
                                    {
                                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl, eCursorType.CursorWireUpGripped);
                                    }
                                    try
                                    {
                                        // While this pick runs, the handler rebuilds the corridor
                                        // and the sorted hole list on each redraw, relative to
                                        // mStartPoint.
                                        mEndPoint = doc.ActionUtility.getUserRefPoint(mStartPoint) as gPoint;
                                    }
                                    finally
                                    {
                                        if (BLASTPlanMDIMAcadDoc != null)
                                        {
                                            Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl);
                                        }
                                    }

                                    //ok mousedown, so selection taken
                                    if (mEndPoint != null)
                                    {
                                        // Uses the list from the last preview draw; nothing is
                                        // recomputed from mEndPoint.
                                        if (mAHTSelectedHolesAndPoints.Count>0)
                                        {
                                            //and not an empty selection
                                            //create ties in selection
                                            bpHole startHole;

                                            // The first sorted hole starts the chain and each tie
                                            // runs from the previous hole to the next, so four
                                            // holes give three ties: 0→1, 1→2, 2→3.
                                            startHole = mAHTSelectedHolesAndPoints[0].Hole;

                                            // Opens an outer undo group named AUTOHOLETIE around
                                            // the batch; each AddTie call opens and closes its own
                                            // group inside it.
                                            doc.UndoHistory.StoreUndoGroup(true, "AUTOHOLETIE");

                                            int i;
                                            for (i = 1; i < mAHTSelectedHolesAndPoints.Count; i++)
                                            {
                                                bpHole endHole;

                                                endHole = mAHTSelectedHolesAndPoints[i].Hole;

                                                HookupResult hr = AddTie(doc, docSettings, startHole, endHole);

                                                if (hr == HookupResult.Error)
                                                {
                                                    TieMade = false;
                                                    // The first Error stops the batch and leaves the
                                                    // remaining holes untied; i then stays below Count,
                                                    // so this round ends the command.
                                                    break;
                                                }

                                                startHole = endHole;
                                            }

                                            doc.UndoHistory.StoreUndoGroup(false);

                                            doc.Redraw(true);

                                            // The end point becomes the next round's start point,
                                            // so a further drag continues from it.
                                            mStartPoint = mEndPoint;

                                            // True only when the loop ran to the end; for example,
                                            // four holes with no error leave i at 4. A single
                                            // selected hole runs no iterations but still gives 1
                                            // == 1, so the command goes on with another round.
                                            TieMade = (i == mAHTSelectedHolesAndPoints.Count);
                                        }

                                    }

                                }
                                finally
                                {
                                    // Removing with a new delegate instance works because
                                    // delegates compare equal by target and method.
                                    doc.OnActionDraw -= new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);
                                }

                            }
                            finally
                            {
                                doc.Prompt(null);
                                // Runs even if the pick or a tie throws, so the flag never stays
                                // set and holes redraw normally.
                                docSettings.IsInAutoTieSelect = false;
                                //refresh holes
                                foreach (vdFigure fig in doc.Model.Entities)
                                {
                                    if (!fig.Deleted)
                                    {
                                        if (fig is bpHole)
                                            ((fig as bpHole)).Invalidate();
                                    }
                                }
                                doc.Update();

                                doc.Redraw(false);
                            }

                        }

                    } while (TieMade);
                }
                finally
                {
                    if (BLASTPlanMDIMAcadDoc != null)
                    {
                        // Undoes the ungripped cursor change made before the loop.
                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(BLASTPlanMDIMAcadDoc.vdScrollableControlBase.BaseControl);
                    }
                }

                // Blast sets are refreshed once after all rounds have ended.
                Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(doc);
            }
            else
            {
                TieMade = false;
                MessageBox.Show(Properties.Resources.MessageNotEnoughHolesOnDocument);
            }

            return TieMade;
        }

        /// <summary>
        /// Creates one hookup tie from HoleFrom to HoleTo and returns the hookup sequences' verdict
        /// on it. The tie is added while undo recording is on, so the group captures the add, and
        /// its properties are set with recording off. Any result other than OK undoes the group,
        /// which removes the tie, and clears redo so it cannot come back. An exception is shown to
        /// the user and reported as Error, so both callers stop.
        /// </summary>
        private static HookupResult AddTie(vdDocument doc, bpDocumentSettings docSettings, bpHole HoleFrom, bpHole HoleTo)
        {
        
                // Forces undo recording on, even if the caller had it off; the PopEnable in the
                // outer finally puts the caller's state back.
                doc.UndoHistory.PushEnable(true);

                doc.UndoHistory.StoreUndoGroup(true, "ADDHOLETIE");

                HookupResult hr = HookupResult.OK;

            try
            {
                try
                {

                    bpHoleTie aht = new bpHoleTie();

                    aht.SetUnRegisterDocument(doc);
                    aht.InitializeProperties();
                    aht.setDocumentDefaults();

                    // Added while recording, so undoing the group removes the tie again.
                    doc.ActiveLayOut.Entities.AddItem(aht);

                    // Recording is off here, so only the add above is in the undo group.
                    doc.UndoHistory.PushEnable(false);
                    try
                    {
                        //get firstholetied
                        aht.HoleHandleStart = HoleFrom.Handle;

                        //find hole 
                        aht.HoleHandleEnd = HoleTo.Handle;

                        aht.Transformby(doc.User2WorldMatrix);

                        //draw tie
                        aht.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.Hookup.ToString());

                        // Marks the tie as a hookup; TraceBackFromAttachedTie only follows ties
                        // with this flag set. The product ids below are cleared to empty strings.
                        aht.IsHookup = true;
                        aht.ProductData.ProductRangeId = "";
                        aht.ProductData.ProductTypeId = "";
                        aht.ProductData.ProductId = "";

                        // CreateTie's result decides whether the tie is kept or rolled back below.
                        hr = docSettings.HookupSequences.CreateTie(aht);
                    }
                    finally
                    {
                        doc.UndoHistory.PopEnable();
                    }

                    // The group is closed before any undo, so Undo reverts the whole group,
                    // including the add.
                    doc.UndoHistory.StoreUndoGroup(false);

                    if (!(hr == HookupResult.OK))
                    {
                        // Any result other than OK is rolled back here, while the callers stop
                        // only on Error.
                        doc.UndoHistory.Undo();
                        doc.UndoHistory.ClearRedoStack();
                    }
                    else
                    {
                        // On success the new tie is drawn at once.
                        doc.ActionDrawFigure(aht);
                    }

                }
                catch (Exception ex)
                {
                    // The group is closed and undone here as well, so a failed tie leaves nothing
                    // in the layout; the result becomes Error.
                    doc.UndoHistory.StoreUndoGroup(false);
                    doc.UndoHistory.Undo();
                    doc.UndoHistory.ClearRedoStack();
                    MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    hr = HookupResult.Error;
                }
            }
            finally
            {
                doc.UndoHistory.PopEnable();
            }
            return hr;
        }

        /// <summary>
        /// Walks a chain of hookup ties from HoleFrom and reports whether it reaches testHole. For
        /// each live hookup tie other than lastTie, if either end is HoleFrom, it matches when the
        /// other end is testHole, and otherwise it recurses from the other end with that tie as
        /// lastTie. For example, with ties A–B and B–C, testing C from A finds A–B, recurses from B
        /// past A–B, finds B–C and matches.
        /// </summary>
        private static bool TraceBackFromAttachedTie(vdDocument doc, bpHole HoleFrom, bpHole testHole, bpHoleTie lastTie)
        {
            bool matched = false;

            foreach (vdFigure fig in doc.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHoleTie)
                    {
                        bpHoleTie tie = (fig as bpHoleTie);
                        // Skipping the tie just walked keeps the walk from stepping straight back
                        // along it.
                        if (lastTie == null || tie != lastTie)
                        {
                            if (tie.IsHookup)
                            {
                                if ((tie.HoleStart.Handle == HoleFrom.Handle))
                                {
                                    if (tie.HoleEnd.Handle == testHole.Handle)
                                    {
                                        matched = true;
                                        break;
                                    }
                                    else
                                    {
                                        matched = TraceBackFromAttachedTie(doc, tie.HoleEnd, testHole, tie);
                                        // The break means only the first tie attached to HoleFrom
                                        // is followed; other branches at that hole are never
                                        // tried.
                                        break;
                                    }
                                }
                                else if (tie.HoleEnd.Handle == HoleFrom.Handle)
                                {
                                    if (tie.HoleStart.Handle == testHole.Handle)
                                    {
                                        matched = true;
                                        break;
                                    }
                                    else
                                    {
                                        matched = TraceBackFromAttachedTie(doc, tie.HoleStart, testHole, tie);
                                        break;
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return matched;
        }

        /// <summary>
        /// Maps the corridor outline, which is built along local +y from the origin, onto
        /// startPoint. The vector given to ApplyECS2WCS is perpendicular to start→end in the XY
        /// plane: start (0,0) and end (0,10) give (10,0,0).
        /// </summary>
        private static Matrix RectECSMatrix(gPoint startPoint, gPoint endPoint, double width, double length)
        {
            Matrix matrix = new Matrix();

            matrix.ApplyECS2WCS(new Vector(), new Vector(endPoint.y - startPoint.y, startPoint.x - endPoint.x, 0));

            matrix.TranslateMatrix(startPoint);

            return matrix;
        }

        /// <summary>
        /// The vector is built from 2π − angle, which is the drag angle negated; the draw handler
        /// applies this matrix to hole origins before sorting them.
        /// </summary>
        private static Matrix PointsECSMatrix(double angle)
        {
            Matrix matrix = new Matrix();

            matrix.ApplyECS2WCS(new Vector(), new Vector((2 * Math.PI) - angle));

            return matrix;
        }

        /// <summary>
        /// Preview handler, attached only while AddWireUpAuto waits for the end point, and it
        /// reacts only to point-pick actions. On each redraw it snaps to the hole nearest
        /// mStartPoint, builds a corridor toward the cursor and collects the holes inside it. It
        /// then sorts them in the rotated frame, stores them in mAHTSelectedHolesAndPoints, and
        /// draws an arrow plus a polyline through them into the action's render only. It needs
        /// mStartPoint to be non-null.
        /// </summary>
        private static void doc_OnActionDrawAutoHoleTie(object sender, object action, bool isHideMode, ref bool cancel)
        {
            if (action is ActionGetPoint)
            {
                vdDocument doc;

                doc = sender as vdDocument;

                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

                BaseAction ba = (action as BaseAction);

                gPoint basep;

                basep = mStartPoint;

                // z is dropped, so the angle and projections below are purely 2D.
                gPoint orthoStart = new gPoint(mStartPoint.x, mStartPoint.y, 0);

                gPoint orthop;

                // The action's OrthoPoint is used as the free end of the corridor.
                orthop = ba.OrthoPoint;

                //draw line first.

                double a = VectorDraw.Geometry.Globals.GetAngle(orthoStart, orthop);

                Matrix matrix;

                matrix = PointsECSMatrix(a);

                // Linear scan for the live hole nearest the start point; on equal distances the
                // first one found is kept, so a start click off any hole still snaps to a hole.
                double closestholedistancesofarFrom = double.MaxValue;


                bpHole hf = null;

                foreach (vdFigure fig in doc.Model.Entities)
                {
                    if (fig is bpHole && !fig.Deleted)
                    {
                        double d = (fig as bpHole).Origin.Distance2D(basep);
                        if (d < closestholedistancesofarFrom)
                        {
                            closestholedistancesofarFrom = d;
                            hf = (bpHole)fig;
                        }
                    }
                }

                if (hf != null)
                {
                    // v points from the start to the nearest hole and v2 from the start to the
                    // cursor; orthoStart is then moved along v2 by their dot product, so the
                    // corridor base depends on where that hole lies along the drag.
                    Vector v = new Vector((new gPoint(hf.Origin.x, hf.Origin.y)) - orthoStart);
                    Vector v2 = new Vector(orthoStart, orthop);

                    double dot = v.Dot(v2);

                    orthoStart += (dot*((gPoint)v2));


                    // LFOff holds two points only so that its Length() gives the corridor length.
                    gPoints LFOff = new gPoints();
                    LFOff.Add(orthoStart);
                    LFOff.Add(orthop);
                    gPoints holePoints = new gPoints();
                    // Closed local outline with the first point repeated: x runs ±width/2 and y
                    // runs from 0 to length + width/2, reaching half a width past the cursor. For
                    // width 4 and length 10, x is ±2 and y runs 0 to 12.
                    holePoints.Add(new gPoint(mAHTSelRectWidth / 2, 0));
                    holePoints.Add(new gPoint(-(mAHTSelRectWidth / 2), 0));
                    holePoints.Add(new gPoint(-(mAHTSelRectWidth / 2), (LFOff.Length() + (mAHTSelRectWidth / 2))));
                    holePoints.Add(new gPoint((mAHTSelRectWidth / 2), (LFOff.Length() + (mAHTSelRectWidth / 2))));
                    holePoints.Add(new gPoint((mAHTSelRectWidth / 2), 0));
                    // Transforms the outline in place into world coordinates along the drag.
                    RectECSMatrix(orthoStart, orthop, mAHTSelRectWidth, LFOff.Length()).Transform(holePoints);

                    mAHTPolySelectionPoints = (gPoints)holePoints.Clone();

                    // The arrow runs from the unshifted start point to the cursor and is sized to
                    // the largest hole's diameter times the global radius scale factor; it is only
                    // drawn into the action's render, never added to the document.
                    bpArrowLine al = new bpArrowLine();
                    al.SetUnRegisterDocument(doc);
                    al.setDocumentDefaults();
                    al.StartPoint = basep;
                    al.EndPoint = orthop;
                    al.arrowSize = (docSettings.LargestHoleRadius * 2) * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                    al.PenColor.SystemColor = Color.White;
                    al.PenColor.IsForGround = true;
                    al.Draw(ba.Render);

                    gPoints selGp = (gPoints)holePoints.Clone();
                    
                    // The outline and each hole origin are both taken to view coordinates, so the
                    // inside test compares like with like.
                    doc.World2ViewMatrix.Transform(selGp);

                    // The nearest hole is put in first whether or not it lies in the corridor,
                    // which makes it lead the selection; holes inside are then added with
                    // Nochecking.
                    mAHTSelection.RemoveAll();
                    mAHTSelection.AddItem(hf, true, vdSelection.AddItemCheck.Nochecking);

                    foreach (vdFigure fig in doc.Model.Entities)
                    {
                        bpHole holewald;

                        holewald = fig as bpHole;

                        if (holewald != null)
                        {
                            if ((!fig.Deleted) && (selGp.IsPointInside(doc.World2ViewMatrix.Transform(holewald.Origin))))
                            {
                                     mAHTSelection.AddItem(holewald, true, vdSelection.AddItemCheck.Nochecking);
                            }
                        }
                    }

                    if (mAHTSelection.Count > 0)
                    {
                        gPoints holesattfect = new gPoints();

                        int j;

                        for (j = 0; j < mAHTSelection.Count; j++)
                        {
                            holesattfect.Add(new gPoint((mAHTSelection[j] as bpHole).Origin.x, (mAHTSelection[j] as bpHole).Origin.y));
                        }

                        // Holes are rotated into the drag's frame only for sorting; the stored
                        // pairs keep the real hole alongside its rotated point.
                        matrix.Transform(holesattfect);

                        mAHTSelectedHolesAndPoints.Clear();

                        for (j = 0; j < mAHTSelection.Count; j++)
                        {
                            mAHTSelectedHolesAndPoints.Add(new SelectedHoleAndPoint((bpHole)mAHTSelection[j], new gPoint(holesattfect[j].x, holesattfect[j].y)));
                        }

                        // For drag angles up to π the sort is x then y ascending; above π, y is
                        // descending for equal x. The resulting order is the tie order
                        // AddWireUpAuto uses.
                        if (a <= Math.PI)
                        {
                            mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXY);
                        }
                        else
                        {
                            mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXReversedY);
                        }


                        // A polyline through the sorted origins previews the order in which the
                        // ties will be made.
                        gPoints newpoints = new gPoints();

                        for (j = 0; j < mAHTSelectedHolesAndPoints.Count; j++)
                        {
                            newpoints.Add((gPoint)mAHTSelectedHolesAndPoints[j].Hole.Origin.Clone());
                        }

                        // draw polylines on screen

                        vdPolyline pl = new vdPolyline();
                        pl.SetUnRegisterDocument(doc);
                        pl.setDocumentDefaults();

                        pl.VertexList.AddRange(newpoints);
                        pl.PenColor.IsForGround = true;

                        // Drawn into the action's render only, so the preview is never stored in
                        // the document.
                        pl.Draw(ba.Render);
                    }
                }
            }
        }

        /// <summary>
        /// Orders by Point.x ascending, then Point.y ascending, and returns 0 only when both are
        /// equal: (1,5) sorts before (2,0), and (1,2) before (1,5).
        /// </summary>
        private static int SelectedHoleAndPointCompareNormalXY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
        {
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
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Orders by Point.x ascending, then Point.y descending: (1,5) sorts before (1,2), while
        /// (1,9) still sorts after (0,0).
        /// </summary>
        private static int SelectedHoleAndPointCompareNormalXReversedY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
        {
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
                if (x.Point.y > y.Point.y)
                {
                    return -1;
                }
                else if (x.Point.y < y.Point.y)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion Methods

        /// <summary>
        /// Pairs a selected hole with its origin in the drag's rotated frame; Point is the sort key
        /// and Hole is what gets tied.
        /// </summary>
        internal class SelectedHoleAndPoint
        {
            #region Fields

            private gPoint mPoint;
            private bpHole mHole;

            #endregion Fields

            #region Properties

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

            #endregion Properties

            #region Constructors

            public SelectedHoleAndPoint(bpHole hole, gPoint point)
            {
                mHole = hole;
                mPoint = point;
            }

            #endregion Constructors
        }
    }
}
