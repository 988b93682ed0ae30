/*
 * Models a timing egg that times blast holes by quadrant. It links to four arm entities and one
 * contour boundary entity in the document's model through their master handles, and keeps holes
 * sorted into four quadrants. UpdateOrCreateRelatedEntitiesList deletes the old boundary, builds a
 * new one from the convex hull of the selected holes, and creates any missing arm.
 * ProcessHolesIntoQuadrant then fills a quadrant's hole list from the outline of its two adjacent
 * arms, and CalculateHoleTiming turns each listed hole's distances to those arms into a firing
 * time.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCommandLine;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Reports;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Electronic timing egg object used to calculate hole firing times by quadrant
    /// </summary>
    public class bpEDCalcEgg : bpEDTimingObject
    {
        #region Constants

        /// <summary>
        /// Limits for relief values. At the top limit, a hole 1 unit from arm1's line and lying on
        /// arm2's line, with arm2's relief at 1000, gets a time of 1000 in CalculateHoleTiming.
        /// </summary>
        public const double ED_RELIEF_VALUE_MINIMUM = 0.0;
        public const double ED_RELIEF_VALUE_MAXIMUM = 1000.0;
        #endregion

        #region Members

        /// <summary>
        /// Persisted through Serialize. When true, CalculateHoleTiming negates every time it
        /// writes.
        /// </summary>
        private bool mReverseTiming = false;
        /// <summary>
        /// Cached links to the four arms, found by MasterEggHandle in
        /// UpdateOrCreateRelatedEntitiesList. They are null after construction or deserialization
        /// until that method runs, since Update relinks only the boundary.
        /// </summary>
        private bpEDCalcEggArm mEggArmNorth = null;
        private bpEDCalcEggArm mEggArmSouth = null;
        private bpEDCalcEggArm mEggArmEast = null;
        private bpEDCalcEggArm mEggArmWest = null;

        /// <summary>
        /// One hole list per quadrant, indexed 0 to 3 as in GetQuadrantArms. It starts with no
        /// inner lists, so a list must exist at an index before ProcessHolesIntoQuadrant or
        /// CalculateHoleTiming uses it, or the indexing throws.
        /// </summary>
        private List<List<bpHole>> mQuadrantHoles = new List<List<bpHole>>();

        /// <summary>
        /// The contour boundary owned by this egg, matched through its MasterContourLineHandle.
        /// Update searches for it again whenever it is null.
        /// </summary>
        private bpEDCalcContourLineBoundary mBoundary = null;
        #endregion

        #region Properties

        #region vdPrimary

        /// <summary>
        /// Gets or sets the object rotation angle in radians
        /// </summary>
        [Browsable(false)]
        public override double Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                // The base rotation is stored first, then visibility is copied to the arms and
                // boundary, and Update refreshes the arms.
                base.Rotation = value;
                SetRelatedEntitiesProperties();
                Update();
            }
        }

        /// <summary>
        /// Gets or sets the scales in x, y and z axes 
        /// </summary>
        [Browsable(false)]
        public override Vector Scales
        {
            get
            {
                // Scale is fixed at 1 on every axis and the setter discards its input, so the egg
                // cannot be scaled.
                return new Vector(1, 1, 1);
            }
            set
            {
            }
        }

        /// <summary>
        /// Like the other wrappers in this region, this re-exposes a base member only so that
        /// Browsable(false) hides it from the property grid.
        /// </summary>
        [Browsable(false)]
        public override gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            set
            {
                // Unlike the Rotation setter, this one does not call Update, so arms are not
                // refreshed by an origin change alone.
                base.Origin = new gPoint(value);

                // origins master entity is defined only after this has been set
                SetRelatedEntitiesProperties();
            }
        }

        /// <summary>
        /// Gets or sets the color property
        /// </summary>
        [Browsable(false)]
        public vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
        }

        /// <summary>
        /// Gets or sets Extrusion vector Direction or thickness
        /// </summary>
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
        /// Handle of the primary object
        /// </summary>
        [Browsable(false)]
        public vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        /// <summary>
        /// HighLight flag of the primary object
        /// </summary>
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

        /// <summary>
        /// Layer of the object
        /// </summary>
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

        /// <summary>
        /// LineType Style of the object
        /// </summary>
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

        /// <summary>
        /// LineType Global Scale
        /// </summary>
        [Browsable(false)]
        public Double LineTypeScale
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

        /// <summary>
        /// LineType Style
        /// </summary>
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
        public Draw3DFlagEnum Draw3DFlag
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
        public byte FadeEffect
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

        [Browsable(false)]
        public vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }

        [Browsable(false)]
        public string Label
        {
            get
            {
                return base.Label;
            }
            set
            {
                base.Label = value;
            }
        }
        #endregion

        public override string TypeName
        {
            // Name reported for this object type in place of the class name.
            get { return "Egg"; }
        }

        [GlobalizedCategory("PropertyCategory_Display"),
        GlobalizedDescription("bpEDCalcEgg_Colour_Description"),
        GlobalizedDisplayName("bpEDCalcEgg_Colour_Display")]
        public vdColor Colour
        {
            // Reads the inherited pen color, so Colour and PenColor are the same object.
            get { return PenColor; }
            set
            {
                // CopyFrom is applied to the existing color object instead of replacing the
                // reference. The change is then announced under the name PenColor and the drawing
                // refreshed.
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
        }
        
        /// <summary>
        /// Gets and sets the contour line boundary
        /// </summary>
        [Browsable(false)]
        public bpEDCalcContourLineBoundary Boundary
        {
            get
            {
                return mBoundary;
            }
            set
            {
                // Assigning here does not delete a previous boundary. Old boundaries are marked
                // deleted only in UpdateOrCreateRelatedEntitiesList.
                mBoundary = value;
            }
        }

        [Browsable(false)]
        public List<List<bpHole>> QuadrantHoles
        {
            get
            {
                return mQuadrantHoles;
            }
            set
            {
                // A replacement list must hold an entry for every quadrant index the quadrant
                // methods are called with.
                mQuadrantHoles = value;
            }
        }

        /// <summary>
        /// Gets and sets whether timing times are to be reversed
        /// </summary>
        [Browsable(false)]
        public bool ReverseTiming
        {
            get
            {
                return mReverseTiming;
            }
            set
            {
                // Update does not recompute times. Stored firing times change sign only on the
                // next CalculateHoleTiming.
                mReverseTiming = value;
                Update();
            }
        }
        #endregion

        #region Constructor & Finalizer

        public bpEDCalcEgg()
        {
           
        }

        ~bpEDCalcEgg()
        {
        }
        #endregion

        #region Serializer and DeSerializer

        public override void Serialize(Serializer serializer)
        {
            // Only ReverseTiming is written after the base fields. Arms, boundary and quadrant
            // lists are not saved and are found again by handle later.
            base.Serialize(serializer);
            serializer.Serialize(mReverseTiming, "ReverseTiming");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are handled first. An unrecognised name returns false so the caller
            // knows the field was not consumed. The value is cast straight to bool, so a stored
            // value of another type throws.
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "ReverseTiming") mReverseTiming = (bool)value;
            else return false; return true;
        }

        #endregion

        #region CalculateBoundingBox()

        public override Box BoundingBox
        {
            get
            {
                // An empty box is built on every read and stored in mBoundBox, so the egg
                // contributes no extents of its own.
                mBoundBox = new Box();
                return mBoundBox;
            }
        }
        #endregion
        #region FillShapeEntities(...)

        /// <summary>
        /// Adds no entities, so the egg draws no shape of its own. Arms and boundary are separate
        /// entities in the model.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
        }

        #endregion


        #region OnDocumentSelected
        /// <summary>
        /// Occurs every time the object becomes part of a document
        /// </summary>
        /// <param name="document"></param>
        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }
        #endregion

        #region OnOwnerChanged

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        #endregion


        #region InitializeProperties()

        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }
        #endregion

        public override void UpdateOrCreateRelatedEntitiesList(bpDocumentSettings docSettings, bool showOnlySelectedHoles)
        {
            // Undo recording is switched off for the whole rebuild, so created arms and deleted
            // boundaries leave no undo entries. The matching PopEnable is in the finally block.
            Document.UndoHistory.PushEnable(false);

            try
            {
                // clear certain objects
                mEggArmNorth = null;
                mEggArmSouth = null;
                mEggArmEast = null;
                mEggArmWest = null;
                // Clearing every link first means any arm not found by the scan below is created
                // afresh.
                mBoundary = null;

                // check each entity in the collection
                foreach (vdFigure fig in Document.Model.Entities)
                {
                    // Entities flagged deleted are skipped, so arms removed by
                    // RemoveRelatedObjects are not relinked and new ones get created.
                    if (!fig.Deleted)
                    {
                        // figure out which, if any, is the master and the type, then update the correct orientation on the array
                        if (fig is bpEDCalcEggArm)
                        {
                            bpEDCalcEggArm arm = fig as bpEDCalcEggArm;

                            // Only arms whose MasterEggHandle equals this egg's handle are linked.
                            // If two match the same orientation, the later one in the collection
                            // wins.
                            if (arm.MasterEggHandle == Handle)
                            {
                                if (arm.ArmOrientation == bpEDCalcEggArm.eEggArmOrientation.North)
                                {
                                    mEggArmNorth = arm;
                                }
                                else if (arm.ArmOrientation == bpEDCalcEggArm.eEggArmOrientation.South)
                                {
                                    mEggArmSouth = arm;
                                }
                                else if (arm.ArmOrientation == bpEDCalcEggArm.eEggArmOrientation.East)
                                {
                                    mEggArmEast = arm;
                                }
                                else if (arm.ArmOrientation == bpEDCalcEggArm.eEggArmOrientation.West)
                                {
                                    mEggArmWest = arm;
                                }
                            }
                        }
                        // Every live boundary owned by this egg is marked deleted, because a fresh
                        // one is built from the current holes below. mBoundary was nulled above,
                        // so none of them is kept.
                        if (fig is bpEDCalcContourLineBoundary)
                        {
                            if((fig as bpEDCalcContourLineBoundary).MasterContourLineHandle == Handle)
                            {
                                Document.UndoHistory.PushEnable(false);

                                try
                                {
                                    // delete this object
                                    fig.Deleted = true;
                                }
                                finally
                                {
                                    Document.UndoHistory.PopEnable();
                                }
                            }
                        }
                    }
                }

                // now calculate the boundary, for this we need a list of holes - get holes in the
                // active zZone
                int[] indexes = new int[0];

                // The call fills indexes, which is handed on with the selection to the convex hull
                // step. An empty selection skips the boundary entirely.
                vdSelection selection = docSettings.ElectronicTimingCalculate.GetHolesListForXYZZones(this, ref indexes, showOnlySelectedHoles);

                // get the convex hull vertex list first - only draw a line boundary around that
                if (selection.Count > 0)
                {
                    // If the hull comes back null, the egg ends with no boundary, because Update's
                    // later search ignores the boundaries just marked deleted.
                    Vertexes boundaryVertexList = classConvexHull.GetConvexHullVertexListFromHolesSelection(Document, selection, indexes, false, 0.0, true, 0.5, null);

                    if (boundaryVertexList != null)
                    {
                        // create the object and populate
                        mBoundary = new bpEDCalcContourLineBoundary();
                        // The new boundary is initialised, tied to the document and given document
                        // defaults before it is added to the model. Only then does it get its
                        // layer, vertices and owner handle.
                        mBoundary.InitializeProperties();
                        mBoundary.SetUnRegisterDocument(Document);
                        mBoundary.setDocumentDefaults();
                        Document.Model.Entities.AddItem(mBoundary);

                        // set its properties
                        mBoundary.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                        mBoundary.VertexList = boundaryVertexList;
                        // This handle is what the next rebuild and Update match on to recognise
                        // the boundary as this egg's.
                        mBoundary.MasterContourLineHandle = Handle;
                    }
                }

                // Now create the arms and hide them - they are only used in the timing calcs. They are visible only when the egg
                // is selected
                if (mEggArmNorth == null)
                {
                    // The four blocks below differ only in orientation. Each new arm gets a direct
                    // MasterEgg reference and a MasterEggHandle, and the handle is what the scan
                    // above matches on.
                    bpEDCalcEggArm arm = new bpEDCalcEggArm();
                    arm.InitializeProperties();
                    arm.SetUnRegisterDocument(Document);
                    arm.setDocumentDefaults();
                    Document.Model.Entities.AddItem(arm);
                    arm.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    arm.ArmOrientation = bpEDCalcEggArm.eEggArmOrientation.North;
                    arm.MasterEgg = this;
                    arm.MasterEggHandle = this.Handle;

                    // Cached so Update, SetRelatedEntitiesProperties and the quadrant methods
                    // reach the new arm without another scan.
                    mEggArmNorth = arm;
                }

                if (mEggArmSouth == null)
                {
                    bpEDCalcEggArm arm = new bpEDCalcEggArm();
                    arm.InitializeProperties();
                    arm.SetUnRegisterDocument(Document);
                    arm.setDocumentDefaults();
                    Document.Model.Entities.AddItem(arm);
                    arm.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    arm.ArmOrientation = bpEDCalcEggArm.eEggArmOrientation.South;
                    arm.MasterEgg = this;
                    arm.MasterEggHandle = this.Handle;

                    mEggArmSouth = arm;
                }

                if (mEggArmEast == null)
                {
                    bpEDCalcEggArm arm = new bpEDCalcEggArm();
                    arm.InitializeProperties();
                    arm.SetUnRegisterDocument(Document);
                    arm.setDocumentDefaults();
                    Document.Model.Entities.AddItem(arm);
                    arm.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    arm.ArmOrientation = bpEDCalcEggArm.eEggArmOrientation.East;
                    arm.MasterEgg = this;
                    arm.MasterEggHandle = this.Handle;

                    mEggArmEast = arm;
                }

                if (mEggArmWest == null)
                {
                    bpEDCalcEggArm arm = new bpEDCalcEggArm();
                    arm.InitializeProperties();
                    arm.SetUnRegisterDocument(Document);
                    arm.setDocumentDefaults();
                    Document.Model.Entities.AddItem(arm);
                    arm.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                    arm.ArmOrientation = bpEDCalcEggArm.eEggArmOrientation.West;
                    arm.MasterEgg = this;
                    arm.MasterEggHandle = this.Handle;

                    mEggArmWest = arm;
                }
            }
            finally
            {
                // Runs even if a step above throws, so undo recording is re-enabled on every path.
                // Update after this block runs only when no exception escaped.
                Document.UndoHistory.PopEnable();
            }

            // at the end update kids
            Update();
        }
        /// <summary>
        /// Refreshes the egg, sets the origin z, relinks a missing boundary, then updates each
        /// linked arm. It never relinks arms; only UpdateOrCreateRelatedEntitiesList does that.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (Document != null)
            {
                // Correct the origin z, for the moment we set the z origin equal to the toe level

                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);

                if (docSettings != null)
                {
                    // The z of the point returned by Origin is set to the document's timing z
                    // offset on every Update, whatever z was given through Origin.
                    Origin.z = docSettings.ZOffsetForTimingObjects;
                }
            }

            // in case the boundary doesn't exist still - check again and assign
            if (mBoundary == null && Document != null)
            {
                // check each entity in the collection
                foreach (vdFigure fig in Document.Model.Entities)
                {
                    // Deleted boundaries are ignored, so one marked deleted by a rebuild is never
                    // linked again here.
                    if (!fig.Deleted)
                    {
                        // figure out which, if any, is the master and the type, then update the correct orientation on the array
                        if (fig is bpEDCalcContourLineBoundary)
                        {
                            if ((fig as bpEDCalcContourLineBoundary).MasterContourLineHandle == Handle)
                                mBoundary = fig as bpEDCalcContourLineBoundary;
                        }
                    }
                }
            }

            // Arms are refreshed after the egg's own update and origin correction. Unlinked arms
            // are skipped.
            if (mEggArmNorth != null)
                mEggArmNorth.Update();

            if (mEggArmSouth != null)
                mEggArmSouth.Update();

            if (mEggArmEast != null)
                mEggArmEast.Update();

            if (mEggArmWest != null)
                mEggArmWest.Update();
        }

        #region MatchProperties

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            // Check if the _from contains the same type
            bpEDCalcContourLine _fromObj = _from as bpEDCalcContourLine;
            if (_fromObj == null)
            {
            }
        }
        #endregion

        #region Transformby(...)

        public override void Transformby(Matrix mat)
        {
            // An identity matrix changes nothing, so the method returns before any work.
            if (mat.IsUnitMatrix()) return;
            Matrix ecsMatNew = ECSMatrix * mat;
            MatrixProperties coords = ecsMatNew.Properties;

            base.Transformby(mat);
        }
        #endregion


        #region GetGripPoints

        public override gPoints GetGripPoints()
        {
            // With no grip points the egg offers nothing to drag, and MoveGripPointsAt below is
            // empty to match.
            gPoints grips = new gPoints();

            return grips;
        }

        #endregion

        #region MoveGripPointsAt(...)

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
        }
        #endregion

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted egg reports no table dependency. Otherwise the base class decides.
            if (Deleted) return false;
            if (base.IsTableObjectDependOn(table)) return true;
   
            return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Returns at once when a search for one object has already found it, and skips deleted
            // eggs.
            if (args.BreakOnObject != null && args.IsObjectFound) return;
            if (Deleted) return;

            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Marks the boundary and each linked arm deleted but keeps the cached references. A later
        /// UpdateOrCreateRelatedEntitiesList skips deleted entities, clears the links and creates
        /// new arms.
        /// </summary>
        public void RemoveRelatedObjects(vdDocument doc)
        {
            // remove boundary object
            if (mBoundary != null)
            {
                mBoundary.Deleted = true;
            }

            // remove all arms
            if (mEggArmNorth != null)
            {
                mEggArmNorth.Deleted = true;
            }

            if (mEggArmSouth != null)
            {
                mEggArmSouth.Deleted = true;
            }

            if (mEggArmEast != null)
            {
                mEggArmEast.Deleted = true;
            }

            if (mEggArmWest != null)
            {
                mEggArmWest.Deleted = true;
            }
        }

        protected override void SetRelatedEntitiesProperties()
        {
            // Visibility is the only property copied, and the boundary receives the same value as
            // the arms.
            if (mEggArmNorth != null)
            {
                mEggArmNorth.visibility = this.visibility;
            }

            if (mEggArmSouth != null)
            {
                mEggArmSouth.visibility = this.visibility;
            }

            if (mEggArmEast != null)
            {
                mEggArmEast.visibility = this.visibility;
            }

            if (mEggArmWest != null)
            {
                mEggArmWest.visibility = this.visibility;
            }

            if (mBoundary != null)
            {
                mBoundary.visibility = this.visibility;
            }
        }

        #region Methods

        /// <summary>
        /// Explodes this Egg into an empty entity collection
        /// </summary>
        public override vdEntities Explode()
        {
            // Exploding yields an empty collection registered to the egg's document, so no
            // entities take the egg's place.
            vdEntities explodedEntities = new vdEntities();
            explodedEntities.SetUnRegisterDocument(Document);

            if (Document != null)
                Document.UndoHistory.PushEnable(false);

            if (Document != null)
                Document.UndoHistory.PopEnable();

            return explodedEntities;
        }

        /// <summary>
        /// Calculates hole timing for the given zZone and the given quadrant
        /// </summary>
        /// <param name="quadrantIndex"></param>
        /// <param name="zZone"></param>
        public void CalculateHoleTiming(int quadrantIndex, int zZone)
        {
            vdLine line = new vdLine();

            // Undo recording is off while times are written into the holes, and it is restored in
            // finally even if a step throws.
            Document.UndoHistory.PushEnable(false);

            try
            {
                // get the arms for the quadrant
                bpEDCalcEggArm arm1 = null;
                bpEDCalcEggArm arm2 = null;

                // quadrantIndex must be 0 to 3 and both arms must be linked, because their
                // reference lines are read straight away.
                GetQuadrantArms(quadrantIndex, ref arm1, ref arm2);

                // get the lowest point of the vector to that arms extents
                vdLine lineArm1 = arm1.GetArmReferenceLine();
                vdLine lineArm2 = arm2.GetArmReferenceLine();

                int firingIndex;
                gPoint minPoint;
                double firstDiagonalWF;
                double secondDiagonalWF;

                // Only holes that ProcessHolesIntoQuadrant placed in this quadrant are timed, so
                // it must run first for the same quadrant and z zone.
                foreach (bpHole hole in mQuadrantHoles[quadrantIndex])
                {
                    // get lowest point
                    firingIndex = -1;
                    minPoint = hole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref firingIndex);

                    // Holes for which the lookup leaves firingIndex below 0 are skipped and keep
                    // their existing times.
                    if (firingIndex >= 0)
                    {
                        // Dropping z makes both distances plan distances in x and y. The arm line
                        // end points are flattened the same way below.
                        minPoint = new gPoint(minPoint.x, minPoint.y);

                        // get the distance from point to the arms (parallel to centre line)
                        firstDiagonalWF = minPoint.DistanceFromLine(new gPoint(lineArm1.StartPoint.x, lineArm1.StartPoint.y), new gPoint(lineArm1.EndPoint.x, lineArm1.EndPoint.y));
                        secondDiagonalWF = minPoint.DistanceFromLine(new gPoint(lineArm2.StartPoint.x, lineArm2.StartPoint.y), new gPoint(lineArm2.EndPoint.x, lineArm2.EndPoint.y));

                        // convert this to the time
                        hole.DetonatorArrayCalculatedFiringTimes[firingIndex] = (int)Math.Round(Math.Pow((Math.Pow((firstDiagonalWF * arm2.ReliefValue), 2) + Math.Pow((secondDiagonalWF * arm1.ReliefValue), 2)), 0.5), 0);

                        // if we are reversing the sequencing then delays are negative values so timing is done in the opposite direction
                        if (mReverseTiming)
                            hole.DetonatorArrayCalculatedFiringTimes[firingIndex] *= -1;
                    }
                }

            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        #region Private Methods

        /// <summary>
        /// Processes all holes determining what holes are contained within each quadrant
        /// </summary>
        /// <param name="quadrantIndex"></param>
        /// <param name="holeList"></param>
        /// <param name="zZone"></param>
        public void ProcessHolesIntoQuadrant(int quadrantIndex, List<bpHole> holeList, int zZone)
        {
            // The outline comes from the reference lines of the quadrant's two arms, as chosen by
            // GetQuadrantArms.
            vdPolyline quadrantAreaOutlinePolyline = GetQuadrantAreaPolyline(quadrantIndex);

            // The region is built from sample points of the outline polyline so that points can be
            // tested for containment.
            Region quadrantRegion = new Region(quadrantAreaOutlinePolyline.GetSamplePoints(0, 0.0));

            // get the lower z value of the hole
            int firingIndex;
            gPoint minPoint;

            foreach (bpHole hole in holeList)
            {
                // test each hole to see if it is within the egg boundary - caution - dont want to create duplicate entries. 
                // so we could us the holelist to determine whether id'd objects get added
                firingIndex = -1;
                minPoint = hole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref firingIndex);

                // clear z value for comparison
                minPoint = new gPoint(minPoint.x, minPoint.y);

                // A hole is kept only when its lowest primer point for the zone exists and, with z
                // cleared, lies inside the quadrant region.
                if (firingIndex >= 0 && quadrantRegion.IsPointInside(minPoint))
                {
                    // if the point is inside then it has to be in one of the areas
                    mQuadrantHoles[quadrantIndex].Add(hole);
                }
            }
        }

        /// <summary>
        /// Creates a polyline around the given quadrants perimeter - necessary to find which holes are within each
        /// quadrant area
        /// </summary>
        /// <param name="quadrantIndex"></param>
        private vdPolyline GetQuadrantAreaPolyline(int quadrantIndex)
        {
            bpEDCalcEggArm arm1 = null;
            bpEDCalcEggArm arm2 = null;

            GetQuadrantArms(quadrantIndex, ref arm1, ref arm2);

            vdLine line1 = arm1.GetArmReferenceLine();
            vdLine line2 = arm2.GetArmReferenceLine();

            vdPolyline polyline = new vdPolyline();
            // Vertices run along line1 from start to end, then back along line2 from end to start.
            // If both lines share a start point, the outline is a triangle.
            polyline.VertexList.Add(line1.StartPoint);
            polyline.VertexList.Add(line1.EndPoint);
            polyline.VertexList.Add(line2.EndPoint);
            polyline.VertexList.Add(line2.StartPoint);
            
            return polyline;
        }

        private void GetQuadrantArms(int quadrantIndex, ref bpEDCalcEggArm arm1, ref bpEDCalcEggArm arm2)
        {
            // Quadrants go round N-E, E-S, S-W, W-N, each pairing an arm with the next one
            // clockwise, so every arm borders two quadrants. Any other index leaves both
            // references as they were passed in.
            switch (quadrantIndex)
            {
                case 0:     // north - east
                    arm1 = mEggArmNorth;
                    arm2 = mEggArmEast;
                    break;

                case 1:     // east - south
                    arm1 = mEggArmEast;
                    arm2 = mEggArmSouth;
                    break;

                case 2:     // south - west
                    arm1 = mEggArmSouth;
                    arm2 = mEggArmWest;
                    break;

                case 3:     // west - north
                    arm1 = mEggArmWest;
                    arm2 = mEggArmNorth;
                    break;
            }
        }

        #endregion
        #endregion


    }
}
