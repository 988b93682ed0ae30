/*
 * Draws a connector between two blast holes as a straight line or a circular arc, trimmed so it
 * starts and ends on each hole's displayed circle, decorated with arrow and line marks and a delay
 * label. The two holes are stored only as handles; Update resolves them, then computes the trimmed
 * end points, the midpoint and the default label offset into fields. FillShapeEntities and Explode
 * read those fields to build temporary line, arc, polyline and text entities, so Update must have
 * run before any draw. Grip drags feed back in by changing the bulge, which sets the curvature, or
 * the label offset, and then calling Update again.
 */
using System;
using System.Drawing;

using System.Resources;

using VectorDraw.Geometry;
using VectorDraw.Generics;
using VectorDraw.Serialize;
using VectorDraw.Actions;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ObjectSnaps;
using VectorDraw.Professional.GlobalSnaps;
using VectorDraw.Professional.dSnapTypes;
using vdCommandLine;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Misc;
using System.ComponentModel;

namespace BLASTPlanSystem.DrawingObjects
{  
    [vdExportDXF(ExportEnum.ExportAsPolyLine)]
	public class bpHoleTie : vdShape, IvdProxyFigure
	{
        /// <summary>
        /// Pattern character for an arrow head in a product's arrow or centre-line style string;
        /// DrawArrowPattern draws one and advances one mark size along the curve.
        /// </summary>
        public const char ArrowStyleArrow = 'A';
        /// <summary>
        /// Pattern character for a short cross bar; DrawArrowPattern advances half a mark size
        /// after it, plus another half when it follows an arrow.
        /// </summary>
        public const char ArrowStyleLine = 'L';

        gPoint mHoleCentreStart; // temp while dragging grip points about
        gPoint mHoleCentreEnd; // temp while dragging grip points about
        /// <summary>
        /// Label offset the user has set, measured from mCentrePoint; while null, TextOffset falls
        /// back to mDefaultTextOffset.
        /// </summary>
        gPoint mTextOffset;
        /// <summary>
        /// Set by Update: true when the bulge produced an arc, which makes the drawing code build a
        /// vdArc instead of a vdLine.
        /// </summary>
        bool mIsCurved;
        /// <summary>
        /// Trimmed end points on the two hole circles, set by Update. Either can be null when an
        /// arc does not cut a hole circle in two places, and then nothing is drawn.
        /// </summary>
        gPoint mStartPoint;
        gPoint mEndPoint;
        /// <summary>
        /// Midpoint of the trimmed line, or the point halfway round the arc. It is the third grip
        /// and the anchor for the label.
        /// </summary>
        gPoint mCentrePoint;
        double mArcRadius;
        gPoint mArcCentre;
        double mArcStartAngle;
        double mArcEndAngle;
        /// <summary>
        /// Label offset Update derives from hole sizes and the text angle; used until the user
        /// drags the label grip.
        /// </summary>
        gPoint mDefaultTextOffset;
        gPoints mArrowOpenPoints = new gPoints();
        gPoints mLinesSingle = new gPoints();

        /// <summary>
        /// Holes resolved from the stored handles and cached; Update looks them up again only while
        /// they are null.
        /// </summary>
        bpHole mHoleStart = null;
        bpHole mHoleEnd = null;

        bpVdProductData mProductData = null;

        /// <summary>
        /// Handles are what gets saved, so the tie can find its holes again after a load.
        /// </summary>
        vdHandle mHoleHandleStart = null;
        vdHandle mHoleHandleEnd = null;

        bool mShowHoleTieDelayBlack = false;

        bool mIsHookup = false;         // is the connector type a hookup? if so we render and handle it a little differently
        string mHookupId = string.Empty;
        bool mShowHookupId = false;

        /// <summary>
        /// Arc bulge between the two hole centres. Zero, within 1e-6, gives a straight tie; the
        /// sign picks which side the arc bows to.
        /// </summary>
        double mBulge = 0;


		#region Constructors
		/// <summary>
		/// Creates the product data holder and two small point lists of unit-scale vertices.
		/// </summary>
		public bpHoleTie()
		{
            mProductData = new bpVdProductData();

            mArrowOpenPoints.Add(new gPoint(0.0D, 0.0D, 0.0D));
            mArrowOpenPoints.Add(new gPoint(-0.5D, -0.5D, 0.0D));
            mArrowOpenPoints.Add(new gPoint(0.0D, 0.0D, 0.0D));
            mArrowOpenPoints.Add(new gPoint(-0.5D, 0.5D, 0.0D));

            mLinesSingle.Add(0.0D, -0.5D, 0.0D);
            mLinesSingle.Add(0.0D, 0.5D, 0.0D);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Saves the hole handles, product, hookup settings, bulge and any user label offset.
		/// Trimmed points and arc geometry are not saved because Update rebuilds them from these
		/// values.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			base.Serialize(serializer);

            serializer.Serialize(mHoleHandleStart, "HoleHandleStart");
            serializer.Serialize(mHoleHandleEnd, "HoleHandleEnd");

            serializer.Serialize(mProductData, "ProductData");

            serializer.Serialize(mIsHookup, "IsHookup");
            serializer.Serialize(mHookupId, "HookupId");
            serializer.Serialize(mShowHookupId, "ShowHookupId");

            serializer.Serialize(mBulge, "Bulge");
            serializer.Serialize(mTextOffset, "TextOffset");
		}

		/// <summary>
		/// Returns true when this class or its base takes the field. Unknown names return false so
		/// the caller can deal with them. The names here must match those written in Serialize.
		/// </summary>
		public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
		{
			if (base.DeSerialize(deserializer, fieldname, value))
				return true;

            if (fieldname == "HoleHandleStart")
                mHoleHandleStart = (vdHandle)value;
            else if (fieldname == "HoleHandleEnd")
                mHoleHandleEnd = (vdHandle)value;
            else if (fieldname == "ProductData")
                mProductData = (bpVdProductData)value;
            else if (fieldname == "IsHookup")
                mIsHookup = (bool)value;
            else if (fieldname == "HookupId")
                mHookupId = (string)value;
            else  if (fieldname == "ShowHookupId")
                mShowHookupId = (bool)value;
            else if (fieldname == "Bulge")
                mBulge = (double)value;
            else if (fieldname == "TextOffset")
                mTextOffset = (gPoint)value;
            else
				return false;

			// Any field matched above is consumed here.
			return true;
		}

        /*
         * Editor operations
         */
        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Builds only temporary display entities, so undo recording is switched off while they
            // are made. The finally block keeps the push and pop balanced if filling throws.
            Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities, false);
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Grips are added in a fixed order: start hole, end hole, midpoint, then label.
        /// MoveGripPointsAt relies on indexes 2 and 3 meaning midpoint and label when both holes
        /// are present.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints gps = new gPoints();

            // start and end points
            if (mHoleStart != null && mHoleStart.Origin != null)
                gps.Add(mHoleStart.Origin);

            // End hole grip; dragging either hole grip goes through the base class.
            if (mHoleEnd != null && mHoleEnd.Origin != null)
                gps.Add(mHoleEnd.Origin);

            // centre point
            if (mCentrePoint != null)
                gps.Add(mCentrePoint);

            // text offset if the text is on
            if (mCentrePoint != null && TextOffset != null && (!classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText) || (mProductData != null && mProductData.ProductRow != null && mProductData.ProductRow.ShowProductId)))
                gps.Add(mCentrePoint + TextOffset);

            // The label grip is offered under the same condition DrawHookupDecorators uses to draw
            // the label.
            return gps;
        }

        /// <summary>
        /// Handles the midpoint grip by turning the dragged point into a new bulge, and the label
        /// grip by moving TextOffset. Every grip, these two included, is then passed to the base
        /// implementation.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array indexes, double dx, double dy, double dz)
        {
            if (indexes != null && indexes.Count > 0)
            {
                // Index 2 is the midpoint grip in the order GetGripPoints builds.
                if (indexes[0] == 2) // mid point grip held
                {
                    gPoint arcCentre;
                    double arcRadius, arcStartAngle, arcEndAngle;

                    // The dragged position of the midpoint, which the new arc must pass through.
                    gPoint movedCentrePoint = mCentrePoint + new gPoint(dx, dy, dz);

                    gPoint startA = new gPoint(mHoleStart.Origin);
                    gPoint endA = new gPoint(mHoleEnd.Origin);

                    // we need to realign them
                    int sign = 1;

                    // When the dragged point lies on the left of start-to-end, the ends are
                    // swapped and the sign is flipped. The bulge then stays measured relative to
                    // the tie's real start and end.
                    if (VectorDraw.Geometry.Globals.isLeft(startA, endA, movedCentrePoint) > 0)
                    {
                        startA = new gPoint(mHoleEnd.Origin);
                        endA = new gPoint(mHoleStart.Origin);

                        sign = -1;
                    }

                    // update the bulge from the new grip point
                    if (VectorDraw.Geometry.Globals.ArcFrom3Points(startA, endA, movedCentrePoint, out arcCentre, out arcRadius, out arcStartAngle, out arcEndAngle))
                    {
                        // Converts the arc through both hole centres and the dragged point into a
                        // bulge, then restores the side with sign.
                        mBulge = sign * VectorDraw.Geometry.Globals.Arc2Bulge(movedCentrePoint, arcRadius, arcStartAngle, arcEndAngle);
                    }
                    else
                    {
                        // No arc fits the three points, for example when the dragged point sits on
                        // the centre line, so the tie goes back to straight.
                        mBulge = 0;
                    }

                    // make sure we get updated before the screen gets redraw
                    Update(); 
                }
                else if (indexes[0] == 3) // the text offset being moved
                {
                    // Only x and y move the label; z is ignored.
                    TextOffset += new gPoint(dx, dy, 0);

                    // make sure we get updated before the screen gets redraw
                    Update(); 
                }
            }

            base.MoveGripPointsAt(indexes, dx, dy, dz);
        }

        /// <summary>
        /// Stores a live position for one end while its hole grip is being dragged. Update and the
        /// drawing code prefer this position over the hole's origin.
        /// </summary>
        public void MoveStartOrEndPointDuringGripMove(bool isStartPoint, gPoint newPoint)
        {
            if (isStartPoint)
                mHoleCentreStart = (gPoint)newPoint.Clone();
            else
                mHoleCentreEnd = (gPoint)newPoint.Clone();

            // Recomputes the trimmed points from the drag position so the redraw below shows the
            // tie following the cursor.
            Update(); // make sure we get updated before the screen gets redraw

            // need to redraw the arrows etc depending on how its changed
            Document.ActionDrawFigure(this);

            // the drag positions are only needed for this draw
            mHoleCentreStart = null;
            // Cleared right after drawing, so later updates go back to the hole's own origin.
            mHoleCentreEnd = null;
        }

        /// <summary>
        /// Copies another tie's holes, product, hookup flag, geometry and label offset onto this
        /// one. A non-tie source only gets the base properties.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpHoleTie ht = _from as bpHoleTie;
            if (ht == null)
                return;

            // Set through the properties, so each change records history, clears the cached hole
            // and reruns Update.
            HoleHandleStart = ht.HoleHandleStart;
            HoleHandleEnd = ht.HoleHandleEnd;

            // Copies the three ids into this tie's existing product data object instead of
            // replacing it.
            ProductData.ProductRangeId = ht.ProductData.ProductRangeId;
            ProductData.ProductTypeId = ht.ProductData.ProductTypeId;
            ProductData.ProductId = ht.ProductData.ProductId;

            IsHookup = ht.IsHookup;
            HookupId = ht.HookupId;

            mIsCurved = ht.mIsCurved;
            mStartPoint = ht.mStartPoint;
            mEndPoint = ht.mEndPoint;
            mCentrePoint = ht.mCentrePoint;
            mArcRadius = ht.mArcRadius;
            mArcCentre = ht.mArcCentre;
            mArcStartAngle = ht.mArcStartAngle;
            mArcEndAngle = ht.mArcEndAngle;

            // bulge will take care of the rest
            mBulge = ht.mBulge;
            mTextOffset = ht.mTextOffset;
        }

        /// <summary>
        /// A deleted tie never reports a dependency on a table object, even where the base class
        /// would.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;

            if (base.IsTableObjectDependOn(table))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns at once when the search stops at a given object and it has already been found.
        /// </summary>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;

            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Recomputes the trimmed end points, curve type, midpoint and default label offset from
        /// the two holes and the bulge. Nothing changes when there is no document or either hole
        /// cannot be resolved.
        /// </summary>
        public override void Update()
        {
            // calculate the position the line drawn between the holes edges so that it intersects with the holes circumference using pythagoras : working for all angles
            base.Update();

            if (mProductData != null)
            {
                mProductData.Update();
            }

            if (Document != null)
            {
                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);

                // Holes are resolved lazily from their handles. ForceDataReload and the handle
                // setters clear the cache so this lookup runs again.
                if (mHoleStart == null)
                    mHoleStart = Document.FindFromHandle(mHoleHandleStart, typeof(bpHole)) as bpHole;

                if (mHoleEnd == null)
                    mHoleEnd = Document.FindFromHandle(mHoleHandleEnd, typeof(bpHole)) as bpHole;

                if (mHoleStart != null && mHoleEnd != null)
                {
                    // During a grip drag the temporary position replaces the hole origin. A new
                    // point is made so the Polar shifts below work on a separate value.
                    gPoint aPos = new gPoint(mHoleCentreStart != null ? mHoleCentreStart : mHoleStart.Origin);
                    gPoint bPos = new gPoint(mHoleCentreEnd != null ? mHoleCentreEnd : mHoleEnd.Origin);

                    if (aPos != null && bPos != null)
                    {
                        // Direction from start centre to end centre, used to push each end out
                        // along the centre line.
                        double angle = aPos.GetAngle(bPos);

                        // The radius each end is trimmed back by, which matches how big the hole
                        // is displayed.
                        double aRad = GetDisplayedHoleRadius(mHoleStart, docSettings);
                        double bRad = GetDisplayedHoleRadius(mHoleEnd, docSettings);

                        // work out the geometry
                        if (DoublesTest.IsZero(mBulge, 0.000001) || !VectorDraw.Geometry.Globals.Bulge2Arc(new Vertex(aPos, mBulge), new Vertex(bPos, mBulge), out mArcCentre, out mArcRadius, out mArcStartAngle, out mArcEndAngle))
                        {
                            // Straight case, e.g. centres (0,0) and (10,0) with displayed radii 1
                            // and 1. The start moves 1 along angle 0 to (1,0), the end moves 1
                            // back to (9,0), and the midpoint is (5,0).
                            mIsCurved = false;

                            // adjust the circle radius to make an offset to the outline of the circle
                            aPos = gPoint.Polar(aPos, angle, aRad);
                            bPos = gPoint.Polar(bPos, angle - System.Math.PI, bRad);

                            // centre point of the line
                            mCentrePoint = gPoint.MidPoint(aPos, bPos);
                        }
                        else
                        {
                            // The arc runs through both hole centres. Each end is trimmed to where
                            // the arc's circle cuts the hole's displayed circle.
                            mIsCurved = true;

                            gPoint startPoint, endPoint;

                            // update start position
                            if (GeometryHelpers.IntersectCircleCircle2D(aPos, aRad, mArcCentre, mArcRadius, out startPoint, out endPoint) == 2)
                            {
                                // Of the two crossings, takes the one inside the arc's angular
                                // span; otherwise takes the other.
                                aPos = VectorDraw.Geometry.Globals.PointOnArc(mArcCentre, mArcRadius, mArcStartAngle, mArcEndAngle, startPoint) ? startPoint : endPoint;
                            }
                            else
                            {
                                // No two-point crossing, so the start point is left null and
                                // ObjectFigureEntitiesFill draws nothing.
                                aPos = null;
                            }
                            
                            // update end position
                            if (GeometryHelpers.IntersectCircleCircle2D(bPos, bRad, mArcCentre, mArcRadius, out startPoint, out endPoint) == 2)
                            {
                                bPos = VectorDraw.Geometry.Globals.PointOnArc(mArcCentre, mArcRadius, mArcStartAngle, mArcEndAngle, startPoint) ? startPoint : endPoint;
                            }
                            else
                            {
                                bPos = null;
                            }

                            // centre point of the line
                            mCentrePoint = gPoint.Polar(mArcCentre, mArcStartAngle + (VectorDraw.Geometry.Globals.FixAngle(mArcEndAngle - mArcStartAngle) / 2), mArcRadius);
                        }

                        // Set outside the curve check so a failed trim also clears any earlier
                        // point.
                        mStartPoint = aPos;
                        mEndPoint = bPos;
                    }

                    // text offset
                    double r = Math.Max(mHoleStart.Diameter, mHoleEnd.Diameter) * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor / 3.0f;

                    // With no valid product or no centre-line pattern there is no centre mark to
                    // clear, so the label sits closer.
                    if (mProductData == null || mProductData.ProductRow == null || mProductData.ProductRow.RowState == System.Data.DataRowState.Detached || string.IsNullOrEmpty(mProductData.ProductRow.CentreLineStyle))
                    {
                        r /= 2.0f;
                    }

                    r += docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;

                    // The default offset is perpendicular to the label's baseline, measured from
                    // the origin, so it is added to the midpoint when used.
                    mDefaultTextOffset = gPoint.Polar(new gPoint(), TextAngle + MathHelpers.DegreesToRadians(90), r);
                } 
            }
        }

        /// <summary>
        /// Radius of the hole as drawn, built from its radius times scale factors picked by timing
        /// state. A null hole, and any timing state not listed in the switch, gives 0.
        /// </summary>
        private double GetDisplayedHoleRadius(bpHole hole, bpDocumentSettings docSettings)
        {
            double rad = 0f;

            if (hole != null)
            {
                // if it's a blasted hole or a surface hole then use its radius else a fixed default radius
                if (!hole.IsDummyHole)
                {
                    // Each case applies the general radius scale. Surface holes also get the
                    // fired-surface factor.
                    switch (hole.TimingState)
                    {
                        case eHoleTimingState.Normal:
                            {
                                rad = hole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                            } break;
                        case eHoleTimingState.Surface:
                            {
                                rad = hole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            } break;
                        case eHoleTimingState.Hole:
                        case eHoleTimingState.HoleAfterFire:
                            {
                                // In toe-circle display, fired holes use the surface factor while
                                // the hole-track layer is shown, and the hole factor when it is
                                // frozen.
                                if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                                {                                    
                                    // choose the smaller of the two (toe or hole track)
                                    if (!classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks))
                                    {
                                        rad = hole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                                    }
                                    else
                                    {
                                        rad = hole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                    }
                                }
                                else
                                {
                                    rad = hole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                }
                            } break;
                    }
                }
                else
                {
                    // Dummy holes have no size of their own, so the largest hole radius in the
                    // document is used.
                    rad = docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                }
            }

            return rad;
        }

        /// <summary>
        /// Drops the cached holes and product rows so the next Update reads them fresh.
        /// </summary>
        public void ForceDataReload()
        {
            mHoleStart = null;
            mHoleEnd = null;

            if (mProductData != null)
            {
                mProductData.ForceDataReload();
            }
        }

        #region Help Methods

        /// <summary>
        /// Builds the tie line or arc and its decorations into entities, using the points the last
        /// Update computed. isExplode is true when called from Explode, and then the line weight is
        /// left at the copied default.
        /// </summary>
        private void ObjectFigureEntitiesFill(ref vdEntities entities, bool isExplode)
		{
            // make sure the start and end holes are vsible
            if (mHoleStart != null && mHoleEnd != null && mHoleStart.visibility == vdFigure.VisibilityEnum.Visible && mHoleEnd.visibility == vdFigure.VisibilityEnum.Visible)
            {
                // Nothing is built unless both holes exist and are visible.
                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);

                // Product colour for a product tie whose rows are loaded; hookups and ties without
                // a product draw in white.
                if (!mIsHookup && mProductData.ProductTypeRow != null && mProductData.ProductRow != null)
                    PenColor.SystemColor = mProductData.ProductRow.ProductColour;
                else
                    PenColor.SystemColor = Color.White;

                // White or black is marked as the foreground colour, so it follows the display
                // background instead of staying fixed.
                if (PenColor.SystemColor.ToArgb() == Color.White.ToArgb())
                    PenColor.IsForGround = true;

                if (PenColor.SystemColor.ToArgb() == Color.Black.ToArgb())
                    PenColor.IsForGround = true;

                if (mStartPoint != null && mEndPoint != null)
                {
                    vdCurve edge = null;

                    // Uses the same drag-or-origin choice as Update so the direction test compares
                    // like with like.
                    gPoint aPos = mHoleCentreStart != null ? mHoleCentreStart : mHoleStart.Origin;
                    gPoint bPos = mHoleCentreEnd != null ? mHoleCentreEnd : mHoleEnd.Origin;

                    // calculate centre line (the line running through the middle of the two holes' centres
                    Vector aToB = new Vector(aPos, bPos);

                    // find our where the point is in relation to the hole line
                    Vector edgeStartAngle = new Vector(mStartPoint, mEndPoint);

                    // it doesn't matter which one, there both on the same line now
                    if (aToB.Dot(edgeStartAngle) >= 0)
                    {
                        if (mIsCurved)
                        {
                            Vector tempStart, tempEnd;

                            // create an arc with a shortened start and end so that the accessories can be drawn on the 
                            // correct angle and not get folded over themselves (normal/identity)
                            vdArc arc = new vdArc();
                            // Temporary entity not registered in the document, given this tie's
                            // layer and properties and its pen colour.
                            arc.SetUnRegisterDocument(Document);
                            arc.setDocumentDefaults();
                            arc.MatchProperties(this, Document);
                            arc.PenColor.CopyFrom(PenColor);

                            arc.Center = mArcCentre;
                            arc.Radius = mArcRadius;

                            // For positive bulge the arc's start angle is taken at the tie's start
                            // point. For negative bulge the angles are swapped so the same section
                            // between the two trimmed ends is covered.
                            if (mBulge > 0)
                            {
                                arc.StartAngle = mArcCentre.GetAngle(mStartPoint);
                                arc.EndAngle = mArcCentre.GetAngle(mEndPoint);

                                tempStart = new Vector(arc.getPointAtDist(0.1), mStartPoint);
                                tempEnd = new Vector(arc.getPointAtDist(arc.Length() - 0.1), mEndPoint);
                            }
                            else
                            {
                                arc.StartAngle = mArcCentre.GetAngle(mEndPoint);
                                arc.EndAngle = mArcCentre.GetAngle(mStartPoint);

                                tempStart = new Vector(arc.getPointAtDist(arc.Length() - 0.1), mStartPoint);
                                tempEnd = new Vector(arc.getPointAtDist(0.1), mEndPoint);
                            }

                            edge = arc;
                        }
                        else
                        {
                            // Straight case runs directly between the trimmed end points.
                            vdLine line = new vdLine();
                            line.SetUnRegisterDocument(Document);
                            line.setDocumentDefaults();
                            line.MatchProperties(this, Document);
                            line.PenColor.CopyFrom(PenColor);

                            line.StartPoint = mStartPoint;
                            line.EndPoint = mEndPoint;
                            edge = line;
                        }
                    }

                    if (edge != null)
                    {
                        // A line weight is only set from the tie width setting for on-screen
                        // drawing, not when exploding.
                        if (!isExplode)
                            edge.LineWeight = classHelperFunctions.HoleTieWidthToLineWeight(GlobalSettingsManager.GlobalSettings.HoleTieLineWidth);

                        entities.AddItem(edge);

                        // Arrows and the label are placed along the edge actually drawn, so they
                        // follow the arc when curved.
                        DrawHookupDecorators(entities, docSettings, edge, mStartPoint, mCentrePoint, mEndPoint);
                    }
                }
            }
		}

        /// <summary>
        /// Adds arrow, centre mark and delay label for a product tie. Hookups, and ties whose
        /// product rows are not loaded, keep just the plain edge.
        /// </summary>
        protected void DrawHookupDecorators(vdEntities entities, bpDocumentSettings docSettings, vdCurve tieLine, gPoint startPoint, gPoint centrePoint, gPoint endPoint)
        {
            if (!mIsHookup && mProductData != null && mProductData.ProductTypeRow != null && mProductData.ProductRow != null)
            {
                // if we're a hookup we draw a normal line, if not then we have to draw the usual arrows etc

                // paint the end point arrow
                DrawArrowPattern(entities, docSettings, mProductData.ProductRow.ArrowStyle, tieLine, endPoint);

                // paint the start point arrow if the connector is bi-directional
                if (!mProductData.IsUniDirectional)
                {
                    // A start arrow is drawn only when the product is not one-way.
                    DrawArrowPattern(entities, docSettings, mProductData.ProductRow.ArrowStyle, tieLine, startPoint);
                }

                // paint the centre point line
                DrawArrowPattern(entities, docSettings, mProductData.ProductRow.CentreLineStyle, tieLine, centrePoint);

                // Same condition as the label grip in GetGripPoints: the delay-text layer is not
                // frozen, or the product asks to show its id.
                if (!classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTieSurfaceDelayText) || mProductData.ProductRow.ShowProductId)
                {
                    // centreline delay value
                    vdText t = new vdText();
                    t.SetUnRegisterDocument(Document);
                    t.MatchProperties(this, Document);
                    t.setDocumentDefaults();

                    // Text height is twice the largest hole radius times the text scale,
                    // independent of this tie's holes.
                    t.Height = docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;

                    t.PenColor.CopyFrom(PenColor);
                    t.VerJustify = VdConstVerJust.vdVBaseLine;
                    t.HorJustify = VdConstHorJust.vdHCenter;
                    // TextAngle keeps the label upright whatever way the tie runs.
                    t.Rotation = TextAngle;
                    t.InsertionPoint = centrePoint + TextOffset;

                    entities.AddItem(t);

                    // An invalid product shows the resource message instead of a delay.
                    if (mProductData.IsProductValid)
                        t.TextString = mProductData.DelayNominal.ToString();
                    else
                        t.TextString = BLASTPlanSystem.Properties.Resources.ProductDataDelayNotAvailable;
                }
            }
        }

        /// <summary>
        /// Draws one small polyline mark per pattern character, starting at pos and stepping along
        /// line. Marks are scaled to the largest displayed hole size; nothing is drawn if pos is
        /// not on the curve.
        /// </summary>
        protected void DrawArrowPattern(vdEntities entities, bpDocumentSettings docSettings, string pattern, vdCurve line, gPoint pos)
        {
            double loadedSize = docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;

            if (line.PointOnCurve(pos, false))
            {
                // get our distance along the curve 
                double accDist = line.getDistAtPoint(pos);
                double totalDist = line.Length();

                // see which way its pointing
                bool point1 = DoublesTest.IsZero(accDist, 0.000001);

                char lastChar = '\0';

                // draw the arrow for each char in the pattern
                foreach (char c in pattern)
                {
                    // don't put two arrows next to to each other
                    if (c == ArrowStyleLine && lastChar == ArrowStyleArrow)
                        accDist += ((point1) ? 0.5D : -0.5D) * loadedSize;

                    // normally make sure we only draw inside the curve!
                    double nextDist = point1 ? accDist + 0.01 : accDist - 0.01;

                    // Both the mark point and its direction point must lie within 0 to the curve
                    // length, with 1e-6 tolerance; marks that would fall off either end are
                    // skipped.
                    if (DoublesTest.GreaterThanEqual(totalDist, accDist, 0.000001) && DoublesTest.GreaterThanEqual(totalDist, nextDist, 0.000001) && DoublesTest.GreaterThanEqual(accDist, 0.0D, 0.000001) && DoublesTest.GreaterThanEqual(nextDist, 0.0D, 0.000001))
                    {
                        pos = line.getPointAtDist(accDist);
                        gPoint pos2 = line.getPointAtDist(nextDist);

                        // Maps the unit mark to the curve: scale by mark size, turn its +x axis to
                        // run from the direction point back to the mark point, then move it onto
                        // the mark point.
                        Matrix tf = new Matrix();
                        tf.ScaleMatrix(loadedSize, loadedSize, 1.0D);
                        tf.ApplyECS2WCS(new Vector(), new Vector(pos2, pos));
                        tf.TranslateMatrix(pos);

                        // add the accessory
                        vdPolyline accessory = new vdPolyline();
                        accessory.SetUnRegisterDocument(Document);
                        accessory.setDocumentDefaults();
                        accessory.MatchProperties(this, Document);

                        // Arrow head with its tip at the local origin pointing along +x. It points
                        // toward the start at the start end and toward the end at the end.
                        if (c == ArrowStyleArrow)
                        {
                            accessory.VertexList.Add(new gPoint(-1, -1, 0));
                            accessory.VertexList.Add(new gPoint( 0,  0, 0));
                            accessory.VertexList.Add(new gPoint(-1,  1, 0));

                            accDist += (point1 ? 1 : -1) * loadedSize;
                        }
                        else if (c == ArrowStyleLine)
                        {
                            // Cross bar, two units long across the curve, centred on the mark
                            // point.
                            accessory.VertexList.Add(new gPoint(0, -1, 0));
                            accessory.VertexList.Add(new gPoint(0,  1, 0));

                            accDist += ((point1) ? 0.5D : -0.5D) * loadedSize;
                        }

                        // Characters other than the two styles add a polyline with no vertices and
                        // do not advance the distance.
                        accessory.Transformby(tf);

                        accessory.PenColor.CopyFrom(PenColor);
                        entities.AddItem(accessory);

                        lastChar = c;
                    }
                }
            }
        }

		#endregion

		#endregion

		#region Properties

        /// <summary>
        /// Read-only product summary for the property grid, ranges, type and id joined with spaces;
        /// hookups show a fixed text.
        /// </summary>
        [GlobalizedDisplayName("bpHoleTie_ProductData_Display")]
        [GlobalizedDescription("bpHoleTie_ProductData_Description")]
        [GlobalizedCategory("PropertyCategory_Misc")]
        [ReadOnly(true)]
        public string AssignedProductData
        {
            get
            {
                if (!mIsHookup)
                {
                    if (mProductData != null)
                    {
                        return mProductData.ProductRangeId + " " + mProductData.ProductTypeId + " " + mProductData.ProductId;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "NOT APPLICABLE";
                }
            }
        }
        
        /// <summary>
        /// Centre-to-centre distance with two decimals and at least one integer digit, e.g. 0.5
        /// shows "0.50" and 12.345 shows "12.35".
        /// </summary>
        [GlobalizedCategory("PropertyCategory_Misc")]
        [GlobalizedDisplayName("bpHoleTie_Length_Display")]
        [GlobalizedDescription("bpHoleTie_Length_Description")]
        [ReadOnly(true)]
        public string Length
        {
            get
            {
                return RealLength.ToString("########0.00");
            }
        }

        /// <summary>
        /// Measured between hole centres, not between the trimmed ends; 0 without both holes or if
        /// measuring throws.
        /// </summary>
        [Browsable(false)]
        public double RealLength
        {
            get
            {
                if (mHoleStart != null && mHoleEnd != null)
                {
                    try
                    {
                        gPoints gps = new gPoints();
                        gps.Add(mHoleStart.Origin);
                        gps.Add(mHoleEnd.Origin);

                        return gps.Length();
                    }
                    catch
                    {
                        return 0.0;
                    }
                }
                else
                {
                    return 0.0;
                }
            }
        }

        [Browsable(false)]
        public bool IsHookup
        {
            get
            {
                return this.mIsHookup;
            }
            set
            {
                this.mIsHookup = value;
            }
        }

        /// <summary>
        /// The setter records history and reruns Update so the label offset follows the new
        /// product's centre-line style.
        /// </summary>
        [Browsable(false)]
        public bpVdProductData ProductData
        {
            get
            {
                return this.mProductData;
            }
            set
            {
                this.AddHistory("ProductData", value);

                this.mProductData = value;

                Update();
            }
        }

        /// <summary>
        /// Changing the handle records history, clears the cached hole and any drag position,
        /// raises the modify event and reruns Update to re-resolve and re-trim. Assigning the same
        /// handle does nothing.
        /// </summary>
        [Browsable(false)]
        public vdHandle HoleHandleStart
        {
            get
            {
                return mHoleHandleStart;
            }
            set
            {
                if (mHoleHandleStart != value)
                {
                    AddHistory("HoleHandleStart", value);

                    mHoleHandleStart = value;

                    // kill the local objects too
                    mHoleStart = null;
                    mHoleCentreStart = null;

                    RaiseOnAfterModify("HoleHandleStart");

                    Update();
                }
            }
        }

        [Browsable(false)]
        public vdHandle HoleHandleEnd
        {
            get
            {
                return mHoleHandleEnd;
            }
            set
            {
                if (mHoleHandleEnd != value)
                {
                    AddHistory("HoleHandleEnd", value);

                    mHoleHandleEnd = value;

                    // kill the local objects too
                    mHoleEnd = null;
                    mHoleCentreEnd = null;

                    RaiseOnAfterModify("HoleHandleEnd");

                    Update();
                }
            }
        }

        /// <summary>
        /// Sets the cached hole directly; the saved handle does not change, and Update uses this
        /// hole while it is non-null.
        /// </summary>
        [Browsable(false)]
        public bpHole HoleStart
        {
            get
            {
                return mHoleStart;
            }
            set
            {
                this.mHoleStart = value;
            }
        }

        [Browsable(false)]
        public bpHole HoleEnd
        {
            get
            {
                return mHoleEnd;
            }
            set
            {
                this.mHoleEnd = value;
            }
        }

        [Browsable(false)]
        public string HookupId
        {
            get
            {
                return mHookupId;
            }
            set
            {
                this.mHookupId = value;
            }
        }

        [Browsable(false)]
        public bool ShowHookupId
        {
            get
            {
                return mShowHookupId;
            }
            set
            {
                this.mShowHookupId = value;
            }
        }

        /// <summary>
        /// Returns the user offset, or the computed default when none is set. Setting a different
        /// value stores the previous effective offset for undo, after which the default is no
        /// longer used.
        /// </summary>
        [Browsable(false)]
        public gPoint TextOffset
        {
            get
            {
                return mTextOffset != null ? mTextOffset : mDefaultTextOffset;
            }
            set
            {
                if (mTextOffset == null || !mTextOffset.AreEqual(value))
                {
                    Document.UndoHistory.Store(this, "TextOffset", TextOffset);
                    mTextOffset = value;

                    RaiseOnAfterModify("TextOffset");
                }
            }
        }

        /// <summary>
        /// Swaps the ends through the handle properties, so each swap is recorded and updated.
        /// Negating the bulge keeps the arc bowing to the same side once the ends trade places.
        /// </summary>
        public void ReverseDirection()
        {
            vdHandle temp = mHoleHandleStart;
            vdHandle temp2 = mHoleHandleEnd;

            HoleHandleStart = temp2;
            HoleHandleEnd = temp;

            mBulge = -mBulge;

            Update();
        }

        #region Reimplemented Properties

        /// <summary>
        /// These re-declared members pass through to the base class and are marked not browsable so
        /// they are hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [Browsable(false)]
        public bool HighLight
        {
            get
            { 
                return base.HighLight;
            }
            set
            {
                base.HighLight = value;
            }
        }

        [Browsable(false)]
        public vdLayer Layer
        {
            get
            {
                return base.Layer;
            }
            set
            {
                base.Layer = value;
            }
        }

        [Browsable(false)]
        public vdLineType LineType
        {
            get
            {
                return base.LineType;
            }
            set
            {
                base.LineType = value;
            }
        }

        [Browsable(false)]
        public double LineTypeScale
        {
            get
            {
                return base.LineTypeScale;
            }
            set
            {
                base.LineTypeScale = value;
            }
        }

        [Browsable(false)]
        public VdConstLineWeight LineWeight
        {
            get
            {
                return base.LineWeight;
            }
            set
            {
                base.LineWeight = value;
            }
        }

        [Browsable(false)]
        public double PenWidth
        {
            get
            {
                return base.PenWidth;
            }
            set
            {
                base.PenWidth = value;
            }
        }

        [Browsable(false)]
        public string URL
        {
            get
            {
                return base.URL;
            }
            set
            {
                base.URL = value;
            }
        }

        [Browsable(false)]
        public vdFigure.VisibilityEnum visibility
        {
            get
            {
                return base.visibility;
            }
            set
            {
                base.visibility = value;
            }
        }

        [Browsable(false)]
        public string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }

        [Browsable(false)]
        public VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
        {
            get
            {
                return base.Draw3DFlag;
            }
            set
            {
                base.Draw3DFlag = value;
            }
        }

        [Browsable(false)]
        public Byte FadeEffect
        {
            get
            {
                return base.FadeEffect;
            }
            set
            {
                base.FadeEffect = value;
            }
        }

        [Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get
            {
                return base.TransparencyMethod;
            }
            set
            {
                base.TransparencyMethod = value;
            }
        }

        /// <summary>
        /// Setting the label also sets the tooltip to the same text.
        /// </summary>
        [Browsable(false)]
        public new string Label
        {
            get
            {
                return base.Label;
            }
            set
            {
                base.Label = value;
                base.ToolTip = value;
            }
        }

        /// <summary>
        /// Readable only in effect; assignments to this and to PenColor are ignored.
        /// </summary>
        [Browsable(false)]
        public vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public override Vector ExtrusionVector
        {
            get
            {
                return base.ExtrusionVector;
            }
            set
            {
                base.ExtrusionVector = value;
            }
        }

        /// <summary>
        /// The tie has no placement of its own: rotation, scales and origin are fixed, and its
        /// position comes entirely from its holes.
        /// </summary>
        [Browsable(false)]
        public override double Rotation
        {
	        get { return 0.0; }
	        set {}
        }

        [Browsable(false)]
        public override Vector Scales
        {
            get { return new Vector(1.0, 1.0, 1.0); }
	        set {}
        }

        [Browsable(false)]
        public override gPoint Origin
        {
    		get { return new gPoint(); }
	    	set {}
        }

        [Browsable(false)]
        public bool ShowHoleTieDelayBlack
        {
            get
            {
                return this.mShowHoleTieDelayBlack;
            }
            set
            {
                this.mShowHoleTieDelayBlack = value;
            }
        }

        /// <summary>
        /// Direction from start hole to end hole, turned so the label never reads upside down. E.g.
        /// 135° becomes 315° and 225° becomes 45°. Exactly 90°, 180° and 270° are left as they are.
        /// </summary>
        private double TextAngle
        {
            get
            {
                // get the angle of our line and adjust it so that the text sits the correct way on the connector (upright)
                double angle = 0.0D;

                if (mHoleStart != null && mHoleEnd != null)
                {
                    angle = mHoleStart.Origin.GetAngle(mHoleEnd.Origin);

                    // correct the angle
                    if (angle > MathHelpers.DegreesToRadians(90) && angle < MathHelpers.DegreesToRadians(180))
                    {
                        angle += MathHelpers.DegreesToRadians(180);
                    }
                    else if (angle > MathHelpers.DegreesToRadians(180) && angle < MathHelpers.DegreesToRadians(270))
                    {
                        angle -= MathHelpers.DegreesToRadians(180);
                    }
                }
                
                return angle;
            }
        }

        #endregion

		#endregion
        #region IvdProxyFigures operations

        /// <summary>
        /// Returns the same line, arc, marks and label as the display, made without undo recording
        /// and without the on-screen line weight. A frozen layer gives an empty collection.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);

            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (!Layer.Frozen)
            {
                ObjectFigureEntitiesFill(ref entities, true);
            }

            if (Document != null)
                Document.UndoHistory.PopEnable();

            return entities;
        }
        #endregion

        /// <summary>
        /// Hides properties by licence and document type. Without the detonator licence the hookup
        /// id is hidden. With it, surface non-electric documents hide the hookup id and other
        /// document types hide the product summary.
        /// </summary>
        public void PropertyGridFilterOut(VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid, VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs e)
        {
            if (Document != null)
            {
                if (!LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    if (e.PropertyDescriptor.Name == "HookupIdDisplay")
                    {
                        e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                    }
                }
                else
                {
                    bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);

                    if (docSettings != null)
                    {
                        if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                        {
                            if (e.PropertyDescriptor.Name == "HookupIdDisplay")
                            {
                                e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                            }
                        }
                        else
                        {
                            if (e.PropertyDescriptor.Name == "AssignedProductData")
                            {
                                e.FilterOut = VisualHint.SmartPropertyGrid.PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
                            }
                        }
                    }
                }
            }
        }
	}

}
