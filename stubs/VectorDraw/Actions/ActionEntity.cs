// Stand-in for VectorDraw (a CAD system that can't be had here): actions that build a figure while the user gives
// points, and the grip move action.
using VectorDraw.Actions;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Actions
{
    /// <summary>An action with a figure (Entity) that follows the given position.</summary>
    public class ActionEntity : ActionGetRefPoint
    {
        public ActionEntity(gPoint reference, vdLayout layout)
        {
            ReferencePoint = reference;
            SetLayout(layout);
        }

        public virtual vdFigure Entity { get { return null; } }
        public virtual bool needUpdate { get { return false; } }

        protected virtual void OnMyPositionChanged(gPoint newPosition) { }

        protected override void OnPositionChanged(gPoint newPosition)
        {
            OnMyPositionChanged(newPosition);
            if (Entity != null) Entity.Update();
        }
    }
}

namespace VectorDraw.Professional.CommandActions
{
    /// <summary>Adds one vertex to a polyline: Entity holds the given points plus the new one as last vertex.</summary>
    public class ActionPolyLine : VectorDraw.Professional.Actions.ActionEntity
    {
        readonly vdPolyline mLine = new vdPolyline();

        public ActionPolyLine(gPoint reference, Vertexes points, vdLayout layout) : base(reference, layout)
        {
            mLine.SetUnRegisterDocument(layout.Document);
            mLine.setDocumentDefaults();
            Vertexes verts = points != null ? new Vertexes(points) : new Vertexes();
            verts.Add(new gPoint(reference));
            mLine.VertexList = verts;
        }

        public override vdFigure Entity { get { return mLine; } }

        protected override void OnMyPositionChanged(gPoint newPosition)
        {
            Vertexes verts = mLine.VertexList;
            verts[verts.Count - 1] = new Vertex(newPosition);
        }
    }
}

namespace VectorDraw.Professional.ActionUtilities
{
    /// <summary>Moves the given grips of the selected figures by the distance from the reference point to the given point.</summary>
    public class CmdMoveGripPoints : ActionGetRefPoint
    {
        readonly vdSelection mSelection;
        readonly vdArray<Int32Array> mIndexes;
        gPoint mLast;

        public CmdMoveGripPoints(gPoint referencePoint, vdLayout layout, vdSelection selection, vdArray<Int32Array> indexes)
        {
            ReferencePoint = referencePoint;
            mLast = new gPoint(referencePoint);
            SetLayout(layout);
            mSelection = selection;
            mIndexes = indexes;
        }

        /// <summary>The point given (the reference point while none was).</summary>
        public override object Value { get { return base.Value ?? new gPoint(ReferencePoint); } }

        protected override void OnPositionChanged(gPoint newPosition)
        {
            double dx = newPosition.x - mLast.x, dy = newPosition.y - mLast.y, dz = newPosition.z - mLast.z;
            for (int i = 0; i < mSelection.Count; i++)
            {
                mSelection[i].MoveGripPointsAt(mIndexes[i], dx, dy, dz);
                mSelection[i].Update();
            }
            mLast = new gPoint(newPosition);
        }

        internal override bool TakeText(string text)
        {
            if (text.Trim().Length != 0) return base.TakeText(text);
            CancelAction(this);
            return true;
        }
    }
}
