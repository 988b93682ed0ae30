/*
 * Shows a product hierarchy of ranges, types and products in a read-only grid, bound through a
 * binding source to a data object the caller supplies. When the user selects a row, SaveData reads
 * that row's ids, and the handler stores them in the global settings and, if an MDI child is
 * active, in the active document settings. RestoreData takes saved ids, selects the matching row
 * or falls back to the first range row, then calls FilterData to hide filtered ranges and sort
 * products. Dragging a selected product-level row starts a link drag that carries its three ids.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BLASTPlanControls.Docking;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
#endregion

namespace BLASTPlanSystem.Forms
{
public class formProductSelectionWindow : formToolWindow 
{
#region Data Members
    /// <summary>
    /// Holds the binding source created in InitializeComponent, so disposing it releases that
    /// source too.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private BLASTPlanSystem.Datasets.DSProduct dsProduct;
    private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridProducts;
    public System.Windows.Forms.BindingSource bindingSourceProduct;


#endregion

#region Construction and Destruction

public formProductSelectionWindow(object DataSource)
    {
        // Required for Windows Form Designer support
        InitializeComponent();

        // Must follow InitializeComponent, which first binds the source to the designer's own
        // DSProduct instance; assigning earlier would be overwritten.
        bindingSourceProduct.DataSource = DataSource;
    }


	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
    protected override void Dispose( bool disposing )
    {
        // The designer container is released only on explicit disposal, not when called from a
        // finalizer.
        if( disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }
#endregion
#region Public Methods

    /// <summary>
    /// Each range row is first unhidden, so a range whose filter was cleared since the last call
    /// reappears. It is then hidden if the helper reports its id filtered.
    /// </summary>
    public void FilterData()
    {
         foreach (Infragistics.Win.UltraWinGrid.UltraGridRow aRow in ultraGridProducts.Rows)
        {
            aRow.Hidden = false;
            if (classHelperFunctions.GetProductRangeIsFiltered((string)aRow.Cells["ProductRangeId"].Value))
            {
                aRow.Hidden = true;
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow aTypeRow in aRow.ChildBands["ProductRange_ProductType"].Rows)
                {
                    if (aTypeRow.ChildBands["ProductType_Product"].Rows.Count > 0)
                    {
                        // The product band is shared by all type rows, so this ascending
                        // DelayNominal sort applies grid-wide. Rows[0] is used only to reach the
                        // band, which is why an empty type is skipped.
                        aTypeRow.ChildBands["ProductType_Product"].Rows[0].Band.SortedColumns.Add("DelayNominal", false);
                    }
                }
        }
        // Repaints the grid and then the window so hidden rows and the new sort show at once.
        ultraGridProducts.Refresh();
        this.Refresh();
    }

    /// <summary>
    /// Only the first selected row is read; the grid allows one selected row. With no selection the
    /// caller's values are left as they were. Otherwise all three are reset and filled by band: a
    /// range row sets one id, a type row two, a product row three. A row from any other band leaves
    /// all three empty.
    /// </summary>
    public void SaveData(ref string rangeId, ref string typeId, ref string productId)
    {
        //	Save details for info after draw
        int nSelectedRows = ultraGridProducts.Selected.Rows.Count;
        if (nSelectedRows > 0)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow aRow = ultraGridProducts.Selected.Rows[0];
            rangeId = "";
            typeId = "";
            productId = "";
            if (aRow.Band.Key == "ProductRange")
            {
                rangeId = (string)aRow.Cells["ProductRangeId"].Value;
            }
            else if (aRow.Band.Key == "ProductRange_ProductType")
            {
                rangeId = (string)aRow.Cells["ProductRangeId"].Value;
                typeId = (string)aRow.Cells["ProductTypeId"].Value;
            }
            else
                if (aRow.Band.Key == "ProductType_Product")
            {
                rangeId = (string)aRow.Cells["ProductRangeId"].Value;
                typeId = (string)aRow.Cells["ProductTypeId"].Value;
                productId = (string)aRow.Cells["ProductId"].Value;
            }
        }
    }

    /// <summary>
    /// Descends level by level, and an empty id stops the descent at that level. For example
    /// rangeId "R", typeId "T", productid "" selects type T under range R, expands it and its
    /// ancestors, and scrolls it into view.
    /// </summary>
    public void RestoreData(string rangeId, string typeId, string productid)
    {
        for (int n = 0; n < ultraGridProducts.Selected.Rows.Count; n++)
        {
            ultraGridProducts.Selected.Rows[n].Selected = false;
        }
    
        // Stays false when any non-empty id fails to match, including a product id missing under a
        // matched type, which triggers the fallback below.
        bool bOK = false;
        // Product Range loop
        if (rangeId != string.Empty)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow aRow in ultraGridProducts.Rows)
            {
                if ((string)aRow.Cells["ProductRangeId"].Value == rangeId)
                {
                    // Product Type loop
                    if (typeId != string.Empty)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow aRowType in aRow.ChildBands["ProductRange_ProductType"].Rows)
                        {
                            if ((string)aRowType.Cells["ProductTypeId"].Value == typeId)
                            {
                                // Product  loop
                                if (productid != string.Empty)
                                {
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow aRowProduct in aRowType.ChildBands["ProductType_Product"].Rows)
                                    {
                                        if ((string)aRowProduct.Cells["ProductId"].Value == productid)
                                        {
                                            aRowProduct.Selected = true;
                                            ultraGridProducts.ActiveRow = aRowProduct;
                                            aRowProduct.ExpandAncestors();
                                            ultraGridProducts.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(aRowProduct);
                                            bOK = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    aRowType.Selected = true;
                                    ultraGridProducts.ActiveRow = aRowType;
                                    aRowType.ExpandAncestors();
                                    aRowType.ExpandAll(); 
                                    ultraGridProducts.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(aRowType);
                                    bOK = true;
                                }
                                // Only the first type with a matching id is examined, whether or
                                // not its product was found.
                                break;
                            }
                        }

                    }
                    else
                    {
                        aRow.Selected = true;
                        ultraGridProducts.ActiveRow = aRow;
                        aRow.ExpandAll();
                        ultraGridProducts.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(aRow);
                        bOK = true;
                    }
                    // Only the first range with a matching id is examined.
                    break;
                }
            }
 
        }
        // On failure the first range row is selected and expanded; an empty grid is left with
        // nothing selected.
        if (!(bOK))
        {
            if (ultraGridProducts.Rows.Count > 0)
            {
                ultraGridProducts.Rows[0].Selected = true;
                ultraGridProducts.ActiveRow = ultraGridProducts.Rows[0];
                ultraGridProducts.Rows[0].ExpandAll();
            }
        }
        // The hidden state and product sort are reapplied after every restore.
        FilterData();
    } 
#endregion
#region Event Handlers

    private void formProductSelectionWindow_VisibleChanged(object sender, System.EventArgs e)
    {

        // update menus for the window
        Menus.BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(Commands.eCommand.CommandViewHideProductSelection, !(this.IsHidden));
    }
    private void ultraGridProducts_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (ultraGridProducts.Selected.Rows.Count > 0)
        {
            Infragistics.Win.UltraWinGrid.UltraGridRow aRow = ultraGridProducts.Selected.Rows[0];
            // Only product rows start a drag; selecting and dragging a range or type row does
            // nothing.
            if (aRow.Band.Key == "ProductType_Product")
            {
                ProductDataDragDrop dd = new ProductDataDragDrop();
                dd.DropOrigin = ProductDataDragDrop.DropOriginType.ProductSelection;
                dd.ProductRangeId = (string)aRow.Cells["ProductRangeId"].Value;
                dd.ProductTypeId = (string)aRow.Cells["ProductTypeId"].Value;
                dd.ProductId = (string)aRow.Cells["ProductId"].Value;
                ultraGridProducts.DoDragDrop(dd, DragDropEffects.Link);
            }
        }
	}

    private void formProductSelectionWindow_EnabledChanged(object sender, System.EventArgs e)
    {
	    // Keeps the grid's enabled state the same as the window's.
	    ultraGridProducts.Enabled = this.Enabled;
    }

    private void ultraGridProducts_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
    {
        // Reacts only to row selection changes, ignoring cell or column selection events.
        if (e.Type == typeof(Infragistics.Win.UltraWinGrid.UltraGridRow))
        {
            if (ultraGridProducts.Selected.Rows.Count > 0)
            {
                string rangeId = "";
                string typeId = "";
                string productId = "";

                SaveData(ref rangeId, ref typeId, ref productId);

                GlobalSettingsManager.GlobalSettings.LastProductRangeIdSelected = rangeId;
                GlobalSettingsManager.GlobalSettings.LastProductTypeIdSelected = typeId;
                GlobalSettingsManager.GlobalSettings.LastProductIdSelected= productId;

                // The document-level copy is written only when the main form has an active MDI
                // child; otherwise only the global settings change.
                if (BLASTPlanSystem.Menus.BLASTPlanMenuController.MainForm.ActiveMdiChild != null)
                {
                    ActiveDocumentSettings.DocumentSettings.LastProductRangeIdSelected = rangeId;
                    ActiveDocumentSettings.DocumentSettings.LastProductTypeIdSelected = typeId;
                    ActiveDocumentSettings.DocumentSettings.LastProductIdSelected = productId;
                }
            }
        }
    }
#endregion
#region Component Designer generated code

    /// <summary>
    /// Builds six bands whose keys ("ProductRange", "ProductRange_ProductType",
    /// "ProductType_Product" and three length bands that are kept hidden) must match the strings
    /// used by the methods above. It also makes the grid read-only, limits selection to one row and
    /// sets ExtendedAutoDrag, which lets SelectionDrag fire. Finally it wires the event handlers.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formProductSelectionWindow));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductRange", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeName");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFixed");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRange_ProductType");
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductRange_ProductType", 0);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeName");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HasLengths");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsUniDirectional");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("HasLengthAndQuantity");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductType_ProductTypeLengths");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductType_Product");
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductType_ProductTypeLengths", 1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthUnits");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeLengths_ProductLengthEnabled");
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductTypeLengths_ProductLengthEnabled", 2);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InStock");
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProductType_Product", 1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductName");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayNominal");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayMean");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DelayStandardDeviation");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsSurfaceOnly");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ArrowStyle");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CentreLineStyle");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShowProductId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourR");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourG");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColourB");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductColour");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourR");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourG");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColourB");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTextColour");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Product_ProductLengthEnabled");
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Product_ProductLengthEnabled", 4);
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductRangeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductTypeId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProductId");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
        Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InStock");
        Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        this.dsProduct = new BLASTPlanSystem.Datasets.DSProduct();
        this.bindingSourceProduct = new System.Windows.Forms.BindingSource(this.components);
        this.ultraGridProducts = new Infragistics.Win.UltraWinGrid.UltraGrid();
        ((System.ComponentModel.ISupportInitialize)(this.dsProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProduct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridProducts)).BeginInit();
        this.SuspendLayout();
        // 
        // dsProduct
        // 
        this.dsProduct.DataSetName = "DSProduct";
        this.dsProduct.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        // 
        // bindingSourceProduct
        // 
        this.bindingSourceProduct.DataSource = this.dsProduct;
        this.bindingSourceProduct.Position = 0;
        // 
        // ultraGridProducts
        // 
        this.ultraGridProducts.DataMember = null;
        this.ultraGridProducts.DataSource = this.bindingSourceProduct;
        appearance1.BackColor = System.Drawing.SystemColors.Window;
        appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        resources.ApplyResources(appearance1.FontData, "appearance34.FontData");
        resources.ApplyResources(appearance1, "appearance34");
        appearance1.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Appearance = appearance1;
        ultraGridBand1.ColHeadersVisible = false;
        ultraGridColumn1.Header.VisiblePosition = 0;
        ultraGridColumn1.Width = 90;
        ultraGridColumn2.Header.VisiblePosition = 1;
        ultraGridColumn2.Width = 230;
        ultraGridColumn5.Header.VisiblePosition = 2;
        ultraGridColumn5.Hidden = true;
        ultraGridColumn8.Header.VisiblePosition = 3;
        ultraGridBand1.Columns.AddRange(new object [] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn5,
            ultraGridColumn8});
        resources.ApplyResources(appearance2.FontData, "appearance1.FontData");
        appearance2.ForceApplyResources = "FontData";
        ultraGridBand1.Override.CellAppearance = appearance2;
        ultraGridBand2.ColHeadersVisible = false;
        ultraGridColumn10.Header.Enabled = false;
        ultraGridColumn10.Header.VisiblePosition = 0;
        ultraGridColumn10.Hidden = true;
        ultraGridColumn12.Header.Enabled = false;
        ultraGridColumn12.Header.VisiblePosition = 1;
        ultraGridColumn12.Width = 71;
        ultraGridColumn13.Header.Enabled = false;
        ultraGridColumn13.Header.VisiblePosition = 2;
        ultraGridColumn13.Width = 230;
        ultraGridColumn16.Header.Enabled = false;
        ultraGridColumn16.Header.VisiblePosition = 3;
        ultraGridColumn16.Hidden = true;
        ultraGridColumn17.Header.Enabled = false;
        ultraGridColumn17.Header.VisiblePosition = 4;
        ultraGridColumn17.Hidden = true;
        ultraGridColumn18.Header.VisiblePosition = 5;
        ultraGridColumn18.Hidden = true;
        ultraGridColumn19.Header.VisiblePosition = 6;
        ultraGridColumn20.Header.VisiblePosition = 7;
        ultraGridBand2.Columns.AddRange(new object [] {
            ultraGridColumn10,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
        resources.ApplyResources(appearance3.FontData, "appearance2.FontData");
        appearance3.ForceApplyResources = "FontData";
        ultraGridBand2.Override.CellAppearance = appearance3;
        ultraGridColumn22.Header.VisiblePosition = 0;
        ultraGridColumn23.Header.VisiblePosition = 1;
        ultraGridColumn24.Header.VisiblePosition = 2;
        ultraGridColumn26.Header.VisiblePosition = 3;
        ultraGridColumn27.Header.VisiblePosition = 4;
        ultraGridBand3.Columns.AddRange(new object [] {
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn26,
            ultraGridColumn27});
        ultraGridBand3.Hidden = true;
        ultraGridColumn29.Header.VisiblePosition = 0;
        ultraGridColumn30.Header.VisiblePosition = 1;
        ultraGridColumn31.Header.VisiblePosition = 2;
        ultraGridColumn32.Header.VisiblePosition = 3;
        ultraGridColumn33.Header.VisiblePosition = 4;
        ultraGridBand4.Columns.AddRange(new object [] {
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33});
        ultraGridBand4.Hidden = true;
        ultraGridBand5.ColHeadersVisible = false;
        ultraGridColumn35.Header.VisiblePosition = 0;
        ultraGridColumn35.Hidden = true;
        ultraGridColumn36.Header.VisiblePosition = 1;
        ultraGridColumn36.Hidden = true;
        ultraGridColumn37.Header.VisiblePosition = 2;
        ultraGridColumn37.Width = 52;
        ultraGridColumn38.Header.VisiblePosition = 3;
        ultraGridColumn38.Width = 230;
        resources.ApplyResources(ultraGridColumn39.Header, "ultraGridColumn27.Header");
        ultraGridColumn39.Header.VisiblePosition = 4;
        ultraGridColumn39.ForceApplyResources = "Header";
        ultraGridColumn40.Header.VisiblePosition = 5;
        ultraGridColumn40.Hidden = true;
        ultraGridColumn41.Header.VisiblePosition = 6;
        ultraGridColumn41.Hidden = true;
        ultraGridColumn42.Header.VisiblePosition = 8;
        ultraGridColumn42.Hidden = true;
        ultraGridColumn43.Header.VisiblePosition = 9;
        ultraGridColumn43.Hidden = true;
        ultraGridColumn44.Header.VisiblePosition = 10;
        ultraGridColumn44.Hidden = true;
        ultraGridColumn45.Header.VisiblePosition = 11;
        ultraGridColumn45.Hidden = true;
        ultraGridColumn46.Header.VisiblePosition = 12;
        ultraGridColumn46.Hidden = true;
        ultraGridColumn47.Header.VisiblePosition = 13;
        ultraGridColumn47.Hidden = true;
        ultraGridColumn48.Header.VisiblePosition = 14;
        ultraGridColumn48.Hidden = true;
        ultraGridColumn49.Header.VisiblePosition = 7;
        ultraGridColumn49.Hidden = true;
        ultraGridColumn50.Header.VisiblePosition = 15;
        ultraGridColumn50.Hidden = true;
        ultraGridColumn51.Header.VisiblePosition = 16;
        ultraGridColumn51.Hidden = true;
        ultraGridColumn52.Header.VisiblePosition = 17;
        ultraGridColumn52.Hidden = true;
        ultraGridColumn53.Header.VisiblePosition = 18;
        ultraGridColumn53.Hidden = true;
        ultraGridColumn54.Header.VisiblePosition = 19;
        ultraGridBand5.Columns.AddRange(new object [] {
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54});
        resources.ApplyResources(appearance4.FontData, "appearance3.FontData");
        appearance4.ForceApplyResources = "FontData";
        ultraGridBand5.Override.CellAppearance = appearance4;
        ultraGridColumn56.Header.VisiblePosition = 0;
        ultraGridColumn57.Header.VisiblePosition = 1;
        ultraGridColumn58.Header.VisiblePosition = 2;
        ultraGridColumn59.Header.VisiblePosition = 3;
        ultraGridColumn60.Header.VisiblePosition = 4;
        ultraGridBand6.Columns.AddRange(new object [] {
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60});
        ultraGridBand6.Hidden = true;
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
        this.ultraGridProducts.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
        this.ultraGridProducts.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridProducts.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
        appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        appearance5.BorderColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(appearance5.FontData, "appearance38.FontData");
        resources.ApplyResources(appearance5, "appearance38");
        appearance5.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.GroupByBox.Appearance = appearance5;
        appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
        resources.ApplyResources(appearance6.FontData, "appearance39.FontData");
        resources.ApplyResources(appearance6, "appearance39");
        appearance6.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
        this.ultraGridProducts.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ultraGridProducts.DisplayLayout.GroupByBox.Hidden = true;
        appearance7.BackColor = System.Drawing.SystemColors.ControlLightLight;
        appearance7.BackColor2 = System.Drawing.SystemColors.Control;
        appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
        resources.ApplyResources(appearance7.FontData, "appearance40.FontData");
        resources.ApplyResources(appearance7, "appearance40");
        appearance7.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
        this.ultraGridProducts.DisplayLayout.MaxColScrollRegions = 1;
        this.ultraGridProducts.DisplayLayout.MaxRowScrollRegions = 1;
        appearance8.BackColor = System.Drawing.SystemColors.Window;
        appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
        resources.ApplyResources(appearance8.FontData, "appearance41.FontData");
        resources.ApplyResources(appearance8, "appearance41");
        appearance8.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.ActiveCellAppearance = appearance8;
        appearance9.BackColor = System.Drawing.SystemColors.Highlight;
        appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
        resources.ApplyResources(appearance9.FontData, "appearance42.FontData");
        resources.ApplyResources(appearance9, "appearance42");
        appearance9.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.ActiveRowAppearance = appearance9;
        this.ultraGridProducts.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
        this.ultraGridProducts.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
        this.ultraGridProducts.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
        this.ultraGridProducts.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridProducts.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
        this.ultraGridProducts.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
        this.ultraGridProducts.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
        this.ultraGridProducts.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridProducts.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ultraGridProducts.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        appearance10.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(appearance10.FontData, "appearance43.FontData");
        resources.ApplyResources(appearance10, "appearance43");
        appearance10.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.CardAreaAppearance = appearance10;
        appearance11.BorderColor = System.Drawing.Color.Silver;
        appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        resources.ApplyResources(appearance11.FontData, "appearance44.FontData");
        resources.ApplyResources(appearance11, "appearance44");
        appearance11.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.CellAppearance = appearance11;
        this.ultraGridProducts.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
        this.ultraGridProducts.DisplayLayout.Override.CellPadding = 0;
        appearance12.BackColor = System.Drawing.SystemColors.Control;
        appearance12.BackColor2 = System.Drawing.SystemColors.ControlDark;
        appearance12.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        appearance12.BorderColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(appearance12.FontData, "appearance45.FontData");
        resources.ApplyResources(appearance12, "appearance45");
        appearance12.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.GroupByRowAppearance = appearance12;
        resources.ApplyResources(appearance13, "appearance46");
        resources.ApplyResources(appearance13.FontData, "appearance46.FontData");
        appearance13.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.HeaderAppearance = appearance13;
        this.ultraGridProducts.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ultraGridProducts.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
        this.ultraGridProducts.DisplayLayout.Override.MaxSelectedRows = 1;
        appearance14.BackColor = System.Drawing.SystemColors.Window;
        appearance14.BorderColor = System.Drawing.Color.Silver;
        resources.ApplyResources(appearance14.FontData, "appearance47.FontData");
        resources.ApplyResources(appearance14, "appearance47");
        appearance14.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.RowAppearance = appearance14;
        this.ultraGridProducts.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ultraGridProducts.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
        this.ultraGridProducts.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.ultraGridProducts.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
        this.ultraGridProducts.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
        this.ultraGridProducts.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
        appearance15.BackColor = System.Drawing.SystemColors.ControlLight;
        resources.ApplyResources(appearance15.FontData, "appearance48.FontData");
        resources.ApplyResources(appearance15, "appearance48");
        appearance15.ForceApplyResources = "FontData|";
        this.ultraGridProducts.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
        this.ultraGridProducts.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ultraGridProducts.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        resources.ApplyResources(this.ultraGridProducts, "ultraGridProducts");
        this.ultraGridProducts.Name = "ultraGridProducts";
        this.ultraGridProducts.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridProducts_AfterSelectChange);
        this.ultraGridProducts.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ultraGridProducts_SelectionDrag);
        // 
        // formProductSelectionWindow
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.ultraGridProducts);
        this.DockAreas = BLASTPlanControls.Docking.DockAreas.Float | BLASTPlanControls.Docking.DockAreas.DockLeft;
        this.HideOnClose = true;
        this.Name = "formProductSelectionWindow";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.TabText = "Product Selection";
        this.TopMost = true;
        this.EnabledChanged += new System.EventHandler(this.formProductSelectionWindow_EnabledChanged);
        this.VisibleChanged += new System.EventHandler(this.formProductSelectionWindow_VisibleChanged);
        ((System.ComponentModel.ISupportInitialize)(this.dsProduct)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProduct)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGridProducts)).EndInit();
        this.ResumeLayout(false);

    }
#endregion
}
}
