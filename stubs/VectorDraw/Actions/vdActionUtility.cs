// Stand-in for VectorDraw (a CAD system that can't be had here): doc.ActionUtility, the requests for user input
// (point, reference point, distance, entity, selection, string). Each request is an action answered from the command
// line's typed entries: "x,y[,z]" a point, a number where a distance is asked, "all" while selecting, Enter alone ends
// the request, Esc cancels it.
using System;
using System.Drawing;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.ActionUtilities
{
    public class vdActionUtility
    {
        /// <summary>Asks for a point while selecting; "all" selects every entity.</summary>
        class ActionGetSelectionPoint : ActionGetPoint
        {
            internal override bool TakeText(string text)
            {
                if (!string.Equals(text.Trim(), "all", StringComparison.OrdinalIgnoreCase)) return base.TakeText(text);
                SetValue("ALL");
                Finish(StatusCode.Success);
                return true;
            }
        }

        /// <summary>Asks for any text (Enter alone gives "").</summary>
        class ActionGetString : BaseAction
        {
            internal override bool TakeText(string text)
            {
                SetValue(text);
                Finish(StatusCode.Success);
                return true;
            }
        }

        readonly vdDocument mDoc;

        internal vdActionUtility(vdDocument doc) { mDoc = doc; }

        internal StatusCode Wait(BaseAction action)
        {
            mDoc.ActionAdd(action);
            return action.WaitToFinish();
        }

        /// <summary>A point, or null when the user ends (Enter) or cancels (Esc).</summary>
        public object getUserPoint()
        {
            gPoint p;
            return getUserPoint(out p) == StatusCode.Success ? p : null;
        }

        public StatusCode getUserPoint(out gPoint point)
        {
            ActionGetPoint a = new ActionGetPoint();
            StatusCode s = Wait(a);
            point = s == StatusCode.Success ? a.Value as gPoint : null;
            return s;
        }

        /// <summary>A point given relative to a reference point (rubber line from it), or null.</summary>
        public object getUserRefPoint(gPoint reference)
        {
            ActionGetRefPoint a = new ActionGetRefPoint();
            a.ReferencePoint = reference;
            return Wait(a) == StatusCode.Success ? a.Value as gPoint : null;
        }

        /// <summary>A distance (double): typed as a number, or measured between two points; null when ended.</summary>
        public object getUserDist(object basePoint)
        {
            gPoint b = basePoint as gPoint;
            if (b == null)
            {
                ActionGetPoint first = new ActionGetPoint { AcceptNumber = true };
                if (Wait(first) != StatusCode.Success) return null;
                if (first.Value is double) return first.Value;
                b = (gPoint)first.Value;
            }
            ActionGetRefPoint second = new ActionGetRefPoint { AcceptNumber = true };
            second.ReferencePoint = b;
            if (Wait(second) != StatusCode.Success) return null;
            if (second.Value is double) return second.Value;
            return b.Distance3D((gPoint)second.Value);
        }

        /// <summary>The entity nearest the given point (null when none is near) and the point itself.</summary>
        public StatusCode getUserEntity(out vdFigure entity, out gPoint point)
        {
            entity = null;
            StatusCode s = getUserPoint(out point);
            if (s == StatusCode.Success) entity = PickEntity(point);
            return s;
        }

        internal vdFigure PickEntity(gPoint p)
        {
            gPoint px = mDoc.World2PixelMatrix.Transform(p);
            return mDoc.ActiveLayOut.GetEntityFromPoint(new Point((int)Math.Round(px.x), (int)Math.Round(px.y)),
                mDoc.ActiveLayOut.Render.GlobalProperties.PickSize, false, mDoc.LockLayerMethod);
        }

        /// <summary>
        /// Entities picked one point at a time ("all" adds every visible entity) until Enter; null when cancelled.
        /// The result is also kept as the selection "VDRAW_PREVIOUS_SELSET".
        /// </summary>
        public vdSelection getUserSelection()
        {
            vdSelection sel = new vdSelection();
            sel.SetUnRegisterDocument(mDoc);
            while (true)
            {
                ActionGetSelectionPoint a = new ActionGetSelectionPoint();
                StatusCode s = Wait(a);
                if (s == StatusCode.Cancel) return null;
                if (s != StatusCode.Success) break;
                if (a.Value is gPoint)
                {
                    vdFigure f = PickEntity((gPoint)a.Value);
                    if (f != null) sel.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
                }
                else
                {
                    foreach (vdFigure f in mDoc.ActiveLayOut.Entities)
                        if (!f.Deleted && f.visibility == vdFigure.VisibilityEnum.Visible && (f.Layer == null || (!f.Layer.Lock && !f.Layer.Frozen && f.Layer._LayerOn)))
                            sel.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
                }
            }
            KeepAsPrevious(sel);
            return sel;
        }

        internal void KeepAsPrevious(vdSelection sel)
        {
            vdSelection prev = mDoc.Selections.FindName("VDRAW_PREVIOUS_SELSET") ?? mDoc.Selections.Add("VDRAW_PREVIOUS_SELSET");
            prev.RemoveAll();
            foreach (vdFigure f in sel) prev.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
        }

        /// <summary>Any text (Enter alone gives ""), or null when cancelled.</summary>
        public string getUserString()
        {
            ActionGetString a = new ActionGetString();
            return Wait(a) == StatusCode.Success ? (string)a.Value : null;
        }
    }
}
