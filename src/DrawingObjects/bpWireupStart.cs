/*
 * Draws and stores the marker for the start of a wiring path, placed on a hole in a VectorDraw
 * document. It persists handles to a hole and to a first tie, a sequence number and an equipment
 * ID. Update resolves those handles to live objects and snaps the shape's Origin onto the hole.
 * ObjectFigureEntitiesFill builds the visible marker, a filled pointed polygon with the path
 * label, in local coordinates. FillShapeEntities and Explode both run that fill with undo history
 * switched off. Changes to the path number made through SequenceNumber go to the document's
 * HookupSequences object, while Number writes the stored value directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.Misc;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using VectorDraw.Serialize;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.DrawingObjects
{
	/// <summary>
	/// Custom VectorDraw shape that also serialises its own fields alongside the base vdShape data.
	/// </summary>
	public class bpWireupStart
		: vdShape, IvdProxyFigure, IVDSerialise
	{
		#region Private Members

		/// <summary>
		/// Backing value for both SequenceNumber and Number; starts at 0 until set or deserialised.
		/// </summary>
		private int mSequenceNumber = 0;
		private string mEquipmentID;

		/// <summary>
		/// The handles are what gets saved; mHole and mFirstTie below are lookups cached from them
		/// and are never serialised.
		/// </summary>
		private VectorDraw.Professional.vdObjects.vdHandle mHoleHandle = null;
		private VectorDraw.Professional.vdObjects.vdHandle mFirstTieHandle = null;

		/// <summary>
		/// One hatch object, reused by every polyline the fill builds; its FillColor is set to
		/// black here but rewritten to white on each fill.
		/// </summary>
		private vdHatchProperties mHatchPropertiesIPPolyFill = null;
		private bpHole mHole = null;
		private bpHoleTie mFirstTie = null;
        
		#endregion Private Members

		#region Constructor

		public bpWireupStart()
			: base()
		{
			mHatchPropertiesIPPolyFill = new vdHatchProperties();
			// Not registered with the document, so this object is owned by the shape.
			mHatchPropertiesIPPolyFill.SetUnRegisterDocument(base.Document);

			mHatchPropertiesIPPolyFill.FillMode = VdConstFill.VdFillModeSolid;
			mHatchPropertiesIPPolyFill.FillColor = new vdColor(Color.Black);
		}

		#endregion Constructor

		#region Destructor

		~bpWireupStart()
		{}

		#endregion Destructor

		#region vdShape code

		/// <summary>
		/// Rotation is fixed at 0 and assignments are ignored, so the marker never turns.
		/// </summary>
		[Browsable(false)]
		public override double Rotation
		{
			get { return 0; }
			set {}
		}

		/// <summary>
		/// Scales always reads 1,1,1 and ignores writes.
		/// </summary>
		[Browsable(false)]
		public override Vector Scales
		{
			get { return new Vector(1, 1, 1); }
			set {}
		}

		/// <summary>
		/// These new members hide the inherited ones only to mark them Browsable(false); each
		/// forwards straight to the base member.
		/// </summary>
		[Browsable(false)]
		public new gPoint Origin
		{
			get { return base.Origin; }
			set { base.Origin = value; }
		}

		[Browsable(false)]
		public new vdColor PenColor
		{
			get { return base.PenColor; }
		}

		[Browsable(false)]
		public override Vector ExtrusionVector
		{
			get { return base.ExtrusionVector; }
			set { base.ExtrusionVector = value; }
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
		public new vdFigure.VisibilityEnum visibility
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
		public new vdFigure.TransparencyMethodEnum TransparencyMethod
		{
			get { return base.TransparencyMethod; }
			set { base.TransparencyMethod = value; }
		}

		[Browsable(false)]
		public new vdXProperties XProperties
		{
			get { return base.XProperties; }
		}

		[Browsable(false)]
		public new string Label
		{
			get { return base.Label; }
			set { base.Label = value; }
		}

		/// <summary>
		/// Copies the value into the existing PenColor object rather than replacing it, then raises
		/// the modify event, updates and redraws; Document must be set or the redraw throws.
		/// </summary>
		[Browsable(false)]
		public vdColor Colour
		{
			get { return PenColor; }
			set
			{
				PenColor.CopyFrom(value);
				RaiseOnAfterModify("PenColor");
				Update();
				Document.Redraw(false);
			}
		}

		#endregion vdShape code

		/// <summary>
		/// AddHistory runs before the field changes so that undo can restore the old handle. Update
		/// re-resolves the hole only while mHole is null, so a hole that is already cached stays in
		/// place until something clears it, as ForceHoleUpdate does.
		/// </summary>
		[Browsable (false)]
		public vdHandle HoleHandle
		{
			get { return mHoleHandle; }
			set
			{
				AddHistory("HoleHandle", value);
				mHoleHandle = value;

				RaiseOnAfterModify("HoleHandle");
				Update();
				Document.Redraw(false);
			}
		}

		/// <summary>
		/// Sets the cached hole directly, with no undo record, event or update.
		/// </summary>
		[Browsable (false)]
		public bpHole Hole
		{
			get { return mHole; }
			set { mHole = value; }
		}

		/// <summary>
		/// Same pattern as HoleHandle, but no document redraw follows.
		/// </summary>
		[Browsable (false)]
		public vdHandle FirstTieHandle
		{
			get { return mFirstTieHandle; }
			set
			{
				AddHistory("FirstTieHandle", value);
				mFirstTieHandle = value;

				RaiseOnAfterModify("FirstTieHandle");
				Update();
			}
		}

		[Browsable (false)]
		public bpHoleTie FirstTie
		{
			get { return mFirstTie; }
			set { mFirstTie = value; }
		}

		#region properties

		[GlobalizedDisplayName("Equipment ID")]
		[GlobalizedCategory("PropertyCategory_GeneralSettings")]
		[GlobalizedDescription("The equipment ID used for this wiring path.")]
		public string EquipmentID
		{
			get { return mEquipmentID; }
			set { mEquipmentID = value; }
		}

		/// <summary>
		/// The setter never touches mSequenceNumber itself; it passes this shape and the new value
		/// to the document's HookupSequences.ChangeSequenceNumber.
		/// </summary>
		[GlobalizedCategory("PropertyCategory_GeneralSettings")]
		[GlobalizedDisplayName("Path Number")]
		[GlobalizedDescription("The identification number of this wiring path.")]
		[TypeConverter(typeof(TypeConverterHookupID))]
		public int SequenceNumber
		{
			get { return mSequenceNumber; }
			set { bpDocumentSettings.GetDocumentSettingsObject(Document).HookupSequences.ChangeSequenceNumber(this, value); }
		}

		/// <summary>
		/// Direct write with undo history; raises the modify event under the name "SequenceNumber",
		/// not "Number".
		/// </summary>
		[Browsable (false)]
		public int Number
		{
			get { return mSequenceNumber; }
			set
			{
				AddHistory("Number", value);
				mSequenceNumber = value;
				RaiseOnAfterModify("SequenceNumber");
				Update();
			}
		}

		#endregion

		#region Attributable Interface

		/// <summary>
		/// Field names written here must match the names that DeSerialize tests for.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			base.Serialize(serializer);

			serializer.Serialize(mHoleHandle, "HoleHandle");
			serializer.Serialize(mFirstTieHandle, "FirstTieHandle");
			serializer.Serialize(mSequenceNumber, "SequenceNumber");
			serializer.Serialize(mEquipmentID, "EquipmentID");
		}

		/// <summary>
		/// The base class gets first claim on every field, and unknown names return false. The
		/// casts are unchecked, so a stored value of the wrong type throws InvalidCastException.
		/// </summary>
		public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
		{
			if (base.DeSerialize(deserializer, fieldname, value))
				return true;

			if (fieldname == "HoleHandle")
				mHoleHandle = (VectorDraw.Professional.vdObjects.vdHandle) value;
			else if (fieldname == "FirstTieHandle")
				mFirstTieHandle = (VectorDraw.Professional.vdObjects.vdHandle) value;
			else if (fieldname == "SequenceNumber")
				mSequenceNumber = (int) value;
			else if (fieldname == "EquipmentID")
				mEquipmentID = (string)value;
			else
				return false;

			return true;
		}

		#endregion

		/// <summary>
		/// The figures built for display are kept out of the undo history; the finally block keeps
		/// PushEnable and PopEnable balanced even if the fill throws.
		/// </summary>
		public override void FillShapeEntities(ref vdEntities entities) 
		{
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

		#region Update

		/// <summary>
		/// Skipped while a CmdMoveGripPoints action is active, so Origin is not pulled back onto
		/// the hole while MovePointDuringGripMove is dragging it. A handle that matches nothing
		/// leaves the cached field null, and Origin then keeps its last value.
		/// </summary>
		public override void Update() 
		{
			base.Update();

			if (Document != null && !(Document.ActionLayout.OverAllActiveAction is CmdMoveGripPoints))
			{
				if (mHole == null) {mHole = (bpHole) Document.FindFromHandle(mHoleHandle, typeof(bpHole));}
				if (mFirstTie == null) {mFirstTie = (bpHoleTie) Document.FindFromHandle(mFirstTieHandle, typeof (bpHoleTie));}

				// CopyFrom writes into the existing Origin point, so the shape follows the hole's
				// position.
				if (mHole != null) {Origin.CopyFrom(mHole.Origin);}
			}
		}

		/// <summary>
		/// Clearing the cache makes the next Update look the hole up again from mHoleHandle.
		/// </summary>
		public void ForceHoleUpdate()
		{
			mHole = null;
			Update();
		}

		/// <summary>
		/// Handles are copied through their property setters, which add history, update and redraw,
		/// while the number and equipment ID are copied as plain fields. A source that is not a
		/// bpWireupStart gets only the base copy.
		/// </summary>
		public override void MatchProperties (vdPrimary _from, vdDocument thisdocument) 
		{
			base.MatchProperties (_from, thisdocument);

			bpWireupStart father = _from as bpWireupStart;
			if (father == null ) return;

			HoleHandle = father.HoleHandle;
			FirstTieHandle = father.FirstTieHandle;

			mSequenceNumber = father.mSequenceNumber;
			mEquipmentID = father.mEquipmentID;
		}

		#endregion Update

		#region vdEntity code

		#region GripPoints

		/// <summary>
		/// One grip at the local origin; ECSMatrix turns it into the shape's world position.
		/// </summary>
		public override gPoints GetGripPoints() 
		{
			gPoints grips = new gPoints();
			gPoint gp = new gPoint();

			grips.Add(gp);

			this.ECSMatrix.Transform(grips);
			RaiseOnGetGripPoints(grips);

			return grips;
		}

		public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz) 
		{
		}

		/// <summary>
		/// The point is cloned so the caller's gPoint is not shared with this shape. base.Update is
		/// called instead of this Update so that the new position is not snapped back to the hole.
		/// </summary>
		public void MovePointDuringGripMove(gPoint newPoint)
		{
			this.Origin = (gPoint) newPoint.Clone();

			base.Update();
			base.Document.ActionDrawFigure(this);
		}

		#endregion
		#region Dependability

		/// <summary>
		/// A deleted shape reports no dependencies. Otherwise both the base figure and the shared
		/// hatch properties are checked.
		/// </summary>
		public override bool IsTableObjectDependOn(vdPrimary table) 
		{
			if (Deleted)
				return false;

			if (base.IsTableObjectDependOn(table))
				return true;

			if (mHatchPropertiesIPPolyFill != null         && mHatchPropertiesIPPolyFill.IsTableObjectDependOn(table))
				return true;

			return false;
		}
      
		/// <summary>
		/// Returns early once the object being searched for has already been found.
		/// </summary>
		public override void GetTableDependecies(vdTableDependeciesArgs args) 
		{ 
			if (args.BreakOnObject != null && args.IsObjectFound ) return;

			if (Deleted)
				return;

			base.GetTableDependecies (args);
			if (mHatchPropertiesIPPolyFill != null)
			{
				((vdBaseObject)mHatchPropertiesIPPolyFill).GetTableDependecies(args);
			}
		}

		#endregion
		#region Fills

		/// <summary>
		/// Adds nothing when there is no hole or the hole is not visible. All geometry is in local
		/// coordinates around the shape's origin, with the marker pointing toward it along y.
		/// </summary>
		private void ObjectFigureEntitiesFill(ref vdEntities entities)
		{
			if (mHole != null)
			{
				// Only place and update color if the hole is visible
				if (mHole.visibility == VisibilityEnum.Visible)
				{
					bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
					double diameter = docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor;
					// Half the scaled largest-hole diameter; for example, a radius of 0.5 and a
					// scale factor of 2 give 1.
					double minDistance = docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.InitiationPointScaleFactor;
					// Ends up zero or negative, so -holeDepth is how far the marker's tip sits
					// from the origin.
					double holeDepth = 0;

					// Find the relative depth of the IP on the hole
					if (mHole != null)
					{
						if (!mHole.IsDummyHole)
						{
							// Example: a Normal hole with radius 0.5 and HoleRadiusScaleFactor 1.5
							// gives holeDepth -0.75, so the tip is at y 0.75. Any other timing
							// state leaves holeDepth at 0 and puts the tip at the origin.
							switch (mHole.TimingState)
							{
								case eHoleTimingState.Normal:
									holeDepth -= mHole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
									break;
								case eHoleTimingState.Surface:
									holeDepth -= mHole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
									break;
								case eHoleTimingState.Hole:
								case eHoleTimingState.HoleAfterFire:
									// For ToeCircle display, the surface factor applies while the
									// HoleTracks layer is not frozen, and the hole factor applies
									// once it is frozen.
									if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
									{
										if (!Misc.classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks))
										{
											holeDepth -= mHole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
										}
										else
										{
											holeDepth -= mHole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
										}
									}
									else
									{
										holeDepth -= mHole.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
									}
									break;
							}
						}
						else
						{
							// A dummy hole is sized from the document's largest hole radius
							// instead of its own.
							holeDepth -= docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
						}

						// Get the txt for the sequence number.
						string sequenceNumberText = docSettings.ElectronicDetonatorSystem.SequenceMnemonic + (docSettings.ElectronicDetonatorSystem.UsePathLetter ? TypeConverterHookupID.NumberToLetter(mSequenceNumber) : mSequenceNumber.ToString());

						// Create the black text that goes on top of the IP
						vdText sequenceNumberTxt = new vdText();
						// The label text is the system mnemonic followed by either a letter or the
						// number, depending on UsePathLetter.
						sequenceNumberTxt.MatchProperties(this, this.Document);
						sequenceNumberTxt.setDocumentDefaults();

						sequenceNumberTxt.TextString = sequenceNumberText;
						sequenceNumberTxt.VerJustify = VdConstVerJust.VerMid;
						sequenceNumberTxt.HorJustify = VdConstHorJust.HorCenter;
						sequenceNumberTxt.PenColor.SystemColor = Color.Black;
						sequenceNumberTxt.PenColor.IsBackGround = true;
						// y = minDistance - holeDepth, the middle of the polygon's body: with
						// holeDepth -0.75 and minDistance 1, the text sits at 1.75, between 1.25
						// and 2.25. A one-character label is nudged 0.03 left, and the z offset
						// stacks the text above the fill.
						sequenceNumberTxt.InsertionPoint = new gPoint(sequenceNumberText.Length == 1 ? -0.03 : 0, -(holeDepth - minDistance), GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
						// Text height is 70% of minDistance, which is 0.7 in the example.
						sequenceNumberTxt.Height = (minDistance / 100) * 70;

						// Create the reverse black text that goes on top of the IP if reversed (TopHole == false)
						vdText sequenceNumberTxtReversed = new vdText();
						sequenceNumberTxtReversed.MatchProperties(this, this.Document);
						sequenceNumberTxtReversed.setDocumentDefaults();

						sequenceNumberTxtReversed.TextString = sequenceNumberText;
						sequenceNumberTxtReversed.VerJustify = VdConstVerJust.VerMid;
						sequenceNumberTxtReversed.HorJustify = VdConstHorJust.HorCenter;
						sequenceNumberTxtReversed.PenColor.SystemColor = Color.Black;
						sequenceNumberTxtReversed.PenColor.IsBackGround = true;
						// Same text at negative z, so it also sits over the fill when seen from
						// the reverse side.
						sequenceNumberTxtReversed.InsertionPoint = new gPoint(sequenceNumberText.Length == 1 ? -0.03 : 0, -(holeDepth - minDistance), -GlobalDefines.STACKED_CUSTOM_FIGURE_OFFSET);
						sequenceNumberTxtReversed.Height = (minDistance / 100) * 70;

						// The measured text width plus 30% padding for letters or 10% for numbers,
						// never less than 0.6.
						double width = Math.Max(sequenceNumberTxt.BoundingBox.Width * (docSettings.ElectronicDetonatorSystem.UsePathLetter ? 1.3 : 1.1), 0.6);

						// Create the shape to go with the text
						vdPolyline ipShape = new vdPolyline();
						ipShape.MatchProperties(this, this.Document);

						// Five points, returning to the tip: a point at the hole rising to a
						// rectangle of height minDistance that spans from minDistance/2 to
						// 1.5×minDistance above the tip.
						ipShape.VertexList.Add(new gPoint(0,                			-holeDepth));
						ipShape.VertexList.Add(new gPoint(-(width / 2),  -(holeDepth - (minDistance / 2))));
						ipShape.VertexList.Add(new gPoint(-(width / 2),  -(holeDepth - (minDistance + (minDistance / 2)))));
						ipShape.VertexList.Add(new gPoint(width / 2,	 -(holeDepth - (minDistance + (minDistance / 2)))));
						ipShape.VertexList.Add(new gPoint(width / 2,	 -(holeDepth - (minDistance / 2))));
						ipShape.VertexList.Add(new gPoint(0,                			-holeDepth));

						ipShape.PenColor.SystemColor = Color.White;
						ipShape.PenColor.IsForGround = true;

						// Assigns the shared hatch object, so the colour set below also changes it
						// for every other polyline using it.
						ipShape.HatchProperties = mHatchPropertiesIPPolyFill;
						ipShape.HatchProperties.FillColor.SystemColor = Color.White;
						ipShape.HatchProperties.FillColor.IsForGround = true;

						ipShape.Layer = Document.Layers.FindName(classLayers.eDefaultLayer.Holes.ToString());
						entities.AddItem(ipShape);

						// The texts are added after the polygon so that they draw on top of it.
						entities.AddItem(sequenceNumberTxt);
						entities.AddItem(sequenceNumberTxtReversed);
					}
				}
			}
		}

		#endregion
		#region Explode

		/// <summary>
		/// Undo history is suspended only when there is a document. A frozen layer yields an empty
		/// collection.
		/// </summary>
		public override vdEntities Explode()
		{
			vdEntities entities = new vdEntities();
			entities.SetUnRegisterDocument(Document);

			if (Document != null)
				Document.UndoHistory.PushEnable(false);

			// Is the line a member of a frozen layer?
			if (!Layer.Frozen)
			{
				// NO - Fill up the collection with the sequenc numbers
				ObjectFigureEntitiesFill(ref entities);

				// Move this shape to its real place
				Matrix m = new Matrix();
				// The fill works in local coordinates, so each figure is moved by Origin to reach
				// its drawing position.
				m.TranslateMatrix(Origin);
				foreach (vdFigure f in entities)
				{
					f.Transformby(m);
				}
			}

			if (Document != null)
				Document.UndoHistory.PopEnable();

			// Collection is undefined if the layer is frozen
			return entities;
		}

		#endregion

		#endregion vdEntity code
		#region Public Methods

		/// <summary>
		/// Reversal is handled by the document's HookupSequences object, which receives this start
		/// shape.
		/// </summary>
		public void ReverseSequence()
		{
			bpDocumentSettings.GetDocumentSettingsObject(Document).HookupSequences.ReverseSequence(this);		
		}

		/// <summary>
		/// Removing the path goes through HookupSequences.DeleteSequence, not through a direct
		/// entity delete.
		/// </summary>
		public void Delete()
		{
			bpDocumentSettings.GetDocumentSettingsObject(Document).HookupSequences.DeleteSequence(this);		
		}

		#endregion
	}
}
