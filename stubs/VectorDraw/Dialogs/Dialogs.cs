// Stand-in for VectorDraw (a CAD system that can't be had here): the library's own dialogs the program opens. They
// are plain: the object snap dialog sets the document's snap modes, the table dialogs list the document's entries.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Dialogs
{
    /// <summary>A modal window listing names, closed with OK.</summary>
    internal static class PlainDialog
    {
        internal static DialogResult ShowList(string title, IEnumerable<string> names)
        {
            using (Form f = new Form { Text = title, Size = new Size(320, 300), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                foreach (string n in names) list.Items.Add(n);
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(list);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                return f.ShowDialog();
            }
        }

        internal static IEnumerable<string> Names<T>(IEnumerable<T> items) where T : vdNamedPrimary
        {
            foreach (T t in items) if (!t.Deleted) yield return t.Name;
        }
    }

    public static class frmTextStyle
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("Text styles", PlainDialog.Names(doc.TextStyles)); }
    }

    public static class frmDimStyle
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("Dimension styles", new[] { "Standard" }); }
    }

    public static class frmPointStyleDialog
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("Point style", new[] { "Point" }); }
    }

    public static class frmXrefManager
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("External references", new string[0]); }
    }

    public static class FrmImageDefs
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("Image definitions", PlainDialog.Names(doc.Images)); }
    }

    public static class frmLightManager
    {
        public static DialogResult Show(vdDocument doc) { return PlainDialog.ShowList("Lights", new string[0]); }
    }

    /// <summary>Object snap settings: one check box per snap kind.</summary>
    public static class OSnapDialog
    {
        public static DialogResult Show(vdDocument doc, object actionControl)
        {
            using (Form f = new Form { Text = "Object snap", Size = new Size(260, 360), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (OsnapMode m in Enum.GetValues(typeof(OsnapMode)))
                    if (m != OsnapMode.NONE) list.Items.Add(m, (doc.osnapMode & m) != 0);
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(list);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                DialogResult r = f.ShowDialog(actionControl as IWin32Window);
                if (r == DialogResult.OK)
                {
                    OsnapMode mode = OsnapMode.NONE;
                    foreach (OsnapMode m in list.CheckedItems) mode |= m;
                    doc.osnapMode = mode;
                }
                return r;
            }
        }
    }
}

namespace VectorDraw.Professional.Dialogs
{
    /// <summary>Colour choice for a vdColor: a swatch, a button opening the system colour dialog, OK and Cancel.</summary>
    public class frmColor : Form
    {
        readonly vdColor mColor;
        readonly Panel mSwatch = new Panel { Dock = DockStyle.Fill };

        public frmColor(vdColor color, bool showByLayerByBlock)
        {
            mColor = color;
            Text = "Colour";
            Size = new Size(260, 180);
            MinimizeBox = MaximizeBox = false;
            mSwatch.BackColor = color.SystemColor;
            Button choose = new Button { Text = "Colour...", Dock = DockStyle.Top };
            choose.Click += delegate
            {
                using (ColorDialog d = new ColorDialog { Color = mSwatch.BackColor, FullOpen = true })
                    if (d.ShowDialog(this) == DialogResult.OK) mSwatch.BackColor = d.Color;
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(mSwatch);
            Controls.Add(choose);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK) mColor.SystemColor = mSwatch.BackColor;
            base.OnFormClosed(e);
        }
    }
}
