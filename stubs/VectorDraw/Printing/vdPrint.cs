// Stand-in for VectorDraw (a CAD system that can't be had here): a layout's printer settings, paper sizes and the
// PDF export. The stand-in does not render drawings: printing writes PDF pages of the chosen paper size (blank),
// and sends nothing to a real printer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    public class vdPrint
    {
        // paper name -> size in hundredths of an inch (portrait)
        static readonly string[] PaperNames = { "Letter", "Legal", "Tabloid", "A4", "A3", "A2", "A1", "A0" };
        static readonly int[,] PaperSizes = { { 850, 1100 }, { 850, 1400 }, { 1100, 1700 }, { 827, 1169 }, { 1169, 1654 }, { 1654, 2339 }, { 2339, 3311 }, { 3311, 4681 } };

        public vdPrint() { }
        public vdPrint(vdLayout layout) { Layout = layout; }
        public vdPrint(vdPrint other)
        {
            Layout = other.Layout; PrinterName = other.PrinterName; LandScape = other.LandScape; Copies = other.Copies;
            OutInBlackWhite = other.OutInBlackWhite; DocumentName = other.DocumentName; paperSize = other.paperSize;
            PrintWindow = other.PrintWindow.Clone();
        }

        public vdLayout Layout { get; set; }
        public string PrinterName { get; set; } = "";
        public bool LandScape { get; set; }
        public int Copies { get; set; } = 1;
        public bool OutInBlackWhite { get; set; }
        public string DocumentName { get; set; } = "";
        /// <summary>Paper size in hundredths of an inch.</summary>
        public Rectangle paperSize { get; set; } = new Rectangle(0, 0, 827, 1169);
        /// <summary>The drawing area printed (drawing units).</summary>
        public Box PrintWindow { get; set; } = new Box();
        public double PrintScale { get; set; } = 1;

        public string[] GetPapers() { return (string[])PaperNames.Clone(); }

        public string GetPaper()
        {
            for (int i = 0; i < PaperNames.Length; i++)
                if (PaperSizes[i, 0] == paperSize.Width && PaperSizes[i, 1] == paperSize.Height) return PaperNames[i];
            return "";
        }

        public bool SelectPaper(string name)
        {
            int i = Array.IndexOf(PaperNames, name);
            if (i < 0) return false;
            paperSize = new Rectangle(0, 0, PaperSizes[i, 0], PaperSizes[i, 1]);
            return true;
        }

        /// <summary>The printable paper in hundredths of an inch (turned for landscape).</summary>
        public Box PrintablePaperHInch()
        {
            double w = paperSize.Width, h = paperSize.Height;
            if (LandScape) { double t = w; w = h; h = t; }
            return new Box(new gPoint(), new gPoint(w, h));
        }

        /// <summary>The printable paper in drawing units (millimetres).</summary>
        public Box PrintablePaperDU()
        {
            Box b = PrintablePaperHInch();
            return new Box(new gPoint(), new gPoint(b.Width * 0.254, b.Height * 0.254));
        }

        /// <summary>Prints the whole drawing: the window becomes the bounding box of the layout's entities.</summary>
        public void PrintExtents()
        {
            PrintWindow = Layout == null ? new Box() : Layout.Entities.GetBoundingBox(true, true);
        }

        /// <summary>Scale so that the print window fills the paper.</summary>
        public void PrintScaleToFit()
        {
            Box p = PrintablePaperDU();
            if (PrintWindow.IsEmpty || PrintWindow.Width == 0 || PrintWindow.Height == 0) { PrintScale = 1; return; }
            PrintScale = Math.Min(p.Width / PrintWindow.Width, p.Height / PrintWindow.Height);
        }

        public void UpdatePrinterFromProperties() { }

        public DialogResult PrinterSetup()
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.UseEXDialog = true;
                DialogResult r = dlg.ShowDialog();
                if (r == DialogResult.OK) PrinterName = dlg.PrinterSettings.PrinterName;
                return r;
            }
        }

        public void InitializePreviewFormProperties(bool showPrinter, bool showPaper, bool showScale, bool showWindow) { }

        /// <summary>Without a preview renderer, the print goes straight out (see PrintOut).</summary>
        public DialogResult DialogPreview() { PrintOut(); return DialogResult.OK; }

        /// <summary>A printer name ending in ".pdf" is a file: blank pages of the paper size are written there.</summary>
        public void PrintOut()
        {
            if (PrinterName != null && PrinterName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                VectorDraw.Render.PrinterRender.ExportMultiPagePDF(new VectorDraw.Render.RenderFormats.PdfRender(), Layout == null ? null : Layout.Document, new[] { this }, PrinterName);
        }
    }
}

namespace VectorDraw.Render
{
    /// <summary>Output formats of the printer render.</summary>
    public static class RenderFormats
    {
        /// <summary>PDF output format.</summary>
        public class PdfRender
        {
            /// <summary>Writes a PDF with one blank page per size (points).</summary>
            internal static void WritePages(string fileName, IList<SizeF> pages)
            {
                List<string> objs = new List<string>();
                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < pages.Count; i++) kids.Append(3 + i).Append(" 0 R ");
                objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
                objs.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
                foreach (SizeF s in pages)
                    objs.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] >>", s.Width, s.Height));
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    StringBuilder sb = new StringBuilder("%PDF-1.4\n");
                    List<int> offsets = new List<int>();
                    for (int i = 0; i < objs.Count; i++)
                    {
                        offsets.Add(sb.Length);
                        sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
                    }
                    int xref = sb.Length;
                    sb.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
                    foreach (int o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
                    sb.Append("trailer\n<< /Size ").Append(objs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                    byte[] b = Encoding.ASCII.GetBytes(sb.ToString());
                    fs.Write(b, 0, b.Length);
                }
            }
        }
    }
}

namespace VectorDraw.Render
{
    public static class PrinterRender
    {
        /// <summary>Writes one PDF page per printer (its paper size); the drawing itself is not rendered.</summary>
        public static bool ExportMultiPagePDF(RenderFormats.PdfRender format, VectorDraw.Professional.vdObjects.vdDocument document, VectorDraw.Professional.vdObjects.vdPrint[] printers, string fileName)
        {
            List<SizeF> pages = new List<SizeF>();
            foreach (VectorDraw.Professional.vdObjects.vdPrint p in printers)
            {
                if (p == null) continue;
                Box b = p.PrintablePaperHInch();
                pages.Add(new SizeF((float)(b.Width * 0.72), (float)(b.Height * 0.72)));
            }
            if (pages.Count == 0) return false;
            RenderFormats.PdfRender.WritePages(fileName, pages);
            return true;
        }
    }
}
