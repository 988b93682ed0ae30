/*
 * Runs the interactive command that inserts a square or staggered grid of drill holes.
 * AddHolePattern shows the pattern dialog and asks for an insertion point, then hands both to
 * CreateHoles. CreateHoles builds and numbers every hole inside one undo group and collects them
 * into a selection. The user then rotates that selection about the insertion point; if the
 * rotation is not completed, the holes and their related objects are erased again and false is
 * returned. On every path the document's blast sets and derived settings are refreshed before
 * returning.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Misc;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

#endregion

namespace BLASTPlanSystem.Commands
{
    public static class classAddHolePattern
    {
        /// <summary>
        /// Returns true only when holes were created and the rotation step completed; a cancelled
        /// dialog, point pick or rotation all return false.
        /// </summary>
        public static bool AddHolePattern(VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            Boolean success = false;
            using (formAddHolePattern theForm = new formAddHolePattern())
            {
                // These values are read before ShowDialog, so the document stores the product the
                // form starts with, not one the user picks in the dialog.
                if (!theForm.HoleNoProduct)
                {
                    ActiveDocumentSettings.DocumentSettings.LastProductRangeIdSelected = theForm.HoleProductRangeId;
                    ActiveDocumentSettings.DocumentSettings.LastProductTypeIdSelected = theForm.HoleProductTypeId;
                    ActiveDocumentSettings.DocumentSettings.LastProductIdSelected = theForm.HoleProductId;
                }
                DialogResult dlgResult = theForm.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    doc.Prompt(Properties.Resources.CmdActionPromptHoleArrayInsertSelectInsPoint); //"Select Insertion point or ESC to cancel"

                    // need to set base origin point in command line to 0,0,0 so it does not keep the last value
                    BLASTPlanMenuController.MainForm.commandLine.UserText.Text = "0,0,0";

                    gPoint pt;
                    // user selects location for blast pattern insertion point
                    if (doc.ActionUtility.getUserPoint(out pt) == VectorDraw.Actions.StatusCode.Success)
                    {
                        doc.Prompt(null);

                        vdSelection selNewHoles = new vdSelection();

                        // CreateHoles always returns true, so success only becomes false later
                        // through the rotation step.
                        success = CreateHoles(theForm, doc, pt, selNewHoles);

                        // Undo recording is suspended around the zoom so the view change stays out
                        // of the undo history. The finally keeps the Push and Pop balanced if the
                        // zoom throws.
                        doc.UndoHistory.PushEnable(false);
                        try
                        {
                            ExtraCommands.ZoomExtentsSmaller(doc);
                        }
                        finally
                        {
                            doc.UndoHistory.PopEnable();
                        }

                        doc.Update();
                        doc.Redraw(true);

                        doc.Prompt(Properties.Resources.CmdActionPromptHoleArrayInsertRotation);

                        doc.UndoHistory.PushEnable(false);
                        try
                        {
                            // The rotation prompt starts at an angle of zero. CmdRotate turns the
                            // new holes about the insertion point, and a false result leads into
                            // the erase path.
                            BLASTPlanMenuController.MainForm.commandLine.UserText.Text = "0.00";

                            if (!doc.CommandAction.CmdRotate(selNewHoles, pt, null))
                            {
                                // All layers are unlocked so holes and related objects on locked
                                // layers can be erased; the saved lock states are restored in the
                                // finally.
                                LayerSaver holesLayerSaver = new LayerSaver(doc);
                                // This nested PushEnable is balanced by the PopEnable in the inner
                                // finally, and the outer one by the PopEnable in the last finally.
                                doc.UndoHistory.PushEnable(false);

                                // HoleSuspendDeleteObjects stays set only for this erase and is
                                // cleared in the finally; LastHoleDeleteCancelled is reset to
                                // false beforehand.
                                bpHole.HoleSuspendDeleteObjects = true;
                                bpHole.LastHoleDeleteCancelled = false;
                                try
                                {
                                    holesLayerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);

                                    vdSelection sel2 = new vdSelection();
                                    List<vdHandle> holeHandles = new List<vdHandle>();

                                    // Copies every new figure into a second selection and records
                                    // the holes' handles so their related objects can be looked up
                                    // and erased with them.
                                    foreach (vdFigure f2 in selNewHoles)
                                    {
                                        sel2.AddItem(f2, true, vdSelection.AddItemCheck.Nochecking); //true as it must have a related object too somewhere..
                                        if (f2 is bpHole)
                                            holeHandles.Add(f2.Handle);
                                    }

                                    sel2.SetUnRegisterDocument(doc);
                                    // Adds the objects linked to those hole handles to sel2, so a
                                    // single erase removes the holes and their attachments
                                    // together.
                                    classHelperFunctions.GetRelatedHoleObjects(doc, holeHandles, sel2);

                                    doc.CommandAction.CmdErase(sel2);

                                    // Blast sets are rebuilt straight after the erase so they no
                                    // longer list the removed holes.
                                    ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                                }
                                finally
                                {
                                    doc.Redraw(true);
                                    doc.UndoHistory.PopEnable();

                                    bpHole.HoleSuspendDeleteObjects = false;
                                    //restore layers
                                    holesLayerSaver.RestoreLayersState();
                                }

                                // The original selection is erased too, after the layer lock
                                // states have been restored.
                                doc.CommandAction.CmdErase(selNewHoles);

                                success = false;
                            }

                        }
                        finally
                        {
                            doc.UndoHistory.PopEnable();
                        }

                        doc.Prompt(null);
                        doc.Update();
                        doc.Redraw(true);
                    }
                    else
                    {
                        success = false;

                        doc.Prompt(null);
                    }
                }
            }

            // Runs on every path, including a cancelled dialog. Blast sets are refreshed both
            // before and after the recalculation and the radius and height refresh.
            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);

            ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(true);
            ActiveDocumentSettings.DocumentSettings.RefreshLargestHoleRadiusAndHighestZ();

            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);

            return (success);
        }

        /// <summary>
        /// Lays out RowsPerPattern rows of HolesPerRow holes from insPoint, stepping Spacing along
        /// x within a row and Burden along y between rows, and adds each hole to Sel. All additions
        /// form one undo group named CREATEHOLES, which the finally closes even if a hole fails.
        /// </summary>
        private static Boolean CreateHoles(formAddHolePattern theForm, VectorDraw.Professional.vdObjects.vdDocument doc, gPoint insPoint, vdSelection Sel)
        {
            gPoint workPt = new gPoint(insPoint);
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(doc);

            doc.UndoHistory.StoreUndoGroup(true, "CREATEHOLES");

            try
            {
                string rowNumber = "";
                int colNumber = 0;

                string digitAppend = "";

                // The column format holds one "0" per digit, so ToString zero-pads. With 3 digits,
                // start row "A" and start column 1, the first row is numbered A001, A002, A003.
                if (theForm.UseAutoNumber)
                {
                    rowNumber = theForm.AutoNumberStartRow;
                    colNumber = theForm.AutoNumberStartCol;

                    for (int i = 0; i < theForm.AutoNumberColDigits; i++)
                    {
                        digitAppend = digitAppend + "0";
                    }
                }

                // Rows are counted down while y steps up, so the stagger offset is largest on the
                // first row placed and zero on the last. With Spacing 4 and 3 rows StaggeredLeft,
                // the first row is shifted -4, the next -2 and the top row 0.
                for (Int32 i = theForm.RowsPerPattern - 1; i >= 0; i--)
                {
                    // x is reset at the start of every row, while y keeps accumulating and z stays
                    // at the insertion point's value.
                    workPt.x = insPoint.x;

                    switch (theForm.HolePatternType)
                    {
                        case enumHolePatternType.Square:
                            //no action
                            break;

                        case enumHolePatternType.StaggeredLeft:
                            workPt.x -= ((theForm.Spacing / 2) * i);
                            break;

                        case enumHolePatternType.StaggeredRight:
                            workPt.x += ((theForm.Spacing / 2) * i);
                            break;
                    }

                    for (Int32 j = 0; j < theForm.HolesPerRow; j++)
                    {
                        // Each hole is created unregistered, given defaults and added to the
                        // active layout before its properties are set.
                        bpHole workHole = new bpHole();

                        //	Its a non-entity object so should be unregistered from the document
                        workHole.SetUnRegisterDocument(doc);
                        workHole.InitializeProperties();
                        workHole.setDocumentDefaults();
                        doc.ActionLayout.Entities.AddItem(workHole);

                        // Undo recording is suspended while the hole's properties are filled in;
                        // the finally restores it before AddRelatedObjects runs.
                        doc.UndoHistory.PushEnable(false);
                        try
                        {
                            //ensure copied - prevent from referencing the one stored within the form...
                            workHole.PenColor.CopyFrom(theForm.HoleColour);

                            workHole.Origin.CopyFrom(workPt);
                            workHole.ZOffset = workPt.z;

                            workHole.Diameter = theForm.HoleDiameter;
                            workHole.IconType = theForm.HoleIconType;

                            workHole.HoleDropType = theForm.HoleDropType;
                            workHole.HoleBearing = theForm.HoleBearing;
                            workHole.HoleDrop = theForm.HoleDrop;
                            workHole.HoleLength = theForm.HoleLength;


                            // Surface electronic documents never take product data, and they also
                            // get all three firing times reset to zero.
                            if (theForm.HoleNoProduct || (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic))
                            {
                                workHole.ProductData.ProductRangeId = "";
                                workHole.ProductData.ProductTypeId = "";
                                workHole.ProductData.ProductId = "";
                            }
                            else
                            {
                                workHole.ProductData.ProductRangeId = theForm.HoleProductRangeId;
                                workHole.ProductData.ProductTypeId = theForm.HoleProductTypeId;
                                workHole.ProductData.ProductId = theForm.HoleProductId;
                            }

                            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                            {
                                workHole.HoleFiringTime = 0;
                                workHole.HoleFiringCompletionTime = 0;
                                workHole.SurfaceFiringTime = 0;
                            }

                            if (theForm.UseAutoNumber)
                            {
                                workHole.HoleId = rowNumber + colNumber.ToString(digitAppend);
                            }

                            Sel.AddItem(workHole, true, vdSelection.AddItemCheck.Nochecking);


                            // The layer is looked up by the name of the Holes enum value.
                            workHole.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.Holes.ToString());
                        }
                        finally
                        {
                            doc.UndoHistory.PopEnable();
                        }

                        // Related objects are added after undo recording is restored, so they fall
                        // inside the CREATEHOLES group.
                        workHole.AddRelatedObjects(doc, null);

                        workPt.x += theForm.Spacing;

                        if (theForm.UseAutoNumber)
                        {
                            colNumber++;
                        }
                    }

                    workPt.y += theForm.Burden;

                    // After each row the row label advances and the column restarts; for example
                    // A001 to A003 are followed by B001 to B003.
                    if (theForm.UseAutoNumber)
                    {
                        rowNumber = SetNextRowNumber(rowNumber);
                        colNumber = theForm.AutoNumberStartCol;
                    }
                }
            }
            finally
            {
                doc.UndoHistory.StoreUndoGroup(false);
            }

            return true;

        }

        /// <summary>
        /// Builds the next row label by repeating the successor of its first letter for the label's
        /// length: "A" gives "B" and "AC" gives "BB". From 'Z' upwards the label grows by one
        /// character and is filled with 'B': "Z" gives "BB" and "ZZ" gives "BBB". Expects a
        /// non-empty string, because indexing [0] on an empty one throws.
        /// </summary>
        private static String SetNextRowNumber(String currRowNumber)
        {
            String newRowNumber = "";
            int letterLength = currRowNumber.Length;

            if (currRowNumber[0] < 'Z')
            {
                for (int i = 0; i < letterLength; i++)
                {
                    newRowNumber = newRowNumber + (char)(currRowNumber[0] + 1);
                }
            }
            else
            {
                letterLength++;

                for (int i = 0; i < letterLength; i++)
                {
                    newRowNumber = newRowNumber + 'B';
                }

            }
            return newRowNumber;
        }
    }
}
