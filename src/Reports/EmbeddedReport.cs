using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Infragistics.Win.Printing;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace BLASTPlanSystem.Reports
{
    public class EmbeddedReport
    {

        //For Resource file rather than Physical ones.
        private string _reportEmbeddedResource=null;


        #region Fields

        //Controls page numbering.
        private int _currentPage;

        //We are going to simulate a printed page as a meta file.
        private IList<Stream> _pages;

        //UltraWindowsPrintDocument 
        private UltraPrintDocument _printDocument;

        private string _reportFile;
        private double _pageMarginTopCM = 1.0;
        private double _pageMarginBottomCM = 1.0;
        private double _pageMarginLeftCM = 1.0;
        private double _pageMarginRightCM = 1.0;
        private Boolean _UseDefaultPageMargins = true;

        //Used to control is preview or print print
        private bool _previewing;
        private Type _printPreviewDialogType = typeof(UltraPrintPreviewDialog);

        private List<ReportDataSource> _reportDataSources =  new List<ReportDataSource>();

        #endregion

        #region Fields
        
        //GetDeviceCaps indices for the physical printable offsets.
        private const int PHYSICALOFFSETY = 113;
        private const int PHYSICALOFFSETX = 112;

        //Pull Information from the printer regarding resolution.
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        public double PageMarginTopCM
        {
            get { return _pageMarginTopCM; }
            set { _pageMarginTopCM = value; }
        }

        public double PageMarginBottomCM
        {
            get { return _pageMarginBottomCM; }
            set { _pageMarginBottomCM = value; }
        }

        public double PageMarginLeftCM
        {
            get { return _pageMarginLeftCM; }
            set { _pageMarginLeftCM = value; }
        }

        public double PageMarginRightCM
        {
            get { return _pageMarginRightCM; }
            set { _pageMarginRightCM = value; }
        }

        public bool UseDefaultPageMargins
        {
            get { return _UseDefaultPageMargins; }
            set { _UseDefaultPageMargins = value; }
        }


        public string ReportEmbeddedResource
        {
            get { return _reportEmbeddedResource; }
            set { _reportEmbeddedResource = value; }
        }


        private Rectangle GetPageBounds(PrintPageEventArgs e)
        {
            Rectangle pageBounds = e.PageBounds;

            if (!this._previewing)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                int physPageOffsetX = EmbeddedReport.GetDeviceCaps(hdc, EmbeddedReport.PHYSICALOFFSETX);
                int physPageOffsetY = EmbeddedReport.GetDeviceCaps(hdc, EmbeddedReport.PHYSICALOFFSETY);
                e.Graphics.ReleaseHdc(hdc);
                physPageOffsetX = (int)((double)physPageOffsetX * 100.0 / e.Graphics.DpiX);
                physPageOffsetY = (int)((double)physPageOffsetY * 100.0 / e.Graphics.DpiY);
                pageBounds.Offset(-physPageOffsetX, -physPageOffsetY);
            }

            return pageBounds;
        }

        public List<ReportDataSource> DataSources
        {
            get { return _reportDataSources; }
        }
        
        public PrinterSettings PrinterSettings
        {
            get { return _printDocument.PrinterSettings; }
        }

        //get or set the report file  (design time and run time)
        public string ReportFile
        {
            get { return _reportFile; }
            set { _reportFile = value; }
        }

        #endregion

        #region Constructor
        public EmbeddedReport()
        {
            //Set up printing object and print page event. PrintPage raised on a document's Print() method.

            _printDocument = new UltraPrintDocument();
            _printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
            _pages = new List<Stream>();

        }
        #endregion Constructor

        #region Show Settings
        public Boolean ShowSettings()
        {
            using (PageSetupDialog psd = new PageSetupDialog())
            {
                psd.EnableMetric = true;
                psd.Document = _printDocument;
                return (psd.ShowDialog() == DialogResult.OK);
            }
        }
        #endregion


        public PageSettings DefaultPageSettings
        {
            get { return _printDocument.DefaultPageSettings; }
        }

        //The paper size of a PDF, kept here too: Mono reads it back from the page settings only while a printer is installed
        private PaperSize _paperSize = null;

        public PaperSize PaperSize
        {
            set { _printDocument.DefaultPageSettings.PaperSize = _paperSize = value; }
        }

        public Type PrintPreviewDialogType
        {
            get
            {
                return _printPreviewDialogType;
            }
            set
            {
                if ((value == null) || (typeof(IPrintPreviewDialog).IsAssignableFrom(value)) || (typeof(UltraPrintPreviewDialog).IsAssignableFrom(value)))
                    _printPreviewDialogType = value;
                else
                    throw new ArgumentException();
            }
        }


        #region Preview and Print
        public void ShowPreview()
        {
            Export(false, string.Empty);

            _currentPage = 0;
            _previewing = true;

            if ((_pages != null) && (_pages.Count > 0))
            {
                using (IDisposable printPreviewDialog = Activator.CreateInstance( _printPreviewDialogType) as IDisposable)
                {
                    _printPreviewDialogType.GetProperty("Document").SetValue(printPreviewDialog, _printDocument,null);
                    _printPreviewDialogType.GetProperty("StartPosition").SetValue(printPreviewDialog, FormStartPosition.WindowsDefaultBounds,null);
                    try
                    {
                        _printPreviewDialogType.InvokeMember("ShowDialog", BindingFlags.InvokeMethod, null, printPreviewDialog, null);
                    }
                    catch
                    {
                    }
                }
            }
        }


        public void Print()
        {
            Export(false, string.Empty);

            _currentPage = 0;
            _previewing = false;
            if ((_pages != null) && (_pages.Count > 0))
                _printDocument.Print();
        }
        #endregion

        #region PrintPDF
        public void PrintPDF(string fileName)
        {
            Export(true, fileName);
        }

        #endregion

        #region CreateStream

        //  Routine provided to the report renderer, in order to
        //    save an image for each report page
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream_Jpge = new MemoryStream();

            //Keep the page for printing.
            _pages.Add(stream_Jpge);


            return stream_Jpge;
        }
        #endregion

        #region Export to images, and pdf
        //Handle Export to image, or PDF
        private void Export(Boolean toPDF, string fileName)
        {

            LocalReport localReport = new LocalReport();

            if (_reportEmbeddedResource != null)
            {
                MemoryStream myStream = new MemoryStream((byte[])BLASTPlanSystem.Properties.Resources.ResourceManager.GetObject(_reportEmbeddedResource));
                localReport.LoadReportDefinition(myStream); 

            }
            else
            {
                //When reports are placed locally.
                localReport.ReportPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\" + _reportFile;
            }


            //Method to iterate through data sources, and to add it.
            foreach (ReportDataSource rds in DataSources)
                localReport.DataSources.Add(rds);


            _pages.Clear();


            //First, we detect Print Settings, if any. And then apply those margins over the standard ones where we are
            //using the metafile
            double marginBottom, marginTop, marginLeft, marginRight;
            if (_UseDefaultPageMargins)
            {
                //Using CM 2.54
                marginBottom = _pageMarginBottomCM = (this._printDocument.DefaultPageSettings.Margins.Bottom) * 2.54;
                marginTop = _pageMarginTopCM = (this._printDocument.DefaultPageSettings.Margins.Top) * 2.54;
                marginLeft = _pageMarginLeftCM = (this._printDocument.DefaultPageSettings.Margins.Left) * 2.54;
                marginRight = _pageMarginRightCM = (this._printDocument.DefaultPageSettings.Margins.Right) * 2.54;
            }
            else
            {
                //Using User Defined CM setting in hundredths of a CM, as above.
                marginBottom = _pageMarginBottomCM * 100;
                marginTop = _pageMarginTopCM * 100;
                marginLeft = _pageMarginLeftCM * 100;
                marginRight = _pageMarginRightCM * 100;
            }



            Microsoft.Reporting.WinForms.Warning[] warnings;

            //Using the margins.
            //MarginTop and MarginBottom Units
            //   in          inches (1 inch = 2.54 cm = 25.4 mm = 72 pt = 6pc)
            //   cm           centimeters
            //  mm           millimeters
            //   pt          points
            //   pc          picas
            //documentation http://msdn.microsoft.com/en-us/library/e325hkd7(VS.80).aspx
            string deviceInfo = string.Format( @"<DeviceInfo>
	<DpiX>100</DpiX>
	<DpiY>100</DpiY>
	<MarginBottom>{0:0.00}in</MarginBottom>
	<MarginLeft>{1:0.00}in</MarginLeft>
	<MarginRight>{2:0.00}in</MarginRight>
	<MarginTop>{3:0.00}in</MarginTop>
	<OutputFormat>EMF</OutputFormat>
	<PageHeight>{4:0.00}in</PageHeight>
	<PageWidth>{5:0.00}in</PageWidth>
</DeviceInfo>",
//Margins in inches.
(marginBottom / 2.54) / 100,
(marginLeft / 2.54) / 100,
(marginRight / 2.54) / 100,
(marginTop / 2.54) / 100,
//Paper size in inches.
(((_paperSize ?? this._printDocument.DefaultPageSettings.PaperSize).Height / 100.00) ),
(((_paperSize ?? this._printDocument.DefaultPageSettings.PaperSize).Width / 100.00))
 );

            localReport.Refresh();

            if (toPDF)
            {
                string mimeType;
                string encoding;
                string fileNameExtension="";
                string[] streams;
                Byte[] buffer = localReport.Render("PDF", deviceInfo, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);


                using (FileStream stream_Jpge = new FileStream(fileName, FileMode.Create))
                {
                    stream_Jpge.Write(buffer, 0, buffer.Length);
                    stream_Jpge.Close();
                }

            }
            else
            {
                localReport.Render("Image", deviceInfo, new CreateStreamCallback(CreateStream), out warnings);
            }
        }
        #endregion

        #region PrintPage (manage memory and handle exceptions)

        //Handle PrintPage, called when outputting to printer, or showing print preview on screen.
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {



            //Find the part of the stored data we want to print.
            Stream stream_Jpge = _pages[_currentPage];

            //Seek back to the beginning for printing or preview.
            stream_Jpge.Position = 0;

            //Print.
            Metafile metaFile = new Metafile(stream_Jpge);
            ev.Graphics.DrawImage(metaFile, GetPageBounds(ev));

            _currentPage++;

            //Print more pages if there are more to print.
            if (_currentPage < _pages.Count)
            {
                ev.HasMorePages = true;
            }
            else
            {
                //Reset the current page for the next try.
                _currentPage = 0;

            }
        }

        #endregion
    }

}
