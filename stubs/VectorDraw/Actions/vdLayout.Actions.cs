// Stand-in for VectorDraw (a CAD system that can't be had here): the layout's side of user input: the stack of
// running actions and picking the entity nearest a point.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdLayout
    {
        /// <summary>The action that runs while no command asks for input.</summary>
        class IdleAction : BaseAction { }

        List<BaseAction> mActions;
        vdRender mRender;

        /// <summary>Running actions, the idle one first.</summary>
        public List<BaseAction> OverAllActiveActions
        {
            get
            {
                if (mActions == null) { mActions = new List<BaseAction>(); BaseAction idle = new IdleAction(); idle.SetLayout(this); mActions.Add(idle); }
                return mActions;
            }
        }

        public BaseAction OverAllActiveAction { get { return OverAllActiveActions[OverAllActiveActions.Count - 1]; } }
        public BaseAction ActiveAction { get { return OverAllActiveAction; } }

        /// <summary>The render of this layout (it paints nothing; it carries the settings the program reads).</summary>
        public vdRender Render { get { return mRender ?? (mRender = new vdRender { Layout = this }); } }
        public vdRender ActiveRender { get { return Render; } }
        public vdRender ActiveActionRender { get { return Render; } }

        /// <summary>Adds and starts the action; the document's ActionStart handlers may refuse it.</summary>
        public void ActionAdd(BaseAction action)
        {
            action.SetLayout(this);
            action.Renew();
            OverAllActiveActions.Add(action);
            if (Document != null && !Document.RaiseActionStart(action)) { action.CancelAction(action); return; }
            action.Start();
        }

        internal void ActionRemove(BaseAction action)
        {
            if (mActions != null && mActions.Remove(action) && Document != null) Document.RaiseActionEnd(action);
        }

        public vdFigure GetEntityFromPoint(Point location, int pickSize)
        {
            return GetEntityFromPoint(location, pickSize, false, vdDocument.LockLayerMethodEnum.None);
        }

        public vdFigure GetEntityFromPoint(Point location, int pickSize, bool onlyVisible)
        {
            return GetEntityFromPoint(location, pickSize, onlyVisible, vdDocument.LockLayerMethodEnum.None);
        }

        /// <summary>
        /// The visible entity nearest the pixel (within pickSize pixels of its bounding box), topmost first; entities on
        /// locked layers are skipped unless the method unlocks them for selection.
        /// </summary>
        public vdFigure GetEntityFromPoint(Point location, int pickSize, bool onlyVisible, vdDocument.LockLayerMethodEnum lockMethod)
        {
            vdDocument doc = Document;
            if (doc == null) return null;
            Matrix toWorld = doc.World2PixelMatrix.GetInvertion();
            gPoint w = toWorld.Transform(new gPoint(location.X, location.Y, 0));
            double tol = Math.Max(pickSize, 1) * toWorld.Transform(new gPoint(1, 0, 0)).Distance2D(toWorld.Transform(new gPoint(0, 0, 0)));
            bool allowLocked = (lockMethod & vdDocument.LockLayerMethodEnum.vdUnlockLayerForSelect) != 0;
            bool allowFrozen = (lockMethod & vdDocument.LockLayerMethodEnum.AcceptFrozen) != 0;
            vdFigure best = null;
            double bestD = double.MaxValue, bestC = double.MaxValue;
            for (int i = Entities.Count - 1; i >= 0; i--)
            {
                vdFigure f = Entities[i];
                if (f.Deleted || f.visibility == vdFigure.VisibilityEnum.Invisible) continue;
                if (f.Layer != null && ((f.Layer.Frozen && !allowFrozen) || !f.Layer._LayerOn || (f.Layer.Lock && !allowLocked))) continue;
                Box b = f.BoundingBox;
                if (b == null || b.IsEmpty) continue;
                double dx = Math.Max(0, Math.Max(b.Min.x - w.x, w.x - b.Max.x));
                double dy = Math.Max(0, Math.Max(b.Min.y - w.y, w.y - b.Max.y));
                double d = Math.Sqrt(dx * dx + dy * dy);
                if (d > tol) continue;
                double c = b.MidPoint.Distance2D(w);
                if (d < bestD || (d == bestD && c < bestC)) { best = f; bestD = d; bestC = c; }
            }
            return best;
        }
    }
}
