/*
 * An interactive VectorDraw action that rotates the view of a layout as the user drags with the
 * left mouse button, turning the render's current matrix about a fixed origin. Start records the
 * starting view matrix and view centre as one undo group, then fixes the origin from the given
 * rotation centre or from the view centre. Each left-button MouseMove rebuilds the matrix from the
 * reference state captured by UpdateReferenceProperties, choosing orbit, glide or free rotation
 * from the render's SceneRotationSpeed. The guide circle is drawn only while its draw-over handler
 * is briefly attached around the redraw in MouseMoveAction, or directly from Show. Right click or
 * Escape ends the action, and DeActivated redraws the view without the circle.
 */
namespace BLASTPlanSystem.Misc
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using VectorDraw.Actions;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Render;
    using VectorDraw.WinMessages;


    class ActionRotateView : BaseAction
    {
        /// <summary>
        /// Cursors are loaded once for all instances; a cursor stays null if its resource is
        /// absent.
        /// </summary>
        static Cursor mCursorRot3D;
        static Cursor mCursorRot3D_2;
        static Cursor mCursorRot3d_v;

        /// <summary>
        /// Unit-sphere vector under the pointer when the reference was taken; free rotation
        /// measures from it.
        /// </summary>
        Vector mDown;
        /// <summary>
        /// Trackball radius as a fraction of half the smaller render dimension, used both for
        /// hit-testing and for the drawn circle.
        /// </summary>
        double mRadius;
        /// <summary>
        /// View matrix at the reference moment; every rotation is composed onto this copy rather
        /// than onto the live matrix.
        /// </summary>
        Matrix mCurrentMatrix;
        vdLayout mLayout;
        Point mRefpoint;
        /// <summary>
        /// Rotation centre in view coordinates, set in Start.
        /// </summary>
        gPoint mOrigin;

        //This is the point around which the hole shebang rotates.
        gPoint mRotationCentre;
        /// <summary>
        /// Set once references are first captured, so a drag that begins without a left MouseDown
        /// still gets a reference on its first move.
        /// </summary>
        bool mbUpdateReferenceProperties;

        static ActionRotateView()
        {
            mCursorRot3D = LoadCursor("CursorCADRotate3D");
            mCursorRot3D_2 = LoadCursor("CursorCADRotate3D_2");
            mCursorRot3d_v = LoadCursor("CursorCADRotate3D_v");
        }

        /// <summary>
        /// Reads the resource as a byte array and builds the cursor from a memory stream over it.
        /// </summary>
        static Cursor LoadCursor(string resourceName)
        {
            Cursor cursor = null;

            //read directly from Action Resource file
            Object obj = BLASTPlanSystem.Properties.Resources.ResourceManager.GetObject(resourceName);
            if (obj != null)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])obj);
                cursor = new Cursor(ms);
            }

            return cursor;
        }

        static Quaternion QuaternionAxisToAxis(Vector pvFrom, Vector pvTo)
        {
            return new Quaternion(pvFrom, pvTo);
        }

        public override bool UserWaiting { get { return true; } }
        public override bool WaitingPoint { get { return false; } }
        public override bool ShowOnPaint { get { return false; } }
        public override bool UsesDraw { get { return false; } }

        /// <summary>
        /// The rotation centre may be null, in which case Start centres on the view centre.
        /// </summary>
        public ActionRotateView(vdLayout layout, gPoint rotationCentre)
        {
            mDown = new Vector();
            mRadius = 0.85;
            mCurrentMatrix = new Matrix();
            mRefpoint = new Point();
            mOrigin = new gPoint();
            mLayout = layout;
            mRotationCentre = rotationCentre;
            ValueTypeProp |= (valueType)0x1000;
            FixPointLocation = FixPointLocationEnum.Command;
        }

        /// <summary>
        /// Maps a screen pixel onto a virtual trackball of radius mRadius*min(w,h)/2 centred in the
        /// render, with x mirrored. Points inside the circle get z = sqrt(1 - x²-y²); points
        /// outside are scaled onto the rim with z = 0. Example: w=800, h=600, so the scale is
        /// 0.85*300 = 255; a point 400,300 from the upper left gives (0,0,1), while 700,300 gives x
        /// = -300/255 ≈ -1.18, which is normalised to (-1,0,0).
        /// </summary>
        Vector ScreenToVector(int sx, int sy)
        {
            int w = Render.Width, h = Render.Height;
            int d = Math.Min(w, h);
            sx -= Render.UpperLeft.X;
            sy -= Render.UpperLeft.Y;
            double x = -(sx - w / 2) / (mRadius * d / 2);
            double y = (sy - h / 2) / (mRadius * d / 2);
            double z = 0;
            double n = x * x + y * y;
            if (n > 1.0)
            {
                double k = 1.0 / Math.Sqrt(n);
                x *= k;
                y *= k;
            }
            else
                z = Math.Sqrt(1.0 - n);
            return new Vector(x, y, z);
        }

        //Draws the rotation circle while gliding
        void PureDrawCircle(vdRender render)
        {
            // Draws nothing for another render or when the speed is zero or negative, so orbit
            // mode shows no circle.
            if (render.OwnerObject != Render.OwnerObject || render.GlobalProperties.SceneRotationSpeed <= 0)
                return;

            gPoints points = null;
            double r;
            if (render.GlobalProperties.SceneRotationSpeed > 0)
            {
                // Uses the same radius as ScreenToVector, so the circle marks exactly where the
                // cursor switches between inside and outside.
                r = mRadius * Math.Min(render.Width, render.Height) * 0.5;
                points = Globals.GetArcSamplePoints(Globals.getArcNumSegments(render.CurveResolution, 1, r, 0), r,
                                                              0, Math.PI * 2);

                points.Translate(render.UpperLeft.X + render.Width * 0.5, render.UpperLeft.Y + render.Height * 0.5, 0);
                points.makeClosed();
            }

            // Message breaking is turned off for the duration and the previous setting restored at
            // the end, so the overlay is drawn in one go.
            MessageManager.BreakMessageMethod breakOnMessage = render.BreakOnMessage;
            render.BreakOnMessage = MessageManager.BreakMessageMethod.None;
            render.LockToPixelMatrix();

            render.PushPenstyle(new vdGdiPenStyle(render.GlobalProperties.UserDynamicRotColor,
                                (byte)255, false, 0));

            render.DrawPLine(this, points);
            render.PopPenstyle();

            render.UnLockToPixelMatrix();
            render.EnableTexture(render.EnableTexture(false));
            render.EnableDepthBuffer(render.EnableDepthBuffer(false));
            render.EnableLighting(render.EnableLighting(false));
            render.EnableCoordCorrection(render.EnableCoordCorrection(false));
            render.BreakOnMessage = breakOnMessage;

        }

        /// <summary>
        /// A negative speed means orbit mode and always shows the orbit cursor; otherwise the
        /// cursor reflects whether the pointer is over the trackball.
        /// </summary>
        void SetCursor(bool IsInsideCircle)
        {
            if (Render.GlobalProperties.SceneRotationSpeed < 0)
                ShowCursor(ActionRotateView.mCursorRot3d_v);
            else
                if (!IsInsideCircle)
                    ShowCursor(ActionRotateView.mCursorRot3D_2);
                else
                    ShowCursor(ActionRotateView.mCursorRot3D);
        }

        public override bool DeActivated()
        {
            //crucial
            if (!base.DeActivated())
                return false;

            Redraw();
            return true;
        }

        public override void Show()
        {
            base.Show();
            // Starts a draw only when none is in progress and ends only the draw it started, so it
            // leaves an outer draw untouched.
            if (IsStarted && Render != null)
            {
                bool _drawStarted = Render.Started;
                if (!_drawStarted) Render.StartDraw(true);
                if (Render.Started)
                {
                    PureDrawCircle(Render);
                    if (!_drawStarted) Render.EndDraw();
                }
            }

            SetCursor(true);
        }

        void Document_OnDrawOverAll(object sender, vdRender render, ref bool cancel)
        {
            PureDrawCircle(render);
        }

        /// <summary>
        /// The starting matrix and view centre are stored between the two StoreUndoGroup calls so
        /// the rotation can be undone in one step; the active viewport is used when there is one,
        /// otherwise the layout itself.
        /// </summary>
        public override void Start()
        {
            this.mLayout.Document.UndoHistory.StoreUndoGroup(true);
            //Store the first Matrix and View Center but do not commit yet.
            if (mLayout.ActiveViewPort != null)
            {
                this.mLayout.ActiveViewPort.AddHistoryEx("World2ViewMatrix", this.mLayout.ActiveViewPort.World2ViewMatrix);
                this.mLayout.ActiveViewPort.AddHistoryEx("ViewCenter", this.mLayout.ActiveViewPort.ViewCenter);
            }
            else
            {
                this.mLayout.AddHistoryEx("World2ViewMatrix", this.mLayout.World2ViewMatrix);
                this.mLayout.AddHistoryEx("ViewCenter", this.mLayout.ViewCenter);
            }
            this.mLayout.Document.UndoHistory.StoreUndoGroup(false);

            base.Start();

            if (Render == null)
                return;

            // The given centre is transformed by the current matrix into view coordinates,
            // matching the matrices that MouseMoveAction rotates.
            if (mRotationCentre != null)
            {
                mOrigin = Render.CurrentMatrix.Transform(mRotationCentre);
            }
            else
            {
                mOrigin = new gPoint(Render.ViewCenter);
                //ViewIC point is defined to be the center of the screen (ViewCenter) with height in the middle of the bound box
                Box box = new Box(Render.DrawingExtents);
                box.TransformBy(Render.CurrentMatrix);

                mOrigin.z = box.MidPoint.z;
            }
        }

        public override void KeyDown(KeyEventArgs e)
        {
            // 27 is the Escape key value; any other key is ignored.
            if (e.KeyValue != 27)
                return;
            FinishAction(this);
        }

        /// <summary>
        /// Captures pointer, trackball vector and matrix together; all three must refer to the same
        /// moment or the next rotation jumps.
        /// </summary>
        protected void UpdateReferenceProperties()
        {
            //Reset Values to Current
            mRefpoint = GdiMouseLocation;
            mDown = ScreenToVector(GdiMouseLocation.X, GdiMouseLocation.Y);
            mCurrentMatrix.CopyFrom(Render.CurrentMatrix);
            mbUpdateReferenceProperties = true;
        }

        public override void MouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                FinishAction(this);
            else if (e.Button == MouseButtons.Left)
            {
                UpdateReferenceProperties();
            }
            else if (e.Button == MouseButtons.Middle)
                base.MouseDown(e);

        }

        public override void MouseMove(MouseEventArgs e, gPoint cursorPos, gPoint orthoPoint)
        {
            MouseMoveAction(e, cursorPos, orthoPoint);
        }

        protected void MouseMoveAction(MouseEventArgs e, gPoint cursorPos, gPoint orthoPoint)
        {
            base.MouseMove(e, cursorPos, orthoPoint);

            if (Render == null || !ContainsMouse(e))
                return;

            Point p = GdiMouseLocation;
            Vector screen = ScreenToVector(p.X, p.Y);
            // z is zero exactly on or outside the trackball rim, so a non-zero z means the pointer
            // is inside.
            SetCursor(screen.z != 0);

            if (e.Button != MouseButtons.Left)
                return;
            if (!mbUpdateReferenceProperties)
                UpdateReferenceProperties();

            int width = Render.Width;
            int height = Render.Height;

            // Moves within one pixel of the reference are ignored.
            if (Globals.AreEqual(mRefpoint, p, 1))
                return;


            double Factor = Render.GlobalProperties.SceneRotationSpeed;
            vdRenderGlobalProperties.SceneRotationPropsEnum props = Render.GlobalProperties.SceneRotationProps;

            // A speed near zero is treated as 1, which selects free rotation below.
            if (Globals.AreEqual(Factor, 0, 0.0001))
                Factor = 1;

            if (Factor != 1)
            {
                #region Factor!=1
                if (Factor < 0)
                {
                    #region 3DOrbit
                    double dx, dy;
                    dx = Math.Abs(Factor);
                    dy = dx;

                    // A full-width drag turns |Factor|·2π about the view's up axis and a
                    // full-height drag |Factor|·π in pitch; for example Factor -1, width 800 and a
                    // 200-pixel drag give π/2.
                    double deltax = dx * Math.PI * 2 * (p.X - mRefpoint.X) / Render.Width;
                    double deltay = dy * Math.PI * (p.Y - mRefpoint.Y) / Render.Height;


                    Matrix mmat = new Matrix(mCurrentMatrix);

                    //check if matrix is any where near a vertical viewpoint position. Transform to
                    //some defined off-P.O.W. position before matrix calcs.

                    if (!Globals.AreEqual(mmat.Zdir.x, 0, Globals.DefaultVectorEquality) || mmat.Zdir.y <= 0 && !Globals.AreEqual(mmat.Zdir.y, 0, Globals.DefaultVectorEquality))
                    {
                        //To make transition between top and bottom views continuous, when transforming
                        //the matrix from vertical to some defined off-P.O.W. position before matrix
                        //calcs.
                        Vector rot = QuaternionAxisToAxis(mmat.Zdir, new Vector(0, mmat.Zdir.y < 0.0 ? -mmat.Zdir.y : mmat.Zdir.y, mmat.Zdir.z)).getRotations();


                        mmat.TranslateMatrix(mOrigin * -1);


                        mmat.RotateZMatrix(rot.z);
                        mmat.RotateYMatrix(-rot.y);
                        mmat.RotateXMatrix(-rot.x);

                        mmat.TranslateMatrix(mOrigin);
                    }


                    Vector XRot = new Vector(0, 0, 1);
                    mmat.TransformVector(XRot, true);

                    Matrix mm = new Matrix();
                    mm.Multiply(mmat);

                    mm.TranslateMatrix(mOrigin * -1);




                    mm.RotateAboutAxis(XRot, deltax);

                    mm.RotateXMatrix(deltay);
                    // The pitch is undone when it leaves Zdir outside the allowed region.
                    if (!Globals.AreEqual(mm.Zdir.x, 0, Globals.DefaultVectorEquality) || mm.Zdir.y <= 0 && !Globals.AreEqual(mm.Zdir.y, 0, Globals.DefaultVectorEquality))
                        mm.RotateXMatrix(-deltay);

                    //Check to make sure we don't turn upside-down.
                    if (mm.Zdir.z < 0 && props == vdRenderGlobalProperties.SceneRotationPropsEnum.Bounded)
                    {
                        // In bounded mode an upside-down result is pitched back by the angle of
                        // (|y|, |z|).
                        Vector v1 = new Vector(Math.Abs(mm.Zdir.y), Math.Abs(mm.Zdir.z), 0);

                        double dAngle = Globals.getAngleDir(v1.x, v1.y);
                        mm.RotateXMatrix(dAngle);
                    }


                    mm.TranslateMatrix(mOrigin);

                    Render.CurrentMatrix = mm;
                    // Orbit deltas are incremental, so the reference is re-taken after every
                    // applied move.
                    UpdateReferenceProperties();
                    #endregion
                }
                else
                {
                    #region 3D Glide
                    // Pointer positions are expressed in units of the trackball radius, so 1 is
                    // the rim.
                    double r = mRadius * Math.Min(width, height) / 2;

                    double sx = -(mRefpoint.X - Render.UpperLeft.X - Render.Width / 2.0) / r;
                    double sy = (mRefpoint.Y - Render.UpperLeft.Y - Render.Height / 2.0) / r;

                    double sx1 = -(p.X - Render.UpperLeft.X - Render.Width / 2.0) / r;
                    double sy1 = (p.Y - Render.UpperLeft.Y - Render.Height / 2.0) / r;


                    gPoint _s = new gPoint(sx, sy);
                    gPoint _s1 = new gPoint(sx1, sy1);

                    // The inside or outside choice uses the reference point, so a drag keeps its
                    // mode even if the pointer crosses the rim.
                    if (Math.Sqrt(sx * sx + sy * sy) <= 1)
                    {
                        //we are inside the glide-ball
                        double nn = gPoint.Distance2D(_s, _s1);
                        // The axis is perpendicular to the drag direction; the angle is
                        // Factor·π·distance/2, so Factor 0.5 and a drag of one radius turn π/4.
                        Vector dir = new Vector(Globals.GetAngle(_s, _s1) + Math.PI / 2);

                        Matrix mm = new Matrix();
                        mm.Multiply(mCurrentMatrix);

                        mm.TranslateMatrix(mOrigin * -1);

                        mm.RotateAboutAxis(dir, -1 * Factor * Math.PI * nn / 2.0);
                        mm.TranslateMatrix(mOrigin);

                        Render.CurrentMatrix = mm;
                    }

                    else
                    {
                        double ang1 = Globals.GetAngle(new gPoint(), _s);
                        double delta = Globals.GetAngle(new gPoint(), _s1) - ang1;

                        // Wraps the angular change into [-π, π]; for example angles 3.0 and -3.0
                        // give -6.0, which becomes about 0.28.
                        if (Math.Abs(delta) > Math.PI)
                        {
                            if (delta > 0)
                                delta -= 2 * Math.PI;
                            else
                                delta += 2 * Math.PI;
                        }


                        Matrix mm = new Matrix();
                        mm.Multiply(mCurrentMatrix);

                        mm.TranslateMatrix(mOrigin * -1);

                        mm.RotateZMatrix(Factor * delta);

                        mm.TranslateMatrix(mOrigin);

                        Render.CurrentMatrix = mm;

                        // Re-anchoring after large turns keeps later deltas small enough for the
                        // wrap above to stay correct.
                        if (Math.Abs(delta) > Math.PI / 4)
                            UpdateReferenceProperties();
                    }
                    #endregion
                }

                #endregion
            }
            else
            {
                #region 3D Free
                // Rotation runs from the press vector to the current vector, so it is cumulative
                // from the reference matrix rather than per move.
                Vector rot = QuaternionAxisToAxis(mDown, screen).getRotations();
                double X = rot.x;
                double Y = rot.y;
                double Z = rot.z;

                Matrix mm = new Matrix();
                mm.Multiply(mCurrentMatrix);

                mm.TranslateMatrix(mOrigin * -1);

                mm.RotateZMatrix(Z);
                mm.RotateYMatrix(-Y);
                mm.RotateXMatrix(-X);

                mm.TranslateMatrix(mOrigin);

                Render.CurrentMatrix = mm;

                // Only the pixel reference moves here, keeping the one-pixel check relative to the
                // last move while mDown and the matrix stay fixed.
                mRefpoint.X = p.X;
                mRefpoint.Y = p.Y;

                // When both vectors lie on the rim and their directions differ by more than π/4,
                // the reference is re-taken, as in glide mode.
                if (mDown.z == 0 && screen.z == 0 && Math.Abs(screen.Angle2DDirection() - mDown.Angle2DDirection()) > Math.PI / 4)
                    UpdateReferenceProperties();

                #endregion
            }


            // The handler is attached only for this redraw, so the circle appears while dragging
            // and is not drawn by other redraws.
            mLayout.Document.OnDrawOverAll += Document_OnDrawOverAll;

            Redraw();

            mLayout.Document.OnDrawOverAll -= Document_OnDrawOverAll;

        }

        //Redraw without the circle
        private void Redraw()
        {
            mLayout.ActiveRender.BreakOnMessage = MessageManager.BreakMessageMethod.Redraw;
            Render.Invalidate(true);
        }

    }
}
