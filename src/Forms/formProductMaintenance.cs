/*
 * Lets the user edit the custom product data (ranges, product types, type lengths and products) in
 * a hierarchical grid, working on a private copy of GlobalDataSets.CustomProductData. The copy
 * goes back to the global set, is saved and reloaded only when OK is clicked, so Cancel or closing
 * the form leaves the global data untouched. The constructor fills the length-unit lookup, binds
 * the grid to the copy and hooks DataTable deletion handlers that delete child rows before their
 * parents. Grid events then enforce edit rules and keep each product's Color values and their
 * R/G/B byte columns in step. Export writes the copy to XML, and import reads XML back by either
 * replacing the copy or merging into it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Win.UltraWinGrid;

using BLASTPlanSystem.Datasets;

using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    public partial class formProductMaintenance : Form
    {
        public formProductMaintenance()
        {
            InitializeComponent();
            if(GlobalSettingsManager.GlobalSettings.IsTeldaRia)
                pictureBox2.Image = BLASTPlanSystem.Properties.Resources.blastPlan_150w_DB;
            
            // Every later edit, import and clear acts on this copy; buttonOK_Click is the only
            // place that writes it back to the global set.
            mProdData = (DSProduct)GlobalDataSets.CustomProductData.Copy();

            // The lookup table has LengthType as its primary key with a unique constraint, so
            // adding a second row with the same value would throw. The two rows map 0 to Metres
            // and 1 to Feet, and the LengthUnits drop-down shows the name while storing the
            // number.
            DataRow drLengthUnits = dataSetLengthType.Tables["LengthType"].NewRow();
            drLengthUnits[dataSetLengthType.Tables["LengthType"].Columns[0].ColumnName] = 0;
            drLengthUnits[dataSetLengthType.Tables["LengthType"].Columns[1].ColumnName] = "Metres";
            dataSetLengthType.Tables["LengthType"].Rows.Add(drLengthUnits);

            drLengthUnits = dataSetLengthType.Tables["LengthType"].NewRow();
            drLengthUnits[dataSetLengthType.Tables["LengthType"].Columns[0].ColumnName] = 1;
            drLengthUnits[dataSetLengthType.Tables["LengthType"].Columns[1].ColumnName] = "Feet";
            dataSetLengthType.Tables["LengthType"].Rows.Add(drLengthUnits);

            // This replaces the designer's binding to dsProduct, so the grid shows and edits the
            // working copy and not the empty designer dataset.
            bindingSourceProduct.DataSource = mProdData;

            // These handlers are attached to mProdData's tables, so they also fire for deletions
            // made by the handlers themselves. For example, deleting a ProductRange row goes on to
            // delete its ProductType rows, which raises ProductType_RowDeleting for each of them.
            mProdData.ProductRange.TableNewRow += new DataTableNewRowEventHandler(ProductRange_TableNewRow);
            mProdData.ProductRange.RowDeleting += new DataRowChangeEventHandler(ProductRange_RowDeleting);
            mProdData.ProductType.RowDeleting += new DataRowChangeEventHandler(ProductType_RowDeleting);
            mProdData.Product.RowDeleting += new DataRowChangeEventHandler(Product_RowDeleting);
            mProdData.ProductTypeLengths.RowDeleting += new DataRowChangeEventHandler(ProductTypeLengths_RowDeleting);
        }

        #region Event Handlers
        private void ProductRange_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DSProduct.ProductRangeRow prRow = (DSProduct.ProductRangeRow)e.Row;
            // Any range created through the table's NewRow is marked as not fixed, so ranges added
            // on this form count as custom.
            prRow.IsFixed = false;
        }

        private void ProductRange_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Deletes bottom-up for every product type in the range. For each product it deletes
            // the product's ProductLengthEnabled rows and then the product. Next it deletes the
            // ProductLengthEnabled rows of each type length and then the length. The type row is
            // deleted last.
            DataRow[] drProdTypeRows = e.Row.GetChildRows("ProductRange_ProductType");

            //We now have all product type rows in the product range being deleted at hand
            foreach (DataRow dr in drProdTypeRows)
            {
                //Get the product in the product type that is being deleted
                DataRow[] drProductRows = dr.GetChildRows("ProductType_Product");

                foreach (DataRow drProduct in drProductRows)
                {
                    //In the Product row, get the ProductLengthsEnabled rows
                    DataRow[] drProductLengthEnabledRows = drProduct.GetChildRows("Product_ProductLengthEnabled");
                    
                    foreach (DataRow drPLED in drProductLengthEnabledRows)
                        drPLED.Delete();

                    drProduct.Delete();
                }

                DataRow[] drProdTypeLengths = dr.GetChildRows("ProductType_ProductTypeLengths");

                foreach (DataRow drTypeLengths in drProdTypeLengths)
                {
                    //In the ProductTypeLengths row, get the ProductLengthsEnabled rows
                    DataRow[] drTypeLengthEnabledRows = drTypeLengths.GetChildRows("ProductTypeLengths_ProductLengthEnabled");
                    
                    foreach (DataRow drPLED in drTypeLengthEnabledRows)
                        drPLED.Delete();
                    
                    drTypeLengths.Delete();
                }

                dr.Delete();
            }
        }

        private void ProductType_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Same bottom-up order as the range handler, starting one level lower: products and
            // their enabled-length rows first, then type lengths and their enabled-length rows.
            DataRow[] drProductRows = e.Row.GetChildRows("ProductType_Product");

            foreach (DataRow drProduct in drProductRows)
            {
                //In the Product row, get the ProductLengthsEnabled rows
                DataRow[] drProductLengthEnabledRows = drProduct.GetChildRows("Product_ProductLengthEnabled");
                
                foreach (DataRow drTPLED in drProductLengthEnabledRows)
                    drTPLED.Delete();

                drProduct.Delete();
            }

            DataRow[] drProdTypeLengths = e.Row.GetChildRows("ProductType_ProductTypeLengths");

            foreach (DataRow drTypeLengths in drProdTypeLengths)
            {
                //In the ProductTypeLengths row, get the ProductLengthsEnabled rows
                DataRow[] drTypeLengthEnabledRows = drTypeLengths.GetChildRows("ProductTypeLengths_ProductLengthEnabled");
                
                foreach (DataRow drTPLED in drTypeLengthEnabledRows)
                    drTPLED.Delete();

                drTypeLengths.Delete();
            }
        }

        private void Product_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            //In the Product row, get the ProductLengthsEnabled rows
            DataRow[] drProductLengthEnabledRows = e.Row.GetChildRows("Product_ProductLengthEnabled");

            foreach (DataRow drPLED in drProductLengthEnabledRows)
                drPLED.Delete();
        }

        private void ProductTypeLengths_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            //In the ProductTypeLengths row, get the ProductLengthsEnabled rows
            DataRow[] drTypeLengthEnabledRows = e.Row.GetChildRows("ProductTypeLengths_ProductLengthEnabled");

            foreach (DataRow drTPLED in drTypeLengthEnabledRows)
                drTPLED.Delete();
        }

        private void ultraGridProducts_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // A custom range may not reuse an ID that already exists in the default fixed product
            // data. When the ID is found, the row update is cancelled and the grid keeps the edit
            // pending.
            if(e.Row.Band.Key == "ProductRange")
            {
                //Check that the new product range ID hasn't been used already
                DataRow drProdRange = GlobalDataSets.DefaultFixedProductData.ProductRange.FindByProductRangeId(
                    (string)e.Row.Cells["ProductRangeId"].Value);
                if(drProdRange != null)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, Properties.Resources.frmProdMaintProdRangeIdInUseMsg,
                        Properties.Resources.frmProdMaintProdRangeIdInUseCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            // Colours are copied only for updates that have not been cancelled. The import path
            // rebuilds the Color columns from these byte columns, so the bytes must be updated
            // each time a colour changes.
            if (!e.Cancel)
            {
                if (e.Row.Band.Key == "ProductType_Product")
                {
                    try
                    {
                        //Store colours in RGB columns
                        e.Row.Cells["ProductColourR"].Value = ((Color)e.Row.Cells["ProductColour"].Value).R;
                        e.Row.Cells["ProductColourG"].Value = ((Color)e.Row.Cells["ProductColour"].Value).G;
                        e.Row.Cells["ProductColourB"].Value = ((Color)e.Row.Cells["ProductColour"].Value).B;

                        e.Row.Cells["ProductTextColourR"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).R;
                        e.Row.Cells["ProductTextColourG"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).G;
                        e.Row.Cells["ProductTextColourB"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).B;
                    }
                    catch { }
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Copying again keeps the global set separate from mProdData. The form's
            // DialogResult.OK button closes the dialog after this handler runs.
            GlobalDataSets.CustomProductData = (DSProduct)mProdData.Copy();
            GlobalDataSets.SaveCustomProductData();
            GlobalDataSets.ReloadProductData();
        }

        private void ultraGridProducts_AfterRowInsert(object sender, RowEventArgs e)
        {
            if (e.Row.Band.Key == "ProductType_Product")
            {
                //When a row is inserted in the product level, set the colours to white background and black text
                e.Row.Cells["ProductColour"].Value = Color.White;
                // New products start with a white background and black text. Writing the bytes at
                // once gives 255,255,255 for the background and 0,0,0 for the text, so a new row
                // has valid RGB values even if it is never edited.
                e.Row.Cells["ProductTextColour"].Value = Color.Black;

                e.Row.Cells["ProductColourR"].Value = ((Color)e.Row.Cells["ProductColour"].Value).R;
                e.Row.Cells["ProductColourG"].Value = ((Color)e.Row.Cells["ProductColour"].Value).G;
                e.Row.Cells["ProductColourB"].Value = ((Color)e.Row.Cells["ProductColour"].Value).B;

                e.Row.Cells["ProductTextColourR"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).R;
                e.Row.Cells["ProductTextColourG"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).G;
                e.Row.Cells["ProductTextColourB"].Value = ((Color)e.Row.Cells["ProductTextColour"].Value).B;
            }
        }

        private void buttonExportProducts_Click(object sender, EventArgs e)
        {
            // The file includes the schema, which is what the import's XmlReadMode.ReadSchema
            // expects.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                mProdData.WriteXml(saveFileDialog.FileName, XmlWriteMode.WriteSchema);
        }

        private void buttonImportProducts_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //Read the product file into a temp dataset
                    DSProduct tempData = new DSProduct();
                    // The file is read into a throwaway dataset first, so an unreadable file fails
                    // here and jumps to the catch before mProdData is cleared or merged.
                    tempData.ReadXml(openFileDialog.FileName, XmlReadMode.ReadSchema);
                    DialogResult importRes = MessageBox.Show(this, Properties.Resources.frmProdMaintImpProdClearDataMsg,
                        Properties.Resources.frmProdMaintImpProdClearDataCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    // Yes replaces the working data with the file's contents. No merges the file
                    // into the current data. Cancel changes no rows, but the colour rebuild below
                    // still runs.
                    if (importRes == DialogResult.Yes)
                    {
                        //Clear the existing data before reloading
                        tempData.Dispose();
                        mProdData.Clear();

                        //Reload from file, which automatically adds it to the current dataset
                        mProdData.ReadXml(openFileDialog.FileName, XmlReadMode.ReadSchema);
                    }
                    else if (importRes == DialogResult.No)
                    {
                        //This is necessary to add data keeping all parent-child relationships intact
                        foreach(DataTable dt in mProdData.Tables)
                            mProdData.Tables[dt.TableName].Load(new DataTableReader(tempData.Tables[dt.TableName]), LoadOption.OverwriteChanges);
                    }

                    //Update the colour fields for each product
                    foreach (DSProduct.ProductRow prodRow in mProdData.Product)
                    {
                        // Rebuilds each Color from its stored bytes; for example, R=255, G=0, B=0
                        // gives red. Values outside 0 to 255 make FromArgb throw, and the catch
                        // below reports that as a file error.
                        prodRow.ProductColour = Color.FromArgb(prodRow.ProductColourR,
                            prodRow.ProductColourG, prodRow.ProductColourB);
                        prodRow.ProductTextColour = Color.FromArgb(prodRow.ProductTextColourR,
                            prodRow.ProductTextColourG, prodRow.ProductTextColourB);
                    }
                }
                catch
                {
                    // Any failure while reading, merging or rebuilding colours ends here, and the
                    // user sees a single import-error message.
                    MessageBox.Show(this, Properties.Resources.frmProdMaintImpFileErrorMsg,
                        Properties.Resources.frmProdMaintImpFileErrorCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private void ultraGridProducts_BeforeRowInsert(object sender, BeforeRowInsertEventArgs e)
        {
            //Check if child row being added at ProductType -> ProductTypeLengths level
            if (e.ParentRow != null)
            {
                if (e.ParentRow.Band.Key == "ProductRange_ProductType")
                {
                    // A length row can only be added under a product type whose HasLengths box is
                    // ticked. Together with BeforeCellUpdate, this stops the grid from creating a
                    // type that has lengths while HasLengths is false.
                    if (e.Band.Key == "ProductType_ProductTypeLengths")
                    {
                        //Cancel if the lengths are not enabled in this row
                        if (!(bool)e.ParentRow.Cells["HasLengths"].Value)
                            e.Cancel = true;
                    }
                }
            }
        }

        private void ultraGridProducts_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            //Check if the "HasLengths" field is being changed while there are already
            //child rows
            if (e.Cell.Row.Band.Key == "ProductRange_ProductType")
            {
                if (e.Cell.Column.Key == "HasLengths")
                {
                    // Turning HasLengths on is always allowed. Turning it off is refused while the
                    // type still has at least one length row, so the user must delete the lengths
                    // first.
                    if (!(bool)e.NewValue)
                    {
                        if (e.Cell.Row.ChildBands["ProductType_ProductTypeLengths"].Rows.Count > 0)
                        {
                            MessageBox.Show(Properties.Resources.frmProdMaintCellChangeCannotAlterHasLengths);
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        #endregion

        private void buttonClearCustom_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                Properties.Resources.frmProdMaintClearAllCustomMsg,
                Properties.Resources.frmProdMaintClearAllCustomCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Clears every table of the working copy only. Nothing reaches the global data or
                // the saved file unless OK is clicked afterwards.
                mProdData.Clear();
            }
        }
    }
}
