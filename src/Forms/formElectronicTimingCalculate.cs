/*
 * Lists the active document's electronic timing objects in a two-band grid bound to a typed data
 * set, and forwards the user's buttons and property-control commands to the document's electronic
 * timing calculator, which acts on them only while it is in mode. Moving the binding source to
 * another parent row makes that row's object the calculator's active main object. The
 * ActiveMainObject and ActiveSubObject setters pass the selection on to five property controls and
 * show the ones that match the object's type. Choosing a child zone row loads that zone's delay
 * offset and exclusion flag into the editors and records the object and array index. Those edits
 * are written back before the selection changes, when the main object changes, before calculating
 * and before closing. FillTimingObjects must run first, because it sets the flag that lets
 * UpdateTimingObjectOffsetDelay write anything.
 */
namespace BLASTPlanSystem.Forms 
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Geometry;
    using BLASTPlanSystem.DrawingObjects;
    using BLASTPlanSystem.Analysis;
    using System.Drawing.Printing;
    using Infragistics.Win.UltraWinGrid;
    using BLASTPlanSystem.Datasets;
    using BLASTPlanSystem.Globals;
	using BLASTPlanSystem.Menus;
    using VectorDraw.Professional.vdCollections;
    using BLASTPlanSystem.CustomControls;
    using System.Collections.Generic;

    /// <summary>
    /// Dockable, float-only tool window. The timing objects themselves live in the document; this
    /// form keeps only references to them plus the index of the zone being edited.
    /// </summary>
    public class formElectronicTimingCalculate : formBaseAnalysisObjectForm
	{
        #region Properties
        private IContainer components = null;
        #endregion

        #region Objects
        
		#region Object variables
        /// <summary>
        /// Timing object currently being edited. Null hides the main properties panel and every
        /// property control.
        /// </summary>
        private object mActiveMainObject = null;
        /// <summary>
        /// Part of the main object, such as a relief segment or an arm. Together with the main
        /// object's type, it decides which property control is shown.
        /// </summary>
        private object mActiveSubObject = null;
        /// <summary>
        /// The five property controls are created in the constructor and docked to fill
        /// panelTimingObjectProperties. SetActiveSubObjectPanel decides which of them are visible.
        /// </summary>
        private BLASTPlanSystem.CustomControls.UserControlEDReliefCalcReliefNormal mUserControlEDReliefSegmentNormal = null;
        private BLASTPlanSystem.CustomControls.UserControlEDReliefCalcReliefControl mUserControlEDReliefSegmentControl = null;
        private BLASTPlanSystem.CustomControls.UserControlEDReliefCalcInfiniteCrossArm mUserControlEDReliefInfiniteCrossArm = null;
        private BLASTPlanSystem.CustomControls.UserControlEDReliefCalcEggArm mUserControlEDReliefEggArm = null;
        private BLASTPlanSystem.CustomControls.UserControlEDReliefCalcIncrementalArrows mUserControlEDReliefIncrementalArrows = null;

        /// <summary>
        /// Object and array index of the zone whose offset and exclusion flag are in the editors.
        /// An index of -1 or a null object means no zone is loaded, and write-backs are skipped.
        /// </summary>
        private object mPrevDelayOffsetObject = null;
        private int mPrevDelayOffsetIndex = -1;
        #endregion Object variables
        
        #region Object Properties
        public object ActiveMainObject
		{
			get
			{
				return(this.mActiveMainObject);
			}
            // The new value reaches all five controls before the panels are re-evaluated, so a
            // control that becomes visible already holds the new object.
            set
            {
                // Compared by reference. Re-assigning the same object still refreshes the controls
                // and panels, but does not move the grid position.
                bool same = false;
                if (this.mActiveMainObject == value)
                {
                    same = true;
                }

				this.mActiveMainObject = value;

                mUserControlEDReliefSegmentNormal.ActiveMainObject = this.mActiveMainObject;
                mUserControlEDReliefSegmentControl.ActiveMainObject = this.mActiveMainObject;
                mUserControlEDReliefInfiniteCrossArm.ActiveMainObject = this.mActiveMainObject;
                mUserControlEDReliefEggArm.ActiveMainObject = this.mActiveMainObject;
                mUserControlEDReliefIncrementalArrows.ActiveMainObject = this.mActiveMainObject;

                this.SetActiveMainObjectPanel();
                this.SetActiveSubObjectPanel();

                // Only a change of object triggers the row search. This avoids re-selecting the
                // row the user has just clicked, which is what called this setter through the
                // calculator.
                if (!same)
                {
	                // Don't respond, since we are changing the index from within the form
	                this.bindingSourceTimingObjects.PositionChanged -= new System.EventHandler(this.bindingSourceTimingObjects_PositionChanged);
	                try
	                {
    	                // The search finds the first row whose TimingObject is the same reference.
    	                // If no row matches, the position stays where it was. The finally block
    	                // restores the PositionChanged handler even if a row cast throws.
    	                for (int row = 0; row < this.bindingSourceTimingObjects.Count; row++)
	                    {
	                        DSTimingObjects.TimingObjectRow timingObjectRow = (DSTimingObjects.TimingObjectRow)((System.Data.DataRowView)(this.bindingSourceTimingObjects[row])).Row;
	                        if (timingObjectRow.TimingObject == this.mActiveMainObject)
	                        {
	                            this.bindingSourceTimingObjects.Position = row;
	                            break;
	                        }
	                    }
	                }
	                finally
	                {
	    	            // Re-Subscribe 
		                this.bindingSourceTimingObjects.PositionChanged += new System.EventHandler(this.bindingSourceTimingObjects_PositionChanged);
                    }
                }
            }
        }

		public object ActiveSubObject
		{
			get
			{
				return(this.mActiveSubObject);
			}
            // Unlike the main object setter, this does not touch the binding position; it only
            // re-evaluates which property control is visible.
            set
            {
				this.mActiveSubObject = value;

                mUserControlEDReliefSegmentNormal.ActiveSubObject = this.mActiveSubObject;
                mUserControlEDReliefSegmentControl.ActiveSubObject = this.mActiveSubObject;
                mUserControlEDReliefInfiniteCrossArm.ActiveSubObject = this.mActiveSubObject;
                mUserControlEDReliefEggArm.ActiveSubObject = this.mActiveSubObject;
                mUserControlEDReliefIncrementalArrows.ActiveSubObject = this.mActiveSubObject;

                this.SetActiveSubObjectPanel();
            }
        }
		#endregion Object Properties

		#endregion Objects

        #region Form_Designer generated code
        
		private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonElectronicTimingCalculate;
        private System.Windows.Forms.Button buttonDownPolyShowAll;
        private System.Windows.Forms.Button buttonUpPolyShowAll;
        private System.Windows.Forms.Panel panelElectronicTimingObjects;
        private System.Windows.Forms.Panel panelElectronicTimingObjectsControls;
        private System.Windows.Forms.Button buttonTimingObjectDelete;
        private System.Windows.Forms.Button buttonTimingObjectAdd;
        private System.Windows.Forms.Panel panelTimingObject;
        private System.Windows.Forms.Panel panelActiveObjectMain;
        private System.Windows.Forms.Panel panelTimingObjectProperties;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorTimingObjectDelayOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorIncrementalTiming;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridTimingObjects;
        private BLASTPlanSystem.Datasets.DSTimingObjects dsTimingObjects1;
        private System.Windows.Forms.BindingSource bindingSourceTimingObjects;
        private System.Windows.Forms.CheckBox chkExcludeFromIncTiming;

		/// <summary>
		/// The components container owns the binding source, which was created with it in
		/// InitializeComponent, so disposing the container disposes the binding source too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		/// <summary>
		/// The grid has a parent band of timing objects and a child band named after the relation
		/// to their zones. The child band hides the XYZZoneUsage column that AfterSelectChange
		/// reads. The delay offset editor accepts 0 to 100000, and the incremental timing editor
		/// accepts 0 to 500.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formElectronicTimingCalculate));
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBandTimingObject = new Infragistics.Win.UltraWinGrid.UltraGridBand("TimingObject", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimingObject");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimingObject_XYZZone");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TimingObject_XYZZone", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3Delay = new Infragistics.Win.UltraWinGrid.UltraGridColumn("XYZZoneUsage");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3Name = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3Hidden = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimingObject");

			this.panelMain = new System.Windows.Forms.Panel();
			this.panelTimingObject = new System.Windows.Forms.Panel();
			this.panelTimingObjectProperties = new System.Windows.Forms.Panel();
			this.panelActiveObjectMain = new System.Windows.Forms.Panel();
			this.chkExcludeFromIncTiming = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ultraNumericEditorTimingObjectDelayOffset = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.panelElectronicTimingObjects = new System.Windows.Forms.Panel();
			this.ultraGridTimingObjects = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.bindingSourceTimingObjects = new System.Windows.Forms.BindingSource(this.components);
			this.dsTimingObjects1 = new BLASTPlanSystem.Datasets.DSTimingObjects();
			this.panelElectronicTimingObjectsControls = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonTimingObjectDelete = new System.Windows.Forms.Button();
			this.ultraNumericEditorIncrementalTiming = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonTimingObjectAdd = new System.Windows.Forms.Button();
			this.buttonElectronicTimingCalculate = new System.Windows.Forms.Button();
			this.buttonUpPolyShowAll = new System.Windows.Forms.Button();
			this.buttonDownPolyShowAll = new System.Windows.Forms.Button();
			this.panelMain.SuspendLayout();
			this.panelTimingObject.SuspendLayout();
			this.panelActiveObjectMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorTimingObjectDelayOffset)).BeginInit();
			this.panelElectronicTimingObjects.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTimingObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTimingObjects)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTimingObjects1)).BeginInit();
			this.panelElectronicTimingObjectsControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorIncrementalTiming)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMain.Controls.Add(this.panelTimingObject);
			this.panelMain.Controls.Add(this.panelElectronicTimingObjects);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			// 
			// panelTimingObject
			// 
			this.panelTimingObject.Controls.Add(this.panelTimingObjectProperties);
			this.panelTimingObject.Controls.Add(this.panelActiveObjectMain);
			resources.ApplyResources(this.panelTimingObject, "panelTimingObject");
			this.panelTimingObject.Name = "panelTimingObject";
			// 
			// panelTimingObjectProperties
			// 
			resources.ApplyResources(this.panelTimingObjectProperties, "panelTimingObjectProperties");
			this.panelTimingObjectProperties.Name = "panelTimingObjectProperties";
			// 
			// panelActiveObjectMain
			// 
			this.panelActiveObjectMain.Controls.Add(this.chkExcludeFromIncTiming);
			this.panelActiveObjectMain.Controls.Add(this.label2);
			this.panelActiveObjectMain.Controls.Add(this.ultraNumericEditorTimingObjectDelayOffset);
			this.panelActiveObjectMain.Controls.Add(this.label1);
			resources.ApplyResources(this.panelActiveObjectMain, "panelActiveObjectMain");
			this.panelActiveObjectMain.Name = "panelActiveObjectMain";
			// 
			// chkExcludeFromIncTiming
			// 
			resources.ApplyResources(this.chkExcludeFromIncTiming, "chkExcludeFromIncTiming");
			this.chkExcludeFromIncTiming.Name = "chkExcludeFromIncTiming";
			this.chkExcludeFromIncTiming.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ultraNumericEditorTimingObjectDelayOffset
			// 
			this.ultraNumericEditorTimingObjectDelayOffset.FormatString = "#####0";
			resources.ApplyResources(this.ultraNumericEditorTimingObjectDelayOffset, "ultraNumericEditorTimingObjectDelayOffset");
			this.ultraNumericEditorTimingObjectDelayOffset.MaxValue = ((object)(100000));
			this.ultraNumericEditorTimingObjectDelayOffset.MinValue = ((object)(0));
			this.ultraNumericEditorTimingObjectDelayOffset.Name = "ultraNumericEditorTimingObjectDelayOffset";
			this.ultraNumericEditorTimingObjectDelayOffset.PromptChar = ' ';
			this.ultraNumericEditorTimingObjectDelayOffset.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.ultraNumericEditorTimingObjectDelayOffset.Click += new System.EventHandler(this.ultraNumericEditorTimingObjectDelayOffset_ClickOrEnter);
			this.ultraNumericEditorTimingObjectDelayOffset.Enter += new System.EventHandler(this.ultraNumericEditorTimingObjectDelayOffset_ClickOrEnter);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// panelElectronicTimingObjects
			// 
			this.panelElectronicTimingObjects.Controls.Add(this.ultraGridTimingObjects);
			this.panelElectronicTimingObjects.Controls.Add(this.panelElectronicTimingObjectsControls);
			resources.ApplyResources(this.panelElectronicTimingObjects, "panelElectronicTimingObjects");
			this.panelElectronicTimingObjects.Name = "panelElectronicTimingObjects";
			// 
			// ultraGridTimingObjects
			// 
			this.ultraGridTimingObjects.DataSource = this.bindingSourceTimingObjects;
			ultraGridBandTimingObject.ColHeadersVisible = false;
			ultraGridColumn3.Header.Enabled = false;
			ultraGridColumn3.Header.VisiblePosition = 0;
			ultraGridColumn3.Width = 250;
			ultraGridColumn4.Header.VisiblePosition = 1;
			ultraGridBandTimingObject.Columns.AddRange(new object[] { ultraGridColumn3, ultraGridColumn4 });
			ultraGridBandTimingObject.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
			ultraGridBand1.ColHeadersVisible = false;
			ultraGridColumn3Delay.Header.VisiblePosition = 0;
			ultraGridColumn3Delay.Hidden = true;
			ultraGridColumn3Name.Header.VisiblePosition = 1;
			ultraGridColumn3Hidden.Header.VisiblePosition = 2;
			ultraGridColumn3Hidden.Hidden = true;
			ultraGridBand1.Columns.AddRange(new object[] { ultraGridColumn3Delay, ultraGridColumn3Name, ultraGridColumn3Hidden });
			this.ultraGridTimingObjects.DisplayLayout.BandsSerializer.Add(ultraGridBandTimingObject);
			this.ultraGridTimingObjects.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ultraGridTimingObjects.DisplayLayout.GroupByBox.Hidden = true;
			this.ultraGridTimingObjects.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.ultraGridTimingObjects.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridTimingObjects.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridTimingObjects.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGridTimingObjects.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGridTimingObjects.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridTimingObjects.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGridTimingObjects.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			resources.ApplyResources(this.ultraGridTimingObjects, "ultraGridTimingObjects");
			this.ultraGridTimingObjects.Name = "ultraGridTimingObjects";
			this.ultraGridTimingObjects.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridTimingObjects_AfterSelectChange);
			this.ultraGridTimingObjects.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.ultraGridTimingObjects_BeforeSelectChange);
			// 
			// bindingSourceTimingObjects
			// 
			this.bindingSourceTimingObjects.DataMember = "TimingObject";
			this.bindingSourceTimingObjects.DataSource = this.dsTimingObjects1;
			// 
			// dsTimingObjects1
			// 
			this.dsTimingObjects1.DataSetName = "DSTimingObjects";
			this.dsTimingObjects1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// panelElectronicTimingObjectsControls
			// 
			this.panelElectronicTimingObjectsControls.Controls.Add(this.label4);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.buttonTimingObjectDelete);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.ultraNumericEditorIncrementalTiming);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.label3);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.buttonTimingObjectAdd);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.buttonElectronicTimingCalculate);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.buttonUpPolyShowAll);
			this.panelElectronicTimingObjectsControls.Controls.Add(this.buttonDownPolyShowAll);
			resources.ApplyResources(this.panelElectronicTimingObjectsControls, "panelElectronicTimingObjectsControls");
			this.panelElectronicTimingObjectsControls.Name = "panelElectronicTimingObjectsControls";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// buttonTimingObjectDelete
			// 
			resources.ApplyResources(this.buttonTimingObjectDelete, "buttonTimingObjectDelete");
			this.buttonTimingObjectDelete.Name = "buttonTimingObjectDelete";
			this.buttonTimingObjectDelete.UseVisualStyleBackColor = true;
			this.buttonTimingObjectDelete.Click += new System.EventHandler(this.buttonTimingObjectDelete_Click);
			// 
			// ultraNumericEditorIncrementalTiming
			// 
			this.ultraNumericEditorIncrementalTiming.FormatString = "####0";
			resources.ApplyResources(this.ultraNumericEditorIncrementalTiming, "ultraNumericEditorIncrementalTiming");
			this.ultraNumericEditorIncrementalTiming.MaxValue = ((object)(500));
			this.ultraNumericEditorIncrementalTiming.MinValue = ((object)(0));
			this.ultraNumericEditorIncrementalTiming.Name = "ultraNumericEditorIncrementalTiming";
			this.ultraNumericEditorIncrementalTiming.PromptChar = ' ';
			this.ultraNumericEditorIncrementalTiming.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.ultraNumericEditorIncrementalTiming.Click += new System.EventHandler(this.ultraNumericEditorIncrementalTiming_ClickOrEnter);
			this.ultraNumericEditorIncrementalTiming.Enter += new System.EventHandler(this.ultraNumericEditorIncrementalTiming_ClickOrEnter);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// buttonTimingObjectAdd
			// 
			resources.ApplyResources(this.buttonTimingObjectAdd, "buttonTimingObjectAdd");
			this.buttonTimingObjectAdd.Name = "buttonTimingObjectAdd";
			this.buttonTimingObjectAdd.UseVisualStyleBackColor = true;
			this.buttonTimingObjectAdd.Click += new System.EventHandler(this.buttonTimingObjectAdd_Click);
			// 
			// buttonElectronicTimingCalculate
			// 
			resources.ApplyResources(this.buttonElectronicTimingCalculate, "buttonElectronicTimingCalculate");
			this.buttonElectronicTimingCalculate.Name = "buttonElectronicTimingCalculate";
			this.buttonElectronicTimingCalculate.UseVisualStyleBackColor = true;
			this.buttonElectronicTimingCalculate.Click += new System.EventHandler(this.buttonElectronicTimingCalculate_Click);
			// 
			// buttonUpPolyShowAll
			// 
			resources.ApplyResources(this.buttonUpPolyShowAll, "buttonUpPolyShowAll");
			this.buttonUpPolyShowAll.Name = "buttonUpPolyShowAll";
			this.buttonUpPolyShowAll.UseVisualStyleBackColor = true;
			this.buttonUpPolyShowAll.Click += new System.EventHandler(this.buttonUpPolyShowAll_Click);
			// 
			// buttonDownPolyShowAll
			// 
			resources.ApplyResources(this.buttonDownPolyShowAll, "buttonDownPolyShowAll");
			this.buttonDownPolyShowAll.Name = "buttonDownPolyShowAll";
			this.buttonDownPolyShowAll.UseVisualStyleBackColor = true;
			this.buttonDownPolyShowAll.Click += new System.EventHandler(this.buttonDownPolyShowAll_Click);
			// 
			// formElectronicTimingCalculate
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelMain);
			this.DockAreas = BLASTPlanControls.Docking.DockAreas.Float;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formElectronicTimingCalculate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TabText = "Espera Electrónica ";
			this.panelMain.ResumeLayout(false);
			this.panelTimingObject.ResumeLayout(false);
			this.panelActiveObjectMain.ResumeLayout(false);
			this.panelActiveObjectMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorTimingObjectDelayOffset)).EndInit();
			this.panelElectronicTimingObjects.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTimingObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTimingObjects)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsTimingObjects1)).EndInit();
			// after EndInit: Mono raises PositionChanged while the data set ends its initialisation, before any drawing exists
			this.bindingSourceTimingObjects.PositionChanged += new System.EventHandler(this.bindingSourceTimingObjects_PositionChanged);
			this.panelElectronicTimingObjectsControls.ResumeLayout(false);
			this.panelElectronicTimingObjectsControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorIncrementalTiming)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion
		/// <summary>
		/// The PositionChanged handler is attached inside InitializeComponent, so the property
		/// controls created below do not exist yet when initialisation may raise it.
		/// </summary>
		public formElectronicTimingCalculate()
			: base()
		{
            // Set the object type for this for - to be used in selecting the correct form
            mBaseObjectType = typeof(classElectronicTimingCalculate);
            InitializeComponent();

            // Each control starts hidden, fills the properties panel and routes its commands
            // through OnProcessCommandRequest, so they are ignored while the calculator is not in
            // mode.
            mUserControlEDReliefSegmentNormal = new BLASTPlanSystem.CustomControls.UserControlEDReliefCalcReliefNormal();
            mUserControlEDReliefSegmentNormal.Parent = this.panelTimingObjectProperties;
            mUserControlEDReliefSegmentNormal.Visible = false;
            mUserControlEDReliefSegmentNormal.Dock = DockStyle.Fill;
			mUserControlEDReliefSegmentNormal.OnControlCommandFired += new classElectronicTimingCalculate.DelegateEDControlCommandFired(OnProcessCommandRequest);

            mUserControlEDReliefSegmentControl = new BLASTPlanSystem.CustomControls.UserControlEDReliefCalcReliefControl();
            mUserControlEDReliefSegmentControl.Parent = this.panelTimingObjectProperties;
            mUserControlEDReliefSegmentControl.Visible = false;
            mUserControlEDReliefSegmentControl.Dock = DockStyle.Fill;
			mUserControlEDReliefSegmentControl.OnControlCommandFired += new classElectronicTimingCalculate.DelegateEDControlCommandFired(OnProcessCommandRequest);

            mUserControlEDReliefInfiniteCrossArm = new BLASTPlanSystem.CustomControls.UserControlEDReliefCalcInfiniteCrossArm();
            mUserControlEDReliefInfiniteCrossArm.Parent = this.panelTimingObjectProperties;
            mUserControlEDReliefInfiniteCrossArm.Visible = false;
            mUserControlEDReliefInfiniteCrossArm.Dock = DockStyle.Fill;
			mUserControlEDReliefInfiniteCrossArm.OnControlCommandFired += new classElectronicTimingCalculate.DelegateEDControlCommandFired(OnProcessCommandRequest);

            mUserControlEDReliefEggArm = new BLASTPlanSystem.CustomControls.UserControlEDReliefCalcEggArm();
            mUserControlEDReliefEggArm.Parent = this.panelTimingObjectProperties;
            mUserControlEDReliefEggArm.Visible = false;
            mUserControlEDReliefEggArm.Dock = DockStyle.Fill;
			mUserControlEDReliefEggArm.OnControlCommandFired += new classElectronicTimingCalculate.DelegateEDControlCommandFired(OnProcessCommandRequest);

            mUserControlEDReliefIncrementalArrows = new BLASTPlanSystem.CustomControls.UserControlEDReliefCalcIncrementalArrows();
            mUserControlEDReliefIncrementalArrows.Parent = this.panelTimingObjectProperties;
            mUserControlEDReliefIncrementalArrows.Visible = false;
            mUserControlEDReliefIncrementalArrows.Dock = DockStyle.Fill;
			mUserControlEDReliefIncrementalArrows.OnControlCommandFired += new classElectronicTimingCalculate.DelegateEDControlCommandFired(OnProcessCommandRequest);

            // The show-all buttons are hidden unless memory usage display is on. FillTimingObjects
            // still sets their Enabled state either way.
            if (!GlobalSettingsManager.GlobalSettings.DisplayMemoryUsage)
            {
                this.buttonDownPolyShowAll.Visible = false;
                this.buttonUpPolyShowAll.Visible = false;
            }
		}

        /// <summary>
        /// Pending editor values are flushed into the timing object first, so closing the form does
        /// not lose an edit that no selection change has saved yet.
        /// </summary>
        protected override void UpdateObjectsBeforeClose()
        {
            this.UpdateTimingObjectOffsetDelay();
            // Just in case we must turn off the editing flag. 
            if(ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.InMode) ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.SetActiveSubObject(null);
        } 

        /// <summary>
        /// This panel holds the delay offset editor and the exclusion checkbox; they are only
        /// meaningful when a main object exists.
        /// </summary>
        private void SetActiveMainObjectPanel()
        {
            // Set remaining panels on or off.
		    if (this.mActiveMainObject != null)
		    {
                this.panelActiveObjectMain.Visible = true;
		    }
		    else
		    {
                this.panelActiveObjectMain.Visible = false;
		    }
        }

        /// <summary>
        /// All controls are hidden first, then each type test can switch one on. For example, a
        /// bpEDCalcContourLine with a relief segment whose IsControllingRelief is true shows only
        /// the control-relief control, while a false flag shows the normal one. A null or
        /// unrecognised sub object leaves everything hidden, except for incremental timing arrows,
        /// which show their control whatever the sub object is.
        /// </summary>
        private void SetActiveSubObjectPanel()
        {
            if (this.mActiveMainObject != null)
            {
                // Disable all and then turn them on if we know we should.
                this.mUserControlEDReliefSegmentNormal.Visible = false;
                this.mUserControlEDReliefSegmentControl.Visible = false;
                this.mUserControlEDReliefInfiniteCrossArm.Visible = false;
                this.mUserControlEDReliefEggArm.Visible = false;
                this.mUserControlEDReliefIncrementalArrows.Visible = false;

                if (this.mActiveMainObject is bpEDCalcContourLine)
                {
                    if (this.mActiveSubObject == null)
                    {
                        mUserControlEDReliefSegmentNormal.Visible = false;
                        mUserControlEDReliefSegmentControl.Visible = false;
                    }
                    else if (this.mActiveSubObject is bpEDCalcContourLineReliefSegment)
                    {
                        if ((this.mActiveSubObject as bpEDCalcContourLineReliefSegment).IsControllingRelief)
                        {
                            mUserControlEDReliefSegmentNormal.Visible = false;
                            mUserControlEDReliefSegmentControl.Visible = true;
                        }
                        else
                        {
                            mUserControlEDReliefSegmentNormal.Visible = true;
                            mUserControlEDReliefSegmentControl.Visible = false;
                        }
                    }
                }

                if (this.mActiveMainObject is bpEDCalcInfiniteCross)
                {
                    if (this.mActiveSubObject == null)
                    {
                        mUserControlEDReliefInfiniteCrossArm.Visible = false;
                    }
                    else if (this.mActiveSubObject is bpEDCalcInfiniteCrossArm)
                    {
                        mUserControlEDReliefInfiniteCrossArm.Visible = true;
                    }
                }
                if (this.mActiveMainObject is bpEDCalcEgg)
                {
                    if (this.mActiveSubObject == null)
                    {
                        mUserControlEDReliefEggArm.Visible = false;
                    }
                    else if (this.mActiveSubObject is bpEDCalcEggArm)
                    {
                        mUserControlEDReliefEggArm.Visible = true;
                    }
                }
                if (this.mActiveMainObject is bpEDCalcIncrementalTimingArrows)
                {
                    this.mUserControlEDReliefIncrementalArrows.Visible = true;
                }

            }
            else
            {
                // Disable all 
                this.mUserControlEDReliefSegmentNormal.Visible = false;
                this.mUserControlEDReliefSegmentControl.Visible = false;
                this.mUserControlEDReliefInfiniteCrossArm.Visible = false;
                this.mUserControlEDReliefEggArm.Visible = false;
                this.mUserControlEDReliefIncrementalArrows.Visible = false;
            }
        }

        /// <summary>
        /// The editor values are written into the objects first, so the calculation uses the
        /// offsets the user has just typed.
        /// </summary>
        private void buttonElectronicTimingCalculate_Click(object sender, EventArgs e)
        {
            this.UpdateTimingObjectOffsetDelay();
 
            this.OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand.CalculateTiming, null, null);
        }

		/// <summary>
		/// Every command from the buttons and the property controls passes through here. While the
		/// calculator is not in mode, the command is dropped without notice.
		/// </summary>
		private void OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand command, object obj, object value)
		{
			if(ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.InMode)
			{
                ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.ProcessCommand(command, obj, value);
            }
        }

        /// <summary>
        /// Shown only when memory usage display is enabled. Asks the calculator to show all of its
        /// up polylines.
        /// </summary>
        private void buttonUpPolyShowAll_Click(object sender, EventArgs e)
        {
            this.OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand.ContourReliefUpPolyLinesShowAll, null, null);
        }

        /// <summary>
        /// Counterpart of the up button, asking the calculator to show all of its down polylines.
        /// </summary>
        private void buttonDownPolyShowAll_Click(object sender, EventArgs e)
        {
            this.OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand.ContourReliefDownPolyLinesShowAll, null, null);
        }

        /// <summary>
        /// Stays false while the data set is being refilled. During that time, position changes
        /// caused by the reload make UpdateTimingObjectOffsetDelay a no-op, so stale editor values
        /// are not written into objects.
        /// </summary>
        private bool mInitialised = false;
        /// <summary>
        /// Rebuilds the grid from the calculator's objects. With zero rows, calculate, delete and
        /// both show-all buttons are disabled; with one or more rows, they are all enabled.
        /// </summary>
        public void FillTimingObjects()
        {
            this.mInitialised = false;

            ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.FillTimingObjectDataSet(this.dsTimingObjects1);

            this.buttonElectronicTimingCalculate.Enabled = (this.dsTimingObjects1.TimingObject.Rows.Count > 0);
            this.buttonTimingObjectDelete.Enabled = (this.dsTimingObjects1.TimingObject.Rows.Count > 0);
            this.buttonDownPolyShowAll.Enabled = (this.dsTimingObjects1.TimingObject.Rows.Count > 0);
            this.buttonUpPolyShowAll.Enabled = (this.dsTimingObjects1.TimingObject.Rows.Count > 0);

            // Loads the document's incremental offset into the editor;
            // UpdateTimingObjectOffsetDelay later writes it back.
            this.ultraNumericEditorIncrementalTiming.Value = ActiveDocumentSettings.DocumentSettings.IncrementalTimingOffset;

            // Expanding all rows makes the child zone rows visible, so they can be selected for
            // editing.
            ultraGridTimingObjects.Rows.ExpandAll(true);

            if (this.ultraGridTimingObjects.Rows.Count > 0)
            {
                this.ultraGridTimingObjects.Selected.Rows.Clear();

                // Causes the first Main Object row to become Current.
                this.ultraGridTimingObjects.ActiveRow = this.ultraGridTimingObjects.Rows[0];
                this.ultraGridTimingObjects.Rows[0].Selected = true;
            }

            this.mInitialised = true;
        }

        /// <summary>
        /// The calculator creates the object; this form receives it the next time FillTimingObjects
        /// runs.
        /// </summary>
        private void buttonTimingObjectAdd_Click(object sender, EventArgs e)
        {
            this.OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand.AddNewTimingObject, null, null);
        }

        /// <summary>
        /// Passes the current main object, which may be null when no row is current. The calculator
        /// decides what to do with it.
        /// </summary>
        private void buttonTimingObjectDelete_Click(object sender, EventArgs e)
        {
            this.OnProcessCommandRequest(classElectronicTimingCalculate.eEDTimingCommand.DeleteTimingObject, this.mActiveMainObject, null);
        }
        /// <summary>
        /// Selecting all text on click or focus lets a typed number replace the old value instead
        /// of being inserted into it.
        /// </summary>
        private void ultraNumericEditorTimingObjectDelayOffset_ClickOrEnter(object sender, EventArgs e)
        {
			this.ultraNumericEditorTimingObjectDelayOffset.SelectAll();
		}

        /// <summary>
        /// Stores the offset editor's value and the checkbox state at the recorded index of the
        /// recorded object's parallel arrays, then stores the incremental timing in the document
        /// settings. If the offset cannot be cast to int, 0 is stored. If the incremental cast
        /// fails, the document setting keeps its old value.
        /// </summary>
        private void UpdateTimingObjectOffsetDelay()
        {
            // False while FillTimingObjects runs, and before it has ever run.
            if (this.mInitialised)
			{
                int value = 0;
                try
                {
                    value = (int)this.ultraNumericEditorTimingObjectDelayOffset.Value;
                }
                catch
                {
                    value = 0;
                }

                // Both a recorded object and a non-negative index are required. AfterSelectChange
                // clears them when a parent row is selected, so nothing is written then.
                if (this.mPrevDelayOffsetObject != null && this.mPrevDelayOffsetIndex >= 0)
				{
	                Int32Array zZone = null;
                    Int32Array offset = null;
                    Int32Array excluded = null;
                    if (this.mPrevDelayOffsetObject is bpEDTimingObject)
                    {
                        zZone = (this.mPrevDelayOffsetObject as bpEDTimingObject).ZTimingZonesUsedOn;
                        offset = (this.mPrevDelayOffsetObject as bpEDTimingObject).DelayOffsets;
                        excluded = (this.mPrevDelayOffsetObject as bpEDTimingObject).ZonesExcludedFromIncrementalTiming;
                    }
                    offset[this.mPrevDelayOffsetIndex] = value;
                    excluded[this.mPrevDelayOffsetIndex] = (this.chkExcludeFromIncTiming.Checked ? 1 : 0);
				}

                try
                {
                    // Runs even when no zone is loaded, so the incremental offset is saved on
                    // every flush after initialisation.
                    value = (int)this.ultraNumericEditorIncrementalTiming.Value;
                    ActiveDocumentSettings.DocumentSettings.IncrementalTimingOffset = value;
                }
                catch
                {
                    value = 0;
                }
            }
        }
        private void ultraNumericEditorIncrementalTiming_ClickOrEnter(object sender, EventArgs e)
        {
			this.ultraNumericEditorIncrementalTiming.SelectAll();
		}

		/// <summary>
		/// Called when the grid's current row changes, and also when FillTimingObjects reloads the
		/// data set.
		/// </summary>
		private void bindingSourceTimingObjects_PositionChanged(object sender, EventArgs e)
		{
            if (ActiveDocumentSettings.DocumentSettings == null)
                return; // Mono raises this while the window is built, before any drawing exists
            // A negative position means no current row, so the calculator's selection is cleared
            // completely.
            if (this.bindingSourceTimingObjects.Position < 0)
            {
                ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.SetActiveMainObject(null);
                ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.SetActiveSubObject(null);
            }
            else
            {
                DSTimingObjects.TimingObjectRow timingObjectRow = (DSTimingObjects.TimingObjectRow)((System.Data.DataRowView)(this.bindingSourceTimingObjects[this.bindingSourceTimingObjects.Position])).Row;
                // Acts only on a change of object. A change to another row of the same object, or
                // a repeat event, does nothing here.
                if (this.mActiveMainObject != timingObjectRow.TimingObject)
                {
                    // Flushes the previous zone's edits, which the editors still show, before the
                    // calculator is pointed at the new object.
                    this.UpdateTimingObjectOffsetDelay();

                    // Remove any selections is either of the drawing forms - only on change of object.
                    formMDIDrawing mdiDrawing = (formMDIDrawing)BLASTPlanMenuController.MainForm.ActiveMdiChild;
                    if (mdiDrawing != null)
                    {
                        vdSelection selection = mdiDrawing.GetGripSelection(true);
                        selection.ShowGrips(false);
                        selection.HighLight = false;
                        selection.RemoveAll();
                    }

                    // The sub object is cleared before the new main object is set, so a part of
                    // the old object never stays active alongside the new one.
                    ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.SetActiveSubObject(null);
				    ActiveDocumentSettings.DocumentSettings.ElectronicTimingCalculate.SetActiveMainObject(timingObjectRow.TimingObject);
                }
            }
		}

        /// <summary>
        /// Reacts only to row selections. A child-band row is recognised by its band key equalling
        /// the name of the timing table's first child relation.
        /// </summary>
        private void ultraGridTimingObjects_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (e.Type.Equals(typeof(UltraGridRow)))
            {
                if (this.ultraGridTimingObjects.Selected.Rows.Count > 0 && this.ultraGridTimingObjects.Selected.Rows[0].Band.Key.Equals(this.dsTimingObjects1.TimingObject.ChildRelations[0].RelationName))
                {
                    this.ultraNumericEditorTimingObjectDelayOffset.Enabled = true;
                    this.chkExcludeFromIncTiming.Enabled = true;

                    // Finds the array index whose z zone and XY zone id both match the selected
                    // usage. For example, with a ZZone of 2 and a zone id of 7, and arrays Z
                    // [1,2,2] and XY [7,5,7], the match is index 2. That index then selects the
                    // delay offset and the exclusion flag.
                    BLASTPlanSystem.Misc.classXYZZoneUsage xyzUsage = (BLASTPlanSystem.Misc.classXYZZoneUsage)this.ultraGridTimingObjects.Selected.Rows[0].Cells[this.dsTimingObjects1.XYZZone.XYZZoneUsageColumn.ColumnName].Value;
                    if (this.mActiveMainObject is bpEDTimingObject)
                    {
                        for (int index = 0; index < (this.mActiveMainObject as bpEDTimingObject).ZTimingZonesUsedOn.Count; index++)
                        {
                            if (xyzUsage.ZZone == (this.mActiveMainObject as bpEDTimingObject).ZTimingZonesUsedOn[index] &&
                                xyzUsage.XYZone.ZoneId == (this.mActiveMainObject as bpEDTimingObject).XYZonesUsedOn[index])
                            {
                                this.ultraNumericEditorTimingObjectDelayOffset.Value = (this.mActiveMainObject as bpEDTimingObject).DelayOffsets[index];
                                this.chkExcludeFromIncTiming.Checked = ((this.mActiveMainObject as bpEDTimingObject).ZonesExcludedFromIncrementalTiming[index] != 0);
                                // Recording the object and index here is what lets
                                // BeforeSelectChange and UpdateTimingObjectOffsetDelay write the
                                // edits back to this zone later.
                                this.mPrevDelayOffsetObject = this.mActiveMainObject;
                                this.mPrevDelayOffsetIndex = index;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A parent row, or no selection, disables the editors and clears the record,
                    // so later flushes write nothing to any zone.
                    this.ultraNumericEditorTimingObjectDelayOffset.Enabled = false;
                    this.chkExcludeFromIncTiming.Enabled = false;
                    this.mPrevDelayOffsetObject = null;
                    this.mPrevDelayOffsetIndex = -1;
                }
            }
        }

        /// <summary>
        /// Saves the editors into the zone being left, before the grid moves its selection. A
        /// non-int value is stored as 0. Unlike UpdateTimingObjectOffsetDelay, this ignores
        /// mInitialised and leaves the incremental timing alone.
        /// </summary>
        private void ultraGridTimingObjects_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            if (this.mPrevDelayOffsetObject != null && this.mPrevDelayOffsetIndex >= 0)
			{
                Int32Array zZone = null;
                Int32Array offset = null;
                Int32Array excluded = null;
                if (this.mPrevDelayOffsetObject is bpEDTimingObject)
                {
                    zZone = (this.mPrevDelayOffsetObject as bpEDTimingObject).ZTimingZonesUsedOn;
                    offset = (this.mPrevDelayOffsetObject as bpEDTimingObject).DelayOffsets;
                    excluded = (this.mPrevDelayOffsetObject as bpEDTimingObject).ZonesExcludedFromIncrementalTiming;
                }
                offset[this.mPrevDelayOffsetIndex] = (this.ultraNumericEditorTimingObjectDelayOffset.Value is int) ? (int)this.ultraNumericEditorTimingObjectDelayOffset.Value : 0;
                excluded[this.mPrevDelayOffsetIndex] = (this.chkExcludeFromIncTiming.Checked ? 1 : 0);
			}
        }

    }
}
