/*
 * Copies the product catalogue rows a drawing actually uses into the document, and on load merges
 * any of those rows missing from the global catalogue back into the application's custom product
 * data. Saving walks the active layout's holes and hole ties and gathers their distinct product
 * rows. It copies each row, with its parent range, type and length rows, from
 * GlobalDataSets.ProductData into a fresh DSProduct, and stores that dataset as XML with schema in
 * bpDocumentSettings.UsedProductsXML. Restoring reads that XML back and loads every row not found
 * in GlobalDataSets.ProductData into GlobalDataSets.CustomProductData. Only if something was added
 * does it reload the product data and refresh every hole and tie before redrawing.
 */
using System.IO;
using System.Text;
using System.Data;
using System.Xml;
using System.Collections.Generic;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Datasets
{
    /// <summary>
    /// Stateless helper; both methods take the document and its settings object and act on the
    /// global product datasets, sharing nothing but the UsedProductsXML string.
    /// </summary>
    public static class DocumentProductUsedData
    {

        #region Save Implementation
        public static void SaveProductUsedData(vdDocument doc, bpDocumentSettings docSettings)
        {
            // Distinct list of catalogue rows referenced by the drawing; Contains compares row
            // object references, so a catalogue row used by many holes is stored once.
            List<DSProduct.ProductRow> UsedProductRows = new List<DSProduct.ProductRow>();

            // first add a ref to each product actually being used
            foreach (vdFigure fig in doc.ActiveLayOut.Entities)
            {
                // Deleted figures are skipped, so products used only by erased holes or ties are
                // not written.
                if (!fig.Deleted)
                {

                    if (fig is bpHole)
                    {

                        if ((fig as bpHole).ProductData.ProductRow != null)
                        {
                            if (!UsedProductRows.Contains((fig as bpHole).ProductData.ProductRow))
                            {
                                UsedProductRows.Add((fig as bpHole).ProductData.ProductRow);
                            }
                            // Detonator array products are collected only when the licence flag is
                            // on, and only for holes whose main product row is set.
                            if (Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                            {
                                foreach(bpVdProductData itm in (fig as bpHole).DetonatorArrayProductDataList)
                                {
                                    if (!UsedProductRows.Contains(itm.ProductRow))
                                    {
                                        UsedProductRows.Add(itm.ProductRow);
                                    }
                                }
                            }
                        }
                        
                    }

                    if (fig is bpHoleTie)
                    {

                        if ((fig as bpHoleTie).ProductData.ProductRow != null)
                        {
                            if (!UsedProductRows.Contains((fig as bpHoleTie).ProductData.ProductRow))
                            {
                                UsedProductRows.Add((fig as bpHoleTie).ProductData.ProductRow);
                            }
                        }
                        else
                        { 
                            // problem this should not happen!!!! but need to flag it
                            // because there is snot a good workaround..... havea  patch to allow hole tie to continue...
                            if (docSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                            {
                                System.Windows.Forms.MessageBox.Show(
                                   "Hole Tie Product Row Not Set on Document Save!!!! : " +
                                   (fig as bpHoleTie).ProductData.ProductRangeId + " " +
                                   (fig as bpHoleTie).ProductData.ProductTypeId + " " +
                                   (fig as bpHoleTie).ProductData.ProductId,
                                   "Hole Tie Product Row Not Set",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error
                                   );
                            }
                        }
                    }
                }
            }



            // Then create a Product Dataset Object
            DSProduct ds = new DSProduct();


            // Each used product pulls in its catalogue hierarchy; if its range or type can no
            // longer be found in the global catalogue, the product is left out of the saved data
            // without any message.
            foreach (DSProduct.ProductRow pr in UsedProductRows)
            {

                // Parent Range Row
                DSProduct.ProductRangeRow range = GlobalDataSets.ProductData.ProductRange.FindByProductRangeId(pr.ProductRangeId);
                if (range != null)
                {

                    // Pareent Type Row
                    DSProduct.ProductTypeRow type = GlobalDataSets.ProductData.ProductType.FindByProductRangeIdProductTypeId(pr.ProductRangeId, pr.ProductTypeId);
                    if (type != null)
                    {
                        // Add Range
                        if (ds.ProductRange.FindByProductRangeId(range.ProductRangeId) == null)
                        {
                            // The range is loaded before its types and products so parent rows
                            // exist for the dataset's relations. LoadDataRow with the ItemArray
                            // copies values by column position, which works because both sides are
                            // DSProduct tables with the same schema. The Find check keeps a range
                            // shared by several products from being added twice.
                            ds.ProductRange.LoadDataRow(range.ItemArray, LoadOption.OverwriteChanges);
                        }

                        // Add Type
                        if (ds.ProductType.FindByProductRangeIdProductTypeId(type.ProductRangeId, type.ProductTypeId) == null)
                        {
                            ds.ProductType.LoadDataRow(type.ItemArray, LoadOption.OverwriteChanges);
                        }

                        // Add Any Fixed Length Rows
                        foreach (System.Data.DataRow lenRow in type.GetChildRows("ProductType_ProductTypeLengths"))
                        {
                            DSProduct.ProductTypeLengthsRow childLen = (DSProduct.ProductTypeLengthsRow)lenRow;
                            if (ds.ProductTypeLengths.FindByProductRangeIdProductTypeIdLength(childLen.ProductRangeId, childLen.ProductTypeId, childLen.Length) == null)
                            {
                                ds.ProductTypeLengths.LoadDataRow(childLen.ItemArray, LoadOption.OverwriteChanges);
                            }
                        }

                        // Add the PRoduct Row
                        if (ds.Product.FindByProductRangeIdProductTypeIdProductId(pr.ProductRangeId, pr.ProductTypeId, pr.ProductId) == null)
                        {
                            ds.Product.LoadDataRow(pr.ItemArray, LoadOption.OverwriteChanges);

                            // Add Any Length Enabled Rows...
                            foreach (System.Data.DataRow lenRow in pr.GetChildRows("Product_ProductLengthEnabled"))
                            {
                                DSProduct.ProductLengthEnabledRow childLen = (DSProduct.ProductLengthEnabledRow)lenRow;
                                if (ds.ProductLengthEnabled.FindByProductRangeIdProductTypeIdProductIdLength(childLen.ProductRangeId, childLen.ProductTypeId, childLen.ProductId, childLen.Length) == null)
                                {
                                    ds.ProductLengthEnabled.LoadDataRow(childLen.ItemArray, LoadOption.OverwriteChanges);
                                }
                            }

                        }
                    }
                }
            }

            // Finally Save the Dataset to the document settings customdataproperty...

            UTF8Encoding encoding = new UTF8Encoding();
            MemoryStream memStrm = new MemoryStream();

            // WriteSchema embeds the schema so RestoreProductUsedData can read it back with
            // XmlReadMode.ReadSchema; the bytes are then decoded with UTF8Encoding into the string
            // kept in the settings property.
            ds.WriteXml(memStrm, XmlWriteMode.WriteSchema);
            byte[] dataBuf = memStrm.ToArray();
            docSettings.UsedProductsXML = encoding.GetString(dataBuf);
        }

        #endregion

        #region Restore Implementation

        /// <summary>
        /// Does nothing when UsedProductsXML is null or empty.
        /// </summary>
        public static void RestoreProductUsedData(vdDocument doc, bpDocumentSettings docSettings)
        {

            // Read XML Dataset from document...
            if (docSettings.UsedProductsXML != null && docSettings.UsedProductsXML != string.Empty)
            {

                DSProduct ds = new DSProduct();
                try
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    // The string is encoded back to UTF-8 bytes to give XmlReader a stream; the
                    // Seek makes the starting position explicit.
                    MemoryStream memStrm = new MemoryStream(encoding.GetBytes(docSettings.UsedProductsXML));
                    memStrm.Seek(0, System.IO.SeekOrigin.Begin);

                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are rejected and no resolver is set, so the reader loads no external
                    // entities or documents; XML containing a DTD throws and is treated like any
                    // other unreadable XML.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(memStrm, readerSettings))
                    {
                        ds.ReadXml(xmlReader, XmlReadMode.ReadSchema);
                    }
                }
                catch
                {
                    // Any parse or schema failure discards the dataset, so an unreadable
                    // UsedProductsXML skips the restore instead of throwing to the caller.
                    ds = null;
                }

                if (ds != null)
                {
                    // So how to put new products into the cusotm data - well we will use the tags to store a list of all new rows
                    // then when loading reload the source data updating where needed.... 
                    // if we have any only at the end....

                    List<object> CustomDataRows = new List<object>();

                    // The walk follows the dataset relations from range to type to lengths and
                    // products, so each saved row is reached through its range, which the save
                    // always writes. Children are still visited when their parent already exists
                    // globally, because a known type can hold a new product.
                    foreach (DSProduct.ProductRangeRow rangeRow in ds.ProductRange.Rows)
                    {
                        // add a range row
                        if ((GlobalDataSets.ProductData.ProductRange.FindByProductRangeId(rangeRow.ProductRangeId)) == null)
                        {
                            // Only rows absent from GlobalDataSets.ProductData are loaded, and
                            // into CustomProductData rather than the main catalogue; the returned
                            // rows serve only to count changes. Example: a saved range already in
                            // the catalogue with a missing type under it adds one custom row and
                            // triggers the reload below.
                            CustomDataRows.Add(GlobalDataSets.CustomProductData.ProductRange.LoadDataRow(rangeRow.ItemArray, LoadOption.OverwriteChanges));
                        }

                        foreach (System.Data.DataRow typeRow in rangeRow.GetChildRows("ProductRange_ProductType"))
                        {
                            DSProduct.ProductTypeRow type = (DSProduct.ProductTypeRow)typeRow;
                            // add a type row
                            if ((GlobalDataSets.ProductData.ProductType.FindByProductRangeIdProductTypeId(type.ProductRangeId, type.ProductTypeId)) == null)
                            {
                                CustomDataRows.Add(GlobalDataSets.CustomProductData.ProductType.LoadDataRow(type.ItemArray, LoadOption.OverwriteChanges));
                            }

                            // add a fixed length
                            foreach (System.Data.DataRow lenRow in type.GetChildRows("ProductType_ProductTypeLengths"))
                            {
                                DSProduct.ProductTypeLengthsRow fixLen = (DSProduct.ProductTypeLengthsRow)lenRow;
                                if ((GlobalDataSets.ProductData.ProductTypeLengths.FindByProductRangeIdProductTypeIdLength(fixLen.ProductRangeId, fixLen.ProductTypeId, fixLen.Length)) == null)
                                {
                                    CustomDataRows.Add(GlobalDataSets.CustomProductData.ProductTypeLengths.LoadDataRow(fixLen.ItemArray, LoadOption.OverwriteChanges));
                                }
                            }

                            foreach (System.Data.DataRow prodRow in type.GetChildRows("ProductType_Product"))
                            {
                                DSProduct.ProductRow prod = (DSProduct.ProductRow)prodRow;
                                // add a prod row
                                if (GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(prod.ProductRangeId, prod.ProductTypeId, prod.ProductId) == null)
                                {
                                    CustomDataRows.Add(GlobalDataSets.CustomProductData.Product.LoadDataRow(prod.ItemArray, LoadOption.OverwriteChanges));
                                }

                                // add a length
                                foreach (System.Data.DataRow prodLenRow in prod.GetChildRows("Product_ProductLengthEnabled"))
                                {
                                    DSProduct.ProductLengthEnabledRow prodLen = (DSProduct.ProductLengthEnabledRow)prodLenRow;
                                    if ((GlobalDataSets.ProductData.ProductLengthEnabled.FindByProductRangeIdProductTypeIdProductIdLength(prodLen.ProductRangeId, prodLen.ProductTypeId, prodLen.ProductId, prodLen.Length)) == null)
                                    {
                                        CustomDataRows.Add(GlobalDataSets.CustomProductData.ProductLengthEnabled.LoadDataRow(prodLen.ItemArray, LoadOption.OverwriteChanges));
                                    }
                                }
                            }
                        }
                    }

                    // The reload, per-figure refresh and redraw run only when at least one custom
                    // row was added.
                    if (CustomDataRows.Count > 0)
                    {
                        // Enforce a product reload and document reload
                        GlobalDataSets.ReloadProductData();

                        // This all looks evil, but is actually the only way to get hole Tie and Product..

                        // Use the key identifiers (Only uses Product/Type as we want product data to just be based on type not the exact product
                        // (might need to fix this depending... may make it configuable as well)

                        foreach (vdFigure fig in doc.ActiveLayOut.Entities)
                        {
                            // Holes and ties are told to reload their product data after
                            // ReloadProductData, so they do not keep rows looked up before the
                            // custom rows existed.
                            if (fig is bpHole)
                            {
                                (fig as bpHole).ForceDataReload();
                            }
                            if (fig is bpHoleTie)
                            {
                                (fig as bpHoleTie).ForceDataReload();
                            }
                        }

                        // The drawing is updated and redrawn once, after all figures have been
                        // reset.
                        doc.Update();
                        doc.Redraw(true);
                    }
                }
            }
            
        }

        #endregion

    }
}
