/*
 * Lets the user drag the grip points of a selection, moving each selected figure's chosen grips by
 * the cursor's step since the last position. The constructor records the selection's current state
 * as one undo group and hides hole text. Start then turns undo recording off so the drag itself
 * leaves no history, and End turns it back on and shows hole text again. Cancelling undoes the
 * recorded group, which puts the figures back where they started.
 */
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using VectorDraw.Generics;
using System.Windows.Forms;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Commands
{
    public class CustomCmdMoveGripsPoints : ActionGetRefPoint
    {

        private gPoint mreferencept;
        private vdLayout mlayout;
        private vdSelection mselection;
        /// <summary>
        /// One grip-index array per selection item, matched by position: mindexes[i] names the
        /// grips of mselection[i] that MoveEntities moves.
        /// </summary>
        private vdArray<Int32Array> mindexes;
        /// <summary>
        /// The last cursor position handled; it starts at the reference point so the first step is
        /// measured from there.
        /// </summary>
        private gPoint mPrevPoint = new gPoint();

        public CustomCmdMoveGripsPoints(gPoint referencept, vdLayout layout, vdSelection selection, vdArray<Int32Array> indexes)
        {
            this.ReferencePoint = referencept;
            mreferencept = referencept;
            this.mindexes = indexes;
            this.mlayout = layout;
            this.mselection = selection;
            mPrevPoint = new gPoint(mreferencept);

            // Matching each figure's properties with itself inside this undo group stores their
            // current state as one step, which the cancel handler's Undo rolls back after the drag
            // has moved them; the finally block closes the group even if a figure throws.
            this.mlayout.Document.UndoHistory.StoreUndoGroup(true);
            try
            {
                for (int i = 0; i < mselection.Count; i++)
                {
                    this.mselection[i].MatchProperties(this.mselection[i], this.mlayout.Document);

                    // Hole text stays hidden for the whole drag; End sets it back to visible.
                    if (mselection[i] is bpHole)
                    {
                        (mselection[i] as bpHole).HideText = true;
                    }

                }
            }
            finally
            {
                this.mlayout.Document.UndoHistory.StoreUndoGroup(false);
            }
            this.OnCancel +=new BaseAction.ActionCancel(CustomCmdMoveGripsPoints_OnCancel); 
        }

        protected override void OnFinishAction()
        {
            base.OnFinishAction();
        }

        //*********************************************************************************************************************************
        // While in print mode, a left mouse up finishes the action
        //*********************************************************************************************************************************
        public override void MouseUp(MouseEventArgs e)
        {
            base.MouseUp(e);
            // Only in print mode does a left mouse up finish the action here; outside print mode
            // this override adds nothing to the base handling.
            if (Globals.ActiveDocumentSettings.DocumentSettings.Printing.InMode)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.FinishAction(this);
                }
            }
        }

        private void CustomCmdMoveGripsPoints_OnCancel(BaseAction theAction)
        {
            // Undo reverts the group stored in the constructor, and clearing the redo stack stops
            // the abandoned drag from being redone.
            this.mlayout.Document.UndoHistory.Undo();
            this.mlayout.Document.UndoHistory.ClearRedoStack();
        }

        protected override void OnPositionChanged(gPoint newPosition)
        {
          // Moves by the step since the previous position, not from the reference point: with
          // reference (0,0), a cursor at (5,2) moves grips by (5,2), then a cursor at (7,2) moves
          // them by (2,0).
          MoveEntities(new gPoint(newPosition - mPrevPoint));
          mPrevPoint.CopyFrom(newPosition);
        }

        public override bool HideRubberLine { get { return false; } }

        public vdLayout Layout { get { return mlayout; } }

        public override object Value { get { return base.Value; } }

        public override ValuePointCoordinateSystem ValuePointCS { get { return base.ValuePointCS; } }

        protected override void End()
        {
            base.End();
            // Pairs with PushEnable(false) in Start, restoring the undo recording state that held
            // before the drag.
            this.mlayout.Document.UndoHistory.PopEnable();
            for (int i = 0; i < mselection.Count; i++)
            {
                if (mselection[i] is bpHole)
                {
                    (mselection[i] as bpHole).HideText = false;
                }
            }
        }

        public override void Hide()
        {
        }

        public override void OnIdle()
        {
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Start()
        {
            base.Start();
            // Undo stays disabled until End, so the grip moves made during the drag are not stored
            // as undo steps.
            mlayout.Document.UndoHistory.PushEnable(false);
        }

        #region private methods
        /*
         **  MoveEntities
         */
        private void MoveEntities(gPoint newDeltaPosition)
        {
            for (int i = 0; i < mselection.Count; i++)
            {
                mselection[i].MoveGripPointsAt(mindexes[i], newDeltaPosition.x, newDeltaPosition.y, newDeltaPosition.z);
            }
            // Redrawing after every position change makes the figures follow the cursor.
            mlayout.Document.Redraw(false);
        }
        #endregion //private methods

    }
}
