// Stand-in for VectorDraw (a CAD system that can't be had here): view-side members of documents, layouts and
// viewports: the measured grid, grid and snap spacing, display settings, picking grips and pixels back to the drawing.
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>The measured grid a layout or viewport shows (settings only).</summary>
    public class GridMeasured
    {
        public enum GridMeasuredValuesPlacementFlag { Default = 0, None = 1 }

        public bool Visible { get; set; }
        public vdColor GridColor { get; set; } = new vdColor(Color.DarkRed);
        public vdColor TextColor { get; set; } = new vdColor(Color.DarkGray);
        public double LockGridLineDistance { get; set; }
        public VdConstLineWeight LineWeight { get; set; }
        public byte AlphaBlending { get; set; } = 255;
        public double TextSize { get; set; } = 2;
        public double TextGap { get; set; } = 1;
        public double MinGridLineDistance { get; set; } = 30;
        public string NumericFormat { get; set; } = "";
        public bool ViewOnlyInUCS { get; set; }
        public GridMeasuredValuesPlacementFlag Placement { get; set; }
        public double[] SpaceValues { get; private set; } = new double[0];
        public double SpaceFactor { get; private set; }

        public void SetMeasuredSpaceParameters(double[] values, double factor) { SpaceValues = (double[])values.Clone(); SpaceFactor = factor; }
    }

    public partial class vdDocument
    {
        public vdRender.RenderingQualityMode RenderingQuality { get; set; }
        public bool EnableAutoFocus { get; set; }
        public bool EnableToolTips { get; set; } = true;
        public bool EnableActiveLayerFrozen { get; set; }
        public double GridSpaceX { get; set; } = 1;
        public double GridSpaceY { get; set; } = 1;
        public double SnapSpaceX { get; set; } = 1;
        public double SnapSpaceY { get; set; } = 1;
        public GridMeasured GridMeasure { get { return Model.GridMeasure; } }

        /// <summary>The drawing point under the given pixel of the control.</summary>
        public gPoint CursorPos(Point pixel)
        {
            return World2PixelMatrix.GetInvertion().Transform(new gPoint(pixel.X, pixel.Y, 0));
        }
    }
}

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdLayout
    {
        readonly GridMeasured mGridMeasure = new GridMeasured();

        public GridMeasured GridMeasure { get { return mGridMeasure; } }
        /// <summary>The viewport in use on a paper layout (none: the layout's own view is used).</summary>
        public vdViewport ActiveViewPort { get { return null; } }

        /// <summary>The layout's grip selection (made when there is none), named as the program looks it up.</summary>
        internal VectorDraw.Professional.vdCollections.vdSelection GripSelection
        {
            get
            {
                string name = "VDGRIPSET_" + Handle.ToStringValue() + (ActiveViewPort != null ? ActiveViewPort.Handle.ToStringValue() : "");
                return Document.Selections.FindName(name) ?? Document.Selections.Add(name);
            }
        }

        /// <summary>Records the view property's current value for undo.</summary>
        public void AddHistoryEx(string propName, object value)
        {
            if (Document != null) Document.UndoHistory.Store(this, propName, value);
        }

        public void RefreshGraphicsControl(System.Windows.Forms.Control control) { if (control != null) control.Invalidate(); }

        /// <summary>Indexes of the figure's grips that lie in the box (view coordinates).</summary>
        public Int32Array getGripIndexes(vdFigure figure, Box box)
        {
            Int32Array r = new Int32Array();
            gPoints grips = figure.GetGripPoints();
            for (int i = 0; i < grips.Count; i++)
            {
                gPoint p = World2ViewMatrix.Transform(grips[i]);
                if (p.x >= box.Min.x && p.x <= box.Max.x && p.y >= box.Min.y && p.y <= box.Max.y) r.Add(i);
            }
            return r;
        }

        public void ZoomExtents()
        {
            if (Document == null) return;
            vdLayout active = Document.ActiveLayOut;
            Document.ActiveLayOut = this;
            try { Document.ZoomExtents(); }
            finally { Document.ActiveLayOut = active; }
        }
    }
}

namespace VectorDraw.Professional.vdFigures
{
    public partial class vdViewport
    {
        readonly VectorDraw.Professional.vdObjects.GridMeasured mGridMeasure = new VectorDraw.Professional.vdObjects.GridMeasured();
        Matrix mWorld2View = new Matrix();

        public VectorDraw.Professional.vdObjects.GridMeasured GridMeasure { get { return mGridMeasure; } }
        public double ViewSize { get; set; } = 100;
        public gPoint ViewCenter { get; set; } = new gPoint();
        public Matrix World2ViewMatrix { get { return mWorld2View; } set { mWorld2View = value ?? new Matrix(); } }

        public void AddHistoryEx(string propName, object value)
        {
            if (Document != null) Document.UndoHistory.Store(this, propName, value);
        }
    }
}
