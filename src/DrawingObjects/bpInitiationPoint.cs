#region Application
//*********************************************************************
//******  Initiation Point                                      *******
//******                                                    *******
//******  Version: 1.0                                      *******
//******  Date:30-01-2015                                   *******
//********************************************************************
#endregion
#region Using directives
using System;
using System.Linq;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using System.Drawing;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Constants;
using System.Windows.Forms;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Actions;
#endregion
namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// Draws an initiation point marker attached to a hole. Only the hole's handle is stored and
    /// serialized. The bpHole is looked up lazily in Update, and the point's Origin is copied from
    /// the hole's centre. The marker is a filled five-sided shape with two "IP" labels, built below
    /// the hole in local coordinates relative to Origin.
    /// </summary>
    public class bpInitiationPoint :vdShape, IvdProxyFigure
    {
        #region Definitions
        /// <summary>
        /// This is the persisted link to the hole. mHole is only a runtime cache resolved from it.
        /// </summary>
        vdHandle mHoleHandle = null;
        int mDelayOffset = 0;
        /// <summary>
        /// A single hatch object is shared by every polyline this point builds.
        /// ObjectFigureEntitiesFill overwrites its fill colour on each build.
        /// </summary>
        vdHatchProperties mHatchPropertiesIPPolyFill= null;
        /// <summary>
        /// The cached hole is not serialized. It stays null until Update finds it from mHoleHandle,
        /// and ForceHoleUpdate clears it to force a new lookup.
        /// </summary>
        bpHole mHole = null;
        #endregion
        //
        //=================================================================================================
        //
        public bpInitiationPoint()
        {
            mHatchPropertiesIPPolyFill = new vdHatchProperties();
            mHatchPropertiesIPPolyFill.SetUnRegisterDocument(Document);
            // Starts as a solid black fill. The drawing code later sets the fill to white with the
            // foreground flag.
            mHatchPropertiesIPPolyFill.FillMode = VdConstFill.VdFillModeSolid;
            var colour = new VectorDraw.Professional.vdObjects.vdColor(Color.Black);
            mHatchPropertiesIPPolyFill.FillColor = colour;
        }
        //
        //=================================================================================================
        //
        ~bpInitiationPoint()
        {
        }
        //
        //=================================================================================================
        //
        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }
        #region Properties
        // ===============================================
        // Most of these properties are hidden if they are not used
        public override bool Deleted
        {
            get { return base.Deleted; }
            set { base.Deleted = value; }
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }
        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            // Rotation always reads 0 and writes are ignored, so the marker can't be rotated.
            get { return 0; }
            set { }
        }
        [System.ComponentModel.Browsable(false)]
        public override Vector Scales
        {
            // Scales are fixed at (1, 1, 1) and the setter is ignored, so the marker size comes
            // only from the hole radii and global scale factors.
            get { return new Vector(1, 1, 1); }
            set { }
        }
        [System.ComponentModel.Browsable(false)]
        public new gPoint Origin
        {
            get { return base.Origin; }
            set { base.Origin = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdColor PenColor
        {
            // PenColor is read-only here. Colour is the property that copies a new value in and
            // triggers a redraw.
            get { return base.PenColor; }
        }
        [System.ComponentModel.Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdHandle Handle
        {
            get { return base.Handle; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set { base.visibility = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Professional.vdCollections.vdXProperties XProperties
        {
            get { return base.XProperties; }
        }
        [System.ComponentModel.Browsable(false)]
        public new string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }
        #endregion
        //
        //=================================================================================================
        //
        #region Add/Set Delete Properties
        //
        //=================================================================================================
        //
        #region Colour
        /// <summary>
        /// Colour of the initiation point
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdColor Colour
        {
            // The getter returns the pen colour object itself. Changes made through it alter the
            // pen directly, with no modify notification or redraw.
            get { return PenColor;
                }
            set
            {
                // CopyFrom keeps the existing PenColor instance and copies the values into it.
                // After that come the modify notification, the Update and the redraw, which needs
                // a non-null Document.
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                Update();
                Document.Redraw(false);
                }
        }
        #endregion
        #region HoleHandle
        /// <summary>
        /// Handle of the hole the initiation point belongs to 
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdHandle HoleHandle
        {
            get { return mHoleHandle; }
            set
            {
                // History is recorded before the field changes, so undo can restore the previous
                // handle.
                AddHistory("HoleHandle", value);
                // The cached mHole is not cleared here. Update looks the hole up again only while
                // mHole is null, so a point whose hole is already resolved keeps following that
                // hole until ForceHoleUpdate runs.
                mHoleHandle = value; 
                RaiseOnAfterModify("HoleHandle");
                Update();
                Document.Redraw(false);
            }
        }
        /// <summary>
        /// Hole the initiation point belongs to
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bpHole Hole
        {
            get 
            {
                return mHole;
            }
            set
            {
                // Only the cache is set. HoleHandle, which is what gets saved, is left unchanged.
                mHole =value  ;
            }
            }
        #endregion
        //
        //=================================================================================================
        //
        #region DelayOffset
        public int DelayOffset
        {
            get { return mDelayOffset; }
            set
            {
                // The equality check skips the history entry and the blast set refresh when the
                // value doesn't change. When it does change, the blast sets are rebuilt from the
                // document.
                if (mDelayOffset != value)
                {
                    AddHistory("DelayOffset", value);
                    mDelayOffset = value;

                    //Update all other initiation point that belongs to the same blastset
                       Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(Globals.ActiveDocumentSettings.DocumentSettings.Document);
                }
            }
        }
        #endregion
        #endregion
        //
        //=================================================================================================
        //
        #region Loading/Saving
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            // The field names written here must match the names tested in DeSerialize.
            serializer.Serialize(mHoleHandle, "HoleHandle");
            serializer.Serialize(mDelayOffset, "DelayOffset");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are tried first. A true result means the base class consumed the field.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "HoleHandle")
                mHoleHandle = (vdHandle)value;
            else if (fieldname == "DelayOffset")
                mDelayOffset = (int)value;
            else
                return false;
            // Unknown field names return false so the caller knows they were not handled. mHole is
            // not restored here; Update resolves it again from the handle.
            return true;
        }
        #endregion
        //
        //=================================================================================================
        //
        #region Override functions
        public override void FillShapeEntities(ref vdEntities entities)
        {
            // Undo recording is switched off while the temporary polyline and texts are built.
            // PopEnable in the finally block keeps the enable stack balanced if the fill throws.
            Document.UndoHistory.PushEnable(false);
            try
            {
                this.ObjectFigureEntitiesFill(ref entities);
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }

        }
        //
        //=================================================================================================
        //
        public override void InitializeProperties()
        {
            base.InitializeProperties();
        }
        //
        //=================================================================================================
        //
        public override void Update()
        {
            // The base Update runs first, then the hole is resolved and the origin is snapped.
            base.Update();
            if (Document != null)
            {
                // The lookup and snap are skipped while the move-grip-points command is active.
                // This lets MovePointDuringGripMove place the point freely during a drag without
                // being pulled back to the hole.
                if (!(Document.ActionLayout.OverAllActiveAction is CmdMoveGripPoints))
                {
                    if (mHole == null)
                    {
                        // If the lookup yields no hole, mHole stays null, the origin is left as it
                        // was, and the next Update tries again.
                        mHole = (bpHole)Document.FindFromHandle(mHoleHandle, typeof(bpHole));
                    }
                    if (mHole != null)
                    {
                        // Copies the hole centre into the existing Origin. The drawn geometry is
                        // relative to this point, and Explode translates by it.
                        Origin.CopyFrom(mHole.Origin);
                    }

                }
            }
        }
        //
        //=================================================================================================
        //
        public void ForceHoleUpdate()
        {
            mHole = null;
            // With the cache cleared, Update does a fresh lookup from the current HoleHandle.
            Update();
        }
        
        //
        //=================================================================================================
        //
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpInitiationPoint from = _from as bpInitiationPoint;
            if (from == null) return;
            // Assigning through the setter also records history, calls Update and redraws. Nothing
            // is copied when the source is not a bpInitiationPoint.
            HoleHandle = from.HoleHandle;

        }
        //
        //=================================================================================================
        //
        public override void Transformby(Matrix mat)
        {
            base.Transformby(mat);
        }
        //
        //=================================================================================================
        //
        public override gPoints GetGripPoints()
        {
            var gripPoints = new gPoints();
            // There is one grip at local (0,0,0). After the ECS transform it lands at the point's
            // Origin, which is the hole centre.
            gPoint point = new gPoint();
            gripPoints.Add(point);
            ECSMatrix.Transform(gripPoints);
            RaiseOnGetGripPoints(gripPoints);
             return gripPoints;
        }
        //
        //=================================================================================================
        //
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
        }
        //
        //=================================================================================================
        //
        public void MovePointDuringGripMove(gPoint newPoint)
        {

                // The point is cloned so that later changes to the caller's point do not move this
                // one. base.Update is called instead of this.Update, so the hole snap is skipped.
                Origin = (gPoint)newPoint.Clone();
                base.Update();
                Document.ActionDrawFigure(this);
          
        }
        //
        //=================================================================================================
        //
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            // Deleted points report no table dependency. The shared hatch properties are checked
            // as well as the base figure.
            if (Deleted)
                return false;
            if (base.IsTableObjectDependOn(table))
                return true;
            if (mHatchPropertiesIPPolyFill != null)
                if (mHatchPropertiesIPPolyFill.IsTableObjectDependOn(table))
                    return true;

            return false;
        }
        //
        //=================================================================================================
        //
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // When a search for one specific object has already found it, the walk stops early.
            if (args.BreakOnObject != null)
                if (args.IsObjectFound)
                    return;
            if (Deleted)
                return;

            base.GetTableDependecies(args);

            if (mHatchPropertiesIPPolyFill != null)
            {
                mHatchPropertiesIPPolyFill.GetTableDependecies(args);
            }
        }
        #endregion
        //
        //=================================================================================================
        //
        #region Functions
        //
        //=================================================================================================
        //
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            //      Always draw a TL as a polygon
            if (mHole != null)
            {
                // Nothing is added when the hole is not visible, so the marker is hidden together
                // with its hole.
                if (mHole.visibility == vdFigure.VisibilityEnum.Visible)
                {
                    Globals.bpDocumentSettings ds = Globals.bpDocumentSettings.GetDocumentSettingsObject(Document);
                    // The marker is square, with a size based on the document's largest hole
                    // diameter. For example, a largest radius of 0.1 and a scale factor of 1.5
                    // give a width and height of 0.3.
                    double width = ds.LargestHoleRadius * 2 * Globals.GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor ;
                    double height = ds.LargestHoleRadius * 2 * Globals.GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor ;
                    // Coordinates are local to Origin, the hole centre, so (0,0) is the middle of
                    // the hole.
                    double posX = 0;
                    double posY = 0;
                    //              
                    //Get correct Y position depending on hole state
                    posY = 0;
                    //
                    this.PenColor.SystemColor = Color.White;
                    this.PenColor.IsForGround = true;
                    Color BackColor = this.Document.ActiveLayOut.BkColorEx;
                    if (mHole != null)
                    {
                        // Dummy holes use the document's largest radius instead of their own when
                        // placing the marker under the hole.
                        if (!mHole.IsDummyHole)
                        {
                            // posY moves down by the scaled drawn radius so the apex touches the
                            // bottom of the hole symbol. For example, a radius of 0.05 and a
                            // HoleRadiusScaleFactor of 2 give posY = -0.1 for Normal. Timing
                            // states not listed here leave posY at 0.
                            switch (mHole.TimingState)
                            {
                                case eHoleTimingState.Normal:
                                    posY -= mHole.Radius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                                    break;
                                case eHoleTimingState.Surface:
                                    posY -= mHole.Radius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor* Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                                    break;
                                case eHoleTimingState.Hole:
                                case eHoleTimingState.HoleAfterFire:
                                    //If we are showing the full blast surface then hole fires are to be dispaly as the full hole but if not then display them as the toe circle
                                    if (Globals.GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == Globals.GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                                    {
                                        // In toe-circle mode, the surface factor is used when
                                        // GetLayerFrozenState returns false for the HoleTracks
                                        // layer. The hole factor is used otherwise.
                                        if (!Misc.classHelperFunctions.GetLayerFrozenState(Document,Globals.classLayers.eDefaultLayer.HoleTracks))
                                        {
                                            posY -= mHole.Radius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * Globals.GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                                        }
                                        else
                                        {
                                            posY -= mHole.Radius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                        }
                                    }
                                    else
                                    {
                                        // Any other fired display type always uses the hole scale
                                        // factor.
                                        posY -= mHole.Radius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * Globals.GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            posY -= ds.LargestHoleRadius * Globals.GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor ; 
                        }

                        vdPolyline mTLShape = new vdPolyline();
                        mTLShape.MatchProperties(this, Document);


                        // The polyline is added before its vertices are filled. The collection
                        // holds the same instance, so the vertices added next still appear.
                        entities.AddItem(mTLShape);
                    
                        // The six vertices close a pentagon that points up at the hole. With width
                        // = height = 0.3 and posY = -0.1, the apex is at (0, -0.1), the shoulders
                        // at (±0.15, -0.25) and the base at (±0.15, -0.55).
                        mTLShape.VertexList.Add(new gPoint(posX, posY));
                        mTLShape.VertexList.Add(new gPoint(posX - (width / 2), posY - (height / 2)));
                        mTLShape.VertexList.Add(new gPoint(posX - (width / 2), posY - (height + (height / 2))));
                        mTLShape.VertexList.Add(new gPoint(posX + (width / 2), posY - (height + (height / 2))));
                        mTLShape.VertexList.Add(new gPoint(posX + (width / 2), posY - (height / 2)));
                        mTLShape.VertexList.Add(new gPoint(posX, posY));
                        mTLShape.PenColor.SystemColor = Color.White;
                        mTLShape.PenColor.IsForGround = true;
                        // The shared hatch object is assigned, so the fill colour set on the next
                        // lines changes that shared instance.
                        mTLShape.HatchProperties = mHatchPropertiesIPPolyFill;
                        mTLShape.HatchProperties.FillColor.SystemColor = Color.White;
                        mTLShape.HatchProperties.FillColor.IsForGround = true;
                        mTLShape.Layer = Document.Layers.FindName(Globals.classLayers.eDefaultLayer.Holes.ToString());

                        vdText text = new vdText();
                        text.MatchProperties(this, Document);
                        text.setDocumentDefaults();
                        entities.AddItem(text);

                        text.setDocumentDefaults();
                        text.TextString = "IP";
                        text.VerJustify = VdConstVerJust.VdTextAlignTop;
                        text.HorJustify = VdConstHorJust.VdTextAlignMid;
                        text.PenColor.SystemColor = Color.Black;
                        text.PenColor.IsBackGround = true;
                        // The text is top-aligned at posY - height, which places it inside the
                        // shape. With the example values, that is y = -0.4, between the shoulders
                        // and the base. The z value is offset by STACKED_CUSTOM_FIGURE_OFFSET.
                        text.InsertionPoint = new gPoint(posX, posY - height, Globals.GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                        // The text height is 70% of the marker height, so 0.3 gives 0.21.
                        text.Height = (height / 100) * 70;
                        text = new vdText();
                        text.MatchProperties(this, Document);
                        text.setDocumentDefaults();
                        entities.AddItem(text);

                        text.setDocumentDefaults();
                        text.TextString = "IP";
                        text.VerJustify = VdConstVerJust.VdTextAlignTop;
                        text.HorJustify = VdConstHorJust.VdTextAlignMid;
                        text.PenColor.SystemColor = Color.Black;
                        text.PenColor.IsBackGround = true;
                        // A second identical label sits at the negative z offset, so there is an
                        // "IP" label on each side of the plane.
                        text.InsertionPoint = new gPoint(posX, posY - height, -Globals.GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
                        text.Height = (height / 100) * 70;
                    }
                }

            }
        }
        #endregion
        //
        //=================================================================================================
        //
        #region Explode
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);
            // Undo recording is suspended only when a document is attached, and it is popped under
            // the same condition.
            if (Document != null)
                Document.UndoHistory.PushEnable(false);
            // A frozen layer yields an empty collection.
            if (!Layer.Frozen)
            {
                ObjectFigureEntitiesFill(ref entities);
                Matrix mat = new Matrix();
                // The entities are built in local coordinates and then translated by Origin into
                // drawing coordinates.
                mat.TranslateMatrix(Origin);
                foreach (vdFigure e in entities)
                {
                    e.Transformby(mat);
                }
            }
            if (Document != null)
                Document.UndoHistory.PopEnable();
            return entities;
        }
        #endregion
        //
        //=================================================================================================

    }
    //
    //=================================================================================================
    //
    //=================================================================================================
    //
}
