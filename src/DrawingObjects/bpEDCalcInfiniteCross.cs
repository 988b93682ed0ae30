/*
 * Manages a timing cross that owns four arm entities (north, south, east, west) and one boundary
 * outline, all kept in the document's model entities and linked back to this cross by its handle.
 * UpdateOrCreateRelatedEntitiesList finds the arms already in the drawing, rebuilds the boundary
 * from a convex hull of the selected holes, and creates any missing arm. Each quadrant is bounded
 * by the reference lines of two neighbouring arms. ProcessHolesIntoQuadrant collects the holes
 * whose primer point lies inside that area, and CalculateHoleTiming then writes firing times from
 * each hole's distance to the two lines. The arms must exist and mQuadrantHoles must already hold
 * a list at the quadrant's index before either quadrant method runs.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using System.Xml.Serialization;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using VectorDraw.Render;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpEDCalcInfiniteCross : bpEDTimingObject
    {
        public const double ED_RELIEF_VALUE_MINIMUM = 0d;
        public const double ED_RELIEF_VALUE_MAXIMUM = 1000d;

        /// <summary>
        /// The four arm fields are cleared and refilled by UpdateOrCreateRelatedEntitiesList. They
        /// stay null until it runs, and every method that uses them checks for null except the
        /// quadrant methods.
        /// </summary>
        private bpEDCalcInfiniteCrossArm mCrossArmNorth = null;
        private bpEDCalcInfiniteCrossArm mCrossArmSouth = null;
        private bpEDCalcInfiniteCrossArm mCrossArmEast = null;
        private bpEDCalcInfiniteCrossArm mCrossArmWest = null;
        /// <summary>
        /// Indexed by quadrantIndex 0 to 3, the same numbering GetQuadrantArms uses. The outer list
        /// starts empty, so the inner lists have to be added before ProcessHolesIntoQuadrant
        /// indexes into it.
        /// </summary>
        private List<List<bpHole>> mQuadrantHoles = new List<List<bpHole>>(); //holes in the north-east, south-east, south-west, north-west quandrants
        /// <summary>
        /// Set when a boundary is built, or found again by Update through its
        /// MasterContourLineHandle.
        /// </summary>
        private bpEDCalcContourLineBoundary mBoundary = null;

#region Properties overriden to enable or disable for the dialogs

        [Browsable(false)]
        public override double Rotation
        {
            get { return base.Rotation; }
            set
            {
                // Apart from the rotation itself, only visibility is pushed to the related
                // entities. Update then refreshes the arms.
                base.Rotation = value;
                SetRelatedEntitiesProperties();
                this.Update();
            }
        }

        [Browsable(false)]
        public override VectorDraw.Geometry.Vector Scales
        {
            // Always reports a unit scale and ignores writes, so scaling the cross has no effect.
            get { return new VectorDraw.Geometry.Vector(1d, 1d, 1d); }
            set { /*Leave Empty*/ }
        }

        [Browsable(false)]
        public override gPoint Origin
        {
            get { return base.Origin; }
            set
            {
                // The X and Y values are taken from the value given. Z is overwritten on the next
                // Update with the document's timing offset.
                base.Origin = new gPoint(value);
                SetRelatedEntitiesProperties();
            }
        }

        /// <summary>
        /// From here to Label, each member is declared with Browsable(false) and only forwards to
        /// the base member, so these settings are hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public vdColor PenColor { get { return base.PenColor; } }

        [Browsable(false)]
        public override VectorDraw.Geometry.Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }

        [Browsable(false)]
        public vdHandle Handle { get { return base.Handle; } }

        [Browsable(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        [Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }

        [Browsable(false)]
        public VectorDraw.Professional.vdPrimaries.vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }

        [Browsable(false)]
        public double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }

        [Browsable(false)]
        public VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }

        [Browsable(false)]
        public double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }

        [Browsable(false)]
        public string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }

        [Browsable(false)]
        public string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        [Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }

        [Browsable(false)]
        public byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }

        [Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }

        [Browsable(false)]
        public vdXProperties XProperties { get { return base.XProperties; } }

        [Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }

        /// <summary>
        /// The type name reported for this entity is the literal "Box".
        /// </summary>
        public override string TypeName { get { return "Box"; } }

#endregion

#region Properties To Show In PropertyGrid

        [GlobalizedCategory("PropertyCategory_Display")]
        [GlobalizedDisplayName("bpEDCalcInfiniteCross_Colour_Display")]
        [GlobalizedDescription("bpEDCalcInfiniteCross_Colour_Description")]
        public vdColor Colour
        {
            get { return this.PenColor; }
            set
            {
                // CopyFrom writes into the existing PenColor object instead of replacing it. The
                // modify event is raised with the base property's name, "PenColor", not "Colour".
                this.PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor"); //Raise the OnEntityAfterModify Event - OBLIGATORY

                this.Update();
            }
        }

        [Browsable(false)]
        public bpEDCalcContourLineBoundary Boundary
        {
            get { return mBoundary; }
            set { mBoundary = value; }
        }

        [Browsable(false)]
        public List<List<bpHole>> QuadrantHoles
        {
            get { return mQuadrantHoles; }
            // Replacing the list drops any holes already gathered per quadrant.
            set { mQuadrantHoles = value; }
        }
#endregion

#region Methods To Override
        public bpEDCalcInfiniteCross()
		{
		}

		~bpEDCalcInfiniteCross()
		{
		}

        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            // No fields of this class are written. Arms and boundary are found again after loading
            // through the handles stored on them.
            base.Serialize(serializer);
        }

        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
		{
			// No field is read here, so the result is whatever the base returns.
			if (base.DeSerialize(deserializer, fieldname, value)) return true;
			return false;
		}

        public override VectorDraw.Geometry.Box BoundingBox
        {
            get
            {
                // A new, empty Box is created and cached on each read, so this entity adds no
                // extents of its own.
                mBoundBox = new VectorDraw.Geometry.Box();
                return mBoundBox;
            }
        }

        /// <summary>
        ///  Method FillShapeEntities Fills the ShapeEntities collection.
        ///  ShapeEntities initialize whenever a vectoric entity is created.It will replace the entities property with
        ///  soon has created.
        ///  Its necessary for user to fill the entities property,whith entities that constract the vectoric entity.
        /// </summary>
        /// <param name="entities"></param>
        public override void FillShapeEntities(ref VectorDraw.Professional.vdCollections.vdEntities entities)
        {
            //Leave Empty
        }

        protected override void OnDocumentSelected(VectorDraw.Professional.vdObjects.vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }

#endregion

#region "Help Methods"

        /// <summary>
        /// Undo recording is paused for the whole rebuild and restored in finally, even if a step
        /// throws. Arms found in the drawing are reused and keep their settings. Any boundary owned
        /// by this cross is marked deleted and rebuilt from the current hole selection. Only arms
        /// that are missing are created. The arms must exist before CalculateHoleTiming or
        /// ProcessHolesIntoQuadrant can be used.
        /// </summary>
        public override void UpdateOrCreateRelatedEntitiesList(Globals.bpDocumentSettings docSettings,
            bool showOnlySelectedHoles)
        {
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                //Update the entities related to the master timing contour line. A boundary contour line as well as four timing line arms.
                this.mCrossArmNorth = null;
                // All references are cleared first, so only entities that are still in the model
                // and point back to this cross are kept.
                this.mCrossArmSouth = null;
                this.mCrossArmEast = null;
                this.mCrossArmWest = null;
                this.mBoundary = null;

                //Check if related entities already exist or must be created
                foreach (vdFigure ent in this.Document.Model.Entities)
                {
                    // Deleted entities are skipped, so an arm or boundary marked deleted is never
                    // picked up again.
                    if (ent.Deleted == false)
                    {
                        if (ent is bpEDCalcInfiniteCrossArm)
                        {
                            bpEDCalcInfiniteCrossArm pArm = ent as bpEDCalcInfiniteCrossArm;
                            // If two arms with this handle share an orientation, the one found
                            // last in the entity list wins.
                            if (pArm.MasterInfiniteCrossHandle == this.Handle)
                            {
                                if (pArm.ArmOrientation == bpEDCalcInfiniteCrossArm.eCrossArmOrientation.North)
                                { this.mCrossArmNorth = pArm; }
                                else if (pArm.ArmOrientation == bpEDCalcInfiniteCrossArm.eCrossArmOrientation.South)
                                { this.mCrossArmSouth = pArm; }
                                else if (pArm.ArmOrientation == bpEDCalcInfiniteCrossArm.eCrossArmOrientation.East)
                                { this.mCrossArmEast = pArm; }
                                else if (pArm.ArmOrientation == bpEDCalcInfiniteCrossArm.eCrossArmOrientation.West)
                                { this.mCrossArmWest = pArm; }
                            }
                        }
                        if (ent is bpEDCalcContourLineBoundary)
                        {
                            // An existing boundary is never reused: any boundary tied to this
                            // cross is marked deleted here, and a new one is built below. This
                            // nested push is paired with its own pop, which keeps the undo enable
                            // stack balanced.
                            if ((ent as bpEDCalcContourLineBoundary).MasterContourLineHandle == this.Handle)
                            {
                                this.Document.UndoHistory.PushEnable(false);
                                try
                                {
                                    //Leave the bpEDCalcInfiniteCrossArm in the list as to be selected for deletion when the contour line is deleted.
                                    ent.Deleted = true;
                                }
                                finally
                                {
                                    this.Document.UndoHistory.PopEnable();
                                }
                            }
                        }
                    }
                }

                //Get holes in the contour area and add a boundary area around them.

                //Loop through and find holes inside the contour area
                int[] selectedHolesBooleanResult = new int[0];
                // Fills selectedHolesBooleanResult by reference, and that array is passed on to
                // the convex hull call.
                vdSelection selHoles = docSettings.ElectronicTimingCalculate.GetHolesListForXYZZones(this,
                    ref selectedHolesBooleanResult, showOnlySelectedHoles);
                if (selHoles.Count > 0)
                {
                    Vertexes vl = classConvexHull.GetConvexHullVertexListFromHolesSelection(this.Document, selHoles,
                        selectedHolesBooleanResult, false, 0.0, true, 0.5, null);

                    // When no holes are found or the hull call returns null, no boundary is built
                    // and mBoundary stays null. Update will then search for one and find none,
                    // because the old ones were marked deleted above.
                    if (vl != null)
                    {
                        // Create the bpEDCalcContourLineBoundary
                        this.mBoundary = new bpEDCalcContourLineBoundary();
                        this.mBoundary.InitializeProperties();
                        mBoundary.SetUnRegisterDocument(this.Document);
                        mBoundary.setDocumentDefaults();
                        // The boundary is added to the model before its layer, vertices and master
                        // handle are set. MasterContourLineHandle is what lets Update and later
                        // rebuilds match it to this cross.
                        this.Document.Model.Entities.AddItem(mBoundary);

                        mBoundary.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                        mBoundary.VertexList = vl;
                        mBoundary.MasterContourLineHandle = this.Handle;
                    }
                }
                

                //Create the related cross arms
                //The cross arm in the north facing direction
                if (this.mCrossArmNorth == null)
                {
                    // Each new arm gets both the object reference and the handle. Later rebuilds
                    // match arms to this cross by the handle, checked above.
                    bpEDCalcInfiniteCrossArm pArm = new bpEDCalcInfiniteCrossArm();
                    pArm.InitializeProperties();
                    pArm.SetUnRegisterDocument(this.Document);
                    pArm.setDocumentDefaults();
                    this.Document.Model.Entities.AddItem(pArm);
                    pArm.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    pArm.ArmOrientation = bpEDCalcInfiniteCrossArm.eCrossArmOrientation.North;
                    pArm.MasterInfiniteCross = this;
                    pArm.MasterInfiniteCrossHandle = this.Handle;
                    this.mCrossArmNorth = pArm;
                }

                if (this.mCrossArmSouth == null)
                {
                    bpEDCalcInfiniteCrossArm pArm = new bpEDCalcInfiniteCrossArm();
                    pArm.InitializeProperties();
                    pArm.SetUnRegisterDocument(this.Document);
                    pArm.setDocumentDefaults();
                    this.Document.Model.Entities.AddItem(pArm);
                    pArm.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    pArm.ArmOrientation = bpEDCalcInfiniteCrossArm.eCrossArmOrientation.South;
                    pArm.MasterInfiniteCross = this;
                    pArm.MasterInfiniteCrossHandle = this.Handle;
                    this.mCrossArmSouth = pArm;
                }

                if (this.mCrossArmEast == null)
                {
                    bpEDCalcInfiniteCrossArm pArm = new bpEDCalcInfiniteCrossArm();
                    pArm.InitializeProperties();
                    pArm.SetUnRegisterDocument(this.Document);
                    pArm.setDocumentDefaults();
                    this.Document.Model.Entities.AddItem(pArm);
                    pArm.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    pArm.ArmOrientation = bpEDCalcInfiniteCrossArm.eCrossArmOrientation.East;
                    pArm.MasterInfiniteCross = this;
                    pArm.MasterInfiniteCrossHandle = this.Handle;
                    this.mCrossArmEast = pArm;
                }

                if (this.mCrossArmWest == null)
                {
                    bpEDCalcInfiniteCrossArm pArm = new bpEDCalcInfiniteCrossArm();
                    pArm.InitializeProperties();
                    pArm.SetUnRegisterDocument(this.Document);
                    pArm.setDocumentDefaults();
                    this.Document.Model.Entities.AddItem(pArm);
                    pArm.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    pArm.ArmOrientation = bpEDCalcInfiniteCrossArm.eCrossArmOrientation.West;
                    pArm.MasterInfiniteCross = this;
                    pArm.MasterInfiniteCrossHandle = this.Handle;
                    this.mCrossArmWest = pArm;
                }
            }
            finally 
            {
                this.Document.UndoHistory.PopEnable();
            }
            
            // Runs after the undo state is restored, so the Z offset and arm updates happen with
            // recording back on.
            this.Update();
        }

        /// <summary>
        ///  Update Method.Whenever modification is applied this method is called.
        ///  Its better to set objects mUpdateFlag property to true.This will call Update method from the Document when change occours.
        /// </summary>
        public override void Update()
        {
            // Base update runs first, then only the Z of Origin is changed. X and Y stay where
            // they were set.
            base.Update();

            //Set up the Origin coordinates.  X and Y values must match the master timing contour.  The Z value however must be a set increment above the surface.
            if (this.Document != null)
            {
                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(
                    this.Document);

                if (docSettings != null)
                {
                    // Sets z on the point returned by Origin. The document settings are looked up
                    // on every update.
                    this.Origin.z = docSettings.ZOffsetForTimingObjects;
                }
            }

            // Only the boundary is looked up here, for example after loading. Arms are not
            // searched for, so they are only refreshed if UpdateOrCreateRelatedEntitiesList has
            // already set them.
            if (this.mBoundary == null && this.Document != null)
            {
                foreach (vdFigure ent in this.Document.Model.Entities)
                {
                    if (ent.Deleted == false)
                    {
                        if (ent is bpEDCalcContourLineBoundary)
                        {
                            // If more than one live boundary matches, the last one in the list is
                            // kept.
                            if ((ent as bpEDCalcContourLineBoundary).MasterContourLineHandle == this.Handle) this.mBoundary = ent as bpEDCalcContourLineBoundary;
                        }
                    }
                }
            }

            //Update the related arms
            if (this.mCrossArmNorth != null) this.mCrossArmNorth.Update();
            if (this.mCrossArmSouth != null) this.mCrossArmSouth.Update();
            if (this.mCrossArmEast != null) this.mCrossArmEast.Update();
            if (this.mCrossArmWest != null) this.mCrossArmWest.Update();
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpEDCalcContourLine fromObj = _from as bpEDCalcContourLine;
            if (fromObj == null)
            {
            }
        }

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            // An identity matrix returns early. Any other matrix is handed to the base transform.
            if (mat.IsUnitMatrix()) return;
            Matrix wmat = this.ECSMatrix * mat;
            MatrixProperties p = wmat.Properties;
            base.Transformby(mat);
        }

        public override gPoints GetGripPoints()
        {
            // No grip points are returned, so the cross cannot be edited by grips.
            // MoveGripPointsAt likewise does nothing.
            gPoints p = new gPoints();
            return p;
        }

        public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {
        }

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted cross reports no dependency on any table object.
            if (this.Deleted) return false;
            if (base.IsTableObjectDependOn(table)) return true;

            return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            if (args.BreakOnObject != null)
            {
                // When the search is for one object and it has already been found, the walk stops
                // here.
                if (args.IsObjectFound) return;
            }
            if (this.Deleted) return;
            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Marks the related entities deleted instead of removing them from the collection. Only
        /// references this cross currently holds are affected, so arms not yet found by
        /// UpdateOrCreateRelatedEntitiesList are left alone.
        /// </summary>
        public void RemoveRelatedObjects(vdDocument doc)
        {
            if (mBoundary != null)
            {
                this.mBoundary.Deleted = true;
            }
            if (this.mCrossArmNorth != null)
            {
                this.mCrossArmNorth.Deleted = true;
            }
            if (this.mCrossArmSouth != null)
            {
                this.mCrossArmSouth.Deleted = true;
            }
            if (this.mCrossArmEast != null)
            {
                this.mCrossArmEast.Deleted = true;
            }
            if (this.mCrossArmWest != null)
            {
                this.mCrossArmWest.Deleted = true;
            }
        }

        /// <summary>
        /// Only visibility is copied to the arms and the boundary. Colour, layer and rotation are
        /// not passed on.
        /// </summary>
        protected override void SetRelatedEntitiesProperties()
        {
            if (this.mCrossArmNorth != null)
            {
                this.mCrossArmNorth.visibility = this.visibility;
            }
            if (this.mCrossArmSouth != null)
            {
                this.mCrossArmSouth.visibility = this.visibility;
            }
            if (this.mCrossArmEast != null)
            {
                this.mCrossArmEast.visibility = this.visibility;
            }
            if (this.mCrossArmWest != null)
            {
                this.mCrossArmWest.visibility = this.visibility;
            }
            if (this.mBoundary != null)
            {
                this.mBoundary.visibility = this.visibility;
            }
        }

        public override VectorDraw.Professional.vdCollections.vdEntities Explode()
        {
            VectorDraw.Professional.vdCollections.vdEntities entities = new VectorDraw.Professional.vdCollections.vdEntities();
            // An empty collection bound to this document is returned. The push and immediate pop
            // leave the undo state as it was.
            entities.SetUnRegisterDocument(this.Document);
            if (this.Document != null) this.Document.UndoHistory.PushEnable(false);
            if (this.Document != null) this.Document.UndoHistory.PopEnable();

            return entities;
        }

        /// <summary>
        /// Needs arms set by UpdateOrCreateRelatedEntitiesList and holes gathered by
        /// ProcessHolesIntoQuadrant for the same quadrant and zone. For an index outside 0 to 3,
        /// GetQuadrantArms leaves both arms null, and reading arm1's line then throws. Undo
        /// recording is paused for the loop and restored in finally.
        /// </summary>
        public void CalculateHoleTiming(int quadrantIndex, int zZone)
        {
            vdLine parrallelLine = new vdLine();
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                bpEDCalcInfiniteCrossArm arm1 = null;
                bpEDCalcInfiniteCrossArm arm2 = null;
                this.GetQuadrantArms(quadrantIndex, ref arm1, ref arm2);
                vdLine refLine1 = arm1.GetArmReferenceLine();
                vdLine refLine2 = arm2.GetArmReferenceLine();

                //Loop through the holes and apply the time
                foreach (bpHole pHole in mQuadrantHoles[quadrantIndex])
                {
                    int index = -1;
                    gPoint pt = pHole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref index);
                    // A negative index means the hole has no primer for this zone, and it is
                    // skipped.
                    if (index >= 0)
                    {
                        //Throw away the z coordinate
                        pt = new gPoint(pt.x, pt.y);
                        //Measure the distance from the line at right angle
                        double d1 = pt.DistanceFromLine(new gPoint(refLine1.StartPoint.x, refLine1.StartPoint.y),
                            new gPoint(refLine1.EndPoint.x, refLine1.EndPoint.y));
                        double d2 = pt.DistanceFromLine(new gPoint(refLine2.StartPoint.x, refLine2.StartPoint.y),
                            new gPoint(refLine2.EndPoint.x, refLine2.EndPoint.y));
                        // Weights are crossed: the distance from arm1's line is scaled by arm2's
                        // relief, and the reverse. Example: d1 = 10, d2 = 4, arm2.ReliefValue = 5,
                        // arm1.ReliefValue = 3 gives 10*5 + 4*3 = 62. Math.Round with 0 digits
                        // rounds halves to the even number, so 62.5 becomes 62.
                        pHole.DetonatorArrayCalculatedFiringTimes[index] = (int)System.Math.Round(d1 * arm2.ReliefValue + d2 * arm1.ReliefValue, 0); //The time representing the distance from the line
                    }
                }
            }
            finally
            {
                this.Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// Appends to mQuadrantHoles[quadrantIndex] without clearing it, so calling this twice for
        /// the same quadrant adds the same holes twice. The list at that index must already exist.
        /// </summary>
        public void ProcessHolesIntoQuadrant(int quadrantIndex, List<bpHole> holeList, int zZone)
        {
            //Copy the vertex list and transform into a polyline
            Region reg = new Region(GetQuadrantAreaPolyline(quadrantIndex).GetSamplePoints(0, 0d));

            //Loop through and find holes inside the quadrant area
            foreach (bpHole pHole in holeList)
            {
                int index = -1;
                gPoint pt = pHole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref index);
                //Throw away the z coordinate
                pt = new gPoint(pt.x, pt.y);
                // The index is tested first, so holes with no primer in this zone are never tested
                // against the region. The test uses only X and Y, because Z was dropped above.
                if (index >= 0 && reg.IsPointInside(pt))
                {
                    mQuadrantHoles[quadrantIndex].Add(pHole);
                }
            }
        }

        /// <summary>
        /// Builds the quadrant's outline from two arm reference lines. It runs along arm1's line
        /// from start to end, then along arm2's line from end back to start, giving four vertices.
        /// </summary>
        private vdPolyline GetQuadrantAreaPolyline(int quadrantIndex)
        {
            bpEDCalcInfiniteCrossArm arm1 = null;
            bpEDCalcInfiniteCrossArm arm2 = null;
            this.GetQuadrantArms(quadrantIndex, ref arm1, ref arm2);
            vdLine refLine1 = arm1.GetArmReferenceLine();
            vdLine refLine2 = arm2.GetArmReferenceLine();
            vdPolyline pPolyLine = new vdPolyline();
            pPolyLine.VertexList.Add(refLine1.StartPoint);
            pPolyLine.VertexList.Add(refLine1.EndPoint);
            pPolyLine.VertexList.Add(refLine2.EndPoint);
            pPolyLine.VertexList.Add(refLine2.StartPoint);
            return pPolyLine;
        }

        /// <summary>
        /// Quadrants go clockwise from north-east: 0 is North and East, 1 is East and South, 2 is
        /// South and West, 3 is West and North. For any other index both refs are left as the
        /// caller passed them.
        /// </summary>
        private void GetQuadrantArms(int quadrantIndex, ref bpEDCalcInfiniteCrossArm arm1, ref bpEDCalcInfiniteCrossArm arm2)
        {
            if (quadrantIndex == 0)
            {
                arm1 = this.mCrossArmNorth;
                arm2 = this.mCrossArmEast;
            }
            else if (quadrantIndex == 1)
            {
                arm1 = this.mCrossArmEast;
                arm2 = this.mCrossArmSouth;
            }
            else if (quadrantIndex == 2)
            {
                arm1 = this.mCrossArmSouth;
                arm2 = this.mCrossArmWest;
            }
            else if (quadrantIndex == 3)
            {
                arm1 = this.mCrossArmWest;
                arm2 = this.mCrossArmNorth;
            }
        }
#endregion
    }
}
