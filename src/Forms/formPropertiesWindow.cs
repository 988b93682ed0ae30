/*
 * Shows the properties of whatever is selected in the active drawing, using a property grid, a
 * type-grouped tree for selections of several figures, and a panel of command buttons chosen by
 * the selected object's type. Setting SelectedObject calls FillProperties. That either puts one
 * object straight into the grid, or builds tree nodes whose selection feeds the grid through
 * treeViewProperties_AfterSelect. Both routes end in SetAvailableActions, which rebuilds the
 * buttons. A button click runs its edit inside an undo group, prunes erased figures from
 * mSelectedObject, and refills the window once at the end, with mDoFillProperties blocking refills
 * in between.
 */
using System;
namespace BLASTPlanSystem.Forms
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;

    using VisualHint.SmartPropertyGrid;
    using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;

    using BLASTPlanControls.Docking;

    using BLASTPlanSystem.Commands;
    using BLASTPlanSystem.DrawingObjects;
    using BLASTPlanSystem.Globals;
    using BLASTPlanSystem.Menus;
    using BLASTPlanSystem.Misc;

    /// <summary>
    /// Docking tool window. InitializeComponent limits it to floating or docking on the left, sets
    /// HideOnClose, and hides the control box and taskbar entry.
    /// </summary>
    public class formPropertiesWindow : formToolWindow
    {
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainerProperties;
        private System.Windows.Forms.TreeView treeViewProperties;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelActions;
        private System.Windows.Forms.Label labelAvailableActions;
        /// <summary>
        /// Third-party SmartPropertyGrid control; the alias at the top keeps PropertyGrid from
        /// resolving to the WinForms grid. Its PropertyChanged and PropertyPreFilterOut events are
        /// wired in InitializeComponent.
        /// </summary>
        private PropertyGrid propertyGridMain;
        /// <summary>
        /// Designer component container. InitializeComponent does not create it, so Dispose checks
        /// it for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true), then lets
        /// the base window release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout. Panel1 of splitContainerMain holds splitContainerProperties,
        /// which has the tree on its fixed-size Panel1 and the grid on Panel2. Panel2 of
        /// splitContainerMain holds the actions label and the button flow panel. Sizes, docking and
        /// texts come from the form's resources through ApplyResources. It also wires the tree,
        /// grid and form events that the rest of the class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPropertiesWindow));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainerProperties = new System.Windows.Forms.SplitContainer();
            this.treeViewProperties = new System.Windows.Forms.TreeView();
            this.propertyGridMain = new VisualHint.SmartPropertyGrid.PropertyGrid();
            this.flowLayoutPanelActions = new System.Windows.Forms.FlowLayoutPanel();
            this.labelAvailableActions = new System.Windows.Forms.Label();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitContainerProperties.Panel1.SuspendLayout();
            this.splitContainerProperties.Panel2.SuspendLayout();
            this.splitContainerProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.propertyGridMain).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerProperties);
            // 
            // splitContainerMain.Panel2
            // 
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.Panel2.Controls.Add(this.flowLayoutPanelActions);
            this.splitContainerMain.Panel2.Controls.Add(this.labelAvailableActions);
            // 
            // splitContainerProperties
            // 
            this.splitContainerProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerProperties, "splitContainerProperties");
            this.splitContainerProperties.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerProperties.Name = "splitContainerProperties";
            // 
            // splitContainerProperties.Panel1
            // 
            this.splitContainerProperties.Panel1.Controls.Add(this.treeViewProperties);
            // 
            // splitContainerProperties.Panel2
            // 
            resources.ApplyResources(this.splitContainerProperties.Panel2, "splitContainerProperties.Panel2");
            this.splitContainerProperties.Panel2.Controls.Add(this.propertyGridMain);
            // 
            // treeViewProperties
            // 
            resources.ApplyResources(this.treeViewProperties, "treeViewProperties");
            this.treeViewProperties.Name = "treeViewProperties";
            this.treeViewProperties.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProperties_AfterSelect);
            // 
            // propertyGridMain
            // 
            this.propertyGridMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.propertyGridMain.CommentsHeight = 70;
            this.propertyGridMain.CommentsVisibility = true;
            resources.ApplyResources(this.propertyGridMain, "propertyGridMain");
            this.propertyGridMain.Name = "propertyGridMain";
            this.propertyGridMain.NeedsControlKeyForHyperlinks = true;
            this.propertyGridMain.PropertyLabelBackColor = System.Drawing.SystemColors.Window;
            this.propertyGridMain.PropertyValueBackColor = System.Drawing.SystemColors.Window;
            this.propertyGridMain.propInPlaceTextBoxType = null;
            this.propertyGridMain.PropertyChanged += new PropertyGrid.PropertyChangedEventHandler(this.propertyGridMain_PropertyValueChanged);
            this.propertyGridMain.PropertyPreFilterOut += new PropertyGrid.PropertyPreFilterOutEventHandler(this.propertyGridMain_PropertyPreFilterOut);
            // 
            // flowLayoutPanelActions
            // 
            resources.ApplyResources(this.flowLayoutPanelActions, "flowLayoutPanelActions");
            this.flowLayoutPanelActions.Name = "flowLayoutPanelActions";
            // 
            // labelAvailableActions
            // 
            this.labelAvailableActions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelAvailableActions, "labelAvailableActions");
            this.labelAvailableActions.Name = "labelAvailableActions";
            // 
            // formPropertiesWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.splitContainerMain);
            this.DockAreas = ((BLASTPlanControls.Docking.DockAreas)((BLASTPlanControls.Docking.DockAreas.Float | BLASTPlanControls.Docking.DockAreas.DockLeft)));
            this.HideOnClose = true;
            this.Name = "formPropertiesWindow";
            this.ShowHint = BLASTPlanControls.Docking.DockState.Unknown;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.formPropertiesWindow_Deactivate);
            this.VisibleChanged += new System.EventHandler(this.formPropertiesWindow_VisibleChanged);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.Panel2.PerformLayout();
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerProperties.Panel1.ResumeLayout(false);
            this.splitContainerProperties.Panel2.ResumeLayout(false);
            this.splitContainerProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridMain)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// While false, FillProperties does nothing. PropertiesCommandButton_Click clears it for
        /// the whole command, so a SelectedObject assignment made while a command runs cannot
        /// rebuild the window halfway. The click handler restores it and refills once at the end.
        /// </summary>
        private bool mDoFillProperties = true;

        /// <summary>
        /// Either a vdSelection of drawing figures or a single object such as the document
        /// settings. RemoveItemFromSelection replaces it with the document settings when nothing
        /// selected is left.
        /// </summary>
        private object mSelectedObject = null;

        /// <summary>
        /// One value per action button. AddFlowLayoutButton stores the value in the button's Tag,
        /// and PropertiesCommandButton_Click reads it back to pick the edit to run.
        /// </summary>
        private enum ePropertiesWindowCommandAction
        { AdvancedDocumentSettings,InitiationPointDelete,HoleTieChangeProduct,HoleTieChangeDirection,WireupSequenceReverse,WireupSequenceDelete,
            HoleTieDelete,HoleChangeProduct,HoleDelete }

        /// <summary>
        /// Objects the current action buttons apply to. SetAvailableActions fills it, wrapping a
        /// single object in a one-element array.
        /// </summary>
        private object[] mActionObjectList = null;

        public formPropertiesWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every assignment rebuilds the tree, grid and buttons through FillProperties, even when
        /// the same object is assigned again.
        /// </summary>
        public object SelectedObject 
        {
            get { return mSelectedObject; }
            set
            {
                mSelectedObject = value;
                FillProperties();
            }
        }

        /// <summary>
        /// Exposes the grid so other code can reach the control that shows the current objects.
        /// </summary>
        public PropertyGrid PropertyGridMain 
        { 
            get { return propertyGridMain; }
        }

        /// <summary>
        /// Rebuilds the window from mSelectedObject. It is skipped while a command button runs and
        /// while the main form has drawing suspended for startup or shutdown. Layout is suspended
        /// for the rebuild and resumed in finally, so an exception cannot leave the form frozen.
        /// </summary>
        private void FillProperties()
        {
            if (mDoFillProperties && !BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown)
            {
                SuspendLayout();
                try
                {
                    // A fresh sorter is assigned on each rebuild, so the Sort call in
                    // MakeTreeNodes orders the new top-level nodes with it.
                    treeViewProperties.Nodes.Clear();
                    treeViewProperties.TreeViewNodeSorter = new BLASTplanTreeViewNodeSorter();

                    if (mSelectedObject is vdSelection)
                    {
                        vdSelection tmpSel = mSelectedObject as vdSelection;
                        // A single figure needs no tree: the tree panel collapses and the figure
                        // goes straight into the grid. A selection of two or more figures, or an
                        // empty one, takes the tree branch.
                        if (tmpSel.Count == 1)
                        {
                            propertyGridMain.SelectedObject = tmpSel[0];
                            splitContainerProperties.Panel1Collapsed = true;
                            SetAvailableActions(tmpSel[0]);
                        }
                        else
                        {
                            splitContainerProperties.Panel1Collapsed = false;
                            // The handler is detached while the nodes are built and sorted, so it
                            // cannot run against a half-built tree. It is reattached before the
                            // first node is selected, so that selection does fill the grid and the
                            // action buttons.
                            treeViewProperties.AfterSelect -= new TreeViewEventHandler(treeViewProperties_AfterSelect);
                            MakeTreeNodes();
                            treeViewProperties.AfterSelect += new TreeViewEventHandler(treeViewProperties_AfterSelect);
                            if (treeViewProperties.Nodes.Count > 0)
                            {
                                treeViewProperties.SelectedNode = treeViewProperties.Nodes[0];
                            }
                        }
                    }
                    else
                    {
                        // A non-selection object, such as the document settings, is shown on its
                        // own, with the tree hidden.
                        splitContainerProperties.Panel1Collapsed = true;
                        propertyGridMain.SelectedObject = mSelectedObject;
                        SetAvailableActions(mSelectedObject);
                    }
                }
                catch
                {
                    // On any failure the grid is emptied. If mSelectedObject is a vdSelection,
                    // SetAvailableActions sees the type vdSelection, which matches no action set,
                    // so the action panel collapses too.
                    splitContainerProperties.Panel1Collapsed = true;
                    propertyGridMain.SelectedObject = null;
                    SetAvailableActions(mSelectedObject);
                }
                finally
                {
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Groups the figures in mSelectedObject by _TypeName, using two parallel lists in
        /// first-seen order. Example: three bpHole figures and one bpHoleTie give names [bpHole,
        /// bpHoleTie] and counts [3, 1]. That produces a plural hole node with three labelled
        /// children and an object[3] Tag, and one leaf tie node whose Tag is the tie itself. It
        /// assumes mSelectedObject is a vdSelection, which is the only case in which FillProperties
        /// calls it.
        /// </summary>
        private void MakeTreeNodes()
        {
            List<string> vObjectsFound = new List<string>();
            List<int> vObjectsCount = new List<int>();
            vdSelection tmpSel = mSelectedObject as vdSelection;
            foreach (vdFigure tmpFig in tmpSel)
            {
                if (!vObjectsFound.Contains(tmpFig._TypeName))
                {
                    vObjectsFound.Add(tmpFig._TypeName);
                    vObjectsCount.Add(1);
                }
                else
                {
                    int tmpIndex = vObjectsFound.IndexOf(tmpFig._TypeName);
                    if (tmpIndex >= 0)
                        vObjectsCount[tmpIndex] = vObjectsCount[tmpIndex] + 1;
                }
            }

            for (int tmpCtr = 0; tmpCtr < vObjectsFound.Count; tmpCtr++)
            {
                string tmpName = vObjectsFound[tmpCtr];
                TreeNode tmpNode = null;

                // With a count of one, the node is a leaf for that single figure, labelled with
                // the figure's Label.
                if (vObjectsCount[tmpCtr] == 1)
                {
                    foreach (vdFigure tmpFig in tmpSel)
                    {
                        if (tmpFig._TypeName == tmpName)
                        {
                            tmpNode = new TreeNode(GetFigureTreeName(tmpName, vObjectsCount[tmpCtr], tmpFig.Label));
                            tmpNode.Tag = tmpFig;
                            break;
                        }
                    }
                }
                else 
                {
                    // For a group, the node text carries the count. Each child tags its own
                    // figure, and the parent tags an array sized to the count, which the loop
                    // fills exactly, so selecting the parent multi-selects the whole group in the
                    // grid.
                    tmpNode = new TreeNode(GetFigureTreeName(tmpName, vObjectsCount[tmpCtr], ""));
                    object[] tmpObjList = new object[vObjectsCount[tmpCtr]];
                    int tmpCtr1 = 0;
                    foreach (vdFigure tmpFig in tmpSel)
                    {
                        if (tmpFig._TypeName == tmpName)
                        {
                            TreeNode tmpNodeChild = new TreeNode(GetFigureTreeName(tmpName, 1, tmpFig.Label));
                            tmpNodeChild.Tag = tmpFig;
                            tmpNode.Nodes.Add(tmpNodeChild);
                            tmpObjList[tmpCtr1] = tmpFig;
                            tmpCtr1++;
                        }
                    }
                    tmpNode.Tag = tmpObjList;
                }
                treeViewProperties.Nodes.Add(tmpNode);
            }
            // Sorting happens after all top-level nodes exist, so the first-seen order from the
            // counting pass does not decide the displayed order.
            treeViewProperties.Sort();
        }

        /// <summary>
        /// Turns a type name into a localized label. A count above one gives the plural resource
        /// plus the count in brackets, for example "&lt;holes plural&gt; (3)". A count of one gives
        /// the singular resource, plus " - " and the label when the label is not empty. Names
        /// matching none of the listed types are returned unchanged, with no count or label.
        /// Matching compares against each type's short Name only.
        /// </summary>
        private string GetFigureTreeName(string vFigName, int Count, string vAdditionalName)
        {
            string tmpText = vFigName;

            if (vFigName == typeof(bpDummyHole).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameDummyHolesPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameDummyHolesSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpHole).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameHolesPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameHolesSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpHoleTie).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameHoleTiesPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameHoleTiesSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpInitiationPoint).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameIPPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameIPSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpWireupStart).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameWPPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameWPSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(VectorDraw.Professional.vdFigures.vdPolyline).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameBenchPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameBenchSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpPrintBox).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNamePrintBoxPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNamePrintBoxSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(VectorDraw.Professional.vdFigures.vdText).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameTextPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameTextSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpEDCalcIncrementalTimingArrow).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameIncrementalTimingPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameIncrementalTimingSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }
            else if (vFigName == typeof(bpVibrationAnalysisMonitorPoint).Name.ToString())
            {
                if (Count > 1)
                {
                    tmpText = Properties.Resources.frmPropertiesNameVibrationMonitorPlural + " (" + Count.ToString() + ")";
                }
                else
                {
                    tmpText = Properties.Resources.frmPropertiesNameVibrationMonitorSingle;
                    if (vAdditionalName.Length > 0)
                    {
                        tmpText = tmpText + " - " + vAdditionalName;
                    }
                }
            }

            return tmpText;
        }

        /// <summary>
        /// Group nodes carry an object[] and are given to the grid as a multi-selection. Leaf nodes
        /// carry one figure. The same Tag decides the action buttons.
        /// </summary>
        private void treeViewProperties_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is object[])
            {
                propertyGridMain.SelectedObjects = (object[])e.Node.Tag;
            }
            else
            {
                propertyGridMain.SelectedObject = e.Node.Tag;
            }
            SetAvailableActions(e.Node.Tag);
        }

        /// <summary>
        /// Clears the old buttons and shows the action panel only for document settings, holes,
        /// hole ties, initiation points and wire-up starts. The match is on exact type, so any
        /// other type, including vdSelection, or a null object, hides the panel. Layout is
        /// suspended until finally so the buttons appear in a single relayout.
        /// </summary>
        private void SetAvailableActions(object vSelectedObject)
        {
            SuspendLayout();
            try
            {
                flowLayoutPanelActions.Controls.Clear();

                if (vSelectedObject != null)
                {
                    Type tmpType = null;

                    if (vSelectedObject is object[])
                    {
                        // Arrays come from group nodes, whose members all share one _TypeName, so
                        // the first element's type stands for the whole group.
                        tmpType = ((object[])vSelectedObject)[0].GetType();
                        mActionObjectList = (object[])vSelectedObject;
                    }
                    else
                    {
                        tmpType = vSelectedObject.GetType();
                        mActionObjectList = new object[] { vSelectedObject };
                    }

                    if (tmpType == typeof(bpDocumentSettings))
                    {
                        splitContainerMain.Panel2Collapsed = false;
                        AddDocumentSettingsActions();
                    }
                    else if (tmpType == typeof(bpHole))
                    {
                        splitContainerMain.Panel2Collapsed = false;
                        AddHoleActions();
                    }
                    else if (tmpType == typeof(bpHoleTie))
                    {
                        splitContainerMain.Panel2Collapsed = false;
                        AddHoleTieActions();
                    }
                    else if (tmpType == typeof(bpInitiationPoint))
                    {
                        splitContainerMain.Panel2Collapsed = false;
                        AddInitiationPointActions();
                    }
                    else if (tmpType == typeof(bpWireupStart))
                    {
                        splitContainerMain.Panel2Collapsed = false;
                        AddSequenceStartActions();
                    }
                    else
                    {
                        splitContainerMain.Panel2Collapsed = true;
                    }
                }
                else
                {
                    splitContainerMain.Panel2Collapsed = true;

                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        private void AddDocumentSettingsActions()
        {
            // Document settings get a single button, which runs the advanced document settings
            // command.
            AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdCurrentDocumentSettings, ePropertiesWindowCommandAction.AdvancedDocumentSettings);
        }

        private void AddInitiationPointActions()
        {
            AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdDeleteInitiationPoints, ePropertiesWindowCommandAction.InitiationPointDelete);
        }

        /// <summary>
        /// For the SurfaceNonElectric document type, tie product, tie direction and tie delete
        /// buttons are shown. Other document types only get a delete button, labelled as a wiring
        /// link, which runs the same HoleTieDelete action.
        /// </summary>
        private void AddHoleTieActions()
        {
            if (ActiveDocumentSettings.DocumentSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdTieChangeProduct, ePropertiesWindowCommandAction.HoleTieChangeProduct);
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdChangeTieDirection, ePropertiesWindowCommandAction.HoleTieChangeDirection);
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdDeleteSelectedTies, ePropertiesWindowCommandAction.HoleTieDelete);
            }
            else
            {
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdDeleteSelectedWiringLink, ePropertiesWindowCommandAction.HoleTieDelete);
            }
        }

        private void AddSequenceStartActions()
        {
            // Both buttons act on every bpWireupStart in the grid's current objects.
            AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdReverseSequence, ePropertiesWindowCommandAction.WireupSequenceReverse);
            AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdDeleteSequence, ePropertiesWindowCommandAction.WireupSequenceDelete);
        }

        /// <summary>
        /// For SurfaceNonElectric documents a change-product button is added. Both branches add the
        /// same delete button.
        /// </summary>
        private void AddHoleActions()
        {
            bpDocumentSettings tmpDocSettings = ActiveDocumentSettings.DocumentSettings;
            if (tmpDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdHoleChangeProduct, ePropertiesWindowCommandAction.HoleChangeProduct);
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdHoleDeleteSelectedHoles, ePropertiesWindowCommandAction.HoleDelete);
            }
            else
            {
                AddFlowLayoutButton(Properties.Resources.frmPropertiesCmdHoleDeleteSelectedHoles, ePropertiesWindowCommandAction.HoleDelete);
            }
        }

        /// <summary>
        /// Setting Parent adds the button to the flow panel, which places it in order. The action
        /// is kept in Tag, and every button shares one click handler that branches on it.
        /// </summary>
        private void AddFlowLayoutButton(string ButtonText, ePropertiesWindowCommandAction CommandAction)
        {
            Button tmpButton = new Button();
            tmpButton.Parent = flowLayoutPanelActions;
            tmpButton.Text = ButtonText;
            tmpButton.AutoSize = true;
            tmpButton.Tag = CommandAction;
            tmpButton.Click += new EventHandler(PropertiesCommandButton_Click);
        }

        /// <summary>
        /// Runs the action held in the clicked button's Tag against the grid's current objects, not
        /// against mActionObjectList. The finally block restores mDoFillProperties before the
        /// refill. Afterwards the window is refilled only when figures were deleted (doFill). Blast
        /// sets are refreshed and the licensed recalculation runs whenever the edit changed ties,
        /// holes, initiation points or sequences (doRefillBlastSets).
        /// </summary>
        private void PropertiesCommandButton_Click(object sender, EventArgs e)
        {
            mDoFillProperties = false;

            bool doFill = false;
            bool doRefillBlastSets = false;

            vdDocument tmpDoc = ActiveDocumentSettings.DocumentSettings.Document;

            try
            {
                // The grid's SelectedObjects are the targets, so the command acts on the node
                // chosen in the tree rather than on the whole drawing selection.
                if (propertyGridMain.SelectedObjects != null)
                {
                    if (sender is Button)
                    {
                        if ((sender as Button).Tag != null)
                        {
                            if ((sender as Button).Tag is ePropertiesWindowCommandAction)
                            {
                                ePropertiesWindowCommandAction tmpAction = (ePropertiesWindowCommandAction)(sender as Button).Tag;

                                if (tmpAction == ePropertiesWindowCommandAction.HoleTieChangeDirection)
                                {
                                    // Each edit opens a named undo group and closes it in finally,
                                    // so the reversals form one undo step even if one of them
                                    // throws.
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "HOLETIECHANGEDIR");
                                    try
                                    {
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpHoleTie)
                                            {
                                                (tmpFig as bpHoleTie).ReverseDirection();
                                            }
                                        }
                                        tmpDoc.Update();
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                    tmpDoc.Redraw(true);
                                    doRefillBlastSets = true;
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.HoleTieDelete)
                                {
                                    // Ties are collected into a new selection and pruned from
                                    // mSelectedObject before CmdErase runs, so the window no
                                    // longer holds erased figures when it is refilled.
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "HOLETIEDELETE");
                                    try
                                    {
                                        vdSelection tmpSel = new vdSelection();
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpHoleTie)
                                            {
                                                tmpSel.AddItem(tmpFig);
                                                RemoveItemFromSelection(tmpFig);
                                            }
                                        }
                                        tmpDoc.CommandAction.CmdErase(tmpSel);
                                        tmpDoc.Update();
                                        tmpDoc.Redraw(true);
                                        doFill = true;
                                        doRefillBlastSets = true;
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.HoleDelete)
                                {
                                    // Each hole's related objects are added by handle before the
                                    // hole itself, so everything is erased in the same undo group.
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "HOLEDELETE");
                                    try
                                    {
                                        vdSelection tmpSel = new vdSelection();
                                        tmpSel.SetUnRegisterDocument(tmpDoc);
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpHole)
                                            {
                                                classHelperFunctions.AddRelatedHoleObjects(tmpDoc, tmpFig.Handle, tmpSel);
                                                tmpSel.AddItem(tmpFig);
                                                RemoveItemFromSelection(tmpFig);
                                            }
                                        }
                                        // All layers are unlocked for the erase and their saved
                                        // state is restored in finally. The bpHole static flags
                                        // are set before CmdErase and HoleSuspendDeleteObjects is
                                        // cleared in finally, so it is reset even if the erase
                                        // throws.
                                        LayerSaver tmpLayerSaver = new LayerSaver(tmpDoc);
                                        bpHole.HoleSuspendDeleteObjects = true;
                                        bpHole.LastHoleDeleteCancelled = false;
                                        try
                                        {
                                            tmpLayerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);
                                            tmpDoc.CommandAction.CmdErase(tmpSel);
                                            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                                        }
                                        finally
                                        {
                                            bpHole.HoleSuspendDeleteObjects = false;
                                            tmpLayerSaver.RestoreLayersState();
                                        }
                                        tmpDoc.Redraw(true);
                                        doFill = true;
                                        doRefillBlastSets = true;
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.InitiationPointDelete)
                                {
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "INITPOINTDELETE");
                                    try
                                    {
                                        vdSelection tmpSel = new vdSelection();
                                        // The handles of the initiation points are gathered first,
                                        // then GetRelatedHoleObjects adds their related objects to
                                        // the same selection once the layers are unlocked.
                                        List<vdHandle> tmpInitPoints = new List<vdHandle>();
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpInitiationPoint)
                                            {
                                                tmpSel.AddItem(tmpFig);
                                                tmpInitPoints.Add(tmpFig.Handle);
                                                RemoveItemFromSelection(tmpFig);
                                            }
                                        }
                                        LayerSaver tmpLayerSaver = new LayerSaver(tmpDoc);
                                        bpHole.HoleSuspendDeleteObjects = true;
                                        bpHole.LastHoleDeleteCancelled = false;
                                        try
                                        {
                                            tmpLayerSaver.SetAllLayersLockState(LayerSaver.eChangeState.False);
                                            tmpSel.SetUnRegisterDocument(tmpDoc);
                                            classHelperFunctions.GetRelatedHoleObjects(tmpDoc, tmpInitPoints, tmpSel);
                                            tmpDoc.CommandAction.CmdErase(tmpSel);
                                            ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(ActiveDocumentSettings.DocumentSettings.Document);
                                        }
                                        finally
                                        {
                                            bpHole.HoleSuspendDeleteObjects = false;
                                            tmpLayerSaver.RestoreLayersState();
                                        }
                                        tmpDoc.Redraw(true);
                                        doFill = true;
                                        doRefillBlastSets = true;
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.HoleChangeProduct)
                                {
                                    // Product changes are passed to ChangeProducts with the grid's
                                    // objects. Neither an undo group nor a refill is started here.
                                    ChangeProducts.ChangeHolesProduct(tmpDoc, propertyGridMain.SelectedObjects);
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.HoleTieChangeProduct)
                                {
                                    ChangeProducts.ChangeHoleTieProduct(tmpDoc, propertyGridMain.SelectedObjects);
                                }

                                // This starts a separate if chain. Every action value matches only
                                // one branch across the chains, so a single edit runs per click.
                                if (tmpAction == ePropertiesWindowCommandAction.WireupSequenceReverse)
                                {
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "WIREUPSEQUENCEREVERSE");
                                    try
                                    {
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpWireupStart)
                                            {
                                                (tmpFig as bpWireupStart).ReverseSequence();
                                            }
                                        }
                                        tmpDoc.Update();
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                    tmpDoc.Redraw(true);
                                    doRefillBlastSets = true;
                                }

                                // Each sequence start is removed from mSelectedObject before
                                // Delete, for the same reason as the erase branches. The document
                                // is updated both inside and after the undo group.
                                if (tmpAction == ePropertiesWindowCommandAction.WireupSequenceDelete)
                                {
                                    tmpDoc.UndoHistory.StoreUndoGroup(true, "WIREUPSEQUENCEDELETE");
                                    try
                                    {
                                        foreach (vdFigure tmpFig in propertyGridMain.SelectedObjects)
                                        {
                                            if (tmpFig is bpWireupStart)
                                            {
                                                RemoveItemFromSelection(tmpFig);
                                                (tmpFig as bpWireupStart).Delete();
                                            }
                                        }
                                        tmpDoc.Update();
                                    }
                                    finally
                                    {
                                        tmpDoc.UndoHistory.StoreUndoGroup(false);
                                    }
                                    tmpDoc.Update();
                                    tmpDoc.Redraw(true);
                                    doFill = true;
                                    doRefillBlastSets = true;
                                }
                                else if (tmpAction == ePropertiesWindowCommandAction.AdvancedDocumentSettings)
                                {
                                    // The command only runs when the active MDI child is a drawing
                                    // form.
                                    formMDIDrawing tmpForm = BLASTPlanMenuController.MainForm.ActiveMdiChild as formMDIDrawing;
                                    if (tmpForm != null)
                                    {
                                        BLASTPlanMenuController.MainForm.commandLine.ExecuteCommand(Properties.Resources.CommandAdvancedDocumentSettings);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                mDoFillProperties = true;
            }

            // By this point mSelectedObject has been pruned by RemoveItemFromSelection, so the
            // refill shows what remains, or the document settings.
            if (doFill)
            {
                FillProperties();
            }

            if (doRefillBlastSets)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(tmpDoc);
                ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);
            }
        }

        /// <summary>
        /// Takes a figure out of mSelectedObject before it is erased. A selection that becomes
        /// empty, or a single object that is the figure itself, is replaced by the document
        /// settings, so the refilled window shows those settings and their action.
        /// </summary>
        private void RemoveItemFromSelection(object TmpFig)
        {
            // The object is actually deleted at a lower level, but for some reason, the properties treeview crashes
            // so remove them before calling CmdErase();
            if (mSelectedObject is vdSelection)
            {
                (mSelectedObject as vdSelection).RemoveItem(TmpFig as vdFigure);
                // Emptying the selection here is the only case in which a vdSelection is swapped
                // for the document settings.
                if ((mSelectedObject is vdSelection) && ((mSelectedObject as vdSelection).Count == 0))
                {
                    mSelectedObject = ActiveDocumentSettings.DocumentSettings;
                }
            }
            else if (mSelectedObject == TmpFig)
            {
                mSelectedObject = ActiveDocumentSettings.DocumentSettings;
            }

            if (mSelectedObject is vdSelection)
            {
                for (int tmpCtr = 0; tmpCtr < (mSelectedObject as vdSelection).Count; tmpCtr++)
                {
                    if (((mSelectedObject as vdSelection)[tmpCtr].Deleted) ||
                        !ActiveDocumentSettings.DocumentSettings.Document.ActiveLayOut.Entities.FindItem((mSelectedObject as vdSelection)[tmpCtr]))
                    {
                        (mSelectedObject as vdSelection).RemoveAt(tmpCtr);
                        // After each RemoveAt the index is reset to -1, so the loop's increment
                        // restarts the scan at 0. Example: with three entries where entry 1 is
                        // deleted, RemoveAt(1) leaves two entries and the scan starts again from
                        // entry 0, so no entry is skipped because of the shifted indices.
                        tmpCtr = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Applies an edited value. It updates the document, lets a hole in first place react to
        /// the change in the grid, and reassigns SelectedObjects to itself so the grid reloads the
        /// objects' values. It then redraws with Redraw(false).
        /// </summary>
        private void propertyGridMain_PropertyValueChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            ActiveDocumentSettings.DocumentSettings.Document.Update();

            if (propertyGridMain.SelectedObjects != null && ((object[])propertyGridMain.SelectedObjects).Length > 0)
            {
                if (((object[])propertyGridMain.SelectedObjects)[0] is bpHole)
                {
                    (((object[])propertyGridMain.SelectedObjects)[0] as bpHole).PropertyGridItemsPropertiesChanged(propertyGridMain, e);
                }
            }

            if (propertyGridMain.SelectedObjects != null)
                propertyGridMain.SelectedObjects = propertyGridMain.SelectedObjects;

            ActiveDocumentSettings.DocumentSettings.Document.Redraw(false);
        }

        private void propertyGridMain_SelectedObjectsChanged(object sender, EventArgs e)
        {
        }

        private void formPropertiesWindow_Deactivate(object sender, EventArgs e)	
        {
            if (ActiveDocumentSettings.DocumentSettings != null)
            {
            }
        }

        /// <summary>
        /// Keeps the menu's hide-properties check state in step with the window, checked while it
        /// is not hidden.
        /// </summary>
        private void formPropertiesWindow_VisibleChanged(object sender, EventArgs e)
        {	
		    BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(
                eCommand.CommandViewHideProperties, !IsHidden);
        }

        /// <summary>
        /// Lets the first selected object decide which grid properties are filtered out. Only
        /// document settings, holes and hole ties take part; other types keep every property.
        /// </summary>
        private void propertyGridMain_PropertyPreFilterOut(object sender, PropertyPreFilterOutEventArgs e)
        {
            if (propertyGridMain.SelectedObjects.Length > 0)
            {
                object tmpObject = (propertyGridMain.SelectedObjects)[0];
                if (tmpObject is bpDocumentSettings)
                {
                    (tmpObject as bpDocumentSettings).PropertyGridFilterOut(propertyGridMain, e);
                }
                else if (tmpObject is bpHole)
                {
                    (tmpObject as bpHole).PropertyGridFilterOut(propertyGridMain, e);
                }
                else if (tmpObject is bpHoleTie)
                {
                    (tmpObject as bpHoleTie).PropertyGridFilterOut(propertyGridMain, e);
                }
            }
        }
    }
}
