/*
 * One segment (vertex BaseVertexPointIndexStart to BaseVertexPointIndexEnd) of an electronic timing
 * contour line, found by its contour through MasterContourLineHandle. It carries the segment's relief
 * value (ms per unit of distance) and relief direction; one segment of the contour is the controlling
 * relief, from which the contour derives the others' values through the bisectors.
 * The segment's area is split by the contour into an "up" side (left of the contour's direction) and
 * a "down" side, each bounded by the rays along the bisectors at the segment's inner ends (and by
 * the contour's extension beyond the contour's own ends). The holes lying in each side are timed by
 * their distance from the segment's line times the relief value: the rock is relieved towards
 * ReliefDirection, so the holes on that side fire before the line and those on the other side after.
 * It draws the segment, its relief value, an arrow in the relief direction and, on request, the
 * up and down areas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpEDCalcContourLineReliefSegment : vdShape
    {
        public enum eReliefDirection
        {
            Up,
            Down
        }

        public const double ED_RELIEF_SEGMENT_RELIEF_VALUE_DEFAULT = 20.0;
        // how far the sides' areas reach from the contour
        public const double ED_RELIEF_SEGMENT_AREA_EXTENT = 10000.0;
        public const double ED_RELIEF_SEGMENT_TEXT_HEIGHT = 1.0;
        public const double ED_RELIEF_SEGMENT_ARROW_LENGTH = 4.0;

        public static System.Drawing.Color ED_RELIEF_SEGMENT_COLOUR = System.Drawing.Color.Cyan;
        public static System.Drawing.Color ED_RELIEF_SEGMENT_CONTROLLING_COLOUR = System.Drawing.Color.Yellow;
        public static System.Drawing.Color ED_RELIEF_SEGMENT_UP_AREA_COLOUR = System.Drawing.Color.Lime;
        public static System.Drawing.Color ED_RELIEF_SEGMENT_DOWN_AREA_COLOUR = System.Drawing.Color.Orange;

        private int mBaseVertexPointIndexStart = 0;
        private int mBaseVertexPointIndexEnd = 1;
        private vdHandle mMasterContourLineHandle = null;
        private bpEDCalcContourLine mMasterContourLine = null;
        private double mReliefValue = ED_RELIEF_SEGMENT_RELIEF_VALUE_DEFAULT;
        private bool mIsControllingRelief = false;
        private eReliefDirection mReliefDirection = eReliefDirection.Up;
        private bool mShowUpPoly = false;
        private bool mShowDownPoly = false;
        private List<bpHole> mHoleListUp = new List<bpHole>();
        private List<bpHole> mHoleListDown = new List<bpHole>();

        #region Properties

        [Browsable(false)]
        public int BaseVertexPointIndexStart
        {
            get { return mBaseVertexPointIndexStart; }
            set { mBaseVertexPointIndexStart = value; }
        }

        [Browsable(false)]
        public int BaseVertexPointIndexEnd
        {
            get { return mBaseVertexPointIndexEnd; }
            set { mBaseVertexPointIndexEnd = value; }
        }

        [Browsable(false)]
        public vdHandle MasterContourLineHandle
        {
            get { return mMasterContourLineHandle; }
            set { mMasterContourLineHandle = value; }
        }

        [ReadOnly(true)]
        public double ReliefValue
        {
            get { return mReliefValue; }
            set { mReliefValue = value; }
        }

        /// <summary>
        /// Setting a segment controlling takes the controlling relief from the contour's other segments.
        /// </summary>
        [Browsable(false)]
        public bool IsControllingRelief
        {
            get { return mIsControllingRelief; }
            set
            {
                mIsControllingRelief = value;
                if (value && mMasterContourLine != null)
                {
                    mMasterContourLine.ControllingReliefSet(this);
                }
            }
        }

        [Browsable(false)]
        public eReliefDirection ReliefDirection
        {
            get { return mReliefDirection; }
            set { mReliefDirection = value; }
        }

        [Browsable(false)]
        public bool ShowUpPoly
        {
            get { return mShowUpPoly; }
            set { mShowUpPoly = value; Update(); }
        }

        [Browsable(false)]
        public bool ShowDownPoly
        {
            get { return mShowDownPoly; }
            set { mShowDownPoly = value; Update(); }
        }

        [Browsable(false)]
        public List<bpHole> HoleListUp
        {
            get { return mHoleListUp; }
        }

        [Browsable(false)]
        public List<bpHole> HoleListDown
        {
            get { return mHoleListDown; }
        }

        #endregion

        #region Serialize and DeSerialize

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mBaseVertexPointIndexStart, "BaseVertexPointIndexStart");
            serializer.Serialize(mBaseVertexPointIndexEnd, "BaseVertexPointIndexEnd");
            serializer.Serialize(mMasterContourLineHandle, "MasterContourLineHandle");
            serializer.Serialize(mReliefValue, "ReliefValue");
            serializer.Serialize(mIsControllingRelief, "IsControllingRelief");
            serializer.Serialize((int)mReliefDirection, "ReliefDirection");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "BaseVertexPointIndexStart")
                mBaseVertexPointIndexStart = (int)value;
            else if (fieldname == "BaseVertexPointIndexEnd")
                mBaseVertexPointIndexEnd = (int)value;
            else if (fieldname == "MasterContourLineHandle")
                mMasterContourLineHandle = (vdHandle)value;
            else if (fieldname == "ReliefValue")
                mReliefValue = (double)value;
            else if (fieldname == "IsControllingRelief")
                mIsControllingRelief = (bool)value;
            else if (fieldname == "ReliefDirection")
                mReliefDirection = (eReliefDirection)(int)value;
            else
                return false;
            return true;
        }

        #endregion

        #region Hole timing

        /// <summary>
        /// Sorts the holes (their lowest primer in the zone) into the up and down sides of this segment.
        /// </summary>
        public void ProcessIncludedHolesToSegment(List<bpHole> holes, int zZone)
        {
            mHoleListUp.Clear();
            mHoleListDown.Clear();
            if (mMasterContourLine == null)
                return;

            Region upRegion = new Region(GetSidePolygon(true));
            Region downRegion = new Region(GetSidePolygon(false));
            foreach (bpHole hole in holes)
            {
                int index = -1;
                gPoint pt = hole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref index);
                if (index >= 0)
                {
                    pt = new gPoint(pt.x, pt.y);
                    if (upRegion.IsPointInside(pt))
                    {
                        mHoleListUp.Add(hole);
                    }
                    else if (downRegion.IsPointInside(pt))
                    {
                        mHoleListDown.Add(hole);
                    }
                }
            }
        }

        /// <summary>
        /// Times the holes of both sides: distance from the segment's line times the relief value,
        /// earlier on the relief direction's side.
        /// </summary>
        public void CalculateHoleTiming(int zZone)
        {
            if (mMasterContourLine == null)
                return;

            double upFactor = (mReliefDirection == eReliefDirection.Up) ? -mReliefValue : mReliefValue;
            SetHoleTimes(mHoleListUp, zZone, upFactor);
            SetHoleTimes(mHoleListDown, zZone, -upFactor);
        }

        private void SetHoleTimes(List<bpHole> holes, int zZone, double timePerDistance)
        {
            gPoint start = GetVertexPoint(mBaseVertexPointIndexStart);
            gPoint end = GetVertexPoint(mBaseVertexPointIndexEnd);
            foreach (bpHole hole in holes)
            {
                int index = -1;
                gPoint pt = hole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref index);
                if (index >= 0)
                {
                    double distance = new gPoint(pt.x, pt.y).DistanceFromLine(start, end);
                    hole.DetonatorArrayCalculatedFiringTimes[index] = (int)Math.Round(distance * timePerDistance, 0);
                }
            }
        }

        #endregion

        #region Geometry

        private gPoint GetVertexPoint(int index)
        {
            gPoint pt = mMasterContourLine.VertexList[index].AsgPoint();
            return new gPoint(pt.x, pt.y);
        }

        /// <summary>
        /// The direction (angle) of the side's edge at an inner vertex of the contour: along the bisector
        /// there, the up side on the left of the contour's direction (square to the segment if the
        /// vertex has no bisector).
        /// </summary>
        private double GetBiSectorEdgeAngle(int vertexIndex, bool up)
        {
            double side = up ? 0.0 : Math.PI;
            bpEDCalcContourLineBiSector biSector = null;
            foreach (bpEDCalcContourLineBiSector item in mMasterContourLine.BiSectorList)
            {
                if (item.BaseVertexPointIndex == vertexIndex)
                {
                    biSector = item;
                    break;
                }
            }
            if (biSector == null)
            {
                return GetVertexPoint(mBaseVertexPointIndexStart).GetAngle(GetVertexPoint(mBaseVertexPointIndexEnd)) + Math.PI / 2.0 + side;
            }

            biSector.CalculatePositions();
            gPoint pt = GetVertexPoint(vertexIndex);
            double anglePrevious = pt.GetAngle(GetVertexPoint(vertexIndex - 1));
            double angleNext = pt.GetAngle(GetVertexPoint(vertexIndex + 1));
            // the bisector lies in the smaller angle between the two segments, Angle1 from the previous one
            double turn = Math.Atan2(Math.Sin(angleNext - anglePrevious), Math.Cos(angleNext - anglePrevious));
            double angle = anglePrevious + Math.Sign(turn) * biSector.Angle1;
            if (Math.Sin(angle - angleNext) < 0)
            {
                angle += Math.PI;
            }
            return angle + side;
        }

        /// <summary>
        /// The area of the up (or down) side of the segment: between the segment, the bisectors at its
        /// inner vertices and, at the ends of the contour, the contour's extension.
        /// </summary>
        private gPoints GetSidePolygon(bool up)
        {
            gPoint start = GetVertexPoint(mBaseVertexPointIndexStart);
            gPoint end = GetVertexPoint(mBaseVertexPointIndexEnd);
            double along = start.GetAngle(end);
            double normal = along + (up ? Math.PI / 2.0 : -Math.PI / 2.0);
            gPoints polygon = new gPoints();
            polygon.Add(start);
            if (mBaseVertexPointIndexStart == 0)
            {
                gPoint back = start.Polar(along + Math.PI, ED_RELIEF_SEGMENT_AREA_EXTENT);
                polygon.Add(back);
                polygon.Add(back.Polar(normal, ED_RELIEF_SEGMENT_AREA_EXTENT));
            }
            else
            {
                polygon.Add(start.Polar(GetBiSectorEdgeAngle(mBaseVertexPointIndexStart, up), ED_RELIEF_SEGMENT_AREA_EXTENT));
            }
            if (mBaseVertexPointIndexEnd == mMasterContourLine.VertexList.Count - 1)
            {
                gPoint ahead = end.Polar(along, ED_RELIEF_SEGMENT_AREA_EXTENT);
                polygon.Add(ahead.Polar(normal, ED_RELIEF_SEGMENT_AREA_EXTENT));
                polygon.Add(ahead);
            }
            else
            {
                polygon.Add(end.Polar(GetBiSectorEdgeAngle(mBaseVertexPointIndexEnd, up), ED_RELIEF_SEGMENT_AREA_EXTENT));
            }
            polygon.Add(end);
            return polygon;
        }

        #endregion

        #region vdShape overrides

        public override void FillShapeEntities(ref vdEntities entities)
        {
            Globals.bpDocumentSettings docSettings = Globals.bpDocumentSettings.GetDocumentSettingsObject(Document);
            if (mMasterContourLine == null || docSettings == null ||
                mBaseVertexPointIndexEnd >= mMasterContourLine.VertexList.Count)
                return;

            double z = docSettings.ZOffsetForTimingObjects;
            double scale = docSettings.LargestHoleRadius * 2.0 * Globals.GlobalSettingsManager.GlobalSettings.ElectronicReliefSegmentScaleFactor;
            gPoint start = GetVertexPoint(mBaseVertexPointIndexStart);
            gPoint end = GetVertexPoint(mBaseVertexPointIndexEnd);
            gPoint mid = gPoint.MidPoint(start, end);
            double angle = start.GetAngle(end);
            // the up side is on the left of the segment
            double reliefAngle = angle + (mReliefDirection == eReliefDirection.Up ? Math.PI / 2.0 : -Math.PI / 2.0);
            System.Drawing.Color colour = mIsControllingRelief ? ED_RELIEF_SEGMENT_CONTROLLING_COLOUR : ED_RELIEF_SEGMENT_COLOUR;
            start.z = z;
            end.z = z;
            mid.z = z;

            vdLine line = new vdLine();
            line.MatchProperties(this, Document);
            line.StartPoint = start;
            line.EndPoint = end;
            line.PenColor.SystemColor = colour;
            entities.AddItem(line);

            vdText valueText = new vdText();
            valueText.MatchProperties(this, Document);
            valueText.setDocumentDefaults();
            valueText.InsertionPoint = mid.Polar(reliefAngle + Math.PI, scale);
            valueText.TextString = Math.Round(mReliefValue, 1).ToString();
            valueText.VerJustify = VdConstVerJust.VdTextVerCenter;
            valueText.HorJustify = VdConstHorJust.VdTextHorCenter;
            valueText.Rotation = angle;
            valueText.Height = ED_RELIEF_SEGMENT_TEXT_HEIGHT * scale;
            valueText.PenColor.SystemColor = colour;
            entities.AddItem(valueText);

            bpArrowLine arrow = new bpArrowLine();
            arrow.MatchProperties(this, Document);
            arrow.StartPoint = mid;
            arrow.EndPoint = mid.Polar(reliefAngle, ED_RELIEF_SEGMENT_ARROW_LENGTH * scale);
            arrow.arrowSize = scale;
            arrow.PenColor.SystemColor = colour;
            entities.AddItem(arrow);

            if (mShowUpPoly)
            {
                entities.AddItem(GetSidePolyline(true, z, ED_RELIEF_SEGMENT_UP_AREA_COLOUR));
            }
            if (mShowDownPoly)
            {
                entities.AddItem(GetSidePolyline(false, z, ED_RELIEF_SEGMENT_DOWN_AREA_COLOUR));
            }
        }

        private vdPolyline GetSidePolyline(bool up, double z, System.Drawing.Color colour)
        {
            vdPolyline polyline = new vdPolyline();
            polyline.MatchProperties(this, Document);
            foreach (gPoint pt in GetSidePolygon(up))
            {
                polyline.VertexList.Add(new gPoint(pt.x, pt.y, z));
            }
            polyline.VertexList.Add(new gPoint(polyline.VertexList[0].AsgPoint()));
            polyline.PenColor.SystemColor = colour;
            return polyline;
        }

        public override void Update()
        {
            if (Document != null && mMasterContourLine == null)
            {
                mMasterContourLine = (bpEDCalcContourLine)Document.FindFromHandle(mMasterContourLineHandle, typeof(bpEDCalcContourLine));
            }
            base.Update();
        }

        /// <summary>
        /// Finds the contour again and redraws.
        /// </summary>
        public void ForceUpdate()
        {
            mMasterContourLine = null;
            Update();
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpEDCalcContourLineReliefSegment from = _from as bpEDCalcContourLineReliefSegment;
            if (from == null)
                return;

            mBaseVertexPointIndexStart = from.BaseVertexPointIndexStart;
            mBaseVertexPointIndexEnd = from.BaseVertexPointIndexEnd;
            mMasterContourLineHandle = from.MasterContourLineHandle;
            mReliefValue = from.ReliefValue;
            mReliefDirection = from.ReliefDirection;
        }

        public override gPoints GetGripPoints()
        {
            return new gPoints();
        }

        #endregion
    }
}
