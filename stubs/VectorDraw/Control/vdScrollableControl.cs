// Stand-in for VectorDraw (a CAD system that can't be had here): the scrollable drawing control (layout tabs and
// scroll bars around the drawing control). It hosts one VectorDrawBaseControl filling it.
using System.Windows.Forms;
using VectorDraw.Professional.Control;

namespace vdScrollableControl
{
    public class vdScrollableControl : UserControl
    {
        readonly VectorDrawBaseControl mBaseControl = new VectorDrawBaseControl();

        public vdScrollableControl()
        {
            mBaseControl.Dock = DockStyle.Fill;
            Controls.Add(mBaseControl);
        }

        public VectorDrawBaseControl BaseControl { get { return mBaseControl; } }
        public bool ShowLayoutPopupMenu { get; set; }
        public bool ShowLayoutTab { get; private set; }
        public void SetShowLayoutTab(bool show) { ShowLayoutTab = show; }
    }
}
