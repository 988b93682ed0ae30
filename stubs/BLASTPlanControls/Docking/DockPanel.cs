// Stand-in for the docking part of BLASTPlanControls (the maker's own control library, which can't be had here): a
// small docking manager on plain WinForms. The DockPanel itself stays invisible; it puts a side strip (with a
// splitter) into its parent form for each side a tool window docks at, so the form's MDI client keeps the middle for
// the drawings (DocumentStyle.SystemMdi). Tool windows float in owned tool windows. The layout is saved and loaded
// as a small XML document of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BLASTPlanControls.Docking
{
    public enum DockState { Unknown, Float, DockLeft, DockRight, DockTop, DockBottom, DockLeftAutoHide }

    [Flags]
    public enum DockAreas { Float = 1, DockLeft = 2, DockRight = 4, DockTop = 8, DockBottom = 16 }

    public enum DocumentStyle { SystemMdi }

    public delegate IDockContent DeserializeDockContent(string persistString);

    public interface IDockContent
    {
        DockState DockState { get; set; }
        bool IsHidden { get; set; }
    }

    public class DockPanel : Control
    {
        private readonly List<DockContent> mContents = new List<DockContent>();
        private readonly Dictionary<DockStyle, DockSide> mSides = new Dictionary<DockStyle, DockSide>();
        private readonly Dictionary<DockStyle, int> mSideSizes = new Dictionary<DockStyle, int>();

        public DockPanel()
        {
            DockPaneFactory = new DockPaneFactory();
            Skin = new DockPanelSkin();
            DockBackColor = SystemColors.Control;
            Visible = false;
        }

        public IDockContent ActiveAutoHideContent { get; set; }
        public Color DockBackColor { get; set; }
        public DocumentStyle DocumentStyle { get; set; }
        public bool ShowDocumentIcon { get; set; }
        public DockPanelSkin Skin { get; set; }
        public DockPaneFactory DockPaneFactory { get; private set; }

        // The panel takes no room of its own: the sides it adds to the parent form do.
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        internal void Add(DockContent content)
        {
            if (!mContents.Contains(content))
                mContents.Add(content);
        }

        internal void Remove(DockContent content)
        {
            mContents.Remove(content);
        }

        internal DockSide Side(DockState state, Size preferred)
        {
            DockStyle dock = state == DockState.DockRight ? DockStyle.Right : state == DockState.DockTop ? DockStyle.Top :
                state == DockState.DockBottom ? DockStyle.Bottom : DockStyle.Left;
            DockSide side;
            if (!mSides.TryGetValue(dock, out side))
            {
                side = new DockSide(dock);
                side.BackColor = DockBackColor;
                int size;
                if (!mSideSizes.TryGetValue(dock, out size))
                    size = Math.Max(150, Math.Min(400, side.Vertical ? preferred.Width : preferred.Height));
                if (side.Vertical)
                    side.Width = size;
                else
                    side.Height = size;
                // Placed where the panel sits among the parent's controls: docked inside whatever was docked before it.
                int index = Parent.Controls.GetChildIndex(this);
                Parent.Controls.Add(side);
                Parent.Controls.SetChildIndex(side, index);
                Parent.Controls.Add(side.Splitter);
                Parent.Controls.SetChildIndex(side.Splitter, index);
                mSides.Add(dock, side);
            }
            return side;
        }

        public void SaveAsXml(Stream stream, Encoding encoding)
        {
            XmlTextWriter w = new XmlTextWriter(stream, encoding);
            w.WriteStartDocument();
            w.WriteStartElement("DockPanel");
            foreach (DockSide side in mSides.Values)
            {
                w.WriteStartElement("Side");
                w.WriteAttributeString("Dock", side.Dock.ToString());
                w.WriteAttributeString("Size", (side.Vertical ? side.Width : side.Height).ToString(CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            foreach (DockContent content in mContents)
            {
                Rectangle r = content.FloatBounds;
                w.WriteStartElement("Content");
                w.WriteAttributeString("PersistString", content.PersistString);
                w.WriteAttributeString("DockState", content.DockState.ToString());
                w.WriteAttributeString("IsHidden", content.IsHidden.ToString());
                w.WriteAttributeString("FloatBounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", r.X, r.Y, r.Width, r.Height));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }

        public void LoadFromXml(Stream stream, DeserializeDockContent deserializeContent)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement e in doc.SelectNodes("/DockPanel/Side"))
                mSideSizes[(DockStyle)Enum.Parse(typeof(DockStyle), e.GetAttribute("Dock"))] = int.Parse(e.GetAttribute("Size"), CultureInfo.InvariantCulture);
            foreach (XmlElement e in doc.SelectNodes("/DockPanel/Content"))
            {
                DockContent content = deserializeContent(e.GetAttribute("PersistString")) as DockContent;
                if (content == null)
                    continue;
                string[] r = e.GetAttribute("FloatBounds").Split(',');
                content.FloatBounds = new Rectangle(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2]), int.Parse(r[3]));
                content.Show(this, (DockState)Enum.Parse(typeof(DockState), e.GetAttribute("DockState")));
                content.IsHidden = bool.Parse(e.GetAttribute("IsHidden"));
            }
        }
    }

    public class DockPaneFactory
    {
        public DockPane CreateDockPane(DockContent content, DockState dockState, bool show)
        {
            content.DockState = dockState;
            content.IsHidden = !show;
            return content.Pane;
        }

        public DockPane CreateDockPane(DockContent content, Rectangle floatWindowBounds, bool show)
        {
            content.FloatBounds = floatWindowBounds;
            return CreateDockPane(content, DockState.Float, show);
        }
    }

    // The docking look: kept as given, the plain panes don't draw gradients.
    public class DockPanelGradient
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public LinearGradientMode LinearGradientMode { get; set; }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; }
    }

    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; }
        public TabGradient TabGradient { get; set; }
    }

    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; }
        public TabGradient InactiveTabGradient { get; set; }
        public DockPanelGradient DockStripGradient { get; set; }
    }

    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; }
        public TabGradient InactiveCaptionGradient { get; set; }
    }

    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; }
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
    }

    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; }
        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }
}
