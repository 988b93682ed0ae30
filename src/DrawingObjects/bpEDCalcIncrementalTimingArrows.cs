/*
 * Manages a set of incremental timing arrows between blast holes, plus one contour boundary
 * entity. Each is tied to this object by a master handle stored on that entity.
 * UpdateOrCreateRelatedEntitiesList rebuilds the arrow list from the model and replaces the
 * boundary with a fresh convex hull around the zone's holes. Update finds the boundary again if it
 * is not held and refreshes every arrow. Arrows form a directed graph over the holes given to
 * SetArrowHoles, and CalculateHoleTiming walks outward from a hole with no incoming arrow, adding
 * each arrow's delay to set detonator firing times. The remaining methods add, delete and check
 * arrows, keeping mTimingArrows and the entities' Deleted flags in step.
 */
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;
using VectorDraw.Serialize;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Holds no geometry of its own: its grips, bounding box and explode result are empty. What
    /// shows on screen comes from the separate arrow and boundary entities whose master handle
    /// equals this object's Handle.
    /// </summary>
    public class bpEDCalcIncrementalTimingArrows : bpEDTimingObject
    {
        public const double ED_RELIEF_VALUE_MINIMUM = 0.0;
        public const double ED_RELIEF_VALUE_MAXIMUM = 10000.0;

        #region redeclared properties as browsable false
        /// <summary>
        /// Browsable(false) keeps each member in this region out of a property grid. The members
        /// declared without override hide the base member of the same name and only forward to it.
        /// </summary>
        [BrowsableAttribute(false)]
        public override double Rotation
        {
            get { return base.Rotation; }
            // Changing the rotation pushes this object's visibility to the boundary and arrows
            // again and then refreshes them through Update.
            set 
            { 
                base.Rotation = value;
                SetRelatedEntitiesProperties();
                Update();
            }
        }
        [BrowsableAttribute(false)]
        public override Vector Scales
        {
            // Scale is fixed at 1,1,1: the getter always returns a new unit vector and the setter
            // discards its value.
            get { return new Vector(1.0, 1.0, 1.0); }
            set { }
        }
        [BrowsableAttribute(false)]
        public override gPoint Origin
        {
            get { return base.Origin; }
            set
            {
                // Origin is set from a newly constructed gPoint built from value, then visibility
                // is pushed to the related entities. Unlike the Rotation setter, no Update
                // follows.
                base.Origin = new gPoint(value);
                SetRelatedEntitiesProperties();
            }
        }
        [BrowsableAttribute(false)]
        public vdColor PenColor
        {
            // Read-only here; colour changes go through Colour, which copies into this same
            // vdColor.
            get { return base.PenColor; }
        }


        [BrowsableAttribute(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }

        [BrowsableAttribute(false)]
        public vdHandle Handle
        {
            get { return base.Handle; }
        }
        [BrowsableAttribute(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        [BrowsableAttribute(false)]
        public vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }
        [BrowsableAttribute(false)]
        public vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }
        [BrowsableAttribute(false)]
        public double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }
        [BrowsableAttribute(false)]
        public VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }
        [BrowsableAttribute(false)]
        public double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }
        [BrowsableAttribute(false)]
        public string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }
        [BrowsableAttribute(false)]
        public string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }
        [BrowsableAttribute(false)]
        public Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }
        [BrowsableAttribute(false)]
        public byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }
        [BrowsableAttribute(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }
        [BrowsableAttribute(false)]
        public vdXProperties XProperties
        {
            get { return base.XProperties; }
        }
        [BrowsableAttribute(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }

        #endregion

        public override string TypeName
        {
            get { return "Incremental Timing"; }

        }
        [BrowsableAttribute(false)]
        public vdColor Colour
        {
            get { return PenColor; }
            set
            {
                // Copies into the existing PenColor instance instead of replacing it. It then
                // raises the modify notification under the name PenColor and refreshes through
                // Update.
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
            }
        }

        [BrowsableAttribute(false)]
        public bpEDCalcContourLineBoundary Boundary
        {
            get { return mBoundary; }
            set { mBoundary = value; }
        }

        /// <summary>
        /// The boundary entity created by UpdateOrCreateRelatedEntitiesList or found again by
        /// Update; null until one of them sets it.
        /// </summary>
        private bpEDCalcContourLineBoundary mBoundary = null;
        /// <summary>
        /// Arrow entities belonging to this object. The list is rebuilt from the model in
        /// UpdateOrCreateRelatedEntitiesList and edited by the add and remove methods.
        /// </summary>
        private List<bpEDCalcIncrementalTimingArrow> mTimingArrows = new List<bpEDCalcIncrementalTimingArrow>();
        /// <summary>
        /// Holes supplied by SetArrowHoles. Serialize does not write this list, so it holds nothing
        /// on a new instance until SetArrowHoles runs.
        /// </summary>
        private List<bpHole> mTimingHoles = new List<bpHole>();

        #region Constructors + destructors
        public bpEDCalcIncrementalTimingArrows()
            :
            base()
        {
        }

        ~bpEDCalcIncrementalTimingArrows()
        {
        }
        #endregion

        /// <summary>
        /// Writes the base fields first, then the five increment settings; the names used here must
        /// match the ones DeSerialize tests.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);

            serializer.Serialize(mLastUsedIncrementValue, "LastUsedIncrementValue");
            serializer.Serialize(mIncrementButton1Value, "IncrementButton1Value");
            serializer.Serialize(mIncrementButton2Value, "IncrementButton2Value");
            serializer.Serialize(mIncrementButton3Value, "IncrementButton3Value");
            serializer.Serialize(mIncrementButton4Value, "IncrementButton4Value");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // The base class gets first claim on each field. A false result tells the caller the
            // name was not handled here either.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            // Each stored value is cast straight to int, so a field saved under one of these names
            // with another type throws InvalidCastException.
            if (fieldname == "LastUsedIncrementValue")
                mLastUsedIncrementValue = (int)value;
            else if (fieldname == "IncrementButton1Value")
                mIncrementButton1Value = (int)value;
            else if (fieldname == "IncrementButton2Value")
                mIncrementButton2Value = (int)value;
            else if (fieldname == "IncrementButton3Value")
                mIncrementButton3Value = (int)value;
            else if (fieldname == "IncrementButton4Value")
                mIncrementButton4Value = (int)value;
            else
                return false;       //have not processed this property, return false
            return true;
        }

        public override Box BoundingBox
        {
            get
            {
                // Always returns a new empty Box and stores it in mBoundBox, so this object
                // reports no extent of its own.
                mBoundBox = new Box();
                return mBoundBox;
            }
        }

        #region "Handle events"
        /// <summary>
        /// Adds no shapes; drawing is left to the separate arrow and boundary entities.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {

        }

        protected override void OnDocumentSelected(vdDocument document)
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

        /// <summary>
        /// Undo recording is switched off for the whole rebuild, so clearing, deleting and creating
        /// entities is not recorded. PopEnable in finally restores it even if hull building throws.
        /// </summary>
        public override void UpdateOrCreateRelatedEntitiesList(bpDocumentSettings docSettings, bool showOnlySelectedHoles) 
        {
            Document.UndoHistory.PushEnable(false);

            try
            {
                // Both fields are reset before the scan, so arrows that are deleted from the model
                // or carry another master handle drop out. Deleted entities are skipped.
                mBoundary = null;
                mTimingArrows.Clear();
                foreach (vdFigure entity in Document.Model.Entities)
                {
                    if (!entity.Deleted)
                    {
                        if (entity is bpEDCalcIncrementalTimingArrow)
                        {
                            if ((entity as bpEDCalcIncrementalTimingArrow).MasterTimingArrowsHandle == this.Handle)
                            {
                                mTimingArrows.Add(entity as bpEDCalcIncrementalTimingArrow);
                            }
                        }
                        if (entity is bpEDCalcContourLineBoundary)
                        {
                            if ((entity as bpEDCalcContourLineBoundary).MasterContourLineHandle == this.Handle)
                            {
                                // Old boundaries owned by this object are only flagged Deleted,
                                // not removed from the collection; a new one is created below.
                                Document.UndoHistory.PushEnable(false);
                                try
                                {
                                    entity.Deleted = true;
                                }
                                finally
                                {
                                    Document.UndoHistory.PopEnable();
                                }
                            }
                        }

                    }
                }
                
                // Passed by ref so the call can return the zone list alongside the hole selection;
                // both feed the hull builder.
                int[] xyzZones = new int[0];
                vdSelection holesSelection = docSettings.ElectronicTimingCalculate.GetHolesListForXYZZones(this, ref xyzZones, showOnlySelectedHoles);
                
                // No boundary is created when no holes are selected or when no hull is returned,
                // and mBoundary then stays null.
                if (holesSelection.Count > 0)
                {
                    Vertexes createdHull = classConvexHull.GetConvexHullVertexListFromHolesSelection(Document, holesSelection, xyzZones, false, 0.0, true, 0.5, null);
                    if (createdHull != null)
                    {
                        mBoundary = new bpEDCalcContourLineBoundary();
                        mBoundary.MatchProperties(this, Document);
                        // The boundary is added to the model before its layer, vertices and master
                        // handle are set. The master handle is what lets Update find it again.
                        Document.Model.Entities.AddItem(mBoundary);
                        mBoundary.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                        mBoundary.VertexList = createdHull;
                        mBoundary.MasterContourLineHandle = this.Handle;
                    }
                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
            // Runs after undo recording is restored, refreshing the arrows just collected.
            Update();
        }
        
        public override void Update()
        {
            base.Update();

            // Searches only when no boundary is held. If several non-deleted boundaries carry this
            // handle, the last one in model order wins.
            if (mBoundary == null && Document != null)
            {
                foreach (vdFigure entity in Document.Model.Entities)
                {
                    if (!entity.Deleted)
                    {
                        if (entity is bpEDCalcContourLineBoundary)
                        {
                            if ((entity as bpEDCalcContourLineBoundary).MasterContourLineHandle == this.Handle)
                            {
                                mBoundary = entity as bpEDCalcContourLineBoundary;
                            }
                        }
                    }
                }
            }


            // Only arrows in mTimingArrows are refreshed, so arrows not yet collected by
            // UpdateOrCreateRelatedEntitiesList or AddTimingArrow are not touched.
            foreach (bpEDCalcIncrementalTimingArrow entity in mTimingArrows)
            {
                entity.Update();
            }
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            // Copies only what the base class copies from _from.
            base.MatchProperties(_from, thisdocument);

            bpEDCalcContourLine from = (_from as bpEDCalcContourLine);
            if (from == null)
            {
            }
        }

        /// <summary>
        /// Identity matrices return early without reaching the base transform.
        /// </summary>
        public override void Transformby(Matrix mat)
        {
            //This base function transforms the ScaleSize property.
            if (mat.IsUnitMatrix()) return;
            Matrix tmp = ECSMatrix * mat;
            MatrixProperties prp = tmp.Properties;
            base.Transformby(mat);
        }

        public override gPoints GetGripPoints()
        {
            // Returns an empty list, so no grips are offered and MoveGripPointsAt has nothing to
            // move.
            gPoints grips = new gPoints();
            return grips;
        }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
        }

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted object never reports a dependency on a table object such as a layer.
            if (Deleted) return false;
            if (base.IsTableObjectDependOn(table)) return true;
            return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early once a search for a specific object has already found it; deleted
            // objects add no dependencies.
            if (args.BreakOnObject != null && args.IsObjectFound) return;
            if (Deleted) return;
            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Flags the boundary and every arrow as Deleted and empties the arrow list. mBoundary
        /// keeps its reference, so a later Update does not search for another boundary while it is
        /// non-null.
        /// </summary>
        public void RemoveRelatedObjects(vdDocument doc)
        {
            if (mBoundary != null)
            {
                mBoundary.Deleted = true;
            }

            foreach (bpEDCalcIncrementalTimingArrow entity in mTimingArrows)
            {
                entity.Deleted = true;
            }

            mTimingArrows.Clear();
        }

        /// <summary>
        /// Copies this object's visibility onto the boundary and arrows. The base visibility setter
        /// calls this, and so do the Rotation and Origin setters here.
        /// </summary>
        protected override void SetRelatedEntitiesProperties()
        {
            if (mBoundary != null)
            {
                mBoundary.visibility = this.visibility;
            }
            foreach (bpEDCalcIncrementalTimingArrow entity in mTimingArrows)
            {
                entity.visibility = this.visibility;
            }
        }



        /// <summary>
        /// Returns an empty collection bound to the document, so exploding yields no entities.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities originalEntities = new vdEntities();
            originalEntities.SetUnRegisterDocument(Document);

            if (Document != null) Document.UndoHistory.PushEnable(false);
            if (Document != null) Document.UndoHistory.PopEnable();

            return originalEntities;
        }

        /// <summary>
        /// Increment settings persisted with the object through Serialize. The defaults are 100 for
        /// the last used value and 1, 10, 100 and 500 for the four buttons.
        /// </summary>
        int mLastUsedIncrementValue = 100;
        int mIncrementButton1Value = 1;
        int mIncrementButton2Value = 10;
        int mIncrementButton3Value = 100;
        int mIncrementButton4Value = 500;

        [BrowsableAttribute(false)]
        public int LastUsedIncrementValue
        {
            get { return mLastUsedIncrementValue; }
            set { mLastUsedIncrementValue = value; }
        }
        [BrowsableAttribute(false)]
        public int IncrementButton1Value
        {
            get { return mIncrementButton1Value; }
            set { mIncrementButton1Value = value; }
        }
        [BrowsableAttribute(false)]
        public int IncrementButton2Value
        {
            get { return mIncrementButton2Value; }
            set { mIncrementButton2Value = value; }
        }
        [BrowsableAttribute(false)]
        public int IncrementButton3Value
        {
            get { return mIncrementButton3Value; }
            set { mIncrementButton3Value = value; }
        }
        [BrowsableAttribute(false)]
        public int IncrementButton4Value
        {
            get { return mIncrementButton4Value; }
            set { mIncrementButton4Value = value; }
        }

        /// <summary>
        /// Uses as its start only the first hole in mTimingHoles that no arrow ends at, and that
        /// hole fires at time 0. Other holes without incoming arrows, and holes reached only from
        /// them, get no time from this call.
        /// </summary>
        public void CalculateHoleTiming(int zZone)
        {
            vdLine line = new vdLine();

            // Undo recording is off while firing times are written and is restored in finally.
            Document.UndoHistory.PushEnable(false);

            try
            {
                //now find the uppermost hole, nothing attached at the end side of an inc timing arrow
                bpHole startHole = null;
                foreach (bpHole hole in mTimingHoles)
                {
                    bool found = false;
                    foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
                    {
                        if (arrow.HoleEnd.Handle == hole.Handle)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        startHole = hole;
                        break;
                    }
                }
                // No hole is timed when there is no start, that is, when mTimingHoles is empty or
                // every hole is the end of some arrow.
                if (startHole != null)
                {
                    //run through hole tree, setting hole times
                    ProcessTimingForHole(startHole, zZone, 0);
                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// recursive function takes the 'parent' hole as argument
        /// 
        /// 1. set time for this hole, via global input
        /// 2. take each child and add the arrow delay
        /// </summary>
        /// <param name="startHole"></param>
        /// <param name="zZone"></param>
        /// <param name="currentTime"></param>
        private void ProcessTimingForHole(bpHole startHole, int zZone, int currentTime)
        {
            //identify the lowest detonator on the hole
            //set the lowest detonator calculated time
            int lowestDetIndex = 0;
            // Only the lowest primer for zZone is timed, and its index comes back through ref. A
            // negative index means the hole has no timing point in that zone, so no time is
            // written, but its children are still visited.
            gPoint point = startHole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref lowestDetIndex);
            if (lowestDetIndex >= 0)
                startHole.DetonatorArrayCalculatedFiringTimes[lowestDetIndex] = currentTime;

            // Each outgoing arrow adds its DelayValue to this hole's time, so times add up along
            // the path: A->B with delay 10 and B->C with delay 25 give A 0, B 10 and C 35. A hole
            // reached by two paths is written twice and keeps the time from the later visit.
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                if (arrow.HoleStart.Handle == startHole.Handle)
                {
                    //apply delay
                    ProcessTimingForHole(arrow.HoleEnd, zZone, currentTime + arrow.DelayValue);
                }
            }

        }

        #region "Delete Stuff"
        public void RemoveInArrowFromHole(bpHole hole)
        {
            // Matches are collected first and removed in a second loop. Removing from
            // mTimingArrows while a foreach enumerates it would throw InvalidOperationException.
            List<bpEDCalcIncrementalTimingArrow> arrowsBackAtHole = new List<bpEDCalcIncrementalTimingArrow>();
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                bpEDCalcIncrementalTimingArrow tmpArrow = arrow;
                if (tmpArrow.HoleEnd.Handle == hole.Handle)
                {
                    arrowsBackAtHole.Add(tmpArrow);
                }
            }

            // The document is updated and redrawn only when at least one arrow was removed.
            if (arrowsBackAtHole.Count > 0)
            {
                foreach (bpEDCalcIncrementalTimingArrow arrow in arrowsBackAtHole)
                {
                    bpEDCalcIncrementalTimingArrow tmpArrow = arrow;
                    mTimingArrows.Remove(tmpArrow);
                    tmpArrow.Deleted = true;
                }
                Document.Update();
                Document.Redraw(false);
            }
        }

        /// <summary>
        /// Removes every arrow joining the two holes in either direction, with the same
        /// collect-then-remove pattern as RemoveInArrowFromHole.
        /// </summary>
        public void RemoveDuplicateArrows(bpHole HoleFrom, bpHole HoleTo)
        {
            List<bpEDCalcIncrementalTimingArrow> arrowsBackAtHole = new List<bpEDCalcIncrementalTimingArrow>();
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                bpEDCalcIncrementalTimingArrow tmpArrow = arrow;
                if (((tmpArrow.HoleStart.Handle == HoleFrom.Handle) && (tmpArrow.HoleEnd.Handle == HoleTo.Handle)) || 
                    ((tmpArrow.HoleStart.Handle == HoleTo.Handle) && (tmpArrow.HoleEnd.Handle == HoleFrom.Handle)))
                {
                    arrowsBackAtHole.Add(tmpArrow);
                }
            }

            if (arrowsBackAtHole.Count > 0)
            {
                foreach (bpEDCalcIncrementalTimingArrow arrow in arrowsBackAtHole)
                {
                    bpEDCalcIncrementalTimingArrow tmpArrow = arrow;
                    mTimingArrows.Remove(tmpArrow);
                    tmpArrow.Deleted = true;
                }
                Document.Update();
                Document.Redraw(false);
            }
        }

        /// <summary>
        /// Returns the result of tracing back from HoleFrom toward HoleTo. When an arrow already
        /// joins the pair in either direction, no trace is made and false is returned.
        /// </summary>
        public bool CheckForArrowSetClosedLoop(bpHole HoleFrom, bpHole HoleTo)
        {
            bool found = false;

            //1. first check to see if the arrows already contain an arrow with the same hole ids in both directions
            //we do not allow similar arrows (that would make no sense).
            bool sameArrowFound = false;
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                if (((arrow.HoleStart.Handle == HoleFrom.Handle) && (arrow.HoleEnd.Handle == HoleTo.Handle)) ||
                    ((arrow.HoleStart.Handle == HoleTo.Handle) && (arrow.HoleEnd.Handle == HoleFrom.Handle)))
                {
                    sameArrowFound = true;
                }

            }
            //2. We need to ensure existing arrows do not create a 'closed' loop.
            // that means we need to traceback the holetoID in the arrowsset to see if it leads to HoleFrom.ID Somewhere.

            if (!sameArrowFound)
            {
                found = TraceBackFromAttachedArrow(HoleFrom, HoleTo, null);
            }
            return found;
        }

        /// <summary>
        /// Walks backwards from HoleFrom along incoming arrows and returns true if one starts at
        /// testHole. At each hole it follows only the first incoming arrow found, skipping
        /// lastArrow. Example: with A-&gt;B and B-&gt;C, checking C-&gt;A finds B-&gt;C ending at
        /// C, then A-&gt;B ending at B, whose start is A, so the result is true.
        /// </summary>
        private bool TraceBackFromAttachedArrow(bpHole HoleFrom, bpHole testHole, bpEDCalcIncrementalTimingArrow lastArrow)
        {
            bool found = false;
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                if (lastArrow == null || arrow != lastArrow)
                {
                    if (arrow.HoleEnd.Handle == HoleFrom.Handle)
                    {
                        if (arrow.HoleStart.Handle == testHole.Handle)
                        {
                            found = true;
                            break;
                        }
                        else
                        {
                            found = TraceBackFromAttachedArrow(arrow.HoleStart, testHole, arrow);
                            break;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Appends without checking for duplicates or loops; CheckForArrowSetClosedLoop and
        /// RemoveDuplicateArrows make those checks separately.
        /// </summary>
        public void AddTimingArrow(bpEDCalcIncrementalTimingArrow timingArrow)
        {
            mTimingArrows.Add(timingArrow);
        }

        /// <summary>
        /// Replaces the hole list with the non-deleted bpHole entries of the selection; other
        /// entity types are ignored.
        /// </summary>
        public void SetArrowHoles(vdSelection holesSet)
        {
            mTimingHoles.Clear();
            foreach (vdFigure entity in holesSet)
            {
                if (!entity.Deleted && entity is bpHole)
                {
                    mTimingHoles.Add(entity as bpHole);
                }
            }
        }

        /// <summary>
        /// Returns each hole in mTimingHoles that no arrow ends at, in list order. The first of
        /// these is the hole CalculateHoleTiming starts from, and an empty result means that method
        /// finds no start.
        /// </summary>
        public List<bpHole> ValidateArrowsSet()
        {
            List<bpHole> missingHoles = new List<bpHole>();
            foreach (bpHole testHole in mTimingHoles)
            {
                bool found = false;
                foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
                {
                    if (arrow.HoleEnd.Handle == testHole.Handle)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    missingHoles.Add(testHole);
                }
            }
            return missingHoles;
        }

        /// <summary>
        /// An arrow is kept if, in at least one zone of ZTimingZonesUsedOn, both its holes still
        /// exist, are not deleted and have a lowest primer. All other arrows are flagged Deleted
        /// and dropped, so with no zones listed every arrow is removed.
        /// </summary>
        public void ValidateArrowsHolesAreStillValid()
        {
            Dictionary<bpEDCalcIncrementalTimingArrow, bool> validStatus = new Dictionary<bpEDCalcIncrementalTimingArrow, bool>();
            foreach (bpEDCalcIncrementalTimingArrow arrow in mTimingArrows)
            {
                validStatus[arrow] = false;
                foreach (int zZone in this.ZTimingZonesUsedOn)
                {
                    if (IsHoleValid(arrow.HoleHandleStart, zZone) && IsHoleValid(arrow.HoleHandleEnd, zZone))
                        validStatus[arrow] = true;
                }
            }

            // Iterating validStatus.Keys instead of mTimingArrows lets arrows be removed from the
            // list inside the loop.
            foreach (bpEDCalcIncrementalTimingArrow arrow in validStatus.Keys)
            {
                if (!validStatus[arrow])
                {
                    arrow.Deleted = true;
                    mTimingArrows.Remove(arrow);
                }
            }
        }

        private bool IsHoleValid(vdHandle holeHandle, int zZone)
        {
            bool result = false;
            // Looks the hole up again by handle, so a hole that is deleted or no longer found
            // counts as invalid.
            bpHole hole = (bpHole)Document.FindFromHandle(holeHandle, typeof(bpHole));
            if (hole != null && !hole.Deleted)
            {
                int lowestDetIndex = 0;
                gPoint point = hole.GetLowestPrimerTimingPointforZTimingZone(zZone, ref lowestDetIndex);
                // A negative index from the primer lookup means the hole has no timing point in
                // that zone.
                if (lowestDetIndex >= 0)
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

    }
}
