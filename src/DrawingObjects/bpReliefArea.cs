/*
 * One area of the relief plot (a triangle of the triangulated hole surface, or a polygon of the
 * gridded relief), filled in the colour of its relief band: IndexColour indexes the document's relief
 * colours (-1 for none) and the colour is kept in PenColor. DrawOrder orders the areas in the
 * drawing; ReliefValue is the area's relief (ms/m).
 */
using System.ComponentModel;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpReliefArea : vdShape
    {
        private Vertexes mVertexList = new Vertexes();
        private int mIndexColour = -1;
        private int mDrawOrder = 0;
        private double mReliefValue = 0.0;

        [Browsable(false)]
        public Vertexes VertexList
        {
            get { return mVertexList; }
            set { mVertexList = value; }
        }

        [Browsable(false)]
        public int IndexColour
        {
            get { return mIndexColour; }
            set { mIndexColour = value; }
        }

        [Browsable(false)]
        public int DrawOrder
        {
            get { return mDrawOrder; }
            set { mDrawOrder = value; }
        }

        [ReadOnly(true)]
        public double ReliefValue
        {
            get { return mReliefValue; }
            set { mReliefValue = value; }
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mVertexList, "VertexList");
            serializer.Serialize(mIndexColour, "IndexColour");
            serializer.Serialize(mDrawOrder, "DrawOrder");
            serializer.Serialize(mReliefValue, "ReliefValue");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "VertexList")
                mVertexList = (Vertexes)value;
            else if (fieldname == "IndexColour")
                mIndexColour = (int)value;
            else if (fieldname == "DrawOrder")
                mDrawOrder = (int)value;
            else if (fieldname == "ReliefValue")
                mReliefValue = (double)value;
            else
                return false;
            return true;
        }

        public override void FillShapeEntities(ref vdEntities entities)
        {
            if (mVertexList.Count < 3)
                return;

            vdPolyline area = new vdPolyline();
            area.MatchProperties(this, Document);
            area.VertexList = (Vertexes)mVertexList.Clone();
            area.HatchProperties = new vdHatchProperties(VdConstFill.VdFillModeSolid);
            area.HatchProperties.FillColor = new vdColor(PenColor.SystemColor);
            entities.AddItem(area);
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpReliefArea from = _from as bpReliefArea;
            if (from == null)
                return;

            mVertexList = (Vertexes)from.VertexList.Clone();
            mIndexColour = from.IndexColour;
            mDrawOrder = from.DrawOrder;
            mReliefValue = from.ReliefValue;
        }
    }
}
