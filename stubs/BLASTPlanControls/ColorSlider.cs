// Stand-in for BLASTPlanControls.ColorSlider (from the maker's own control library, which can't be had here): a plain
// horizontal slider drawn as a track and a thumb, moved with the mouse, the arrow keys (SmallChange) and Page Up/Down
// (LargeChange). Like a TrackBar, Value outside Minimum..Maximum throws and a changed range pulls Value into it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLASTPlanControls
{
    public class ColorSlider : Control
    {
        private int mMinimum = 0, mMaximum = 100, mValue = 0;

        public event EventHandler ValueChanged;

        public ColorSlider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            LargeChange = 5;
            SmallChange = 1;
            ThumbSize = 15;
            Size = new Size(200, 30);
        }

        public uint LargeChange { get; set; }
        public uint SmallChange { get; set; }
        public int ThumbSize { get; set; }
        public Size BorderRoundRectSize { get; set; }
        public Size ThumbRoundRectSize { get; set; }
        public bool DrawFocusRectangle { get; set; }
        public bool MouseWheelScrollAllowed { get; set; }

        public int Minimum
        {
            get { return mMinimum; }
            set
            {
                mMinimum = value;
                if (mMaximum < value) mMaximum = value;
                if (mValue < value) Value = value;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                if (mMinimum > value) mMinimum = value;
                if (mValue > value) Value = value;
                Invalidate();
            }
        }

        public int Value
        {
            get { return mValue; }
            set
            {
                if (value < mMinimum || value > mMaximum)
                    throw new ArgumentOutOfRangeException("Value", value, "Value must be between Minimum and Maximum.");
                if (value == mValue)
                    return;
                mValue = value;
                Invalidate();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        private int ThumbX
        {
            get
            {
                int range = Math.Max(1, mMaximum - mMinimum);
                return ThumbSize / 2 + (int)((long)(Width - ThumbSize) * (mValue - mMinimum) / range);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int middle = Height / 2;
            e.Graphics.FillRectangle(SystemBrushes.ControlDark, ThumbSize / 2, middle - 2, Math.Max(1, Width - ThumbSize), 4);
            e.Graphics.FillRectangle(Enabled ? SystemBrushes.Highlight : SystemBrushes.ControlDark, ThumbX - ThumbSize / 2, middle - Height / 3, ThumbSize, 2 * Height / 3);
            if (Focused && DrawFocusRectangle)
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            MoveTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                MoveTo(e.X);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MouseWheelScrollAllowed)
                Step(Math.Sign(e.Delta) * (int)SmallChange);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Down: Step(-(int)SmallChange); break;
                case Keys.Right: case Keys.Up: Step((int)SmallChange); break;
                case Keys.PageDown: Step(-(int)LargeChange); break;
                case Keys.PageUp: Step((int)LargeChange); break;
                case Keys.Home: Value = mMinimum; break;
                case Keys.End: Value = mMaximum; break;
            }
        }

        private void Step(int delta)
        {
            Value = Math.Max(mMinimum, Math.Min(mMaximum, mValue + delta));
        }

        private void MoveTo(int x)
        {
            int width = Math.Max(1, Width - ThumbSize);
            long v = mMinimum + (long)(x - ThumbSize / 2) * (mMaximum - mMinimum) / width;
            Value = (int)Math.Max(mMinimum, Math.Min(mMaximum, v));
        }
    }
}
