/*
 * A straight line from StartPoint to EndPoint with an open arrow head of size arrowSize at EndPoint:
 * drawn while tying holes, wiring up and placing timing arrows, and as the dimension arrows of the
 * charge-standard editor. The points are in world coordinates.
 */
using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpArrowLine : vdShape
    {
        // half the opening angle of the arrow head
        private const double ARROW_HEAD_HALF_ANGLE = Math.PI / 6.0;

        private gPoint mStartPoint = new gPoint();
        private gPoint mEndPoint = new gPoint();
        private double mArrowSize = 1.0;

        public gPoint StartPoint
        {
            get { return mStartPoint; }
            set { mStartPoint = new gPoint(value); Update(); }
        }

        public gPoint EndPoint
        {
            get { return mEndPoint; }
            set { mEndPoint = new gPoint(value); Update(); }
        }

        public double arrowSize
        {
            get { return mArrowSize; }
            set { mArrowSize = value; Update(); }
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mStartPoint, "StartPoint");
            serializer.Serialize(mEndPoint, "EndPoint");
            serializer.Serialize(mArrowSize, "arrowSize");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "StartPoint")
                mStartPoint = (gPoint)value;
            else if (fieldname == "EndPoint")
                mEndPoint = (gPoint)value;
            else if (fieldname == "arrowSize")
                mArrowSize = (double)value;
            else
                return false;
            return true;
        }

        public override void FillShapeEntities(ref vdEntities entities)
        {
            vdLine line = new vdLine();
            line.MatchProperties(this, Document);
            line.StartPoint = new gPoint(mStartPoint);
            line.EndPoint = new gPoint(mEndPoint);
            entities.AddItem(line);

            if (mStartPoint.Distance2D(mEndPoint) > 0.0 && mArrowSize > 0.0)
            {
                double backAngle = mStartPoint.GetAngle(mEndPoint) + Math.PI;
                vdPolyline head = new vdPolyline();
                head.MatchProperties(this, Document);
                head.VertexList.Add(mEndPoint.Polar(backAngle - ARROW_HEAD_HALF_ANGLE, mArrowSize));
                head.VertexList.Add(new gPoint(mEndPoint));
                head.VertexList.Add(mEndPoint.Polar(backAngle + ARROW_HEAD_HALF_ANGLE, mArrowSize));
                entities.AddItem(head);
            }
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpArrowLine from = _from as bpArrowLine;
            if (from == null)
                return;

            mStartPoint = new gPoint(from.StartPoint);
            mEndPoint = new gPoint(from.EndPoint);
            mArrowSize = from.arrowSize;
        }
    }
}
