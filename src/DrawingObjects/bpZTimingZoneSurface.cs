/*
 * Draws a coloured surface for one timing zone through the heads of the holes that fire in it.
 * AddRemoveZTimingZoneSurfaces keeps one entity per requested zone id: it deletes surplus entities
 * and creates missing ones. UpdateZTimingZoneSurfaces forces every surface to rebuild. The cached
 * mReferencePolyface is built on demand by Update. It gathers each real hole's lowest primer
 * timing point for the zone, triangulates them with Delaunay, drops triangles with over-long edges
 * and stores the rest as a polyface. Drawing and Explode hand out a clone of that cache, coloured
 * with the zone's fired colour. ForceUpdate clears the cache so that the next Update rebuilds it.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using BLASTPlanSystem.Globals;
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

namespace BLASTPlanSystem.DrawingObjects
{
    class bpZTimingZoneSurface : VectorDraw.Professional.vdPrimaries.vdShape, IvdProxyFigure, IvdProxySerializer, IVDSerialise
    {
        /// <summary>
        /// Mutates the caller's list: each id that already has a surface is removed from it, so
        /// after the call the list holds only the ids that were newly created.
        /// </summary>
        public static void AddRemoveZTimingZoneSurfaces(vdDocument doc, List<int> zZonesToUse)
        {
            //*************************************************************
            // Seek through all Zone Surfaces, removing those that are
            // not needed and deleting the ZoneId from the list of
            // surfaces still required, updating the others.
            //*************************************************************
            foreach (vdFigure pFig in doc.Model.Entities)
            {
                if (!pFig.Deleted)
                {
                    if (pFig is bpZTimingZoneSurface)
                    {
                        bpZTimingZoneSurface zTimingZoneRef = pFig as bpZTimingZoneSurface;
                        //*************************************************************
                        //Ignore if zone not in list
                        if (!zZonesToUse.Contains(zTimingZoneRef.ZTimingZoneId)) 
                        {
                            pFig.Deleted = true;
                        }
                        else
                        {
                            // Remove takes out only one occurrence, so if two surfaces share an id
                            // that appears once in the list, the second one finds it gone and is
                            // deleted; duplicate ids in the list with no surface each create a new
                            // surface.
                            zZonesToUse.Remove(zTimingZoneRef.ZTimingZoneId);
                            // Clearing the cache first makes Update rebuild the mesh from the
                            // current hole positions instead of returning at once.
                            zTimingZoneRef.ForceUpdate();
                            zTimingZoneRef.Update();
                        }
                    }
                }
            }

            //*************************************************************
            // Now add the remaining Zone Surfaces indicated in the list
            //*************************************************************
            foreach (int zTimingZoneId in zZonesToUse)
            {
                bpZTimingZoneSurface zTimingZoneRef = new bpZTimingZoneSurface();
                zTimingZoneRef.InitializeProperties();
                // The document and its defaults must be set before the layer is looked up and
                // before Update, since the rebuild reads the document's entities and settings.
                zTimingZoneRef.SetUnRegisterDocument(doc);
                zTimingZoneRef.setDocumentDefaults();
                zTimingZoneRef.Layer = doc.Layers.FindName(classLayers.eDefaultLayer.ZTimingZoneSurfaces.ToString());
                zTimingZoneRef.ZTimingZoneId = zTimingZoneId;
                doc.Model.Entities.AddItem(zTimingZoneRef);
                zTimingZoneRef.Update();
            }
            // One document update after all additions and deletions refreshes the drawing once.
            doc.Update();
        }

        public static void UpdateZTimingZoneSurfaces(vdDocument doc)
        {
            //*************************************************************
            // Seek through all Zone Surfaces, forcing each one to be
            // rebuilt and redrawn.
            //*************************************************************
            foreach (vdFigure pFig in doc.Model.Entities)
            {
                if (!pFig.Deleted)
                {
                    // Each surface needs all three steps: cache cleared, mesh rebuilt, and the
                    // entity invalidated so it is redrawn.
                    if (pFig is bpZTimingZoneSurface)
                    {
                        (pFig as bpZTimingZoneSurface).ForceUpdate();
                        (pFig as bpZTimingZoneSurface).Update();
                        (pFig as bpZTimingZoneSurface).Invalidate();
                    }
                }
            }
            doc.Update();
        }

        /// <summary>
        /// Negative means unassigned; RebuildReferencePolyface builds nothing until an id of zero
        /// or more is set.
        /// </summary>
        private int mZTimingZoneId = -1;
        /// <summary>
        /// Cached mesh; null means stale or nothing to draw, and Update rebuilds only while it is
        /// null.
        /// </summary>
        private vdPolyface mReferencePolyface = null;
        /// <summary>
        /// Multiplier applied to the largest hole diameter to give the longest allowed triangle
        /// edge.
        /// </summary>
        private const double HOLE_DIAMETER_REMOVAL_COUNT = 75.0;

        public bpZTimingZoneSurface () : base() {}

        public int ZTimingZoneId { get { return mZTimingZoneId; } set { mZTimingZoneId = value;} } 

        #region Property Overrides
        /// <summary>
        /// Hides the inherited entity properties from the property grid; the getters and setters
        /// pass through to the base.
        /// </summary>
        [Browsable(false)]
        public new vdHandle Handle { get { return base.Handle; } }

        [Browsable(false)]
        public new bool HighLight { get { return base.HighLight; } set { base.HighLight = value; } }

        [Browsable(false)]
        public new vdLayer Layer { get { return base.Layer; } set { base.Layer = value; } }

        [Browsable(false)]
        public new vdLineType LineType { get { return base.LineType; } set { base.LineType = value; } }

        [Browsable(false)]
        public new double LineTypeScale { get { return base.LineTypeScale; } set { base.LineTypeScale = value; } }

        [Browsable(false)]
        public new VdConstLineWeight LineWeight { get { return base.LineWeight; } set { base.LineWeight = value; } }

        [Browsable(false)]
        public new double PenWidth { get { return base.PenWidth; } set { base.PenWidth = value; } }

        [Browsable(false)]
        public new string URL { get { return base.URL; } set { base.URL = value; } }

        [Browsable(false)]
        public new vdFigure.VisibilityEnum visibility { get { return base.visibility; } set { base.visibility = value; } }

        [Browsable(false)]
        public new string ToolTip { get { return base.ToolTip; } set { base.ToolTip = value; } }

        [Browsable(false)]
        public new VectorDraw.Render.Draw3DFlagEnum Draw3DFlag { get { return base.Draw3DFlag; } set { base.Draw3DFlag = value; } }

        [Browsable(false)]
        public new byte FadeEffect { get { return base.FadeEffect; } set { base.FadeEffect = value; } }

        [Browsable(false)]
        public new vdFigure.TransparencyMethodEnum TransparencyMethod { get { return base.TransparencyMethod; } set { base.TransparencyMethod = value; } }

        /// <summary>
        /// Setting the label also sets the tooltip to the same text.
        /// </summary>
        [Browsable(false)]
        public new string Label { get { return base.Label; } set { base.Label = value; base.ToolTip = value; } }

        /// <summary>
        /// This setter and the PenColor setter below discard the value, so these cannot be changed
        /// through this type.
        /// </summary>
        [Browsable(false)]
        public new vdXProperties XProperties { get { return base.XProperties; } set {  } }

        [Browsable(false)]
        public new vdColor PenColor { get { return base.PenColor; } set {  } }

        [Browsable(false)]
        public override Vector ExtrusionVector { get { return base.ExtrusionVector; } set { base.ExtrusionVector = value; } }

        /// <summary>
        /// Rotation, Scales and Origin always report identity values (0, unit scale, the point
        /// (0,0)) and ignore any assignment.
        /// </summary>
        [Browsable(false)]
        public override double Rotation { get { return 0f; } set {  } }

        [Browsable(false)]
        public override Vector Scales { get { return new Vector (1.0,1.0,1.0); } set {  } }

        [Browsable(false)]
        public override gPoint Origin { get { return new gPoint (0, 0);} set {  } }
        #endregion

        #region Core Save, Copy and Boundaries
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            // Only the zone id is stored besides the base fields; the mesh is not saved and is
            // rebuilt from the holes after loading.
            serializer.Serialize(mZTimingZoneId, "ZTimingZoneId");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (!base.DeSerialize(deserializer, fieldname, value))
            {
                // The id may arrive as a 64-bit or a 32-bit integer depending on the serializer,
                // so both are accepted. Any other field not handled by the base returns false.
                if (fieldname == "ZTimingZoneId" && value is Int64) mZTimingZoneId = (int)((Int64)value);
                else if (fieldname == "ZTimingZoneId" && value is int) mZTimingZoneId = (int)value;
                else return false;
            }
            return true;
        }

        public override Box BoundingBox
        {
            get
            {
                // The base box is also stored in the inherited mBoundBox field before it is
                // returned.
                mBoundBox = base.BoundingBox;
                return mBoundBox;
            }
        }

        public override void Transformby(Matrix mat)
        {
            base.Transformby(mat);
        }
        #endregion
        #region Explode, Grips and Intersect
        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo is switched off while the temporary drawing entities are made, so they leave no
            // history; finally restores it even if filling throws.
            Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        public override gPoints GetGripPoints()
        {
            // Returns no grips, and MoveGripPointsAt below does nothing, so grip editing cannot
            // change this surface.
            gPoints GripPoints = new gPoints();
            return GripPoints;
        }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
        }
        #endregion
        #region Save and Base

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpZTimingZoneSurface shp = _from as bpZTimingZoneSurface;
            if (shp == null) return;

            // Only the zone id is copied; the mesh cache is left untouched.
            ZTimingZoneId = shp.ZTimingZoneId;
        }
        #endregion
        #region Voronoi and Polyface routines
        public void ForceUpdate()
        {
            mReferencePolyface = null;
        }

        public override void Update()
        {
            if (mReferencePolyface == null)
            {
                // When the rebuild finds no points or removes every triangle, the cache stays null
                // and the next Update tries again.
                RebuildReferencePolyface();
            }
        }


        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            // With no cached mesh, no settings or no charge standard lookup, nothing is added and
            // the surface draws empty.
            if (mReferencePolyface != null)
            {
                bpDocumentSettings dSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);
                if (dSettings != null)
                {
                    if (dSettings.ChargeStandardLookup != null)
                    {
                        // A clone is handed out so that the caller never owns or changes the
                        // cached mesh.
                        vdPolyface vdPF = (vdPolyface)mReferencePolyface.Clone(null);
                        vdPF.MatchProperties(this,this.Document);
                        entities.AddItem(vdPF);
                        // The colour comes from the zone's fired colour in the charge standard
                        // lookup, with alpha blending set to 100.
                        vdPF.PenColor.SystemColor = dSettings.ChargeStandardLookup.GetZTimingZoneFiredColour(mZTimingZoneId);
                        vdPF.PenColor.AlphaBlending = 100;
                    }
                }
            }
        }

        /*
       **  Explode
       */
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);
            if (Document != null) Document.UndoHistory.PushEnable(false);
            // A frozen layer yields an empty collection, so the surface explodes to nothing.
            if (!Layer.Frozen)
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            if (Document != null) Document.UndoHistory.PopEnable();
            return entities;
        }


        private void RebuildReferencePolyface()
        {
            if (mZTimingZoneId >= 0 && Document != null)
            {
                bpDocumentSettings dSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);
                if (dSettings != null)
                {
                    if (dSettings.ChargeStandardLookup != null)
                    {
                        double zoneHeightAboveFirePoint;
                        gPoints zoneHeadPoints = new gPoints();
                        foreach (vdFigure pFig in Document.Model.Entities)
                        {
                            if (!pFig.Deleted)
                            {
                                // Dummy holes are skipped so they never shape the surface.
                                if (pFig is bpHole && !(pFig as bpHole).IsDummyHole)
                                {
                                    //*************************************************************
                                    // Get Head Pos from hole
                                    //*************************************************************
                                    bpHole hole = pFig as bpHole;

                                    int initiatingPrimer = 0;
                                    gPoint holePos = hole.GetLowestPrimerTimingPointforZTimingZone(mZTimingZoneId, ref initiatingPrimer);

                                    // A hole adds a point only if the call returns a non-null
                                    // point with a primer index of zero or more, and that point
                                    // does not compare equal to the hole's Origin.
                                    if (holePos != null && initiatingPrimer >= 0 && holePos != hole.Origin)
                                    {
                                        zoneHeadPoints.Add(holePos);
                                    }
                                }
                            }
                        }
                        //*************************************************************
                        // Create Triangulation mesh
                        //*************************************************************
                        gTriangles triangles = Delaunay.Triangulate(zoneHeadPoints, 5);
                        //*************************************************************
                        // Filter out all the really large ones - length
                        // of edge >((Hole Diameter)*n) (arbitary number to define artefacts)
                        //*************************************************************
                        zoneHeightAboveFirePoint = dSettings.LargestHoleRadius * 2.0 * HOLE_DIAMETER_REMOVAL_COUNT;
                        // Triangles are gathered first and removed afterwards, so the collection
                        // is never changed while it is being looked through.
                        List<gTriangle> removableArtefacts = new List<gTriangle>();
                        foreach (gTriangle t in triangles)
                        {
                            double length1, length2, length3;
                            // All three edges are measured in 3D, so differences in height count
                            // toward the length as well.
                            length1 = t.P1.Distance3D(t.P2);
                            length2 = t.P2.Distance3D(t.P3);
                            length3 = t.P3.Distance3D(t.P1);
                            if (length1 > zoneHeightAboveFirePoint || length2 > zoneHeightAboveFirePoint || length3 > zoneHeightAboveFirePoint)
                            {
                                removableArtefacts.Add(t);
                            }
                        }
                        //*************************************************************
                        // If triangulations to remove found then do so.
                        //*************************************************************
                        if (removableArtefacts.Count > 0)
                        {
                            foreach (gTriangle t in removableArtefacts)
                            {
                                triangles.RemoveItem(t);
                            }
                        }
                        //*************************************************************
                        // Create Polyface
                        //*************************************************************
                        if (triangles != null && triangles.Count > 0)
                        {
                            // Each triangle gets its own three vertices, even where triangles
                            // share a corner.
                            mReferencePolyface = new vdPolyface();
                            int index = 0;
                            foreach (gTriangle t in triangles)
                            {
                                mReferencePolyface.VertexList.Add(t.P1);
                                mReferencePolyface.VertexList.Add(t.P2);
                                mReferencePolyface.VertexList.Add(t.P3);
                                // Vertex indices are 1-based: the first triangle uses 1, 2, 3 and
                                // the second uses 4, 5, 6. The fourth index repeats the first,
                                // which closes the face as a triangle.
                                mReferencePolyface.AddFaceItem(index + 1, index + 2, index + 3, index + 1, -1);
                                index += 3;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
