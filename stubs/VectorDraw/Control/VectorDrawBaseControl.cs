// Stand-in for VectorDraw (a CAD system that can't be had here): the drawing control. It hosts the active document and
// raises the events the program handles; it paints nothing (no renderer is rebuilt here). It takes drops, and the
// keyboard when a mouse button is pressed on it. A left click while a request for input waits gives the point under
// the cursor; Esc cancels the request. With no command running, a left click selects the figure under the cursor into
// the layout's grip selection, its grips shown while auto grip is on (empty ground clears the selection, as Esc does).
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Control
{
    public delegate void InitializeDocumentEventHandler(vdDocument document);
    public delegate void UnInitializeDocumentEventHandler(vdDocument document);
    public delegate void MouseDownEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseDoubleClickEventHandler(MouseEventArgs e, ref bool cancel);
    public delegate void MouseMoveAfterEventHandler(MouseEventArgs e);
    public delegate void KeyDownEventHandler(KeyEventArgs e, ref bool cancel);
    public delegate void DragDropEventHandler(DragEventArgs drgevent, ref bool cancel);
    public delegate void DragOverEventHandler(DragEventArgs drgevent, ref bool cancel);
    public delegate void PaintEventHandler(PaintEventArgs e);
    public delegate void GripSelectionModifiedEventHandler(object sender, vdLayout layout, vdSelection gripSelection);
    public delegate void ActionLayoutActivatedEventHandler(object sender, vdLayout deactivated, vdLayout activated);
    public delegate void AfterNewDocumentEventHandler(object sender);
    public delegate void AfterOpenDocumentEventHandler(object sender);
    public delegate void BeforeOpenDocumentEventHandler(object sender);
    public delegate void ProgressEventHandler(object sender, long percent, string jobDescription);

    public class VectorDrawBaseControl : UserControl
    {
        vdDocument mDocument;
        System.Windows.Forms.Control mPreviousControl;

        /// <summary>The drawing control used last (focused or given a document).</summary>
        internal static VectorDrawBaseControl LastActive;

        public event InitializeDocumentEventHandler InitializeDocument;
        public event UnInitializeDocumentEventHandler UnInitializeDocument;
        public event MouseDownEventHandler vdMouseDown;
        public event MouseDoubleClickEventHandler vdMouseDoubleClick;
        public event MouseMoveAfterEventHandler MouseMoveAfter;
        public event KeyDownEventHandler vdKeyDown;
        public event DragDropEventHandler vdDragDrop;
        public event DragOverEventHandler vdDragOver;
        public event PaintEventHandler vdPaint;
        public event GripSelectionModifiedEventHandler GripSelectionModified;
        public event ActionLayoutActivatedEventHandler ActionLayoutActivated;
        public event AfterNewDocumentEventHandler AfterNewDocument;
        public event AfterOpenDocumentEventHandler AfterOpenDocument;
        public event BeforeOpenDocumentEventHandler BeforeOpenDocument;
        public event ProgressEventHandler Progress;

        public VectorDrawBaseControl()
        {
            mDocument = new vdDocument();
            mDocument.ActionControl = this;
            LastActive = this;
            AllowDrop = true;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public vdDocument ActiveDocument { get { return mDocument; } }

        /// <summary>Shows another document; the handlers of InitializeDocument and UnInitializeDocument are told.</summary>
        public void SetActiveDocument(vdDocument document)
        {
            if (ReferenceEquals(document, mDocument)) return;
            if (mDocument != null && UnInitializeDocument != null) UnInitializeDocument(mDocument);
            mDocument = document;
            if (mDocument != null)
            {
                mPreviousControl = mDocument.ActionControl;
                mDocument.ActionControl = this;
                if (InitializeDocument != null) InitializeDocument(mDocument);
            }
            LastActive = this;
        }

        /// <summary>Raises InitializeDocument for the current document (once the handlers are attached).</summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mDocument != null && InitializeDocument != null) InitializeDocument(mDocument);
        }

        /// <summary>A document shown here for a while goes back to the control that showed it before.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mDocument != null && ReferenceEquals(mDocument.ActionControl, this))
                mDocument.ActionControl = mPreviousControl != null && !mPreviousControl.IsDisposed ? mPreviousControl : null;
            if (disposing && ReferenceEquals(LastActive, this)) LastActive = null;
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(System.EventArgs e) { base.OnGotFocus(e); LastActive = this; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            LastActive = this;
            TrackCursor(e);
            bool cancel = false;
            if (vdMouseDown != null) vdMouseDown(e, ref cancel);
            if (!cancel && e.Button == MouseButtons.Left && mDocument != null && mDocument.OpenLoopsCount > 0)
            {
                VectorDraw.Geometry.gPoint p = mDocument.CursorPos(e.Location);
                ActionInput.Type(p.x.ToString("R", CultureInfo.InvariantCulture) + "," + p.y.ToString("R", CultureInfo.InvariantCulture));
            }
            else if (!cancel && e.Button == MouseButtons.Left && mDocument != null)
            {
                vdLayout layout = mDocument.ActiveLayOut;
                SetGripSelection(layout.GetEntityFromPoint(e.Location, layout.Render.GlobalProperties.PickSize, false, mDocument.LockLayerMethod));
            }
        }

        /// <summary>
        /// Adds the figure to the active layout's grip selection, or clears the selection (null); the handlers of
        /// GripSelectionModified are told of each click on a figure and of each clearing.
        /// </summary>
        void SetGripSelection(vdFigure figure)
        {
            vdLayout layout = mDocument.ActiveLayOut;
            vdSelection grips = layout.GripSelection;
            if (figure == null)
            {
                if (grips.Count == 0) return;
                grips.ShowGrips(false);
                grips.RemoveAll();
            }
            else
            {
                grips.AddItem(figure, true, vdSelection.AddItemCheck.Nochecking);
                figure.ShowGrips = mDocument.EnableAutoGripOn;
            }
            mDocument.Redraw(true);
            RaiseGripSelectionModified(layout, grips);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            bool cancel = false;
            if (vdMouseDoubleClick != null) vdMouseDoubleClick(e, ref cancel);
        }

        /// <summary>The running action follows the cursor (a waiting point request previews the position).</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TrackCursor(e);
            if (MouseMoveAfter != null) MouseMoveAfter(e);
        }

        void TrackCursor(MouseEventArgs e)
        {
            if (mDocument == null) return;
            VectorDraw.Geometry.gPoint p = mDocument.CursorPos(e.Location);
            BaseAction action = mDocument.ActiveLayOut.OverAllActiveAction;
            action.MouseMove(e, p, p);
            if (action is ActionGetPoint && action.IsStarted && !action.IsFinished) action.MoveTo(p);
        }

        /// <summary>Typed characters go to the command line when it takes the drawing's keys.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar)) e.Handled = VectorDraw.Professional.vdCommandLine.vdCommandLine.TakeKey(e.KeyChar);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            bool cancel = false;
            if (vdKeyDown != null) vdKeyDown(e, ref cancel);
            if (!cancel && e.KeyCode == Keys.Escape && ActionInput.Busy) ActionInput.Type(null);
            else if (!cancel && e.KeyCode == Keys.Escape && mDocument != null) SetGripSelection(null);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            bool cancel = false;
            if (vdDragDrop != null) vdDragDrop(e, ref cancel);
            if (!cancel) base.OnDragDrop(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            bool cancel = false;
            if (vdDragOver != null) vdDragOver(e, ref cancel);
            if (!cancel) base.OnDragOver(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (vdPaint != null) vdPaint(e);
        }

        /// <summary>Tells the handlers that the grip selection of the layout changed.</summary>
        public void RaiseGripSelectionModified(vdLayout layout, vdSelection gripSelection)
        {
            if (GripSelectionModified != null) GripSelectionModified(this, layout, gripSelection);
        }

        internal static VectorDrawBaseControl FindIn(System.Windows.Forms.Control parent)
        {
            if (parent == null) return null;
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                VectorDrawBaseControl b = c as VectorDrawBaseControl ?? FindIn(c);
                if (b != null) return b;
            }
            return null;
        }
    }
}

namespace VectorDraw.Professional.Components
{
    /// <summary>A document without a control.</summary>
    public class vdDocumentComponent : Component
    {
        readonly vdDocument mDocument = new vdDocument();
        public vdDocument Document { get { return mDocument; } }
    }
}
