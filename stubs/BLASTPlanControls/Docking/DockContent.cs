// Stand-in for the docking part of BLASTPlanControls (the maker's own control library, which can't be had here): a
// dockable tool window. The window is a form shown without its own frame inside a DockPane; the pane sits in one of
// the DockPanel's side strips (stacked with the others docked there) or alone in a floating tool window. The pane's
// caption closes the window (hides it when HideOnClose) and a double click on it floats or re-docks it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BLASTPlanControls.Docking
{
    public class DockContent : Form, IDockContent
    {
        private DockPanel mDockPanel;
        private DockPane mPane;
        private DockSide mSide;
        private FloatWindow mFloatWindow;
        private DockState mDockState = DockState.Unknown;
        private DockState mLastDocked = DockState.DockLeft;
        private bool mIsHidden = true;
        private string mTabText;
        private Rectangle mFloatBounds;

        public DockContent()
        {
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
        }

        public string TabText
        {
            get { return mTabText; }
            set
            {
                mTabText = value;
                if (mPane != null)
                    mPane.UpdateCaption();
            }
        }

        public DockAreas DockAreas { get; set; }
        public bool HideOnClose { get; set; }
        public DockState ShowHint { get; set; }
        internal DockPane Pane { get { return mPane; } }
        internal Rectangle FloatBounds
        {
            get { return mFloatWindow != null ? mFloatWindow.Bounds : mFloatBounds; }
            set
            {
                mFloatBounds = value;
                if (mFloatWindow != null && !value.IsEmpty)
                    mFloatWindow.Bounds = value;
            }
        }
        internal string PersistString { get { return GetPersistString(); } }

        public bool IsHidden
        {
            get { return mIsHidden; }
            set
            {
                if (mIsHidden == value && mPane != null && Visible == !value)
                    return; // already so: the program sets it on every menu refresh
                mIsHidden = value;
                Place();
            }
        }

        public DockState DockState
        {
            get { return mDockState; }
            set
            {
                mDockState = value;
                Place();
            }
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            mDockPanel = dockPanel;
            dockPanel.Add(this);
            mDockState = dockState;
            mIsHidden = false;
            Place();
        }

        public void Show(DockPanel dockPanel, Rectangle floatWindowBounds)
        {
            FloatBounds = floatWindowBounds;
            Show(dockPanel, DockState.Float);
        }

        public new void Hide()
        {
            IsHidden = true;
        }

        // Shows the content again where it was (a content never docked shows as a plain form).
        public new void Show()
        {
            if (mDockPanel == null)
                base.Show();
            else
                IsHidden = false;
        }

        // A docked window is never laid out to nothing (a pane squeezed below its caption): Mono's X11 driver unmaps
        // a window of zero size and, mapping it again when it grows, re-enters the form's window state without end.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, 1), Math.Max(height, 1), specified);
        }

        protected virtual string GetPersistString()
        {
            return GetType().ToString();
        }

        // The close box of the pane caption or of the floating window.
        internal void CloseByUser()
        {
            if (HideOnClose)
                IsHidden = true;
            else
                Close();
        }

        internal void ToggleFloat()
        {
            if (mDockState == DockState.Float)
            {
                if ((DockAreas & (DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom)) != 0)
                    DockState = mLastDocked;
            }
            else if ((DockAreas & DockAreas.Float) != 0)
            {
                FloatBounds = Rectangle.Empty;
                DockState = DockState.Float;
            }
        }

        // Puts the pane where DockState and IsHidden say: in a side strip, in a floating window, or nowhere.
        private void Place()
        {
            if (mDockPanel == null || IsDisposed)
                return;
            if (mPane == null)
                mPane = new DockPane(this);
            bool floating = mDockState == DockState.Float;
            if (!floating)
                mLastDocked = mDockState;
            DockSide side = floating ? null : mDockPanel.Side(mDockState, Size);
            if (mSide != side)
            {
                if (mSide != null)
                {
                    mSide.Panes.Remove(mPane);
                    mSide.Arrange();
                }
                mSide = side;
                if (side != null)
                    side.Panes.Add(mPane);
            }
            if (floating)
            {
                if (mFloatWindow == null)
                {
                    Rectangle bounds = mFloatBounds;
                    if (bounds.IsEmpty)
                    {
                        Form main = mDockPanel.FindForm();
                        bounds = new Rectangle(main.Left + (main.Width - Width) / 2, main.Top + (main.Height - Height) / 2, Width, Height);
                    }
                    mFloatWindow = new FloatWindow(mPane, bounds);
                    mFloatWindow.Owner = mDockPanel.FindForm();
                }
                mFloatWindow.Visible = !mIsHidden;
            }
            else if (mFloatWindow != null)
            {
                mFloatBounds = mFloatWindow.Bounds;
                mFloatWindow.Controls.Remove(mPane);
                mFloatWindow.Dispose();
                mFloatWindow = null;
            }
            if (mSide != null)
                mSide.Arrange();
            mPane.UpdateCaption();
            Visible = !mIsHidden;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mDockPanel != null)
            {
                mDockPanel.Remove(this);
                if (mSide != null)
                {
                    mSide.Panes.Remove(mPane);
                    mSide.Arrange();
                }
                if (mFloatWindow != null)
                    mFloatWindow.Dispose();
                mDockPanel = null;
            }
            base.Dispose(disposing);
        }
    }

    // Holds one tool window under a caption (the caption shows only while docked).
    public class DockPane : UserControl
    {
        private readonly Panel mCaption = new Panel();
        private readonly Label mTitle = new Label();

        internal DockPane(DockContent content)
        {
            Content = content;
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            mCaption.Dock = DockStyle.Top;
            mCaption.Height = 18;
            mCaption.BackColor = SystemColors.ActiveCaption;
            mTitle.Dock = DockStyle.Fill;
            mTitle.TextAlign = ContentAlignment.MiddleLeft;
            mTitle.ForeColor = SystemColors.ActiveCaptionText;
            mTitle.DoubleClick += delegate { Content.ToggleFloat(); };
            Label close = new Label();
            close.Text = "x";
            close.Dock = DockStyle.Right;
            close.Width = 16;
            close.TextAlign = ContentAlignment.MiddleCenter;
            close.ForeColor = SystemColors.ActiveCaptionText;
            close.Click += delegate { Content.CloseByUser(); };
            mCaption.Controls.Add(mTitle);
            mCaption.Controls.Add(close);
            Controls.Add(content);
            Controls.Add(mCaption);
        }

        internal DockContent Content { get; private set; }

        internal void UpdateCaption()
        {
            mTitle.Text = Content.TabText;
            mCaption.Visible = !(Parent is FloatWindow);
            if (Parent is FloatWindow)
                Parent.Text = Content.TabText;
        }
    }

    // A strip along one side of the main form holding the panes docked there, one above (or beside) the other.
    internal class DockSide : Panel
    {
        public readonly Splitter Splitter = new Splitter();
        public readonly List<DockPane> Panes = new List<DockPane>();

        public DockSide(DockStyle dock)
        {
            Dock = dock;
            Splitter.Dock = dock;
            Visible = false;
            Splitter.Visible = false;
        }

        public bool Vertical { get { return Dock == DockStyle.Left || Dock == DockStyle.Right; } }

        public void Arrange()
        {
            SuspendLayout();
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is Splitter)
                    Controls[i].Dispose();
            }
            // panes stay children (hidden ones invisible) and are only reordered: taking a pane out of the strip
            // re-parents its tool window, which Mono's internal window manager can recurse on without end
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (!Panes.Contains(Controls[i] as DockPane))
                    Controls.RemoveAt(i);
            }
            List<DockPane> shown = Panes.FindAll(p => !p.Content.IsHidden);
            int index = 0;
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                if (i < shown.Count - 1)
                {
                    Splitter between = new Splitter();
                    between.Dock = Vertical ? DockStyle.Top : DockStyle.Left;
                    Controls.Add(between);
                    Controls.SetChildIndex(between, index++);
                }
                shown[i].Dock = i == shown.Count - 1 ? DockStyle.Fill : Vertical ? DockStyle.Top : DockStyle.Left;
                if (shown[i].Parent != this)
                    Controls.Add(shown[i]);
                Controls.SetChildIndex(shown[i], index++);
            }
            foreach (DockPane pane in Panes)
                pane.Visible = !pane.Content.IsHidden;
            Visible = Splitter.Visible = shown.Count > 0;
            Share();
            ResumeLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Share();
        }

        // Equal shares of the strip's length for the panes in it.
        private void Share()
        {
            int count = 0;
            foreach (Control c in Controls)
                if (c is DockPane)
                    count++;
            foreach (Control c in Controls)
            {
                if (c is DockPane && c.Dock != DockStyle.Fill)
                {
                    if (Vertical)
                        c.Height = ClientSize.Height / count;
                    else
                        c.Width = ClientSize.Width / count;
                }
            }
        }
    }

    internal class FloatWindow : Form
    {
        private readonly DockPane mPane;

        public FloatWindow(DockPane pane, Rectangle bounds)
        {
            mPane = pane;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            pane.Dock = DockStyle.Fill;
            Controls.Add(pane);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && Controls.Contains(mPane))
            {
                e.Cancel = true;
                mPane.Content.CloseByUser();
            }
            base.OnFormClosing(e);
        }
    }
}
