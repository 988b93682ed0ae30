// Drawings the analysis, report and export tests share, built through the program's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Tests
{
    public static class Plans
    {
        /// <summary>
        /// A non-electric 3 x 3 pattern 5 m apart, initiated at (0,0): the first row tied with 17 ms, each column
        /// tied up from the first row with 42 ms, then 100 ms. Hole firing times (500 ms in-hole):
        /// row y=0: 500 517 534, y=5: 542 559 576, y=10: 642 659 676.
        /// </summary>
        public static List<bpHole> Grid(App app)
        {
            app.NewDrawing(false);
            List<bpHole> h = Build.Pattern(app, 3, 3, 5, 5);
            Build.Ties(app, 0, "0,0", "5,0", "10,0");
            foreach (string x in new[] { "0", "5", "10" })
            {
                Build.Ties(app, 1, x + ",0", x + ",5");
                Build.Ties(app, 2, x + ",5", x + ",10");
            }
            Build.InitiationPoint(app, "0,0");
            app.Do(() => app.Settings.BlastSets.GetOkToCalc(app.Doc, true));
            return h.OrderBy(x => app.Do(() => x.Origin.y)).ThenBy(x => app.Do(() => x.Origin.x)).ToList();
        }

        /// <summary>Times an electronic drawing by an infinite cross at the point (electronic timing window), leaving the mode.</summary>
        public static void CrossTiming(App app, string centre)
        {
            BLASTPlanSystem.Forms.formElectronicTimingCalculate window = app.Main.ElectronicTimingCalculateWindow;
            app.Type(BLASTPlanSystem.Commands.eCommand.CommandElectronicTimingContourAndCalculate);
            app.Click(window, "buttonTimingObjectAdd");
            BLASTPlanSystem.Forms.formAddNewTimingObject add = app.Dialog<BLASTPlanSystem.Forms.formAddNewTimingObject>();
            app.Do(() =>
            {
                app.Ctl<System.Windows.Forms.RadioButton>(add, "radioButtonInfiniteCross").Checked = true;
                app.Ctl<System.Windows.Forms.CheckedListBox>(add, "checkedListBoxXYZZones").SetItemChecked(0, true);
            });
            app.Ok(add);
            app.WaitUntil(() => app.Doc.CommandAction.OpenLoops > 0, "the prompt for the centre");
            app.Type(centre);
            app.Click(window, "buttonElectronicTimingCalculate");
            app.Do(() => window.Close());
        }

        /// <summary>Runs a test that may change the user's products, putting them back afterwards.</summary>
        public static void KeepingProducts(App app, Action test)
        {
            string saved = GlobalSettingsManager.GlobalSettings.CustomProductData;
            try { test(); }
            finally
            {
                app.Clean();
                app.Do(() =>
                {
                    DSProduct ds = new DSProduct();
                    ds.ReadXml(new StringReader(saved));
                    GlobalDataSets.CustomProductData = ds;
                    GlobalDataSets.SaveCustomProductData();
                    GlobalDataSets.ReloadProductData();
                });
            }
        }

        /// <summary>Adds a product type of the test range with one product, named "type id".</summary>
        public static void AddProduct(DSProduct ds, string type, string typeName, string id, bool hasLengths, bool lengthAndQuantity)
        {
            DSProduct.ProductTypeRow t = ds.ProductType.NewProductTypeRow();
            t.ProductRangeId = Startup.Range; t.ProductTypeId = type; t.ProductTypeName = typeName;
            t.HasLengths = hasLengths; t.IsUniDirectional = true; t.HasLengthAndQuantity = lengthAndQuantity;
            ds.ProductType.Rows.Add(t);
            DSProduct.ProductRow p = ds.Product.NewProductRow();
            p.ProductRangeId = Startup.Range; p.ProductTypeId = type; p.ProductId = id; p.ProductName = typeName + " " + id;
            p.DelayNominal = 25; p.DelayMean = 25; p.DelayStandardDeviation = 0; p.IsSurfaceOnly = true;
            p.ArrowStyle = "A"; p.CentreLineStyle = ""; p.ShowProductId = false;
            p.ProductColourR = 0; p.ProductColourG = 0; p.ProductColourB = 0; p.ProductTextColourR = 0; p.ProductTextColourG = 0; p.ProductTextColourB = 0;
            ds.Product.Rows.Add(p);
        }
    }
}

namespace BLASTPlanSystem.Tests
{
    public static class Reflect
    {
        /// <summary>A property of an object whose type the tests cannot name (internal to the program).</summary>
        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(o, null);
        }
    }
}
