// Stand-in for VectorDraw (a CAD system that can't be had here): linear units, file-name helpers and the DXF
// export attribute.
using System;
using System.IO;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>Linear units: formats lengths for display.</summary>
    public class vdLinearUnits
    {
        public int Precision { get; set; } = 4;
        public string FormatLength(double length)
        {
            return length.ToString("F" + Precision, System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    /// <summary>File-name helpers.</summary>
    public static class vdGlobals
    {
        public static string GetFileNameWithoutExtension(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return "";
            return Path.Combine(Path.GetDirectoryName(fileName) ?? "", Path.GetFileNameWithoutExtension(fileName));
        }
    }

    public enum ExportEnum { Default = 0, ExportAsPolyLine = 1, ExportAsBlock = 2 }

    /// <summary>How a custom figure is written to DXF (the stand-in writes no DXF).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class vdExportDXFAttribute : Attribute
    {
        public vdExportDXFAttribute(ExportEnum export) { Export = export; }
        public ExportEnum Export { get; private set; }
    }
}
