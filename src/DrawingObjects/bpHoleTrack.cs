/*
 * Defines a VectorDraw custom shape that draws a track line from a linked blast hole's origin to
 * its toe point and keeps its own position on that hole. Only a handle to the hole is stored and
 * serialized. Update looks up the bpHole object from that handle when nothing is cached, then
 * copies the hole's origin into the shape's origin with undo recording suspended. ForceHoleUpdate
 * clears the cached hole so the next lookup reads the handle again. Explode builds the visible
 * vdLine only when the layer is not frozen, document settings enable hole tracks and a hole has
 * been found. Most overrides hide inherited properties from the property grid or pin rotation and
 * scale.
 */
using BLASTPlanSystem.Globals;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpHoleTrack : vdShape, IvdProxyFigure
    {
        /// <summary>
        /// Handle of the bpHole this track follows, and the only hole link that is persisted; it is
        /// set through HoleHandle or by DeSerialize.
        /// </summary>
        vdHandle mHoleHandle = null;
        /// <summary>
        /// Hatch settings with a solid black fill; InitializeProperties clears them, and the
        /// dependency methods below check for null before using them.
        /// </summary>
        vdHatchProperties mhatchprops = null;
        /// <summary>
        /// Cached hole found from mHoleHandle; Update fills it on the first successful lookup and
        /// keeps it until ForceHoleUpdate clears it, and Explode draws nothing while it is null.
        /// </summary>
        bpHole mHole = null;

        #region Constructor/Destructor
        public bpHoleTrack()
            : base()
        {
            mhatchprops = new vdHatchProperties();
            mhatchprops.SetUnRegisterDocument(Document);
            mhatchprops.FillMode = VectorDraw.Professional.Constants.VdConstFill.vdFillModeSolid;
            mhatchprops.FillColor = new vdColor(System.Drawing.Color.Black);
        }
        ~bpHoleTrack()
        {
        }
        #endregion

        #region Overrides

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        public override bool Deleted
        {
            get
            {
                return base.Deleted;
            }
            set
            {
                base.Deleted = value;
            }
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        /// <summary>
        /// Rotation always reads 0 and ignores writes, so the track cannot be turned away from the
        /// hole-to-toe line it draws.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override double Rotation
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Scale is fixed at 1,1,1 and writes are ignored, so the track keeps the hole's true size.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Vector Scales
        {
            get
            {
                return new Vector(1.0, 1.0, 1.0);
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            set
            {
                //prevent undo history recording when changing this item
                Document.UndoHistory.PushEnable(false);
                // The try/finally makes PopEnable always match the PushEnable above, even if the
                // base setter throws, so undo recording is never left switched off.
                try
                {
                    base.Origin = value;
                }
                finally
                {
                    Document.UndoHistory.PopEnable();
                }
            }
        }

        /// <summary>
        /// Assigning a new handle does not clear the cached mHole; call ForceHoleUpdate afterwards
        /// so the track follows the new hole.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public vdHandle HoleHandle
        {
            get
            {
                return mHoleHandle;
            }
            set
            {
                mHoleHandle = value;
            }
        }

        /// <summary>
        /// Read-only here, yet Explode still copies this color onto the generated line.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new vdColor PenColor
        {
            get
            {
                return base.PenColor;
            }
        }

        [System.ComponentModel.Browsable(false)]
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

        [System.ComponentModel.Browsable(false)]
        public new vdHandle Handle
        {
            get
            {
                return base.Handle;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public new bool HighLight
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

        [System.ComponentModel.Browsable(false)]
        public new vdLayer Layer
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

        [System.ComponentModel.Browsable(false)]
        public new vdLineType LineType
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

        [System.ComponentModel.Browsable(false)]
        public new double LineTypeScale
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

        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Professional.Constants.VdConstLineWeight LineWeight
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

        [System.ComponentModel.Browsable(false)]
        public new double PenWidth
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

        [System.ComponentModel.Browsable(false)]
        public new string URL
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

        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum visibility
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

        [System.ComponentModel.Browsable(false)]
        public new string ToolTip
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

        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Render.Draw3DFlagEnum Draw3DFlag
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

        [System.ComponentModel.Browsable(false)]
        public new byte FadeEffect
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

        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Professional.vdPrimaries.vdFigure.TransparencyMethodEnum TransparencyMethod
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

        [System.ComponentModel.Browsable(false)]
        public new VectorDraw.Professional.vdCollections.vdXProperties XProperties
        {
            get
            {
                return base.XProperties;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public new string Label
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

        #region Serialization
        /// <summary>
        /// Writes the base fields, then the hole handle under "HoleHandle", which must match the
        /// name DeSerialize checks; mHole is not saved and is found again from the handle in
        /// Update.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mHoleHandle, "HoleHandle");
        }

        /// <summary>
        /// The base class gets the first chance at each field; true means the field was used, and
        /// false leaves an unknown name to the caller.
        /// </summary>
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "HoleHandle")
                mHoleHandle = (vdHandle)value;
            else
                return false;
            return true;
        }
        #endregion

        #region Virtual methods

        /// <summary>
        /// The hatch settings are cleared before base initialization; both dependency methods skip
        /// a null hatch, so this is safe for them.
        /// </summary>
        public override void InitializeProperties()
        {
            mhatchprops = null;
            base.InitializeProperties();
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
        }

        /// <summary>
        /// Transforms this entity by the given matrix
        /// </summary>
        /// <param name="mat">input matrix</param>
        public override void Transformby(Matrix mat)
        {
            // An identity matrix would change nothing, so the base transform is skipped.
            if (mat.IsUnitMatrix())
                return;
            base.Transformby(mat);////transform the object
        }

        /// <summary>
        /// Returns one grip at the local origin (0,0,0) moved into world space; for example, if the
        /// ECS places the origin at (10,5,0), the single grip is (10,5,0).
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints gps = new gPoints();
            gPoint p = new gPoint();
            gps.Add(p);
            this.ECSMatrix.Transform(gps);
            base.RaiseOnGetGripPoints(gps);
            return gps;
        }

        /// <summary>
        /// Because there is only one grip, any non-empty index list moves the whole shape by
        /// (dx,dy,dz); an empty list or a zero offset returns without changes.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
                return;
            Matrix mat = new Matrix();
            mat.TranslateMatrix(dx, dy, dz);
            VectorDraw.Geometry.gPoints gps = GetGripPoints();
            this.ECSMatrix.GetInvertion().Transform(gps);
            Transformby(mat);
            base.RaiseOnMoveGripPointsAt(Indexes, dx, dy, dz);
            // While the grip-move command is active, Update does not copy the hole's origin, so
            // the dragged position stays; a later Update after the command ends copies the hole
            // origin back.
            this.Update();
        }

        /// <summary>
        /// A deleted track reports no dependency; otherwise it depends on a table object if either
        /// the base entity or the hatch settings use it.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted)
                return false;
            if (base.IsTableObjectDependOn(table))
                return true;
            if (mhatchprops != null && mhatchprops.IsTableObjectDependOn(table))
                return true;

            return false;
        }

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            // Stops early once a search for one object has already found it.
            if (args.BreakOnObject != null && args.IsObjectFound)
                return;
          
            // Deleted tracks add no dependencies.
            if (Deleted)
                return;
            base.GetTableDependecies(args);
            if (mhatchprops != null)
            {
                mhatchprops.GetTableDependecies(args);
            }
        }

        public override void FillShapeEntities(ref vdEntities entities)
        {
            Document.UndoHistory.PushEnable(false);
            try
            {
            }
            finally
            {
                Document.UndoHistory.PopEnable();
            }
        }

        /// <summary>
        /// The base update runs first; after that, the shape's origin is set from the hole.
        /// </summary>
        public override void Update()
        {
            base.Update();
            // The origin is not synced during a grip-move command, so the user's drag is not
            // overwritten mid-command.
            if (Document != null && !(Document.ActionLayout.OverAllActiveAction is VectorDraw.Professional.ActionUtilities.CmdMoveGripPoints))
            {
                // The lookup runs only when nothing is cached and accepts only a bpHole; if none
                // is found, mHole stays null and the next Update tries again.
                if (mHole == null)
                    mHole = (bpHole)Document.FindFromHandle(mHoleHandle, typeof(bpHole));
                if (mHole != null)
                {
                    Document.UndoHistory.PushEnable(false);
                    try
                    {
                        // Copies the coordinates into the existing origin point instead of calling
                        // the Origin setter, with undo recording off so that following the hole
                        // adds no undo steps.
                        Origin.CopyFrom(mHole.Origin);
                    }
                    finally
                    {
                        Document.UndoHistory.PopEnable();
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the cache makes the following Update look the hole up again from the current
        /// HoleHandle.
        /// </summary>
        public void ForceHoleUpdate()
        {
            mHole = null;
            this.Update();
        }

        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            // The result collection is linked to this document without being registered as a
            // document object.
            entities.SetUnRegisterDocument(Document);
            if (Document != null)
                Document.UndoHistory.PushEnable(false);
            // A frozen layer yields an empty collection, so nothing is drawn.
            if (!Layer.Frozen)
            {
                bpDocumentSettings settings = bpDocumentSettings.GetDocumentSettingsObject(Document);
                // Both conditions must hold: the document setting turns tracks on, and mHole must
                // already have been found by Update.
                if (settings.HoleTracksVisible && mHole != null)
                {
                    vdLine line = new vdLine();
                    // The line takes this shape's layer, line type and other properties before its
                    // end points are set.
                    line.MatchProperties(this, Document);
                    entities.AddItem(line);
                    // The line runs from the hole's collar origin to its toe point.
                    line.StartPoint.CopyFrom(mHole.Origin);
                    line.EndPoint.CopyFrom(mHole.HoleToePoint);
                    // The pen color is copied again after MatchProperties so the line uses this
                    // track's color.
                    line.PenColor.CopyFrom(PenColor);
                }
            }
            if (Document != null)
                Document.UndoHistory.PopEnable();
            return entities;
        }
        #endregion
    }
}
