/*
 * Builds an items-used report from the hole ties in the active layout and sends it to a printer, a
 * PDF file or a CSV file. ProcessReportDetails walks the layout entities and passes each
 * non-deleted hole tie with valid product data to AddProduct. AddProduct pads the hole's length by
 * the active document's wastage percentage and routes the hole into one of four tables of the
 * report dataset; the totals are then rounded up and sorted views are built over the tables.
 * ReportProcess runs that step and then fills the single header row. Print, PrintPDF and SaveToCSV
 * read the views, which stay null until ReportProcess has run, so it must come first.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text;

using Microsoft.Reporting.WinForms;

using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Reports
{
    public class ReportItemsUsed : IDisposable
	{
		#region --Private members--
		
		/// <summary>
		/// Supplies the drawing document that is scanned, the header texts, the logo switch and the
		/// measurement units used to pick the PDF paper size.
		/// </summary>
		private bpDocumentSettings mDocSettings = null;
		
		/// <summary>
		/// Dataset for report data
		/// </summary>
		private DSReportItemsUsed dsReportItemUsed = null;
		/// <summary>
		/// Holds the header table, which GenerateReportHeaderDetails refills with exactly one row
		/// on each run.
		/// </summary>
		private DSReporting dsReporting = null;

		/// <summary>
		/// Dataviews used for reporting propeses
		/// </summary>
		private DataView dvItemsUsedNormal = null;
		/// <summary>
		/// Sorted view over the length-and-quantity table, holding one row per range, type and
		/// product.
		/// </summary>
		private DataView dvItemsUsedNormalLengthAndQuantity = null;
		private DataView dvItemsUsedLength = null;
		private DataView dvItemsUsedBad = null;

		#endregion

		#region --Constructors and Opertators, etc--

		/// <summary>
		/// Constructor
		/// </summary>
		public ReportItemsUsed(bpDocumentSettings docsettings)
		{
			// The settings are stored without a null check, and both ProcessReportDetails and the
			// header step dereference them.
			mDocSettings = docsettings;
			dsReportItemUsed = new DSReportItemsUsed();
			dsReporting = new DSReporting();
		}

        #endregion

        #region --Public properties--

        public bpDocumentSettings DocSettings
        {
            get { return mDocSettings; }
            set { mDocSettings = value; }
        }

		public DSReportItemsUsed DsReportItemUsed
		{
			get	{ return dsReportItemUsed; }
			set	{ dsReportItemUsed = value; }
		}

		public DSReporting DsReporting
		{
			get { return dsReporting; }
			set { dsReporting = value; }
		}

		/// <summary>
		/// Null until ProcessReportDetails runs; each run replaces the view with a new one over the
		/// refilled table.
		/// </summary>
		public DataView DvItemsUsedNormal
		{
			get { return dvItemsUsedNormal; }
			set { dvItemsUsedNormal = value; }
		}

		public DataView DvItemsUsedNormalLengthAndQuantity
		{
			get { return dvItemsUsedNormalLengthAndQuantity; }
			set { dvItemsUsedNormalLengthAndQuantity = value; }
		}

		public DataView DvItemsUsedLength
		{
			get { return dvItemsUsedLength; }
			set { dvItemsUsedLength = value; }
		}

		public DataView DvItemsUsedBad
		{
			get { return dvItemsUsedBad; }
			set { dvItemsUsedBad = value; }
		}

		#endregion

        /// <summary>
        /// Rebuilds all four item tables from scratch, so repeated calls do not double the counts.
        /// </summary>
        public void ProcessReportDetails()
        {
            //clear the items used data table
            this.dsReportItemUsed.Clear();
            
            //cycle through all the objects in our drawing, find those which are a hole and are valid products
            //then add them to the items used dataset
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure vFig in this.mDocSettings.Document.ActiveLayOut.Entities)
            {
                // addHole stays false for any entity that is not a hole tie, is deleted, or has
                // invalid product data, so that entity is skipped.
                Boolean addHole = false;
                Double length = 0.0;
                DSProduct.ProductTypeRow prodTypeRow = null;
                DSProduct.ProductRow prodRow = null;

                //make sure the element is a hole tie
                if (vFig is bpHoleTie && !vFig.Deleted)
                {
                    bpHoleTie pHole = vFig as bpHoleTie;
                    if (pHole.ProductData.IsProductValid)
                    {
                        prodTypeRow = pHole.ProductData.ProductTypeRow;
                        prodRow = pHole.ProductData.ProductRow;
                        // The raw drawn length is passed on; the wastage padding is added in
                        // AddProduct.
                        length = pHole.RealLength;
                        addHole = true;
                    }
                }

                //add the hole object and information to our list
                if (addHole)
                {
                    AddProduct(prodTypeRow, prodRow, length);
                }
            }

            //if the length was a decimal value we now round them all up to the next whole number
            foreach (DSReportItemsUsed.ItemsUsedNormalLinearLengthRow r1 in this.dsReportItemUsed.ItemsUsedNormalLinearLength)
            {
                // Rounding is applied to the summed total of each row, not to each hole. For
                // example, two holes padded to 2.4 sum to 4.8, which becomes 5 rather than 6; a
                // total of 12.0 stays 12.
                r1.Length = (Decimal)(Int32)Math.Ceiling(r1.Length);
            }
            //if the length was a decimal value we now round them all up to the next whole number
            foreach (DSReportItemsUsed.ItemsUsedNormalLengthAndQtyRow r2 in this.dsReportItemUsed.ItemsUsedNormalLengthAndQty)
            {
                // Same rounding for the per-product running totals. The stock-length table is not
                // rounded because its lengths are copied from catalogue rows.
                r2.Length = (Decimal)(Int32)Math.Ceiling(r2.Length);
            }

            //create our dataviews   
            this.dvItemsUsedNormal = new DataView(this.dsReportItemUsed.ItemsUsedNormalProdLengths, "", "RangeName, TypeName, ProductName, Length", DataViewRowState.Added);
            this.dvItemsUsedNormalLengthAndQuantity = new DataView(this.dsReportItemUsed.ItemsUsedNormalLengthAndQty, "", "RangeName, TypeName, ProductName", DataViewRowState.Added);
            this.dvItemsUsedLength = new DataView(this.dsReportItemUsed.ItemsUsedNormalLinearLength, "", "RangeName, TypeName, ProductName", DataViewRowState.Added);
            this.dvItemsUsedBad = new DataView(this.dsReportItemUsed.ItemsUsedProdLengthsBadLength, "", "RangeName, TypeName, ProductName", DataViewRowState.Added);
        }

        /// <summary>
        /// The item tables are filled before the header; both must be done before any output method
        /// is called.
        /// </summary>
        public void ReportProcess()
        {
            // first get cleared dataset
            this.ProcessReportDetails();

            // header details
            this.GenerateReportHeaderDetails();
        }

        /// <summary>
        /// Rows.Clear keeps the header table at a single row however often this runs.
        /// </summary>
        private void GenerateReportHeaderDetails()
        {
            //remove any rows that may already exist
            this.dsReporting.ReportHeader.Rows.Clear();

            //add new row
            DSReporting.ReportHeaderRow r = this.dsReporting.ReportHeader.NewReportHeaderRow();
            // The logo stays hidden unless the setting is on and a matching image is found below.
            r.ShowLogo = false;

            //based on the users settings we need to see if we include a logo or not
            if (this.mDocSettings.ReportHeaderCompanyLogoShow)
            {
                VectorDraw.Professional.vdPrimaries.vdImageDef logo = null;
                // Takes the first document image with this exact label. If there is none, no logo
                // is shown, even when the setting asks for one.
                foreach (VectorDraw.Professional.vdPrimaries.vdImageDef image in this.mDocSettings.Document.Images)
                {
                    if (image.Label == "BORDER_LOGO_IMAGE")
                    {
                        logo = image;
                        break;
                    }
                }

                if(logo != null)
                {
                    // The image is encoded as PNG into a byte array, which the header row carries.
                    MemoryStream mS = new MemoryStream();
                    logo.Image.Save(mS, System.Drawing.Imaging.ImageFormat.Png);
                    r.Logo = mS.ToArray();
                    r.ShowLogo = true;
                }
            }

            r.Header1 = this.mDocSettings.ReportHeaderHeader1;
            r.Header2 = this.mDocSettings.ReportHeaderHeader2;
            r.Header3 = this.mDocSettings.ReportHeaderHeader3;
            r.Header4 = this.mDocSettings.ReportHeaderHeader4;
            r.Header5 = this.mDocSettings.ReportHeaderHeader5;
            r.Detail1 = this.mDocSettings.ReportHeaderDetail1;
            r.Detail2 = this.mDocSettings.ReportHeaderDetail2;
            r.Detail3 = this.mDocSettings.ReportHeaderDetail3;
            r.Detail4 = this.mDocSettings.ReportHeaderDetail4;
            r.Detail5 = this.mDocSettings.ReportHeaderDetail5;
            // Only the file name part of the document path is shown, not its folder.
            r.FileName = Path.GetFileName(mDocSettings.Document.FileName);

            this.dsReporting.ReportHeader.Rows.Add(r);
        }

        #region --Reporting--

        /// <summary>
        /// The report binds each dataset by these names, so they must match the dataset names in
        /// the embedded report definition. The header is passed as its table, while the item data
        /// is passed as the sorted views.
        /// </summary>
        private List<ReportDataSource> MakeReportDataSources()
        {
            List<ReportDataSource> rds = new List<ReportDataSource>
            {
                new ReportDataSource("DSReportItemsUsed_ItemsUsedNormalProdLengths", dvItemsUsedNormal),
                new ReportDataSource("DSReportItemsUsed_ItemsUsedNormalLinearLength", dvItemsUsedLength),
                new ReportDataSource("DSReportItemsUsed_ItemsUsedProdLengthsBadLength", dvItemsUsedBad),
                new ReportDataSource("DSReporting_ReportHeader", dsReporting.ReportHeader),
                new ReportDataSource("DSReportItemsUsed_ItemsUsedNormalLengthAndQty", dvItemsUsedNormalLengthAndQuantity)
            };
            return rds;
        }

        #endregion

        #region --Private row methods--

        /// <summary>
        /// Routes one hole into the right table. Padded length = length + length/100 × wastage
        /// factor; for example, length 10 with factor 5 gives 10 + 0.1 × 5 = 10.5.
        /// </summary>
        private void AddProduct(DSProduct.ProductTypeRow prodTypeRow, DSProduct.ProductRow prodRow, Double length)
        {
            // calculate the length that we take away so that the length of the hole tie determines what is accually sent to getting
            double adjustedLength = length + (length / 100) * BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.ProductsUsedLengthWastageFactor;
            if (prodTypeRow.HasLengths)
            {
                // Selects the catalogue lengths of this product's range and type that are at least
                // the padded length, sorted ascending, so row 0 is the shortest stock length that
                // fits. For example, with stock lengths 9, 12 and 15 and a padded length of 10.5,
                // row 0 holds 12.
                DataView dv = new DataView(GlobalDataSets.ProductData.ProductTypeLengths, "ProductRangeId = '" + prodRow.ProductRangeId + "' and ProductTypeId = '" + prodRow.ProductTypeId + "' and Length >= " + adjustedLength, "Length", DataViewRowState.CurrentRows);
                if (dv != null && dv.Count > 0)
                {
                    DSProduct.ProductTypeLengthsRow r = (DSProduct.ProductTypeLengthsRow)dv[0].Row;
                    AddProductToNormal(prodTypeRow, prodRow, r, length, adjustedLength);
                }
                else
                {
                    // No stock length is long enough, so the hole is counted in the bad-length
                    // table instead.
                    AddProductToBad(prodTypeRow, prodRow, Math.Round(length, 2), adjustedLength);
                }
            }
            else
            {
                // Types without stock lengths pass no length row; AddProductToNormal reads it only
                // in its HasLengths branch.
                AddProductToNormal(prodTypeRow, prodRow, null, length, adjustedLength);
            }
        }

        /// <summary>
        /// HasLengths is checked before HasLengthAndQuantity, so a type with both flags is counted
        /// by stock length. Any type with neither flag falls into the linear-length total.
        /// </summary>
        private void AddProductToNormal(DSProduct.ProductTypeRow prodTypeRow, DSProduct.ProductRow prodRow, DSProduct.ProductTypeLengthsRow lengthRow, Double length, Double adjustedLength)
        {
            DSProduct.ProductRangeRow prodRange = GlobalDataSets.ProductData.ProductRange.FindByProductRangeId(prodRow.ProductRangeId);
            // Used when the range id has no matching row in the product data.
            String rangeName = "NOT KNOWN";
            if (prodRange != null)
            {
                rangeName = prodRange.ProductRangeName;
            }

            if (prodTypeRow.HasLengths)
            {
                // Keyed by range, type, product and stock length, so holes of one product cut to
                // different stock lengths give separate rows, and each hole adds one to its row's
                // quantity.
                DSReportItemsUsed.ItemsUsedNormalProdLengthsRow r =
                        this.dsReportItemUsed.ItemsUsedNormalProdLengths.FindByRangeNameTypeNameProductNameLength(rangeName, prodTypeRow.ProductTypeName, prodRow.ProductName, lengthRow.Length);

                if (r != null)
                {
                    r.Quantity = r.Quantity + 1;
                }
                else
                {
                    r = this.dsReportItemUsed.ItemsUsedNormalProdLengths.NewItemsUsedNormalProdLengthsRow();
                    r.RangeName = rangeName;
                    r.TypeName = prodTypeRow.ProductTypeName;
                    r.ProductName = prodRow.ProductName;
                    r.Length = lengthRow.Length;
                    r.Quantity = 1;
                    this.dsReportItemUsed.ItemsUsedNormalProdLengths.Rows.Add(r);
                }
            }
            else if (prodTypeRow.HasLengthAndQuantity)
            {
                // One row per range, type and product, which keeps both the summed padded length
                // and the hole count.
                DSReportItemsUsed.ItemsUsedNormalLengthAndQtyRow r =
                    this.dsReportItemUsed.ItemsUsedNormalLengthAndQty.FindByRangeNameTypeNameProductName(rangeName, prodTypeRow.ProductTypeName, prodRow.ProductName);

                if (r != null)
                {
                    r.Length = r.Length + (decimal)adjustedLength;
                    r.Quantity = r.Quantity + 1;
                }
                else
                {
                    r = this.dsReportItemUsed.ItemsUsedNormalLengthAndQty.NewItemsUsedNormalLengthAndQtyRow();
                    r.RangeName = rangeName;
                    r.TypeName = prodTypeRow.ProductTypeName;
                    r.ProductName = prodRow.ProductName;
                    r.Length = (decimal)adjustedLength;
                    r.Quantity = 1;
                    this.dsReportItemUsed.ItemsUsedNormalLengthAndQty.Rows.Add(r);
                }
            }
            else
            {
                // One row per range, type and product, which keeps only the summed padded length
                // and no count.
                DSReportItemsUsed.ItemsUsedNormalLinearLengthRow r =
                    this.dsReportItemUsed.ItemsUsedNormalLinearLength.FindByRangeNameTypeNameProductName(rangeName, prodTypeRow.ProductTypeName, prodRow.ProductName);

                if (r != null)
                {
                    r.Length = r.Length + (decimal)adjustedLength;
                }
                else
                {
                    r = this.dsReportItemUsed.ItemsUsedNormalLinearLength.NewItemsUsedNormalLinearLengthRow();
                    r.RangeName = rangeName;
                    r.TypeName = prodTypeRow.ProductTypeName;
                    r.ProductName = prodRow.ProductName;
                    r.Length = (decimal)adjustedLength;
                    this.dsReportItemUsed.ItemsUsedNormalLinearLength.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// Counts holes for which no stock length was long enough, with one row per range, type and
        /// product.
        /// </summary>
        private void AddProductToBad(DSProduct.ProductTypeRow prodTypeRow, DSProduct.ProductRow prodRow, Double length, Double adjustedLength)
        {
            DSProduct.ProductRangeRow prodRange = GlobalDataSets.ProductData.ProductRange.FindByProductRangeId(prodRow.ProductRangeId);
            String rangeName = "NOT KNOWN";
            if (prodRange != null)
            {
                rangeName = prodRange.ProductRangeName;
            }

            DSReportItemsUsed.ItemsUsedProdLengthsBadLengthRow r =
                    this.dsReportItemUsed.ItemsUsedProdLengthsBadLength.FindByRangeNameTypeNameProductName(rangeName, prodTypeRow.ProductTypeName, prodRow.ProductName);

            if (r != null)
            {
                r.Quantity = r.Quantity + 1;
            }
            else
            {
                r = this.dsReportItemUsed.ItemsUsedProdLengthsBadLength.NewItemsUsedProdLengthsBadLengthRow();
                r.RangeName = rangeName;
                r.TypeName = prodTypeRow.ProductTypeName;
                r.ProductName = prodRow.ProductName;
                r.Quantity = 1;
                this.dsReportItemUsed.ItemsUsedProdLengthsBadLength.Rows.Add(r);
            }
        }

        #endregion

        /// <summary>
        /// Both dataset fields are nulled, so any later report call on this object throws a
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.dsReportItemUsed.Dispose();
            this.dsReporting.Dispose();

            dsReportItemUsed = null;
            dsReporting = null;
        }

        #region --Printing
        
        /// <summary>
        /// Uses the views built by the last ReportProcess call.
        /// </summary>
        internal void Print()
        {
            List<ReportDataSource> rds = MakeReportDataSources();
            if (rds != null)
            {
                EmbeddedReport rp = new EmbeddedReport();
                rp.DataSources.Clear();
                rp.DataSources.AddRange(rds);

                // Selects the embedded report layout by this resource name.
                rp.ReportEmbeddedResource = "ItemsUsedReport";

                // Printing happens only when the user confirms the dialog; cancelling does
                // nothing.
                using (PrintDialog pd = new PrintDialog())
                {
                    if (pd.ShowDialog() == DialogResult.OK)
                    {
                        // Copies the chosen printer and its default paper size onto the report;
                        // the report's own margins are kept.
                        rp.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
                        rp.DefaultPageSettings.PaperSize = pd.PrinterSettings.DefaultPageSettings.PaperSize;
                        rp.UseDefaultPageMargins = false;
                        rp.Print();
                    }
                }
            }

        }

        /// <summary>
        /// Any existing file is deleted first. If the delete fails, for example because another
        /// program has the file open, a message is shown and nothing is written.
        /// </summary>
        internal void PrintPDF(String fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    MessageBox.Show(Properties.Resources.ErrorFileLockedByAnotherAppMsg);
                    return;
                }
            }

            List<ReportDataSource> rds = MakeReportDataSources();
            if (rds != null)
            {
                EmbeddedReport rp = new EmbeddedReport();
                rp.DataSources.Clear();
                rp.DataSources.AddRange(rds);

                rp.ReportEmbeddedResource = "ItemsUsedReport";

                // Metric documents use the first entry of the global PDF paper-size tables and all
                // other units use the third; name, width and length are read at the same index.
                if (this.mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    rp.PaperSize = new System.Drawing.Printing.PaperSize(GlobalDefines.PDFPaperSizes[0], GlobalDefines.PDFPaperSizeWidth[0], GlobalDefines.PDFPaperSizeLength[0]);
                }
                else
                {
                    rp.PaperSize = new System.Drawing.Printing.PaperSize(GlobalDefines.PDFPaperSizes[2], GlobalDefines.PDFPaperSizeWidth[2], GlobalDefines.PDFPaperSizeLength[2]);
                }
                rp.UseDefaultPageMargins = false;

                rp.PrintPDF(fileName);

                // wait 1/2 second now to allow the save process on disk to complete
                System.Threading.Thread.Sleep(500);

                // try open file 10 times
                Boolean isFileOk = false;
                // Each attempt opens the file for exclusive read-write access, and success means
                // the writer has released it. There are up to ten attempts, half a second apart;
                // with the initial wait, that gives up after about 5.5 seconds.
                int attempt = 10;
                while (!isFileOk && attempt > 0)
                {
                    try
                    {
                        using (FileStream f = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {
                            f.Close();
                        }
                        isFileOk = true;
                        break;
                    }
                    catch
                    {
                        isFileOk = false;
                    }
                    attempt--;

                    // wait 1/2 second between retries
                    System.Threading.Thread.Sleep(500);
                }

                if (isFileOk)
                {
                    try
                    {
                        // Opens the PDF with the shell's default handler for that file type, and
                        // any failure is reported in a message box.
                        Process p = Process.Start(fileName);
                    }
                    catch
                    {
                        MessageBox.Show(BLASTPlanSystem.Properties.Resources.PrintingErrorCannotOpenPDF + " " + fileName, Properties.Resources.PrintingErrorCannotOpenPDF, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.PrintingErrorCannotCheckPDF + " " + fileName, Properties.Resources.PrintingErrorCannotCheckPDF, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }

        }

        #endregion

        #region --CSV file methods--

        /// <summary>
        /// Deletes any existing file first, with the same behaviour as PrintPDF; if the delete
        /// fails, nothing is written.
        /// </summary>
        internal void SaveToCSV(String fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.ErrorFileLockedByAnotherAppMsg);
                    return;
                }
            }

            // With ASCII encoding, any character outside ASCII in a product or range name is
            // written as '?'.
            using (TextWriter tW = new System.IO.StreamWriter(fileName, false, Encoding.ASCII))
            {
                //heading
                string heading = "Product Range,Product Type,Product,IsStockLength,IsLinealLength,IsUnstockedLength,IsReportOnLengthAndQuantity,Length,Quantity";
                // Columns four to seven are flags that mark the table a row came from, and exactly
                // one of them is 1 on each row. Stock-length rows come first, then
                // length-and-quantity rows, then linear-length rows, then bad-length rows.
                tW.WriteLine(heading);

                foreach (DataRowView dataRow in this.dvItemsUsedNormal)
                {
                    string s = CsvField(dataRow["RangeName"]) + "," +
                               CsvField(dataRow["TypeName"]) + "," +
                               CsvField(dataRow["ProductName"]) + "," +
                               "1,0,0,0," +
                               dataRow["Length"].ToString() + "," +
                               dataRow["Quantity"].ToString();
                    tW.WriteLine(s);
                }

                foreach (DataRowView dataRow in this.dvItemsUsedNormalLengthAndQuantity)
                {
                    string s = CsvField(dataRow["RangeName"]) + "," +
                               CsvField(dataRow["TypeName"]) + "," +
                               CsvField(dataRow["ProductName"]) + "," +
                               "0,0,0,1," +
                               dataRow["Length"].ToString() + "," +
                               dataRow["Quantity"].ToString();
                    tW.WriteLine(s);
                }

                // The linear-length table keeps no count, so its quantity column is always written
                // as 1.
                foreach (DataRowView dataRow in this.dvItemsUsedLength)
                {
                    string s = CsvField(dataRow["RangeName"]) + "," +
                               CsvField(dataRow["TypeName"]) + "," +
                               CsvField(dataRow["ProductName"]) + "," +
                               "0,1,0,0," +
                               dataRow["Length"].ToString() + "," +
                               "1";
                    tW.WriteLine(s);
                }


                // Bad-length rows are flagged as unstocked lengths.
                foreach (DataRowView dataRow in this.dvItemsUsedBad)
                {
                    string s = CsvField(dataRow["RangeName"]) + "," +
                               CsvField(dataRow["TypeName"]) + "," +
                               CsvField(dataRow["ProductName"]) + "," +
                               "0,0,1,0," +
                               dataRow["Length"].ToString() + "," +
                               dataRow["Quantity"].ToString();
                    tW.WriteLine(s);
                }

                tW.Close();
            }
        }

        /// <summary>
        /// Quotes a field only when it holds a comma, a double quote, a carriage return or a line
        /// feed, and doubles any inner quotes. For example, Ab"c,d becomes "Ab""c,d". A null or
        /// DBNull value gives an empty field.
        /// </summary>
        internal static string CsvField(object value)
        {
            string s = Convert.ToString(value);
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                s = "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }

        #endregion

    }
}
