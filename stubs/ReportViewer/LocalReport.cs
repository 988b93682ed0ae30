// Stand-in for Microsoft ReportViewer's local report engine (Microsoft.Reporting.WinForms, which can't be had here).
// It is not a report renderer: it reads the data sets and fields a report definition (.rdlc) names, takes the rows of
// the data source bound to each, and lays them out as plain text: a single row as "field: value" lines, more rows as
// a table. "PDF" gives one PDF document of those lines, "Image" one EMF page per stream the caller hands out.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class Warning
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        private XmlDocument mDefinition;

        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public void LoadReportDefinition(Stream report)
        {
            mDefinition = new XmlDocument();
            mDefinition.Load(report);
        }

        public void Refresh()
        {
            if (mDefinition == null && ReportPath != null)
            {
                using (Stream s = File.OpenRead(ReportPath))
                    LoadReportDefinition(s);
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (format != "PDF")
                throw new NotSupportedException("Render to a byte array: format " + format);
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return PageWriter.Pdf(Layout(deviceInfo));
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            if (format != "Image")
                throw new NotSupportedException("Render to streams: format " + format);
            warnings = new Warning[0];
            PageLayout layout = Layout(deviceInfo);
            for (int i = 0; i < layout.Pages.Count; i++)
            {
                Stream s = createStream("Page" + (i + 1), "emf", null, "image/emf", true);
                PageWriter.Emf(layout, layout.Pages[i], s);
                s.Flush();
            }
        }

        // The lines of the report, cut into pages of the size and margins deviceInfo gives (inches).
        private PageLayout Layout(string deviceInfo)
        {
            Refresh();
            if (mDefinition == null)
                throw new InvalidOperationException("The report definition has not been specified");
            XmlNamespaceManager ns = new XmlNamespaceManager(mDefinition.NameTable);
            ns.AddNamespace("r", mDefinition.DocumentElement.NamespaceURI);

            List<string> lines = new List<string>();
            XmlNode title = mDefinition.SelectSingleNode("/r:Report/r:Description", ns);
            if (title != null)
            {
                lines.Add(title.InnerText);
                lines.Add("");
            }
            foreach (XmlNode dataSet in mDefinition.SelectNodes("/r:Report/r:DataSets/r:DataSet", ns))
            {
                string name = dataSet.Attributes["Name"].Value;
                ReportDataSource source = null;
                foreach (ReportDataSource rds in DataSources)
                    if (rds.Name == name)
                        source = rds;
                if (source == null)
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
                DataView view = source.Value as DataView ?? ((DataTable)source.Value).DefaultView;
                List<string> fields = new List<string>();
                foreach (XmlNode field in dataSet.SelectNodes("r:Fields/r:Field/r:DataField", ns))
                    fields.Add(field.InnerText);
                AddDataSet(lines, name.Substring(name.IndexOf('_') + 1), view, fields);
            }

            if (lines.Count == 0)
                lines.Add("");
            PageLayout layout = new PageLayout();
            layout.Width = Inches(deviceInfo, "PageWidth", 8.5);
            layout.Height = Inches(deviceInfo, "PageHeight", 11);
            layout.Left = Inches(deviceInfo, "MarginLeft", 0.5);
            layout.Top = Inches(deviceInfo, "MarginTop", 0.5);
            double usableWidth = layout.Width - layout.Left - Inches(deviceInfo, "MarginRight", 0.5);
            double usableHeight = layout.Height - layout.Top - Inches(deviceInfo, "MarginBottom", 0.5);
            int widest = 1;
            foreach (string line in lines)
                widest = Math.Max(widest, line.Length);
            // Monospaced text: a character is 0.6 of the font size wide; the font shrinks to fit the widest line.
            layout.FontSize = Math.Min(9.0, usableWidth * 72 / (widest * 0.6));
            int perPage = Math.Max(1, (int)(usableHeight * 72 / (layout.FontSize * 1.2)));
            for (int i = 0; i < lines.Count; i += perPage)
                layout.Pages.Add(lines.GetRange(i, Math.Min(perPage, lines.Count - i)));
            return layout;
        }

        private static void AddDataSet(List<string> lines, string caption, DataView view, List<string> fields)
        {
            if (fields.Count == 0)
                foreach (DataColumn column in view.Table.Columns)
                    fields.Add(column.ColumnName);
            lines.Add(caption);
            if (view.Count == 1)
            {
                foreach (string field in fields)
                {
                    string value = Text(view[0][field]);
                    if (value.Length > 0)
                        lines.Add("  " + field + ": " + value);
                }
            }
            else
            {
                string[][] cells = new string[view.Count + 1][];
                int[] widths = new int[fields.Count];
                for (int r = 0; r <= view.Count; r++)
                {
                    cells[r] = new string[fields.Count];
                    for (int c = 0; c < fields.Count; c++)
                    {
                        cells[r][c] = r == 0 ? fields[c] : Text(view[r - 1][fields[c]]);
                        widths[c] = Math.Max(widths[c], cells[r][c].Length);
                    }
                }
                foreach (string[] row in cells)
                {
                    StringBuilder sb = new StringBuilder(" ");
                    for (int c = 0; c < row.Length; c++)
                        sb.Append(' ').Append(row[c].PadRight(widths[c] + 1));
                    lines.Add(sb.ToString().TrimEnd());
                }
                if (view.Count == 0)
                    lines.Add("  (none)");
            }
            lines.Add("");
        }

        private static string Text(object value)
        {
            if (value is double || value is float || value is decimal)
                return Convert.ToDouble(value).ToString("0.###");
            return value is byte[] ? "" : Convert.ToString(value);
        }

        private static double Inches(string deviceInfo, string element, double fallback)
        {
            Match m = Regex.Match(deviceInfo ?? "", "<" + element + @">\s*([0-9.,]+)\s*(in|cm|mm|pt)?\s*</");
            if (!m.Success)
                return fallback;
            double v = double.Parse(m.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "cm": return v / 2.54;
                case "mm": return v / 25.4;
                case "pt": return v / 72;
                default: return v;
            }
        }
    }

    internal class PageLayout
    {
        public double Width, Height, Left, Top, FontSize;
        public List<List<string>> Pages = new List<List<string>>();
    }
}
