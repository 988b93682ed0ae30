/*
 * Draws a north-arrow symbol as a VectorDraw shape, made of a closed arrow outline plus an "N"
 * label, sized by its own Width and Height fields. FillShapeEntities builds the child entities
 * from a fixed unit outline scaled by those fields, with undo recording turned off while it runs.
 * Setting Width, Height or Origin calls Update. Transformby folds a matrix's XY scale into Width
 * and Height, and the grip and move methods route every drag through Transformby. Serialize and
 * DeSerialize persist the two sizes alongside the base shape's data.
 */
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using VectorDraw.Actions;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.ActionCollection;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Command;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.PropertyPages;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.ZoomActions;
using VectorDraw.Professional.vdActionsView;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace BLASTPlanSystem.DrawingObjects
{
	/// <summary>
	/// A vdShape subclass whose size lives in mWidth and mHeight rather than in Scales; most of the
	/// inherited display properties are re-exposed only to hide them from the property grid.
	/// </summary>
	public class bpNorthArrow: vdShape,IvdProxyFigure,IvdProxySerializer,IVDSerialise
	{
        /// <summary>
        /// Vertical extent factor applied to the unit outline; zero until InitializeProperties or a
        /// setter assigns it, and at zero the outline collapses onto the x axis.
        /// </summary>
        private double mHeight = 0;
        /// <summary>
        /// Horizontal extent factor applied to the unit outline; a value of 1 gives an arrow
        /// spanning x from -1 to 1.
        /// </summary>
        private double mWidth = 0;
        #region properties

        public override double Rotation
        {
            get { return base.Rotation; }
            set { base.Rotation = value; }
        }

        /// <summary>
        /// Always reports a unit scale and discards assigned values, so sizing goes through Width
        /// and Height instead of base scaling.
        /// </summary>
        [Browsable(false)]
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

        /// <summary>
        /// Marked read-only for the property grid, yet code can still assign it, and each
        /// assignment triggers Update.
        /// </summary>
        [VectorDraw.Serialize.GlobalizedCategory("PropertyCategory_Display")]
        [VectorDraw.Serialize.GlobalizedDisplayName("bpNorthArrow_Origin_Display")]
        [VectorDraw.Serialize.GlobalizedDescription("bpNorthArrow_Origin_Description")]
        [ReadOnly(true)]
        public override gPoint Origin
        {
            get { return base.Origin; }
            set { base.Origin = value; Update(); }
        }

        [Browsable(false)]
        public  double Height
        {
            get { return mHeight; }
            set { mHeight = value; Update(); }
        }

        [Browsable(false)]
        public  double Width
        {
            get { return mWidth; }
            set { mWidth = value; Update(); }
        }

        /// <summary>
        /// Read-only re-declaration of the base PenColor, hidden from the property grid;
        /// FillShapeEntities copies this color onto both child entities.
        /// </summary>
        [Browsable(false)]
        public  vdColor PenColor
        {
            get { return base.PenColor; }
        }

        [Browsable(false)]
        public override Vector ExtrusionVector
        {
            get { return base.ExtrusionVector; }
            set { base.ExtrusionVector = value; }
        }

 
        /// <summary>
        /// Unique symbol for this entity in the document creats a new one if ogject is not bound yet to document
        /// </summary>
        [Browsable(false)]
        public  vdHandle Handle
        {
            get { return base.Handle; }
        }


        /// <summary>
        /// If true primary will be drawn in dotted lines
        /// </summary>
        [Browsable(false)]
        public  bool HighLight
        {
            get { return base.HighLight; }
            set { base.HighLight = value; }
        }

        /// <summary>
        /// Figures layer
        /// </summary>
        [Browsable(false)]
        public  vdLayer Layer
        {
            get { return base.Layer; }
            set { base.Layer = value; }
        }


        /// <summary>
        /// Pattern of dashed lines
        /// </summary>
        [Browsable(false)]
        public  vdLineType LineType
        {
            get { return base.LineType; }
            set { base.LineType = value; }
        }

        /// <summary>
        /// Line type pattern scaling
        /// </summary>
        [Browsable(false)]
        public  double LineTypeScale
        {
            get { return base.LineTypeScale; }
            set { base.LineTypeScale = value; }
        }

        /// <summary>
        /// Width of the lines to be drawn with
        /// </summary>
        [Browsable(false)]
        public  VdConstLineWeight LineWeight
        {
            get { return base.LineWeight; }
            set { base.LineWeight = value; }
        }

        /// <summary>
        /// Figures line pen width, dused when outputing in hard copy
        /// </summary>
        [Browsable(false)]
        public  double PenWidth
        {
            get { return base.PenWidth; }
            set { base.PenWidth = value; }
        }
        /// <summary>
        /// any user defined string, used to get pointed to internet
        /// </summary>
        [Browsable(false)]
        public  string URL
        {
            get { return base.URL; }
            set { base.URL = value; }
        }

        /// <summary>
        /// Controls the visibility of the primary
        /// </summary>
        [Browsable(false)]
        public  vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set { base.visibility = value; }
        }

        /// <summary>
        /// Gets or Sets the primary's tool tip text
        /// </summary>
        [Browsable(false)]
        public  string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        /// <summary>
        /// 3D effect to draw with
        /// bit 1 (1 for highlighted, 0 otherwise)
        /// bit 2-4: xyz sides, 1 for highlighted, 0 otherwise
        /// bit 5-6: direction (0 top, 1 left, 2 right, 3 bottom)
        /// </summary>
        [Browsable(false)]
        public  Draw3DFlagEnum Draw3DFlag
        {
            get { return base.Draw3DFlag; }
            set { base.Draw3DFlag = value; }
        }

        /// <summary> 
        /// Primarys Fade Effect
        /// </summary>
        [Browsable(false)]
        public  byte FadeEffect
        {
            get { return base.FadeEffect; }
            set { base.FadeEffect = value; }
        }

        /// <summary>
        /// 0 to use overall transparency values, 1 to use individual pen&brush transparency values
        /// </summary>
        [Browsable(false)]
        public  vdFigure.TransparencyMethodEnum TransparencyMethod
        {
            get { return base.TransparencyMethod; }
            set { base.TransparencyMethod = value; }
        }

        /// <summary>
        /// Holds extented data attached to primary
        /// </summary>
        [Browsable(false)]
        public  vdXProperties XProperties
        {
            get { return base.XProperties; }
        }

        /// <summary>
        /// Label
        /// </summary>
        [Browsable(false)]
        public  string Label
        {
            get { return base.Label; }
            set { base.Label = value; }
        }

        #endregion

        public bpNorthArrow()
		{
			
		}
		 
		~bpNorthArrow()
		{
		}

         
        /// <summary>
        /// Writes the base data first, then the two sizes under the keys "Height" and "Width",
        /// which DeSerialize must match exactly.
        /// </summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mHeight, "Height");
            serializer.Serialize(mWidth, "Width");
        }

        /// <summary>
        /// Lets the base claim a field first; only unclaimed "Height" or "Width" fields are taken
        /// here, and any other name returns false.
        /// </summary>
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;

            // The cast assumes the stored value arrives as a boxed double; another numeric type
            // would throw.
            if (fieldname == "Height") mHeight = (double)value;
            else if (fieldname == "Width") mWidth = (double)value;
            else return false;
            return true;
        }

        /// <summary>
        /// Rebuilds the child entities from the current sizes; undo recording is paused so these
        /// generated entities add nothing to the undo history.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
		{
			Document.UndoHistory.PushEnable(false);
			try
			{
                // A pen color equal to white by ARGB value gets IsForGround set to true.
                if (PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                {
                    PenColor.IsForGround = true;
                }

                // Eight points outline the arrow in unit space, with the last repeating the first
                // to close it: the tip at (0,1), shoulders at y 0.25 and x ±1, and the shaft from
                // x ±0.5 down to y -1.
                gPoints ext = new gPoints();

                ext.Add(new gPoint(0, 1,0));
                ext.Add(new gPoint(1, 0.25,0));
                ext.Add(new gPoint(0.5, 0.25, 0));
                ext.Add(new gPoint(0.5,-1,0));
                ext.Add(new gPoint(-0.5, -1,0));
                ext.Add(new gPoint(-0.5, 0.25,0));
                ext.Add(new gPoint(-1, 0.25,0));
                ext.Add(new gPoint(0, 1,0));

                Matrix m = new Matrix();
                // Scales x by mWidth, y by mHeight and z by 0; for example, Width 2 and Height 4
                // move the tip to (0,4), the right shoulder to (2,1) and the shaft's bottom
                // corners to (±1,-4).
                m.ScaleMatrix(mWidth, mHeight, 0); // Scale the symbol appropiate to user size
                m.Transform(ext);

                vdPolyline oBlk = new vdPolyline();
				oBlk.MatchProperties(this,this.Document);//before adding in drawing
				entities.AddItem (oBlk);
				oBlk.VertexList.AddRange(ext);
				oBlk.PenColor.CopyFrom(PenColor);


                // Add annotation
                vdText oTxt = new vdText();
                oTxt.MatchProperties(this,Document);
                oTxt.setDocumentDefaults();
                entities.AddItem(oTxt);
                // Document defaults are applied again after the text joins the collection, and the
                // properties set below override the relevant ones.
                oTxt.setDocumentDefaults();
                oTxt.TextString = "N";
                // The label height is 60 percent of mHeight, so Height 1 gives text 0.6 units
                // tall.
                oTxt.Height = (mHeight / 100) * 60;
                oTxt.HorJustify = VdConstHorJust.vdhjcCenter;
                oTxt.VerJustify = VdConstVerJust.vdvjcDescent; 
                oTxt.PenColor.CopyFrom(PenColor);
            }
            finally
			{
				// Runs in finally so undo recording is restored even if building the entities
				// throws.
				Document.UndoHistory.PopEnable();
			}
		}

        protected override void OnDocumentSelected(VectorDraw.Professional.vdObjects.vdDocument document)
        {
            base.OnDocumentSelected(document);
        }

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();
        }

        /// <summary>
        /// Sets properties of the object to default.
        /// </summary>
        public override void InitializeProperties()
        {
            // Both sizes default to 1 before the base initialisation runs, which makes a new arrow
            // span -1 to 1 on each axis.
            mWidth = 1;
            mHeight = 1;
            base.InitializeProperties();
        }


        public override void Update()
		{
			base.Update();
		}

        /// <summary>
        /// After the base copy, the sizes are copied only when the source is also a bpNorthArrow;
        /// they go through the setters, so each assignment calls Update.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument = null)
        {
            base.MatchProperties(_from,thisdocument);
            bpNorthArrow shape = _from as bpNorthArrow;
            if (shape == null) return;
            Width = shape.Width;
            Height = shape.Height;
        }

        /// <summary>
        /// An identity matrix returns early and leaves everything unchanged. Otherwise the XY scale
        /// of the combined ECS-and-matrix transform is read before base.Transformby alters the ECS,
        /// and both sizes are multiplied by it; for example, a uniform scale of 2 turns Width 1,
        /// Height 1 into 2 and 2.
        /// </summary>
        public override void Transformby(Matrix mat)
        {
            if (mat.IsUnitMatrix()) return;
            Matrix new_plc = ECSMatrix * mat;
            MatrixProperties pl = new_plc.Properties;

            Width *= pl.GetScaleXY();
            Height *= pl.GetScaleXY();   
            base.Transformby(mat);
        }

        /// <summary>
        /// Returns a single grip: the local point (0,0,0) mapped through ECSMatrix to world
        /// coordinates.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints grips = new gPoints();
            gPoint p1 = new gPoint();
            grips.Add(p1);
            ECSMatrix.Transform(grips);
            RaiseOnGetGripPoints(grips);
            return grips;
        }

        /// <summary>
        /// Nothing happens on a null or empty index list or a zero displacement. Otherwise,
        /// whichever grip is dragged, the whole arrow is translated by (dx, dy, dz) through
        /// Transformby, so its size stays the same.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0 || (dx == 0.0 && dy==0.0 && dz == 0.0)) return;
            Matrix m = new Matrix();
            m.TranslateMatrix(dx, dy, dz);
            gPoints pnts = GetGripPoints();
            ECSMatrix.GetInvertion().Transform(pnts);
            Transformby(m);
            RaiseOnMoveGripPointsAt(Indexes, dx, dy, dz);
            Update();
        }

        /// <summary>
        /// A deleted arrow never reports a dependency on a table object; otherwise the base result
        /// decides.
        /// </summary>
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (Deleted) return false;
            if (!base.IsTableObjectDependOn(table)) return false;
            return true;
        }

        /// <summary>
        /// Stops early when a break object is set and has already been found, and skips deleted
        /// arrows, before the base collects dependencies.
        /// </summary>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            if (args.BreakOnObject != null)
                if (args.IsObjectFound) return;
            if (Deleted) return;
            base.GetTableDependecies(args);
        }

        /// <summary>
        /// Returns a new collection with no entities added to it, so exploding yields nothing.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);
            if (Document != null) Document.UndoHistory.PushEnable(false);
            if (Document != null) Document.UndoHistory.PopEnable();
            return entities;
        }
	}
}
