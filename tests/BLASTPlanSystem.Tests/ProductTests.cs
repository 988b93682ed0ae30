// The product catalogue (fixed data merged with the user's own products), product maintenance, and the product
// selection windows (the product picker, the product window, the tie product buttons).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ProductTests : AppTest
    {
        public ProductTests(App app) : base(app) { }

        void KeepingProducts(Action test) { Plans.KeepingProducts(App, test); }

        static string ProductXml(string range, string type, string id, string name, int r)
        {
            DSProduct ds = new DSProduct();
            DSProduct.ProductRangeRow rr = ds.ProductRange.NewProductRangeRow();
            rr.ProductRangeId = range; rr.ProductRangeName = range + " range"; rr.IsFixed = false;
            ds.ProductRange.Rows.Add(rr);
            DSProduct.ProductTypeRow t = ds.ProductType.NewProductTypeRow();
            t.ProductRangeId = range; t.ProductTypeId = type; t.ProductTypeName = type; t.HasLengths = false; t.IsUniDirectional = true; t.HasLengthAndQuantity = false;
            ds.ProductType.Rows.Add(t);
            DSProduct.ProductRow p = ds.Product.NewProductRow();
            p.ProductRangeId = range; p.ProductTypeId = type; p.ProductId = id; p.ProductName = name;
            p.DelayNominal = 65; p.DelayMean = 65; p.DelayStandardDeviation = 0; p.IsSurfaceOnly = true; p.ArrowStyle = "A"; p.CentreLineStyle = ""; p.ShowProductId = false;
            p.ProductColourR = r; p.ProductColourG = 0; p.ProductColourB = 0; p.ProductTextColourR = 0; p.ProductTextColourG = 0; p.ProductTextColourB = 0;
            ds.Product.Rows.Add(p);
            StringWriter w = new StringWriter();
            ds.WriteXml(w, System.Data.XmlWriteMode.WriteSchema);
            return w.ToString();
        }

        [Fact]
        public void Catalogue_HoldsTheFixedProductsAndTheUsersOwn_WhichOverrideAFixedOneOfTheSameKey()
        {
            DSProduct fixedData = GlobalDataSets.DefaultFixedProductData;
            Assert.NotEmpty(fixedData.Product);
            Assert.All(fixedData.ProductRange, r => Assert.True(r.IsFixed));
            DSProduct.ProductRow first = fixedData.Product[0];
            DSProduct all = GlobalDataSets.ProductData;
            Assert.NotNull(all.Product.FindByProductRangeIdProductTypeIdProductId(first.ProductRangeId, first.ProductTypeId, first.ProductId));
            Assert.NotNull(all.Product.FindByProductRangeIdProductTypeIdProductId(Startup.Range, "SC", "17"));

            KeepingProducts(() =>
            {
                DSProduct own = new DSProduct();
                own.ReadXml(new StringReader(ProductXml(first.ProductRangeId, first.ProductTypeId, first.ProductId, "Own version", 200)));
                App.Do(() => { GlobalDataSets.CustomProductData = own; GlobalDataSets.ReloadProductData(); });
                DSProduct.ProductRow merged = all.Product.FindByProductRangeIdProductTypeIdProductId(first.ProductRangeId, first.ProductTypeId, first.ProductId);
                Assert.Equal("Own version", merged.ProductName);
                Assert.Equal(200, merged.ProductColour.R);                    // colours rebuilt from R, G, B
                Assert.Equal(fixedData.Product.Rows.Count, all.Product.Rows.Count);      // replaced, not added
            });
        }

        [Fact]
        public void ProductMaintenance_IsRefusedWhileADrawingIsOpen()
        {
            App.NewDrawing(false);
            App.Type(eCommand.CommandProductMaintenance);
            Assert.Equal(App.Text("CmdProdMaintNoOpenDocs"), App.Message());
            Assert.False(App.Showing<formProductMaintenance>());
        }

        formProductMaintenance Maintenance()
        {
            App.Type(eCommand.CommandProductMaintenance);
            return App.Dialog<formProductMaintenance>();
        }

        DSProduct Edited(formProductMaintenance form) { return App.Field<DSProduct>(form, "mProdData"); }

        [Fact]
        public void ProductMaintenance_ImportsByMergingOrReplacing_AndOKSavesAndReloadsTheCatalogue()
        {
            KeepingProducts(() =>
            {
                string file = App.File("import.xml");
                File.WriteAllText(file, ProductXml("IMP", "SC", "65", "Imported 65", 10));
                formProductMaintenance form = Maintenance();
                DSProduct edited = Edited(form);

                App.Click(form, "buttonImportProducts");
                App.FileDialog(file);
                Assert.Equal(App.Text("frmProdMaintImpProdClearDataMsg"), App.Message(DialogResult.No));   // merge
                Assert.Equal(new[] { "IMP", Startup.Range }, App.Do(() => edited.ProductRange.Select(r => r.ProductRangeId).OrderBy(x => x).ToArray()));

                App.Click(form, "buttonImportProducts");
                App.FileDialog(file);
                App.Message(DialogResult.Yes);                                                             // replace
                Assert.Equal(new[] { "IMP" }, App.Do(() => edited.ProductRange.Select(r => r.ProductRangeId).ToArray()));

                File.WriteAllText(App.File("broken.xml"), "<not a product file");
                App.Click(form, "buttonImportProducts");
                App.FileDialog(App.File("broken.xml"));
                Assert.Equal(App.Text("frmProdMaintImpFileErrorMsg"), App.Message());

                App.Ok(form);
                Assert.Contains("IMP", GlobalSettingsManager.GlobalSettings.CustomProductData);
                DSProduct.ProductRow p = GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId("IMP", "SC", "65");
                Assert.Equal("Imported 65", p.ProductName);
                Assert.Null(GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(Startup.Range, "SC", "17"));
            });
        }

        [Fact]
        public void ProductMaintenance_ExportsTheUsersProducts_AndCancelKeepsThemAfterClearing()
        {
            formProductMaintenance form = Maintenance();
            string file = App.File("export.xml");
            App.Click(form, "buttonExportProducts");
            App.FileDialog(file);
            DSProduct exported = new DSProduct();
            exported.ReadXml(file);
            Assert.Equal(6, exported.Product.Rows.Count);
            Assert.Equal(Startup.Range, exported.ProductRange.Single().ProductRangeId);

            App.Click(form, "buttonClearCustom");
            Assert.Equal(App.Text("frmProdMaintClearAllCustomMsg"), App.Message(DialogResult.Yes));
            Assert.Empty(App.Do(() => Edited(form).Product.ToList()));
            App.Click(form, "buttonCancel");
            Assert.NotNull(GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(Startup.Range, "SC", "17"));
        }

        [Fact]
        public void ProductMaintenance_RefusesAFixedRangeId_MarksNewRangesAsTheUsers_AndDeletesARangeWithItsProducts()
        {
            formProductMaintenance form = Maintenance();
            UltraGrid grid = App.Ctl<UltraGrid>(form, "ultraGridProducts");
            DSProduct edited = Edited(form);
            Button addRange = App.Do(() => AllControls(grid).OfType<Button>().First(b => b.Tag is UltraGridBand && ((UltraGridBand)b.Tag).Key == "ProductRange"));
            string fixedId = GlobalDataSets.DefaultFixedProductData.ProductRange[0].ProductRangeId;

            App.Click(addRange);
            UltraGridRow row = App.Do(() => grid.ActiveRow);
            App.Do(() => { row.Cells["ProductRangeId"].Value = fixedId; row.Cells["ProductRangeName"].Value = "Mine"; });
            App.Post(() => row.Update());
            Assert.Equal(App.Text("frmProdMaintProdRangeIdInUseMsg"), App.Message());
            Assert.Null(App.Do(() => edited.ProductRange.FindByProductRangeId(fixedId)));

            App.Do(() => row.Cells["ProductRangeId"].Value = "MINE");
            Assert.True(App.Do(() => row.Update()));
            Assert.False(App.Do(() => edited.ProductRange.FindByProductRangeId("MINE").IsFixed));

            App.Do(() => edited.ProductRange.FindByProductRangeId(Startup.Range).Delete());
            Assert.Empty(App.Do(() => edited.Product.Where(p => p.RowState != System.Data.DataRowState.Deleted).ToList()));
            Assert.Empty(App.Do(() => edited.ProductType.Where(p => p.RowState != System.Data.DataRowState.Deleted).ToList()));
            App.Click(form, "buttonCancel");
        }

        static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in AllControls(k)) yield return x;
            }
        }

        [Fact]
        public void ProductPicker_PreselectsTheCurrentProduct_AndNeedsAProductRow()
        {
            App.NewDrawing(false);
            bpHole hole = Build.Holes(App, "0,0").Single();
            App.Select(hole);
            App.Type(eCommand.CommandEditChangeHoleProduct);
            formProductSelect form = App.Dialog<formProductSelect>();
            UltraGrid grid = App.Ctl<UserControlSelectProduct>(form, "userControlSelectProduct1").ultraGridProducts;
            UltraGridRow range = App.Do(() => grid.Rows.Single(r => (string)r.Cells["ProductRangeId"].Value == Startup.Range));
            Assert.Equal("500", App.Do(() => form.ProductId));                 // the hole's own product, chosen
            Assert.True(App.Do(() => form.IsProductValid), "preselected");

            UltraGridRow type = App.Do(() => range.ChildBands["ProductRange_ProductType"].Rows.First(r => (string)r.Cells["ProductTypeId"].Value == "ED"));
            App.Do(() => { grid.Selected.Rows.Clear(); type.Selected = true; });
            Assert.False(App.Do(() => form.IsProductValid));
            App.Click(form, "buttonSelect");
            Assert.True(App.Showing<formProductSelect>());                      // a type is not a product
            App.Do(() => App.Ctl<UserControlSelectProduct>(form, "userControlSelectProduct1").FindAndSelectProductRow(Startup.Range, "ED", "E"));
            App.Click(form, "buttonSelect");
            Assert.False(App.Showing<formProductSelect>());
        }

        [Fact]
        public void ProductWindow_RemembersTheChosenProduct_AndHidesExcludedRanges()
        {
            GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
            string[] excluded = gs.ExcludedProductRanges;
            try
            {
                App.NewDrawing(false);
                formProductSelectionWindow w = App.Main.ProductSelectionWindow;
                App.Do(() => w.RestoreData(Startup.Range, "SC", "42"));
                Assert.Equal(new[] { Startup.Range, "SC", "42" }, new[] { gs.LastProductRangeIdSelected, gs.LastProductTypeIdSelected, gs.LastProductIdSelected });
                Assert.Equal("42", App.Settings.LastProductIdSelected);

                UltraGrid grid = App.Ctl<UltraGrid>(w, "ultraGridProducts");
                gs.ExcludedProductRanges = new[] { Startup.Range };
                App.Do(() => w.FilterData());
                Assert.True(App.Do(() => grid.Rows.Single(r => (string)r.Cells["ProductRangeId"].Value == Startup.Range).Hidden));
            }
            finally
            {
                gs.ExcludedProductRanges = excluded;
                App.Do(() => App.Main.ProductSelectionWindow.FilterData());
            }
        }

        [Fact]
        public void TieProductButtons_TakeADroppedProduct_AndOfferToChangeTheTiesOfTheProductReplaced()
        {
            List<bpHole> h = Build.TiedRow(App);                              // ties 17 and 42 ms from buttons 1 and 2
            formHoleTieProductSelectionWindow w = App.Main.HoleTieProductSelectionWindow;
            componentProductButton first = App.Field<componentProductButton>(w, "componentProductButton1");
            try
            {
                Drop(w, first, "SC", "100");
                Assert.Equal("SC/17", App.Do(() => first.ProductTypeId + "/" + first.ProductId));    // already on a button
                Drop(w, first, "DT", "500");
                Assert.Equal(string.Format(App.Text("HoleTieProdSelChangeTieMsg"), Startup.Range + " SC 17", Startup.Range + " DT 500"), App.Message(DialogResult.Yes));
                Assert.Equal("DT/500", App.Do(() => first.ProductTypeId + "/" + first.ProductId));
                bpHoleTie tie = App.All<bpHoleTie>().Single(t => App.Do(() => t.HoleStart == h[0]));
                Assert.Equal("DT/500", App.Do(() => tie.ProductData.ProductTypeId + "/" + tie.ProductData.ProductId));
                Assert.Equal("500", App.Do(() => App.Settings.HoleTieProductsArray[0].ProductId));
            }
            finally
            {
                App.Do(() => w.SetProductButtonData(first, Startup.Range, "SC", "17"));
            }
        }

        /// <summary>Drops a product dragged from the product window on a tie product button.</summary>
        void Drop(formHoleTieProductSelectionWindow w, componentProductButton target, string type, string id)
        {
            // the drag payload is the program's own (internal) type, made as the product window makes it
            Type t = typeof(formHoleTieProductSelectionWindow).Assembly.GetType("BLASTPlanSystem.Misc.ProductDataDragDrop");
            object dd = Activator.CreateInstance(t, true);
            t.GetProperty("ProductRangeId").SetValue(dd, Startup.Range, null);
            t.GetProperty("ProductTypeId").SetValue(dd, type, null);
            t.GetProperty("ProductId").SetValue(dd, id, null);
            DragEventArgs e = new DragEventArgs(new DataObject(dd), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
            App.Post(() => typeof(formHoleTieProductSelectionWindow).GetMethod("ProductSelectionControl_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { target, e }));
            App.Settle();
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
