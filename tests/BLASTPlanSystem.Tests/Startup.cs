// The program's start as classProgramStartup.DoSystemStartup leaves it once the licence check has passed with the
// electronic option and the first-run wizard has been finished: settings loaded, a licence provider that reports the
// electronic option (the state a passed check leaves; no key or code is made), the product catalogue with the user's
// own products, the default hole product and tie product buttons chosen, the default charge standards loaded.
using System;
using System.IO;
using System.Reflection;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Startup;

namespace BLASTPlanSystem.Tests
{
    public static class Startup
    {
        /// <summary>The user's own product range the tests use (custom products, as product maintenance makes them).</summary>
        public const string Range = "TST";

        public static void Start()
        {
            classProgramStartup.SetLanguage();
            System.Windows.Forms.Application.EnableVisualStyles();
            GlobalSettingsManager.Initialise();
            GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
            gs.OEMVersion = GlobalDefines.eOEMVersion.None;
            gs.DisplayMemoryUsage = false;
            AboutFormManager.AboutForm = new formAbout();
            StartupSplashScreenManager.SplashForm = new formStartupSplashPanel();

            PassedLicenceCheck();

            // what the first-run wizard leaves
            gs.DefaultElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Other;
            gs.DefaultMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
            gs.CustomProductData = Catalogue();
            gs.DefaultHoleDefaultProductRangeId = Range;
            gs.DefaultHoleDefaultProductTypeId = "DT";
            gs.DefaultHoleDefaultProductId = "500";
            // tie product buttons: 17, 42, 100 ms connectors and the two-way cord
            string[] ties = { "SC/17", "SC/42", "SC/100", "BD/0" };
            for (int i = 0; i < ties.Length; i++)
            {
                gs.HoleTieProductsArray[i].IsSet = true;
                gs.HoleTieProductsArray[i].ProductRangeId = Range;
                gs.HoleTieProductsArray[i].ProductTypeId = ties[i].Split('/')[0];
                gs.HoleTieProductsArray[i].ProductId = ties[i].Split('/')[1];
            }
            gs.HoleTieProductSelectedIndex = 0;
            GlobalSettingsManager.Save();

            GlobalDataSets.InitialiseDatasets();
            ChargeStandardGlobals.LoadDefaultChargeStandardGlobalDataSets();
        }

        /// <summary>
        /// The licence state a passed check with the electronic option leaves: the machine-code licence provider
        /// with its option flag set and an expiry ahead. Only the tests do this.
        /// </summary>
        static void PassedLicenceCheck()
        {
            Type provider = typeof(LicenseSystem).Assembly.GetType("BLASTPlanSystem.Licensing.ALLEDEXLicenseSystem", true);
            object licence = Activator.CreateInstance(provider, true);
            const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
            provider.GetField("mEnableElectronicDetonatorsAndChargeStandards", f).SetValue(licence, true);
            provider.GetField("mLicenseExpiryDate", f).SetValue(licence, DateTime.Today.AddYears(1));
            typeof(LicenseSystem).GetField("mLicense", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, licence);
        }

        /// <summary>
        /// The user's products: surface connectors (one way, 17/42/100 ms), a two-way cord, an in-hole detonator
        /// (500 ms) and an electronic detonator.
        /// </summary>
        static string Catalogue()
        {
            DSProduct ds = new DSProduct();
            DSProduct.ProductRangeRow range = ds.ProductRange.NewProductRangeRow();
            range.ProductRangeId = Range;
            range.ProductRangeName = "Test range";
            range.IsFixed = false;
            ds.ProductRange.Rows.Add(range);
            AddType(ds, "SC", "Surface connector", true);
            AddType(ds, "BD", "Two-way cord", false);
            AddType(ds, "DT", "In-hole detonator", false);
            AddType(ds, "ED", "Electronic detonator", false);
            AddProduct(ds, "SC", "17", 17, true, 255, 255, 0);
            AddProduct(ds, "SC", "42", 42, true, 0, 255, 0);
            AddProduct(ds, "SC", "100", 100, true, 255, 0, 0);
            AddProduct(ds, "BD", "0", 0, true, 0, 0, 255);
            AddProduct(ds, "DT", "500", 500, false, 255, 128, 0);
            AddProduct(ds, "ED", "E", 0, false, 0, 128, 255);
            using (StringWriter w = new StringWriter())
            {
                ds.WriteXml(w, System.Data.XmlWriteMode.WriteSchema);
                return w.ToString();
            }
        }

        static void AddType(DSProduct ds, string type, string name, bool oneWay)
        {
            DSProduct.ProductTypeRow r = ds.ProductType.NewProductTypeRow();
            r.ProductRangeId = Range;
            r.ProductTypeId = type;
            r.ProductTypeName = name;
            r.HasLengths = false;
            r.IsUniDirectional = oneWay;
            r.HasLengthAndQuantity = false;
            ds.ProductType.Rows.Add(r);
        }

        static void AddProduct(DSProduct ds, string type, string id, int delay, bool surface, int r, int g, int b)
        {
            DSProduct.ProductRow p = ds.Product.NewProductRow();
            p.ProductRangeId = Range;
            p.ProductTypeId = type;
            p.ProductId = id;
            p.ProductName = type + " " + id;
            p.DelayNominal = delay;
            p.DelayMean = delay;
            p.DelayStandardDeviation = 0;
            p.IsSurfaceOnly = surface;
            p.ArrowStyle = "A";
            p.CentreLineStyle = "";
            p.ShowProductId = false;
            p.ProductColourR = r;
            p.ProductColourG = g;
            p.ProductColourB = b;
            p.ProductTextColourR = 0;
            p.ProductTextColourG = 0;
            p.ProductTextColourB = 0;
            ds.Product.Rows.Add(p);
        }
    }
}
