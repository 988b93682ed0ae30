/*
 * Builds a closed outline around blast holes from each hole's collar, its toe, or its lowest
 * primer timing point for each chosen timing zone. The public methods gather those points from a
 * selection and triangulate them with Delaunay.Triangulate, copying the triangles into the
 * caller's gTriangles when one is given. They then pass the points to the private convexhull,
 * which sorts them with Polysort and prunes two circular CDLL chains down to hull corners. If
 * triangulation yields nothing, or few holes are given, points sampled on circles around hole
 * origins are used instead. A positive offset enlarges the outline.
 */
using System;
using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace BLASTPlanSystem.Misc
{
    public class classConvexHull
    {
        #region Convex Hull Methods


        /// <summary>
        /// Gathers every non-deleted bpHole in the model, ignoring any current selection, and
        /// delegates to GetConvexHullVertexListFromHolesSelection; it returns null when the holes
        /// give a hull of three or fewer corners.
        /// </summary>
        public static Vertexes GetConvexHullVertexListFromDocumentHoles(vdDocument doc, bool useToePoint)
        {
            Vertexes _convexhullVertexes = null;
            gPoints _delaunayPrimerPointSet = new gPoints();


            vdSelection _selectionSetToUse = new vdSelection();

            foreach (vdFigure _figure in doc.Model.Entities)
            {
                if (_figure.Deleted == false && _figure is bpHole)
                {
                    _selectionSetToUse.AddItem(_figure, true);
                }
            }

            // useZPoint true with zPoint 0 flattens every vertex to z = 0; a zero offset skips
            // expansion and a null triangle set skips triangle output.
            _convexhullVertexes = GetConvexHullVertexListFromHolesSelection(doc, _selectionSetToUse, null, useToePoint, 0, true, 0, null);

            return (_convexhullVertexes);
        }


        /// <summary>
        /// selSet may hold any figures; only non-deleted bpHole items are used. With
        /// timingZonesToUse null each hole gives one point (Origin, or HoleToePoint when
        /// useToePoint is true); otherwise a hole gives one point per listed zone that has a lowest
        /// primer timing point, and a hole with none gives nothing. delaunayTrianglesSet, when
        /// given, is cleared and refilled, so it acts as an output. Returns null when fewer than
        /// four hull corners result, which includes an empty selection.
        /// </summary>
        public static Vertexes GetConvexHullVertexListFromHolesSelection(vdDocument doc, vdSelection selSet, int[] timingZonesToUse, bool useToePoint, double zPoint, bool useZPoint, double expansionOffset, gTriangles delaunayTrianglesSet)
        {
            Vertexes _convexhullVertexes = null;
            gPoints _delaunayPrimerPointSet = new gPoints();
            gPoints _delaunayPrimerPointSetWithoutBoundary = new gPoints();

            int _holecounter = 0;

            vdSelection _selectionSetUsed = new vdSelection();
            foreach (vdFigure _figure in selSet)
            {
                if (_figure.Deleted == false && _figure is bpHole)
                {
                    bpHole _hole = _figure as bpHole;

                    gPoint _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = null;
                    if (timingZonesToUse == null)
                    {
                        if (useToePoint == false)
                        {
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = (gPoint)_hole.Origin.Clone();
                        }
                        else
                        {
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = (gPoint)_hole.HoleToePoint.Clone();
                        }

                        if (_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet != null)
                        {
                            _delaunayPrimerPointSetWithoutBoundary.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                            _holecounter++;

                            _delaunayPrimerPointSet.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                            if (_selectionSetUsed.Count < 3)
                            {
                                _selectionSetUsed.AddItem(_hole, true);
                            }
                        }
                    }
                    else
                    {
                        bool _firstTimingZonePoint = true;
                        for (int i = 0; i < timingZonesToUse.Length; i++)
                        {
                            // Zones for which no timing point is returned are skipped, so three
                            // zones can give a single hole anywhere from zero to three points.
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = _hole.GetLowestPrimerTimingPointforZTimingZone(timingZonesToUse[i]);
                            if (_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet != null)
                            {
                                if (_firstTimingZonePoint == true)
                                {
                                    _holecounter++;
                                }
                                _delaunayPrimerPointSetWithoutBoundary.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);

                                _delaunayPrimerPointSet.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                                if (_firstTimingZonePoint == true && _selectionSetUsed.Count < 3)
                                {
                                    _selectionSetUsed.AddItem(_hole, true);
                                }
                                if (_firstTimingZonePoint == true)
                                {
                                    _firstTimingZonePoint = false;
                                }
                            }
                        }

                    }


                }
            }

            gTriangles _delaunayTriangles = null;
            if (_delaunayPrimerPointSet.Count > 0)
            {
                try
                {
                    // Any exception from triangulation is swallowed and treated as no triangles,
                    // which sends control to the hole-circle fallback below.
                    _delaunayTriangles = Delaunay.Triangulate(_delaunayPrimerPointSet, ((ushort)(5)));
                }
                catch
                {
                    _delaunayTriangles = null;
                }
            }

            // The caller's set is cleared even when nothing was triangulated, so triangles from an
            // earlier call never remain in it.
            if (delaunayTrianglesSet != null)
            {
                delaunayTrianglesSet.RemoveAll();

                if (_delaunayTriangles != null)
                {
                    delaunayTrianglesSet.AddRange(_delaunayTriangles);
                }
            }

            CVHullPoint[] _cvHullPointArray = null;
            // Fallback when there were no points, triangulation threw, or it returned no
            // triangles: every non-deleted hole in selSet is replaced by GetSamplePoints(100) of a
            // circle of the hole's Radius round its Origin, each sample shifted by the Origin, so
            // collar positions are used even when toe or timing points were requested.
            if (_delaunayTriangles == null || _delaunayTriangles.Count == 0)
            {
                _cvHullPointArray = new CVHullPoint[0];
                foreach (vdFigure _figure in selSet)
                {
                    if (_figure.Deleted == false && _figure is bpHole)
                    {
                        bpHole _hole = _figure as bpHole;

                        vdCircle _tempCircle = new vdCircle();
                        _tempCircle.Radius = _hole.Radius;
                        _tempCircle.Center = _hole.Origin;

                        gPoints _holeCircumferencePoints = _tempCircle.GetSamplePoints(100);

                        int startIndex = _cvHullPointArray.Length;
                        Array.Resize(ref _cvHullPointArray, _cvHullPointArray.Length + _holeCircumferencePoints.Count);
                        for (int j = 0; j < _holeCircumferencePoints.Count; j++)
                        {
                            gPoint _tempPoint = (new gPoint(_holeCircumferencePoints[j].x, _holeCircumferencePoints[j].y, _holeCircumferencePoints[j].z)) + _hole.Origin;
                            _cvHullPointArray[startIndex + j] = new CVHullPoint(_tempPoint.x, _tempPoint.y, _tempPoint.z);
                        }
                    }
                }
            }
            else
            {
                _cvHullPointArray = new CVHullPoint[_delaunayPrimerPointSet.Count];

                for (int i = 0; i < _delaunayPrimerPointSet.Count; i++)
                {
                    _cvHullPointArray[i] = new CVHullPoint(_delaunayPrimerPointSet[i].x, _delaunayPrimerPointSet[i].y, _delaunayPrimerPointSet[i].z);
                }
            }

            // convexhull sorts _cvHullPointArray in place and returns the corners clockwise (with
            // y upward), starting at the rightmost point and without repeating the first corner.
            CVHullPoint[] _cvHullPointSolution = convexhull(_cvHullPointArray);
            // Only hulls of four or more corners become a boundary: three holes whose points form
            // a triangle give three corners and a null result, unless triangulation failed and the
            // circle fallback supplied the points.
            if (_cvHullPointSolution != null && _cvHullPointSolution.Length > 3)
            {
                _convexhullVertexes = new Vertexes();
                for (int i = 0; i < _cvHullPointSolution.Length; i++)
                {
                    // useZPoint gives the whole outline one elevation; otherwise each corner keeps
                    // the Z of the point it came from.
                    if (useZPoint)
                    {
                        _convexhullVertexes.Add(new gPoint(_cvHullPointSolution[i].X, _cvHullPointSolution[i].Y, zPoint));
                    }
                    else
                    {
                        _convexhullVertexes.Add(new gPoint(_cvHullPointSolution[i].X, _cvHullPointSolution[i].Y, _cvHullPointSolution[i].Z));
                    }
                }
                _convexhullVertexes.makeClosed();
            }

            if (expansionOffset > 0)
            {
                if (_convexhullVertexes != null)
                {
                    vdPolyline _tempExpandPolyline = new vdPolyline();
                    _tempExpandPolyline.VertexList = _convexhullVertexes;

                    // A positive offset enlarges the hull polyline: the first curve returned by
                    // getOffsetCurve is resampled with GetSamplePoints(10) into the new vertex
                    // list, and if no curve comes back the unexpanded hull is kept; zero or
                    // negative offsets return the hull as is.
                    vdCurves _tempexpandedPolyline = _tempExpandPolyline.getOffsetCurve(expansionOffset);
                    if (_tempexpandedPolyline.Count >= 1)
                    {
                        gPoints _rawPoints = _tempexpandedPolyline[0].GetSamplePoints(10);
                        _convexhullVertexes = new Vertexes(_rawPoints);
                    }
                }
                else
                {
                    // No hull came from the plain points, so the search is rerun with every point
                    // replaced by a circle of radius expansionOffset; that call clears and refills
                    // delaunayTrianglesSet again, from the unexpanded points.
                    _convexhullVertexes = GetConvexHullVertexListFromHolesSelectionWithBoundaryExpansionViaHoleCircle(doc, selSet, timingZonesToUse, useToePoint,
                                                                                           zPoint, useZPoint, expansionOffset, delaunayTrianglesSet);
                }
            }

            return (_convexhullVertexes);
        }

        /// <summary>
        /// Gathers points like GetConvexHullVertexListFromHolesSelection, but with a positive
        /// expansionOffset each collar, toe or timing point is replaced by GetSamplePoints(10) of a
        /// circle of that radius centred on it, with the point added to every sample, so the hull
        /// encloses those circles. There is no polyline offset step, and triangulation is not
        /// inside try/catch, so an exception from Delaunay.Triangulate reaches the caller.
        /// </summary>
        public static Vertexes GetConvexHullVertexListFromHolesSelectionWithBoundaryExpansionViaHoleCircle(vdDocument doc, vdSelection selSet,
                                                                                                           int[] timingZonesToUse,
                                                                                                           bool useToePoint, double zPoint, bool useZPoint,
                                                                                                           double expansionOffset, gTriangles delaunayTrianglesSet)
        {
            Vertexes _convexhullVertexes = null;
            gPoints _delaunayPrimerPointSet = new gPoints();
            gPoints _delaunayPrimerPointSetWithoutBoundary = new gPoints();
            int _holecounter = 0;

            vdSelection _selectionSetUsed = new vdSelection();
            foreach (vdFigure _figure in selSet)
            {
                if (_figure.Deleted == false && _figure is bpHole)
                {
                    bpHole _hole = _figure as bpHole;

                    gPoint _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = null;
                    if (timingZonesToUse == null)
                    {
                        if (useToePoint == false)
                        {
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = (gPoint)_hole.Origin.Clone();
                        }
                        else
                        {
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = (gPoint)_hole.HoleToePoint.Clone();
                        }

                        if (_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet != null)
                        {
                            _delaunayPrimerPointSetWithoutBoundary.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                            // _holecounter counts holes, not points; in the timing-zone branch a
                            // hole is counted only at its first zone point.
                            _holecounter++;

                            if (expansionOffset > 0)
                            {
                                vdCircle _tempCircle = new vdCircle();
                                _tempCircle.Radius = expansionOffset;
                                _tempCircle.Center = _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet;
                                gPoints _tempCirclePoints = _tempCircle.GetSamplePoints(10);

                                for (int i = 0; i < _tempCirclePoints.Count; i++)
                                {
                                    _delaunayPrimerPointSet.Add((new gPoint(_tempCirclePoints[i].x, _tempCirclePoints[i].y, _tempCirclePoints[i].z)) + _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                                }

                            }
                            else
                            {
                                _delaunayPrimerPointSet.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);

                                // Only the first three holes are kept; they feed the
                                // small-selection branch below, which is taken only with at most
                                // three holes and no offset, so no hole is lost there.
                                if (_selectionSetUsed.Count < 3)
                                {
                                    _selectionSetUsed.AddItem(_hole, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        bool _firstTimingZonePoint = true;
                        for (int i = 0; i < timingZonesToUse.Length; i++)
                        {
                            _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet = _hole.GetLowestPrimerTimingPointforZTimingZone(timingZonesToUse[i]);
                            if (_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet != null)
                            {
                                if (_firstTimingZonePoint == true)
                                {
                                    _holecounter++;
                                }
                                _delaunayPrimerPointSetWithoutBoundary.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);

                                if (expansionOffset > 0)
                                {
                                    vdCircle _tempCircle = new vdCircle();
                                    _tempCircle.Radius = expansionOffset;
                                    _tempCircle.Center = _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet;
                                    gPoints _tempCirclePoints = _tempCircle.GetSamplePoints(10);

                                    for (int j = 0; j < _tempCirclePoints.Count; j++)
                                    {
                                        _delaunayPrimerPointSet.Add((new gPoint(_tempCirclePoints[j].x, _tempCirclePoints[j].y, _tempCirclePoints[j].z)) + _tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                                    }

                                }
                                else
                                {
                                    _delaunayPrimerPointSet.Add(_tempGPointFromCurrentHoleToAddToDelaunayPrimerPointSet);
                                    if (_firstTimingZonePoint == true && _selectionSetUsed.Count < 3)
                                    {
                                        _selectionSetUsed.AddItem(_hole, true);
                                    }
                                }
                                if (_firstTimingZonePoint == true)
                                {
                                    _firstTimingZonePoint = false;
                                }
                            }
                        }

                    }


                }
            }
            if (delaunayTrianglesSet != null)
            {
                delaunayTrianglesSet.RemoveAll();
                gTriangles _delaunayTriangles;
                // Triangles come from the raw points, not the circle samples, so the triangle
                // output follows the holes themselves whatever the offset.
                _delaunayTriangles = Delaunay.Triangulate(_delaunayPrimerPointSetWithoutBoundary, ((ushort)(5)));
                delaunayTrianglesSet.AddRange(_delaunayTriangles);
            }

            CVHullPoint[] _cvHullPointArray = null;
            // With three or fewer holes and no offset, the hull points are GetSamplePoints(100)
            // circles of each hole's Radius round its Origin; for example three holes give three
            // blocks of samples, and the hull wraps the three circles.
            if (_holecounter <= 3 && expansionOffset <= 0)
            {
                _cvHullPointArray = new CVHullPoint[0];
                foreach (vdFigure _figure in _selectionSetUsed)
                {
                    bpHole _hole = _figure as bpHole;

                    vdCircle _tempCircle = new vdCircle();
                    _tempCircle.Radius = _hole.Radius;
                    _tempCircle.Center = _hole.Origin;

                    gPoints _holeCircumferencePoints = _tempCircle.GetSamplePoints(100);

                    int startIndex = _cvHullPointArray.Length;
                    Array.Resize(ref _cvHullPointArray, _cvHullPointArray.Length + _holeCircumferencePoints.Count);
                    for (int i = 0; i < _holeCircumferencePoints.Count; i++)
                    {
                        gPoint _tempPoint = (new gPoint(_holeCircumferencePoints[i].x, _holeCircumferencePoints[i].y, _holeCircumferencePoints[i].z)) + _hole.Origin;
                        _cvHullPointArray[startIndex + i] = new CVHullPoint(_tempPoint.x, _tempPoint.y, _tempPoint.z);
                    }
                }
            }
            else
            {
                // Otherwise all gathered points are used, including every circle sample when the
                // offset is positive.
                _cvHullPointArray = new CVHullPoint[_delaunayPrimerPointSet.Count];

                for (int i = 0; i < _delaunayPrimerPointSet.Count; i++)
                {
                    _cvHullPointArray[i] = new CVHullPoint(_delaunayPrimerPointSet[i].x, _delaunayPrimerPointSet[i].y, _delaunayPrimerPointSet[i].z);
                }
            }

            CVHullPoint[] _cvHullPointSolution = convexhull(_cvHullPointArray);
            if (_cvHullPointSolution != null && _cvHullPointSolution.Length > 3)
            {
                _convexhullVertexes = new Vertexes();
                for (int i = 0; i < _cvHullPointSolution.Length; i++)
                {
                    if (useZPoint)
                    {
                        _convexhullVertexes.Add(new gPoint(_cvHullPointSolution[i].X, _cvHullPointSolution[i].Y, zPoint));
                    }
                    else
                    {
                        _convexhullVertexes.Add(new gPoint(_cvHullPointSolution[i].X, _cvHullPointSolution[i].Y, _cvHullPointSolution[i].Z));
                    }
                }
                _convexhullVertexes.makeClosed();
            }

            return (_convexhullVertexes);
        }

        /// <summary>
        /// Return the convex hull for the given set of 3D points.
        /// </summary>
        /// <param name="pts">The set of points.</param>
        /// <returns>The list of points making up the convex hull of <CODE>pts</CODE>.</returns>
        public static gPoints ConvexHull(gPoints pts)
        {
            // Each point is copied into a new CVHullPoint array, so the in-place sort in
            // convexhull never reorders pts; Z is carried in the copy but takes no part in the
            // hull, which is found in the XY plane.
            CVHullPoint[] tempPoints = new CVHullPoint[pts.Count];
            for (int i = 0; i < pts.Count; i++)
            {
                tempPoints[i] = new CVHullPoint(pts[i].x, pts[i].y, pts[i].z);
            }

            CVHullPoint[] convex = convexhull(tempPoints);
            gPoints newPoints = new gPoints();
            foreach (CVHullPoint n in convex)
            {
                newPoints.Add(new gPoint(n.X, n.Y, n.Z));
            }

            return newPoints;

        }


        // Return the Convex Hull
        private static CVHullPoint[] convexhull(CVHullPoint[] pts)
        {
            // Zero or one point is returned as the same array; two points come back as both
            // points, rightmost first.
            int n = pts.Length;
            if (n <= 1) return pts;

            Polysort.Quicksort(pts);

            // After sorting, p0 is the point with least x (least y among ties) and p1 the one with
            // greatest x (greatest y among ties); the chord p0-p1 splits the rest.
            CVHullPoint p0 = pts[0];
            CVHullPoint p1 = pts[n - 1];
            CDLL topChain = new CDLL(p0); // stays sorted by x axis
            CDLL botChain = new CDLL(p0); // stays sorted by x-axis
            for (int i = 0; i < n; i++)
            {
                // Area2 > 0 puts a point left of p0→p1 (above it with y upward) into botChain,
                // appended so it runs left to right; Area2 < 0 puts it into topChain, prepended so
                // it runs right to left; points on the chord, p0 and p1 included, are dropped.
                // Example: (0,0),(1,-1),(1,0),(1,1),(2,0) give p0=(0,0) and p1=(2,0); (1,1) has
                // Area2 2 and joins botChain, (1,-1) has -2 and joins topChain, (1,0) has 0 and is
                // dropped.
                double area = CVHullPoint.Area2(p0, p1, pts[i]);
                if (area > 0)
                    botChain = botChain.Append(new CDLL(pts[i]));
                else if (area < 0)
                    topChain = topChain.Prepend(new CDLL(pts[i]));
            }
            // topChain now reads p1, lower points right to left, p0; botChain, moved by .Next from
            // p1 to p0, reads p0, upper points left to right, p1; both are clockwise paths for
            // eliminate.
            topChain = topChain.Prepend(new CDLL(p1));
            botChain = botChain.Append(new CDLL(p1)).Next;

            eliminate(topChain);
            eliminate(botChain);
            // Each endpoint is held by both chains; dropping p0 from the end of topChain and p1
            // from the end of botChain keeps each once. In the example the output is
            // (2,0),(1,-1),(0,0),(1,1).
            if (topChain.Prev.val.Equals(botChain.val)) topChain.Prev.Delete();
            if (botChain.Prev.val.Equals(topChain.val)) botChain.Prev.Delete();

            CVHullPoint[] results = new CVHullPoint[topChain.Size() + botChain.Size()];
            topChain.CopyInto(results, 0);
            botChain.CopyInto(results, topChain.Size());
            return results;
        }



        // Remove middle points if possible while traversing DLL
        //   start   a new DLL containing some subset of the possible hull points
        private static void eliminate(CDLL start)
        {
            // Walks the circle from start, keeping only clockwise turns (Area2 < 0) and deleting a
            // collinear or counterclockwise middle point. A chain with no points on its side holds
            // only its two endpoints; the zero-area turn deletes the second, leaving start alone.
            CDLL cur = start;
            CDLL stop = start.Prev;
            bool foundStop = false;
            // stop was the last node before start; the loop ends only after passing it and
            // reaching start again, so the turns that wrap round the end are checked too.
            while ((cur.Next != start) || (!foundStop))
            {
                if (cur.Next == stop) foundStop = true;
                if (CVHullPoint.Area2(cur.val, cur.Next.val, cur.Next.Next.val) < 0)
                {
                    // no problem... keep going forward
                    cur = cur.Next;
                }
                else
                {
                    // cur's gotta go!
                    cur.Next.Delete();
                    // Stepping back rechecks the previous turn, which removing a point can make
                    // non-convex.
                    cur = cur.Prev;
                }
            }
        }


        #endregion
    }
}
