using System;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdOPMs;
using VectorDraw.Serialize;
using VectorDraw.Render;
using System.ComponentModel;
using System.Collections.Generic;
using BLASTPlanSystem.Globals;
using System.Windows.Forms;


namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// A drawing object for XY Zones.
    /// </summary>
    public class bpXYZone : vdShape
    {
        #region "Members"

        private string mZoneName = "";
        private int mZoneId = 0;
        private int mCurrentHoleCount = 0;
        private bool mZoneNormalVisibility = false;
        //List of all V timing zones used by holes in these XY Zones
        private Int32Array mZTimingZonesUsed = new Int32Array();
        private Vertexes mVertexesForHoleCollars = new Vertexes();

        private gPoint mTextCentrePoint = new gPoint();
        private double mTextHeight = 2.0;
        private double mTextRotationDegrees = 0.0;

        #endregion "Members"

        #region "Operations"

        /// <summary>
        /// Add a new VectorDraw shape object for XY Zones.
        /// </summary>
        /// <param name="docSettings">Document settings that receive the new zone.</param>
        /// <param name="NewZoneId">Identifier of the new zone.</param>
        public static void AddNewZoneToDocument(bpDocumentSettings docSettings, int NewZoneId)
        {
            docSettings.Document.UndoHistory.PushEnable(false);
            try
            {
                bpXYZone lNewZone = new bpXYZone();
                lNewZone.InitializeProperties();
                lNewZone.SetUnRegisterDocument(docSettings.Document);
                lNewZone.setDocumentDefaults();
                lNewZone.ZoneId = NewZoneId;
                lNewZone.ZoneName = "Zone " + lNewZone.ZoneId.ToString();
                lNewZone.Layer = docSettings.Document.Layers.FindName(classLayers.eDefaultLayer.XYZones.ToString());
                docSettings.Document.Model.Entities.AddItem(lNewZone);
                lNewZone.RecalculateZoneBoundary();
                lNewZone.ZoneNormalVisibility = true;
                docSettings.XYZonesMaintenance.XYTimingZones.Add(lNewZone);
            }
            finally
            {
                docSettings.Document.UndoHistory.PopEnable();
            }
        }//end of AddNewZoneToDocument

        #endregion "Operations"

        #region "Properties"

        #region Disable Some Base Class Properties

        [Browsable(false)]
        public override double Rotation
        {
            get { return 0.0; }
            set { }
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
            get { return base.Origin; }
            set { base.Origin = new gPoint(value); }
        }
        [Browsable(false)]
        public new VectorDraw.Professional.vdObjects.vdColor PenColor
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
        [Browsable(false)]
        public vdColor Colour
        {
            get { return PenColor; }
            set
            {
                PenColor.CopyFrom(value);
                RaiseOnAfterModify("PenColor");
                this.Update();
            }
        }
        #endregion"Disable Some Base Class Properties"

        #region "bp Properties"

        /// <summary>
        /// String identifier for XY Zone.
        /// </summary>
        [GlobalizedDescription("bpXYZone_ZoneName_Description"),
        GlobalizedDisplayName("bpXYZone_ZoneName_Display"),
        GlobalizedCategory("PropertyCategory_Display"),
        ]
        public string ZoneName
        {
            get { return mZoneName; }
            set
            {
                mZoneName = value.Trim();
                this.Update();
            }
        }
        /// <summary>
        /// Integer identifier for XY Zone.
        /// </summary>
        [Browsable(false)]
        public int ZoneId
        {
            get { return mZoneId; }
            set
            {
                mZoneId = value;
                this.Update();
            }
        }
        /// <summary>
        /// Return integer identifier for XY Zone.
        /// To be used when displaying property in a property grid control.
        /// </summary>
        [GlobalizedDisplayName("bpXYZone_ZoneIdDisplay_Display"),
        GlobalizedCategory("PropertyCategory_General"),
        GlobalizedDescription("bpXYZone_ZoneIdDisplay_Description")]
        public int ZoneIdDisplay
        {
            get { return mZoneId; }
        }
        /// <summary>
        ///Integer value indicating the current hole count in this XY Zone.
        /// </summary>
        [Browsable(false)]
        public int CurrentHoleCount
        {
            get { return mCurrentHoleCount; }
            set { mCurrentHoleCount = value; }
        }
        /// <summary>
        /// Return the current hole count in this XY Zone.
        /// To be used when displaying property in a property grid control.
        /// </summary>
        [GlobalizedDescription("bpXYZone_CurrentHoleCount_Description"),
        GlobalizedCategory("PropertyCategory_General"),
        GlobalizedDisplayName("bpXYZone_CurrentHoleCount_Display")]
        public int CurrentHoleCountDisplay
        {
            get { return mCurrentHoleCount; }
        }
        /// <summary>
        ///Boolean value indicating normal visibilty setting for XY Zone shape.
        /// </summary>
        [Browsable(false)]
        public bool ZoneNormalVisibility
        {
            get { return mZoneNormalVisibility; }
            set
            {
                mZoneNormalVisibility = value;
                this.Update();
            }
        }
        /// <summary>
        /// This will hold all the z timng zones used for this xy zone.
        /// These values will indicate the z zones that will be outlined when shape is made visible.
        /// </summary>
        [Browsable(false)]
        public Int32Array ZTimingZonesUsed
        {
            get { return mZTimingZonesUsed; }
            set { mZTimingZonesUsed = value; }
        }
        /// <summary>
        /// Outline vertexes drawn around the hole collars of this xy zone.
        /// </summary>
        [Browsable(false)]
        public Vertexes VertexesForHoleCollars
        {
            get { return mVertexesForHoleCollars; }
        }
        /// <summary>
        /// drawn Text
        /// </summary>
        [Browsable(false)]
        public gPoint TextCentrePoint
        {
            get { return mTextCentrePoint; }
            set { mTextCentrePoint = value; }
        }
        [Browsable(false)]
        public double TextHeight
        {
            get { return mTextHeight; }
            set { mTextHeight = value; }
        }
        [Browsable(false)]
        public double TextRotationDegrees
        {
            get { return mTextRotationDegrees; }
            set { mTextRotationDegrees = value; }
        }

        #endregion "bp Properties"

        #endregion "Properties"

        #region "Constructors / Destructors"

        /// <SUMMARY>
        /// This is the constructor of class.
        /// </SUMMARY>
        public bpXYZone()
            : base()
        { }

        ~bpXYZone()
        { }

        #endregion"Constructors / Destructors"

        #region "Serialization Overrides"

        /// <summary>
        /// This method is automatically called for every serialization 
        /// operation inside VectorDraw Professional.
        /// Override this method to add your properties to serializer.
        /// </summary>
        /// <param name="serializer">The serializer object.</param>
        public override void Serialize(Serializer serializer)
        {

            base.Serialize(serializer);

            //This serialization is a reguler text serialization.
            serializer.Serialize(mZoneId, "ZoneId");
            serializer.Serialize(mZoneName, "ZoneName");
            serializer.Serialize(mZoneNormalVisibility, "ZoneNormalVisibility");

            serializer.Serialize(mTextCentrePoint, "TextCentrePoint");
            serializer.Serialize(mTextHeight, "TextHeight");
            serializer.Serialize(mTextRotationDegrees, "TextRotationDegrees");
        }//end of Serialize

        /// <summary>
        /// This method is automatically called for every DeSerialization 
        /// operation inside VectorDraw Professional.
        /// Override this method to get your properties values from desierializer.
        /// </summary>
        /// <param name="deserializer">The deSerializer object.</param>
        /// <param name="fieldname">The current field name that deserializer reads.</param>
        /// <param name="value">The value of the field.</param>
        /// <returns>Return true to let desrializer know that we override this filed.</returns>
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;

            if (fieldname == "ZoneId")
            {
                mZoneId = (Int32)value;
            }
            else if (fieldname == "ZoneName")
            {
                mZoneName = (string)value;
            }
            else if (fieldname == "ZoneNormalVisibility")
            {
                mZoneNormalVisibility = (bool)value;
            }
            else if (fieldname == "TextCentrePoint")
            {
                mTextCentrePoint = (gPoint)value;
            }
            else if (fieldname == "TextHeight")
            {
                mTextHeight = (Double)value;
            }
            else if (fieldname == "TextRotationDegrees")
            {
                mTextRotationDegrees = (Double)value;
            }
            //Always return true to let deserializeR LNOW THAT YOU DESERILAIZE the value.
            return true;
        }//end of DeSerialize

        #endregion "Serialization Overrides"

        #region "vddbXRecords Overrides"

        /// <SUMMARY>
        /// Ovveride this method if you want to return all geometric entities of ObjectFigure.
        /// Use this method to create a collection of vdFigures that represent the object
        /// and fill this collection inside this method.
        /// </SUMMARY>
        /// <param name="entities">The collection you have to fill with entities that reprents ObjectFigure.</param>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            //Fill the entities coolection
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                ObjectFigureEntitiesFill(ref entities);
            }
            finally
            {
                this.Document.UndoHistory.PopEnable();
            }
        }//end of FillShapeEntiteis

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
        }//end of OnDocumentSelected

        protected override void OnOwnerChanged()
        {
            base.OnOwnerChanged();

        }//end of OnOwnerChanged

        #endregion "vddbXRecords Overrides"

        #region "Base Class Overrides"

        public override void InitializeProperties()
        {
            base.InitializeProperties();

        }//end of InitializeProperties

        public override void Update()
        {
            base.Update();

        }//end of Update

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);

            bpXYZone lFrom = _from as bpXYZone;
            if (lFrom == null) return;

            mZoneName = lFrom.mZoneName;
            mZoneId = lFrom.mZoneId;
            mCurrentHoleCount = lFrom.mCurrentHoleCount;
            mZoneNormalVisibility = lFrom.mZoneNormalVisibility;

            mZTimingZonesUsed = new Int32Array();
            mZTimingZonesUsed.AddRange(lFrom.mZTimingZonesUsed);

            mVertexesForHoleCollars = new Vertexes(lFrom.mVertexesForHoleCollars);

            mTextCentrePoint = new gPoint(lFrom.mTextCentrePoint);
            mTextHeight = lFrom.mTextHeight;
            mTextRotationDegrees = lFrom.mTextRotationDegrees;
        }//end of MatchProperties

        public override void Transformby(VectorDraw.Geometry.Matrix mat)
        {
            if (mat.IsUnitMatrix()) return;
            Matrix amat = ECSMatrix * mat;
            MatrixProperties amp = amat.Properties;
            base.Transformby(mat);
        }//end of Transformby

        public override gPoints GetGripPoints()
        {
            gPoints lPoints = new gPoints();
            if (mCurrentHoleCount > 0)
            {
                lPoints.Add(mTextCentrePoint);
            }
            return lPoints;
        }//end of function

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if ((Indexes == null) || Indexes.Count == 0) return;
            if (dx == 0 && dy == 0 && dz == 0) return;
            if (mCurrentHoleCount > 0)
            {
                mTextCentrePoint = mTextCentrePoint + new gPoint(dx, dy, 0);
                this.Update();
            }
        }//end of function

        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            if (this.Deleted) return false;
            if (base.IsTableObjectDependOn(table) == true) return true;
            return false;
        }//end of IsTableObjectDependOn

        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {

            if (args.BreakOnObject != null && args.IsObjectFound) return;
            if (this.Deleted) return;

            base.GetTableDependecies(args);
        }//end of GetTableDependecies

        private void AddTimingZoneVertexesAndTextToEntities(ref vdEntities entities, Vertexes vertexes)
        {
            vdPolyline lPolyline = new vdPolyline();
            lPolyline.MatchProperties(this, this.Document);
            entities.AddItem(lPolyline);
            lPolyline.VertexList = (Vertexes)vertexes.Clone();
            lPolyline.PenColor.SystemColor = Colour.SystemColor;
            //text drawn in XY mid of timing zone
            vdText lDrawnText = new vdText();
            lDrawnText.MatchProperties(this, this.Document);
            lDrawnText.setDocumentDefaults();
            lDrawnText.Layer = Layer;
            lDrawnText.InsertionPoint = mTextCentrePoint;
            lDrawnText.PenColor.SystemColor = Colour.SystemColor;
            lDrawnText.PenColor.AlphaBlending = 40;
            lDrawnText.Height = mTextHeight;
            lDrawnText.HorJustify = VdConstHorJust.vdTextHorCenter;
            lDrawnText.VerJustify = VdConstVerJust.vdTextVerCenter;
            lDrawnText.Rotation = VectorDraw.Geometry.Globals.DegreesToRadians(mTextRotationDegrees);
            lDrawnText.TextString = ZoneName;
            entities.AddItem(lDrawnText);
        }// end of AddTimingZoneVertexesAndTextToEntities

        /// <summary>
        /// Internal Use
        /// </summary>
        /// <param name="entities"></param>
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            bpDocumentSettings lDocSettings = bpDocumentSettings.GetDocumentSettingsObject(this.Document);
            //timing zone normal visibilty
            if (mZoneNormalVisibility && mCurrentHoleCount > 0)
            {
                AddTimingZoneVertexesAndTextToEntities(ref entities, mVertexesForHoleCollars);
            }
        }

        /// <summary>
        /// Recalculate the hole outline
        /// </summary>
        public void RecalculateZoneBoundary()
        {
            this.Document.UndoHistory.PushEnable(false);
            try
            {
                bool lFirstTimeInitialisation = (mCurrentHoleCount == 0);
                mCurrentHoleCount = 0;
                mZTimingZonesUsed.RemoveAll();
                //collect all the hole origins XY points, then find outmost boundary polygon at XY
                gPoints lHolePoints = new gPoints();
                foreach (vdFigure lFigure in this.Document.Model.Entities)
                {
                    if (lFigure.Deleted || !(lFigure is bpHole)) continue;
                    bpHole lHole = lFigure as bpHole;
                    if (lHole.HoleXYZone == mZoneId)
                    {
                        lHolePoints.Add(lHole.Origin);
                        mCurrentHoleCount++;
                        foreach (int lValue in lHole.DeckArrayZTimingZones)
                        {
                            if (lValue < 0) continue;
                            if (mZTimingZonesUsed.Contains(lValue) == false)
                            {
                                mZTimingZonesUsed.AddItem(lValue);
                            }
                        }//next decks
                    }
                }//next shape
                //sort all z timing zones from smallest to largest
                ZTimingZonesUsed.shortAscending();
                //enlarge hole collar radius and attempt to find outline by using this boundary method
                gPoints lHoleBoundaryPoints = null;
                if (lHolePoints.Count == 1)
                {
                    lHoleBoundaryPoints = new gPoints(lHolePoints[0]);
                }
                else if (lHolePoints.Count > 1)
                {
                    lHoleBoundaryPoints = lHolePoints.GetOutlineBoundary();
                }
                gPoints lBoundaryHole = new gPoints();
                if (lHoleBoundaryPoints != null && lHoleBoundaryPoints.Count > 0)
                {
                    gPoints lArcCirclePoints = VectorDraw.Geometry.Globals.GetArcSamplePoints(12, ZONE_BOUNDARY_EXTRA_WIDTH_OFFSET, 0, Math.PI * 2.0);
                    foreach (gPoint lHolePoint in lHoleBoundaryPoints)
                    {
                        Matrix lMat = new Matrix();
                        lMat.TranslateMatrix(lHolePoint);
                        lBoundaryHole.AddRange(lArcCirclePoints.GetTransformCopy(lMat));
                    }//next hole point
                    mVertexesForHoleCollars = new Vertexes(lBoundaryHole.GetOutlineBoundary());
                    if (lFirstTimeInitialisation && mTextCentrePoint == new gPoint())
                    {
                        mTextCentrePoint = mVertexesForHoleCollars.GetBox().MidPoint;
                    }
                    else
                    {
                        mTextCentrePoint = new gPoint(mTextCentrePoint.x, mTextCentrePoint.y, mVertexesForHoleCollars.GetBox().MidPoint.z);
                    }
                }//end of at least one hole boundary point found
            }
            finally
            {
                this.Document.UndoHistory.PopEnable();
            }
            this.Update();
        }

        /// <SUMMARY>
        /// Override this method to blast your shape and grab the enities.
        /// </SUMMARY>
        /// <returns>A vdObjectCollection that holds the entities of Shape.</returns>
        public override vdEntities Explode()
        {
            vdEntities lResult = new vdEntities();
            lResult.SetUnRegisterDocument(this.Document);
            if (this.Document != null) this.Document.UndoHistory.PushEnable(false);
            if (this.Layer.Frozen == false)
            {
                ObjectFigureEntitiesFill(ref lResult);
            }

            if (this.Document != null) this.Document.UndoHistory.PopEnable();
            return lResult;
        }//end of Explode

        #endregion"Base Class Overrides"

        #region "Zone Boundary Message Constants"

        public static double ZONE_BOUNDARY_EXTRA_Z_OFFSET = 0.001;
        public static double ZONE_BOUNDARY_EXTRA_WIDTH_OFFSET = 1.0;

        #endregion "Zone Boundary Message Constants"
    }//end of classe bpXYZone
}//end of namespace BLASTPlanSystem.DrawingObjects
