/*
 * Places blast holes and dummy holes one at a time at points the user picks in a VectorDraw
 * document. Each static command loops: prompt for a point, build an action entity whose
 * constructor fills a new hole figure while undo recording is off, finish that action at once,
 * then add the figure to the layout inside a named undo group. The loop ends when the pick yields
 * null or anything other than a point. A cursor set before the loop is restored in a finally
 * block, and blast sets are refreshed afterwards. The normal-hole command takes its settings from
 * a dialog and can number holes automatically by column.
 */
namespace BLASTPlanSystem.Commands
{
    using System.Windows.Forms;
    using VectorDraw.Actions;
    using VectorDraw.Generics;
    using BLASTPlanSystem;
    using BLASTPlanSystem.DrawingObjects;
    using BLASTPlanSystem.Forms;
    using BLASTPlanSystem.Globals;
    using BLASTPlanSystem.Licensing;
    using BLASTPlanSystem.Menus;
    using BLASTPlanSystem.Misc;
    using BLASTPlanSystem.Properties;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

    /// <summary>
    /// Action entity carrying a bpHole filled from the add-hole dialog; the reference point
    /// supplies both the origin and the Z offset.
    /// </summary>
    public class ActionHole : VectorDraw.Professional.Actions.ActionEntity
    {
        public ActionHole(gPoint reference, vdLayout layout, formAddHole TmpForm) :
            base(reference, layout)
        {
            figure = new BLASTPlanSystem.DrawingObjects.bpHole();
            // Undo recording is switched off while the new figure is configured, so these setter
            // calls are not recorded. The finally block's PopEnable restores the previous state
            // even if a setter throws.
            Layout.Document.UndoHistory.PushEnable(false);
            try
            {
                figure.InitializeProperties();
                figure.SetUnRegisterDocument(layout.Document);
                figure.setDocumentDefaults();
                figure.Colour = TmpForm.HoleColour;
                // Comparing ARGB values matches white whether the colour is a named colour or a
                // plain one, which Color equality alone would not. A white hole colour is flagged
                // IsForGround.
                if (figure.Colour.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                {
                    figure.Colour.IsForGround = true;
                }

                figure.Origin.CopyFrom(reference);
                figure.ZOffset = reference.z;
                figure.Diameter = TmpForm.HoleDiameter;
                figure.IconType = TmpForm.HoleIconType;
                figure.HoleDropType = TmpForm.HoleDropType;
                figure.HoleBearing = TmpForm.HoleBearing;
                figure.HoleDrop = TmpForm.HoleDrop;
                figure.HoleLength = TmpForm.HoleLength;
                figure.IsDummyHole = false;
                // With no product chosen, all three product IDs are set to empty strings instead
                // of taking the dialog's values.
                if (TmpForm.HoleNoProduct)
                {
                    figure.ProductData.ProductRangeId = "";
                    figure.ProductData.ProductTypeId = "";
                    figure.ProductData.ProductId = "";
                }
                else
                {
                    figure.ProductData.ProductRangeId = TmpForm.HoleProductRangeId;
                    figure.ProductData.ProductTypeId = TmpForm.HoleProductTypeId;
                    figure.ProductData.ProductId = TmpForm.HoleProductId;
                }
                // The Holes layer is looked up by the enum member's name, and the result of
                // FindName is assigned directly.
                figure.Layer = Layout.Document.Layers.FindName(classLayers.eDefaultLayer.Holes.ToString()); 
                bpDocumentSettings TmpDocumentSettings = bpDocumentSettings.GetDocumentSettingsObject(layout.Document);
                if (TmpDocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    // Set inital delay times for undo system.
                    figure.HoleFiringTime = 0;
                    figure.HoleFiringCompletionTime = 0;
                    figure.SurfaceFiringTime = 0;
                }
            }
            finally
            {
                Layout.Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Exposes the hole being built; the command methods cast it back to their concrete hole
        /// type after the action finishes.
        /// </summary>
        public override VectorDraw.Professional.vdPrimaries.vdFigure Entity
        {
            get { return this.figure; }
        }


        /// <summary>
        /// Runs the add-hole command: one dialog, then as many point picks as the user makes, each
        /// creating a hole with the same dialog settings.
        /// </summary>
        public static void CmdHole(vdDocument doc)
        {
            object entity = null;
            using (formAddHole TmpForm = new formAddHole())
            {
                // Show add hole dialog.
                if (TmpForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Save the last product id.
                    if (TmpForm.HoleNoProduct == false)
                    {
                        // Only a real product selection is remembered in the document settings;
                        // choosing no product leaves the previous values in place.
                        ActiveDocumentSettings.DocumentSettings.LastProductRangeIdSelected = TmpForm.HoleProductRangeId;
                        ActiveDocumentSettings.DocumentSettings.LastProductTypeIdSelected = TmpForm.HoleProductTypeId;
                        ActiveDocumentSettings.DocumentSettings.LastProductIdSelected = TmpForm.HoleProductId;
                    }

                    // A direct cast, so a non-drawing MDI child throws here. With no active child,
                    // both the cursor change and its later restore are skipped.
                    formMDIDrawing ActiveMDIChild = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (ActiveMDIChild != null)
                    {
                        ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(ActiveMDIChild.vdScrollableControlBase.BaseControl, eCursorType.CursorAddHole);
                    }

                    try
                    {
                        // ColZeroPad becomes a custom numeric format of AutoNumberColDigits zeros.
                        // For example, 3 digits gives "000", so column 7 formats as "007", and a
                        // start row of "A" yields the ID "A007".
                        int LastCol = 0;
                        string ColZeroPad = "";
                        if (TmpForm.UseAutoNumber == true)
                        {
                            LastCol = TmpForm.AutoNumberStartCol;
                            for (int loop = 0; loop < TmpForm.AutoNumberColDigits; loop++)
                            {
                                ColZeroPad += "0";
                            }
                        }

                        do
                        {
                            doc.Prompt(Resources.CmdActionHoleCentrePoint);
                            // getUserPoint returns an object. A null ends the loop, and a result
                            // that is not a gPoint is set to null below, which also ends it.
                            entity = doc.ActionUtility.getUserPoint();
                            doc.Prompt(null);
                            if (entity != null)
                            {
                                if (entity is VectorDraw.Geometry.gPoint)
                                {
                                    ActionHole TmpAction = new ActionHole(((VectorDraw.Geometry.gPoint)entity), doc.ActiveLayOut, TmpForm);
                                    doc.ActionAdd(TmpAction);
                                    // FinishAction followed by WaitToFinish completes the action
                                    // immediately with the picked point, so the figure is ready to
                                    // read from Entity.
                                    TmpAction.FinishAction(TmpAction);
                                    VectorDraw.Actions.StatusCode status = TmpAction.WaitToFinish();

                                    // Everything done for this one hole is grouped under "CMDHOLE"
                                    // so a single undo reverses it. This covers adding to the
                                    // layout, drawing, related objects, charge standards, ID
                                    // assignment and recalculation. The finally block closes the
                                    // group even if a step throws.
                                    doc.UndoHistory.StoreUndoGroup(true, "CMDHOLE");
                                    try
                                    {
                                        bpHole TmpBPHole = (bpHole)TmpAction.Entity;
                                        doc.ActionLayout.Entities.AddItem(TmpBPHole);
                                        doc.ActionDrawFigure(TmpBPHole);
                                        TmpBPHole.AddRelatedObjects(doc, null);
                                        // Charge standards are calculated for the new hole only
                                        // when the licence enables electronic detonators and
                                        // charge standards.
                                        if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards == true)
                                        {
                                            ActiveDocumentSettings.DocumentSettings.BlastSets.CalculateHoleChargeStandardsForSingleHole(ActiveDocumentSettings.DocumentSettings, TmpBPHole, true);
                                        }
                                        if (TmpForm.UseAutoNumber == true)
                                        {
                                            // Generate a hole ID based on user settings.
                                            TmpBPHole.HoleId = TmpForm.AutoNumberStartRow + LastCol.ToString(ColZeroPad);
                                        }
                                        TmpBPHole.Update();
                                        ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);

                                        doc.Update();
                                    }
                                    finally
                                    {
                                        doc.UndoHistory.StoreUndoGroup(false);
                                    }

                                }
                                else
                                {
                                    entity = null;
                                }
                            }
                            // The column counter advances after every pass, so a start column of 1
                            // numbers successive holes 1, 2, 3. It also advances on the final null
                            // pick, but that value is never used.
                            if (TmpForm.UseAutoNumber == true)
                            {
                                LastCol++;
                            }
                        } while (entity != null);
                    }
                    finally
                    {
                        // Restores the cursor pushed before the loop, even if a hole step threw.
                        if (ActiveMDIChild != null)
                        {
                            ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(ActiveMDIChild.vdScrollableControlBase.BaseControl);
                        }
                    }
                }
            }

            // Runs once the dialog is disposed, whether it was confirmed or cancelled.
            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
        }

        private BLASTPlanSystem.DrawingObjects.bpHole figure;
    }

    /// <summary>
    /// Action entity for a dummy hole with fixed defaults and no dialog input. It is white and
    /// foreground, has zero radius, bearing, drop and length, a Circle icon, a Dip drop type and no
    /// product. ZOffset is 0 whatever the reference point's z.
    /// </summary>
    public class ActionDummyHole : VectorDraw.Professional.Actions.ActionEntity
    {
        public ActionDummyHole(gPoint reference, vdLayout layout) :
            base(reference, layout)
        {
            figure = new BLASTPlanSystem.DrawingObjects.bpDummyHole();
            Layout.Document.UndoHistory.PushEnable(false);
            try
            {
                figure.InitializeProperties();
                figure.SetUnRegisterDocument(layout.Document);
                figure.setDocumentDefaults();
                figure.Origin.CopyFrom(reference);
                figure.ZOffset = 0;
                figure.Colour.SystemColor = System.Drawing.Color.White;
                figure.Colour.IsForGround = true;
                figure.Radius = 0;
                figure.IconType = eHoleIconType.Circle;
                figure.HoleDropType = eHoleDropType.Dip;
                figure.HoleBearing = 0;
                figure.HoleDrop = 0;
                figure.HoleLength = 0;
                figure.IsDummyHole = true;
                figure.ProductData.ProductRangeId = "";
                figure.ProductData.ProductTypeId = "";
                figure.ProductData.ProductId = "";
                bpDocumentSettings TmpDocumentSettings = bpDocumentSettings.GetDocumentSettingsObject(layout.Document);
                if (TmpDocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    // Set inital delay times for undo system.
                    figure.HoleFiringTime = 0;
                    figure.HoleFiringCompletionTime = 0;
                    figure.SurfaceFiringTime = 0;
                }
                figure.Layer = Layout.Document.Layers.FindName(classLayers.eDefaultLayer.Holes.ToString());
            }
            finally
            {
                Layout.Document.UndoHistory.PopEnable();
            }
        }

        public override VectorDraw.Professional.vdPrimaries.vdFigure Entity
        {
            get { return this.figure; }
        }

        /// <summary>
        /// Same pick-and-add loop as CmdHole, but without a dialog, product memory, charge
        /// standards or auto numbering. Before the loop it activates and focuses the drawing window
        /// and main form and refreshes them.
        /// </summary>
        public static void CmdDummyHole(vdDocument doc)
        {
            object entity = null;
            formMDIDrawing ActiveMDIChild = (formMDIDrawing)BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
            if (ActiveMDIChild != null)
            {
                ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(ActiveMDIChild.vdScrollableControlBase.BaseControl, eCursorType.CursorAddDummyHole);
                ActiveMDIChild.Activate();
                ActiveMDIChild.Focus();
                BLASTPlanMenuController.MainForm.Refresh();
                BLASTPlanMenuController.MainForm.Focus();
                ActiveMDIChild.ActiveControl.Focus();
                ActiveMDIChild.Refresh();
            }

            try
            {
                do
                {
                    doc.Prompt(Resources.CmdActionDummyHoleCentrePoint);
                    entity = doc.ActionUtility.getUserPoint();
                    doc.Prompt(null);
                    if (entity != null)
                    {
                        if (entity is VectorDraw.Geometry.gPoint)
                        {
                            ActionDummyHole TmpAction = new ActionDummyHole(((VectorDraw.Geometry.gPoint)entity), doc.ActiveLayOut);
                            doc.ActionAdd(TmpAction);
                            TmpAction.FinishAction(TmpAction);
                            VectorDraw.Actions.StatusCode status = TmpAction.WaitToFinish();

                            // Groups the add, draw and related-object steps for one dummy hole
                            // under "CMDDUMMYHOLE" so one undo removes it.
                            doc.UndoHistory.StoreUndoGroup(true, "CMDDUMMYHOLE");
                            try
                            {
                                bpDummyHole TmpBPHole = (bpDummyHole)TmpAction.Entity;
                                doc.ActionLayout.Entities.AddItem(TmpBPHole);
                                doc.ActionDrawFigure(TmpBPHole);
                                TmpBPHole.AddRelatedObjects(doc, null);
                                doc.Update();
                            }
                            finally
                            {
                                doc.UndoHistory.StoreUndoGroup(false);
                            }

                        }
                        else
                        {
                            entity = null;
                        }
                    }
                } while (entity != null);
            }
            finally
            {
                if (ActiveMDIChild != null)
                {
                    ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(ActiveMDIChild.vdScrollableControlBase.BaseControl);
                }
            }

            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
        }


        /// <summary>
        /// Declared as bpHole but assigned a bpDummyHole, which must therefore derive from bpHole.
        /// The cast in CmdDummyHole relies on the constructor's assignment.
        /// </summary>
        private BLASTPlanSystem.DrawingObjects.bpHole figure;

    }

}
