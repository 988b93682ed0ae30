/*
 * Draws and edits a rectangular print area as a VectorDraw custom shape. The area is defined by a
 * centre point, a width, a height and a rotation angle in radians. FillShapeEntities builds child
 * entities in local coordinates and maps them through EcsMatrix: a translucent filled rectangle,
 * an outline, four small handle circles joined to the box by lines, and the Label text at the
 * centre. GetGripPoints and MoveGripPointsAt share one index order: the centre and the corners
 * move the box, and the four handles set the rotation. When printing mode is active, changes to
 * the centre or rotation are pushed to the print viewport.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;

#endregion

namespace BLASTPlanSystem.DrawingObjects
{
	public class bpPrintBox : vdShape, IvdProxyFigure
	{
		private gPoint mCentrePoint = new gPoint();
		private double mHeight = 0;
		private double mWidth = 0;
		private double mRotationAngle = 0;
		private vdHatchProperties mHatchPropertiesBackRect = null;
		private vdHatchProperties mHatchPropertiesCircle1 = null;
		private vdHatchProperties mHatchPropertiesCircle2 = null;
		private vdHatchProperties mHatchPropertiesCircle3 = null;
		private vdHatchProperties mHatchPropertiesCircle4 = null;
		
		/// <summary>
		/// Sorts print boxes by page number, which it reads by parsing each Label as an integer.
		/// Every Label must be numeric, because int.Parse throws otherwise. The comparison is
		/// numeric, so "2" sorts before "10", where string order would put it after.
		/// </summary>
		public static int PrintBoxPageNumberComparer(bpPrintBox x, bpPrintBox y)
		{
			if (int.Parse(x.Label) > int.Parse(y.Label))
			{
				return 1;
			}
			else if (int.Parse(x.Label) < int.Parse(y.Label))
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}
		
		#region Constructors / destructors
		
		/// <summary>
		/// Each hatch object gets a solid black fill here. ObjectFigureEntitiesFill later sets each
		/// fill to blue at alpha 10 every time it runs. The four circles have separate hatch
		/// objects so each circle carries its own fill.
		/// </summary>
		public bpPrintBox()
			:
			base()
		{
			// to hold hatch properties
			mHatchPropertiesBackRect = new vdHatchProperties();
			mHatchPropertiesBackRect.SetUnRegisterDocument(Document);
			mHatchPropertiesBackRect.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesBackRect.FillColor = new vdColor(Color.Black);
			
			mHatchPropertiesCircle1 = new vdHatchProperties();
			mHatchPropertiesCircle1.SetUnRegisterDocument(Document);
			mHatchPropertiesCircle1.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesCircle1.FillColor = new vdColor(Color.Black);
			
			mHatchPropertiesCircle2 = new vdHatchProperties();
			mHatchPropertiesCircle2.SetUnRegisterDocument(Document);
			mHatchPropertiesCircle2.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesCircle2.FillColor = new vdColor(Color.Black);
			
			mHatchPropertiesCircle3 = new vdHatchProperties();
			mHatchPropertiesCircle3.SetUnRegisterDocument(Document);
			mHatchPropertiesCircle3.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesCircle3.FillColor = new vdColor(Color.Black);
			
			mHatchPropertiesCircle4 = new vdHatchProperties();
			mHatchPropertiesCircle4.SetUnRegisterDocument(Document);
			mHatchPropertiesCircle4.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesCircle4.FillColor = new vdColor(Color.Black);
		}
		
		~bpPrintBox()
		{
		}
		
		#endregion // Constructors / Destructors
		
		/// <summary>
		/// Only the geometry is written. The five hatch objects are not saved because the
		/// constructor recreates them. The field names must match the strings tested in
		/// DeSerialize.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			base.Serialize(serializer);
			serializer.Serialize(mCentrePoint, "CentrePoint");
			serializer.Serialize(mHeight, "Height");
			serializer.Serialize(mWidth, "Width");
			serializer.Serialize(mRotationAngle, "RotationAngle");
		}
		
		/// <summary>
		/// The base class gets the first chance at each field. A true result means the field was
		/// consumed. An unrecognised name returns false, so the caller can report or ignore it.
		/// </summary>
		public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
		{   
			bool success = base.DeSerialize(deserializer, fieldname, value);
			if (success) return success;
			
			if (fieldname == "CentrePoint") mCentrePoint = (gPoint) value;
			else if (fieldname == "Height") mHeight = (double) value;
			else if (fieldname == "Width") mWidth = (double) value;
			else if (fieldname == "RotationAngle") mRotationAngle = (double) value;
			else return false;
			
			return true;
		}
		
		public override void FillShapeEntities(ref vdEntities entities)
		{
			// Undo recording is switched off while the child entities are created and changed. The
			// try/finally keeps PushEnable and PopEnable paired even if filling throws.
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
		/// Copies the geometry only when the source is a print box. The CentrePoint and
		/// RotationAngle setters call Update. The RotationAngle setter can also resync the viewport
		/// in printing mode.
		/// </summary>
		public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
		{
			base.MatchProperties(_from, thisdocument);
			
			bpPrintBox printBox = _from as bpPrintBox;
			if (printBox == null) return;
			
			CentrePoint = printBox.CentrePoint;
			RotationAngle = printBox.RotationAngle;
			Width = printBox.Width;
			Height = printBox.Height;
		}
        
		#region Properties
		
		[Browsable(false)]
		public gPoint CentrePoint
		{
			get { return mCentrePoint; }
			// Z is forced to 0 so the box always lies in the XY plane. Update then regenerates the
			// drawn entities.
			set
			{
				mCentrePoint = value;
				mCentrePoint.z = 0;
				Update();
			}
		}
		
		[Browsable(false)]
		public double Height
		{
			get { return mHeight; }
			// Unlike CentrePoint, setting Height or Width does not call Update, so the drawing
			// reflects the new size only at the next Update.
			set { mHeight = value; }
		}
		
		[Browsable(false)]
		public double Width
		{
			get { return mWidth; }
			set { mWidth = value; }
		}
		
		[Browsable(false)]
		public double RotationAngle
		{
			get { return mRotationAngle; }
			// The value is in radians. After Update, in printing mode, the viewport is realigned
			// to match the rotated box.
			set
			{
				mRotationAngle = value;
				Update();
				if (Globals.ActiveDocumentSettings.DocumentSettings.Printing.InMode)
				{
					Globals.ActiveDocumentSettings.DocumentSettings.Printing.SetPrintBoxToViewPort(this);
				}
			}
		}

		[GlobalizedDescription("bpPrintBox_RotationAngleDegrees_Description")]
		[GlobalizedDisplayName("bpPrintBox_RotationAngleDegrees_Display")]
		[ReadOnly(false)]
		[GlobalizedCategory("PropertyCategory_Misc")]
		public double RotationAngleDegrees
		{
			// This is the only geometry property shown in the property grid, and it converts to
			// and from the stored radians. For example, entering 90 stores π/2.
			get { return VectorDraw.Geometry.Globals.RadiansToDegrees(RotationAngle); }
			set { RotationAngle = VectorDraw.Geometry.Globals.DegreesToRadians(value); }
		}
        
		[Browsable(false)]
		public new vdHandle Handle
		{
			get { return base.Handle; }
		}
		
		[Browsable(false)]
		public new bool HighLight
		{
			get { return base.HighLight; }
			set { base.HighLight = value; }
		}
		
		[Browsable(false)]
		public new vdLayer Layer
		{
			get { return base.Layer; }
			set { base.Layer = value; }
		}
		
		[Browsable(false)]
		public new vdLineType LineType
		{
			get { return base.LineType; }
			set { base.LineType = value; }
		}
		
		[Browsable(false)]
		public new double LineTypeScale
		{
			get { return base.LineTypeScale; }
			set { base.LineTypeScale = value; }
		}
		
		[Browsable(false)]
		public new VdConstLineWeight LineWeight
		{
			get { return base.LineWeight; }
			set { base.LineWeight = value; }
		}
		
		[Browsable(false)]
		public new double PenWidth
		{
			get { return base.PenWidth; }
			set { base.PenWidth = value; }
		}
        
		[Browsable(false)]
		public new string URL
		{
			get { return base.URL; }
			set { base.URL = value; }
		}

		[Browsable(false)]
		public new VisibilityEnum visibility
		{            
			get { return base.visibility; }
			set { base.visibility = value; }
		}

		[Browsable(false)]
		public new string ToolTip
		{            
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}

		[Browsable(false)]
		public new Draw3DFlagEnum Draw3DFlag
		{            
			get { return base.Draw3DFlag; }
			set { base.Draw3DFlag = value; }
		}
       
		[Browsable(false)]
		public new byte FadeEffect
		{            
			get { return base.FadeEffect; }
			set { base.FadeEffect = value; }
		}

		[Browsable(false)]
		public new TransparencyMethodEnum TransparencyMethod
		{            
			get { return base.TransparencyMethod; }
			set { base.TransparencyMethod = value; }
		}
		
		[Browsable(false)]
		public new string Label
		{
			get { return base.Label; }
			// The label text is mirrored into ToolTip, so hovering shows the page number.
			set
			{
				base.Label = value;
				base.ToolTip = value;
			}
		}
		
		[Browsable(false)]
		public new vdXProperties XProperties
		{
			get { return base.XProperties; }
			// Assignments are ignored, so XProperties always reflects the base value.
			set { }
		}
		
		[Browsable(false)]
		public new vdColor PenColor
		{
			get { return base.PenColor; }
			// Assignments are ignored. ObjectFigureEntitiesFill sets the pen to white foreground
			// on every fill.
			set { }
		}
		
		#endregion
		
		[Browsable(false)]
		public override double Rotation
		{
			// The fixed rotation, unit scales and zero origin mean the base transform does not
			// carry the box's placement; the placement is held in mRotationAngle and mCentrePoint
			// instead.
			get { return 0; }
		}
		[Browsable(false)]
		public override Vector Scales
		{
			get { return new Vector(1, 1, 1); }
			set { }
		}
		
		[Browsable(false)]
		public override gPoint Origin
		{
			get { return new gPoint(); }
			set {}
		}
		
		[Browsable(false)]
		public override Vector ExtrusionVector
		{
			get{return base.ExtrusionVector;}
			set{base.ExtrusionVector=value;}
		}
		
		public override Box BoundingBox
		{
			get
			{
				// The bounds cover the four corners plus the four handle centres at ±Width and
				// ±Height. For example, with Width 10, Height 6, angle 0 and centre (100,50), the
				// box runs from (90,44) to (110,56).
				gPoints pts = new gPoints();
				
				// start bottom left
				pts.Add(new gPoint(-(mWidth / 2), -(mHeight / 2), 0));
				pts.Add(new gPoint((mWidth / 2), -(mHeight / 2), 0));
				pts.Add(new gPoint((mWidth /2), (mHeight / 2), 0));
				pts.Add(new gPoint(-(mWidth / 2), (mHeight / 2), 0));
				pts.Add(new gPoint(-(mWidth / 2), -(mHeight / 2), 0));

				pts.Add(new gPoint(mWidth, 0, 0));
				pts.Add(new gPoint(-mWidth, 0, 0));
				pts.Add(new gPoint(0, mHeight, 0));
				pts.Add(new gPoint(0, -mHeight, 0));

				// The points map from local to world coordinates. The result is stored in the
				// inherited mBoundBox as well as returned.
				EcsMatrix(Document.ActiveRender.ViewDir).Transform(pts);
				mBoundBox = new Box();
				mBoundBox.AddPoints(pts);
				
				return mBoundBox;
			}
		}
		
		#region Functions
		
		/// <summary>
		/// The matrix applies the orientation for the view direction and rotation angle, then
		/// translates to the centre. Because rotation comes first, the box turns about its centre,
		/// and local (0,0) maps to CentrePoint.
		/// </summary>
		private Matrix EcsMatrix(Vector ViewDir)
		{
			Matrix matrix = new Matrix();
			matrix.ApplyECS2WCS(ViewDir, new Vector(mRotationAngle));
			matrix.TranslateMatrix(mCentrePoint);
			
			return matrix;
		}
		
		public override void Transformby(Matrix mat)
		{			
            // Only the centre is carried by the matrix. mRotationAngle, Width and Height keep
            // their values.
            CentrePoint = mat.Transform(mCentrePoint);
			base.Transformby(mat);
		}
		
		public override gPoints GetGripPoints()
		{			
			// The index order is relied on by MoveGripPointsAt. Index 0 is the centre. Indexes 1–4
			// are the corners, counter-clockwise from bottom-left. Indexes 5–8 are the handles to
			// the right, top, left and bottom. The points are returned in world coordinates.
			gPoints pts = new gPoints();
			pts.Add(new gPoint());
			pts.Add(new gPoint(-(mWidth / 2), -(mHeight / 2), 0));
			pts.Add(new gPoint((mWidth / 2), -(mHeight / 2), 0));
			pts.Add(new gPoint((mWidth /2), (mHeight / 2), 0));
			pts.Add(new gPoint(-(mWidth / 2), (mHeight / 2), 0));
			
			pts.Add(new gPoint(mWidth, 0, 0));
			pts.Add(new gPoint(0, mHeight, 0));
			pts.Add(new gPoint(-mWidth, 0, 0));
			pts.Add(new gPoint(0, -mHeight, 0));
			
			EcsMatrix(Document.ActiveRender.ViewDir).Transform(pts);
			return pts;
		}
		
		public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
		{
			// Nothing to move: the call returns when there are no indexes or no offset.
			if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
				return;
			
			// get grip points on wcs
			gPoints pts = GetGripPoints();

			// When every grip is selected, the whole figure is translated, including dz.
			if (Indexes.Count == pts.Count)//all points are selected move the whole figure
			{
				Matrix matrix = new Matrix();
				matrix.TranslateMatrix(dx, dy, dz);
				Transformby(matrix);
				Update();
				return;
			}

			bool centreMoved = false;
			foreach (int i in Indexes)
			{
				double angle = 0.0;
				switch (i)
				{
					// The centre and the four corners all fall through to a single centre move.
					// centreMoved stops the box from moving once per selected grip. dz is ignored
					// here.
					case 0:
						// centre
					case 1:
					case 2:
					case 3:
					case 4:
						if (centreMoved) break;
						centreMoved = true;
						CentrePoint += new gPoint(dx, dy, 0);
						if (Globals.ActiveDocumentSettings.DocumentSettings.Printing.InMode)
						{
							Globals.ActiveDocumentSettings.DocumentSettings.Printing.SetPrintBoxToViewPort(this);
						}
						break;
					// Each handle case takes the angle from the centre to the dragged handle
					// position and subtracts that handle's resting angle: 0, π/2, π or 3π/2. For
					// example, if the top handle (index 6) is dragged to directly left of the
					// centre, the angle is π, and π minus π/2 gives a rotation of π/2. The pts
					// array was computed before the loop, so each handle uses its position from
					// before the drag.
					case 5:
						angle = CentrePoint.GetAngle(((gPoint)pts[i].Clone()) + new gPoint(dx, dy, 0));
						RotationAngle = angle;
						break;
					case 6:
						angle = CentrePoint.GetAngle(((gPoint)pts[i].Clone()) + new gPoint(dx, dy, 0));
						RotationAngle = (angle - Math.PI / 2);
						break;
					case 7:
						angle = CentrePoint.GetAngle(((gPoint)pts[i].Clone()) + new gPoint(dx, dy, 0));
						RotationAngle = (angle - Math.PI);
						break;
					case 8:
						angle = CentrePoint.GetAngle(((gPoint)pts[i].Clone()) + new gPoint(dx, dy, 0));
						RotationAngle = (angle - (3 * Math.PI) / 2);
						break;
				}
			}
		}
        
		public override void Update()
		{
			// The highlight is cleared on every regeneration before the base Update runs.
			HighLight = false;
			base.Update();
		}
		
		public override bool IsTableObjectDependOn(vdPrimary table)
		{
			// A deleted print box depends on nothing. Otherwise the base is checked, then each
			// hatch object, and the first match returns true.
			if (Deleted)
				return false;
			
			if (base.IsTableObjectDependOn(table)) return true;
			if (mHatchPropertiesBackRect != null)
				if (mHatchPropertiesBackRect.IsTableObjectDependOn(table)) return true;
			if (mHatchPropertiesCircle1 != null)
				if (mHatchPropertiesCircle1.IsTableObjectDependOn(table)) return true;
			if (mHatchPropertiesCircle2 != null)
				if (mHatchPropertiesCircle2.IsTableObjectDependOn(table)) return true;
			if (mHatchPropertiesCircle3 != null)
				if (mHatchPropertiesCircle3.IsTableObjectDependOn(table)) return true;
			if (mHatchPropertiesCircle4 != null)
				if (mHatchPropertiesCircle4.IsTableObjectDependOn(table)) return true;
			
			return false;
		}
		
		public override void GetTableDependecies(vdTableDependeciesArgs args)
		{
			// The walk stops once a search for a specific object has already found it.
			if (args.BreakOnObject != null && args.IsObjectFound)
				return;
			
			if (Deleted)
				return;
			
			base.GetTableDependecies(args);
			
			if (mHatchPropertiesBackRect != null)
				mHatchPropertiesBackRect.GetTableDependecies(args);
			if (mHatchPropertiesCircle1 != null)
				mHatchPropertiesCircle1.GetTableDependecies(args);
			if (mHatchPropertiesCircle2 != null)
				mHatchPropertiesCircle2.GetTableDependecies(args);
			if (mHatchPropertiesCircle3 != null)
				mHatchPropertiesCircle3.GetTableDependecies(args);
			if (mHatchPropertiesCircle4 != null)
				mHatchPropertiesCircle4.GetTableDependecies(args);
		}
		
		void ObjectFigureEntitiesFill(ref vdEntities entities)
		{
			// The pen is reset to white foreground on each fill. This is why assignments to
			// PenColor have no lasting effect.
			PenColor.SystemColor = Color.White;
			PenColor.IsForGround = true;
			
			Matrix matrix = EcsMatrix(Document.Model.ViewDir);
			
			// The closed ring repeats the bottom-left corner so that the last edge closes the
			// rectangle.
			gPoints pts = new gPoints();
			// start bottom left
			pts.Add(new gPoint(-(mWidth / 2), -(mHeight / 2), 0));
			pts.Add(new gPoint((mWidth / 2), -(mHeight / 2), 0));
			pts.Add(new gPoint((mWidth /2), (mHeight / 2), 0));
			pts.Add(new gPoint(-(mWidth / 2), (mHeight / 2), 0));
			pts.Add(new gPoint(-(mWidth / 2), -(mHeight / 2), 0));
			
			matrix.Transform(pts);
			
			// back polyline
			vdPolyline polyLine;
			polyLine = new vdPolyline();
			// MatchProperties copies this shape's layer and other settings to the child before the
			// child-specific colours are applied.
			polyLine.MatchProperties(this, Document);
			entities.AddItem(polyLine);
            
			polyLine.PenColor.FromSystemColor(Color.Black);
			polyLine.PenColor.IsBackGround = true;
			
			// The polyline shares the field's hatch object, so the blue fill with alpha 10 is
			// written into mHatchPropertiesBackRect itself. The black background pen lets this
			// polyline act as a translucent backing under the outline.
			polyLine.HatchProperties = mHatchPropertiesBackRect;
			polyLine.HatchProperties.FillColor.FromSystemColor(Color.Blue);
			polyLine.HatchProperties.FillColor.AlphaBlending = (byte) 10;
			
			polyLine.VertexList.AddRange(pts);
			
			// outline polyline
			polyLine = new vdPolyline();
			polyLine.MatchProperties(this, Document);
			polyLine.PenColor.CopyFrom(PenColor);
			polyLine.VertexList.AddRange(pts);
			entities.AddItem(polyLine);
			
			// have to put in outer circles, rotation won't rotate the control otherwise
			double radius = (mWidth / 100) * 2.5;
			vdCircle circle;
			
			circle = new vdCircle();
			circle.MatchProperties(this, Document);
			circle.PenColor.CopyFrom(PenColor);
			circle.HatchProperties = mHatchPropertiesCircle1;
			circle.HatchProperties.FillColor.FromSystemColor(Color.Blue);
			circle.HatchProperties.FillColor.AlphaBlending = (byte) 10;
			circle.Radius = radius;
			// The handle circles sit at the full width or height from the centre, which is half a
			// box dimension beyond the edge. Their centres match grip indexes 5–8.
			circle.Center = matrix.Transform(new gPoint(mWidth, 0, 0));
			entities.AddItem(circle);
			
			circle = new vdCircle();
			circle.MatchProperties(this, Document);
			circle.PenColor.CopyFrom(PenColor);
			circle.HatchProperties = mHatchPropertiesCircle2;
			circle.HatchProperties.FillColor.FromSystemColor(Color.Blue);
			circle.HatchProperties.FillColor.AlphaBlending = (byte) 10;
			circle.Radius = radius;
			circle.Center = matrix.Transform(new gPoint(-mWidth, 0, 0));
			entities.AddItem(circle);
			
			circle = new vdCircle();
			circle.MatchProperties(this, Document);
			circle.PenColor.CopyFrom(PenColor);
			circle.HatchProperties = mHatchPropertiesCircle3;
			circle.HatchProperties.FillColor.FromSystemColor(Color.Blue);
			circle.HatchProperties.FillColor.AlphaBlending = (byte) 10;
			circle.Radius = radius;
			circle.Center = matrix.Transform(new gPoint(0, mHeight, 0));
			entities.AddItem(circle);
			
			circle = new vdCircle();
			circle.MatchProperties(this, Document);
			circle.PenColor.CopyFrom(PenColor);
			circle.HatchProperties = mHatchPropertiesCircle4;
			circle.HatchProperties.FillColor.FromSystemColor(Color.Blue);
			circle.HatchProperties.FillColor.AlphaBlending = (byte) 10;
			circle.Radius = radius;
			circle.Center = matrix.Transform(new gPoint(0, -mHeight, 0));
			entities.AddItem(circle);

			// end of circles
			
			// lines horizontally from the box to the circles
			vdLine line;
			line = new vdLine();
			line.MatchProperties(this, Document);
			// Each line runs from the box edge to the circle's perimeter. With Width 200 and
			// radius 5, it runs along local x from 100 to 195.
			line.StartPoint = matrix.Transform(new gPoint((mWidth / 2), 0, 0));
			line.EndPoint = matrix.Transform(new gPoint(mWidth - radius, 0, 0));
			line.PenColor.CopyFrom(PenColor);
			entities.AddItem(line);
			
			line = new vdLine();
			line.MatchProperties(this, Document);
			line.StartPoint = matrix.Transform(new gPoint(-(mWidth / 2), 0, 0));
			line.EndPoint = matrix.Transform(new gPoint(-mWidth + radius, 0, 0));
			line.PenColor.CopyFrom(PenColor);
			entities.AddItem(line);
			
			// lines vertically from the box to the circles
			line = new vdLine();
			line.MatchProperties(this, Document);
			line.StartPoint = matrix.Transform(new gPoint(0, (mHeight / 2), 0));
			line.EndPoint = matrix.Transform(new gPoint(0, mHeight - radius, 0));
			line.PenColor.CopyFrom(PenColor);
			entities.AddItem(line);
			
			line = new vdLine();
			line.MatchProperties(this, Document);
			line.StartPoint = matrix.Transform(new gPoint(0, -(mHeight / 2), 0));
			line.EndPoint = matrix.Transform(new gPoint(0, -mHeight + radius, 0));
			line.PenColor.CopyFrom(PenColor);
			entities.AddItem(line);
			
			// now add the page number label
			vdText label = new vdText();
			label.MatchProperties(this, Document);
			label.setDocumentDefaults();
			entities.AddItem(label);
			label.setDocumentDefaults();
			label.TextString = Label;
			// The text height is 80% of the box height, so a Height of 50 gives text 40 high. The
			// text is centred on the box centre and turned by the same rotation angle.
			label.Height = mHeight / 100 * 80;
			label.PenColor.SystemColor = PenColor.SystemColor;
			label.HorJustify = VdConstHorJust.VdTextHorCenter;
			label.VerJustify = VdConstVerJust.VdTextVerCenter;
			label.InsertionPoint = mCentrePoint;
			label.Rotation = RotationAngle;
		}
		
		public override vdEntities Explode()
		{
			// The result is always an empty collection, so exploding a print box produces no
			// entities.
			vdEntities entities = new vdEntities();
			entities.SetUnRegisterDocument(Document);
			if (Document != null) Document.UndoHistory.PushEnable(false);
			if (Document != null) Document.UndoHistory.PopEnable();
			
			return entities;
		}
		
		#endregion
	}
}
