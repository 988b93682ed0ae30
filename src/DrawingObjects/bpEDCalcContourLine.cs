/*
 * Represents an electronic timing contour line as a drawing entity. The line owns a chain of
 * vertices and three kinds of child figures in the same model: bisectors at interior vertices, a
 * relief segment for each pair of consecutive vertices, and a convex-hull boundary around the
 * holes it covers. Children are not held across saves; each points back through
 * MasterContourLineHandle, and UpdateOrCreateRelatedEntitiesList scans the model to rebuild the
 * lists, create missing children and delete invalid ones. That rebuild ends by spreading relief
 * values outward from the controlling segment using bisector angle ratios. Update, visibility and
 * deletion calls pass from the line to its children.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.UltraWinGrid;

using VectorDraw.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;
using VectorDraw.Generics;
using VectorDraw.Serialize;
using VectorDraw.Render;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;

// ****************************************************************************
namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// The vertex list is the only geometry the line stores itself. Children record vertex indexes
    /// rather than points, so changing the number of vertices changes which indexes are valid, and
    /// UpdateOrCreateRelatedEntitiesList deletes children whose indexes fall past the end.
    /// </summary>
    public class bpEDCalcContourLine : bpEDTimingObject
    {
        #region Fields
        public const double ED_RELIEF_VALUE_MINIMUM = 0.0;
        /// <summary>
        /// Upper clamp for relief values computed in CalculateContourSegmentReliefValues; negative
        /// computed values are clamped to zero there.
        /// </summary>
        public const double ED_RELIEF_VALUE_MAXIMUM = 1000.0;

        /// <summary>
        /// Ordered vertices of the line; grip index i maps to vertex i, and the indexes stored in
        /// bisectors and relief segments refer into this list.
        /// </summary>
        private Vertexes mVertexList = null;
        /// <summary>
        /// Starts true, so an instance whose saved data has no NeedsUpgrade field keeps reporting
        /// true until UpgradeContourLinetoNewXYTimingDesign clears it.
        /// </summary>
        private bool mNeedsUpgrade = true;
        /// <summary>
        /// Filled by UpdateOrCreateRelatedEntitiesList from model figures whose
        /// MasterContourLineHandle equals this Handle; not serialized.
        /// </summary>
        private List<bpEDCalcContourLineBiSector> mBiSectorList = null;
        /// <summary>
        /// Ordered by start vertex index after a rebuild; the relief calculation treats neighbours
        /// in this list as segments that share a vertex.
        /// </summary>
        private List<bpEDCalcContourLineReliefSegment> mReliefSegmentList = null;
        
        /// <summary>
        /// Null until a rebuild creates a boundary or Update finds an existing one by master
        /// handle.
        /// </summary>
        private bpEDCalcContourLineBoundary mBoundary = null;
        #endregion

        //vdPrimary Properties
        #region VDrawPrimaryProperty

        #region NoAccessableVD Orientation
        [Browsable(false)]
        public override double Rotation
        {
            // Rotation always reads zero and assignments are dropped, so the line cannot be
            // rotated through this property; Scales below does the same with a unit vector.
            get { return 0; }
            set { }
        }
        [Browsable(false)]
        public override Vector Scales
        {
            get { return new Vector(1 , 1 , 1); }
            set { }
        }
        [Browsable(false)]
        public override gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            set
            {
                base.Origin = new gPoint(value);
            }
        }
        #endregion
        #region NoAccessableVD Pen
        /// <summary>
        /// Read-only here; Colour changes the pen colour by copying into this object.
        /// </summary>
        [Browsable(false)]
        public vdColor PenColor
        {
            get { return base.PenColor; }
        }
        #endregion
        #region NoAccessableVD Entity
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
        /// This Handle is the value every child stores as MasterContourLineHandle to point back at
        /// this line.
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
            get { return base.XProperties; }
        }
        [Browsable(false)]
        public string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Saved with the line; stays true until UpgradeContourLinetoNewXYTimingDesign runs with
        /// document settings available.
        /// </summary>
        [Browsable(false)]
        public bool NeedsUpgrade
        {
            get { return mNeedsUpgrade; }
            set { mNeedsUpgrade = value; }
        }

        //vdPrimary Properties
        //DLL extension
        public override string TypeName
        {
            get { return ("Contour Line"); }
        }

        [GlobalizedCategoryAttribute("PropertyCategory_Display")]
        [GlobalizedDescriptionAttribute("bpEDCalcContourLine_Colour_Description")]
        [GlobalizedDisplayNameAttribute("bpEDCalcContourLine_Colour_Display")]
        public vdColor Colour
        {
            get
            {
                return PenColor;
            }
            set
            {
                // Copies into the existing pen colour object instead of replacing it, then raises
                // the modify event under the PenColor name and refreshes the line and its
                // children.
                PenColor.CopyFrom(value);
                this.RaiseOnAfterModify("PenColor");
                this.Update();
            }
        }
        [Browsable(false)]
        public Vertexes VertexList
        {
            get { return mVertexList; }
            set
            {
                // Records the change for undo before the field is replaced; Update then refreshes
                // the existing bisectors and relief segments but does not rebuild them for a new
                // vertex count.
                AddHistory("VertexList", value);
                mVertexList = value;
                Update();
            }
        }

        /// <summary>
        /// The setters of Boundary and the two lists below only replace the reference; nothing is
        /// refreshed.
        /// </summary>
        [Browsable(false)]
        public bpEDCalcContourLineBoundary Boundary
        {
            get { return mBoundary; }
            set { mBoundary = value; }
        }

        [Browsable(false)]
        public List<bpEDCalcContourLineBiSector> BiSectorList
        {
            get { return mBiSectorList; }
            set { mBiSectorList = value; }
        }

        [Browsable(false)]
        public List<bpEDCalcContourLineReliefSegment> ReliefSegmentList
        {
            get { return mReliefSegmentList; }
            set { mReliefSegmentList = value; }
        }

        #region CONSTRUCTOR AND DESTRUCTOR
        /// <summary>
        /// All three lists start empty rather than null, though the null checks elsewhere still
        /// allow a setter to null them.
        /// </summary>
        public bpEDCalcContourLine()
		{
            mVertexList = new Vertexes();
            mBiSectorList = new List<bpEDCalcContourLineBiSector>();
            mReliefSegmentList = new List<bpEDCalcContourLineReliefSegment>();
		}
        ~bpEDCalcContourLine()
		{
		}
        #endregion

        #region Serialize And Deserialize
        //vdPrimary Methods
        //serialization
        public override void Serialize(Serializer serializer)
        {
            // Only the vertices and the upgrade flag are saved; the child lists and the boundary
            // are found again by master handle after loading.
            base.Serialize(serializer);

            serializer.Serialize(mVertexList, "VertexList");
            serializer.Serialize(mNeedsUpgrade, "NeedsUpgrade");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Fields the base class recognises are handled there first; returning false below
            // means the name is not handled here either.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "VertexList")
                mVertexList = (Vertexes)value;
            else
                if (fieldname == "NeedsUpgrade")
                    mNeedsUpgrade = (bool)value;
                else
                return false;

            return true;
        }
        #endregion

        //vdPrimary Overrides
        public override Box BoundingBox
        {
            get
            {
                // Reports a new empty box on every call and overwrites mBoundBox, so the line
                // contributes no extents of its own.
                mBoundBox = new Box();
                return mBoundBox;
            }
        }
        /// <summary>
        /// Adds no shape entities.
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

        /// <summary>
        /// Clears IsControllingRelief on every segment except segSet and leaves segSet's own flag
        /// as it was. Update then refreshes the children; relief values are not recalculated here.
        /// </summary>
        public void ControllingReliefSet(bpEDCalcContourLineReliefSegment segSet)
        {
            if (mReliefSegmentList != null)
            {
                foreach (bpEDCalcContourLineReliefSegment mReliefSegment in mReliefSegmentList)
                {
                    if (mReliefSegment != segSet)
                    {
                        mReliefSegment.IsControllingRelief = false;
                    }
                }
            }
            this.Update();
        }

        //DLL extensions
        public void UpgradeContourLinetoNewXYTimingDesign()
        {
            // When the document has no settings object nothing is changed and NeedsUpgrade stays
            // true.
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);
            if (docSettings != null)
            {
                foreach (vdFigure fig in Document.Model.Entities)
                {
                    // Claims every non-deleted bisector, relief segment and boundary in the model
                    // for this line unless another live timing object already owns it by handle;
                    // figures whose owner is deleted or absent are taken over.
                    if (!fig.Deleted && !IsOwnedByOtherContour(fig))
                    {
                        if (fig is bpEDCalcContourLineBiSector)
                        {
                            (fig as bpEDCalcContourLineBiSector).MasterContourLineHandle = Handle;
                            (fig as bpEDCalcContourLineBiSector).Update();
                        }
                        if (fig is bpEDCalcContourLineReliefSegment)
                        {
                            (fig as bpEDCalcContourLineReliefSegment).MasterContourLineHandle = Handle;
                            (fig as bpEDCalcContourLineReliefSegment).Update();
                        }
                        if (fig is bpEDCalcContourLineBoundary)
                        {
                            (fig as bpEDCalcContourLineBoundary).MasterContourLineHandle = Handle;
                            (fig as bpEDCalcContourLineBoundary).Update();
                        }
                    }
                }
                //If we have old Contours that are derived without XY Timing, setup the zone type and squared zone
                // for the next section
                if (docSettings.XYZonesMaintenance.XYTimingZones.Count > 0)
                {
                    // Assigns the first XY zone and the first Z zone it uses; this requires that
                    // zone to list at least one Z zone.
                    XYZoneUsedOn = 0;
                    ZTimingZoneUsedOn = docSettings.XYZonesMaintenance.XYTimingZones[0].ZTimingZonesUsed[0];
                }
                mNeedsUpgrade = false;
            }
        }
        /// <summary>
        /// Returns true when fig's master handle matches the Handle of any other non-deleted
        /// bpEDTimingObject in the model. It rescans the whole model on each call, so the upgrade
        /// loop makes about n×n checks for n entities.
        /// </summary>
        private bool IsOwnedByOtherContour(vdFigure fig)
        {
            foreach (vdFigure other in Document.Model.Entities)
            {
                bpEDTimingObject contour = other as bpEDTimingObject;
                if (contour == null || contour == this || contour.Deleted)
                    continue;
                if ((fig is bpEDCalcContourLineBiSector && (fig as bpEDCalcContourLineBiSector).MasterContourLineHandle == contour.Handle) ||
                    (fig is bpEDCalcContourLineReliefSegment && (fig as bpEDCalcContourLineReliefSegment).MasterContourLineHandle == contour.Handle) ||
                    (fig is bpEDCalcContourLineBoundary && (fig as bpEDCalcContourLineBoundary).MasterContourLineHandle == contour.Handle))
                    return true;
            }
            return false;
        }
        public override void UpdateOrCreateRelatedEntitiesList(bpDocumentSettings docSettings, bool showOnlySelectedHoles)
        {
            // Undo recording is off for the whole rebuild, and the finally block re-enables it
            // even if a step throws, so the created and deleted children are not recorded.
            Document.UndoHistory.PushEnable(false);
            try
            {
                // The lists are rebuilt from scratch by scanning the model; the boundary reference
                // is dropped because the old boundary is deleted below and a new one is built.
                mBiSectorList.Clear();
                mReliefSegmentList.Clear();
                mBoundary = null;

                foreach (vdFigure fig in Document.Model.Entities)
                {
                    if (!fig.Deleted)
                    {
                        if (fig is bpEDCalcContourLineBiSector)
                        {
                            if ((fig as bpEDCalcContourLineBiSector).MasterContourLineHandle == Handle)
                            {
                                mBiSectorList.Add(fig as bpEDCalcContourLineBiSector);
                            }
                        }

                        if (fig is bpEDCalcContourLineReliefSegment)
                        {
                            if ((fig as bpEDCalcContourLineReliefSegment).MasterContourLineHandle == Handle)
                            {
                                mReliefSegmentList.Add(fig as bpEDCalcContourLineReliefSegment);
                            }
                        }

                        //Get rid of this blue line...
                        if (fig is bpEDCalcContourLineBoundary)
                        {
                            if ((fig as bpEDCalcContourLineBoundary).MasterContourLineHandle == Handle)
                            {
                                // The nested disable is balanced by its own pop, leaving the outer
                                // disable in effect.
                                Document.UndoHistory.PushEnable(false);
                                try
                                {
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

                //Calculate the boundary - convex Hull
                int[] holeNumbers = new int[] { };
                // holeNumbers is filled through ref; a hull is built only when the selection has
                // holes, otherwise mBoundary stays null.
                vdSelection holesselection = docSettings.ElectronicTimingCalculate.GetHolesListForXYZZones(this, ref holeNumbers, showOnlySelectedHoles);
                if (holesselection.Count > 0)
                {
                    Vertexes vertexlist = classConvexHull.GetConvexHullVertexListFromHolesSelection(Document, holesselection, holeNumbers, false, 0.0, true, 0.5, null);
                    // If the hull call returns no vertex list, no boundary is created.
                    if (vertexlist != null)
                    {
                        mBoundary = new bpEDCalcContourLineBoundary();
                        mBoundary.InitializeProperties();
                        mBoundary.SetUnRegisterDocument(Document);
                        mBoundary.setDocumentDefaults();
                        // The boundary is added to the model and then given its layer, vertices
                        // and master handle; the handle lets Update and later rebuilds find it,
                        // and lets a later rebuild delete it.
                        Document.Model.Entities.AddItem(mBoundary);
                        mBoundary.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContourBoundary.ToString());
                        mBoundary.VertexList = vertexlist;
                        mBoundary.MasterContourLineHandle = Handle;             
                    }
                }

                //Remove the relief segments that have invalid start or end points
                int i = 0;
                // Drops segments whose start or end index is past the last vertex and marks them
                // deleted in the model too, restarting the scan at 0 after each removal. With 4
                // vertices (indexes 0 to 3), a segment from 3 to 4 is removed.
                while (i < mReliefSegmentList.Count)
                {
                    if (mReliefSegmentList[i].BaseVertexPointIndexStart >= mVertexList.Count || 
                        mReliefSegmentList[i].BaseVertexPointIndexEnd >= mVertexList.Count)
                    {
                        mReliefSegmentList[i].Deleted = true;
                        mReliefSegmentList.RemoveAt(i);
                        i = 0;
                    }
                    else
                    {
                        i++;
                    }
                }

                //Align the Segments into the correct order.
                List<bpEDCalcContourLineReliefSegment> tempList = new List<bpEDCalcContourLineReliefSegment>();
                // Reorders segments by start index. Each pass moves the first segment whose start
                // equals the counter into tempList, and the counter advances whether or not one
                // matched, so gaps are skipped. Starts 2, 0, 1 come out as 0, 1, 2.
                int nextSegmentIndex = 0;
                while (mReliefSegmentList.Count > 0)
                {
                    bpEDCalcContourLineReliefSegment foundSeg = null;
                    foreach (bpEDCalcContourLineReliefSegment mReliefSegment in mReliefSegmentList)
                    {
                        if (mReliefSegment.BaseVertexPointIndexStart == nextSegmentIndex)
                        {
                            foundSeg = mReliefSegment;
                            break;
                        }
                    }
                    if (foundSeg != null)
                    {
                        tempList.Add(foundSeg);
                        mReliefSegmentList.Remove(foundSeg);
                    }
                    nextSegmentIndex += 1;
                }
                // Set the relief segment list to the correct order.
                mReliefSegmentList = tempList;


                // For each vertex pair (i, i+1) a matching segment is reused or a new one is
                // created; 4 vertices give pairs 0-1, 1-2 and 2-3. New segments are appended after
                // the existing ones.
                for (i = 0; i < VertexList.Count - 1; i++)
                {
                    //Find or Create a Relief Segment
                    bool createRelief = false;
                    bpEDCalcContourLineReliefSegment mReliefSegment;
                    foreach (bpEDCalcContourLineReliefSegment mReliefSegmentLoop in mReliefSegmentList)
                    {
                        mReliefSegment = mReliefSegmentLoop;
                        if (mReliefSegment.BaseVertexPointIndexStart == i &&
                            mReliefSegment.BaseVertexPointIndexEnd == i + 1)
                        {
                            // createRelief is set when a matching segment already exists, so the
                            // block below runs only when none matched.
                            createRelief = true;
                            break;
                        }
                    }
                    if (createRelief == false)
                    {
                        mReliefSegment = new bpEDCalcContourLineReliefSegment();
                        mReliefSegment.InitializeProperties();
                        mReliefSegment.SetUnRegisterDocument(Document);
                        mReliefSegment.setDocumentDefaults();
                        Document.Model.Entities.AddItem(mReliefSegment);
                        mReliefSegment.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                        mReliefSegment.BaseVertexPointIndexStart = i;
                        mReliefSegment.BaseVertexPointIndexEnd = i + 1;
                        mReliefSegment.MasterContourLineHandle = Handle;
                        // Only a segment created while the list is still empty gets the
                        // controlling flag; once it is added, the count is no longer zero.
                        if (mReliefSegmentList.Count == 0)
                        {
                            // If we havent assigned any yet then set our first as the controlling relief.
                            // It will be reapplied properly in the dialog.
                            // etc if you move to another contour shot this will become the controlling relief any you wish 
                            // to apply it back to this shot.
                            mReliefSegment.IsControllingRelief = true;
                        }
                        mReliefSegmentList.Add(mReliefSegment);
                    }                    
                }

                i = 0;
                // Drops bisectors at vertex 0 or past the last vertex, restarting the scan after
                // each removal; with 4 vertices only indexes 1 to 3 survive.
                while (i < mBiSectorList.Count)
                {
                    if (mBiSectorList[i].BaseVertexPointIndex < 1 ||
                        mBiSectorList[i].BaseVertexPointIndex >= mVertexList.Count)
                    {
                        mBiSectorList[i].Deleted = true;
                        mBiSectorList.RemoveAt(i);
                        i = 0;
                    }
                    else
                    {
                        i++;
                    }
                }

                // Interior vertices 1 to Count-2 each get a bisector: the first existing one at
                // that index has its positions recalculated, and a new one is created when none
                // exists. With 4 vertices that means vertices 1 and 2.
                for (i = 1; i < VertexList.Count - 1; i++)
                {
                    //Find or Create a BiSector
                    bool createBiSector = false;
                    bpEDCalcContourLineBiSector mBiSector;
                    foreach (bpEDCalcContourLineBiSector mBiSectorLoop in mBiSectorList)
                    {
                        mBiSector = mBiSectorLoop;
                        if (mBiSector.BaseVertexPointIndex == i)
                        {
                            // Only the first match is recalculated; further bisectors at the same
                            // index are left as they are.
                            if (createBiSector == false)
                            {
                                // Done as a secondary check - this could have got left over bisectors that
                                // shouldnt be there.
                                createBiSector = true;
                                mBiSector.CalculatePositions();
                            }
                        }
                    }
                    if (createBiSector == false)
                    {
                        mBiSector = new bpEDCalcContourLineBiSector();
                        mBiSector.InitializeProperties();
                        mBiSector.SetUnRegisterDocument(Document);
                        mBiSector.setDocumentDefaults();
                        Document.Model.Entities.AddItem(mBiSector);
                        mBiSector.Layer = this.Document.Layers.FindName(classLayers.eDefaultLayer.ElectronicTimingContour.ToString());
                        mBiSector.BaseVertexPointIndex = i;
                        mBiSector.MasterContourLineHandle = Handle;
                        mBiSectorList.Add(mBiSector);
                        mBiSector.CalculatePositions();
                    }
                }

                //Make sure we calculate all the properties of the Contour (forced)
                if (mReliefSegmentList != null)
                {
                    // Every segment is force-updated before the relief values are propagated
                    // below.
                    foreach (bpEDCalcContourLineReliefSegment reliefSegment in mReliefSegmentList)
                    {
                        reliefSegment.ForceUpdate();
                    }
                }   

                //Now we have to calculate the relative relief values...
                CalculateContourSegmentReliefValues();
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
            
            // The refresh and z-order adjustment run after undo recording is re-enabled.
            Update();
            classHelperFunctions.ReAdjustZOrder(Document);
        }

        /// <summary>
        /// Relief values flow outward from the first segment flagged IsControllingRelief, whose own
        /// value is left unchanged. Segments before it are computed from their right neighbour and
        /// segments after it from their left neighbour, each through the bisector at the shared
        /// vertex. When no segment is flagged, controlSegment stays -1, the downward pass does
        /// nothing and the upward pass starts at index 0.
        /// </summary>
        public void CalculateContourSegmentReliefValues()
        {
            Document.UndoHistory.PushEnable(false);
            try
            {
                // First thing - find our controlling relief
                int controlSegment = -1;
                for (int i = 0; i < mReliefSegmentList.Count; i++)
                {
                    bpEDCalcContourLineReliefSegment mReliefSegment = mReliefSegmentList[i];
                    if (mReliefSegment.IsControllingRelief)
                    {
                        controlSegment = i;
                        break;
                    }
                }

                //Step down from the controlling relief calculating all the values back through the chain.
                for (int i = controlSegment - 1; i >= 0; --i)
                {
                    // Segment i ends at the vertex it shares with segment i+1, whose value is
                    // already set.
                    int vertexIndex = mReliefSegmentList[i].BaseVertexPointIndexEnd;
                    //Now find the relevant bisector at this vertex:
                    bpEDCalcContourLineBiSector biSector = null;
                    foreach (bpEDCalcContourLineBiSector mBiSectorLoop in mBiSectorList)
                    {
                        bpEDCalcContourLineBiSector mBiSector = mBiSectorLoop;
                        if (mBiSector.BaseVertexPointIndex == vertexIndex)
                        {
                            biSector = mBiSector;
                            break;
                        }
                    }
                    // When no bisector sits at the shared vertex the segment keeps its previous
                    // value, and the next segment down is then computed from that unchanged value.
                    if (biSector != null)
                    {
                        //Calc to base = Sin(Angle2)/Sin(Angle1)
                        double calc = Math.Sin(biSector.Angle2) / Math.Sin(biSector.Angle1);
                        double work = mReliefSegmentList[i + 1].ReliefValue * calc;
                        // Results are held to the range 0 to ED_RELIEF_VALUE_MAXIMUM.
                        if (work < 0)
                        {
                            work = 0;
                        }
                        if (work > ED_RELIEF_VALUE_MAXIMUM)
                        {
                            work = ED_RELIEF_VALUE_MAXIMUM;
                        }
                        mReliefSegmentList[i].ReliefValue = work;
                    }

                }

                //Step up from the controlling relief calculating all the values back through the chain.
                for (int i = controlSegment + 1; i < mReliefSegmentList.Count; ++i)
                {
                    // Segment i starts at the vertex it shares with segment i-1.
                    int vertexIndex = mReliefSegmentList[i].BaseVertexPointIndexStart;
                    //Now find the relevant bisector at this vertex:
                    bpEDCalcContourLineBiSector biSector = null;
                    foreach (bpEDCalcContourLineBiSector mBiSectorLoop in mBiSectorList)
                    {
                        bpEDCalcContourLineBiSector mBiSector = mBiSectorLoop;
                        if (mBiSector.BaseVertexPointIndex == vertexIndex)
                        {
                            biSector = mBiSector;
                            break;
                        }
                    }
                    if (biSector != null)
                    {
                        //Calc to base = Sin(Angle1)/Sin(Angle2)
                        double calc = Math.Sin(biSector.Angle1) / Math.Sin(biSector.Angle2);
                        double work = mReliefSegmentList[i - 1].ReliefValue * calc;
                        if (work < 0)
                        {
                            work = 0;
                        }
                        if (work > ED_RELIEF_VALUE_MAXIMUM)
                        {
                            work = ED_RELIEF_VALUE_MAXIMUM;
                        }
                        mReliefSegmentList[i].ReliefValue = work;
                    }

                }
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// After the base refresh, a missing boundary reference is looked up by master handle among
        /// non-deleted model figures; the loop does not stop at a match, so the last match wins.
        /// Every bisector and relief segment is then refreshed, but the lists are not rebuilt here.
        /// </summary>
        public override void Update()
        {
            base.Update();

            if (mBoundary == null)
            {
                if (Document != null)
                {
                    foreach (vdFigure fig in Document.Model.Entities)
                    {
                        if (!fig.Deleted)
                        {
                            if ((fig) is bpEDCalcContourLineBoundary)
                            {
                                if ((fig as bpEDCalcContourLineBoundary).MasterContourLineHandle == Handle)
                                {
                                    mBoundary = fig as bpEDCalcContourLineBoundary;
                                }
                            }
                        }
                    }
                }
            }

            if (mBiSectorList != null)
            {
                foreach (bpEDCalcContourLineBiSector biSector in mBiSectorList)
                {
                    biSector.Update();
                }
            }
            if (mReliefSegmentList != null)
            {
                foreach (bpEDCalcContourLineReliefSegment reliefSegment in mReliefSegmentList)
                {
                    reliefSegment.Update();
                }
            }
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            // Only the vertex list is taken from the source line, through Clone; the child lists
            // and the boundary are not copied.
            bpEDCalcContourLine from = _from as bpEDCalcContourLine;
            if (from == null) return;

            mVertexList = (Vertexes)from.VertexList.Clone();
        }

        public override void Transformby(Matrix mat)
        {
            // An identity matrix returns before anything is passed to the base transform.
            if (mat.IsUnitMatrix()) return;
            Matrix tmpECS = ECSMatrix * mat;
            MatrixProperties props = tmpECS.Properties;

            base.Transformby(mat);
        }

        /// <summary>
        /// One grip per vertex in vertex order, so grip indexes given to MoveGripPointsAt are
        /// vertex indexes.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints gpnts = new gPoints();
            foreach (Vertex vrtx in VertexList)
            {
                gpnts.Add(vrtx.AsgPoint());
            }

            return gpnts;
        }
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // Returns without change when no grips are given or the offset is zero on all three
            // axes.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0)) return;
            Matrix mat = new Matrix();
            mat.TranslateMatrix(dx, dy, dz);

            //return back to wcs
            gPoints gpnts = GetGripPoints();

            // Each selected vertex is replaced by a new Vertex at its point plus the offset; an
            // index listed twice moves twice.
            foreach (int i in Indexes) 
            {
                VertexList[i] = new Vertex(VertexList[i].AsgPoint() + new gPoint(dx, dy, dz));
            }
            ECSMatrix.GetInvertion().Transform(gpnts);
            Transformby(mat);
            Update();
        }

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // A deleted line depends on no table; otherwise the base class decides.
            if (Deleted)
                return false;
            else if (base.IsTableObjectDependOn(table))
                return true;
            else
                return false;
        }
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early once a search for a specific object has already found it; deleted lines
            // add no dependencies.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
            if (Deleted)
                return;

            base.GetTableDependecies(args);
        }

        //DLL extensions
        public void RemoveRelatedObjects(vdDocument doc)
        {
            // Marks every child and the boundary deleted; the references stay in the lists and in
            // mBoundary, and the line itself is not deleted here.
            if (mBiSectorList != null)
            {
                foreach (bpEDCalcContourLineBiSector biSector in mBiSectorList)
                {
                    biSector.Deleted = true;
                }
            }
            if (mReliefSegmentList != null)
            {
                foreach (bpEDCalcContourLineReliefSegment reliefSegment in mReliefSegmentList)
                {
                    reliefSegment.Deleted = true;
                }
            }
            if (mBoundary != null)
            {
                mBoundary.Deleted = true;
            }
        }

        /// <summary>
        /// Down becomes Up and every other direction becomes Down; no Update is called here.
        /// </summary>
        public void SwapContourReliefDirections()
        {
            if (mReliefSegmentList != null)
            {
                foreach (bpEDCalcContourLineReliefSegment reliefSegment in mReliefSegmentList)
                {
                    if (reliefSegment.ReliefDirection == bpEDCalcContourLineReliefSegment.eReliefDirection.Down)
                    {
                        reliefSegment.ReliefDirection = bpEDCalcContourLineReliefSegment.eReliefDirection.Up;
                    }
                    else
                    {
                        reliefSegment.ReliefDirection = bpEDCalcContourLineReliefSegment.eReliefDirection.Down;
                    }
                }
            }
        }

        /// <summary>
        /// Copies this line's visibility to every bisector, every relief segment and the boundary,
        /// so hiding the line hides its children.
        /// </summary>
        protected override void SetRelatedEntitiesProperties()
        {
            foreach (bpEDCalcContourLineBiSector biSector in mBiSectorList)
            {
                biSector.visibility = visibility;
            }
            foreach (bpEDCalcContourLineReliefSegment reliefSegment in mReliefSegmentList)
            {
                reliefSegment.visibility = visibility;
            }
            if (mBoundary != null)
            {
                mBoundary.visibility = visibility;
            }
        }
        #region Explode
        //vdPrimary Methods

        //Explode this entity to a vdEntities object
        //No Deletion occure, returns a new vdEntities object without registering entities to the current vdDocument
        public override vdEntities Explode()
        {
            // The returned collection is always empty; the undo push and pop enclose no changes.
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);

            if (Document != null)
                Document.UndoHistory.PushEnable(false);
            //no history is needed
            if (Document != null)
                Document.UndoHistory.PopEnable();
            return entities;
        }
        #endregion
    }
}
