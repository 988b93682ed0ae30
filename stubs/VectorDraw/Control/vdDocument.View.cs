// Stand-in for VectorDraw (a CAD system that can't be had here): the document's view (what part of the drawing the
// control shows), the world-to-pixel mapping used for picking, zoom and the drawing-aid settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>Object snap kinds (flags).</summary>
    [Flags]
    public enum OsnapMode
    {
        NONE = 0, END = 1, MID = 2, CEN = 4, NODE = 8, QUA = 16, INTERS = 32, INS = 64, PER = 128, TANG = 256,
        NEA = 512, APPARENTINT = 1024, DISABLE = 0x10000
    }

    public partial class vdDocument
    {
        [Flags]
        public enum LockLayerMethodEnum
        {
            None = 0, DisableAll = 1, vdUnlockLayerForSelect = 2, vdForceLockLayer = 4, vdDoNotLockLayer = 8,
            AcceptFrozen = 16, OnlyLockGripVisible = 32
        }

        readonly Stack<LockLayerMethodEnum> mLockLayerMethodStack = new Stack<LockLayerMethodEnum>();
        readonly Stack<object[]> mZoomHistory = new Stack<object[]>();
        vdRender.Mode mRenderMode = vdRender.Mode.Wire2d;

        public LockLayerMethodEnum LockLayerMethod
        {
            get { return mLockLayerMethodStack.Count > 0 ? mLockLayerMethodStack.Peek() : LockLayerMethodEnum.None; }
        }
        public Stack<LockLayerMethodEnum> LockLayerMethodStack { get { return mLockLayerMethodStack; } }

        public OsnapMode osnapMode { get; set; }
        public bool OrthoMode { get; set; }
        public bool EnableAutoGripOn { get; set; } = true;
        public bool ShowUCSAxis { get; set; } = true;
        public double MouseWheelZoomScale { get; set; } = 0.8;
        public vdRender.Mode RenderMode { get { return mRenderMode; } set { mRenderMode = value; } }
        public vdRender ActiveRender { get { return ActiveLayOut.Render; } }
        public vdRender GlobalRenderProperties { get { return ActiveLayOut.Render; } }

        /// <summary>The rotation of the view (identity for the top view).</summary>
        public Matrix World2ViewMatrix
        {
            get { return new Matrix(ActiveLayOut.World2ViewMatrix); }
            set { ActiveLayOut.World2ViewMatrix = new Matrix(value); }
        }
        public Matrix View2WorldMatrix { get { return ActiveLayOut.World2ViewMatrix.GetInvertion(); } }
        /// <summary>Centre of the view, in view coordinates.</summary>
        public gPoint ViewCenter { get { return ActiveLayOut.ViewCenter; } set { ActiveLayOut.ViewCenter = value; } }
        /// <summary>Height of the view in drawing units.</summary>
        public double ViewSize { get { return ActiveLayOut.ViewSize; } set { ActiveLayOut.ViewSize = value; } }
        public Matrix User2WorldMatrix { get { return new Matrix(); } }
        public Matrix World2UserMatrix { get { return new Matrix(); } }

        /// <summary>Size of the control showing the document, in pixels.</summary>
        internal Size PixelExtent
        {
            get
            {
                Size s = ActionControl != null ? ActionControl.ClientSize : Size.Empty;
                return s.Width > 0 && s.Height > 0 ? s : new Size(1000, 750);
            }
        }

        /// <summary>World to control pixels: view rotation, view centre to the middle, y down.</summary>
        public Matrix World2PixelMatrix
        {
            get
            {
                Size s = PixelExtent;
                double scale = s.Height / Math.Max(ViewSize, 1e-9);
                Matrix m = new Matrix(ActiveLayOut.World2ViewMatrix);
                gPoint c = ViewCenter;
                m.TranslateMatrix(-c.x, -c.y, 0);
                m.ScaleMatrix(scale, -scale, scale);
                m.TranslateMatrix(s.Width / 2.0, s.Height / 2.0, 0);
                return m;
            }
        }

        /// <summary>The cursor position (the last position an action was given).</summary>
        public gPoint CCS_CursorPos() { return new gPoint(ActiveLayOut.OverAllActiveAction.MouseLocation); }

        /// <summary>Shows all entities of the active layout.</summary>
        public void ZoomExtents()
        {
            Box b = ActiveLayOut.Entities.GetBoundingBox(true, true);
            if (b == null || b.IsEmpty) return;
            b = ActiveLayOut.World2ViewMatrix.Transform(b);
            Size s = PixelExtent;
            ViewCenter = new gPoint(b.MidPoint.x, b.MidPoint.y, 0);
            ViewSize = Math.Max(Math.Max(b.Height, b.Width * s.Height / s.Width), 1e-6);
        }

        /// <summary>Scales the view: above 1 shows the drawing smaller (more of it).</summary>
        public void ZoomScale(double factor) { if (factor > 0) ViewSize = ViewSize * factor; }

        public void ZoomWindow(gPoint p1, gPoint p2)
        {
            Matrix v = ActiveLayOut.World2ViewMatrix;
            Box b = new Box(v.Transform(p1), v.Transform(p2));
            Size s = PixelExtent;
            ViewCenter = new gPoint(b.MidPoint.x, b.MidPoint.y, 0);
            ViewSize = Math.Max(Math.Max(b.Height, b.Width * s.Height / s.Width), 1e-6);
        }

        public void AddCurentZoomToHistory()
        {
            mZoomHistory.Push(new object[] { new Matrix(ActiveLayOut.World2ViewMatrix), new gPoint(ViewCenter), ViewSize });
        }

        /// <summary>Goes back to the last stored view; false when none is stored.</summary>
        internal bool ZoomPrevious()
        {
            if (mZoomHistory.Count == 0) return false;
            object[] z = mZoomHistory.Pop();
            ActiveLayOut.World2ViewMatrix = (Matrix)z[0];
            ViewCenter = (gPoint)z[1];
            ViewSize = (double)z[2];
            return true;
        }
    }
}

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdLayout
    {
        Matrix mWorld2View = new Matrix();
        gPoint mViewCenter = new gPoint();
        double mViewSize = 100;

        public Matrix World2ViewMatrix { get { return mWorld2View; } set { mWorld2View = value ?? new Matrix(); } }
        public gPoint ViewCenter { get { return mViewCenter; } set { mViewCenter = value == null ? new gPoint() : new gPoint(value); } }
        public double ViewSize { get { return mViewSize; } set { if (value > 0) mViewSize = value; } }
    }
}
