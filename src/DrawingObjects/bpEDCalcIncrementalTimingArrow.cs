using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

using VectorDraw.Render;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;

using VisualHint.SmartPropertyGrid;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.DrawingObjects
{
    public class bpEDCalcIncrementalTimingArrow : vdShape, IvdProxyFigure, IvdProxySerializer, IVDSerialise
    {
        // CONSTANT - with a 100 millisecond delay time.
        private const int DEFAULT_DELAY_VALUE = 100;

        private gPoints mArrowOpenPoints = new gPoints();  //It consist of three lines

        private bpHole mHoleStart = null;
        private bpHole mHoleEnd = null;

        private gPoint mPointStart = new gPoint();
        private gPoint mPointEnd = new gPoint();

        private vdHandle mHoleHandleStart = null;
        private vdHandle mHoleHandleEnd = null;

        private bool mShowDelayBlack = false;
        private int mDelayValue = DEFAULT_DELAY_VALUE;

        private bpEDCalcIncrementalTimingArrows mMasterTimingArrows = null;
        private vdHandle mMasterTimingArrowsHandle = new vdHandle();

        public bpEDCalcIncrementalTimingArrow() : base() 
        {
            mArrowOpenPoints.Add(new gPoint(0.0, 0.0, 0.0));
            mArrowOpenPoints.Add(new gPoint(-0.5, -0.5, 0.0));
            mArrowOpenPoints.Add(new gPoint(0.0, 0.0, 0.0));
            mArrowOpenPoints.Add(new gPoint(-0.5, +0.5, 0.0));
        }

        // this property calculates and returns the real (or "actual") length of this timing arrow.  
        // the existing "Length" property doesn't return the true length
        [Browsable(false)]
        public double RealLength
        {
            get
            {
                if ((mHoleStart != null) && (mHoleEnd != null))
                {
                    try
                    {
                        gPoints points = new gPoints();
                        points.Add(mHoleStart.Origin);
                        points.Add(mHoleEnd.Origin);

                        // note the 'Length" property now returns the real length of all of the points
                        //   contained in the object.
                        return points.Length();
                    }
                    catch
                    {
                        return 0;
                    }
                }   
                else
                    return 0;
            }
        }

        [GlobalizedDisplayName("bpEDCalcIncrementalTimingArrow_DelayValue_Display")]
        [GlobalizedCategory("PropertyCategory_Delay")]
        [GlobalizedDescription("bpEDCalcIncrementalTimingArrow_DelayValue_Description")]
        public int DelayValue
        {
            get
            {
                return mDelayValue;
            }
            set
            {
                mDelayValue = value;
            }
        }
        [Browsable(false)]
        public bpEDCalcIncrementalTimingArrows MasterTimingArrows
        {
            get
            {
                return mMasterTimingArrows;
            }
            set
            {
                mMasterTimingArrows = value;
            }
        }
        [Browsable(false)]
        public vdHandle MasterTimingArrowsHandle
        {
            get
            {
                return mMasterTimingArrowsHandle;
            }
            set
            {
                mMasterTimingArrowsHandle = value;
            }
        }

        [Browsable(false)]
        public vdHandle HoleHandleStart
        {
            get
            {
                return mHoleHandleStart;
            }
            set
            {
                AddHistory("HoleHandleStart", value);
                mHoleHandleStart = value;

                mHoleStart = null;
                RaiseOnAfterModify("HoleHandleStart");
                Update();
            }
        }
        [Browsable(false)]
        public vdHandle HoleHandleEnd
        {
            get
            {
                return mHoleHandleEnd;
            }
            set
            {
                AddHistory("HoleHandleEnd", value);
                mHoleHandleEnd = value;

                mHoleEnd = null;
                RaiseOnAfterModify("HoleHandleEnd"); 
                Update();
            }
        }

        [Browsable(false)]
        public gPoint InternalPointStart
        {
            get
            {
                return mPointStart;
            }
            set
            {
                mPointStart = value;
            }
        }
        [Browsable(false)]
        public gPoint InternalPointEnd
        {
            get
            {
                return mPointEnd;
            }
            set
            {
                mPointEnd = value;
            }
        }

        [Browsable(false)]
        public bpHole HoleStart
        {
            get
            {
                return mHoleStart;
            }
            set
            {
                mHoleStart = value;
            }
        }
        [Browsable(false)]
        public bpHole HoleEnd
        {
            get
            {
                return mHoleEnd;
            }
            set
            {
                mHoleEnd = value;
            }
        }

        //---------------------
        // Reverses the direction of the timing arrow the opposite direction.
        public void ReverseDirection()
        {
            //Swap the points
            vdHandle start = mHoleHandleStart;
            vdHandle end = mHoleHandleEnd;

            HoleHandleStart = end;
            HoleHandleEnd = start;

            Update();
        }
        /*-[ Striping from vdFigure - As bpArrowLine makes use of those propeties. ]-*/

        [Browsable(false)]
        public vdHandle Handle { get { return base.Handle; } }
        [Browsable(false)]
        public bool HighLight { get { return base.HighLight; } set { base.HighLight = value; } }
        [Browsable(false)]
        public vdLayer Layer { get { return base.Layer; } set { base.Layer = value; } }
        [Browsable(false)]
        public vdLineType LineType { get { return base.LineType; } set { base.LineType = value; } }
        [Browsable(false)]
        public double LineTypeScale { get { return base.LineTypeScale; } set { base.LineTypeScale = value; } }
        [Browsable(false)]
        public VdConstLineWeight LineWeight { get { return base.LineWeight; } set { base.LineWeight = value; } }
        [Browsable(false)]
        public double PenWidth { get { return base.PenWidth; } set { base.PenWidth = value; } }
        [Browsable(false)]
        public string URL { get { return base.URL; } set { base.URL = value; } }
        [Browsable(false)]
        new public vdFigure.VisibilityEnum visibility { get { return base.visibility; } set { base.visibility = value; } }
        [Browsable(false)]
        public string ToolTip { get { return base.ToolTip; } set { base.ToolTip = value; } }
        [Browsable(false)]
        public Draw3DFlagEnum Draw3DFlag { get { return base.Draw3DFlag; } set { base.Draw3DFlag = value; } }
        [Browsable(false)]
        public byte FadeEffect { get { return base.FadeEffect; } set { base.FadeEffect = value; } }
        [Browsable(false)]
        public vdFigure.TransparencyMethodEnum TransparencyMethod { get { return base.TransparencyMethod; } set { base.TransparencyMethod = value; } }
        [Browsable(false)]
        new public string Label
        {
            get { return base.Label; } 
            set 
            { 
                base.Label = value;
                base.ToolTip = value;
            } 
        }
        [Browsable(false)]
        new public vdXProperties XProperties { get { return base.XProperties; } set { } }
        [Browsable(false)]
        new public vdColor PenColor { get { return base.PenColor; } set { } }
        [Browsable(false)]
        public override Vector ExtrusionVector { get { return base.ExtrusionVector; } set { base.ExtrusionVector = value; } }
        [Browsable(false)]
        public override double Rotation { get { return 0; } set { } }
        [Browsable(false)]
        public override Vector Scales { get { return new Vector(1.0, 1.0, 1.0); } set { } }
        [Browsable(false)]
        public override gPoint Origin { get { return new gPoint(); } set { } }
        
        //---------------------
        // SHOW DELAY TEXT IN BLACK
        //
        [Browsable(false)]
        public bool ShowDelayBlack
        {
            get
            {
                return mShowDelayBlack;
            }
            set
            {
                mShowDelayBlack = value;
            }
        }

        //-----------
        private Matrix ArrowEcsMatrixStart(Vector ViewDir, bpDocumentSettings docSettings, gPoint startPoint, gPoint endPoint)
        {
            Matrix ret = new Matrix();

            ret.ScaleMatrix(docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor, docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor, 1);

            ret.ApplyECS2WCS(new Vector(), new Vector(endPoint, startPoint));

            ret.TranslateMatrix(startPoint);

            return ret;
        }

        private Matrix ArrowEcsMatrixEnd(Vector ViewDir, bpDocumentSettings docSettings, gPoint startPoint, gPoint endPoint)
        {
            Matrix ret = new Matrix();

            ret.ScaleMatrix(docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor, docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor, 1);

            ret.ApplyECS2WCS(new Vector(), new Vector(startPoint, endPoint));

            ret.TranslateMatrix(endPoint);

            return ret;
        }

        private void CalcOffsetStartAndEndPoints(bpDocumentSettings docSettings, ref gPoint startPoint, ref gPoint endPoint)
        {
            double radiusStart = 0;

            if (mHoleStart != null)
            {
                if (mHoleStart.IsDummyHole == false)
                {
                    switch (mHoleStart.TimingState)
                    {
                        case eHoleTimingState.Normal:
                            radiusStart = mHoleStart.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                            break;

                        case eHoleTimingState.Surface:
                            radiusStart = mHoleStart.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            break;

                        case eHoleTimingState.Hole:
                        case eHoleTimingState.HoleAfterFire:
                            // for holes, we take into account whether the user has specified the hole tracks to be 
                            //     shown (the calculated track) or a circle where the toe is (if the track isn't there)
                            if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                            {
                                // are the tracks supposed to be frozen?  if so, then they aren't visible, so then we use the surface scale factor
                                if (classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks) == false)
                                    radiusStart = mHoleStart.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;

                                    // and if the tracks are supposed to be visible, then they are, so we use the hole scale factor
                                else
                                    radiusStart = mHoleStart.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            }
                            // else we're using the fired hole diameter instead, so then we always use the hole scale factor
                            else
                                radiusStart = mHoleStart.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            break;
                    }
                }
                // dummy hole
                else
                {
                    radiusStart = docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                }
            }

            double radiusEnd = 0;

            if (mHoleEnd != null)
            {
                if (mHoleEnd.IsDummyHole == false)
                {
                    switch (mHoleEnd.TimingState)
                    {
                        case eHoleTimingState.Normal:
                            radiusEnd = mHoleEnd.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                            break;

                        case eHoleTimingState.Surface:
                            radiusEnd = mHoleEnd.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;
                            break;

                        case eHoleTimingState.Hole:
                        case eHoleTimingState.HoleAfterFire:
                            // for holes, we take into account whether the user has specified the hole tracks to be 
                            //     shown (the calculated track) or a circle where the toe is (if the track isn't there)
                            if (GlobalSettingsManager.GlobalSettings.HoleFiredDisplayType == GlobalDefines.eHoleFiredDisplayType.ToeCircle)
                            {
                                // are the tracks supposed to be frozen?  if so, then they aren't visible, so then we use the surface scale factor
                                if (classHelperFunctions.GetLayerFrozenState(Document, classLayers.eDefaultLayer.HoleTracks) == false)
                                    radiusEnd = mHoleEnd.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredSurfaceScaleFactor;

                                    // and if the tracks are supposed to be visible, then they are, so we use the hole scale factor
                                else
                                    radiusEnd = mHoleEnd.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            }
                            // else we're using the fired hole diameter instead, so then we always use the hole scale factor
                            else
                                radiusEnd = mHoleEnd.Radius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor * GlobalSettingsManager.GlobalSettings.HoleFiredHoleScaleFactor;
                            break;
                    }
                }
                // dummy hole
                else
                {
                    radiusEnd = docSettings.LargestHoleRadius * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
                }
            }

            //Start End Point
            double X = (mPointStart.x - mPointEnd.x);
            double Y = (mPointStart.y - mPointEnd.y);
            double ArrowPointX = 0;
            double ArrowPointY = 0;
            double incrementalAngle;
            incrementalAngle = Math.Atan(Y / X);
            ArrowPointX = Math.Cos(incrementalAngle) * radiusStart;
            ArrowPointY = Math.Sin(incrementalAngle) * radiusStart;
            gPoint arrowStartPoint = new gPoint(mPointStart);

            if (X >= 0 && Y >= 0)
            {
                arrowStartPoint.x -= ArrowPointX;
                arrowStartPoint.y -= ArrowPointY;
            }
            else if (X >= 0 && Y < 0)
            {
                arrowStartPoint.x -= ArrowPointX;
                arrowStartPoint.y -= ArrowPointY;
            }
            else if (X < 0 && Y >= 0)
            {
                arrowStartPoint.x += ArrowPointX;
                arrowStartPoint.y += ArrowPointY;
            }
            else
            {
                arrowStartPoint.x += ArrowPointX;
                arrowStartPoint.y += ArrowPointY;
            }

            startPoint = arrowStartPoint;

            //End ArrowEnd Point

            X = (mPointStart.x - mPointEnd.x);
            Y = (mPointStart.y - mPointEnd.y);
            ArrowPointX = 0;
            ArrowPointY = 0;
            incrementalAngle = Math.Atan(Y / X);
            ArrowPointX = Math.Cos(incrementalAngle) * radiusEnd;
            ArrowPointY = Math.Sin(incrementalAngle) * radiusEnd;
            gPoint arrowEndPoint = new gPoint(mPointEnd);

            if (X >= 0 && Y >= 0)
            {
                arrowEndPoint.x += ArrowPointX;
                arrowEndPoint.y += ArrowPointY;
            }
            else if (X >= 0 && Y < 0)
            {
                arrowEndPoint.x += ArrowPointX;
                arrowEndPoint.y += ArrowPointY;
            }
            else if (X < 0 && Y >= 0)
            {
                arrowEndPoint.x -= ArrowPointX;
                arrowEndPoint.y -= ArrowPointY;
            }
            else
            {
                arrowEndPoint.x -= ArrowPointX;
                arrowEndPoint.y -= ArrowPointY;
            }

            endPoint = arrowEndPoint;
        }

        //This method is used for saving all of the objects data
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);

            serializer.Serialize(mPointStart, "PointStart");
            serializer.Serialize(mPointEnd, "PointEnd");

            serializer.Serialize(mHoleHandleStart, "HoleHandleStart");
            serializer.Serialize(mHoleHandleEnd, "HoleHandleEnd");

            serializer.Serialize(mDelayValue, "DelayValue");

            serializer.Serialize(mMasterTimingArrowsHandle, "MasterTimingArrowsHandle");
        }

        //This method is used for restoring the object data saved by the Serialize method.
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "PointStart")
                mPointStart = (gPoint)value;
            else if (fieldname == "PointEnd")
                mPointEnd = (gPoint)value;
            else if (fieldname == "HoleHandleStart")
                mHoleHandleStart = (vdHandle)value;
            else if (fieldname == "HoleHandleEnd")
                mHoleHandleEnd = (vdHandle)value;
            else if (fieldname == "DelayValue")
                mDelayValue = (int)value;
            else if (fieldname == "MasterTimingArrowsHandle")
                mMasterTimingArrowsHandle = (vdHandle)value;
            else
                return false;

            return true;
        }
        public override Box BoundingBox
        {
            get
            {
                mBoundBox = base.BoundingBox;
                return mBoundBox;
            }
        }
        //---------------------
        //Transform this figure  using Transformby method of the gPoint class
        public override void Transformby(Matrix mat)
        {
            mPointStart = mat.Transform(mPointStart);
            mPointEnd = mat.Transform(mPointEnd);

            base.Transformby(mat);
        }

        /// <summary>
        ///  Create the arrow head polylines.  The ECS is defined as X along the direction,
        ///  a center near the end but beyond the arrow head.
        /// </summary>
        private List<gPoints> CreateArrowEndGPointsArray()
        {
            List<gPoints> gPointsArray = new List<gPoints>();

            //This gPoints is used to create the arrow openend (three lines)
            gPoints points = (gPoints)mArrowOpenPoints.Clone();
            gPointsArray.Add(points);

            return gPointsArray;
        }
        //---------------------
        //Call the ObjectFigureEntitiesFill method to fill the Entities collection.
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
        //---------------------
        //Return the start and end GripPoints
        public override gPoints GetGripPoints()
        {
            gPoints gpoints = new gPoints();
            gpoints.Add(mPointStart);
            gpoints.Add(mPointEnd);
            return gpoints;
        }
        //---------------------
        // We should not do anything for the GripPoints.
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {           
        }
        public void MoveStartOrEndPointDuringGripMove(bool IsStartPoint, gPoint newPoint)
        {
            if (IsStartPoint)
            {
                mPointStart = (gPoint)(newPoint.Clone());
            }
            else
            {
                mPointEnd = (gPoint)(newPoint.Clone());
            }
            base.Update();
            Document.ActionDrawFigure(this);
        }

        //---------------------
        // We should copy the figures special properties
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            bpEDCalcIncrementalTimingArrow fig = _from as bpEDCalcIncrementalTimingArrow;
            if (fig == null) return;

            this.HoleHandleStart = fig.HoleHandleStart;
            this.HoleHandleEnd = fig.HoleHandleEnd;

            this.InternalPointStart.CopyFrom(fig.InternalPointStart);
            this.InternalPointEnd.CopyFrom(fig.InternalPointEnd);

            DelayValue = fig.DelayValue;
        }
        //If a figure deeply depend on table return true
        public override bool IsTableObjectDependOn(vdPrimary table)
        {
            //Stop Recursion  if dimmension is deleted
            if (Deleted)
                return false;

            if (base.IsTableObjectDependOn(table))
                return true;
            

            return false;
        }
        /// <summary>
        /// GetTableDependecies Method
        /// </summary>
        public override void GetTableDependecies(vdTableDependeciesArgs args)
        {
            if (args.BreakOnObject != null)
                if (args.IsObjectFound)
                    return;

            base.GetTableDependecies(args);

        }
        //In the Update method we  have to assign the new values for all the properties of this object which depend on values of the Other objects
        public override void Update()
        {
            // we should always call the base.Update method first if we want to keep the objects behavior.
            base.Update();

            if (Document != null && mMasterTimingArrows == null)
                mMasterTimingArrows = (bpEDCalcIncrementalTimingArrows)Document.FindFromHandle(mMasterTimingArrowsHandle, typeof(bpEDCalcIncrementalTimingArrows));

            if ((Document != null) && (!(Document.ActionLayout.OverAllActiveAction is CmdMoveGripPoints)))
            {
                if (mHoleStart == null)
                    mHoleStart = (bpHole)Document.FindFromHandle(mHoleHandleStart, typeof(bpHole));

                if (mHoleEnd == null)
                    mHoleEnd = (bpHole)Document.FindFromHandle(mHoleHandleEnd, typeof(bpHole));

                if (mHoleStart != null)
                {
                    mPointStart.CopyFrom(mHoleStart.Origin);
                }

                if (mHoleEnd != null)
                {
                    mPointEnd.CopyFrom(mHoleEnd.Origin);
                }
            }
        }
        public void ForceDataReload()
        {
            mHoleStart = null;
            mHoleEnd = null;
        }

        // the methods that do the actual work for this class
        private void ObjectFigureEntitiesFill(ref vdEntities entities)
        {
            if ((Document != null) && (mHoleStart != null) && (mHoleEnd != null) && (mHoleStart.visibility == vdFigure.VisibilityEnum.visShow) && (mHoleEnd.visibility == vdFigure.VisibilityEnum.visShow))
            {
                bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(Document);
                if (docSettings == null)
                    return;

                //Calculating the nearby CenterPoint of the arrow shaft;
                gPoint startPoint = new gPoint();
                gPoint endPoint = new gPoint();

                CalcOffsetStartAndEndPoints(docSettings, ref startPoint, ref endPoint);

                PenColor.IsForGround = true;

                //This vdLine is the shaft of the arrow.                

                vdLine initialLine = new vdLine();
                initialLine.MatchProperties(this, Document);
                initialLine.StartPoint = startPoint;
                initialLine.EndPoint = endPoint;

                // setting the pen color needs to be done AFTER matchproperties so that color doesn't get overwritten
                ((vdFigure)initialLine).PenColor.CopyFrom(this.PenColor);

                // pay attention to the lineweight/pen width specified and update it here - overrides the matchproperties
                ((vdFigure)initialLine).LineWeight = BLASTPlanSystem.Misc.classHelperFunctions.HoleTieWidthToLineWeight(GlobalSettingsManager.GlobalSettings.HoleTieLineWidth);

                // add the hole line to the collection
                entities.AddItem(initialLine);                

                // arrow lines
                
                // the resultant list is the arrow head polygons (contained in gpoints).
                List<gPoints> gPointsArray = CreateArrowEndGPointsArray();

                if (gPointsArray.Count > 0)
                {
                    foreach (gPoints pnts in gPointsArray)
                    {
                        vdPolyline entity = new vdPolyline();
                        entity.MatchProperties(this, Document);
                        entity.VertexList.AddRange(pnts);
                        //Apply the ECS of the figure to the entity converting from OCS to WCS usinf the TransformBy of the vdFigure class.
                        entity.Transformby(ArrowEcsMatrixEnd(new Vector(0.0, 0.0, 1.0), docSettings, startPoint, endPoint));

                        // setting the pen color needs to be done AFTER matchproperties so that color doesn't get overwritten
                        ((vdFigure)entity).PenColor.CopyFrom(this.PenColor);

                        // pay attention to the lineweight/pen width specified and update it here - overrides the matchproperties
                        ((vdFigure)entity).LineWeight = BLASTPlanSystem.Misc.classHelperFunctions.HoleTieWidthToLineWeight(GlobalSettingsManager.GlobalSettings.HoleTieLineWidth);
                                                
                        // add the hole line to the collection
                        entities.AddItem(entity);
                    }
                }

                // next, add the text
                vdText text = new vdText();
                text.MatchProperties(this, Document);
                text.setDocumentDefaults();
                entities.AddItem(text);
                text.setDocumentDefaults();
                text.TextString = mDelayValue.ToString();
                // the hole text height is specified in the document settings
                text.Height = docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleTextScaleFactor;

                text.PenColor.IsForGround = true;

                text.HorJustify = VdConstHorJust.vdTextHorCenter;

                //We need to calculate the rotation angle of the text the angle should be between 0 - 2phi.
                double TextAngle = (startPoint.GetAngle(endPoint));
                if (TextAngle > (Math.PI / 2) && TextAngle < Math.PI)
                {
                    TextAngle += Math.PI;
                }
                else if (TextAngle > (Math.PI) && TextAngle < (3 * Math.PI / 2))
                {
                    TextAngle -= Math.PI;
                }

                //Rotate and located the Text
                gPoint textInsPoint = gPoint.MidPoint(startPoint, endPoint);
                gPoint textAlign = gPoint.MidPoint(startPoint, endPoint);

                gPoints gpoints = new gPoints();
                gpoints.Add(startPoint);
                gpoints.Add(endPoint);
                double distance = gpoints.Length() / 2;

                double textOffset = (docSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor) / 5;
                double angle = 0;

                if (TextAngle > 0 && TextAngle < (Math.PI / 2))
                {
                    angle = Math.Atan(textOffset / distance) + TextAngle;
                }
                else
                {
                    angle = Math.Atan(textOffset / distance) + TextAngle;
                }

                double offsetY = (Math.Sin(angle) * textOffset);
                double offsetX = (Math.Cos(angle) * textOffset);

                textInsPoint.x -= offsetY;
                textInsPoint.y += offsetX;

                text.InsertionPoint = textInsPoint;
                text.Rotation = TextAngle;
                text.AlignmentPoint = textAlign;
            }
        }

        //When this figure is exploded then this method will called
        public override vdEntities Explode()
        {
            vdEntities entities = new vdEntities();
            entities.SetUnRegisterDocument(Document);
            if (Document != null) Document.UndoHistory.PushEnable(false);
            if (Document != null) Document.UndoHistory.PopEnable();
            return entities;
        }

        public void PropertyGridFilterOut(PropertyGrid propertyGrid, PropertyPreFilterOutEventArgs e)
        {
        }

    }
}
