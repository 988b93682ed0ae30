// Stand-in for Microsoft ReportViewer's PDF and EMF output (part of Microsoft.Reporting.WinForms, which can't be had
// here): writes laid-out text lines as a minimal PDF (Courier) or as one Enhanced Metafile page. The EMF holds the
// text as filled glyph outlines, since that is what both Windows GDI and Mono's libgdiplus play back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    internal static class PageWriter
    {
        public static byte[] Pdf(PageLayout layout)
        {
            MemoryStream ms = new MemoryStream();
            Encoding latin1 = Encoding.GetEncoding(28591);
            List<long> offsets = new List<long>();
            int pageCount = layout.Pages.Count;
            Action<string> write = s => { byte[] b = latin1.GetBytes(s); ms.Write(b, 0, b.Length); };
            Action<int, string> obj = (n, body) => { offsets.Add(ms.Position); write(n + " 0 obj\n" + body + "\nendobj\n"); };

            write("%PDF-1.4\n");
            obj(1, "<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pageCount; i++)
                kids.Append(4 + 2 * i).Append(" 0 R ");
            obj(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + pageCount + " >>");
            obj(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pageCount; i++)
            {
                double top = (layout.Height - layout.Top) * 72 - layout.FontSize;
                StringBuilder text = new StringBuilder();
                text.AppendFormat("BT /F1 {0} Tf {1} TL {2} {3} Td\n", Num(layout.FontSize), Num(layout.FontSize * 1.2), Num(layout.Left * 72), Num(top));
                foreach (string line in layout.Pages[i])
                    text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                text.Append("ET");
                obj(4 + 2 * i, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(layout.Width * 72) + " " + Num(layout.Height * 72) +
                    "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                obj(5 + 2 * i, "<< /Length " + latin1.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream");
            }
            long xref = ms.Position;
            StringBuilder table = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                table.Append(offset.ToString("0000000000")).Append(" 00000 n \n");
            write(table + "trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }

        private static string Num(double v)
        {
            return v.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        // One EMF page in units of 1/1000 inch. Each line becomes two filled polygon sets: the glyph outlines in
        // black, then their counters (the holes in o, e, 8 ...) in white.
        public static void Emf(PageLayout layout, List<string> page, Stream output)
        {
            const int UnitsPerInch = 1000;
            int width = (int)(layout.Width * UnitsPerInch), height = (int)(layout.Height * UnitsPerInch);
            MemoryStream records = new MemoryStream();
            BinaryWriter w = new BinaryWriter(records);
            int count = 0;
            Action<int, int[]> record = (type, values) =>
            {
                w.Write(type);
                w.Write(8 + 4 * values.Length);
                foreach (int v in values)
                    w.Write(v);
                count++;
            };
            // Each object is selected as soon as it is made (libgdiplus keeps only the last one made until then).
            record(39, new[] { 2, 0, 0xFFFFFF, 0 });          // EMR_CREATEBRUSHINDIRECT 2: solid white
            record(37, new[] { 2 });                          // EMR_SELECTOBJECT
            record(39, new[] { 1, 0, 0x000000, 0 });          // EMR_CREATEBRUSHINDIRECT 1: solid black
            record(37, new[] { 1 });
            record(38, new[] { 3, 5, 0, 0, 0 });              // EMR_CREATEPEN 3: PS_NULL
            record(37, new[] { 3 });
            record(19, new[] { 1 });                          // EMR_SETPOLYFILLMODE ALTERNATE

            float em = (float)(layout.FontSize / 72 * UnitsPerInch);
            for (int i = 0; i < page.Count; i++)
            {
                if (page[i].Trim().Length == 0)
                    continue;
                using (GraphicsPath path = new GraphicsPath())
                {
                    PointF origin = new PointF((float)(layout.Left * UnitsPerInch), (float)(layout.Top * UnitsPerInch + i * em * 1.2));
                    path.AddString(page[i], FontFamily.GenericMonospace, 0, em, origin, StringFormat.GenericTypographic);
                    path.Flatten(null, UnitsPerInch / 500f);
                    if (path.PointCount == 0)
                        continue;
                    List<PointF[]> figures = Figures(path);
                    double outerSign = 0;
                    foreach (PointF[] f in figures)
                        if (Math.Abs(Area(f)) > Math.Abs(outerSign))
                            outerSign = Area(f);
                    for (int pass = 0; pass < 2; pass++)
                    {
                        List<PointF[]> fill = figures.FindAll(f => (Area(f) * outerSign > 0) == (pass == 0));
                        if (fill.Count == 0)
                            continue;
                        record(37, new[] { pass + 1 });       // EMR_SELECTOBJECT brush
                        PolyPolygon16(w, fill, path.GetBounds());
                        count++;
                    }
                }
            }

            byte[] body = records.ToArray();
            BinaryWriter o = new BinaryWriter(output);
            int total = 88 + body.Length + 20;
            o.Write(1); o.Write(88);                                  // EMR_HEADER
            o.Write(0); o.Write(0); o.Write(width - 1); o.Write(height - 1);
            o.Write(0); o.Write(0); o.Write((int)(layout.Width * 2540)); o.Write((int)(layout.Height * 2540));
            o.Write(0x464D4520); o.Write(0x10000); o.Write(total); o.Write(count + 2);
            o.Write((short)4); o.Write((short)0); o.Write(0); o.Write(0); o.Write(0);
            o.Write(UnitsPerInch * 10); o.Write(UnitsPerInch * 10); o.Write(254); o.Write(254);
            o.Write(body);
            o.Write(14); o.Write(20); o.Write(0); o.Write(16); o.Write(20);  // EMR_EOF
            o.Flush();
        }

        private static List<PointF[]> Figures(GraphicsPath path)
        {
            PointF[] points = path.PathPoints;
            byte[] types = path.PathTypes;
            List<PointF[]> figures = new List<PointF[]>();
            int start = 0;
            for (int i = 1; i <= points.Length; i++)
            {
                if (i == points.Length || (types[i] & 0x7) == 0)
                {
                    PointF[] f = new PointF[i - start];
                    Array.Copy(points, start, f, 0, f.Length);
                    figures.Add(f);
                    start = i;
                }
            }
            return figures;
        }

        private static double Area(PointF[] f)
        {
            double a = 0;
            for (int i = 0; i < f.Length; i++)
            {
                PointF p = f[i], q = f[(i + 1) % f.Length];
                a += p.X * q.Y - q.X * p.Y;
            }
            return a / 2;
        }

        private static void PolyPolygon16(BinaryWriter w, List<PointF[]> figures, RectangleF bounds)
        {
            int points = 0;
            foreach (PointF[] f in figures)
                points += f.Length;
            w.Write(91);                                              // EMR_POLYPOLYGON16
            w.Write(8 + 16 + 8 + 4 * figures.Count + 4 * points);
            w.Write((int)bounds.Left); w.Write((int)bounds.Top); w.Write((int)bounds.Right + 1); w.Write((int)bounds.Bottom + 1);
            w.Write(figures.Count);
            w.Write(points);
            foreach (PointF[] f in figures)
                w.Write(f.Length);
            foreach (PointF[] f in figures)
                foreach (PointF p in f)
                {
                    w.Write((short)Math.Round(p.X));
                    w.Write((short)Math.Round(p.Y));
                }
        }
    }
}
