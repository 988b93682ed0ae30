using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Globals;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Render;
using System.Drawing;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Commands
{
    public static class classAddHoleTie
    {
        private static bool mDoingHoleTie = false;
        private static List<SelectedHoleAndPoint> mAHTSelectedHolesAndPoints = null;
        private static double mAHTSelRectWidth;
        private static gPoint mAHTSelectionStartPoint;
        private static BLASTPlanSystem.DrawingObjects.bpHole mAutoTieStartHole = null;
        private static BLASTPlanSystem.DrawingObjects.bpHole mAutoTieEndHole = null;
        private static vdSelection mAHTSelection;
        private static gPoints mAHTPolySelectionPoints;
        private static vdHatchProperties mAHThatchprops;

        public static bool AddHoleTie(vdDocument doc)
        {
            bool success = false;

            // ensure a HoleTie intent has been previously selected. could do this inside tool, but 
            // would take a while for pointer to get there, and could block PR#284, so better to do it here.
            if (BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.HasSelectedProduct == true)
            {
                // don't allow double-click over, it will cause two to be built
                if (mDoingHoleTie == false)
                {
                    mDoingHoleTie = true;

                    formMDIDrawing f = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (f != null)
                    {
                        ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(f.vdScrollableControlBase.BaseControl, eCursorType.CursorTieNotConnected);
                    }
                    try
                    {
                        // do we have enough holes to proceed
                        if (classHelperFunctions.DocHasHoles(doc, 2) == true)
                        {
                            BLASTPlanSystem.DrawingObjects.bpHole bpHoleFrom = null;

                            do
                            {
                                // select HoleFrom
                                if (bpHoleFrom == null)
                                {
                                    doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionHoleTieSelectHoleFrom);

                                    // pick HoleFrom
                                    bpHoleFrom = classHelperFunctions.SelectHole(doc);

                                    doc.Prompt(null);
                                }

                                // select HoleTo
                                if (bpHoleFrom != null)
                                {
                                    // use layer saver to temporarily lock layers, so we only get to pick holes
                                    // it will restore lock states when done
                                    LayerSaver ls = new LayerSaver(doc);
                                    try
                                    {
                                        ls.SetAllLayersLockState(LayerSaver.eChangeState.True);
                                        ls.SetLayerLockState(classLayers.eDefaultLayer.Holes, LayerSaver.eChangeState.False);

                                        BLASTPlanSystem.DrawingObjects.bpHole bpHoleTo = null;
                                        StatusCode code = StatusCode.Cancel;

                                        // Change to next cursor while inside the do..while loop, so first one still around for last flash at end of do..while loop
                                        // for some reason, this is only required here
                                        if (f != null)
                                        {
                                            ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(f.vdScrollableControlBase.BaseControl, eCursorType.CursorTieConnectedAtHead);
                                        }
                                        try
                                        {
                                            do
                                            {
                                                doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionHoleTieSelectHoleTo);

                                                ActionHoleTie actionHoleTo = new ActionHoleTie((gPoint)bpHoleFrom.Origin.Clone(), doc.ActiveLayOut);
                                                doc.ActionAdd(actionHoleTo);
                                                code = actionHoleTo.WaitToFinish();

                                                if (code == StatusCode.Ok)
                                                {
                                                    gPoint p = doc.World2PixelMatrix.Transform(actionHoleTo.Value as gPoint);
                                                    System.Drawing.Point p2 = new System.Drawing.Point((int)p.x, (int)p.y);
                                                    vdFigure picked = doc.ActiveLayOut.GetEntityFromPoint(p2, doc.ActiveLayOut.Render.GlobalProperties.PickSize, false);
                                                    if (picked != null)
                                                    {
                                                        if (picked is bpHole) { bpHoleTo = (bpHole)picked; }
                                                        if (picked is bpInitiationPoint) { bpHoleTo = ((bpInitiationPoint)picked).Hole; }
                                                    }
                                                }

                                                doc.Prompt(null);

                                                // if "Enter", will get 'Ok' here, and bpHoleTo will be null
                                                if (code == StatusCode.Ok && bpHoleTo != null)
                                                {
                                                    // if HoleTo same as HoleFrom, really should restart without losing HoleFrom
                                                    if (bpHoleTo == bpHoleFrom)
                                                    {
                                                        bpHoleTo = null;
                                                    }
                                                }

                                                // delete the ActionHoleTie entity we added - can't have two vdActions in progress, so need to add/remove to get two actions
                                                if (actionHoleTo.Entity != null && ((vdPrimary)actionHoleTo.Entity).Deleted == false)
                                                {
                                                    doc.UndoHistory.PushEnable(false);
                                                    try
                                                    {
                                                        doc.CommandAction.CmdErase(actionHoleTo.Entity);
                                                    }
                                                    finally
                                                    {
                                                        doc.UndoHistory.PopEnable();
                                                    }
                                                }

                                                // if HoleTo was now not chosen because it didn't snap to any hole, need to start the process again
                                            }
                                            while (code == StatusCode.Ok && bpHoleTo == null); // keep doing when Enter pressed (bpHoleTo == null)
                                        }
                                        finally
                                        {
                                            if (f != null)
                                            {
                                                // restore cursor - doing it in here, so first one will still be around for last bit
                                                ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(f.vdScrollableControlBase.BaseControl);
                                            }
                                        }

                                        if (bpHoleTo != null)
                                        {
                                            // starting from version 7.0.173, we are collecting multiple actions into a single undo/redo action set, so need to start that up,
                                            // before adding entities that need to be so collected. If we have entity changes added outside of the undo action set, they do
                                            // not get properly undone. So we need to do this now the ActionHoleTie command is finished. PR#788.
                                            doc.UndoHistory.StoreUndoGroup(true, "ADDHOLETIE");
                                            try
                                            {
                                                FindAndRemoveExistingHoleTie(doc, bpHoleFrom, bpHoleTo);

                                                // create a holetie from the collected points
                                                bpHoleTie holeTie = new bpHoleTie();
                                                holeTie.SetUnRegisterDocument(doc);
                                                holeTie.InitializeProperties();
                                                holeTie.setDocumentDefaults();

                                                doc.ActiveLayOut.Entities.AddItem(holeTie);

                                                doc.UndoHistory.PushEnable(false);
                                                try
                                                {
                                                    // set Holetie entity defaults
                                                    holeTie.HoleHandleStart = bpHoleFrom.Handle;
                                                    holeTie.HoleHandleEnd = bpHoleTo.Handle;

                                                    // these points are passed returned relative to the model space, LR specific
                                                    // need to transform them accordingly
                                                    holeTie.Transformby(doc.User2WorldMatrix);

                                                    // start out in the swtichable state - PR#381 (c)
                                                    // PR#206
                                                    holeTie.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.HoleTies.ToString());

                                                    if (BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.HasSelectedProduct == true)
                                                    {
                                                        holeTie.ProductData.ProductRangeId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductRangeId;
                                                        holeTie.ProductData.ProductTypeId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductTypeId;
                                                        holeTie.ProductData.ProductId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductId;
                                                    }
                                                }
                                                finally
                                                {
                                                    doc.UndoHistory.PopEnable();
                                                }

                                                // need this to ensure command adds holetie to intermediate lists, causes elec recalc
                                                doc.ActionDrawFigure(holeTie);

                                            }
                                            finally
                                            {
                                                // finish off undo action sets, which must be done after all the entities are added. If this function
                                                // crashes out on us for whatever reason, undo const, subsequently all undo's won't work.
                                                doc.UndoHistory.StoreUndoGroup(false);
                                            }

                                            // indicate that we managed to draw at least one tie
                                            success = true;

                                            // start again from Hole To, as Hold From for new tie
                                            bpHoleFrom = bpHoleTo;
                                        }
                                        else
                                        {
                                            // we errored out
                                            success = false;
                                        }
                                    }
                                    finally
                                    {
                                        ls.RestoreLayersState();
                                    }
                                }
                                else
                                {
                                    success = false;
                                }
                            }
                            while (success == true);
                        }
                        else
                        {
                            success = false;
                            System.Windows.Forms.MessageBox.Show(BLASTPlanSystem.Properties.Resources.MessageNotEnoughHolesOnDocument);
                        }

                        // refresh blast sets list, PR#284/1
                        ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);

                        // need to do a licensed mode electronic recalc
                        ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);
                    }
                    finally
                    {
                        if (f != null)
                        {
                            ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(f.vdScrollableControlBase.BaseControl);
                        }

                        mDoingHoleTie = false;
                    }
                }
            }
            else
            {   // they haven't picked a product, so remind them
                System.Windows.Forms.MessageBox.Show(BLASTPlanSystem.Properties.Resources.AddHoleTieCmdSelectProductWarnMsg);
            }

            return success;
        }


        public static bool AddHoleTieAuto(vdDocument doc)
        {
            bool success = false;

            // ensure a HoleTie intent has been previously selected. could do this inside tool, but 
            // would take a while for pointer to get there, and could block PR#284, so better to do it here.
            if (BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.HasSelectedProduct == true)
            {
                bpDocumentSettings ds = bpDocumentSettings.GetDocumentSettingsObject(doc);

                // do we have enough holes to proceed
                if (classHelperFunctions.DocHasHoles(doc, 2) == true)
                {
                    BLASTPlanSystem.DrawingObjects.bpHole holeOne = null;

                    formMDIDrawing f = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (f != null)
                    {
                        ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(f.vdScrollableControlBase.BaseControl, eCursorType.CursorTieNotConnected);
                    }
                    try
                    {
                        do
                        {
                            success = false;
                            doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionAutoHoleTieSelectStartHole);

                            holeOne = classHelperFunctions.SelectHole(doc);

                            doc.Prompt(null);

                            if (holeOne != null)
                            {
                                mAutoTieStartHole = holeOne;
                                mAutoTieEndHole = null;

                                double sel_rect_width = ActiveDocumentSettings.DocumentSettings.AutoHoleTieWidth;

                                mAHTSelectionStartPoint = (gPoint)holeOne.Origin.Clone();

                                doc.Prompt(BLASTPlanSystem.Properties.Resources.CmdActionAutoHoleTieSelectEndHole);
                                ds.IsInAutoTieSelect = true;

                                // start out by highlighting all holes
                                foreach (vdFigure figure in doc.Model.Entities)
                                {
                                    if (figure.Deleted == false && (figure is bpHole || figure is bpInitiationPoint))
                                    {
                                        figure.Invalidate();
                                    }
                                }
                                doc.Update();

                                try
                                {
                                    // cache some of the startup
                                    mAHTSelRectWidth = sel_rect_width;

                                    // create global selection set used in callback below
                                    mAHTSelection = new vdSelection();
                                    mAHTSelection.SetUnRegisterDocument(doc);
                                    mAHTPolySelectionPoints = null;

                                    mAHTSelectedHolesAndPoints = new List<SelectedHoleAndPoint>();

                                    // shading used in callback below
                                    mAHThatchprops = new vdHatchProperties();
                                    mAHThatchprops.SetUnRegisterDocument(doc);
                                    mAHThatchprops.FillMode = VdConstFill.VdFillModeSolid;
                                    mAHThatchprops.FillColor = new vdColor(Color.Blue);
                                    mAHThatchprops.FillColor.AlphaBlending = 50;

                                    doc.OnActionDraw += new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);
                                    try
                                    {
                                        BLASTPlanSystem.DrawingObjects.bpHole holeTwo = null;

                                        // Change to next cursor while inside the do..while loop, so first one still around for last flash at end of do..while loop
                                        // for some reason, this is only required here
                                        if (f != null)
                                        {
                                            ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(f.vdScrollableControlBase.BaseControl, eCursorType.CursorTieConnectedAtHead);
                                        }
                                        try
                                        {
                                            StatusCode code = StatusCode.Cancel;

                                            do
                                            {
                                                holeTwo = classHelperFunctions.SelectHole(doc);

                                                if (holeTwo != null)
                                                {
                                                    if (holeTwo == holeOne)
                                                    {
                                                        // back them off, so we don't try and act on the (null) results
                                                        holeTwo = null;
                                                    }
                                                    else
                                                    {
                                                        // at this point, we have a first hole and a second hole. so generate the 
                                                        // rectangle between them, and get the selection, do line between each pair selected
                                                        mAutoTieEndHole = holeTwo;
                                                    }

                                                    code = StatusCode.Ok;
                                                }
                                                else
                                                {
                                                    code = StatusCode.Error;
                                                }

                                                // if HoleTo was now not chosen because it didn't snap to any hole, need to start the process again
                                            }
                                            while (code == StatusCode.Ok && holeTwo == null); // keep doing when Enter pressed (holeTwo == null)
                                        }
                                        finally
                                        {
                                            if (f != null)
                                            {
                                                // restore cursor - doing it in here, so first one will still be around for last bit
                                                ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(f.vdScrollableControlBase.BaseControl);
                                            }
                                        }

                                        if (holeTwo != null && mAHTSelectedHolesAndPoints.Count > 0)
                                        {
                                            BLASTPlanSystem.DrawingObjects.bpHole holeFrom = mAHTSelectedHolesAndPoints[0].Hole;

                                            // starting from version 7.0.173, we are collecting multiple actions into a single undo/redo action set, so need to start that up,
                                            // before adding entities that need to be so collected. If we have entity changes added outside of the undo action set, they do
                                            // not get properly undone. So we need to do this now the ActionHoleTie command is finished. PR#788.
                                            doc.UndoHistory.StoreUndoGroup(true, "AUTOHOLETIE");
                                            try
                                            {

                                                // Rev 5.0.432 of AHT, need to check if the second hole was passed by in the selection.
                                                //  This means we included it in the loop below, so wouldn't include it if we added it
                                                //  after the loop. This can't be just an optimization for some nice behaviour anymore,
                                                //  as it was before holetie direction changes, as now it creates blastsets off to the wrong holes.
                                                Boolean passedHoleTwo = false;
                                                for (int ix = 1; ix < mAHTSelectedHolesAndPoints.Count; ix++)
                                                {
                                                    if (mAHTSelectedHolesAndPoints[ix].Hole == holeTwo)
                                                    {
                                                        passedHoleTwo = true;
                                                        break;
                                                    }
                                                }

                                                if (passedHoleTwo == false)
                                                {
                                                    SelectedHoleAndPoint hole = new SelectedHoleAndPoint(holeTwo, (gPoint)holeTwo.Origin.Clone());
                                                    mAHTSelectedHolesAndPoints.Add(hole);
                                                }

                                                // build a polyline from the collected points. Need to skip the first holes in the list, as they are
                                                // links to the preceeding hole, and appending the same handles causes problems in BLASTSets and elsewhere.
                                                for (int i = 1; i < mAHTSelectedHolesAndPoints.Count; i++)
                                                {
                                                    BLASTPlanSystem.DrawingObjects.bpHole holeTo = mAHTSelectedHolesAndPoints[i].Hole;

                                                    FindAndRemoveExistingHoleTie(doc, holeFrom, holeTo);

                                                    // create a holetie from the collected points
                                                    bpHoleTie holeTie = new bpHoleTie();
                                                    holeTie.InitializeProperties();
                                                    holeTie.SetUnRegisterDocument(doc);
                                                    holeTie.setDocumentDefaults();

                                                    doc.ActiveLayOut.Entities.AddItem(holeTie);

                                                    doc.UndoHistory.PushEnable(false);
                                                    try
                                                    {
                                                        // set Holetie entity defaults
                                                        holeTie.HoleHandleStart = holeFrom.Handle;
                                                        holeTie.HoleHandleEnd = holeTo.Handle;

                                                        // these points are passed returned relative to the model space, LR specific
                                                        // need to transform them accordingly
                                                        holeTie.Transformby(doc.User2WorldMatrix);

                                                        // start out in the swtichable state - PR#381 (c)
                                                        // PR#206
                                                        holeTie.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.HoleTies.ToString());

                                                        if (BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.HasSelectedProduct == true)
                                                        {
                                                            holeTie.ProductData.ProductRangeId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductRangeId;
                                                            holeTie.ProductData.ProductTypeId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductTypeId;
                                                            holeTie.ProductData.ProductId = BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.SelectedProductId;
                                                        }

                                                        holeFrom = holeTo;
                                                    }
                                                    finally
                                                    {
                                                        doc.UndoHistory.PopEnable();
                                                    }

                                                    // need this to ensure command adds holetie to intermediate lists, causes elec recalc
                                                    doc.ActionDrawFigure(holeTie);
                                                }

                                            }
                                            finally
                                            {
                                                // finish off undo action sets, which must be done after all the entities are added. If this function
                                                // crashes out on us for whatever reason, undo const, subsequently all undo's won't work.
                                                doc.UndoHistory.StoreUndoGroup(false);
                                            }

                                            doc.Redraw(true);

                                            // indicate that we managed to draw at least one tie
                                            success = true;
                                        }
                                    }
                                    finally
                                    {
                                        doc.OnActionDraw -= new vdDocument.ActionDrawEventHandler(doc_OnActionDrawAutoHoleTie);
                                    }
                                }
                                finally
                                {
                                    doc.Prompt(null);
                                    ds.IsInAutoTieSelect = false;

                                    // re-highlight holes again
                                    foreach (vdFigure figure in doc.Model.Entities)
                                    {
                                        if (figure.Deleted == false && (figure is bpHole))
                                        {
                                            (figure as bpHole).Invalidate();
                                        }
                                    }

                                    doc.Update();
                                    doc.Redraw(false);
                                }
                            }
                        }
                        while (success == true && holeOne != null);
                    }

                    finally
                    {
                        if (f != null)
                        {
                            ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(f.vdScrollableControlBase.BaseControl);
                        }
                    }


                    // need to do a licensed mode electronic recalc
                    ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);

                    // refresh blast sets list, PR#284/1
                    ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                }
                else
                {
                    success = false;
                    System.Windows.Forms.MessageBox.Show(BLASTPlanSystem.Properties.Resources.MessageNotEnoughHolesOnDocument);
                }
            }
            else
            {   // they haven't picked a product, so remind them
                System.Windows.Forms.MessageBox.Show(BLASTPlanSystem.Properties.Resources.AddHoleTieCmdSelectProductWarnMsg);
            }

            return success;
        }

        private static Matrix RectECSMatrix(gPoint startPoint, gPoint endPoint, double width, double length)
        {
            Matrix xWorld = new Matrix();

            xWorld.ApplyECS2WCS
                (new Vector(),
                new Vector((endPoint.y - startPoint.y), (startPoint.x - endPoint.x), 0));

            xWorld.TranslateMatrix(startPoint);

            return xWorld;
        }

        private static Matrix PointsECSMatrix(gPoint startPoint, gPoint endPoint, double width, double length, double angle)
        {
            Matrix xWorld = new Matrix();

            xWorld.ApplyECS2WCS
                (new Vector(),
                new Vector((Math.PI * 2) - angle));

            return xWorld;
        }


        // callback to preview the tie direction and the holes selected along it
        private static void doc_OnActionDrawAutoHoleTie(object sender, object action, bool isHideMode, ref bool cancel)
        {
            if (action is ActionGetPoint)
            {
                vdDocument doc = sender as vdDocument;
                bpDocumentSettings ds = bpDocumentSettings.GetDocumentSettingsObject(doc);
                BaseAction ab = action as BaseAction;

                // need top transform whole rectangle we draw, so all the points are in angle-correct directions

                // setup variables needed to draw accurate rectangle preview
                gPoint startPoint = mAHTSelectionStartPoint; // origin of start hole
                gPoint startPoint2 = new gPoint(mAHTSelectionStartPoint.x, mAHTSelectionStartPoint.y, 0.0);
                gPoint endPoint = ab.OrthoPoint; // != LR/LL, is where cursor is

                // setup points for rendering our selection rectangle
                gPoints tempPoints = new gPoints();

                // add points that constitute the startPoint, a one-segment poly line between center of holes
                tempPoints.Add(startPoint2);
                tempPoints.Add(endPoint);

                // add the four corners of a rectangle that forms our drawing/selection area
                gPoints blastPoints = new gPoints();
                blastPoints.Add(new gPoint(mAHTSelRectWidth / 2, 0.0, 0.0)); // top-right
                blastPoints.Add(new gPoint(-(mAHTSelRectWidth / 2), 0.0, 0.0)); // top-left
                blastPoints.Add(new gPoint(-(mAHTSelRectWidth / 2), tempPoints.Length() + (mAHTSelRectWidth / 2), 0.0)); // bottom-left
                blastPoints.Add(new gPoint(mAHTSelRectWidth / 2, tempPoints.Length() + (mAHTSelRectWidth / 2), 0.0)); // bottom-right
                blastPoints.Add(new gPoint(mAHTSelRectWidth / 2, 0.0, 0.0)); // and back to top-right to close poly line

                // tranform rectangle points
                Matrix tempMatrix = RectECSMatrix(startPoint2, endPoint, mAHTSelRectWidth, tempPoints.Length());
                tempMatrix.Transform(blastPoints);

                // save these for later (use (gPoints)blastPoints.Clone(); to copy them to another variable)
                mAHTPolySelectionPoints = (gPoints)blastPoints.Clone();

                // show arrowed line from start to end
                bpArrowLine line = new bpArrowLine();
                line.SetUnRegisterDocument(doc);
                line.setDocumentDefaults();
                line.StartPoint = startPoint;
                line.EndPoint = endPoint;
                line.arrowSize = ds.LargestHoleRadius * 2.0 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                line.PenColor.SystemColor = Color.White;
                line.PenColor.IsForGround = true;
                line.Draw(ab.Render);

                // make copy of draw rectangle, and transform by our framework
                gPoints transformPoints = (gPoints)blastPoints.Clone();
                doc.World2ViewMatrix.Transform(transformPoints);

                // add the start hole to the list of selected holes, to be compatible with earlier indicators in this command
                mAHTSelection.RemoveAll();
                mAHTSelection.AddItem(mAutoTieStartHole, true, vdSelection.AddItemCheck.Nochecking);

                // brute force selection for now
                foreach (vdFigure figure in doc.Model.Entities)
                {
                    bpHole hole = figure as bpHole;

                    if (hole != null && !hole.Deleted && transformPoints.IsPointInside(doc.World2ViewMatrix.Transform(hole.Origin)))
                    {
                        mAHTSelection.AddItem(hole, true, vdSelection.AddItemCheck.Nochecking);
                    }
                }

                if (mAHTSelection.Count > 0)
                {
                    // moved points into hole-origin points for our start and end position
                    gPoints holePoints = new gPoints();
                    for (int i = 0; i < mAHTSelection.Count; i++)
                    {
                        holePoints.Add(new gPoint(((bpHole)mAHTSelection[i]).Origin.x, ((bpHole)mAHTSelection[i]).Origin.y, 0.0));
                    }

                    // calc angle between normalised start and end points for our drawn rectangle
                    double rectAngle = VectorDraw.Geometry.Globals.GetAngle(startPoint2, endPoint);

                    // sort those points along the axis of our drawing, so we report them in drawn order
                    Matrix pointsMatrix = PointsECSMatrix(startPoint2, endPoint, mAHTSelRectWidth, tempPoints.Length(), rectAngle);
                    pointsMatrix.Transform(holePoints);

                    // generate point-to-hole array using sorted point collection, so we can start the holeties from the collected holes
                    mAHTSelectedHolesAndPoints.Clear();
                    for (int i = 0; i < mAHTSelection.Count; i++)
                    {
                        mAHTSelectedHolesAndPoints.Add(new SelectedHoleAndPoint((bpHole)mAHTSelection[i], new gPoint(holePoints[i].x, holePoints[i].y, 0.0)));
                    }

                    // do typed sorting so we have the most relevant holes first - used later too
                    if (rectAngle <= Math.PI)
                    {
                        mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXY);
                    }
                    else
                    {
                        mAHTSelectedHolesAndPoints.Sort(SelectedHoleAndPointCompareNormalXReversedY);
                    }

                    // set bounding polyline around the collected points
                    gPoints curvePoints = new gPoints();
                    for (int i = 0; i < mAHTSelectedHolesAndPoints.Count; i++)
                    {
                        curvePoints.Add((gPoint)mAHTSelectedHolesAndPoints[i].Hole.Origin.Clone());
                    }

                    vdPolyline poly = new vdPolyline();
                    poly.SetUnRegisterDocument(doc);
                    poly.setDocumentDefaults();
                    poly.VertexList.AddRange(curvePoints);
                    poly.PenColor.IsForGround = true;
                    poly.Draw(ab.Render);
                }
            }
        }

        // quick sorting method used above to normalise holetie points that have been collected, from left to right, bottom to top
        // hopefully this will take care of all possibilities
        private static int SelectedHoleAndPointCompareNormalXY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
        {
            if (x.Point.x > y.Point.x)
            {
                return 1;
            }
            if (x.Point.x < y.Point.x)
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

        // quick sorting method used above to normalise holetie points that have been collected, from left to right, top to bottom
        // hopefully this will take care of all possibilities
        private static int SelectedHoleAndPointCompareNormalXReversedY(SelectedHoleAndPoint x, SelectedHoleAndPoint y)
        {
            if (x.Point.x > y.Point.x)
            {
                return 1;
            }
            if (x.Point.x < y.Point.x)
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

        // internal structure used to collect all holes and their selection points - used to select blast shots between selected holes later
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

            public SelectedHoleAndPoint(bpHole hole, gPoint point)
            {
                mHole = hole;
                mPoint = point;
            }
        }

        // find existing hole ties to given hole, and remove
        private static void FindAndRemoveExistingHoleTie(vdDocument doc, bpHole holeFrom, bpHole holeTo)
        {
            // brute force the find and removal
            vdSelection selEnts = new vdSelection();
            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
            {
                if (figure is bpHoleTie)
                {
                    bpHoleTie holeTie = figure as bpHoleTie;
                    if ((holeTie.HoleHandleStart == holeFrom.Handle && holeTie.HoleHandleEnd == holeTo.Handle) ||
                        (holeTie.HoleHandleEnd == holeFrom.Handle && holeTie.HoleHandleStart == holeTo.Handle))
                    {
                        holeTie.Deleted = true;
                    }
                }
            }
        }
    }
}
