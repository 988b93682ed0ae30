/*
 * Turns the document's hookup sequences into typed report tables and outputs them as a printout, a
 * PDF or a CSV file. ProcessReportDetails fills one Hookups row per sequence, one Sequence row per
 * detonator along each path, and one HolesNotHookedup row for each real hole on no path. It then
 * builds the sorted DataViews that every output reads, while GenerateReportHeaderDetails fills the
 * single header row. ReportProcess runs both of these, and Print, PrintPDF and SaveToCSV expect
 * that to have happened because they read the views and the header table. Dispose releases both
 * datasets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.vdPrimaries;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.IO;
using BLASTPlanSystem.Forms;
using Microsoft.Reporting.WinForms;
using Infragistics.Win.UltraWinGrid;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Analysis;
using System.Data;
using VectorDraw.Professional.ControlEx;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.CustomControls;
using System.Windows.Forms;
using System.Drawing.Printing;
using BLASTPlanSystem.Globals;
using System.Threading;
using System.Diagnostics;
using System.Data.Odbc;
using BLASTPlanSystemResources = BLASTPlanSystem.Properties.Resources;

namespace BLASTPlanSystem.Reports
{
    public class ReportHookups : IDisposable
    {
        #region public properties

        public bpDocumentSettings DocSettings { get { return mDocSettings; } set { mDocSettings = value; } }
        public DSReportHookups DsReportHookups { get { return dsReportHookups; } set { dsReportHookups = value; } }
        public DSReporting DsReporting { get { return dsReporting; } set { dsReporting = value; } }
        public DataView DvHookups { get { return dvHookups; } set { dvHookups = value; } }
        public DataView DvSequences { get { return dvSequences; } set { dvSequences = value; } }
        public DataView DvUnHookedHoles { get { return dvUnHookedHoles; } set { dvUnHookedHoles = value; } }

        #endregion

        #region private fields

        private bpDocumentSettings mDocSettings = null;

        /// <summary>
        /// Both datasets are created once in the constructor and reused; before each fill,
        /// ProcessReportDetails clears the hookup dataset and the header method clears its table.
        /// </summary>
        DSReportHookups dsReportHookups = null;
        DSReporting dsReporting = null;

        /// <summary>
        /// Null until ProcessReportDetails builds them.
        /// </summary>
        DataView dvHookups = null;
        DataView dvSequences = null;
        DataView dvUnHookedHoles = null;

        #endregion

        #region constructor/destructor

        /// <summary>
        /// Creates empty datasets only; nothing is read from the document until
        /// ProcessReportDetails runs.
        /// </summary>
        public ReportHookups(bpDocumentSettings docsettings)
            : base()
        {
            mDocSettings = docsettings;
            dsReportHookups = new DSReportHookups();
            dsReporting = new DSReporting();
        }

        #endregion

        #region report methods

        /// <summary>
        /// Starts from every non-deleted, non-dummy hole and removes each hole that appears on a
        /// hookup, so the holes left over become the not-hooked-up list. Without hookup sequences
        /// no rows are added and only empty views are built.
        /// </summary>
        public void ProcessReportDetails()
        {
            dsReportHookups.Clear();
            List<bpHole> holesList = new List<bpHole>();
            foreach (vdFigure fig in mDocSettings.Document.Model.Entities)
            {
                if (!fig.Deleted)
                {
                    if (fig is bpHole)
                    {
                        if (!(fig as bpHole).IsDummyHole)
                        {
                            holesList.Add(fig as bpHole);
                        }
                    }
                }
            }

            if (mDocSettings.HookupSequences != null)
            {
                foreach (HookupSequence hookup in mDocSettings.HookupSequences)
                {
                    DSReportHookups.HookupsRow hRow = dsReportHookups.Hookups.NewHookupsRow();
                    hRow.HookupNumber = hookup.Number;

                    double surfaceLength = 0.0;
                    double downlineLength = 0.0;

                    // Each path's detonator numbering normally starts at 1 plus the offset. When
                    // paths share one number range, path n starts after n-1 full paths; for
                    // example, an offset of 0 and 100 detonators per path give path 3 a first
                    // number of (3-1)*100+1 = 201. An unlimited path size (int.MaxValue) or
                    // independent numbering keeps the 1-plus-offset start.
                    int seqNumber = 1 + mDocSettings.ElectronicDetonatorSystem.FirstDetonatorNumberOffset; ;
                    if (hookup.Number > 1 && mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath < int.MaxValue && !mDocSettings.ElectronicDetonatorSystem.NumberPathsIndependently)
                    {
                        seqNumber = (hookup.Number - 1) * mDocSettings.ElectronicDetonatorSystem.MaximumDetsPerWiringPath + 1 + mDocSettings.ElectronicDetonatorSystem.FirstDetonatorNumberOffset;
                    }

                    hRow.Prefix = mDocSettings.ElectronicDetonatorSystem.SequenceMnemonic;
                    // The name is the mnemonic prefix followed by a letter or a number for the
                    // path, plus the start point's equipment ID in brackets when that option is on
                    // and an ID exists.
                    if (mDocSettings.ElectronicDetonatorSystem.UsePathLetter)
                        hRow.HookupName = hRow.Prefix + TypeConverterHookupID.NumberToLetter(hRow.HookupNumber);
                    else
                        hRow.HookupName = hRow.Prefix + hRow.HookupNumber.ToString();
                    if (mDocSettings.ElectronicDetonatorSystem.ShowEquipmentID && !String.IsNullOrEmpty(hookup.StartPoint.EquipmentID))
                        hRow.HookupName += String.Format(" ({0})", hookup.StartPoint.EquipmentID);

                    // Each tie adds its start hole with the tie length as surface length, and the
                    // last tie also adds its end hole with zero length, so a path of n ties
                    // reports n+1 holes. seqNumber and downlineLength carry on across holes
                    // through the ref parameters.
                    for (int i = 0; i < hookup.SortedHookups.Count; i++)
                    {
                        bpHoleTie tie = hookup.SortedHookups[i];
                        surfaceLength += tie.RealLength;
                        AddHoleToReport(hookup.SortedHookups[i].HoleStart, hRow, tie.RealLength, ref downlineLength, ref seqNumber);

                        if (i == hookup.SortedHookups.Count - 1)
                        {
                            AddHoleToReport(tie.HoleEnd, hRow, 0.0, ref downlineLength, ref seqNumber);
                        }

                        //Remove holes from the list that we are reporting on
                        if (holesList.Contains(tie.HoleStart))
                            holesList.Remove(tie.HoleStart);

                        if (holesList.Contains(tie.HoleEnd))
                            holesList.Remove(tie.HoleEnd);
                    }

                    // Path totals: surface is the sum of tie lengths, and downline is the sum over
                    // every detonator row added for the path.
                    hRow.DownlineLength = downlineLength;
                    hRow.SurfaceLength = surfaceLength;

                    dsReportHookups.Hookups.Rows.Add(hRow);
                }

                //Add the non wired detonators to the report too
                foreach (bpHole hole in holesList)
                {
                    DSReportHookups.HolesNotHookedupRow holeRow = dsReportHookups.HolesNotHookedup.NewHolesNotHookedupRow();
                    holeRow.HoleId = hole.HoleId;
                    holeRow.Delay = hole.HoleFiringTime.ToString();
                    // CollarPoint and ToePoint hold x,y,z as one comma-joined string alongside the
                    // separate coordinate columns.
                    holeRow.CollarPoint = String.Format("{0},{1},{2}", hole.Origin.x, hole.Origin.y, hole.Origin.z);
                    holeRow.CollarX = hole.Origin.x;
                    holeRow.CollarY = hole.Origin.y;
                    holeRow.CollarZ = hole.Origin.z;
                    holeRow.ToePoint = String.Format("{0},{1},{2}", hole.HoleToePoint.x, hole.HoleToePoint.y, hole.HoleToePoint.z);
                    holeRow.ToeX = hole.HoleToePoint.x;
                    holeRow.ToeY = hole.HoleToePoint.y;
                    holeRow.ToeZ = hole.HoleToePoint.z;

                    string rowName = "";
                    string rowNumber = "";

                    ParseRowNameAndNumberFromHoleId(holeRow.HoleId, out rowName, out rowNumber);

                    holeRow.RowName = rowName;
                    holeRow.RowNumber = rowNumber;
                    
                    dsReportHookups.HolesNotHookedup.Rows.Add(holeRow);
                }

                // The views show rows in the Added state, which every row created since the Clear
                // above has, sorted for display.
                dvHookups = new DataView(dsReportHookups.Hookups, "", "HookupNumber", DataViewRowState.Added);
                dvSequences = new DataView(dsReportHookups.Sequence, "", "HookupNumber, SequenceNumber", DataViewRowState.Added);

                //Alternate the row shading each time the hole changes
                bool shade = false;
                string lastHoleId = "";
                // Walks the sequences in hookup and then sequence order and flips the shade
                // whenever HoleId changes, so all detonator rows of one hole share a shade and
                // neighbouring holes alternate.
                foreach (DataRowView rowView in dvSequences)
                {
                    DSReportHookups.SequenceRow seqRow = (DSReportHookups.SequenceRow)rowView.Row;
                    if (seqRow.HoleId != lastHoleId)
                    {
                        lastHoleId = seqRow.HoleId;
                        shade = !shade;
                    }
                    seqRow.RowShade = shade;
                }

                dvUnHookedHoles = new DataView(dsReportHookups.HolesNotHookedup, "", "HoleId", DataViewRowState.Added);
            }
            else
            {
                dvHookups = new DataView(dsReportHookups.Hookups, "", "HookupNumber", DataViewRowState.Added);
                dvSequences = new DataView(dsReportHookups.Sequence, "", "HookupNumber, SequenceNumber", DataViewRowState.Added);
                dvUnHookedHoles = new DataView(dsReportHookups.HolesNotHookedup, "", "HoleId", DataViewRowState.Added);
            }
        }

        /// <summary>
        /// Adds one Sequence row per entry in DetonatorArrayFiringTimesToUse. The depth for
        /// detonator i is the sum of the first DetonatorArrayDecks[i] deck lengths plus its
        /// position, and its downline is the hole length minus that depth. Example: hole length 12,
        /// deck lengths 3 and 4, and a DetonatorArrayDecks value of 1 with position 1.5 give 3 +
        /// 1.5 = 4.5 and a downline of 7.5.
        /// </summary>
        private void AddHoleToReport(bpHole hole, DSReportHookups.HookupsRow hRow, double tieLength, ref double totDownlineLength, ref int SeqNumber)
        {
            for (int i = 0; i < hole.DetonatorArrayFiringTimesToUse.Count; i++)
            {
                int decks_to_this_detonator = hole.DetonatorArrayDecks[i];
                double length_of_decks = 0.0;

                for (int a = 0; a < decks_to_this_detonator; a++)
                {
                    length_of_decks += hole.DeckArrayLengths[a];
                }

                length_of_decks += hole.DetonatorArrayPositions[i];

                double downlineLength = hole.HoleLength - length_of_decks;
                totDownlineLength += downlineLength;

                DSReportHookups.SequenceRow seqRow = dsReportHookups.Sequence.NewSequenceRow();
                seqRow.HoleId = hole.HoleId; 
                // The display hole ID and the surface length go only on a hole's first detonator
                // row, so the report names the hole once and counts the tie length once.
                if (i == 0) 
                {
                    seqRow.HoleIdForDisplay = hole.HoleId;
                }
                else
                {
                    seqRow.HoleIdForDisplay = String.Empty;
                }
                seqRow.HookupNumber = hRow.HookupNumber;
                seqRow.HookupName = hRow.HookupName;
                seqRow.SequenceNumber = SeqNumber;
                seqRow.Delay = hole.DetonatorArrayFiringTimesToUse[i].ToString();
                seqRow.CollarPoint = String.Format("{0},{1},{2}", hole.Origin.x, hole.Origin.y, hole.Origin.z);
                seqRow.CollarX = hole.Origin.x;
                seqRow.CollarY = hole.Origin.y;
                seqRow.CollarZ = hole.Origin.z;
                seqRow.ToePoint = String.Format("{0},{1},{2}", hole.HoleToePoint.x, hole.HoleToePoint.y, hole.HoleToePoint.z);
                seqRow.ToeX = hole.HoleToePoint.x;
                seqRow.ToeY = hole.HoleToePoint.y;
                seqRow.ToeZ = hole.HoleToePoint.z;

                string rowName = "";
                string rowNumber = "";

                ParseRowNameAndNumberFromHoleId(seqRow.HoleId, out rowName, out rowNumber);

                seqRow.RowName = rowName;
                seqRow.RowNumber = rowNumber;

                seqRow.Prefix = hRow.Prefix;

                seqRow.DownlineLength = downlineLength;
                seqRow.SurfaceLength = i == 0 ? tieLength : 0.0;

                dsReportHookups.Sequence.Rows.Add(seqRow);

                // The shared counter advances once per detonator row, not once per hole.
                SeqNumber++;
            }
        }

        /// <summary>
        /// Splits an ID into its leading run of letters A-Z, after trimming and upper-casing, and
        /// the run of digits right after it; anything that follows is ignored. Examples: 'ab12c'
        /// gives 'AB' and '12', '12A' gives '' and '12', and a blank ID gives two empty strings.
        /// </summary>
        private void ParseRowNameAndNumberFromHoleId(string holeId, out string RowName, out string RowNumber)
        {
            RowName = "";
            RowNumber = "";

            string id = holeId.Trim();
            id = id.ToUpper();

            if (id != string.Empty)
            {
                RowName = "";
                while (id.Length > 0)
                {
                    bool found = false;

                    if (id[0] >= 'A' &&
                        id[0] <= 'Z')
                    {
                        found = true;
                        RowName += id[0];
                    }

                    if (!found)
                        break;

                    id = id.Substring(1);
                }

                RowNumber = "";
                while (id.Length > 0)
                {
                    bool found = false;

                    if (id[0] >= '0' &&
                        id[0] <= '9')
                    {
                        found = true;
                        RowNumber += id[0];
                    }

                    if (!found)
                        break;

                    id = id.Substring(1);
                }
            }
        }

        /// <summary>
        /// Fills every report table; call this before any output method.
        /// </summary>
        public void ReportProcess()
        {
            ProcessReportDetails();
            GenerateReportHeaderDetails();
        }

        /// <summary>
        /// Rebuilds the single header row from document settings. The logo comes from the document
        /// image labelled BORDER_LOGO_IMAGE, encoded as PNG bytes; if the setting is off or no such
        /// image exists, ShowLogo stays false and no logo bytes are set.
        /// </summary>
        private void GenerateReportHeaderDetails()
        {
            dsReporting.ReportHeader.Rows.Clear();

            DSReporting.ReportHeaderRow row = dsReporting.ReportHeader.NewReportHeaderRow();

            row.ShowLogo = false;

            if (mDocSettings.ReportHeaderCompanyLogoShow)
            {
                vdImageDef img = null;
                foreach (vdImageDef img1 in mDocSettings.Document.Images)
                {
                    if (img1.Label == "BORDER_LOGO_IMAGE")
                    {
                        img = img1;
                        break;
                    }
                }

                if (img != null)
                {
                    MemoryStream ms = new MemoryStream();
                    img.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    row.Logo = ms.ToArray();

                    row.ShowLogo = true;
                }
            }

            row.Header1 = mDocSettings.ReportHeaderHeader1;
            row.Header2 = mDocSettings.ReportHeaderHeader2;
            row.Header3 = mDocSettings.ReportHeaderHeader3;
            row.Header4 = mDocSettings.ReportHeaderHeader4;
            row.Header5 = mDocSettings.ReportHeaderHeader5;
            row.Detail1 = mDocSettings.ReportHeaderDetail1;
            row.Detail2 = mDocSettings.ReportHeaderDetail2;
            row.Detail3 = mDocSettings.ReportHeaderDetail3;
            row.Detail4 = mDocSettings.ReportHeaderDetail4;
            row.Detail5 = mDocSettings.ReportHeaderDetail5;
            // Feet selects the imperial length abbreviation; any other unit gets the metric one.
            row.DistanceUnit = mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Feet ? BLASTPlanSystemResources.LengthUnitsImperialAbbrev : BLASTPlanSystemResources.LengthUnitsMetricAbbrev;
            // Only the file name, without its folders, goes into the header.
            row.FileName = Path.GetFileName(mDocSettings.Document.FileName);

            dsReporting.ReportHeader.Rows.Add(row);
        }

        #endregion

        /// <summary>
        /// Pairs each view and the header table with a data source name for the embedded
        /// HookupsReport; the views are whatever ProcessReportDetails last built.
        /// </summary>
        private List<ReportDataSource> MakeReportDataSources()
        {
            List<ReportDataSource> dataSources = new List<ReportDataSource>()
                {
                    new ReportDataSource("DSReportHookups_Hookups", dvHookups),
                    new ReportDataSource("DSReportHookups_Sequence", dvSequences),
                    new ReportDataSource("DSReportHookups_HolesNotHookedup", dvUnHookedHoles),
                    new ReportDataSource("DSReporting_ReportHeader", dsReporting.ReportHeader)
                };

            return dataSources;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes and nulls both datasets, after which ProcessReportDetails and the header method
        /// can no longer fill them.
        /// </summary>
        public void Dispose()
        {
            dsReportHookups.Dispose();
            dsReporting.Dispose();

            dsReportHookups = null;
            dsReporting = null;
        }

        #endregion

        /// <summary>
        /// Prints only if the user confirms the print dialog, using the chosen printer name and
        /// that printer's default paper size; default page margins are switched off.
        /// </summary>
        internal void Print()
        {
            List<ReportDataSource> dataSources = MakeReportDataSources();

            if (dataSources != null)
            {
                EmbeddedReport embReport = new EmbeddedReport();
                embReport.DataSources.Clear();
                embReport.DataSources.AddRange(dataSources);
                embReport.ReportEmbeddedResource = "HookupsReport";

                using (PrintDialog dialog = new PrintDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        embReport.PrinterSettings.PrinterName = dialog.PrinterSettings.PrinterName;
                        embReport.DefaultPageSettings.PaperSize = dialog.PrinterSettings.DefaultPageSettings.PaperSize;
                        embReport.UseDefaultPageMargins = false;
                        embReport.Print();
                    }
                }
            }
        }
        /// <summary>
        /// Deletes any existing file first and stops with a message if it cannot, for example when
        /// another program holds it open. The paper size uses entry 0 of the PDF size tables for
        /// metres and entry 2 otherwise.
        /// </summary>
        internal void PrintPDF(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    MessageBox.Show(BLASTPlanSystemResources.ErrorFileLockedByAnotherAppMsg);
                    return;
                }
            }

            List<ReportDataSource> dataSources = MakeReportDataSources();

            if (dataSources != null)
            {
                EmbeddedReport embReport = new EmbeddedReport();
                embReport.DataSources.Clear();
                embReport.DataSources.AddRange(dataSources);
                embReport.ReportEmbeddedResource = "HookupsReport";
                if (mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    embReport.PaperSize = new PaperSize(GlobalDefines.PDFPaperSizes[0], GlobalDefines.PDFPaperSizeWidth[0], GlobalDefines.PDFPaperSizeLength[0]);
                }
                else
                {
                    embReport.PaperSize = new PaperSize(GlobalDefines.PDFPaperSizes[2], GlobalDefines.PDFPaperSizeWidth[2], GlobalDefines.PDFPaperSizeLength[2]);
                }
                embReport.UseDefaultPageMargins = false;
                embReport.PrintPDF(fileName);

                //Sleep for just a moment please
                //To give the apps "breathing room"
                Thread.Sleep(500);

                //Await that PDF file for just up to 5 seconds to be opened
                bool available = false;

                // After the half-second pause, tries up to 10 times, half a second apart, to open
                // the file exclusively; success shows that no other process holds it. That makes
                // roughly 5.5 seconds in all before giving up.
                int maxtries = 10;
                while (!available && maxtries > 0)
                {
                    try
                    {
                        using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {
                            fs.Close();
                        }
                        available = true;
                    }
                    catch
                    {
                        available = false;
                        maxtries--;
                        Thread.Sleep(500);
                    }
                }

                if (available)
                {
                    try
                    {
                        // Opens the PDF with the program the system associates with it; a failure
                        // only shows a message.
                        Process.Start(fileName);
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show(
                        BLASTPlanSystemResources.PrintingErrorCannotOpenPDF + " " + fileName,
                        BLASTPlanSystemResources.PrintingErrorCannotOpenPDF,
                        MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                else
                {
                    System.Windows.Forms.MessageBox.Show(
                        BLASTPlanSystemResources.PrintingErrorCannotCheckPDF + " " + fileName,
                        BLASTPlanSystemResources.PrintingErrorCannotCheckPDF,
                        MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes two ASCII CSV sections: one line per hookup, then one line per detonator sequence
        /// row, in the order of dvHookups and dvSequences, so ProcessReportDetails must have run
        /// first. Values are joined with commas using their ToString output.
        /// </summary>
        internal void SaveToCSV(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileName);
                }
                catch
                {
                    MessageBox.Show(BLASTPlanSystemResources.ErrorFileLockedByAnotherAppMsg);
                    return;
                }
            }

            using (TextWriter writer = new StreamWriter(fileName, false, Encoding.ASCII))
            {
                 // In this section the 'Sequence #' column holds the hookup number.
                 string header = "Sequence #,Surface Length,Downline Length";
                 writer.WriteLine(header);

                foreach (object rview in dvHookups)
                {
                    DataRowView seq = (DataRowView)rview;

                    string line = seq["HookupNumber"].ToString() + "," +
                        seq["SurfaceLength"].ToString() + "," +
                        seq["DownlineLength"].ToString();

                    writer.WriteLine(line);
                }

                 // Here 'Sequence #' holds the hookup number and 'Sequence' the detonator sequence
                 // number.
                 header = "Hole Id,Sequence #,Sequence,Delay,RowName,RowNumber,Collar X,Collar Y,Collar Z,Toe X,Toe Y,Toe Z";
                 writer.WriteLine(header);

                foreach (object rview in dvSequences)
                {
                    DataRowView seq = (DataRowView)rview;

                    string line = seq["HoleId"].ToString() + "," +
                        seq["HookupNumber"].ToString() + "," +
                        seq["SequenceNumber"].ToString() + "," +
                        seq["Delay"].ToString() + "," +
                        seq["RowName"].ToString() + "," +
                        seq["RowNumber"].ToString() + "," +
                        seq["CollarX"].ToString() + "," +
                        seq["CollarY"].ToString() + "," +
                        seq["CollarZ"].ToString() + "," +
                        seq["ToeX"].ToString() + "," +
                        seq["ToeY"].ToString() + "," +
                        seq["ToeZ"].ToString();

                    writer.WriteLine(line);
                }

                writer.Close();
            }
        }
    }
}
