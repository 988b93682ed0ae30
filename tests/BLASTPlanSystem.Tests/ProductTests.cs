// The product catalogue: the fixed products and the user's own merged over them, product maintenance, and the record
// of the products a drawing uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ProductTests : AppTest
    {
        public ProductTests(App app) : base(app) { }

        static IEnumerable<string> Keys(DSProduct ds)
        {
            return ds.Product.Cast<DSProduct.ProductRow>().Select(p => p.ProductRangeId + "/" + p.ProductTypeId + "/" + p.ProductId);
        }

        /// <summary>Runs the test body and puts the user's own products back as the fixture made them.</summary>
        void KeepingCustomProducts(Action body)
        {
            DSProduct before = App.Do(() => (DSProduct)GlobalDataSets.CustomProductData.Copy());
            try { body(); }
            finally
            {
                App.Do(() =>
                {
                    GlobalDataSets.CustomProductData = before;
                    GlobalDataSets.SaveCustomProductData();
                    GlobalDataSets.ReloadProductData();
                });
            }
        }

        [Fact]
        public void Catalogue_HoldsTheFixedProducts_WithTheUsersOwnMergedOverThem()
        {
            DSProduct fixedData = GlobalDataSets.DefaultFixedProductData;
            Assert.True(fixedData.Product.Rows.Count > 0);
            Assert.Subset(new HashSet<string>(App.Do(() => Keys(GlobalDataSets.ProductData).ToList())), new HashSet<string>(Keys(fixedData)));
            Assert.Contains(Startup.Range + "/SC/17", App.Do(() => Keys(GlobalDataSets.ProductData).ToList()));
            Assert.All(fixedData.ProductRange.Cast<DSProduct.ProductRangeRow>(), r => Assert.True(r.IsFixed));

            KeepingCustomProducts(() =>
            {
                DSProduct.ProductRow first = fixedData.Product[0];
                App.Do(() =>
                {
                    DSProduct custom = GlobalDataSets.CustomProductData;
                    custom.ProductRange.LoadDataRow(fixedData.ProductRange.FindByProductRangeId(first.ProductRangeId).ItemArray, LoadOption.OverwriteChanges);
                    custom.ProductType.LoadDataRow(fixedData.ProductType.FindByProductRangeIdProductTypeId(first.ProductRangeId, first.ProductTypeId).ItemArray, LoadOption.OverwriteChanges);
                    DSProduct.ProductRow mine = (DSProduct.ProductRow)custom.Product.LoadDataRow(first.ItemArray, LoadOption.OverwriteChanges);
                    mine.ProductName = "My own name";
                    GlobalDataSets.ReloadProductData();
                });
                Assert.Equal("My own name", App.Do(() => GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(first.ProductRangeId, first.ProductTypeId, first.ProductId).ProductName));
                Assert.NotEqual("My own name", first.ProductName);
            });
        }

        [Fact]
        public void ProductMaintenance_IsRefusedWhileADrawingIsOpen()
        {
            App.NewDrawing(true);
            App.Type(eCommand.CommandProductMaintenance);
            Assert.Equal(App.Text("CmdProdMaintNoOpenDocs"), App.Message());
            Assert.False(App.Showing<formProductMaintenance>());
        }

        [Fact]
        public void ProductMaintenance_MergesImportedProducts_ExportsThem_AndSavesThemToTheCatalogue()
        {
            KeepingCustomProducts(() =>
            {
                DSProduct extra = new DSProduct();
                extra.ProductRange.LoadDataRow(GlobalDataSets.CustomProductData.ProductRange.FindByProductRangeId(Startup.Range).ItemArray, LoadOption.OverwriteChanges);
                extra.ProductType.LoadDataRow(GlobalDataSets.CustomProductData.ProductType.FindByProductRangeIdProductTypeId(Startup.Range, "SC").ItemArray, LoadOption.OverwriteChanges);
                DSProduct.ProductRow p = (DSProduct.ProductRow)extra.Product.LoadDataRow(GlobalDataSets.CustomProductData.Product.FindByProductRangeIdProductTypeIdProductId(Startup.Range, "SC", "17").ItemArray, LoadOption.OverwriteChanges);
                p.ProductId = "250";
                p.DelayNominal = 250;
                string import = App.File("extra-products.xml");
                extra.WriteXml(import, XmlWriteMode.WriteSchema);

                App.Type(eCommand.CommandProductMaintenance);
                formProductMaintenance form = App.Dialog<formProductMaintenance>();
                App.Click(form, "buttonImportProducts");
                App.FileDialog(import);
                App.Message(DialogResult.No);                  // keep what is there, add the file's products
                string export = App.File("exported-products.xml");
                App.Click(form, "buttonExportProducts");
                App.FileDialog(export);
                App.Ok(form);

                List<string> catalogue = App.Do(() => Keys(GlobalDataSets.ProductData).ToList());
                Assert.Contains(Startup.Range + "/SC/250", catalogue);
                Assert.Contains(Startup.Range + "/SC/17", catalogue);
                Assert.Equal(250, App.Do(() => GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(Startup.Range, "SC", "250").DelayNominal));
                DSProduct saved = new DSProduct();
                saved.ReadXml(new StringReader(Globals.GlobalSettingsManager.GlobalSettings.CustomProductData));
                Assert.Contains(Startup.Range + "/SC/250", Keys(saved));
                DSProduct exported = new DSProduct();
                exported.ReadXml(export);
                Assert.Contains(Startup.Range + "/SC/250", Keys(exported));
                Assert.Contains(Startup.Range + "/DT/500", Keys(exported));
            });
        }

        [Fact]
        public void Saving_RecordsTheProductsTheDrawingUses()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(App.File("used.alledex"));
            DSProduct used = new DSProduct();
            used.ReadXml(new StringReader(App.Do(() => App.Settings.UsedProductsXML)));
            Assert.Equal(new[] { "DT/500", "SC/17", "SC/42" }, used.Product.Cast<DSProduct.ProductRow>().Select(r => r.ProductTypeId + "/" + r.ProductId).OrderBy(k => k));
        }
    }
}
