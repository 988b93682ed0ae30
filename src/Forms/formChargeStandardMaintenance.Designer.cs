using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public class formChargeStandardMaintenance : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.

		[System.Diagnostics.DebuggerStepThrough()] private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formChargeStandardMaintenance));
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ZTimingZone", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZTimingZoneName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckFiredColour");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckFiredColourRGB");
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ChargeStandard", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFHoleDiameter");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFBurden");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFSpacing");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFSubDrill");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFIsPreSplit");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PFIsSubGrade");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ChargeStandard_ChargeStandardLengthRule");
			Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ChargeStandard_ChargeStandardLengthRule", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthStart");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthEnd");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ChargeStandardLengthRule_ChargeStandardLengthRuleDeck");
			Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ChargeStandardLengthRule_ChargeStandardLengthRuleDeck", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRDID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckOrder");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckPositionReferenceType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeckType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFillLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FillLengthPercentage");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ExplosiveDensity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZTimingZoneID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PackagedExplosiveDiameter");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ChargeStandardLengthRuleDeck_ChargeStandardLengthRuleDeckPrimer");
			Infragistics.Win.UltraWinGrid.UltraGridBand UltraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ChargeStandardLengthRuleDeck_ChargeStandardLengthRuleDeckPrimer", 2);
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRDID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSLRDPID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PrimerPositionReferenceType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PrimerPosition");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ElectronicDelayOffsetFromDeck");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn UltraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.panelControls = new System.Windows.Forms.Panel();
			this.buttonCopyChargeStandard = new System.Windows.Forms.Button();
			this.buttonSaveToFile = new System.Windows.Forms.Button();
			this.buttonLoadFromFile = new System.Windows.Forms.Button();
			this.groupBoxDefaultProduct = new System.Windows.Forms.GroupBox();
			this.labelDefaultProduct = new System.Windows.Forms.Label();
			this.buttonChangeDefaultProduct = new System.Windows.Forms.Button();
			this.buttonResetToDefault = new System.Windows.Forms.Button();
			this.buttonSetAsGlobalDefault = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.panelTZNamesGrid = new System.Windows.Forms.Panel();
			this.ultraGridTZNames = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.bindingSourceTZNames = new System.Windows.Forms.BindingSource(this.components);
			this.dsChargeStandardTmp = new BLASTPlanSystem.Datasets.DSChargeStandard();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelChargeStandardEditGrid = new System.Windows.Forms.Panel();
			this.ultraGridChargeStandards = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.bindingSourceChargeStandard = new System.Windows.Forms.BindingSource(this.components);
			this.userControlChargeStandardEdit1 = new BLASTPlanSystem.CustomControls.UserControlChargeStandardEdit();
			this.userControlChargeStandardList1 = new BLASTPlanSystem.CustomControls.UserControlChargeStandardList();
			this.openFileDialogBMICS = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialogBMICS = new System.Windows.Forms.SaveFileDialog();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.panelControls.SuspendLayout();
			this.groupBoxDefaultProduct.SuspendLayout();
			this.panelTZNamesGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTZNames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTZNames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsChargeStandardTmp)).BeginInit();
			this.panelChargeStandardEditGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridChargeStandards)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceChargeStandard)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerMain
			// 
			resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.panelControls);
			this.splitContainerMain.Panel1.Controls.Add(this.panelChargeStandardEditGrid);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.userControlChargeStandardEdit1);
			this.splitContainerMain.Panel2.Controls.Add(this.userControlChargeStandardList1);
			// 
			// panelControls
			// 
			this.panelControls.Controls.Add(this.buttonCopyChargeStandard);
			this.panelControls.Controls.Add(this.buttonSaveToFile);
			this.panelControls.Controls.Add(this.buttonLoadFromFile);
			this.panelControls.Controls.Add(this.groupBoxDefaultProduct);
			this.panelControls.Controls.Add(this.buttonChangeDefaultProduct);
			this.panelControls.Controls.Add(this.buttonResetToDefault);
			this.panelControls.Controls.Add(this.buttonSetAsGlobalDefault);
			this.panelControls.Controls.Add(this.label1);
			this.panelControls.Controls.Add(this.buttonSave);
			this.panelControls.Controls.Add(this.panelTZNamesGrid);
			this.panelControls.Controls.Add(this.buttonCancel);
			resources.ApplyResources(this.panelControls, "panelControls");
			this.panelControls.Name = "panelControls";
			// 
			// buttonCopyChargeStandard
			// 
			resources.ApplyResources(this.buttonCopyChargeStandard, "buttonCopyChargeStandard");
			this.buttonCopyChargeStandard.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonCopyChargeStandard.Name = "buttonCopyChargeStandard";
			this.buttonCopyChargeStandard.UseVisualStyleBackColor = true;
			this.buttonCopyChargeStandard.Click += new System.EventHandler(this.buttonCopyChargeStandard_Click);
			// 
			// buttonSaveToFile
			// 
			resources.ApplyResources(this.buttonSaveToFile, "buttonSaveToFile");
			this.buttonSaveToFile.ImageKey = Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonSaveToFile.Name = "buttonSaveToFile";
			this.buttonSaveToFile.UseVisualStyleBackColor = true;
			this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
			// 
			// buttonLoadFromFile
			// 
			resources.ApplyResources(this.buttonLoadFromFile, "buttonLoadFromFile");
			this.buttonLoadFromFile.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonLoadFromFile.Name = "buttonLoadFromFile";
			this.buttonLoadFromFile.UseVisualStyleBackColor = true;
			this.buttonLoadFromFile.Click += new System.EventHandler(this.buttonLoadFromFile_Click);
			// 
			// groupBoxDefaultProduct
			// 
			this.groupBoxDefaultProduct.Controls.Add(this.labelDefaultProduct);
			resources.ApplyResources(this.groupBoxDefaultProduct, "groupBoxDefaultProduct");
			this.groupBoxDefaultProduct.Name = "groupBoxDefaultProduct";
			this.groupBoxDefaultProduct.TabStop = false;
			// 
			// labelDefaultProduct
			// 
			resources.ApplyResources(this.labelDefaultProduct, "labelDefaultProduct");
			this.labelDefaultProduct.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.labelDefaultProduct.Name = "labelDefaultProduct";
			// 
			// buttonChangeDefaultProduct
			// 
			resources.ApplyResources(this.buttonChangeDefaultProduct, "buttonChangeDefaultProduct");
			this.buttonChangeDefaultProduct.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonChangeDefaultProduct.Name = "buttonChangeDefaultProduct";
			this.buttonChangeDefaultProduct.UseVisualStyleBackColor = true;
			this.buttonChangeDefaultProduct.Click += new System.EventHandler(this.buttonChangeDefaultProduct_Click);
			// 
			// buttonResetToDefault
			// 
			resources.ApplyResources(this.buttonResetToDefault, "buttonResetToDefault");
			this.buttonResetToDefault.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonResetToDefault.Name = "buttonResetToDefault";
			this.buttonResetToDefault.UseVisualStyleBackColor = true;
			this.buttonResetToDefault.Click += new System.EventHandler(this.buttonResetToDefault_Click);
			// 
			// buttonSetAsGlobalDefault
			// 
			resources.ApplyResources(this.buttonSetAsGlobalDefault, "buttonSetAsGlobalDefault");
			this.buttonSetAsGlobalDefault.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonSetAsGlobalDefault.Name = "buttonSetAsGlobalDefault";
			this.buttonSetAsGlobalDefault.UseVisualStyleBackColor = true;
			this.buttonSetAsGlobalDefault.Click += new System.EventHandler(this.buttonSetAsGlobalDefault_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.label1.Name = "label1";
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// panelTZNamesGrid
			// 
			this.panelTZNamesGrid.Controls.Add(this.ultraGridTZNames);
			resources.ApplyResources(this.panelTZNamesGrid, "panelTZNamesGrid");
			this.panelTZNamesGrid.Name = "panelTZNamesGrid";
			// 
			// ultraGridTZNames
			// 
			this.ultraGridTZNames.DataMember = null;
			this.ultraGridTZNames.DataSource = this.bindingSourceTZNames;
			this.ultraGridTZNames.DisplayLayout.AddNewBox.Hidden = false;
			this.ultraGridTZNames.DisplayLayout.AddNewBox.Prompt = resources.GetString("ultraGridTZNames.DisplayLayout.AddNewBox.Prompt");
			appearance37.BackColor = global::System.Drawing.SystemColors.Window;
			appearance37.BorderColor = global::System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
			appearance37.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance37, "appearance37");
			this.ultraGridTZNames.DisplayLayout.Appearance = appearance37;
			resources.ApplyResources(UltraGridBand1, "ultraGridBand1");
			UltraGridColumn1.Header.VisiblePosition = 0;
			UltraGridColumn1.Hidden = true;
			resources.ApplyResources(UltraGridColumn2.Header, "ultraGridColumn2.Header");
			UltraGridColumn2.ForceApplyResources = "Header";
			UltraGridColumn2.Header.VisiblePosition = 1;
			UltraGridColumn2.InvalidValueBehavior = Infragistics.Win.UltraWinGrid.InvalidValueBehavior.RevertValueAndRetainFocus;
			UltraGridColumn2.MinLength = 1;
			UltraGridColumn2.MinValue = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			UltraGridColumn2.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Disallow;
			UltraGridColumn2.Width = 143;
			UltraGridColumn3.ForceApplyResources = "Header";
			resources.ApplyResources(UltraGridColumn3.Header, "ultraGridColumn3.Header");
			UltraGridColumn3.Header.VisiblePosition = 2;
			UltraGridColumn3.Width = 97;
			UltraGridColumn4.Header.VisiblePosition = 3;
			UltraGridColumn4.Hidden = true;
			UltraGridBand1.Columns.AddRange(new object[] {
            UltraGridColumn1,
            UltraGridColumn2,
            UltraGridColumn3,
            UltraGridColumn4});
			this.ultraGridTZNames.DisplayLayout.BandsSerializer.Add(UltraGridBand1);
			this.ultraGridTZNames.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridTZNames.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance38.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
			appearance38.BackColor2 = global::System.Drawing.SystemColors.ControlDark;
			appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance38.BorderColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
			appearance38.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance38, "appearance38");
			this.ultraGridTZNames.DisplayLayout.GroupByBox.Appearance = appearance38;
			appearance39.ForeColor = global::System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
			appearance39.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance39, "appearance39");
			this.ultraGridTZNames.DisplayLayout.GroupByBox.BandLabelAppearance = appearance39;
			this.ultraGridTZNames.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridTZNames.DisplayLayout.GroupByBox.Hidden = true;
			appearance40.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
			appearance40.BackColor2 = global::System.Drawing.SystemColors.Control;
			appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance40.ForeColor = global::System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
			appearance40.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance40, "appearance40");
			this.ultraGridTZNames.DisplayLayout.GroupByBox.PromptAppearance = appearance40;
			this.ultraGridTZNames.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridTZNames.DisplayLayout.MaxRowScrollRegions = 1;
			appearance41.BackColor = global::System.Drawing.SystemColors.Window;
			appearance41.ForeColor = global::System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
			appearance41.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance41, "appearance41");
			this.ultraGridTZNames.DisplayLayout.Override.ActiveCellAppearance = appearance41;
			appearance42.BackColor = global::System.Drawing.SystemColors.Highlight;
			appearance42.ForeColor = global::System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
			appearance42.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance42, "appearance42");
			this.ultraGridTZNames.DisplayLayout.Override.ActiveRowAppearance = appearance42;
			this.ultraGridTZNames.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.ultraGridTZNames.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.ultraGridTZNames.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.ultraGridTZNames.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.ultraGridTZNames.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridTZNames.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance43.BackColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
			appearance43.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance43, "appearance43");
			this.ultraGridTZNames.DisplayLayout.Override.CardAreaAppearance = appearance43;
			appearance44.BorderColor = global::System.Drawing.Color.Silver;
			appearance44.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
			appearance44.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance44, "appearance44");
			this.ultraGridTZNames.DisplayLayout.Override.CellAppearance = appearance44;
			this.ultraGridTZNames.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridTZNames.DisplayLayout.Override.CellPadding = 0;
			appearance45.BackColor = global::System.Drawing.SystemColors.Control;
			appearance45.BackColor2 = global::System.Drawing.SystemColors.ControlDark;
			appearance45.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance45.BorderColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
			appearance45.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance45, "appearance45");
			this.ultraGridTZNames.DisplayLayout.Override.GroupByRowAppearance = appearance45;
			resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
			appearance46.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance46, "appearance46");
			this.ultraGridTZNames.DisplayLayout.Override.HeaderAppearance = appearance46;
			this.ultraGridTZNames.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridTZNames.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance47.BackColor = global::System.Drawing.SystemColors.Window;
			appearance47.BorderColor = global::System.Drawing.Color.Silver;
			resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
			appearance47.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance47, "appearance47");
			this.ultraGridTZNames.DisplayLayout.Override.RowAppearance = appearance47;
			this.ultraGridTZNames.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.ultraGridTZNames.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGridTZNames.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			appearance48.BackColor = global::System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
			appearance48.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance48, "appearance48");
			this.ultraGridTZNames.DisplayLayout.Override.TemplateAddRowAppearance = appearance48;
			this.ultraGridTZNames.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridTZNames.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			resources.ApplyResources(this.ultraGridTZNames, "ultraGridTZNames");
			this.ultraGridTZNames.Name = "ultraGridTZNames";
			this.ultraGridTZNames.AfterRowsDeleted += new System.EventHandler(this.ultraGridTZNames_AfterRowsDeleted);
			this.ultraGridTZNames.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGridTZNames_AfterRowUpdate);
			this.ultraGridTZNames.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ultraGridTZNames_BeforeCellUpdate);
			this.ultraGridTZNames.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGridTZNames_BeforeRowsDeleted);
			// 
			// bindingSourceTZNames
			// 
			this.bindingSourceTZNames.DataMember = "ZTimingZone";
			this.bindingSourceTZNames.DataSource = this.dsChargeStandardTmp;
			// 
			// dsChargeStandardTmp
			// 
			this.dsChargeStandardTmp.DataSetName = "DSChargeStandard";
			this.dsChargeStandardTmp.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImageKey = global::BLASTPlanSystem.Properties.Resources.UCSLGridAddLengthButtonText;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelChargeStandardEditGrid
			// 
			this.panelChargeStandardEditGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelChargeStandardEditGrid.Controls.Add(this.ultraGridChargeStandards);
			resources.ApplyResources(this.panelChargeStandardEditGrid, "panelChargeStandardEditGrid");
			this.panelChargeStandardEditGrid.Name = "panelChargeStandardEditGrid";
			// 
			// ultraGridChargeStandards
			// 
			this.ultraGridChargeStandards.DataMember = null;
			this.ultraGridChargeStandards.DataSource = this.bindingSourceChargeStandard;
			this.ultraGridChargeStandards.DisplayLayout.AddNewBox.Hidden = false;
			this.ultraGridChargeStandards.DisplayLayout.AddNewBox.Prompt = resources.GetString("ultraGridChargeStandards.DisplayLayout.AddNewBox.Prompt");
			appearance1.BackColor = global::System.Drawing.SystemColors.Window;
			appearance1.BorderColor = global::System.Drawing.SystemColors.InactiveCaption;
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance1, "appearance1");
			this.ultraGridChargeStandards.DisplayLayout.Appearance = appearance1;
			resources.ApplyResources(UltraGridBand2, "ultraGridBand2");
			UltraGridColumn6.Header.VisiblePosition = 0;
			UltraGridColumn6.Hidden = true;
			resources.ApplyResources(UltraGridColumn7.Header, "ultraGridColumn6.Header");
			UltraGridColumn7.ForceApplyResources = "Header";
			UltraGridColumn7.Header.VisiblePosition = 1;
			UltraGridColumn7.Width = 351;
			UltraGridColumn8.Header.VisiblePosition = 2;
			UltraGridColumn8.Hidden = true;
			UltraGridColumn9.Header.VisiblePosition = 3;
			UltraGridColumn9.Hidden = true;
			UltraGridColumn10.Header.VisiblePosition = 4;
			UltraGridColumn10.Hidden = true;
			UltraGridColumn11.Header.VisiblePosition = 5;
			UltraGridColumn11.Hidden = true;
			UltraGridColumn12.Header.VisiblePosition = 6;
			UltraGridColumn12.Hidden = true;
			UltraGridColumn13.Header.VisiblePosition = 7;
			UltraGridColumn13.Hidden = true;
			UltraGridColumn14.Header.VisiblePosition = 8;
			UltraGridBand2.Columns.AddRange(new object[] {
            UltraGridColumn6,
            UltraGridColumn7,
            UltraGridColumn8,
            UltraGridColumn9,
            UltraGridColumn10,
            UltraGridColumn11,
            UltraGridColumn12,
            UltraGridColumn13,
            UltraGridColumn14});
			UltraGridColumn15.Header.VisiblePosition = 0;
			UltraGridColumn16.Header.VisiblePosition = 1;
			UltraGridColumn17.Header.VisiblePosition = 2;
			UltraGridColumn18.Header.VisiblePosition = 3;
			UltraGridColumn19.Header.VisiblePosition = 4;
			UltraGridBand3.Columns.AddRange(new object[] {
            UltraGridColumn15,
            UltraGridColumn16,
            UltraGridColumn17,
            UltraGridColumn18,
            UltraGridColumn19});
			UltraGridBand3.Hidden = true;
			UltraGridColumn20.Header.VisiblePosition = 0;
			UltraGridColumn21.Header.VisiblePosition = 1;
			UltraGridColumn22.Header.VisiblePosition = 2;
			UltraGridColumn23.Header.VisiblePosition = 3;
			UltraGridColumn24.Header.VisiblePosition = 4;
			UltraGridColumn25.Header.VisiblePosition = 5;
			UltraGridColumn26.Header.VisiblePosition = 6;
			UltraGridColumn27.Header.VisiblePosition = 7;
			UltraGridColumn28.Header.VisiblePosition = 8;
			UltraGridColumn29.Header.VisiblePosition = 9;
			UltraGridColumn30.Header.VisiblePosition = 10;
			UltraGridColumn31.Header.VisiblePosition = 11;
			UltraGridColumn32.Header.VisiblePosition = 12;
			UltraGridBand4.Columns.AddRange(new object[] {
            UltraGridColumn20,
            UltraGridColumn21,
            UltraGridColumn22,
            UltraGridColumn23,
            UltraGridColumn24,
            UltraGridColumn25,
            UltraGridColumn26,
            UltraGridColumn27,
            UltraGridColumn28,
            UltraGridColumn29,
            UltraGridColumn30,
            UltraGridColumn31,
            UltraGridColumn32});
			UltraGridBand4.Hidden = true;
			UltraGridColumn33.Header.VisiblePosition = 0;
			UltraGridColumn34.Header.VisiblePosition = 1;
			UltraGridColumn35.Header.VisiblePosition = 2;
			UltraGridColumn36.Header.VisiblePosition = 3;
			UltraGridColumn37.Header.VisiblePosition = 4;
			UltraGridColumn38.Header.VisiblePosition = 5;
			UltraGridColumn39.Header.VisiblePosition = 6;
			UltraGridColumn40.Header.VisiblePosition = 7;
			UltraGridColumn41.Header.VisiblePosition = 8;
			UltraGridColumn42.Header.VisiblePosition = 9;
			UltraGridBand5.Columns.AddRange(new object[] {
            UltraGridColumn33,
            UltraGridColumn34,
            UltraGridColumn35,
            UltraGridColumn36,
            UltraGridColumn37,
            UltraGridColumn38,
            UltraGridColumn39,
            UltraGridColumn40,
            UltraGridColumn41,
            UltraGridColumn42});
			UltraGridBand5.Hidden = true;
			this.ultraGridChargeStandards.DisplayLayout.BandsSerializer.Add(UltraGridBand2);
			this.ultraGridChargeStandards.DisplayLayout.BandsSerializer.Add(UltraGridBand3);
			this.ultraGridChargeStandards.DisplayLayout.BandsSerializer.Add(UltraGridBand4);
			this.ultraGridChargeStandards.DisplayLayout.BandsSerializer.Add(UltraGridBand5);
			this.ultraGridChargeStandards.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridChargeStandards.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = global::System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = global::System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			appearance2.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance2, "appearance2");
			this.ultraGridChargeStandards.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = global::System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
			appearance3.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance3, "appearance3");
			this.ultraGridChargeStandards.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.ultraGridChargeStandards.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGridChargeStandards.DisplayLayout.GroupByBox.Hidden = true;
			appearance4.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = global::System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = global::System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
			appearance4.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance4, "appearance4");
			this.ultraGridChargeStandards.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.ultraGridChargeStandards.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGridChargeStandards.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = global::System.Drawing.SystemColors.Window;
			appearance5.ForeColor = global::System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
			appearance5.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance5, "appearance5");
			this.ultraGridChargeStandards.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = global::System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = global::System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
			appearance6.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance6, "appearance6");
			this.ultraGridChargeStandards.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.ultraGridChargeStandards.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGridChargeStandards.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
			appearance7.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance7, "appearance7");
			this.ultraGridChargeStandards.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance9.BorderColor = global::System.Drawing.Color.Silver;
			appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
			appearance9.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance9, "appearance9");
			this.ultraGridChargeStandards.DisplayLayout.Override.CellAppearance = appearance9;
			this.ultraGridChargeStandards.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGridChargeStandards.DisplayLayout.Override.CellPadding = 0;
			appearance10.BackColor = global::System.Drawing.SystemColors.Control;
			appearance10.BackColor2 = global::System.Drawing.SystemColors.ControlDark;
			appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance10.BorderColor = global::System.Drawing.SystemColors.Window;
			resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
			appearance10.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance10, "appearance10");
			this.ultraGridChargeStandards.DisplayLayout.Override.GroupByRowAppearance = appearance10;
			resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
			appearance11.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance11, "appearance11");
			this.ultraGridChargeStandards.DisplayLayout.Override.HeaderAppearance = appearance11;
			this.ultraGridChargeStandards.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGridChargeStandards.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance12.BackColor = global::System.Drawing.SystemColors.Window;
			appearance12.BorderColor = global::System.Drawing.Color.Silver;
			resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
			appearance12.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance12, "appearance12");
			this.ultraGridChargeStandards.DisplayLayout.Override.RowAppearance = appearance12;
			this.ultraGridChargeStandards.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGridChargeStandards.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance25.BackColor = global::System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
			appearance25.ForceApplyResources = "FontData|";
			resources.ApplyResources(appearance25, "appearance25");
			this.ultraGridChargeStandards.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
			this.ultraGridChargeStandards.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGridChargeStandards.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGridChargeStandards.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			resources.ApplyResources(this.ultraGridChargeStandards, "ultraGridChargeStandards");
			this.ultraGridChargeStandards.Name = "ultraGridChargeStandards";
			// 
			// bindingSourceChargeStandard
			// 
			this.bindingSourceChargeStandard.DataMember = "ChargeStandard";
			this.bindingSourceChargeStandard.DataSource = this.dsChargeStandardTmp;
			this.bindingSourceChargeStandard.PositionChanged += new System.EventHandler(this.bindingSourceChargeStandard_PositionChanged);
			// 
			// userControlChargeStandardEdit1
			// 
			this.userControlChargeStandardEdit1.ChargeLengthRuleRow = null;
			this.userControlChargeStandardEdit1.ChargeRow = null;
			this.userControlChargeStandardEdit1.ChargeStandardDataSet = null;
			this.userControlChargeStandardEdit1.ChargeStandardPrimerType = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
			this.userControlChargeStandardEdit1.EditingGlobals = false;
			this.userControlChargeStandardEdit1.MeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;
			resources.ApplyResources(this.userControlChargeStandardEdit1, "userControlChargeStandardEdit1");
			this.userControlChargeStandardEdit1.BackColor = global::System.Drawing.SystemColors.Control;
			this.userControlChargeStandardEdit1.Name = "userControlChargeStandardEdit1";
			this.userControlChargeStandardEdit1.OnChargeStandardEditorClosed += new BLASTPlanSystem.CustomControls.UserControlChargeStandardEdit.DelegateChargeStandardEditorClosed(this.userControlChargeStandardEdit1_OnChargeStandardEditorClosed);
			// 
			// userControlChargeStandardList1
			// 
			this.userControlChargeStandardList1.BackColor = global::System.Drawing.SystemColors.Control;
			this.userControlChargeStandardList1.ChargeStandardDataSet = null;
			this.userControlChargeStandardList1.ChargeStandardId = -1;
			this.userControlChargeStandardList1.ChargeStandardPrimerType = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
			resources.ApplyResources(this.userControlChargeStandardList1, "userControlChargeStandardList1");
			this.userControlChargeStandardList1.MeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;
			this.userControlChargeStandardList1.Name = "userControlChargeStandardList1";
			this.userControlChargeStandardList1.OnChargeStandardEditRequest += new BLASTPlanSystem.CustomControls.UserControlChargeStandardList.DelegateChargeStandardLengthEditRequest(this.userControlChargeStandardList1_OnChargeStandardEditRequest);
			this.userControlChargeStandardList1.OnChargeStandardDataChanged += new BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.DelegateChargeStandardDataChanged(this.userControlChargeStandardList1_OnChargeStandardDataChanged);
			resources.ApplyResources(this, "$this");
			// 
			// openFileDialogBMICS
			// 
			this.openFileDialogBMICS.FileName = "ChargeStandard.bmics";
			resources.ApplyResources(this.openFileDialogBMICS, "openFileDialogBMICS");
			// 
			// saveFileDialogBMICS
			// 
			this.saveFileDialogBMICS.DefaultExt = "bmics";
			this.saveFileDialogBMICS.FileName = "ChargeStandard.bmics";
			resources.ApplyResources(this.saveFileDialogBMICS, "saveFileDialogBMICS");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerMain);
			this.Name = "formChargeStandardMaintenance";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.formChargeStandardMaintenance_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formChargeStandardMaintenance_FormClosing);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.Panel2.PerformLayout();
			this.splitContainerMain.ResumeLayout(false);
			this.panelControls.ResumeLayout(false);
			this.panelControls.PerformLayout();
			this.groupBoxDefaultProduct.ResumeLayout(false);
			this.groupBoxDefaultProduct.PerformLayout();
			this.panelTZNamesGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridTZNames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTZNames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsChargeStandardTmp)).EndInit();
			this.bindingSourceTZNames.Sort = "ID"; // after EndInit: Mono refuses a sort before the list is bound
			this.panelChargeStandardEditGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGridChargeStandards)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceChargeStandard)).EndInit();
			this.ResumeLayout(false);

		}

        public BLASTPlanSystem.Datasets.DSChargeStandard ChargeStandardDataSet
        {
			get { return mChargeStandardDataSet; }
			set { mChargeStandardDataSet = value; }
        }
        
        #region " private data members "
        
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private BLASTPlanSystem.CustomControls.UserControlChargeStandardList userControlChargeStandardList1;
        private System.Windows.Forms.Panel panelChargeStandardEditGrid;
        private System.Windows.Forms.Button buttonCancel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridChargeStandards;
        private BLASTPlanSystem.Datasets.DSChargeStandard dsChargeStandardTmp;
        private System.Windows.Forms.BindingSource bindingSourceChargeStandard;
        private CustomControls.UserControlChargeStandardEdit userControlChargeStandardEdit1;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Panel panelTZNamesGrid;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridTZNames;
        private System.Windows.Forms.BindingSource bindingSourceTZNames;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
        private BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits mMeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;
        private bool mDataChanged = false;
        private BLASTPlanSystem.Datasets.DSChargeStandard mChargeStandardDataSet = new BLASTPlanSystem.Datasets.DSChargeStandard();
        private System.Windows.Forms.Button buttonResetToDefault;
        private System.Windows.Forms.Button buttonSetAsGlobalDefault;
        private System.Windows.Forms.GroupBox groupBoxDefaultProduct;
        private System.Windows.Forms.Label labelDefaultProduct;
        private System.Windows.Forms.Button buttonChangeDefaultProduct;
        private System.Windows.Forms.Button buttonCopyChargeStandard;
        private System.Windows.Forms.Button buttonSaveToFile;
        private System.Windows.Forms.Button buttonLoadFromFile;
        // indicates whether we are editing the charge standard global settings
        private bool mEditingGlobals = false;
        private System.Windows.Forms.OpenFileDialog openFileDialogBMICS;
        private System.Windows.Forms.SaveFileDialog saveFileDialogBMICS;
        private System.ComponentModel.IContainer components = null;
        #endregion
		private long mTZRowIdDeleted = -1;
		#region " event handlers "
		public formChargeStandardMaintenance(BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType detType, BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits measurementUnits, BLASTPlanSystem.Datasets.DSChargeStandard origData, bool editingGlobals)
		{
			InitializeComponent();
			
			mChargeStandardPrimerType = detType;
			mMeasurementUnits = measurementUnits;
			
			mEditingGlobals = editingGlobals;
			
			mChargeStandardDataSet = (BLASTPlanSystem.Datasets.DSChargeStandard)(origData.Copy());
			
			splitContainerMain.Visible = true;
			
			userControlChargeStandardEdit1.Parent = this;
			
			userControlChargeStandardEdit1.Dock = DockStyle.Fill;
			
			userControlChargeStandardEdit1.Visible = false;
			
			userControlChargeStandardEdit1.ChargeStandardPrimerType = mChargeStandardPrimerType;
			userControlChargeStandardEdit1.MeasurementUnits = mMeasurementUnits;
            
            userControlChargeStandardList1.ChargeStandardPrimerType = mChargeStandardPrimerType;
			userControlChargeStandardList1.MeasurementUnits = mMeasurementUnits;
			
			if (mEditingGlobals) {
				buttonResetToDefault.Visible = false;
				buttonResetToDefault.Enabled = false;
				
				buttonSetAsGlobalDefault.Visible = false;
				buttonSetAsGlobalDefault.Enabled = false;
			}
			
			this.ultraGridChargeStandards.DisplayLayout.Bands[0].Columns["CSName"].Header.Caption = Properties.Resources.UCSMGridChargeStandardNameHeader;
			this.ultraGridChargeStandards.DisplayLayout.Bands[0].AddButtonCaption = Properties.Resources.UCSMGridChargeStandardAddNewText;
			
			this.ultraGridTZNames.DisplayLayout.Bands[0].Columns["ZTimingZoneName"].Header.Caption = Properties.Resources.UCSMGridTZNameHeader;
			this.ultraGridTZNames.DisplayLayout.Bands[0].Columns["DeckFiredColour"].Header.Caption = Properties.Resources.UCSMGridTZFiredColourHeader;
			this.ultraGridTZNames.DisplayLayout.Bands[0].AddButtonCaption = Properties.Resources.UCSMGridTZAddNewButtonText;
		}
		
		private void formChargeStandardMaintenance_Load(object sender, System.EventArgs e)
		{
			
			if (!(mEditingGlobals)) {
				if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
					this.Text = Properties.Resources.frmCSMTextMainECSNonElectric;
				} else if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.Electronic) {
					this.Text = Properties.Resources.frmCSMTextMainECSElectronic;
				}
			} else {
				if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
					this.Text = Properties.Resources.frmCSMTextMainECSNonElectricGlobal;
				} else if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.Electronic) {
					this.Text = Properties.Resources.frmCSMTextMainECSElectronicGlobal;
				}
			}
			
			ShowDefaultProduct(mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
			
			
			if (!(CheckNonElectricProduct())) {
				mDataChanged = false;
				this.Close();
			} else {
				SetChargeStandardBinding();
				
				if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
					this.ultraGridTZNames.Visible = false;
					this.ultraGridTZNames.Enabled = false;
				}
				
				mDataChanged = false;
			}
			
			
			if ((mChargeStandardDataSet != null)) {
				foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow row in mChargeStandardDataSet.ZTimingZone.Rows) {
					if (row.IsDeckFiredColourNull() || row.IsDeckFiredColourRGBNull()) {
						row.DeckFiredColour = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2];
						row.DeckFiredColourRGB = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2].ToArgb();
					}
					
					row.DeckFiredColour = Color.FromArgb(row.DeckFiredColourRGB);
					mDataChanged = false;
					
				}
			}
			
			
		}
		
        /// <summary>
        /// Make sure that if primer type is non-electric then a default
        /// product is specified
        /// </summary>
        /// <remarks></remarks>
        private bool CheckNonElectricProduct() {
            bool allOkay = true;
            // make sure that there is always a default product specified for a non-electric primer
            if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
                bool showSelectProductForm = false;
                if ((mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Count == 0)) {
                    showSelectProductForm = true;
                } else {
                    BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = (BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow)(mChargeStandardDataSet.DefaultNonElectricProduct.Rows[0]);
                    BLASTPlanSystem.Datasets.DSProduct.ProductRow prodRw = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(defProdRw.ProductRangeId, defProdRw.ProductTypeId, defProdRw.ProductId);
                    
                    if (prodRw != null) {
                        if (!(prodRw.DelayNominal > 0)) {
                            // found row but the product is not a detonator product
                            showSelectProductForm = true;
                        }
                    } else {
                        showSelectProductForm = true;
                    }
                }
                
                if (showSelectProductForm) {
					
					MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMDefaultNonElectricProdRqdMsg, BLASTPlanSystem.Properties.Resources.frmCSMDefaultNonElectricProdRqdCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					
					allOkay = SelectAndSetDefaultProduct(false);
					
                   
                }
            }
            return allOkay;
			
		}
			
		private bool SelectAndSetDefaultProduct(bool useExisting)
		{
			bool changed = false;
			
			string prodRngId = "";
			string prodTypeId = "";
			string prodId = "";
			
			if (useExisting) {
				if ((mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Count > 0)) {
					BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = (BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow)(mChargeStandardDataSet.DefaultNonElectricProduct.Rows[0]);
					prodRngId = defProdRw.ProductRangeId;
					prodTypeId = defProdRw.ProductTypeId;
					prodId = defProdRw.ProductId;
				}
            }
			
			using (BLASTPlanSystem.Forms.formProductSelect frm = new BLASTPlanSystem.Forms.formProductSelect(true, prodRngId, prodTypeId, prodId, null, false)) {
				if (frm.ShowDialog() == DialogResult.OK) {
					while (mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Count > 0) {
						mChargeStandardDataSet.DefaultNonElectricProduct.Rows.RemoveAt(0);
					}
					
					BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = mChargeStandardDataSet.DefaultNonElectricProduct.NewDefaultNonElectricProductRow();
					defProdRw.ProductRangeId = frm.ProductRangeId;
					defProdRw.ProductTypeId = frm.ProductTypeId;
					defProdRw.ProductId = frm.ProductId;
					mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Add(defProdRw);
					
					userControlChargeStandardEdit1.ChargeStandardDataSet = mChargeStandardDataSet;
					
					ShowDefaultProduct(true);
					
					changed = true;
				}
			}
			
			return changed;
			
		}
			
		private void SetChargeStandardBinding()
		{
			
			SetupDataSetEvents();
			
			bindingSourceChargeStandard.DataSource = mChargeStandardDataSet;
			bindingSourceChargeStandard.DataMember = "ChargeStandard";
			
			bindingSourceTZNames.DataSource = mChargeStandardDataSet;
			bindingSourceTZNames.DataMember = "ZTimingZone";
			
			userControlChargeStandardList1.ChargeStandardDataSet = mChargeStandardDataSet;
			
			userControlChargeStandardEdit1.ChargeStandardDataSet = mChargeStandardDataSet;
			
			// set the ecs list binding according to current position
			
			bindingSourceChargeStandard_PositionChanged(this, new System.EventArgs());
			
		}
			
		private void SetupDataSetEvents()
		{
			
			mChargeStandardDataSet.ChargeStandard.TableNewRow += new System.Data.DataTableNewRowEventHandler(ChargeStandard_TableNewRow);
			mChargeStandardDataSet.ChargeStandard.RowDeleting += new System.Data.DataRowChangeEventHandler(ChargeStandard_RowDeleting);
			
			mChargeStandardDataSet.ChargeStandard.RowChanged += new System.Data.DataRowChangeEventHandler(ChargeStandard_RowChanged);
			
			mChargeStandardDataSet.ZTimingZone.TableNewRow += new System.Data.DataTableNewRowEventHandler(ZTimingZone_TableNewRow);
			mChargeStandardDataSet.ZTimingZone.RowDeleting += new System.Data.DataRowChangeEventHandler(ZTimingZone_RowDeleting);
			mChargeStandardDataSet.ZTimingZone.RowDeleted += new System.Data.DataRowChangeEventHandler(ZTimingZone_RowDeleted);
			
			mChargeStandardDataSet.ZTimingZone.RowChanged += new System.Data.DataRowChangeEventHandler(ZTimingZone_RowChanged);
		}
		
		private void ChargeStandard_TableNewRow(System.Object sender, System.Data.DataTableNewRowEventArgs e)
		{
			
			System.Int64 maxId = 0;
			
			DataView dv = new DataView(mChargeStandardDataSet.ChargeStandard, "", "CSID", DataViewRowState.CurrentRows);
			
			if ((dv != null) && dv.Count > 0) {
				DataRowView drv = dv[dv.Count - 1];
				maxId = ((BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(drv.Row)).CSID;
			}
			maxId += 1;
			((BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(e.Row)).CSID = maxId;
		}
		
		private void ChargeStandard_RowChanged(System.Object sender, System.Data.DataRowChangeEventArgs e)
		{
			mDataChanged = true;
		}
		
        #region " zarr - zone array "
        private void ZTimingZone_RowChanged(System.Object sender, System.Data.DataRowChangeEventArgs e)
        {
            mDataChanged = true;
        }

        private void ZTimingZone_RowDeleting(System.Object sender, System.Data.DataRowChangeEventArgs e)
        {
            mTZRowIdDeleted = ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)e.Row).ID;
        }

        private void ZTimingZone_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
        {
            System.Data.DataView dv = default(System.Data.DataView);
            int indx = 0;

            if (mTZRowIdDeleted >= 0)
            {
                dv = new System.Data.DataView(mChargeStandardDataSet.ZTimingZone, mChargeStandardDataSet.ZTimingZone.IDColumn.ColumnName + " > " + mTZRowIdDeleted.ToString(), mChargeStandardDataSet.ZTimingZone.IDColumn.ColumnName, System.Data.DataViewRowState.CurrentRows);

                if ((dv != null))
                {
                    for (indx = 0; indx <= dv.Count - 1; indx++)
                    {
                        ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(dv[indx].Row)).ID -= 1;
                    }
                }
            }

            foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow rw in mChargeStandardDataSet.ChargeStandardLengthRuleDeck.Rows)
            {
                if (rw.ZTimingZoneID == mTZRowIdDeleted)
                {
                    rw.ZTimingZoneID = 0;
                }
                else if (mTZRowIdDeleted >= 0 && rw.ZTimingZoneID > mTZRowIdDeleted)
                {
                    rw.ZTimingZoneID -= 1;
                }
            }

            mTZRowIdDeleted = -1;

            userControlChargeStandardList1.RefreshData();

        }


        private void ZTimingZone_TableNewRow(System.Object sender, System.Data.DataTableNewRowEventArgs e)
        {
            System.Int64 maxId = 0;

            System.Data.DataView dv = new DataView(mChargeStandardDataSet.ZTimingZone, "", mChargeStandardDataSet.ZTimingZone.IDColumn.ColumnName, System.Data.DataViewRowState.CurrentRows);

            if ((dv != null) && dv.Count > 0)
            {
                maxId = dv.Count;
            }


            ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(e.Row)).ID = maxId;
            ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(e.Row)).ZTimingZoneName = Properties.Resources.frmCSMNewZZoneName + " " + maxId.ToString();
            ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(e.Row)).DeckFiredColour = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2];
            ((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(e.Row)).DeckFiredColourRGB = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2].ToArgb();

        }
        #endregion
			
		private void ChargeStandard_RowDeleting(System.Object sender, System.Data.DataRowChangeEventArgs e)
		{
			
			// delete child length rules
			System.Int64 csId =((BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(e.Row)).CSID;
			
			DataView dv = new DataView(mChargeStandardDataSet.ChargeStandardLengthRule, mChargeStandardDataSet.ChargeStandard.CSIDColumn.ColumnName + " = " + csId.ToString(), "", DataViewRowState.CurrentRows);
			
			if ((dv != null)) {
				for (int indx = dv.Count - 1; indx >= 0; indx += -1) {
					dv[indx].Row.Delete();
				}
			}
			
			
		}
		
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		}
		
		private void bindingSourceChargeStandard_PositionChanged(object sender, System.EventArgs e)
		{
			
			// Position first: Mono reports position -1 over a filled list while it rebinds, where Current throws
			if (bindingSourceChargeStandard.Position >= 0 && bindingSourceChargeStandard.Current is DataRowView && ((DataRowView)bindingSourceChargeStandard.Current).Row is BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow) {
				userControlChargeStandardList1.ChargeStandardId = ((BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(((DataRowView)bindingSourceChargeStandard.Current).Row)).CSID;
			} else {
				userControlChargeStandardList1.ChargeStandardId =-1;
            }
            this.ultraGridChargeStandards.Focus();
		}
		
		private void userControlChargeStandardList1_OnChargeStandardEditRequest(BLASTPlanSystem.DrawingObjects.bpChargeStandardLengthEdit chargeStandardLengthEditObject)
		{
			
			if (chargeStandardLengthEditObject != null && chargeStandardLengthEditObject.ChargeLengthRuleRow != null) {
				userControlChargeStandardEdit1.ChargeStandardDataSet = mChargeStandardDataSet;
				
				splitContainerMain.Visible = false;
				
				userControlChargeStandardEdit1.Visible = true;
				
				userControlChargeStandardEdit1.EditingGlobals = mEditingGlobals;
				
				userControlChargeStandardEdit1.ChargeRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(((DataRowView)bindingSourceChargeStandard.Current).Row);
				userControlChargeStandardEdit1.ChargeLengthRuleRow = chargeStandardLengthEditObject.ChargeLengthRuleRow;
			}
			
		}
			
		private void userControlChargeStandardEdit1_OnChargeStandardEditorClosed(bool saveResult)
		{
			splitContainerMain.Visible = true;
			
			userControlChargeStandardEdit1.Visible = false;
			
			if (saveResult) {
				userControlChargeStandardList1.RefreshData();
				mDataChanged = true;
			}
		}
		
		private void ultraGridTZNames_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
		{
			
			
			// cancel delete if have 1 or less rows
			if (this.ultraGridTZNames.Rows.Count == 1) {
				MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMMustHaveZTimingZone);
				
				e.Cancel = true;
			}
			
			userControlChargeStandardList1.RefreshData();
			
			
		}
		
		private void ultraGridTZNames_AfterRowUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			userControlChargeStandardList1.RefreshData();
		}
		
		private void ultraGridTZNames_AfterRowsDeleted(object sender, System.EventArgs e)
		{
			userControlChargeStandardList1.RefreshData();
		}
		
		private void formChargeStandardMaintenance_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			bool dataChanged = mDataChanged;
			
			foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow row in mChargeStandardDataSet.ZTimingZone.Rows) {
				if (row.IsDeckFiredColourNull() || row.IsDeckFiredColourRGBNull()) {
					row.DeckFiredColour = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2];
					row.DeckFiredColourRGB = BLASTPlanSystem.DrawingObjects.bpHole.HoleTrackChargedFillTimingStateColor[2].ToArgb();
				}
				
				row.DeckFiredColourRGB = row.DeckFiredColour.ToArgb();
				
			}
			
			mDataChanged = dataChanged;
			if (!(userControlChargeStandardEdit1.Visible)) {
				userControlChargeStandardEdit1.CancelActions();
				userControlChargeStandardList1.CancelActions();
				
				if ((mDataChanged && this.DialogResult != DialogResult.OK)) {
					if (MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMUnsavedChangesMsg, BLASTPlanSystem.Properties.Resources.frmCSMUnsavedChangesCaption, MessageBoxButtons.OKCancel) != DialogResult.OK) {
						e.Cancel = true;
					}
					
				}
			} else {
				e.Cancel = true;
				
				MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMSaveOrCancelCSLEditFirst);
			}
			
		}
			
		private void userControlChargeStandardList1_OnChargeStandardDataChanged()
		{
			mDataChanged = true;
		}
		
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
		}
		
		private void buttonResetToDefault_Click(object sender, System.EventArgs e)
		{
			
			if (MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMWillResetBackToGlobalsMsg, BLASTPlanSystem.Properties.Resources.frmCSMWillResetBackToGlobalsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				mChargeStandardDataSet = new BLASTPlanSystem.Datasets.DSChargeStandard();
				
				if (mChargeStandardPrimerType == ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.Electronic) {
                    ChargeStandard.ChargeStandardGlobals.LoadChargeStandardXMLToDataset(BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData, mChargeStandardDataSet);
                } else if (mChargeStandardPrimerType == ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
					BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.LoadChargeStandardXMLToDataset(BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData, mChargeStandardDataSet);
				}
				
				BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.InitialiseChargeStandardDataset(mChargeStandardDataSet);
				
				SetChargeStandardBinding();
				
				ShowDefaultProduct(mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
				
				mDataChanged = true;
			}
			
		}
			
		private void buttonSetAsGlobalDefault_Click(object sender, System.EventArgs e)
		{
		
			if (MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMResetGlobalChargeStandardMsg, BLASTPlanSystem.Properties.Resources.frmCSMResetGlobalChargeStandardCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				
				System.String xmlStr = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.SaveChargeStandardDatasetToXML(mChargeStandardDataSet);
				
				if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.Electronic) {
                    BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData = xmlStr;
                } else if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
					BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData = xmlStr;
				}
				
				BLASTPlanSystem.Globals.GlobalSettingsManager.Save();
				
			}
			
		}
			
		private void buttonChangeDefaultProduct_Click(object sender, System.EventArgs e)
		{
			
			SelectAndSetDefaultProduct(true);
			
		}
			
		private void ShowDefaultProduct(bool show)
		{
			
			groupBoxDefaultProduct.Visible = show;
			
			buttonChangeDefaultProduct.Visible = show;
			buttonChangeDefaultProduct.Enabled = show;
			
			if (show) {
				labelDefaultProduct.Text = BLASTPlanSystem.Properties.Resources.frmCSMNOT_SET;
				if (mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Count > 0) {
					BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = (BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow)(mChargeStandardDataSet.DefaultNonElectricProduct.Rows[0]);
					labelDefaultProduct.Text = defProdRw.ProductRangeId + " " + defProdRw.ProductTypeId + " " + defProdRw.ProductId + " ";
				}
            }
		}
		
		private void buttonLoadFromFile_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialogBMICS.ShowDialog() == DialogResult.OK) {
				
				BLASTPlanSystem.Datasets.DSChargeStandard filedset = new BLASTPlanSystem.Datasets.DSChargeStandard();
				
				if (BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.LoadChargeStandardFileToDataSet(this.openFileDialogBMICS.FileName, filedset)) {
					
					bool doUpdate = false;
					
					if (mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric) {
						
						bool showSelectProductForm = true;
						
						if ((filedset.DefaultNonElectricProduct.Rows.Count > 0)) {
							BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = (BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow)(filedset.DefaultNonElectricProduct.Rows[0]);
							BLASTPlanSystem.Datasets.DSProduct.ProductRow prodRw = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(defProdRw.ProductRangeId, defProdRw.ProductTypeId, defProdRw.ProductId);
							if (prodRw != null) {
								if (prodRw.DelayNominal > 0) {
									// found row and the product is a detonator product
									showSelectProductForm = false;
								}
							}
						}
						
						
						if (showSelectProductForm) {
							using (BLASTPlanSystem.Forms.formProductSelect frm = new BLASTPlanSystem.Forms.formProductSelect(true, "", "", "", null, true)) {
								//showSelectProductForm is already true so don't need to pass product Ids (= "")
								if (frm.ShowDialog() == DialogResult.OK) {
									while (filedset.DefaultNonElectricProduct.Rows.Count > 0) {
										filedset.DefaultNonElectricProduct.Rows.RemoveAt(0);
									}
									
									BLASTPlanSystem.Datasets.DSChargeStandard.DefaultNonElectricProductRow defProdRw = filedset.DefaultNonElectricProduct.NewDefaultNonElectricProductRow();
									defProdRw.ProductRangeId = frm.ProductRangeId;
									defProdRw.ProductTypeId = frm.ProductTypeId;
									defProdRw.ProductId = frm.ProductId;
									filedset.DefaultNonElectricProduct.Rows.Add(defProdRw);
									
									doUpdate = true;
									
								}
							}
						} else {
							doUpdate = true;
						}
					} else {
						doUpdate = true;
					}
									
					if (doUpdate) {
						mChargeStandardDataSet = filedset;
						
						BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.InitialiseChargeStandardDataset(mChargeStandardDataSet);
						
						SetChargeStandardBinding();
						
						userControlChargeStandardEdit1.ChargeStandardDataSet = mChargeStandardDataSet;
						
						ShowDefaultProduct(mChargeStandardPrimerType == BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
						
						mDataChanged = true;
					}
				} else {
					
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMChargeStandardFileLoadErr);
                }
			}
			
		}
			
		private void buttonSaveToFile_Click(object sender, System.EventArgs e)
		{
			
			if (this.saveFileDialogBMICS.ShowDialog() == DialogResult.OK) {
				
				// delete file if it exists
				
				string backupFile = null;
				if (System.IO.File.Exists(this.saveFileDialogBMICS.FileName)) {
					backupFile = System.IO.Path.GetTempFileName();
					System.IO.File.Copy(this.saveFileDialogBMICS.FileName, backupFile, true);
					System.IO.File.Delete(this.saveFileDialogBMICS.FileName);
				}
				
				
				if (!(BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.SaveChargeStandardDataSetToFile(mChargeStandardDataSet, this.saveFileDialogBMICS.FileName))) {
					
					if (backupFile != null) {
						System.IO.File.Copy(backupFile, this.saveFileDialogBMICS.FileName, true);
					}
					MessageBox.Show(BLASTPlanSystem.Properties.Resources.frmCSMChargeStandardFileSaveErr);
				}
				
				if (backupFile != null) {
					System.IO.File.Delete(backupFile);
				}
				
			}
		}
			
		private void buttonCopyChargeStandard_Click(object sender, System.EventArgs e)
		{
			
			if (bindingSourceChargeStandard.Current != null) {
				if (bindingSourceChargeStandard.Current is DataRowView && ((DataRowView)bindingSourceChargeStandard.Current).Row is BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow) {
					
					BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow csRw = (((DataRowView)bindingSourceChargeStandard.Current).Row) as BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow;
					BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow newCSRw = mChargeStandardDataSet.ChargeStandard.NewChargeStandardRow();
					
					newCSRw.CSName = csRw.CSName + "-1";
					
					mChargeStandardDataSet.ChargeStandard.Rows.Add(newCSRw);
					
					// iterate through all alledex length rules
					
					BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow[] csLensArr = csRw.GetChargeStandardLengthRuleRows();
					
					if ((csLensArr != null) && csLensArr.Length > 0) {
						foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow csLenRw in csLensArr) {
							
							
							BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow newLenRw = mChargeStandardDataSet.ChargeStandardLengthRule.NewChargeStandardLengthRuleRow();
							newLenRw.CSID = newCSRw.CSID;
							newLenRw.CSLRID = csLenRw.CSLRID;
							
							newLenRw.LengthStart = csLenRw.LengthStart;
							newLenRw.LengthEnd = csLenRw.LengthEnd;
							
							mChargeStandardDataSet.ChargeStandardLengthRule.Rows.Add(newLenRw);
							
							// iterate through dec rules
							
							BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow[] csDecArr = csLenRw.GetChargeStandardLengthRuleDeckRows();
							
							if ((csDecArr != null) && csDecArr.Length > 0) {
								foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow csDecRw in csDecArr) {
									
									BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow newDecRw = mChargeStandardDataSet.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();
									
									newDecRw.CSID = newCSRw.CSID;
									newDecRw.CSLRID = newLenRw.CSLRID;
									newDecRw.CSLRDID = csDecRw.CSLRDID;
									
									newDecRw.DeckOrder = csDecRw.DeckOrder;
									newDecRw.DeckPositionReferenceType = csDecRw.DeckPositionReferenceType;
									newDecRw.DeckType = csDecRw.DeckType;
									newDecRw.Length = csDecRw.Length;
									
									newDecRw.IsFillLength = csDecRw.IsFillLength;
									
									newDecRw.FillLengthPercentage = csDecRw.FillLengthPercentage;
									
									newDecRw.ExplosiveDensity = csDecRw.ExplosiveDensity;
									
									newDecRw.ZTimingZoneID = csDecRw.ZTimingZoneID;
									newDecRw["PackagedExplosiveDiameter"] = csDecRw["PackagedExplosiveDiameter"];
									
									mChargeStandardDataSet.ChargeStandardLengthRuleDeck.Rows.Add(newDecRw);
									
									
									BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow[] csPriArr = csDecRw.GetChargeStandardLengthRuleDeckPrimerRows();
									
									if ((csPriArr != null) && csPriArr.Length > 0) {
										foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow csPriRw in csPriArr) {
											
											BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow newPriRw = mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.NewChargeStandardLengthRuleDeckPrimerRow();
											
											newPriRw.CSID = newCSRw.CSID;
											newPriRw.CSLRID = newLenRw.CSLRID;
											
											newPriRw.CSLRDID = newDecRw.CSLRDID;
											
											newPriRw.CSLRDPID = csPriRw.CSLRDPID;
											
											newPriRw.PrimerPositionReferenceType = csPriRw.PrimerPositionReferenceType;
											newPriRw.PrimerPosition = csPriRw.PrimerPosition;
											newPriRw.ElectronicDelayOffsetFromDeck = csPriRw.ElectronicDelayOffsetFromDeck;
											
											newPriRw.ProductRangeId = csPriRw.ProductRangeId;
											newPriRw.ProductTypeId = csPriRw.ProductTypeId;
											newPriRw.ProductId = csPriRw.ProductId;
											
											mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.Rows.Add(newPriRw);
											
										}
									}
									
								}
							}
							
							
						}
					}
					// try to position on new row
					if (bindingSourceChargeStandard.List is DataView) {
						int newPos =-1;			
						for (int indx = 0; indx < bindingSourceChargeStandard.List.Count; indx++) {
							DataRowView drv = (DataRowView)(bindingSourceChargeStandard[indx]);
							if (((BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)(drv.Row)).CSID == newCSRw.CSID) {
								newPos = indx;
							}
						}
						
						if (newPos >= 0) {
							bindingSourceChargeStandard.Position = newPos;
						}
					}
				}
			}
		}
			
		private void ultraGridTZNames_BeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			if (e.Cell.Column.Key == "ZTimingZoneName") {
				if (e.NewValue is string) {
					if (((string)e.NewValue).Trim() == string.Empty) {
						e.Cancel = true;
					}
				}
			}
		}
		#endregion
	}
}
