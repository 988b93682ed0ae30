// Stand-in for VectorDraw (a CAD system that can't be had here): the render of a layout. Nothing is painted: the
// render carries the view (matrices, size in pixels), the settings for picking and grips, and accepts the drawing
// calls the program makes (pens, clipping, lines) without drawing.
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.WinMessages;

namespace VectorDraw.Render
{
    public partial class vdRender
    {
        readonly vdRenderGlobalProperties mGlobalProperties = new vdRenderGlobalProperties();
        readonly Stack<object> mPens = new Stack<object>();
        GDIDraw.drawingMode mMixMode = GDIDraw.drawingMode.R2_COPYPEN;

        /// <summary>The layout this render shows.</summary>
        public vdLayout Layout { get; internal set; }
        public object OwnerObject { get { return Layout; } }
        public vdRenderGlobalProperties GlobalProperties { get { return mGlobalProperties; } }
        public string CustomRenderTypeName { get; set; } = "";
        public int CurveResolution { get; set; } = 32;
        public MessageManager.BreakMessageMethod BreakOnMessage { get; set; }

        vdDocument Doc { get { return Layout != null ? Layout.Document : null; } }

        /// <summary>The control the render shows in.</summary>
        public System.Windows.Forms.Control control { get { return Doc != null ? Doc.ActionControl : null; } }
        public int Width { get { return Doc != null ? Doc.PixelExtent.Width : 1000; } }
        public int Height { get { return Doc != null ? Doc.PixelExtent.Height : 750; } }
        public Point UpperLeft { get { return Point.Empty; } }

        /// <summary>World to view (the view's rotation).</summary>
        public Matrix CurrentMatrix
        {
            get { return Layout != null ? new Matrix(Layout.World2ViewMatrix) : new Matrix(); }
            set { if (Layout != null) Layout.World2ViewMatrix = new Matrix(value); }
        }
        public Matrix World2Pixelmatrix { get { return Doc != null ? Doc.World2PixelMatrix : new Matrix(); } }
        public gPoint ViewCenter { get { return Layout != null ? new gPoint(Layout.ViewCenter) : new gPoint(); } }
        /// <summary>Drawing units per pixel.</summary>
        public double PixelSize { get { return Layout != null ? Layout.ViewSize / Height : 1; } }
        public Vector ViewDir { get { return CurrentMatrix.GetInvertion().Transform(new Vector(0, 0, 1)); } }
        public Box DrawingExtents { get { return Layout != null ? Layout.Entities.GetBoundingBox(true, true) : new Box(); } }

        public bool Started { get; private set; }
        public bool IsLock { get; private set; }
        public void StartDraw(bool clear) { Started = true; }
        public void EndDraw() { Started = false; }
        public void Lock() { IsLock = true; }
        public void UnLock() { IsLock = false; }
        public void LockToPixelMatrix() { }
        public void UnLockToPixelMatrix() { }
        public void Invalidate(bool update) { if (control != null) control.Invalidate(); }
        public void UpdateProperties() { Invalidate(true); }

        public GDIDraw.drawingMode SetMixMode(GDIDraw.drawingMode mode) { GDIDraw.drawingMode old = mMixMode; mMixMode = mode; return old; }
        public void PushPenstyle(vdGdiPenStyle pen) { mPens.Push(pen); }
        public void PushPenstyle(Color color, int lineWeight, object lineType) { mPens.Push(color); }
        public void PopPenstyle() { if (mPens.Count > 0) mPens.Pop(); }
        public void PushClipPerigram(Matrix mat, gPoints boundary, GpcWrapper.ClippingOperation operation) { }
        public void PopClipPerigram() { }
        public void DrawPLine(object sender, gPoints points) { }

        /// <summary>Sets the option and returns its previous state (always off here).</summary>
        public bool EnableTexture(bool enable) { return false; }
        public bool EnableDepthBuffer(bool enable) { return false; }
        public bool EnableLighting(bool enable) { return false; }
        public bool EnableCoordCorrection(bool enable) { return false; }
    }

    public class vdRenderGlobalProperties
    {
        public enum SceneRotationPropsEnum { Free = 0, Bounded = 1 }

        /// <summary>Pick tolerance in pixels.</summary>
        public int PickSize { get; set; } = 10;
        public int GripSize { get; set; } = 10;
        public Color GripColor { get; set; } = Color.Blue;
        public double SceneRotationSpeed { get; set; } = 1;
        public SceneRotationPropsEnum SceneRotationProps { get; set; } = SceneRotationPropsEnum.Bounded;
        public Color UserDynamicRotColor { get; set; } = Color.Gray;
    }

    /// <summary>A pen: colour, transparency, width.</summary>
    public class vdGdiPenStyle
    {
        public vdGdiPenStyle(Color color, byte alpha, bool fill, int width) { Color = color; Alpha = alpha; Width = width; }
        public Color Color { get; private set; }
        public byte Alpha { get; private set; }
        public int Width { get; private set; }
    }

    public static class GDIDraw
    {
        public enum drawingMode { R2_COPYPEN = 13, R2_XORPEN = 7, R2_NOTXORPEN = 10 }
    }

    public static class GpcWrapper
    {
        public enum ClippingOperation { Difference = 0, Intersection = 1, XOr = 2, Union = 3 }
    }
}

namespace VectorDraw.WinMessages
{
    /// <summary>Window message helpers.</summary>
    public static class MessageManager
    {
        public enum BreakMessageMethod { None = 0, PeekMessageMethod = 1, Redraw = 2 }

        static readonly List<string> sMessages = new List<string>();

        /// <summary>A number for the named message, the same for the same name.</summary>
        public static int RegisterWindowMessage(string name)
        {
            int i = sMessages.IndexOf(name);
            if (i < 0) { sMessages.Add(name); i = sMessages.Count - 1; }
            return 0xC000 + i;
        }

        /// <summary>Whether no user input waits (none is looked at here: drawing is never interrupted).</summary>
        public static bool IsMessageQueEmpty(System.IntPtr hwnd, BreakMessageMethod method) { return true; }
    }
}
