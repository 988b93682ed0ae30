/*
 * Builds a charge sheet from the open VectorDraw document and hands it to the report engine.
 * ReportProcess walks the model's holes into the two tables of DSReportChargeSheet: one row per
 * deck for charged holes, and one row per hole without a usable charge standard. It then fills a
 * single header row in DSReporting from the document settings. Print and PrintPDF bind the two
 * sorted DataViews and the header table to the embedded ChargeSheetReport definition, so
 * ReportProcess must run before either of them. SaveToCSV writes the deck table straight from the
 * dataset, and Dispose releases both datasets and leaves those fields null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Soap;

using System.Data;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;

using BLASTPlanSystem;

namespace BLASTPlanSystem.Reports
{
    public class ReportChargeSheet : IDisposable
    {

        #region Global Variables

        /// <summary>
        /// Supplies both the drawing document whose entities are read and every report header
        /// setting; it is set by the constructor and read on each report run.
        /// </summary>
        private Globals.bpDocumentSettings mDocSettings = null;
        /// <summary>
        /// Holds the HoleDeck and HolesNoChargeStandard tables, which each ProcessReportDetails
        /// call rebuilds from scratch.
        /// </summary>
        private DSReportChargeSheet dsReportChargeSheet = null;

        public Globals.bpDocumentSettings DocSettings
        {
            get { return mDocSettings; }
            set { mDocSettings = value; }
        }

        public DSReportChargeSheet DsReportChargeSheet
        {
            get { return dsReportChargeSheet; }
            set { dsReportChargeSheet = value; }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Views over the two tables, rebuilt at the end of ProcessReportDetails; they stay null
        /// until that has run once, and MakeReportDataSources passes them on unchanged.
        /// </summary>
        private DataView mDvHoleDeck = null;
        private DataView mDvHolesNoChargeStandard = null;
        /// <summary>
        /// Holds the single ReportHeader row written by GenerateReportHeaderDetails.
        /// </summary>
        private DSReporting dsReporting = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Only creates empty datasets; no report content exists until ReportProcess is called.
        /// </summary>
        public ReportChargeSheet(Globals.bpDocumentSettings docsettings)
        {
            mDocSettings = docsettings;

            dsReportChargeSheet = new DSReportChargeSheet();

            dsReporting = new DSReporting();
        }

        #endregion

        #region Properties

        public DataView DvHoleDeck
        {
            get { return mDvHoleDeck; }
            set { mDvHoleDeck = value; }
        }

        public DataView DvHolesNoChargeStandard
        {
            get { return mDvHolesNoChargeStandard; }
            set { mDvHolesNoChargeStandard = value; }
        }

        public DSReporting DsReporting
        {
            get { return dsReporting; }
            set { dsReporting = value; }
        }

        #endregion

        #region Process Report Details

        /// <summary>
        /// Walks every model entity once, in collection order. Each non-deleted, non-dummy hole
        /// takes the next hole number whether it is charged or not, so numbers in the two tables
        /// come from one shared sequence. A charged hole gives one HoleDeck row per deck, and any
        /// other hole gives one HolesNoChargeStandard row.
        /// </summary>
        public void ProcessReportDetails()
        {

            // Clearing the dataset empties both tables, so repeated runs do not accumulate rows.
            dsReportChargeSheet.Clear();

            int holeNumber = 0;

            // Running sum of the lengths of the decks already written for the current hole; it is
            // reset to zero at the start of each charged hole.
            double topOfCharge = 0;

            DSReportChargeSheet.HoleDeckRow holedeckrow;
            DSReportChargeSheet.HolesNoChargeStandardRow holenochargerow;

            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {

                if (!fig.Deleted)
                {

                    if (fig is DrawingObjects.bpHole && !(fig as DrawingObjects.bpHole).IsDummyHole)
                    {

                        DrawingObjects.bpHole bphole = (fig as DrawingObjects.bpHole);

                        holeNumber++;

                        if (bphole.ChargeStandardInUse)
                        {
                            topOfCharge = 0;
                            // The deck arrays are read in parallel at index i, so DeckArrayTypes
                            // and the explosive arrays need at least as many entries as
                            // DeckArrayLengths.
                            for (int i = 0; i < bphole.DeckArrayLengths.Count; i++)
                            {
                                holedeckrow = dsReportChargeSheet.HoleDeck.NewHoleDeckRow();

                                holedeckrow.HoleNumber = holeNumber;
                                holedeckrow.HoleId = bphole.HoleId;
                                holedeckrow.IdForSort = bphole.HoleId;
                                // A hole with an empty id sorts by its hole number as text
                                // instead; for example, the seventh hole sorts as "7".
                                if (holedeckrow.IdForSort == String.Empty)
                                {
                                    holedeckrow.IdForSort = holeNumber.ToString();
                                }
                                // Only the first deck carries the hole id and design length, so
                                // the report shows them once at the head of each hole's block of
                                // deck rows.
                                if (i == 0)
                                {
                                    holedeckrow.HoleIdForDisplay = bphole.HoleId;
                                    holedeckrow.HoleLengthDesign = bphole.HoleLength.ToString("0.0");
                                }
                                else
                                {
                                    holedeckrow.HoleIdForDisplay = String.Empty;
                                    holedeckrow.HoleLengthDesign = String.Empty;
                                }
                                // Measured length, water and wetside are always written blank by
                                // this method.
                                holedeckrow.HoleLengthMeasured = String.Empty;
                                holedeckrow.HoleWater = String.Empty;
                                holedeckrow.HoleWetside = String.Empty;
                                holedeckrow.DeckNumber = i + 1;
                                // Explosive decks put the density, plus the package diameter for
                                // packaged product, into the name and also get a mass; inert decks
                                // get a fixed name and a blank mass.
                                switch ((ChargeStandard.ChargeStandardGlobals.eDeckType)bphole.DeckArrayTypes[i])
                                {
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk:
                                        holedeckrow.DeckProductName = "Exp Bulk " + bphole.DeckArrayExplosiveDensity[i].ToString("0.0");
                                        holedeckrow.DeckMass = bphole.DeckArrayExplosiveMassQ[i].ToString("0.0");
                                        break;
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged:
                                        holedeckrow.DeckProductName = "Exp Pkg (Dia "+bphole.DeckArrayExplosivePkgDia[i].ToString("0.0")+") " + bphole.DeckArrayExplosiveDensity[i].ToString("0.0");
                                        holedeckrow.DeckMass = bphole.DeckArrayExplosiveMassQ[i].ToString("0.0");
                                        break;
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.InertAggregate:
                                        holedeckrow.DeckProductName = "Aggregate";
                                        holedeckrow.DeckMass = String.Empty;
                                        break;
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.InertAir:
                                        holedeckrow.DeckProductName = "Air";
                                        holedeckrow.DeckMass = String.Empty;
                                        break;
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.InertCutting:
                                        holedeckrow.DeckProductName = "Cutting";
                                        holedeckrow.DeckMass = String.Empty;
                                        break;
                                    case BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType.InertGasBag:
                                        holedeckrow.DeckProductName = "Gas-Bag";
                                        holedeckrow.DeckMass = String.Empty;
                                        break;
                                }

                                holedeckrow.DeckLength = bphole.DeckArrayLengths[i].ToString("0.0");
                                // Hole length minus the lengths of this deck and all earlier ones.
                                // For a 10.0 hole with decks of 2.0 then 3.0, deck 1 gives 10 − (2
                                // + 0) = 8.0 and deck 2 gives 10 − (3 + 2) = 5.0. When the decks
                                // add up to more than the hole, the negative result is clamped to
                                // 0.0.
                                double topoffm = bphole.HoleLength - (bphole.DeckArrayLengths[i] + topOfCharge);
                                if (topoffm < 0)
                                {
                                    topoffm = 0;
                                }
                                holedeckrow.DeckTopOfCharge = topoffm.ToString("0.0");
                                dsReportChargeSheet.HoleDeck.Rows.Add(holedeckrow);
                                // The sum is updated after the row is written, so this deck's
                                // length only counts for the decks that follow.
                                topOfCharge = topOfCharge + bphole.DeckArrayLengths[i];
                            }

                        }
                        else
                        {
                            holenochargerow = dsReportChargeSheet.HolesNoChargeStandard.NewHolesNoChargeStandardRow();
                            holenochargerow.HoleNumber = holeNumber;
                            holenochargerow.HoleId = bphole.HoleId;
                            holenochargerow.HoleLengthDesign = bphole.HoleLength.ToString("0.0");
                            // A hole whose standard exists but does not fit its length keeps that
                            // standard's name with a reason; otherwise the standard shows as None
                            // and the reason is blank.
                            if (bphole.ChargeStandardLengthOutOfRange)
                            {
                                holenochargerow.ChargeStandard = bphole.ChargeStandardName;
                                holenochargerow.Reason = "Out Of Length Range";
                            }
                            else
                            {
                                holenochargerow.ChargeStandard = "None";
                                holenochargerow.Reason = String.Empty;
                            }
                            dsReportChargeSheet.HolesNoChargeStandard.Rows.Add(holenochargerow);

                        }

                    }
                    
                }

            }

            // Both views filter on DataViewRowState.Added. The rows were added after Clear and
            // never accepted, so every row is visible; calling AcceptChanges on the dataset would
            // move them to Unchanged and empty both views. IdForSort sorts as text, so "10" comes
            // before "2", with decks in number order inside each hole.
            mDvHoleDeck = new DataView(dsReportChargeSheet.HoleDeck, "", "IdForSort, DeckNumber", DataViewRowState.Added);
            mDvHolesNoChargeStandard = new DataView(dsReportChargeSheet.HolesNoChargeStandard, "", "HoleId", DataViewRowState.Added);

        }

        #endregion

        #region Report Process

        /// <summary>
        /// Fills all report data in order, deck and no-charge tables first and then the header;
        /// Print and PrintPDF read what this leaves behind.
        /// </summary>
        public void ReportProcess()
        {
            //read document details
            ProcessReportDetails();

            GenerateReportHeaderDetails();
        }

        #endregion

        #region Report Header

        /// <summary>
        /// Replaces any earlier header with one row: an optional logo, five header and five detail
        /// strings from the document settings, and the document's file name without its folder.
        /// </summary>
        private void GenerateReportHeaderDetails()
        {

            dsReporting.ReportHeader.Rows.Clear();

            DSReporting.ReportHeaderRow headerrow;

            headerrow = dsReporting.ReportHeader.NewReportHeaderRow();

            //Logo
            headerrow.ShowLogo = false;
            // The logo is shown only when the setting is on and the document holds an image
            // labelled BORDER_LOGO_IMAGE; the image is stored in the row as PNG bytes.
            if (mDocSettings.ReportHeaderCompanyLogoShow)
            {
                vdImageDef vdImage = null;

                //add in header company image
                foreach (vdImageDef img in mDocSettings.Document.Images)
                {
                    if (img.Label == "BORDER_LOGO_IMAGE")
                    {
                        vdImage = img;
                        break;
                    }
                }
                if (vdImage != null)
                {
                    MemoryStream st = new MemoryStream();
                    vdImage.Image.Save(st, System.Drawing.Imaging.ImageFormat.Png);
                    headerrow.Logo = st.ToArray();
                    headerrow.ShowLogo = true;
                }
            }

            //Headers 1-5
            headerrow.Header1 = mDocSettings.ReportHeaderHeader1;
            headerrow.Header2 = mDocSettings.ReportHeaderHeader2;
            headerrow.Header3 = mDocSettings.ReportHeaderHeader3;
            headerrow.Header4 = mDocSettings.ReportHeaderHeader4;
            headerrow.Header5 = mDocSettings.ReportHeaderHeader5;

            //Details 1-5
            headerrow.Detail1 = mDocSettings.ReportHeaderDetail1;
            headerrow.Detail2 = mDocSettings.ReportHeaderDetail2;
            headerrow.Detail3 = mDocSettings.ReportHeaderDetail3;
            headerrow.Detail4 = mDocSettings.ReportHeaderDetail4;
            headerrow.Detail5 = mDocSettings.ReportHeaderDetail5;

            //File Name
            headerrow.FileName = System.IO.Path.GetFileName(mDocSettings.Document.FileName);

            dsReporting.ReportHeader.Rows.Add(headerrow);

        }

        #endregion

        #region MakeReportDataSources

        /// <summary>
        /// These names must match the dataset names used inside the ChargeSheetReport definition,
        /// or the report finds no data for them. The two views are still null if
        /// ProcessReportDetails has not run.
        /// </summary>
        private List<ReportDataSource> MakeReportDataSources()
        {

            List<ReportDataSource> datasources = new List<ReportDataSource>() { 
                    new ReportDataSource("DSReportChargeSheet_HoleDeck", mDvHoleDeck),
                new ReportDataSource("DSReporting_ReportHeader", dsReporting.ReportHeader),
                new ReportDataSource("DSReportChargeSheet_HolesNoChargeStandard", mDvHolesNoChargeStandard)};
                
                return datasources;


        }

        #endregion

        #region Dispose

        /// <summary>
        /// After this, ProcessReportDetails, header generation and SaveToCSV would dereference the
        /// null dataset fields, so the object cannot be reused.
        /// </summary>
        public void Dispose()
        {

            if (dsReportChargeSheet != null)
            {
                dsReportChargeSheet.Dispose();
            }

            if (dsReporting != null)
            {
                dsReporting.Dispose();
            }

            dsReportChargeSheet = null;
            dsReporting = null;

        }

        #endregion 

        #region Internal Report Functions

        /// <summary>
        /// Prints the charge sheet report
        /// </summary>
        internal void Print()
        {

            //find items in list
            List<ReportDataSource> datasources = MakeReportDataSources();

            if (datasources != null)
            {

                //create a report document to print     
                EmbeddedReport report1 = new EmbeddedReport();
                // Clearing first means exactly the three sources from MakeReportDataSources are
                // bound to the report.
                report1.DataSources.Clear();
                report1.DataSources.AddRange(datasources);

                //report definition
                report1.ReportEmbeddedResource = "ChargeSheetReport";

                // Nothing prints if the user cancels; otherwise the chosen printer and its default
                // paper size are copied onto the report's own settings.
                using (PrintDialog pd = new PrintDialog())
                {

                    if (pd.ShowDialog() == DialogResult.OK)
                    {

                        report1.PrinterSettings.PrinterName = pd.PrinterSettings.PrinterName;
                        report1.DefaultPageSettings.PaperSize = pd.PrinterSettings.DefaultPageSettings.PaperSize;
                        report1.UseDefaultPageMargins = false;


                        report1.Print();


                    }

                }

            }


        }

        /// <summary>
        /// Saves the charge sheet report as a PDF file and opens it
        /// </summary>
        internal void PrintPDF(string fileName)
        {

            // An existing file is removed first. If it cannot be deleted, for example because it
            // is open elsewhere, a message is shown and no PDF is written.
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

            //find items in list
            List<ReportDataSource> datasources = MakeReportDataSources();

            if (datasources != null)
            {

                //create a report document to print     
                EmbeddedReport report1 = new EmbeddedReport();
                report1.DataSources.Clear();
                report1.DataSources.AddRange(datasources);

                //report definition
                report1.ReportEmbeddedResource = "ChargeSheetReport";

                ///handle the paper size based on document settings rather than printer settings
                if (mDocSettings.MeasurementUnits == Globals.GlobalDefines.eMeasurementUnits.Metres)
                {
                    //metric paper size
                    report1.PaperSize = new PaperSize(Globals.GlobalDefines.PDFPaperSizes[0], Globals.GlobalDefines.PDFPaperSizeWidth[0], Globals.GlobalDefines.PDFPaperSizeLength[0]);

                }
                else
                {
                    //imperial paper size
                    report1.PaperSize = new PaperSize(Globals.GlobalDefines.PDFPaperSizes[2], Globals.GlobalDefines.PDFPaperSizeWidth[2], Globals.GlobalDefines.PDFPaperSizeLength[2]);

                }

                // By this point the paper size comes from the document's measurement units: entry
                // 0 of the PDF size tables for metres and entry 2 otherwise, regardless of any
                // printer.
                report1.UseDefaultPageMargins = false;

                report1.PrintPDF(fileName);

                //wait for half a second as the operating system sometimes needs time to complete its work before handling over the pdf file
                System.Threading.Thread.Sleep(500);

                //try and read the file 10 times with a 0.5s delay - if it finaly works then our job is done
                bool workingFile = false;
                // The check opens the file with FileShare.None, which only succeeds once no other
                // handle holds it. Counting the first pause and the pause after each failed try,
                // the wait before giving up is at most about 5.5 seconds.
                int attempts = 10;
                while (!workingFile && attempts > 0)
                {

                    try
                    {

                        using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {

                            fs.Close();

                        }
                        workingFile = true;//capture success of process

                    }
                    catch
                    {//capture failure of process
                        workingFile = false;
                    }

                    if (workingFile)
                    {//escape from loop we got our file
                        break;
                    }

                    attempts--;

                    //wait for half a second and then try again
                    System.Threading.Thread.Sleep(500);

                }

                //view the document in its native application
                if (workingFile)
                {

                    try
                    {

                        // If no viewer can be launched, an error is shown, but the PDF that was
                        // written stays in place.
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start(fileName);

                    }
                    catch
                    {
                        MessageBox.Show(Properties.Resources.PrintingErrorCannotOpenPDF + " " + fileName, Properties.Resources.PrintingErrorCannotOpenPDF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {

                    // Reached only when all ten exclusive opens failed; the file may exist, but it
                    // is not opened.
                    MessageBox.Show(Properties.Resources.PrintingErrorCannotCheckPDF + " " + fileName, Properties.Resources.PrintingErrorCannotCheckPDF, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }

        }

        /// <summary>
        /// Writes one line per HoleDeck row, using the display strings already formatted by
        /// ProcessReportDetails. Rows come in table insertion order, not the sorted view order, and
        /// holes without a charge standard are not written. Fields are joined with commas and are
        /// not quoted.
        /// </summary>
        internal void SaveToCSV(string fileName)
        {

            // Uses the same delete-or-abort step as PrintPDF.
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

            // The file is overwritten and encoded as ASCII, so any non-ASCII character in a hole
            // id or product name is written as '?'.
            using (TextWriter tw = new StreamWriter(fileName, false, System.Text.Encoding.ASCII))
            {

                //write the header
                String sLine = "Hole Id,Hole Length - Design,Deck #,Deck Product,Deck Length,Deck Mass,Deck Top Of Charge";
                tw.WriteLine(sLine);

                foreach (DSReportChargeSheet.HoleDeckRow row in dsReportChargeSheet.HoleDeck.Rows)
                {

                    // HoleId is repeated on every deck line, while HoleLengthDesign is blank after
                    // a hole's first deck, as ProcessReportDetails stored it.
                    sLine = row.HoleId + "," + row.HoleLengthDesign + "," + row.DeckNumber.ToString() + "," + ReportItemsUsed.CsvField(row.DeckProductName) + "," + row.DeckLength + "," + row.DeckMass + "," + row.DeckTopOfCharge;

                    tw.WriteLine(sLine);

                }

                tw.Close();

            }

        }


        #endregion

    }

}
