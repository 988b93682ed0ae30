#region Using directives
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
#endregion
namespace BLASTPlanSystem.Datasets
{
    /// <summary>
    /// Root of all Shared datasets, All datasets global to the application are contained in this class
    /// </summary>
    public static class GlobalDataSets
    {
        #region Private Variables
        static DSHolePattern mDataSetHolePattern = null;
        static DSProduct mDefaultFixedProductData = null;
        static DSProduct mDefaultFixedProductDataOverride = null;
        static DSProduct mCustomProductData = null;
        static DSProduct mProductData = null;
        #endregion
        #region Class Properties
        /// <summary>
        /// Get / Sets the DSHolePattern dataset instance
        /// </summary>
        public static DSHolePattern DataSetHolePattern
        {
            get
            {
                return mDataSetHolePattern;
            }
            set
            {
                mDataSetHolePattern = value;
            }
        }

        /// <summary>
        /// Get / Sets the DefaultFixedProductData dataset instance
        /// </summary>
        public static DSProduct DefaultFixedProductData
        {
            get
            {
                return mDefaultFixedProductData;
            }
            set
            {
                mDefaultFixedProductData = value;
            }
        }
        /// <summary>
        /// Get / Sets the DefaultFixedProductDataOverride dataset instance
        /// This dataset contains product data that overrides the defaults
        /// </summary>
        public static DSProduct DefaultFixedProductDataOverride
        {
            get
            {
                return mDefaultFixedProductDataOverride;
            }
            set
            {
                mDefaultFixedProductDataOverride = value;
            }
        }
        /// <summary>
        /// Get / Sets the CustomData dataset instance that has all of the current customer data
        /// </summary>
        public static DSProduct CustomProductData
        {
            get
            {
                return mCustomProductData;
            }
            set
            {
                mCustomProductData = value;
            }
        }
        /// <summary>
        /// Get / Sets the ProductData dataset instance that is made up of the DefaultFixedProductData dataset and the CustomProductData data set
        /// customer can change custom products just not Default / Fixed Products
        /// </summary>
        public static DSProduct ProductData
        {
            get
            {
                return mProductData;
            }
            set
            {
                mProductData = value;
            }
        }
        #endregion
        #region Functions

        public static void InitialiseDatasets()
        {
            //Initalise DSHolePattern
            mDataSetHolePattern = new DSHolePattern();
            if (Globals.GlobalSettingsManager.GlobalSettings.SavedHolePatterns != string.Empty)
            {
                UTF8Encoding enc = new UTF8Encoding();
                MemoryStream mem = new MemoryStream(enc.GetBytes(Globals.GlobalSettingsManager.GlobalSettings.SavedHolePatterns));
                mem.Seek(0, SeekOrigin.Begin);
                mDataSetHolePattern.ReadXml(mem, XmlReadMode.ReadSchema);
            }
            //Initalise ProductData
            //Get Default Fixed Product Data 
            mDefaultFixedProductData = new DSProduct();
            string PathString = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string @fileName = System.IO.Path.Combine(System.IO.Path.Combine(PathString, "Default Data"), "FixedProductData.xml");
            LoadFixedDataToDataset(fileName, mDefaultFixedProductData);
            //Get Default Fixed Product Data overrides 
            //Delete the stored overrides data from the global settings as this is overridden if anything is found in the Product Override folder            
            Globals.GlobalSettingsManager.GlobalSettings.DefaultFixedProductDataOverrideXMLData = null;
            mDefaultFixedProductDataOverride = new DSProduct();
            string overrideDataDirectory = System.IO.Path.Combine(PathString, "Product Overrides");
            if (Directory.Exists(overrideDataDirectory))
            {
                String[] files = Directory.GetFiles(overrideDataDirectory);
                foreach (string file in files)
                {
                    if (file.EndsWith(".xml"))
                    {
                        AddFixedOverrideFile(file);
                    }
                }
            }
             
            //Get Custom data
            mCustomProductData = LoadDataFromXML(Globals.GlobalSettingsManager.GlobalSettings.CustomProductData);

            // Setup final dataset final data is Default Fixed Data then custom data overrives this finaly any custom data that is over written by the 
            // Default Fixed Default Data is added to product data
            mProductData = new DSProduct();
            ReloadProductData();
        }
            
        public static void ReloadProductData()
        {
            // Setup final dataset final data is Default Fixed Data then custom data overrives this finaly any custom data that is over written by the 
            // Default Fixed Default Data is added to product data
            mProductData.ProductLengthEnabled.Rows.Clear();
            mProductData.ProductTypeLengths.Rows.Clear();
            mProductData.Product.Rows.Clear();
            mProductData.ProductType.Rows.Clear();
            mProductData.ProductRange.Rows.Clear();

            foreach (DataTable Dt in mProductData.Tables)
            {
                mProductData.Tables[Dt.TableName].Load(mDefaultFixedProductData.Tables[Dt.TableName].CreateDataReader(), LoadOption.OverwriteChanges);
                if (mDefaultFixedProductDataOverride != null)
                {
                    mProductData.Tables[Dt.TableName].Load(mDefaultFixedProductDataOverride.Tables[Dt.TableName].CreateDataReader(), LoadOption.OverwriteChanges);
                }
                if (mCustomProductData != null)
                {
                    mProductData.Tables[Dt.TableName].Load(mCustomProductData.Tables[Dt.TableName].CreateDataReader(), LoadOption.OverwriteChanges);
                }
            }
            foreach (DSProduct.ProductRow row in mProductData.Product)
            {
                row.ProductColour = Color.FromArgb(row.ProductColourR, row.ProductColourG, row.ProductColourB);
                row.ProductTextColour = Color.FromArgb(row.ProductTextColourR, row.ProductTextColourG, row.ProductTextColourB);
            }
            if (Menus.BLASTPlanMenuController.MainForm != null)
            {
                Menus.BLASTPlanMenuController.MainForm.HoleTieProductSelectionWindow.RefreshData();
            }
            

        }
        private static DSProduct LoadDataFromXML(string data)
        {
            DSProduct dataSet = new DSProduct();
            if (!string.IsNullOrEmpty(data))
            {
                try
                {
                    using (TextReader reader = new StringReader(data))
                    {
                        dataSet.ReadXml(reader);
                        foreach (DSProduct.ProductRow row in dataSet.Product)
                        {
                            row.ProductColour = Color.FromArgb(row.ProductColourR, row.ProductColourG, row.ProductColourB);
                            row.ProductTextColour = Color.FromArgb(row.ProductTextColourR, row.ProductTextColourG, row.ProductTextColourB);
                        }
                    }

                }
                catch {}
            }
                return dataSet;
        }

        public static bool LoadFixedDataToDataset(string fileName, DSProduct productDataset)
        {
            bool loaded = false;
            if (File.Exists(fileName))
            {
                ASCIIEncoding enc = new ASCIIEncoding();
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                DESCryptoServiceProvider dws = new DESCryptoServiceProvider();
                ICryptoTransform iws = dws.CreateDecryptor(enc.GetBytes("KEY_HERE"),
                    enc.GetBytes("KEY_HERE"));
                CryptoStream streamIn = new CryptoStream(file, iws, CryptoStreamMode.Read);
                productDataset.ReadXml(streamIn);
                streamIn.Close();
                loaded = true;
            }
            return loaded;
        }
        /// <summary>
        /// Saves the hole pattern dataset to the global settings
        /// </summary>
        public static void SaveHolePatternData()
        {
            UTF8Encoding enc = new UTF8Encoding();
            MemoryStream mem = new MemoryStream();
            mDataSetHolePattern.WriteXml(mem, XmlWriteMode.WriteSchema);
            byte[] bytes = mem.ToArray();
            Globals.GlobalSettingsManager.GlobalSettings.SavedHolePatterns = enc.GetString(bytes);
            Globals.GlobalSettingsManager.Save();
        }
        /// <summary>
        /// Saves the custom product dataset to the global settings
        /// </summary>
        public static void SaveCustomProductData()
        {
            UTF8Encoding enc = new UTF8Encoding();
            MemoryStream mem = new MemoryStream();
            mCustomProductData.WriteXml(mem, XmlWriteMode.WriteSchema);
            byte[] bytes = mem.ToArray();
            Globals.GlobalSettingsManager.GlobalSettings.CustomProductData = enc.GetString(bytes);
            Globals.GlobalSettingsManager.Save();
        }

        /// <summary>
        /// Add a Fixed Ovveride file
        /// </summary>
        public static void AddFixedOverrideFile( string file)
        {
            DSProduct dataSet = new DSProduct();
            LoadFixedDataToDataset(file, dataSet);
            foreach (DataTable Dt in mDefaultFixedProductDataOverride.Tables)
            {
                mDefaultFixedProductDataOverride.Tables[Dt.TableName].Load(dataSet.Tables[Dt.TableName].CreateDataReader(), LoadOption.OverwriteChanges);
            }
            mDefaultFixedProductDataOverride.AcceptChanges();
        }
        #endregion

    }
}
