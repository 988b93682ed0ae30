/*
 * Displays the product catalogue in a hierarchical grid, bound through a binding source that
 * filters out surface-only rows, with product ranges at the top level, product types below them
 * and products below those. The length bands are hidden. ProductSelectionFilterProducts recomputes
 * which range, type and product rows are hidden. FindAndSelectProductRow walks the same three
 * levels to select one product by its ids. Row selection changes are passed to the OnRowSelect
 * delegate, and drag starts are raised again as ProductDragStart.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;
using Infragistics.Win.UltraWinGrid;

#endregion

namespace BLASTPlanSystem.CustomControls
{
    /// <summary>
    /// User control that displays the product catalogue and lets the user
    /// select a product
    /// </summary>
  public class UserControlSelectProduct : UserControl
  {
    #region public delegates etc.

    /// <summary>
    /// delegate that defines a method for handling a row select
    /// </summary>
    /// <param name="selectedRow">selcted row (i.e. product)</param>
    public delegate void AfterRowSelectDelegate( UltraGridRow selectedRow);

    #endregion

    #region private variables
    /// <summary>
    /// Owns the binding source created in InitializeComponent; Dispose releases it through this
    /// container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// binding source for the products
    /// </summary>
    public System.Windows.Forms.BindingSource bindingSourceProduct;

    /// <summary>
    /// product dataset
    /// </summary>
    private BLASTPlanSystem.Datasets.DSProduct dsProduct;

    /// <summary>
    /// grid showing the products
    /// </summary>
    public Infragistics.Win.UltraWinGrid.UltraGrid ultraGridProducts;

    /// <summary>
    /// delegate to process row select
    /// </summary>
    private AfterRowSelectDelegate mOnRowSelect = null;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor for UserControlSelectProduct
    /// </summary>
    public UserControlSelectProduct()
    {
      // Builds the bands, binds the grid to bindingSourceProduct over dsProduct and wires the
      // selection and drag handlers, so it must run before any other member touches the grid.
      InitializeComponent();
    }
    #endregion

    #region public properties
    /// <summary>
    /// get set delegate
    /// </summary>
    public AfterRowSelectDelegate OnRowSelect
    {
      get { return mOnRowSelect; }
      // Assignment replaces any earlier delegate, so only one receiver is notified; null stops
      // notifications.
      set { mOnRowSelect = value; }
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is null only if InitializeComponent never ran, so the check avoids a
      // NullReferenceException during disposal.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSelectProduct));
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductRange", -1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeName");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFixed");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRange_ProductType");
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductRange_ProductType", 0);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeName");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HasLengths");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsUniDirectional");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HasLengthAndQuantity");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductType_ProductTypeLengths");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductType_Product");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductType_ProductTypeLengths", 1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthUnits");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeLengths_ProductLengthEnabled");
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductTypeLengths_ProductLengthEnabled", 2);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn69 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn70 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn71 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn74 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InStock");
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductType_Product", 1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn75 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductName");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayNominal");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayMean");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayStandardDeviation");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn83 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSurfaceOnly");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ArrowStyle");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn85 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CentreLineStyle");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn86 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShowProductId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn87 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourR");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn88 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourG");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn89 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourB");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColour");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourR");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourG");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourB");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn94 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColour");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Product_ProductLengthEnabled");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Product_ProductLengthEnabled", 4);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn97 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn98 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn99 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn100 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InStock");
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      this.ultraGridProducts = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.bindingSourceProduct = new System.Windows.Forms.BindingSource(this.components);
      this.dsProduct = new BLASTPlanSystem.Datasets.DSProduct();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridProducts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProduct)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsProduct)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraGridProducts
      // 
      resources.ApplyResources(this.ultraGridProducts, "ultraGridProducts");
      this.ultraGridProducts.DataSource = this.bindingSourceProduct;
      appearance4.BackColor = System.Drawing.SystemColors.Window;
      appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      resources.ApplyResources(appearance4, "appearance4");
      resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
      appearance4.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Appearance = appearance4;
      ultraGridBand6.ColHeadersVisible = false;
      resources.ApplyResources(ultraGridColumn48.Header, "ultraGridColumn48.Header");
      ultraGridColumn48.Header.VisiblePosition = 0;
      ultraGridColumn48.Width = 70;
      ultraGridColumn48.ForceApplyResources = "Header";
      resources.ApplyResources(ultraGridColumn49.Header, "ultraGridColumn49.Header");
      ultraGridColumn49.Header.VisiblePosition = 1;
      ultraGridColumn49.Width = 180;
      ultraGridColumn49.ForceApplyResources = "Header";
      ultraGridColumn51.Header.VisiblePosition = 2;
      ultraGridColumn51.Hidden = true;
      ultraGridColumn62.Header.VisiblePosition = 3;
      ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn51,
            ultraGridColumn62});
      resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
      resources.ApplyResources(appearance1, "appearance1");
      appearance1.ForceApplyResources = "FontData|";
      ultraGridBand6.Override.RowAppearance = appearance1;
      ultraGridBand1.ColHeadersVisible = false;
      ultraGridColumn53.Header.Enabled = false;
      ultraGridColumn53.Header.VisiblePosition = 0;
      ultraGridColumn53.Hidden = true;
      resources.ApplyResources(ultraGridColumn54.Header, "ultraGridColumn53.Header");
      ultraGridColumn54.Header.Enabled = false;
      ultraGridColumn54.Header.VisiblePosition = 1;
      ultraGridColumn54.Width = 51;
      ultraGridColumn54.ForceApplyResources = "Header";
      resources.ApplyResources(ultraGridColumn55.Header, "ultraGridColumn54.Header");
      ultraGridColumn55.Header.Enabled = false;
      ultraGridColumn55.Header.VisiblePosition = 2;
      ultraGridColumn55.Width = 180;
      ultraGridColumn55.ForceApplyResources = "Header";
      ultraGridColumn56.Header.Enabled = false;
      ultraGridColumn56.Header.VisiblePosition = 3;
      ultraGridColumn56.Hidden = true;
      ultraGridColumn57.Header.Enabled = false;
      ultraGridColumn57.Header.VisiblePosition = 4;
      ultraGridColumn57.Hidden = true;
      ultraGridColumn59.Header.VisiblePosition = 5;
      ultraGridColumn59.Hidden = true;
      ultraGridColumn60.Header.VisiblePosition = 6;
      ultraGridColumn67.Header.VisiblePosition = 7;
      ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn67});
      resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
      resources.ApplyResources(appearance2, "appearance2");
      appearance2.ForceApplyResources = "FontData|";
      ultraGridBand1.Override.RowAppearance = appearance2;
      ultraGridColumn61.Header.VisiblePosition = 0;
      ultraGridColumn63.Header.VisiblePosition = 1;
      ultraGridColumn64.Header.VisiblePosition = 2;
      ultraGridColumn65.Header.VisiblePosition = 3;
      ultraGridColumn68.Header.VisiblePosition = 4;
      ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn61,
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn68});
      ultraGridBand2.Hidden = true;
      ultraGridColumn69.Header.VisiblePosition = 0;
      ultraGridColumn70.Header.VisiblePosition = 1;
      ultraGridColumn71.Header.VisiblePosition = 2;
      ultraGridColumn73.Header.VisiblePosition = 3;
      ultraGridColumn74.Header.VisiblePosition = 4;
      ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn69,
            ultraGridColumn70,
            ultraGridColumn71,
            ultraGridColumn73,
            ultraGridColumn74});
      ultraGridBand3.Hidden = true;
      ultraGridBand4.ColHeadersVisible = false;
      ultraGridColumn75.Header.VisiblePosition = 0;
      ultraGridColumn75.Hidden = true;
      ultraGridColumn76.Header.VisiblePosition = 1;
      ultraGridColumn76.Hidden = true;
      resources.ApplyResources(ultraGridColumn77.Header, "ultraGridColumn72.Header");
      ultraGridColumn77.Header.VisiblePosition = 2;
      ultraGridColumn77.Width = 32;
      ultraGridColumn77.ForceApplyResources = "Header";
      resources.ApplyResources(ultraGridColumn79.Header, "ultraGridColumn73.Header");
      ultraGridColumn79.Header.VisiblePosition = 3;
      ultraGridColumn79.Width = 180;
      ultraGridColumn79.ForceApplyResources = "Header";
      resources.ApplyResources(ultraGridColumn80.Header, "ultraGridColumn74.Header");
      ultraGridColumn80.Header.VisiblePosition = 4;
      ultraGridColumn80.ForceApplyResources = "Header";
      ultraGridColumn81.Header.VisiblePosition = 5;
      ultraGridColumn81.Hidden = true;
      ultraGridColumn82.Header.VisiblePosition = 6;
      ultraGridColumn82.Hidden = true;
      ultraGridColumn83.Header.VisiblePosition = 8;
      ultraGridColumn83.Hidden = true;
      ultraGridColumn84.Header.VisiblePosition = 9;
      ultraGridColumn84.Hidden = true;
      ultraGridColumn85.Header.VisiblePosition = 10;
      ultraGridColumn85.Hidden = true;
      ultraGridColumn86.Header.VisiblePosition = 11;
      ultraGridColumn86.Hidden = true;
      ultraGridColumn87.Header.VisiblePosition = 12;
      ultraGridColumn87.Hidden = true;
      ultraGridColumn88.Header.VisiblePosition = 13;
      ultraGridColumn88.Hidden = true;
      ultraGridColumn89.Header.VisiblePosition = 14;
      ultraGridColumn89.Hidden = true;
      ultraGridColumn90.Header.VisiblePosition = 7;
      ultraGridColumn90.Hidden = true;
      ultraGridColumn91.Header.VisiblePosition = 15;
      ultraGridColumn91.Hidden = true;
      ultraGridColumn92.Header.VisiblePosition = 16;
      ultraGridColumn92.Hidden = true;
      ultraGridColumn93.Header.VisiblePosition = 17;
      ultraGridColumn93.Hidden = true;
      ultraGridColumn94.Header.VisiblePosition = 18;
      ultraGridColumn94.Hidden = true;
      ultraGridColumn95.Header.VisiblePosition = 19;
      ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn75,
            ultraGridColumn76,
            ultraGridColumn77,
            ultraGridColumn79,
            ultraGridColumn80,
            ultraGridColumn81,
            ultraGridColumn82,
            ultraGridColumn83,
            ultraGridColumn84,
            ultraGridColumn85,
            ultraGridColumn86,
            ultraGridColumn87,
            ultraGridColumn88,
            ultraGridColumn89,
            ultraGridColumn90,
            ultraGridColumn91,
            ultraGridColumn92,
            ultraGridColumn93,
            ultraGridColumn94,
            ultraGridColumn95});
      resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
      resources.ApplyResources(appearance3, "appearance3");
      appearance3.ForceApplyResources = "FontData|";
      ultraGridBand4.Override.RowAppearance = appearance3;
      ultraGridColumn96.Header.VisiblePosition = 0;
      ultraGridColumn97.Header.VisiblePosition = 1;
      ultraGridColumn98.Header.VisiblePosition = 2;
      ultraGridColumn99.Header.VisiblePosition = 3;
      ultraGridColumn100.Header.VisiblePosition = 4;
      ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn96,
            ultraGridColumn97,
            ultraGridColumn98,
            ultraGridColumn99,
            ultraGridColumn100});
      ultraGridBand5.Hidden = true;
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
      this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
      this.ultraGridProducts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridProducts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance8.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance8.BorderColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance8, "appearance8");
      resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
      appearance8.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.GroupByBox.Appearance = appearance8;
      appearance9.ForeColor = System.Drawing.SystemColors.GrayText;
      resources.ApplyResources(appearance9, "appearance9");
      resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
      appearance9.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance9;
      this.ultraGridProducts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ultraGridProducts.DisplayLayout.GroupByBox.Hidden = true;
      appearance10.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance10.BackColor2 = System.Drawing.SystemColors.Control;
      appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance10.ForeColor = System.Drawing.SystemColors.GrayText;
      resources.ApplyResources(appearance10, "appearance10");
      resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
      appearance10.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.GroupByBox.PromptAppearance = appearance10;
      this.ultraGridProducts.DisplayLayout.MaxColScrollRegions = 1;
      this.ultraGridProducts.DisplayLayout.MaxRowScrollRegions = 1;
      appearance11.BackColor = System.Drawing.SystemColors.Window;
      appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(appearance11, "appearance11");
      resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
      appearance11.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.ActiveCellAppearance = appearance11;
      appearance12.BackColor = System.Drawing.SystemColors.Highlight;
      appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
      resources.ApplyResources(appearance12, "appearance12");
      resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
      appearance12.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.ActiveRowAppearance = appearance12;
      this.ultraGridProducts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
      this.ultraGridProducts.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.ultraGridProducts.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.ultraGridProducts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridProducts.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
      this.ultraGridProducts.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
      this.ultraGridProducts.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
      this.ultraGridProducts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridProducts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ultraGridProducts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance13.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance13, "appearance13");
      resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
      appearance13.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.CardAreaAppearance = appearance13;
      appearance14.BorderColor = System.Drawing.Color.Silver;
      resources.ApplyResources(appearance14, "appearance14");
      appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
      appearance14.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.CellAppearance = appearance14;
      this.ultraGridProducts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.ultraGridProducts.DisplayLayout.Override.CellPadding = 0;
      appearance15.BackColor = System.Drawing.SystemColors.Control;
      appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance15.BorderColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance15, "appearance15");
      resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
      appearance15.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.GroupByRowAppearance = appearance15;
      resources.ApplyResources(appearance16, "appearance16");
      resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
      appearance16.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.HeaderAppearance = appearance16;
      this.ultraGridProducts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ultraGridProducts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      this.ultraGridProducts.DisplayLayout.Override.MaxSelectedRows = 1;
      appearance17.BackColor = System.Drawing.SystemColors.Window;
      appearance17.BorderColor = System.Drawing.Color.Silver;
      resources.ApplyResources(appearance17, "appearance17");
      resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
      appearance17.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.RowAppearance = appearance17;
      this.ultraGridProducts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ultraGridProducts.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
      this.ultraGridProducts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGridProducts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ultraGridProducts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
      this.ultraGridProducts.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Default;
      appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(appearance18, "appearance18");
      resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
      appearance18.ForceApplyResources = "|FontData";
      this.ultraGridProducts.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
      this.ultraGridProducts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ultraGridProducts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ultraGridProducts.Name = "ultraGridProducts";
      this.ultraGridProducts.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridProducts_AfterSelectChange);
      this.ultraGridProducts.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ultraGridProducts_SelectionDrag);
      // 
      // bindingSourceProduct
      // 
      this.bindingSourceProduct.DataSource = this.dsProduct;
      this.bindingSourceProduct.Filter = "IsSurfaceOnly = 0";
      this.bindingSourceProduct.Position = 0;
      // 
      // dsProduct
      // 
      this.dsProduct.DataSetName = "DSProduct";
      this.dsProduct.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // UserControlSelectProduct
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ultraGridProducts);
      this.Name = "UserControlSelectProduct";
      ((System.ComponentModel.ISupportInitialize)(this.ultraGridProducts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProduct)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsProduct)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region public events

    /// <summary>
    /// event triggered when start drag
    /// </summary>
    public event CancelEventHandler ProductDragStart;

    #endregion

    #region public methods

      /// <summary>
      /// force the product selection to apply two filters, 1st filter whether
      /// to include just surface products (ie those types of products useable on the ground)
      /// and 2nd whether to hide excluded product ranges
      /// </summary>
      /// <param name="SurfaceOnlyFilter">whether only surface products should be displayed</param>
      /// <param name = "hideExcluded">hide excluded products</param>
      public void ProductSelectionFilterProducts(bool SurfaceOnlyFilter, bool hideExcluded)
      {
          // finally, filter out those products not applicable - filter out by surface only
          foreach (UltraGridRow row in this.ultraGridProducts.Rows)
          {
              // get the types
              foreach (UltraGridRow rowChild in row.ChildBands["ProductRange_ProductType"].Rows)
              {
                  // Sorting is added to the band of the first product row, and that band is shared
                  // by every product row, so all products sort ascending by DelayNominal; the
                  // count check avoids indexing Rows[0] on an empty type.
                  if (rowChild.ChildBands["ProductType_Product"].Rows.Count > 0)
                  {
                      rowChild.ChildBands["ProductType_Product"].Rows[0].Band.SortedColumns.Add("DelayNominal", false);
                  }
              }

              // Visibility is rebuilt from scratch on every call, so the range row is shown first
              // and hidden again only if a rule below applies.
              row.Hidden = false;

              // check whether product range can be seen
              if ((!hideExcluded) || (!classHelperFunctions.GetProductRangeIsFiltered((string)row.Cells["ProductRangeId"].Value)))
              {

        // Starts at the number of types and drops by one for each hidden type; for example, 3
        // types with 2 hidden leaves 1, so the range stays visible.
        int ProductTypeCount = row.ChildBands["ProductRange_ProductType"].Rows.Count;

        foreach (UltraGridRow rowChild in row.ChildBands["ProductRange_ProductType"].Rows)
        {
          // Types are unhidden for the same reason as ranges, so an earlier call cannot leave them
          // hidden.
          rowChild.Hidden = false;

          // determine number of products now
          int rowProductCount = rowChild.ChildBands["ProductType_Product"].Rows.Count;

          foreach (UltraGridRow rowChild2 in rowChild.ChildBands["ProductType_Product"].Rows)
          {
            rowChild2.Hidden = false;
          }

          // When this is false, rowProductCount keeps the full count, so a type is hidden only if
          // it has no product rows at all.
          if (SurfaceOnlyFilter)
          {
            foreach (UltraGridRow rowChild2 in rowChild.ChildBands["ProductType_Product"].Rows)
            {
              rowChild2.Hidden = false;

              bool filter = false;

              // if filter for surface - must be a surface deton
              if (SurfaceOnlyFilter)
              {
                  // The cast requires IsSurfaceOnly to hold a bool; a DBNull value would throw
                  // InvalidCastException.
                  if ((bool)rowChild2.Cells["IsSurfaceOnly"].Value)
                  {
                      filter = true;
                  }
              }

              if (filter)
              {
                // hide row
                rowChild2.Hidden = true;
                // For example, a type with 4 products, all surface-only, ends at 0 and is hidden
                // below.
                rowProductCount--;
              }
            }
          }

          if (rowProductCount <= 0)
          {
            rowChild.Hidden = true;
            ProductTypeCount--;
          }
        }

        // Reached when every type was hidden or the range has no types.
        if (ProductTypeCount <= 0)
        {
          // loose the producttyperow
          row.Hidden = true;
        }
              }
              else
              {
                  // row not to be seen
                  row.Hidden = true;
              }

      }

    }

    /// <summary>
    /// find a particular row from product range, type and product and select it
    /// </summary>
    /// <param name="productRange">product range</param>
    /// <param name="productType">product type</param>
    /// <param name="product">product</param>
    /// <returns>returns false when the row not found (should cause an error message)</returns>
    public bool FindAndSelectProductRow(string productRange, string productType, string product)
    {
      // Stays false unless all three ids match, including when the grid has no rows.
      bool found = false;

      foreach (UltraGridRow rowRange in this.ultraGridProducts.Rows)
      {
        if (rowRange.Band.Key == "ProductRange")
        {
          // The string == comparison is exact and case-sensitive.
          if ((string)rowRange.Cells["ProductRangeId"].Value == productRange)
          {
            // Ranges and types are expanded as soon as their id matches, so a search that fails at
            // product level still leaves them expanded.
            rowRange.Expanded = true;

            foreach (UltraGridRow rowProductType in rowRange.ChildBands["ProductRange_ProductType"].Rows)
            {
              if ((string)rowProductType.Cells["ProductTypeId"].Value == productType)
              {
                rowProductType.Expanded = true;

                foreach (UltraGridRow row in rowProductType.ChildBands["ProductType_Product"].Rows)
                {
                  if ((string)row.Cells["ProductId"].Value == product)
                  {
                    found = true;

                    // first unselect any other product
                    for (int i = 0; i < this.ultraGridProducts.Selected.Rows.Count; i++)
                    {
                      this.ultraGridProducts.Selected.Rows[i].Selected = false;
                    }

                    // clear selected cells if any
                    for (int i = 0; i < this.ultraGridProducts.Selected.Cells.Count; i++)
                    {
                      this.ultraGridProducts.Selected.Cells[i].Selected = false;
                    }

                    // Repaints after clearing the selection, before the new row is selected.
                    this.ultraGridProducts.Refresh();

                    // Expanding the ancestors keeps the product row reachable even if the range or
                    // type was collapsed before this call.
                    row.ExpandAncestors();
                    row.Selected = true;
                    // The layout allows only one row scroll region, so index 0 is the only region.
                    this.ultraGridProducts.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(row);
                    this.ultraGridProducts.Select();
                    // Focusing the grid and making the row active gives it the ActiveRowAppearance
                    // highlight.
                    this.ultraGridProducts.ActiveRow = row;

                    // Only the product loop exits; the outer loops keep scanning, so if a later
                    // range/type pair also matches, its row replaces this selection.
                    break;
                  }
                }
              }
            }
          }
        }
      }

      return found;
    }

    #endregion

    #region private functions

    /// <summary>
    /// event occurs when the user has clicked down mouse without holidng, moved then up
    /// moving the mouse in this way triggers a drag
    /// </summary>
    /// <param name="sender">sender of event</param>
    /// <param name="e">params</param>
    private void ultraGridProducts_SelectionDrag(object sender, CancelEventArgs e)
    {
      // reference cloned event
      if (ProductDragStart != null)
      {
        // The same CancelEventArgs is forwarded, so a subscriber that sets Cancel cancels the
        // grid's drag; sender is the grid, not this control.
        ProductDragStart(sender, e);
      }
    }

    /// <summary>
    /// event occurs when the selected product changes 
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event params</param>
    private void ultraGridProducts_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      // Without a receiver, selection changes are ignored entirely.
      if (mOnRowSelect != null)
      {
        // Cell and column selection are disabled in the layout, so row changes are the only ones
        // acted on.
        if (e.Type == typeof(Infragistics.Win.UltraWinGrid.UltraGridRow))
        {
          // When the selection is cleared, the delegate is not called, so the receiver keeps its
          // last product.
          if (this.ultraGridProducts.Selected.Rows.Count > 0)
          {
            UltraGridRow row = (UltraGridRow)this.ultraGridProducts.Selected.Rows[0];
            // MaxSelectedRows is 1, so the first selected row is the only one; a range or type row
            // yields null.
            if (row.Band.Key == "ProductType_Product")
            {
              mOnRowSelect(this.ultraGridProducts.Selected.Rows[0]);
            }
            else
            {
              // product range or product type - set to null
              mOnRowSelect(null);
            }
          }
        }
      }
    }
    #endregion
  }
}
