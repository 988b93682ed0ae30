// Stand-in for VectorDraw (a CAD system that can't be had here): the commands. The static methods are the ones the
// command table binds (public static void M(vdDocument)); an instance is the document's CommandAction. Open, save and
// save-as really read and write the drawing; erase, move, copy and rotate act on the selected entities; drawing,
// zoom and view commands are plain.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.ActionUtilities
{
    public class vdCommandAction
    {
        readonly vdDocument mDoc;

        internal vdCommandAction(vdDocument doc) { mDoc = doc; }

        #region document commands (doc.CommandAction)

        /// <summary>Number of waits for user input open in this document.</summary>
        public int OpenLoops { get { return ActionInput.OpenLoops(mDoc); } }

        /// <summary>Cancels every wait for user input of this document.</summary>
        public void Cancel() { ActionInput.Cancel(mDoc); }

        public void Prompt(string prompt) { mDoc.Prompt(prompt); }

        public void Redo() { mDoc.UndoHistory.Redo(); mDoc.Redraw(true); }

        /// <summary>Moves the view by the distance between two given points.</summary>
        public void Pan()
        {
            gPoint a = Ask("Pan base point:", null);
            if (a == null) return;
            gPoint b = Ask("Pan second point:", a);
            if (b == null) return;
            Matrix v = mDoc.World2ViewMatrix;
            gPoint d = v.Transform(b) - v.Transform(a);
            mDoc.ViewCenter = mDoc.ViewCenter - d;
            mDoc.Redraw(true);
        }

        /// <summary>Marks the figure, or every figure of the selection, deleted; asks for a selection when given null.</summary>
        public bool CmdErase(object items)
        {
            IEnumerable<vdFigure> figs = items as IEnumerable<vdFigure>;
            vdFigure one = items as vdFigure;
            if (one != null) figs = new[] { one };
            if (figs == null && items == null) figs = mDoc.ActionUtility.getUserSelection();
            if (figs == null) return false;
            bool any = false;
            mDoc.UndoHistory.StoreUndoGroup(true, "ERASE");
            try
            {
                foreach (vdFigure f in new List<vdFigure>(figs))
                    if (!f.Deleted) { f.Deleted = true; any = true; }
            }
            finally { mDoc.UndoHistory.StoreUndoGroup(false); }
            mDoc.Redraw(true);
            return any;
        }

        /// <summary>Rotates the selection about the base point (asked when null) by the angle (asked when null).</summary>
        public bool CmdRotate(vdSelection selection, object basePoint, object angle)
        {
            if (selection == null || selection.Count == 0) return false;
            gPoint b = basePoint as gPoint ?? Ask("Rotation base point:", null);
            if (b == null) return false;
            double rad;
            if (angle is double) rad = Globals.DegreesToRadians((double)angle);
            else
            {
                mDoc.Prompt("Rotation angle (degrees) or point:");
                ActionGetRefPoint a = new ActionGetRefPoint { AcceptNumber = true };
                a.ReferencePoint = b;
                StatusCode s = mDoc.ActionUtility.Wait(a);
                mDoc.Prompt(null);
                if (s != StatusCode.Success) return false;
                rad = a.Value is double ? Globals.DegreesToRadians((double)a.Value) : Globals.GetAngle(b, (gPoint)a.Value);
            }
            Matrix m = new Matrix();
            m.TranslateMatrix(-b.x, -b.y, -b.z);
            m.RotateZMatrix(rad);
            m.TranslateMatrix(b);
            Transform(selection, m);
            return true;
        }

        /// <summary>Replaces each figure that explodes into parts by those parts.</summary>
        public bool CmdExplode(vdSelection selection)
        {
            if (selection == null) return false;
            bool any = false;
            mDoc.UndoHistory.StoreUndoGroup(true, "EXPLODE");
            try
            {
                foreach (vdFigure f in new List<vdFigure>(selection))
                {
                    vdEntities parts = f.Explode();
                    if (parts == null || parts.Count == 0) continue;
                    foreach (vdFigure p in parts.ToArray()) mDoc.ActiveLayOut.Entities.AddItem(p);
                    f.Deleted = true;
                    any = true;
                }
            }
            finally { mDoc.UndoHistory.StoreUndoGroup(false); }
            return any;
        }

        /// <summary>
        /// Selects entities into "VDRAW_PREVIOUS_SELSET": "USERWP" asks for polygon points (until Enter) and takes the
        /// entities whose box centre lies inside; any other mode asks for the entities one by one.
        /// </summary>
        public bool CmdSelect(string mode)
        {
            vdSelection sel;
            if (string.Equals(mode, "USERWP", StringComparison.OrdinalIgnoreCase))
            {
                gPoints poly = AskPoints("Polygon point (Enter to close):");
                if (poly.Count < 3) return false;
                sel = new vdSelection();
                sel.SetUnRegisterDocument(mDoc);
                foreach (vdFigure f in mDoc.ActiveLayOut.Entities)
                {
                    if (f.Deleted || f.visibility != vdFigure.VisibilityEnum.Visible) continue;
                    Box bx = f.BoundingBox;
                    if (bx != null && !bx.IsEmpty && Inside(poly, bx.MidPoint)) sel.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
                }
            }
            else sel = mDoc.ActionUtility.getUserSelection();
            if (sel == null) return false;
            mDoc.ActionUtility.KeepAsPrevious(sel);
            return true;
        }

        /// <summary>Area and perimeter of the closed polygon through the given points (at least three).</summary>
        public bool CmdArea(object unused1, object unused2, out double area, out double length)
        {
            gPoints pts = AskPoints("Area point (Enter to finish):");
            area = 0;
            length = 0;
            if (pts.Count < 3) return false;
            for (int i = 0; i < pts.Count; i++)
            {
                gPoint a = pts[i], b = pts[(i + 1) % pts.Count];
                area += a.x * b.y - b.x * a.y;
                length += a.Distance2D(b);
            }
            area = Math.Abs(area) / 2;
            return true;
        }

        #endregion

        #region helpers

        gPoint Ask(string prompt, gPoint reference)
        {
            mDoc.Prompt(prompt);
            try { return (gPoint)(reference == null ? mDoc.ActionUtility.getUserPoint() : mDoc.ActionUtility.getUserRefPoint(reference)); }
            finally { mDoc.Prompt(null); }
        }

        gPoints AskPoints(string prompt)
        {
            gPoints pts = new gPoints();
            gPoint p;
            while ((p = Ask(prompt, pts.Count > 0 ? pts[pts.Count - 1] : null)) != null) pts.Add(p);
            return pts;
        }

        static bool Inside(gPoints poly, gPoint p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                if ((poly[i].y > p.y) != (poly[j].y > p.y) &&
                    p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) inside = !inside;
            return inside;
        }

        void Transform(IEnumerable<vdFigure> figs, Matrix m)
        {
            mDoc.UndoHistory.StoreUndoGroup(true, "TRANSFORM");
            try
            {
                foreach (vdFigure f in figs) { f.Transformby(m); f.Update(); }
            }
            finally { mDoc.UndoHistory.StoreUndoGroup(false); }
            mDoc.Redraw(true);
        }

        /// <summary>The selected (gripped) entities, or the ones the user picks when none are selected.</summary>
        static vdSelection Selected(vdDocument doc, string prompt)
        {
            vdSelection sel = new vdSelection();
            sel.SetUnRegisterDocument(doc);
            foreach (vdSelection s in doc.Selections)
                if (s.Name.StartsWith("VDGRIPSET_", StringComparison.OrdinalIgnoreCase))
                    foreach (vdFigure f in s) if (!f.Deleted) sel.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
            if (sel.Count > 0) return sel;
            doc.Prompt(prompt);
            try { return doc.ActionUtility.getUserSelection(); }
            finally { doc.Prompt(null); }
        }

        static Matrix AskMove(vdDocument doc)
        {
            gPoint a = doc.CommandAction.Ask("Base point:", null);
            if (a == null) return null;
            gPoint b = doc.CommandAction.Ask("Second point:", a);
            if (b == null) return null;
            Matrix m = new Matrix();
            m.TranslateMatrix(b - a);
            return m;
        }

        static void NewFigure(vdDocument doc, vdFigure f)
        {
            f.SetUnRegisterDocument(doc);
            f.setDocumentDefaults();
            doc.ActiveLayOut.Entities.AddItem(f);
            f.Update();
            doc.Redraw(true);
        }

        static void SetView(vdDocument doc, double zRotation, double xRotation)
        {
            Matrix m = new Matrix();
            m.RotateZMatrix(Globals.DegreesToRadians(zRotation));
            m.RotateXMatrix(Globals.DegreesToRadians(xRotation));
            doc.World2ViewMatrix = m;
            doc.ZoomExtents();
            doc.Redraw(true);
        }

        const string DrawingFilter = "Drawings (*.alledex;*.vdml)|*.alledex;*.vdml|All files (*.*)|*.*";

        #endregion

        #region commands bound by the command table

        public static void OpenEx(vdDocument doc)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = DrawingFilter })
                if (dlg.ShowDialog() == DialogResult.OK && doc.Open(dlg.FileName)) { doc.ZoomExtents(); doc.Redraw(true); }
        }

        public static void SaveEx(vdDocument doc)
        {
            if (!System.IO.File.Exists(doc.FileName)) SaveAsEx(doc);
            else doc.SaveAs(doc.FileName);
        }

        public static void SaveAsEx(vdDocument doc)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = DrawingFilter, FileName = doc.FileName })
                if (dlg.ShowDialog() == DialogResult.OK) doc.SaveAs(dlg.FileName);
        }

        public static void LineEx(vdDocument doc)
        {
            gPoint a = doc.CommandAction.Ask("Line start point:", null);
            gPoint b = a == null ? null : doc.CommandAction.Ask("Line end point:", a);
            if (b != null) NewFigure(doc, new vdLine(a, b));
        }

        public static void CircleEx(vdDocument doc)
        {
            gPoint c = doc.CommandAction.Ask("Circle centre:", null);
            if (c == null) return;
            doc.Prompt("Radius:");
            object r = doc.ActionUtility.getUserDist(c);
            doc.Prompt(null);
            if (r != null) NewFigure(doc, new vdCircle { Center = c, Radius = (double)r });
        }

        public static void TextEx(vdDocument doc)
        {
            gPoint p = doc.CommandAction.Ask("Text insertion point:", null);
            if (p == null) return;
            doc.Prompt("Text:");
            string s = doc.ActionUtility.getUserString();
            doc.Prompt(null);
            if (!string.IsNullOrEmpty(s)) NewFigure(doc, new vdText { InsertionPoint = p, TextString = s });
        }

        public static void PolylineEx(vdDocument doc)
        {
            gPoints pts = doc.CommandAction.AskPoints("Polyline point (Enter to finish):");
            if (pts.Count >= 2) NewFigure(doc, new vdPolyline { VertexList = new Vertexes(pts) });
        }

        /// <summary>Plain: the aligned dimension is drawn as the line it measures.</summary>
        public static void DimAligned(vdDocument doc) { LineEx(doc); }

        /// <summary>Plain: the leader is drawn as a polyline.</summary>
        public static void LeaderEx(vdDocument doc) { PolylineEx(doc); }

        public static void RotateEx(vdDocument doc)
        {
            vdSelection sel = Selected(doc, "Select entities to rotate:");
            if (sel != null) doc.CommandAction.CmdRotate(sel, null, null);
        }

        public static void EraseEx(vdDocument doc)
        {
            vdSelection sel = Selected(doc, "Select entities to erase:");
            if (sel != null) doc.CommandAction.CmdErase(sel);
        }

        public static void MoveEx(vdDocument doc)
        {
            vdSelection sel = Selected(doc, "Select entities to move:");
            if (sel == null || sel.Count == 0) return;
            Matrix m = AskMove(doc);
            if (m != null) doc.CommandAction.Transform(sel, m);
        }

        public static void Copy(vdDocument doc)
        {
            vdSelection sel = Selected(doc, "Select entities to copy:");
            if (sel == null || sel.Count == 0) return;
            Matrix m = AskMove(doc);
            if (m == null) return;
            List<vdFigure> copies = new List<vdFigure>();
            foreach (vdFigure f in sel)
            {
                vdFigure c = (vdFigure)f.Clone(doc);
                doc.ActiveLayOut.Entities.AddItem(c);
                copies.Add(c);
            }
            doc.CommandAction.Transform(copies, m);
        }

        /// <summary>Puts the picked entities in the layout's grip selection.</summary>
        public static void SelectEx(vdDocument doc)
        {
            vdSelection sel = doc.ActionUtility.getUserSelection();
            if (sel == null) return;
            vdSelection grips = doc.ActiveLayOut.GripSelection;
            foreach (vdFigure f in sel) { grips.AddItem(f, true, vdSelection.AddItemCheck.Nochecking); f.ShowGrips = true; }
            doc.Redraw(true);
        }

        /// <summary>Plain: the program copies and pastes through its own commands.</summary>
        public static void ClipCopyEx(vdDocument doc) { VectorDraw.Professional.vdCommandLine.vdCommandLine.Write("Clipboard copy is not available."); }
        public static void ClipPasteEx(vdDocument doc) { VectorDraw.Professional.vdCommandLine.vdCommandLine.Write("Clipboard paste is not available."); }

        public static void ExplodeEx(vdDocument doc)
        {
            vdSelection sel = Selected(doc, "Select entities to explode:");
            if (sel != null && doc.CommandAction.CmdExplode(sel)) doc.Redraw(true);
        }

        public static void UndoEx(vdDocument doc) { doc.UndoHistory.Undo(); doc.Redraw(true); }
        public static void RedoEx(vdDocument doc) { doc.CommandAction.Redo(); }
        public static void RedrawEx(vdDocument doc) { doc.Redraw(true); }
        public static void RegenEx(vdDocument doc) { doc.Update(); doc.Redraw(true); }

        public static void ZoomE_Ex(vdDocument doc) { doc.AddCurentZoomToHistory(); doc.ZoomExtents(); doc.Redraw(true); }
        public static void ZoomP_Ex(vdDocument doc) { if (doc.ZoomPrevious()) doc.Redraw(true); }
        public static void ZoomIn_Ex(vdDocument doc) { doc.AddCurentZoomToHistory(); doc.ZoomScale(0.5); doc.Redraw(true); }
        public static void ZoomOut_Ex(vdDocument doc) { doc.AddCurentZoomToHistory(); doc.ZoomScale(2); doc.Redraw(true); }

        public static void ZoomW_Ex(vdDocument doc)
        {
            gPoint a = doc.CommandAction.Ask("First corner:", null);
            gPoint b = a == null ? null : doc.CommandAction.Ask("Opposite corner:", a);
            if (b == null) return;
            doc.AddCurentZoomToHistory();
            doc.ZoomWindow(a, b);
            doc.Redraw(true);
        }

        public static void View3D_VTop(vdDocument doc) { SetView(doc, 0, 0); }
        public static void View3D_VFront(vdDocument doc) { SetView(doc, 0, -90); }
        public static void View3D_VBack(vdDocument doc) { SetView(doc, 180, -90); }
        public static void View3D_VLeft(vdDocument doc) { SetView(doc, 90, -90); }
        public static void View3D_VRight(vdDocument doc) { SetView(doc, -90, -90); }
        public static void View3D_VISW(vdDocument doc) { SetView(doc, 45, -54.7356); }
        public static void View3D_VISE(vdDocument doc) { SetView(doc, -45, -54.7356); }
        public static void View3D_VINE(vdDocument doc) { SetView(doc, -135, -54.7356); }
        public static void View3D_VINW(vdDocument doc) { SetView(doc, 135, -54.7356); }

        public static void View3D_Wire(vdDocument doc) { doc.RenderMode = vdRender.Mode.Wire3d; doc.Redraw(true); }
        public static void View3D_Render(vdDocument doc) { doc.RenderMode = vdRender.Mode.Render; doc.Redraw(true); }

        /// <summary>Inserts a picture file at a given point (one drawing unit per pixel).</summary>
        public static void ImageEx(vdDocument doc)
        {
            string file;
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Images|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|All files (*.*)|*.*" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                file = dlg.FileName;
            }
            gPoint p = doc.CommandAction.Ask("Image insertion point:", null);
            if (p == null) return;
            vdImageDef def = doc.Images.FindName(System.IO.Path.GetFileName(file));
            if (def == null)
            {
                def = new vdImageDef { Name = System.IO.Path.GetFileName(file), FileName = file, Image = System.Drawing.Image.FromFile(file) };
                doc.Images.AddItem(def);
            }
            NewFigure(doc, new vdImage { ImageDefinition = def, InsertionPoint = p });
        }

        #endregion
    }
}
