/*
 * Shows the saved hole patterns from the shared global data set in a read-only grid, and lets the
 * user delete one or return one as the dialog result. The constructor binds the grid to the global
 * table, then fills the unbound display columns once from each row's stored integers. Select, the
 * Enter key and a row double-click all reach one handler. That handler stores the current row in
 * HolePatternRow before closing with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Forms
{
    public class formSavedHolePatterns : Form
    {
        private DSHolePattern dsHolePattern;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridHolePatterns;
        private ImageList imageListIconType;
        private ImageList imageListPatternType;
        private System.ComponentModel.IContainer components;
        private BindingSource bindingSourceHolePattern;
        private Button buttonSelect;
        private Button buttonCancel;
        private Button buttonDelete;
        private PictureBox pictureBox2;

        /// <summary>
        /// Stays null unless Select runs while there is a current row, so callers should read
        /// HolePatternRow only after an OK result.
        /// </summary>
        private DSHolePattern.SavedHolePatternRow mHolePatternRow = null;

        public DSHolePattern.SavedHolePatternRow HolePatternRow
        {
            get { return mHolePatternRow; }
            set { mHolePatternRow = value; }
        }

        public formSavedHolePatterns()
        {
            InitializeComponent();
            if (GlobalSettingsManager.GlobalSettings.IsTeldaRia)
            {
                pictureBox2.Image = Resources.blastPlan_150w_DB;
            }
            // Replaces the designer's empty local data set with the shared global one, so
            // deletions made here change the data the rest of the program uses.
            bindingSourceHolePattern.DataSource = GlobalDataSets.DataSetHolePattern;
            bindingSourceHolePattern.DataMember = "SavedHolePattern";
            // Runs only once, so rows added to the table afterwards get no display values from
            // this code.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGridHolePatterns.Rows)
            {
                row.Cells["ColourDisplay"].Value = Color.FromArgb((int)row.Cells["Colour"].Value);
                row.Cells["IconDisplay"].Value = imageListIconType.Images[(int)row.Cells["HoleIconType"].Value];
                row.Cells["PatternTypeDisplay"].Value = ((enumHolePatternType)((int)row.Cells["PatternType"].Value)).ToString();
                row.Cells["HoleDipTypeDisplay"].Value = ((eHoleDropType)((int)row.Cells["HoleDipType"].Value)).ToString();
                if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    // HoleDiameter is an index into the standard diameter list, and an index past
                    // its end falls back to entry 0. For example, with a 10-entry list a stored 12
                    // displays entry 0.
                    if ((int)row.Cells["HoleDiameter"].Value < GlobalDefines.StandardHoleDiametersMetricList.Length)
                    {
                        row.Cells["HoleDiameterDisplay"].Value = GlobalDefines.StandardHoleDiametersMetricList[(int)row.Cells["HoleDiameter"].Value];
                    }
                    else
                    {
                        row.Cells["HoleDiameterDisplay"].Value = GlobalDefines.StandardHoleDiametersMetricList[0];
                    }
                }
                else
                {
                    if ((int)row.Cells["HoleDiameter"].Value < GlobalDefines.StandardHoleDiametersFeetList.Length)
                    {
                        row.Cells["HoleDiameterDisplay"].Value = GlobalDefines.StandardHoleDiametersFeetList[(int)row.Cells["HoleDiameter"].Value];
                    }
                    else
                    {
                        row.Cells["HoleDiameterDisplay"].Value = GlobalDefines.StandardHoleDiametersFeetList[0];
                    }
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The row is deleted in the shared data set and the patterns are saved again.
            if (bindingSourceHolePattern.Current != null)
            {
                ((DataRowView)bindingSourceHolePattern.Current).Row.Delete();
                GlobalDataSets.SaveHolePatternData();
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (bindingSourceHolePattern.Current != null)
            {
                mHolePatternRow = (DSHolePattern.SavedHolePatternRow)((DataRowView)bindingSourceHolePattern.Current).Row;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // With no current row the dialog closes as Cancel, and HolePatternRow keeps its
                // earlier value.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void ultraGridHolePatterns_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            buttonSelect_Click(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The raw Colour, PatternType, HoleDiameter and HoleIconType columns are hidden and shown
        /// through the unbound display columns the constructor fills. The grid allows no edit, add
        /// or delete, so rows can be removed only through the Delete button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSavedHolePatterns));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("SavedHolePattern", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PatternName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Burden");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Spacing");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HolesPerRow");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RowsPerPattern");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Colour");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PatternType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDiameter");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleLength");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleBearing");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDipType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDrop");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleIconType");
            Infragistics.Win.ConditionValueAppearance conditionValueAppearance1 = new Infragistics.Win.ConditionValueAppearance(new Infragistics.Win.ICondition[0], new Infragistics.Win.Appearance[0]);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NoProduct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ColourDisplay", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IconDisplay", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PatternTypeDisplay", 2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDipTypeDisplay", 3);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HoleDiameterDisplay", 4);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ultraGridHolePatterns = new Infragistics.Win.UltraWinGrid.UltraGrid();
            bindingSourceHolePattern = new System.Windows.Forms.BindingSource(this.components);
            dsHolePattern = new DSHolePattern();
            imageListIconType = new System.Windows.Forms.ImageList(this.components);
            imageListPatternType = new System.Windows.Forms.ImageList(this.components);
            buttonSelect = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            buttonDelete = new System.Windows.Forms.Button();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(ultraGridHolePatterns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSourceHolePattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dsHolePattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridHolePatterns
            // 
            resources.ApplyResources(ultraGridHolePatterns, "ultraGridHolePatterns");
            ultraGridHolePatterns.DataMember = null;
            ultraGridHolePatterns.DataSource = bindingSourceHolePattern;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn1.Header, "ultraGridColumn1.Header");
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 100;
            ultraGridColumn1.ForceApplyResources = "Header";
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 60;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 60;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn4.Header, "ultraGridColumn4.Header");
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 85;
            ultraGridColumn4.ForceApplyResources = "Header";
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn5.Header, "ultraGridColumn5.Header");
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Width = 95;
            ultraGridColumn5.ForceApplyResources = "Header";
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn6.Header.VisiblePosition = 14;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn6.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn7.Header, "ultraGridColumn7.Header");
            ultraGridColumn7.Header.VisiblePosition = 16;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
            ultraGridColumn7.ForceApplyResources = "Header";
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn8.Header, "ultraGridColumn8.Header");
            ultraGridColumn8.Header.VisiblePosition = 5;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 85;
            ultraGridColumn8.ForceApplyResources = "Header";
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
            ultraGridColumn9.Header.VisiblePosition = 7;
            ultraGridColumn9.Width = 75;
            ultraGridColumn9.ForceApplyResources = "Header";
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
            ultraGridColumn10.Header.VisiblePosition = 8;
            ultraGridColumn10.Width = 80;
            ultraGridColumn10.ForceApplyResources = "Header";
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn11.AutoSizeEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 20;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn11.Width = 80;
            ultraGridColumn11.ForceApplyResources = "Header";
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
            ultraGridColumn12.Header.VisiblePosition = 10;
            ultraGridColumn12.Width = 65;
            ultraGridColumn12.ForceApplyResources = "Header";
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn13.Header");
            ultraGridColumn13.Header.VisiblePosition = 18;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn13.ValueBasedAppearance = conditionValueAppearance1;
            ultraGridColumn13.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn14.Header, "ultraGridColumn14.Header");
            ultraGridColumn14.Header.VisiblePosition = 15;
            ultraGridColumn14.Hidden = true;
            ultraGridColumn14.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn15.Header, "ultraGridColumn15.Header");
            ultraGridColumn15.Header.VisiblePosition = 17;
            ultraGridColumn15.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn16.Header, "ultraGridColumn16.Header");
            ultraGridColumn16.Header.VisiblePosition = 19;
            ultraGridColumn16.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn17.Header, "ultraGridColumn17.Header");
            ultraGridColumn17.Header.VisiblePosition = 21;
            ultraGridColumn17.ForceApplyResources = "Header";
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn18.DataType = typeof(System.Drawing.Color);
            resources.ApplyResources(ultraGridColumn18.Header, "ultraGridColumn18.Header");
            ultraGridColumn18.Header.VisiblePosition = 11;
            ultraGridColumn18.Width = 80;
            ultraGridColumn18.ForceApplyResources = "Header";
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn19.DataType = typeof(System.Drawing.Bitmap);
            resources.ApplyResources(ultraGridColumn19.Header, "ultraGridColumn19.Header");
            ultraGridColumn19.Header.VisiblePosition = 12;
            ultraGridColumn19.ForceApplyResources = "Header";
            ultraGridColumn20.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            resources.ApplyResources(ultraGridColumn20.Header, "ultraGridColumn20.Header");
            ultraGridColumn20.Header.VisiblePosition = 13;
            ultraGridColumn20.ForceApplyResources = "Header";
            ultraGridColumn21.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn21.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            resources.ApplyResources(ultraGridColumn21.Header, "ultraGridColumn21.Header");
            ultraGridColumn21.Header.VisiblePosition = 9;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.Width = 90;
            ultraGridColumn21.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn22.Header, "ultraGridColumn22.Header");
            ultraGridColumn22.Header.VisiblePosition = 6;
            ultraGridColumn22.ForceApplyResources = "Header";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22});
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridBand1.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridBand1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridHolePatterns.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            ultraGridHolePatterns.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            ultraGridHolePatterns.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            ultraGridHolePatterns.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            ultraGridHolePatterns.DisplayLayout.MaxColScrollRegions = 1;
            ultraGridHolePatterns.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            ultraGridHolePatterns.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            ultraGridHolePatterns.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraGridHolePatterns.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            ultraGridHolePatterns.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            ultraGridHolePatterns.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ultraGridHolePatterns.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.CellAppearance = appearance8;
            ultraGridHolePatterns.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            ultraGridHolePatterns.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance9, "appearance9");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            appearance9.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.HeaderAppearance = appearance10;
            ultraGridHolePatterns.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGridHolePatterns.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.RowAppearance = appearance11;
            ultraGridHolePatterns.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ultraGridHolePatterns.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridHolePatterns.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            ultraGridHolePatterns.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            ultraGridHolePatterns.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance12, "appearance12");
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            appearance12.ForceApplyResources = "FontData|";
            ultraGridHolePatterns.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            ultraGridHolePatterns.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ultraGridHolePatterns.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            ultraGridHolePatterns.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            ultraGridHolePatterns.ImageList = imageListIconType;
            ultraGridHolePatterns.Name = "ultraGridHolePatterns";
            ultraGridHolePatterns.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(ultraGridHolePatterns_DoubleClickRow);
            // 
            // bindingSourceHolePattern
            // 
            this.bindingSourceHolePattern.DataMember = "SavedHolePattern";
            this.bindingSourceHolePattern.DataSource = this.dsHolePattern;
            // 
            // dsHolePattern
            // 
            this.dsHolePattern.DataSetName = "DSHolePattern";
            this.dsHolePattern.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // imageListIconType
            // 
            this.imageListIconType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIconType.ImageStream")));
            this.imageListIconType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIconType.Images.SetKeyName(0, "IconTypeCircle.bmp");
            this.imageListIconType.Images.SetKeyName(1, "IconTypeCircleFilled.bmp");
            this.imageListIconType.Images.SetKeyName(2, "IconTypeTriangleDown.bmp");
            this.imageListIconType.Images.SetKeyName(3, "IconTypeTriangleUp.bmp");
            this.imageListIconType.Images.SetKeyName(4, "IconTypeSquare.bmp");
            this.imageListIconType.Images.SetKeyName(5, "IconTypeDiamond.bmp");
            this.imageListIconType.Images.SetKeyName(6, "IconTypeCross.bmp");
            this.imageListIconType.Images.SetKeyName(7, "IconTypeDiagonalCross.bmp");
            // 
            // imageListPatternType
            // 
            this.imageListPatternType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPatternType.ImageStream")));
            this.imageListPatternType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPatternType.Images.SetKeyName(0, "HolePatternSquare.bmp");
            this.imageListPatternType.Images.SetKeyName(1, "HolePatternStaggerLeft.bmp");
            this.imageListPatternType.Images.SetKeyName(2, "HolePatternStaggerRight.bmp");
            // 
            // buttonSelect
            // 
            resources.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Image = global::BLASTPlanSystem.Properties.Resources.blastPlan_150w;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // formSavedHolePatterns
            // 
            this.AcceptButton = this.buttonSelect;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.ultraGridHolePatterns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "formSavedHolePatterns";
            ((System.ComponentModel.ISupportInitialize)(ultraGridHolePatterns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bindingSourceHolePattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dsHolePattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
