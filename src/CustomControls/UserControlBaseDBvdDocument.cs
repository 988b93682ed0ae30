/*
 * Hosts a VectorDraw scrollable drawing control inside a WinForms user control and exposes its
 * base control and active document to the rest of the application. It adds zoom and pan helpers,
 * management of a per-layout grip selection set, and its own click handling for picking figures
 * and dragging their grips. The constructor subscribes to the base control's document initialise
 * and uninitialise events, so the handlers for each document are attached and detached as
 * documents come and go. Most of those handlers re-raise the base control and document events as
 * this control's own events. Mouse down and the action job loop fall back to built-in default
 * implementations when nothing subscribes to them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Actions;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.WinMessages;
using VectorDraw.Serialize;

using System.Security.Permissions;

using vdScrollableControl;

namespace BLASTPlanSystem.CustomControls
{
    /// <summary>
    /// User control that wraps one vdScrollableControl, created in InitializeComponent, and
    /// forwards its events. Callers reach the drawing through ActiveDocument, BaseControl or
    /// ScrollableControl rather than through the private field.
    /// </summary>
    public class UserControlBaseDBvdDocument : UserControl
    {
        // a base working vdocument
        private vdScrollableControl.vdScrollableControl vdScrollableControlBase;

        #region Methods & Fields

        // property to give access to the Active Document of the 
        // hosted MDI application
        public vdDocument ActiveDocument
        {
            // Reads through to the hosted base control each time, so it follows document switches.
            // It may be null when no document is loaded, which is why the zoom helpers test it
            // first.
            get
            {
                return vdScrollableControlBase.BaseControl.ActiveDocument;
            } //get {}
        }


        // property to give access to the base drawing control of the 
        // hosted scrollable control
        public VectorDrawBaseControl BaseControl
        {
            get
            {
                return vdScrollableControlBase.BaseControl;
            } //get {}
        }

        // property to give access to the hosted scrollable control
        public vdScrollableControl.vdScrollableControl ScrollableControl
        {
            get
            {
                return vdScrollableControlBase;
            } //get {}
        }

        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public UserControlBaseDBvdDocument()
        {
            // Must run before the two subscriptions below, because they dereference
            // vdScrollableControlBase, which InitializeComponent creates.
            InitializeComponent();
            // Event wiring is tied to the document lifecycle: these two handlers add and remove
            // the per-document subscriptions, so a maintainer adding a new forwarded event must
            // touch both of them.
            vdScrollableControlBase.BaseControl.InitializeDocument += new InitializeDocumentEventHandler(InitialiseDocumentEventHandlers);
            vdScrollableControlBase.BaseControl.UnInitializeDocument += new UnInitializeDocumentEventHandler(UnInitialiseDocumentEventHandlers);
        }
        /// <summary>
        /// Disposes the previously used resources
        /// </summary>
        /// <param name="disposing">True to also dispose the managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: managed components are released only on an explicit
            // Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the scrollable control and applies localized settings from the
        /// resource file under the keys "vdScrollableControlBase" and "$this". Layout is suspended
        /// while the child is added and resumed afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlBaseDBvdDocument));
            this.vdScrollableControlBase = new vdScrollableControl.vdScrollableControl();
            this.SuspendLayout();
            // 
            // vdScrollableControlBase
            // 
            this.vdScrollableControlBase.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.vdScrollableControlBase, "vdScrollableControlBase");
            this.vdScrollableControlBase.Name = "vdScrollableControlBase";
            this.vdScrollableControlBase.ShowLayoutPopupMenu = true;
            // 
            // UserControlBaseDBvdDocument
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vdScrollableControlBase);
            this.Name = "UserControlBaseDBvdDocument";
            this.ResumeLayout(false);
        }
        #endregion


        #region vdControlEvents

        //ZoomExtents
        /// <summary>
        /// Zooms to the extents of the drawing contained in the workspace 
        /// </summary>
        public void ZoomExtents()
        {
            // Each zoom helper does nothing when there is no active document, so it is harmless to
            // call before a drawing is opened.
            if (ActiveDocument != null) vdCommandAction.ZoomE_Ex(ActiveDocument);
        }
        /// <summary>
        /// Zooms in the drawing.
        /// </summary>
        public void ZoomIn()
        {
            if (ActiveDocument != null) vdCommandAction.ZoomIn_Ex(ActiveDocument);
        }

        /// <summary>
        /// Zooms out the drawing.
        /// </summary>
        public void ZoomOut()
        {
            if (ActiveDocument != null) vdCommandAction.ZoomOut_Ex(ActiveDocument);
        }

        //Zoom/Pan
        /// <summary>
        /// Enables the zoom.pan command.
        /// Clicking and dragging changes the origin of the current drawing. 
        /// Clicking again completes the creation of the origin shift and redraws the current drawing.
        /// </summary>
        public void ZoomPan()
        {
            // Starts the interactive pan command on the active document; the pan itself runs under
            // the library's action loop.
            if (ActiveDocument != null) ActiveDocument.CommandAction.Pan();
        }

        //Get the gripSelection
        /// <summary>
        /// Gets the vdCollections.vdSelection object that is used to 
        /// store selected figures from the current active viewport or 
        /// active layout.
        /// When this function is called there can be created a vdCollections.vdSelection 
        /// object on the current active viewport or active layout for storing 
        /// selected figures according the argument create.
        /// </summary>
        /// <param name="Create">If true creates a new selection to store selected figure when there 
        /// is not a selection.</param>
        /// <returns>Returns the grip selection.</returns>
        public vdSelection GetGripSelection(bool Create)
        {
            // Stays null when lookup fails, when creation is not requested, or when any exception
            // is thrown in the block below.
            vdSelection res = null;
            try
            {
                // The set name joins a fixed prefix, the active layout handle and, when present,
                // the active viewport handle. For example, layout handle A with viewport B gives
                // "VDGRIPSET_AB", while the same layout with no viewport gives "VDGRIPSET_A". So
                // every layout and viewport pair keeps its own grip set.
                string selsetName = "VDGRIPSET_" + this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Handle.ToStringValue()
                    + (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveViewPort != null ? this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveViewPort.Handle.ToStringValue() : "");
                res = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.Selections.FindName(selsetName);
                // With Create false this is a pure lookup and leaves the document's Selections
                // collection unchanged.
                if (Create)
                {
                    if (res == null)
                    {
                        res = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.Selections.Add(selsetName);
                    }//if ()
                }
            }//try
            catch
            {
                // Any failure, such as a null active document or layout, is reported to the caller
                // as a null result instead of an exception, so every caller must check for null.
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Clears the grip selection set
        /// </summary>
        public void ClearSelection()
        {
            // Returns without creating a set when none exists yet; ClearSelection only empties an
            // existing grip set.
            if (this.GetGripSelection(false) == null)
            {
                return;
            }//if ()
            vdSelection selSet = this.GetGripSelection(false);
            if (selSet != null)
            {
                // Each figure is invalidated both before and after its grips are hidden, so the
                // redraw covers the figure in both states.
                foreach (vdFigure fig in selSet)
                {
                    fig.Invalidate();
                    fig.ShowGrips = false;
                    fig.Invalidate();
                }//foreach()
                // Empties the set but leaves it registered in the document's Selections, so a
                // later GetGripSelection(false) still finds it.
                selSet.RemoveAll();
            }//if( () 

        }//ClearSelection()

        /// <summary>
        /// Hides grips on every figure in the given set, which must not be null. The set is emptied
        /// and the graphics control refreshed only when it held figures, so an empty set causes no
        /// repaint.
        /// </summary>
        public void ClearAllGrips(vdSelection GripSelection)
        {
            foreach (vdFigure fig in GripSelection)
            {
                fig.ShowGrips = false;
            }
            if (GripSelection.Count > 0)
            {
                GripSelection.RemoveAll();
                this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.RefreshGraphicsControl(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.control);
            }
        }

        /// <summary>
        /// Draws in a render state it sets up and then restores: draw session, lock, mix mode, pen
        /// and clip are each saved or pushed and later undone in reverse order. An empty set
        /// returns before any state is touched.
        /// </summary>
        public void DrawGrips(vdSelection GripSelection)
        {
            if (GripSelection.Count == 0)
                return;
            // The current Started flag is remembered so the method ends only a draw session that
            // it began itself, and leaves one opened by a caller running.
            bool startedState = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.Started;
            if (!startedState)
                this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.StartDraw(true);
            // The render is unlocked for drawing and relocked afterwards only if it was locked on
            // entry.
            bool lockedState = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.IsLock;
            if (lockedState)
                this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.UnLock();

            // SetMixMode returns the previous mode, which is restored near the end; R2_COPYPEN is
            // the GDI mode that draws the pen colour directly over the background.
            GDIDraw.drawingMode oldMode = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.SetMixMode(GDIDraw.drawingMode.R2_COPYPEN);

            // Pushes a pen in the configured grip colour; PopPenstyle further down removes it.
            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.PushPenstyle(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.GlobalProperties.GripColor, 0, null);

            // Pushes a clip that is removed by PopClipPerigram after the loop, keeping the clip
            // stack balanced.
            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.PushClipPerigram(new Matrix(), null, GpcWrapper.ClippingOperation.Union);
            foreach (vdFigure fig in GripSelection)
            {
                // Peeks at the thread's message queue; the loop stops as soon as input is waiting,
                // so a long grip set does not keep the user waiting.
                bool ready = MessageManager.IsMessageQueEmpty(IntPtr.Zero, MessageManager.BreakMessageMethod.PeekMessageMethod);
                if (ready == false)
                    break;
            }
            // Pops in the reverse of the push order: clip first, then pen, then mix mode.
            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.PopClipPerigram();
            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.PopPenstyle();
            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.SetMixMode(oldMode);
            if (lockedState)
                this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.Lock();
            if (!startedState)
                this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.EndDraw();
        }//DrawGrips()
        #endregion



        #region vdBaseControlEvents
        /// <summary>
        /// Handlers with a ref bool cancel parameter can set it to true; the value flows back to
        /// the base control through the forwarding methods below.
        /// </summary>
        public delegate void DelegateUserControlBaseDBvdDocument_ControlMouseDown(MouseEventArgs e, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_ControlMouseDown OnControlMouseDown;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlKeyDown(KeyEventArgs e, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_ControlKeyDown OnControlKeyDown;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlGripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection);
        public event DelegateUserControlBaseDBvdDocument_ControlGripSelectionModified OnControlGripSelectionModified;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlActionLayoutActivated(object sender, vdLayout deactivated, vdLayout activated);
        public event DelegateUserControlBaseDBvdDocument_ControlActionLayoutActivated OnControlActionLayoutActivated;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlAfterNewDocument(object sender);
        public event DelegateUserControlBaseDBvdDocument_ControlAfterNewDocument OnControlAfterNewDocument;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlAfterOpenDocument(object sender);
        public event DelegateUserControlBaseDBvdDocument_ControlAfterOpenDocument OnControlAfterOpenDocument;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlBeforeOpenDocument(object sender);
        public event DelegateUserControlBaseDBvdDocument_ControlBeforeOpenDocument OnControlBeforeOpenDocument;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlProgress(object sender, long percent, string jobDescription);
        public event DelegateUserControlBaseDBvdDocument_ControlProgress OnControlProgress;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlMouseMoveAfter(MouseEventArgs e);
        public event DelegateUserControlBaseDBvdDocument_ControlMouseMoveAfter OnControlMouseMoveAfter;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlMouseDoubleClick(MouseEventArgs e, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_ControlMouseDoubleClick OnControlMouseDoubleClick;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlDragDrop(DragEventArgs drgevent, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_ControlDragDrop OnControlDragDrop;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlDragOver(DragEventArgs drgevent, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_ControlDragOver OnControlDragOver;

        public delegate void DelegateUserControlBaseDBvdDocument_ControlPaint(PaintEventArgs e);
        public event DelegateUserControlBaseDBvdDocument_ControlPaint OnControlPaint;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentActionJobLoop(object sender, object action, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_DocumentActionJobLoop OnDocumentActionJobLoop;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentAfterModifyObject(object sender, string propertyname);
        public event DelegateUserControlBaseDBvdDocument_DocumentAfterModifyObject OnDocumentAfterModifyObject;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentActionStart(object sender, string actionName, ref bool cancel);
        public event DelegateUserControlBaseDBvdDocument_DocumentActionStart OnDocumentActionStart;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentActionEnd(object sender, string actionName);
        public event DelegateUserControlBaseDBvdDocument_DocumentActionEnd OnDocumentActionEnd;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentActionLayoutActivated(object sender, vdLayout deactivated, vdLayout activated);
        public event DelegateUserControlBaseDBvdDocument_DocumentActionLayoutActivated OnDocumentActionLayoutActivated;

        public delegate void DelegateUserControlBaseDBvdDocument_DocumentUndoStoreValue(object sender, bool isRedo, object propObject, string propName, object value, ref bool Cancel);
        public event DelegateUserControlBaseDBvdDocument_DocumentUndoStoreValue OnDocumentUndoStoreValue;

        /// <summary>
        /// Called through InitializeDocument for each document. It subscribes the forwarders to
        /// base-control events and, when a document is active, to that document's own events.
        /// BaseControl.ActionLayoutActivated gets two handlers here, so one activation raises both
        /// OnControlActionLayoutActivated and OnDocumentActionLayoutActivated.
        /// </summary>
        protected void InitialiseDocumentEventHandlers(vdDocument document)
        {
            vdScrollableControlBase.BaseControl.vdMouseDown += new MouseDownEventHandler(BaseControl_vdMouseDown);
            vdScrollableControlBase.BaseControl.vdKeyDown += new KeyDownEventHandler(BaseControl_vdKeyDown);
            vdScrollableControlBase.BaseControl.GripSelectionModified += new GripSelectionModifiedEventHandler(BaseControl_GripSelectionModified);
            vdScrollableControlBase.BaseControl.ActionLayoutActivated += new ActionLayoutActivatedEventHandler(BaseControl_ActionLayoutActivated);
            vdScrollableControlBase.BaseControl.AfterNewDocument += new AfterNewDocumentEventHandler(BaseControl_AfterNewDocument);
            vdScrollableControlBase.BaseControl.AfterOpenDocument += new AfterOpenDocumentEventHandler(BaseControl_AfterOpenDocument);
            vdScrollableControlBase.BaseControl.BeforeOpenDocument += new BeforeOpenDocumentEventHandler(BaseControl_BeforeOpenDocument);
            vdScrollableControlBase.BaseControl.Progress += new ProgressEventHandler(BaseControl_Progress);
            vdScrollableControlBase.BaseControl.MouseMoveAfter += new MouseMoveAfterEventHandler(BaseControl_MouseMoveAfter);
            vdScrollableControlBase.BaseControl.vdDragDrop += new DragDropEventHandler(BaseControl_vdDragDrop);
            vdScrollableControlBase.BaseControl.vdDragOver += new DragOverEventHandler(BaseControl_vdDragOver);
            vdScrollableControlBase.BaseControl.vdPaint += new VectorDraw.Professional.Control.PaintEventHandler(BaseControl_vdPaint);
            vdScrollableControlBase.BaseControl.vdMouseDoubleClick += new MouseDoubleClickEventHandler(BaseControl_vdMouseDoubleClick);


            // Document-level events are attached only when a document is active; with none, only
            // the control-level forwarders are wired.
            if (vdScrollableControlBase.BaseControl.ActiveDocument != null)
            {
                vdScrollableControlBase.BaseControl.ActiveDocument.OnActionJobLoop += new vdDocument.ActionJobLoopEventHandler(ActiveDocument_OnActionJobLoop);
                vdScrollableControlBase.BaseControl.ActiveDocument.OnAfterModifyObject += new vdDocument.AfterModifyObjectEventHandler(ActiveDocument_OnAfterModifyObject);
                vdScrollableControlBase.BaseControl.ActiveDocument.ActionStart += new vdDocument.ActionStartEventHandler(ActiveDocument_ActionStart);
                vdScrollableControlBase.BaseControl.ActiveDocument.ActionEnd += new vdDocument.ActionEndEventHandler(ActiveDocument_ActionEnd);
                vdScrollableControlBase.BaseControl.ActionLayoutActivated += new ActionLayoutActivatedEventHandler(ActiveDocument_ActionLayoutActivated);
                vdScrollableControlBase.BaseControl.ActiveDocument.OnUndoStoreValue += new vdDocument.UndoStoreValueEventHandler(ActiveDocument_OnUndoStoreValue);
            }//if()
        }


        /// <summary>
        /// Mirror of InitialiseDocumentEventHandlers, run through UnInitializeDocument. Removing
        /// with new delegate instances works because C# delegates compare equal when target and
        /// method match, so every += above needs a matching -= here.
        /// </summary>
        protected void UnInitialiseDocumentEventHandlers(vdDocument document)
        {
            vdScrollableControlBase.BaseControl.vdMouseDown -= new MouseDownEventHandler(BaseControl_vdMouseDown);
            vdScrollableControlBase.BaseControl.vdKeyDown -= new KeyDownEventHandler(BaseControl_vdKeyDown);
            vdScrollableControlBase.BaseControl.GripSelectionModified -= new GripSelectionModifiedEventHandler(BaseControl_GripSelectionModified);
            vdScrollableControlBase.BaseControl.ActionLayoutActivated -= new ActionLayoutActivatedEventHandler(BaseControl_ActionLayoutActivated);
            vdScrollableControlBase.BaseControl.AfterNewDocument -= new AfterNewDocumentEventHandler(BaseControl_AfterNewDocument);
            vdScrollableControlBase.BaseControl.AfterOpenDocument -= new AfterOpenDocumentEventHandler(BaseControl_AfterOpenDocument);
            vdScrollableControlBase.BaseControl.BeforeOpenDocument -= new BeforeOpenDocumentEventHandler(BaseControl_BeforeOpenDocument);
            vdScrollableControlBase.BaseControl.Progress -= new ProgressEventHandler(BaseControl_Progress);
            vdScrollableControlBase.BaseControl.MouseMoveAfter -= new MouseMoveAfterEventHandler(BaseControl_MouseMoveAfter);
            vdScrollableControlBase.BaseControl.vdDragDrop -= new DragDropEventHandler(BaseControl_vdDragDrop);
            vdScrollableControlBase.BaseControl.vdDragOver -= new DragOverEventHandler(BaseControl_vdDragOver);
            vdScrollableControlBase.BaseControl.vdPaint -= new VectorDraw.Professional.Control.PaintEventHandler(BaseControl_vdPaint);
            vdScrollableControlBase.BaseControl.vdMouseDoubleClick -= new MouseDoubleClickEventHandler(BaseControl_vdMouseDoubleClick);

            // Uses the same null test as the subscription side, so document events are detached
            // only from a document that is still active.
            if (vdScrollableControlBase.BaseControl.ActiveDocument != null)
            {
                vdScrollableControlBase.BaseControl.ActiveDocument.OnActionJobLoop -= new vdDocument.ActionJobLoopEventHandler(ActiveDocument_OnActionJobLoop);
                vdScrollableControlBase.BaseControl.ActiveDocument.OnAfterModifyObject -= new vdDocument.AfterModifyObjectEventHandler(ActiveDocument_OnAfterModifyObject);
                vdScrollableControlBase.BaseControl.ActiveDocument.ActionStart -= new vdDocument.ActionStartEventHandler(ActiveDocument_ActionStart);
                vdScrollableControlBase.BaseControl.ActiveDocument.ActionEnd -= new vdDocument.ActionEndEventHandler(ActiveDocument_ActionEnd);
                vdScrollableControlBase.BaseControl.ActionLayoutActivated -= new ActionLayoutActivatedEventHandler(ActiveDocument_ActionLayoutActivated);
                vdScrollableControlBase.BaseControl.ActiveDocument.OnUndoStoreValue -= new vdDocument.UndoStoreValueEventHandler(ActiveDocument_OnUndoStoreValue);
            }//if()
        }

        /// <summary>
        /// Each forwarder raises its event only when there are subscribers, and passes cancel by
        /// reference so a subscriber's choice reaches the base control.
        /// </summary>
        protected void BaseControl_vdDragOver(DragEventArgs drgevent, ref bool cancel)
        {
            if (OnControlDragOver != null)
            {
                OnControlDragOver(drgevent, ref cancel);
            }//if() 
        }//BaseControl_vdDragOver()


        protected void BaseControl_vdDragDrop(DragEventArgs drgevent, ref bool cancel)
        {
            if (OnControlDragDrop != null)
            {
                OnControlDragDrop(drgevent, ref cancel);
            }//if() 
        }//BaseControl_vdDragDrop()


        /// <summary>
        /// A subscriber to OnControlMouseDown replaces the built-in click handling entirely; it can
        /// call vdMouseDownBaseImplementation itself to keep the default behaviour.
        /// </summary>
        protected void BaseControl_vdMouseDown(MouseEventArgs e, ref bool cancel)
        {
            if (OnControlMouseDown != null)
            {
                OnControlMouseDown(e, ref cancel);
            }//if() 
            else
            {
                vdMouseDownBaseImplementation(e, ref cancel);
            }//else
        }//BaseControl_vdMouseDown()

        /// <summary>
        /// Default implementations for BaseControl_vdMouseDown a 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="cancel"></param>
        public void vdMouseDownBaseImplementation(MouseEventArgs e, ref bool cancel)
        {
            #region Auto Grip
            // With auto-grip enabled, this branch changes no selection of its own. It only returns
            // early in these cases: a shift left click with no grip set, a right click held with
            // Control, a right click while more than one action is running, or a right click with
            // a key held.
            if (this.vdScrollableControlBase.BaseControl.ActiveDocument.EnableAutoGripOn)
            {
                //is multiselection with shift!use your code instead.
                if ((Control.ModifierKeys & Keys.Shift) != 0 && e.Button == MouseButtons.Left)
                {
                    vdSelection res = this.GetGripSelection(false);
                    if (res == null)
                        return;
                    gPoint mloc = this.vdScrollableControlBase.BaseControl.ActiveDocument.CCS_CursorPos();
                }//if()
                else //Do not select if right click.
                    if (e.Button == MouseButtons.Right)
                    {
                        if ((Control.ModifierKeys & Keys.Control) != 0)
                            return;//forcing control on add select edit.
                        // Right clicks go on only when exactly one action sits in the overall
                        // active action list.
                        if (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.OverAllActiveActions.Count != 1)
                        {//anonima ->you are in input point mode.
                            return;
                        }//if()
                        if ((Control.ModifierKeys & Keys.Shift) != 0)
                        {
                            vdSelection res = this.GetGripSelection(false);
                            if (res == null)
                                return;
                            gPoint mloc = this.vdScrollableControlBase.BaseControl.ActiveDocument.CCS_CursorPos();
                        }//if()
                        else
                            if (BaseAction.PressedKeyCode != Keys.None)
                                return;
                    }//if()
            }
            else
                if (e.Button == MouseButtons.Left)
                {
                    // A click that arrives during rectangle selection or during a grip move
                    // belongs to that running action, so no new selection or move is started.
                    if (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveAction is ActionGetRectFromPointSelectDCS)
                        return;
                    if (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveAction is CmdMoveGripPoints)
                        return;
                    if (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveAction is Commands.CustomCmdMoveGripsPoints)
                        return;

                    // Creates the grip set for the current layout and viewport if it is missing; a
                    // null result means the lookup failed, so nothing is done.
                    vdSelection res = this.GetGripSelection(true);
                    if (res == null)
                        return;
                    // The same mouse location is transformed two ways: through World2Pixelmatrix
                    // for picking with GetEntityFromPoint, and through the render's CurrentMatrix
                    // for the grip hit box.
                    gPoint pixelLocation = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.World2Pixelmatrix.Transform(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.OverAllActiveAction.MouseLocation);
                    gPoint RenderPixelLocation = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.CurrentMatrix.Transform(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.OverAllActiveAction.MouseLocation);
                    // Truncates to whole pixels; for example (120.7, 45.2) becomes Point(120, 45).
                    System.Drawing.Point newLocation = new System.Drawing.Point((int)pixelLocation.x, (int)pixelLocation.y);
                    // Grip dragging is tried only on a plain click with no modifier keys held.
                    if (Control.ModifierKeys == Keys.None)//mpainei o elegxos otan kliknw apla grip
                    {
                        // The hit box is the cursor point widened by half a grip. For example,
                        // GripSize 10 and PixelSize 0.5 add 10 × 0.5 / 2 = 2.5 units around the
                        // point.
                        Box grip = new Box();
                        grip.AddPoint(RenderPixelLocation);
                        grip.AddWidth(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.GlobalProperties.GripSize * this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.PixelSize / 2);
                        // onGripFigures and er are parallel lists: the figure at position i owns
                        // the grip indexes stored at er[i].
                        vdSelection onGripFigures = new vdSelection();
                        vdArray<Int32Array> er = new vdArray<Int32Array>();
                        // The cursor in user coordinates becomes the base point handed to the grip
                        // move command.
                        gPoint userLocation = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.World2UserMatrix.Transform(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.OverAllActiveAction.MouseLocation);
                        foreach (vdFigure fig in res)
                        {
                            // Returns the indexes of this figure's grips that fall inside the hit
                            // box; figures with none are skipped.
                            Int32Array gripsArray = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.getGripIndexes(fig, grip);
                            if (gripsArray.Count != 0)
                            {
                                onGripFigures.AddItem(fig, false, vdSelection.AddItemCheck.Nochecking);
                                er.AddItem(gripsArray);
                            }
                        }//foreach()
                        if (onGripFigures.Count > 0)
                        {
                            // Starts the custom grip move on the hit figures and waits until it
                            // finishes. cancel is then set so the base control does not handle the
                            // same click, and picking is skipped.
                            var cm = new BLASTPlanSystem.Commands.CustomCmdMoveGripsPoints(userLocation, this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut, onGripFigures, er);
                            this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActionAdd(cm);
                            cm.WaitToFinish();
                            cancel = true;
                            return;
                        }//if()
                    }//if()
                    // Reached when no grip was hit, or when modifier keys were held.
                    vdFigure selFig = null;
                    //then select;
                    selFig = this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.GetEntityFromPoint(newLocation, this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.GlobalProperties.PickSize
                        , false, vdDocument.LockLayerMethodEnum.vdUnlockLayerForSelect);
                    // Pushes a temporary lock-layer mode: vdForceLockLayer when the document's
                    // mode includes vdUnlockLayerForSelect, otherwise vdDoNotLockLayer. No return
                    // lies between this push and the Pop below, so the stack stays balanced on
                    // both paths.
                    this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.LockLayerMethodStack.Push(
                        (this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.LockLayerMethod & vdDocument.LockLayerMethodEnum.vdUnlockLayerForSelect) != 0 ? //forcing!
                        vdDocument.LockLayerMethodEnum.vdForceLockLayer : vdDocument.LockLayerMethodEnum.vdDoNotLockLayer);
                    bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                    // A hit replaces the previous grip set with just the picked figure; a miss
                    // leaves the existing grips as they are.
                    if (selFig != null)
                    {
                        this.ClearAllGrips(res);
                        // RemoveInVisibleEntities asks the selection to check the added item for
                        // visibility.
                        res.AddItem(selFig, true, vdSelection.AddItemCheck.RemoveInVisibleEntities);
                        selFig.ShowGrips = true;
                        // The control is refreshed before DrawGrips so the grips are drawn over
                        // the updated image.
                        this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.RefreshGraphicsControl(this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.ActiveActionRender.control);
                        this.DrawGrips(res);
                    }//if()
                    this.vdScrollableControlBase.BaseControl.ActiveDocument.ActiveLayOut.Document.LockLayerMethodStack.Pop();
                }//if()
            #endregion
        }//vdMouseDownBaseImplementation()

        /// <summary>
        /// Raises OnControlMouseDoubleClick, if anyone subscribed, and passes cancel back by
        /// reference; there is no default handling here.
        /// </summary>
        protected void BaseControl_vdMouseDoubleClick(MouseEventArgs e, ref bool cancel)
        {
            if (OnControlMouseDoubleClick != null)
            {
                OnControlMouseDoubleClick(e, ref cancel);
            }//if() 
        }//BaseControl_vdMouseDoubleClick()

        /// <summary>
        /// Re-raises the base control's before-open notification; like the other document lifecycle
        /// forwarders, it does nothing without subscribers.
        /// </summary>
        private void BaseControl_BeforeOpenDocument(object sender)
        {
            if (OnControlBeforeOpenDocument != null)
            {
                OnControlBeforeOpenDocument(sender);
            }//if()
        }

        /// <summary>
        /// Re-raises the after-open notification, passing the original sender unchanged.
        /// </summary>
        protected void BaseControl_AfterOpenDocument(object sender)
        {
            if (OnControlAfterOpenDocument != null)
            {
                OnControlAfterOpenDocument(sender);
            }//if()
        }

        /// <summary>
        /// Re-raises the after-new notification, passing the original sender unchanged.
        /// </summary>
        protected void BaseControl_AfterNewDocument(object sender)
        {
            if (OnControlAfterNewDocument != null)
            {
                OnControlAfterNewDocument(sender);
            }//if()
        }

        /// <summary>
        /// Re-raises layout activation with the previously active and the newly active layout.
        /// </summary>
        protected void BaseControl_ActionLayoutActivated(object sender, vdLayout deactivated, vdLayout activated)
        {
            if (OnControlActionLayoutActivated != null)
            {
                OnControlActionLayoutActivated(sender, deactivated, activated);
            }//if()
        }


        /// <summary>
        /// Passes on the layout and the grip selection that the base control reports as changed.
        /// </summary>
        protected void BaseControl_GripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection)
        {
            if (OnControlGripSelectionModified != null)
            {
                OnControlGripSelectionModified(sender, layout, gripSelection);
            }//if()
        }

        /// <summary>
        /// Key presses reach subscribers with cancel by reference; no default handling exists for
        /// keys.
        /// </summary>
        protected void BaseControl_vdKeyDown(KeyEventArgs e, ref bool cancel)
        {
            if (OnControlKeyDown != null)
            {
                OnControlKeyDown(e, ref cancel);
            }//if() 
        }

        /// <summary>
        /// Passes the percentage and job description through unchanged, for progress display by
        /// subscribers.
        /// </summary>
        protected void BaseControl_Progress(object sender, long percent, string jobDescription)
        {
            if (OnControlProgress != null)
            {
                OnControlProgress(sender, percent, jobDescription);
            }//if()
        }

        /// <summary>
        /// Raised after the base control has processed a mouse move.
        /// </summary>
        protected void BaseControl_MouseMoveAfter(MouseEventArgs e)
        {
            if (OnControlMouseMoveAfter != null)
            {
                OnControlMouseMoveAfter(e);
            }//if() 
        }

        /// <summary>
        /// Lets subscribers draw during the base control's paint.
        /// </summary>
        protected void BaseControl_vdPaint(PaintEventArgs e)
        {
            if (OnControlPaint != null)
            {
                OnControlPaint(e);
            }//if() 
        }

        #endregion


        #region vdDocumentEvents

        /// <summary>
        /// As with mouse down, a subscriber to OnDocumentActionJobLoop replaces the default;
        /// ActionJobLoopDefaultImplementation stays public so a subscriber can call it.
        /// </summary>
        protected void ActiveDocument_OnActionJobLoop(object sender, object action, ref bool cancel)
        {
            if (OnDocumentActionJobLoop != null)
            {
                OnDocumentActionJobLoop(sender, action, ref cancel);
            }//if()
            else
                ActionJobLoopDefaultImplementation(sender, action, ref cancel);
        }

        /// <summary>
        /// Expects action to be a BaseAction and sender to be a vdDocument. When the action's value
        /// type is JobProgress, it sends the "grip" command string. Only if the document accepts
        /// that command does it clear the grip selection and finish the action.
        /// </summary>
        public void ActionJobLoopDefaultImplementation(object sender, object action, ref bool cancel)
        {
            BaseAction baction = action as BaseAction;
            if (baction.ValueTypeProp == ValueTypeEnum.JobProgress)
            {
                vdDocument document = sender as vdDocument;
                bool sent = document.SendCommandActionString("grip");
                if (sent)//if grip is sent
                {
                    this.ClearSelection();
                    baction.FinishAction(baction);
                }//(sent)
            }//if()
        }

        /// <summary>
        /// Reports which property of a document object was just modified.
        /// </summary>
        protected void ActiveDocument_OnAfterModifyObject(object sender, string propertyname)
        {
            if (OnDocumentAfterModifyObject != null)
            {
                OnDocumentAfterModifyObject(sender, propertyname);
            }//if()
        }

        /// <summary>
        /// Subscribers may set cancel to true when an action starts; the value flows back to the
        /// document by reference.
        /// </summary>
        protected void ActiveDocument_ActionStart(object sender, string actionName, ref bool cancel)
        {
            if (OnDocumentActionStart != null)
            {
                OnDocumentActionStart(sender, actionName, ref cancel);
            }//if()
        }

        /// <summary>
        /// Raised with the name of the action that just ended; no cancel is offered at this point.
        /// </summary>
        protected void ActiveDocument_ActionEnd(object sender, string actionName)
        {
            if (OnDocumentActionEnd != null)
            {
                OnDocumentActionEnd(sender, actionName);
            }//if()
        }

        /// <summary>
        /// Wired to BaseControl.ActionLayoutActivated, so it fires together with
        /// BaseControl_ActionLayoutActivated for the same activation.
        /// </summary>
        protected void ActiveDocument_ActionLayoutActivated(object sender, vdLayout deactivated, vdLayout activated)
        {
            if (OnDocumentActionLayoutActivated != null)
            {
                OnDocumentActionLayoutActivated(sender, deactivated, activated);
            }//if()
        }

        /// <summary>
        /// Gives subscribers the object, property name and value being recorded for undo or redo;
        /// setting Cancel returns to the document by reference.
        /// </summary>
        protected void ActiveDocument_OnUndoStoreValue(object sender, bool isRedo, object propObject, string propName, object value, ref bool Cancel)
        {
            if (OnDocumentUndoStoreValue != null)
            {
                OnDocumentUndoStoreValue(sender, isRedo, propObject, propName, value, ref Cancel);
            }//if()
        }

        #endregion
    }
}
