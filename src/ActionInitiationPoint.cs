#region Application
//*********************************************************************
//******  Initiation Point Action                               *******
//******                                                    *******
//******  Version: 1.0                                      *******
//******  Date:13-02-2013                                   *******
//********************************************************************
#endregion
#region Using directives
using System;
using System.Linq;
using System.Drawing;
using VectorDraw.Professional.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using BLASTPlanSystem.DrawingObjects;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.ActionUtilities;
#endregion
namespace BLASTPlanSystem
{
    //
    //=================================================================================================
    //
    //=================================================================================================
    //
    public class ActionInitiationPoint : ActionEntity
    {

        //
        //=======================================================
        //
        public ActionInitiationPoint(gPoint reference, vdLayout layout)
            : base(reference, layout)
        {
        }
        //
        //=================================================================================================
        //
        public static void CmdInitiationPoint(vdDocument doc)
        {
            bpHole startingHole = null;
            Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(Globals.ActiveDocumentSettings.DocumentSettings.Document);
            if (classHelperFunctions.DocHasHoles(doc, 1))
            {
                Forms.formMDIDrawing drawdoc = (Forms.formMDIDrawing)Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild;
                if (drawdoc != null)
                {
                    Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.SetNewCursor(drawdoc.vdScrollableControlBase.BaseControl, eCursorType.CursorAddIP);
                }

                try
                {
                    doc.Prompt(Properties.Resources.CmdActionInitPointSelectHole);
                    startingHole = classHelperFunctions.SelectHole(doc);
                    doc.Prompt(null);

                    if (startingHole != null)
                    {
                        // Opens an undo group so that removing the previous initiation point and
                        // adding the new one undo as a single step. The group is closed in the
                        // finally block, even if building the new point throws.
                        doc.UndoHistory.StoreUndoGroup(true, "CMDINITPOINT");
                        try
                        {
                            //Check to see if there is anyone else assigned to this blast set and remove them
                            bpInitiationPoint remeoveIP = null;
                            // Scans the blast sets for the first one that holds the chosen hole.
                            // Only that set's first initiation point is marked for removal. The
                            // loop stops at that set even when it has no initiation point.
                            foreach (Analysis.BlastSet set in Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.BlastSetsList)
                            {
                                if (set.HoleList.Contains(startingHole))
                                {
                                    if (set.InitiationPointList.Count > 0)
                                    {
                                        remeoveIP = set.InitiationPointList[0];
                                    }
                                    break;
                                }
                            }
                            if (remeoveIP != null)
                            {
                                // The old point is flagged as deleted rather than removed from the
                                // entity collection. This change is recorded inside the same undo
                                // group.
                                remeoveIP.Deleted = true;
                            }
                            bpInitiationPoint f = new bpInitiationPoint();
                            // The new point gets its document before any property is set, because
                            // the HoleHandle and Colour setters call Document.Redraw.
                            f.SetUnRegisterDocument(doc);
                            f.InitializeProperties();
                            f.setDocumentDefaults();
                            doc.ActionLayout.Entities.AddItem(f);
                            // The HoleHandle setter records history and calls Update, which
                            // resolves the hole and copies its origin. The new point therefore
                            // sits on the hole before it is drawn.
                            f.HoleHandle = startingHole.Handle;
                            // The Colour setter copies the value into the existing PenColor and
                            // then redraws.
                            f.Colour.SystemColor = Color.White;
                            f.Layer = doc.Layers.FindName(Globals.classLayers.eDefaultLayer.Holes.ToString());
                            doc.ActionDrawFigure(f);

                        }  
                        finally
                        {
                            doc.UndoHistory.StoreUndoGroup(false);
                        }
                    }
                }
                finally
                {
                    // The cursor is restored here, in the finally block, so it comes back even
                    // when hole selection or creation throws.
                    if (drawdoc != null)
                    {
                        Globals.ActiveDocumentSettings.DocumentSettings.DocumentCursorStack.RestoreCursor(drawdoc.vdScrollableControlBase.BaseControl);
                    }
                }
            }
            else
            {
                // Reached when DocHasHoles(doc, 1) fails. No cursor change, undo group or entity
                // is made on this path.
                MessageBox.Show(Properties.Resources.MessageNotEnoughHolesOnDocument);
            }
            // Runs on both branches. The blast set list is refreshed again so that it reflects the
            // new point and the deleted one.
            doc.Update();
            Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(Globals.ActiveDocumentSettings.DocumentSettings.Document);
        }
        
    }
    //
    //=================================================================================================
    //
    //=================================================================================================
    //
}
