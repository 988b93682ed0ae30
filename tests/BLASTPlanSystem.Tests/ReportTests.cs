// The reports: items used, charge sheet and hookups — their data, the CSV export and the PDF they write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ReportTests : AppTest
    {
        public ReportTests(App app) : base(app) { }

        /// <summary>Exports the open report form's CSV and returns its lines.</summary>
        string[] Csv<T>(T form, string name) where T : Form
        {
            string file = App.File(name);
            App.Click(form, "buttonExport");
            App.FileDialog(file);
            return File.ReadAllLines(file);
        }

        /// <summary>Writes the open report form's PDF and returns its text.</summary>
        string Pdf<T>(T form, string name) where T : Form
        {
            string file = App.File(name);
            App.Click(form, "buttonPDF");
            App.FileDialog(file);
            // the program then opens the PDF; where no viewer is installed it says so
            App.WaitUntil(() => File.Exists(file), "the PDF");
            System.Threading.Thread.Sleep(1500);
            if (App.ShowingMessage() != null) Assert.Contains(App.Text("PrintingErrorCannotOpenPDF"), App.Message());
            return Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
        }

        [Fact]
        public void ItemsUsedReport_TotalsTiesByStockLengthLengthAndQuantityOrLinealLength()
        {
            Plans.KeepingProducts(App, () =>
            {
                // a connector sold in 6 and 12 m lengths, and a cord counted by length and quantity
                App.Do(() =>
                {
                    DSProduct own = GlobalDataSets.CustomProductData;
                    Plans.AddProduct(own, "LC", "Lengths", "1", true, false);
                    foreach (decimal l in new[] { 6m, 12m })
                    {
                        DSProduct.ProductTypeLengthsRow r = own.ProductTypeLengths.NewProductTypeLengthsRow();
                        r.ProductRangeId = Startup.Range; r.ProductTypeId = "LC"; r.Length = l; r.LengthUnits = 0;
                        own.ProductTypeLengths.Rows.Add(r);
                    }
                    Plans.AddProduct(own, "LQ", "LengthQty", "1", false, true);
                    GlobalDataSets.ReloadProductData();
                });
                List<bpHole> h = Build.TiedRow(App);                          // 5 m ties: SC 17, SC 42
                Build.Holes(App, false, "25,0", "30,0", "35,0");
                Tie("LC", "1", "10,0", "25,0", "30,0");                        // 15 m (no stock length is long enough), 5 m (6 m)
                Tie("LQ", "1", "30,0", "35,0");
                double waste = App.Settings.ProductsUsedLengthWastageFactor;
                double five = App.Do(() => App.All<bpHoleTie>().First().RealLength);

                App.Type(eCommand.CommandItemsUsedReport);
                formItemsUsed form = App.Dialog<formItemsUsed>();
                string[] csv = Csv(form, "items.csv");
                Assert.Equal("Product Range,Product Type,Product,IsStockLength,IsLinealLength,IsUnstockedLength,IsReportOnLengthAndQuantity,Length,Quantity", csv[0]);
                string lineal = Math.Ceiling(five + five * waste / 100).ToString();
                Assert.Equal(new[]
                {
                    "Test range,Lengths,Lengths 1,1,0,0,0,6,1",
                    "Test range,LengthQty,LengthQty 1,0,0,0,1," + lineal + ",1",
                    "Test range,Surface connector,SC 17,0,1,0,0," + lineal + ",1",
                    "Test range,Surface connector,SC 42,0,1,0,0," + lineal + ",1",
                    "Test range,Lengths,Lengths 1,0,0,1,0,,1",
                }, csv.Skip(1));

                string pdf = Pdf(form, "items.pdf");
                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("SC 17", pdf);
                Assert.Contains("Lengths 1", pdf);
                App.Click(form, "buttonClose");
            });
        }

        [Fact]
        public void ItemsUsedReport_LeavesErasedTiesOut()
        {
            Build.TiedRow(App);                                             // 5 m ties: SC 17, SC 42
            Build.Holes(App, false, "0,10", "5,10", "8,10");
            Build.Ties(App, 1, "0,10", "5,10", "8,10");                     // SC 42: 5 m and 3 m more
            App.Select(App.All<bpHoleTie>().Last());
            App.Type(eCommand.CommandEditErase);
            double waste = App.Settings.ProductsUsedLengthWastageFactor;
            double five = App.Do(() => App.All<bpHoleTie>().First().RealLength);

            App.Type(eCommand.CommandItemsUsedReport);
            formItemsUsed form = App.Dialog<formItemsUsed>();
            string[] csv = Csv(form, "erased.csv");
            App.Click(form, "buttonClose");
            Assert.Contains("Test range,Surface connector,SC 42,0,1,0,0," + Math.Ceiling(2 * five + 2 * five * waste / 100) + ",1", csv);
        }

        void Tie(string type, string id, params string[] points)
        {
            List<bpHoleTie> before = App.All<bpHoleTie>();
            Build.Ties(App, 0, points);
            foreach (bpHoleTie t in App.All<bpHoleTie>().Except(before))
                App.Do(() => { t.ProductData.ProductTypeId = type; t.ProductData.ProductId = id; t.ForceDataReload(); t.Update(); });
        }

        [Fact]
        public void ChargeSheetReport_ListsEachHolesDecks_AndTheHolesWithoutAStandard()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");
            App.Do(() =>
            {
                h[0].ChargeStandardId = 2;                                     // Toe Load and Deck
                h[1].HoleLength = 45;
                h[1].ChargeStandardId = 2;                                     // beyond its 40 m
            });
            App.Type(eCommand.CommandChargeSheetReport);
            formChargeSheetReport form = App.Dialog<formChargeSheetReport>();
            string[] csv = Csv(form, "sheet.csv");
            Assert.Equal(new[]
            {
                "Hole Id,Hole Length - Design,Deck #,Deck Product,Deck Length,Deck Mass,Deck Top Of Charge",
                "A01,15.0,1,Exp Pkg (Dia 65.0) " + (1.15).ToString("0.0") + ",1.5," + (Math.PI * 0.065 * 0.065 / 4 * 1.5 * 1150).ToString("0.0") + ",13.5",
                "A01,,2,Gas-Bag,0.4,,13.1",
                "A01,,3,Exp Bulk " + (0.85).ToString("0.0") + ",10.6," + App.Do(() => h[0].DeckArrayExplosiveMassQ[2]).ToString("0.0") + ",2.5",
                "A01,,4,Cutting,2.5,,0.0",
            }, csv);
            string pdf = Pdf(form, "sheet.pdf");
            Assert.Contains("Exp Pkg \\(Dia 65.0\\)", pdf);                    // as a PDF string
            Assert.Contains("Out Of Length Range", pdf);                          // A02
            Assert.Contains("A03", pdf);                                           // no standard at all
            App.Click(form, "buttonClose");
        }

        [Fact]
        public void HookupsReport_ListsEachPathsDetonatorsInOrder_AndTheHolesLeftOut()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "20,0");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,0", "5,0", "10,0", "");
            App.Type(eCommand.CommandElectronicTimingHookupsReport);
            formHookupsReport form = App.Dialog<formHookupsReport>();
            string[] csv = Csv(form, "hookups.csv");
            // 10 m of surface wire; each downline runs from the collar to the primer a third up the 15 m hole
            Assert.Equal("Sequence #,Surface Length,Downline Length", csv[0]);
            string[] path = csv[1].Split(',');
            Assert.Equal("1", path[0]);
            Assert.Equal(10.0, double.Parse(path[1]), 6);
            Assert.Equal(30.0, double.Parse(path[2]), 6);
            Assert.Equal("Hole Id,Sequence #,Sequence,Delay,RowName,RowNumber,Collar X,Collar Y,Collar Z,Toe X,Toe Y,Toe Z", csv[2]);
            int first = App.Do(() => App.Settings.ElectronicDetonatorSystem.FirstDetonatorNumberOffset);
            Assert.Equal(new[] { "A01,1," + (first + 1), "A02,1," + (first + 2), "A03,1," + (first + 3) },
                csv.Skip(3).Select(l => string.Join(",", l.Split(',').Take(3))));
            Assert.Equal(new[] { "0", "5", "10" }, csv.Skip(3).Select(l => l.Split(',')[6]));

            string pdf = Pdf(form, "hookups.pdf");
            Assert.Contains("A04", pdf);                                           // not hooked up
            App.Click(form, "buttonClose");
        }
    }
}
