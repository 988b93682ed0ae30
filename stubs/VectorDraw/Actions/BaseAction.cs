// Stand-in for VectorDraw (a CAD system that can't be had here): the base of every user-input action. An action is
// added to a layout, started, and waited for; the wait is answered from the command line's typed entries.
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Actions
{
    public class BaseAction
    {
        public delegate void ActionCancel(BaseAction sender);
        public event ActionCancel OnCancel;

        /// <summary>Key held down in the drawing (none here: keys reach the command line).</summary>
        public static Keys PressedKeyCode = Keys.None;

        vdLayout mLayout;
        object mValue;
        StatusCode mStatus = StatusCode.None;
        bool mStarted, mFinished, mCancelled;
        gPoint mMouse = new gPoint();
        gPoint mOrtho = new gPoint();

        public BaseAction() { }

        public vdLayout Layout { get { return mLayout; } }
        internal void SetLayout(vdLayout layout) { if (mLayout == null) mLayout = layout; }
        internal vdDocument Document { get { return mLayout != null ? mLayout.Document : null; } }

        /// <summary>The render the action draws its preview with.</summary>
        public vdRender Render { get { return mLayout != null ? mLayout.Render : null; } }

        public gPoint MouseLocation { get { return mMouse; } }
        /// <summary>The cursor position after ortho (the last position given).</summary>
        public gPoint OrthoPoint { get { return mOrtho; } }
        public Point GdiMouseLocation
        {
            get
            {
                vdDocument doc = Document;
                if (doc == null) return Point.Empty;
                gPoint p = doc.World2PixelMatrix.Transform(mMouse);
                return new Point((int)p.x, (int)p.y);
            }
        }

        public virtual object Value { get { return mValue; } }
        protected void SetValue(object value) { mValue = value; }
        public virtual ValuePointCoordinateSystem ValuePointCS { get { return ValuePointCoordinateSystem.World; } }
        public StatusCode Status { get { return mStatus; } }
        public bool Cancelled { get { return mCancelled; } }
        public bool IsStarted { get { return mStarted; } }
        public bool IsFinished { get { return mFinished; } }

        public valueType ValueTypeProp { get; set; }
        public FixPointLocationEnum FixPointLocation { get; set; }

        public virtual bool UserWaiting { get { return true; } }
        public virtual bool WaitingPoint { get { return false; } }
        public virtual bool ShowOnPaint { get { return true; } }
        public virtual bool UsesDraw { get { return true; } }
        public virtual bool HideRubberLine { get { return true; } }

        public virtual void Start() { mStarted = true; }
        /// <summary>An action added again after it finished waits anew.</summary>
        internal void Renew()
        {
            if (!mFinished) return;
            mStarted = mFinished = mCancelled = false;
            mStatus = StatusCode.None;
        }
        protected virtual void End() { }
        protected virtual void OnFinishAction() { }
        public virtual void Show() { }
        public virtual void Hide() { }
        public virtual void OnIdle() { }
        public virtual bool DeActivated() { return true; }

        public virtual void KeyDown(KeyEventArgs e) { if (e.KeyCode == Keys.Escape) CancelAction(this); }
        public virtual void MouseDown(MouseEventArgs e) { }
        public virtual void MouseUp(MouseEventArgs e) { }
        public virtual void MouseMove(MouseEventArgs e, gPoint cursorPos, gPoint orthoPoint)
        {
            if (cursorPos != null) mMouse = new gPoint(cursorPos);
            if (orthoPoint != null) mOrtho = new gPoint(orthoPoint);
        }

        public bool ContainsMouse(MouseEventArgs e)
        {
            Control c = Document != null ? Document.ActionControl : null;
            return c != null && c.ClientRectangle.Contains(e.Location);
        }

        public void ShowCursor(Cursor cursor)
        {
            Control c = Document != null ? Document.ActionControl : null;
            if (c != null && cursor != null) c.Cursor = cursor;
        }

        /// <summary>Called when the position changes (a point was given).</summary>
        protected virtual void OnPositionChanged(gPoint newPosition) { }

        /// <summary>Moves the action to a point: the preview follows and the document's OnActionDraw is raised.</summary>
        internal void MoveTo(gPoint p)
        {
            mMouse = new gPoint(p);
            mOrtho = new gPoint(p);
            OnPositionChanged(new gPoint(p));
            vdDocument doc = Document;
            if (doc != null) doc.RaiseActionDraw(this);
        }

        public void FinishAction(BaseAction action) { action.Finish(StatusCode.Success); }

        public void CancelAction(BaseAction action)
        {
            if (action.mFinished) return;
            action.mCancelled = true;
            ActionCancel h = action.OnCancel;
            if (h != null) h(action);
            action.Finish(StatusCode.Cancel);
        }

        internal void Finish(StatusCode code)
        {
            if (mFinished) return;
            mFinished = true;
            mStatus = code;
            try
            {
                OnFinishAction();
                End();
            }
            finally
            {
                if (mLayout != null) mLayout.ActionRemove(this);
            }
        }

        /// <summary>Takes one typed entry ("" is Enter). False when the entry does not answer this action.</summary>
        internal virtual bool TakeText(string text)
        {
            if (text.Length != 0) return false;
            FinishAction(this);
            return true;
        }

        /// <summary>Waits, letting the user interface run, until the action is finished or cancelled.</summary>
        public StatusCode WaitToFinish()
        {
            if (mFinished) return mStatus;
            if (!mStarted) Start();
            ActionInput.Enter(this);
            try
            {
                while (!mFinished)
                {
                    string text;
                    if (ActionInput.TryTake(out text))
                    {
                        if (text == null) CancelAction(this);
                        else if (TakeText(text)) VectorDraw.Professional.vdCommandLine.vdCommandLine.Echo(text);
                        else VectorDraw.Professional.vdCommandLine.vdCommandLine.Write("Invalid input: " + text);
                    }
                    else if (!ActionInput.Pump()) Finish(StatusCode.Cancel);
                }
            }
            finally
            {
                ActionInput.Leave(this);
            }
            return mStatus;
        }
    }
}
