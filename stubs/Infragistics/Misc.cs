// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// the Misc controls (label, button, group boxes) on their WinForms counterparts. Appearance settings
// are held; a button shows its appearance's background image.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label
    {
        public Appearance Appearance { get; set; }
    }

    public class UltraButton : Button
    {
        private UIElementButtonStyle mButtonStyle;

        public Appearance Appearance { get; set; }
        public Size ImageSize { get; set; }
        public Image ShapeImage { get; set; }
        public bool ShowFocusRect { get; set; }

        public UIElementButtonStyle ButtonStyle
        {
            get { return mButtonStyle; }
            set
            {
                mButtonStyle = value;
                FlatStyle = value == UIElementButtonStyle.FlatBorderless ? FlatStyle.Flat : FlatStyle.Standard;
                FlatAppearance.BorderSize = value == UIElementButtonStyle.FlatBorderless ? 0 : 1;
            }
        }

        /// <summary>Draws the appearance's background image (read at each paint, as code swaps it).</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Appearance != null && Appearance.ImageBackground != null)
            {
                e.Graphics.DrawImage(Appearance.ImageBackground, new Rectangle(2, 2, Width - 4, Height - 4));
            }
        }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel { }

    /// <summary>A group box that folds to its caption; clicking the caption folds or unfolds it.</summary>
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool mExpanded = true;
        private Size mExpandedSize;

        public Size ExpandedSize
        {
            get { return mExpandedSize; }
            set { mExpandedSize = value; Fold(); }
        }

        public bool Expanded
        {
            get { return mExpanded; }
            set { mExpanded = value; Fold(); }
        }

        /// <summary>Shows the panel at the expanded size, or only the caption.</summary>
        private void Fold()
        {
            if (!mExpandedSize.IsEmpty)
            {
                Size = mExpanded ? mExpandedSize : new Size(mExpandedSize.Width, Font.Height + 8);
            }
            foreach (Control child in Controls)
            {
                child.Visible = mExpanded;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < Font.Height + 4)
            {
                Expanded = !Expanded;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
