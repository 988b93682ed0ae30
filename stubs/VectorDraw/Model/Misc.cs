// Stand-in for VectorDraw (a CAD system that can't be had here): grid settings, a document component, memory and
// file-name helpers and the DXF export attribute.
using System;
using System.IO;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>The measured grid of a layout or viewport (a drawing aid; the stand-in does not draw it).</summary>
    [Serializable]
    public class GridMeasured
    {
        public enum GridMeasuredValuesPlacementFlag { Default = 0, None = 1, Left = 2, Bottom = 4 }

        double[] mSpaces = new double[0];
        double mSpaceFactor = 100;

        public bool Visible { get; set; }
        public vdColor GridColor { get; set; } = new vdColor(System.Drawing.Color.DarkGray);
        public vdColor TextColor { get; set; } = new vdColor(System.Drawing.Color.DarkGray);
        public double LockGridLineDistance { get; set; }
        public VdConstLineWeight LineWeight { get; set; }
        public byte AlphaBlending { get; set; } = 255;
        public double TextSize { get; set; } = 2;
        public double TextGap { get; set; } = 1;
        public double MinGridLineDistance { get; set; } = 30;
        public string NumericFormat { get; set; } = "0.##";
        public bool ViewOnlyInUCS { get; set; }
        public GridMeasuredValuesPlacementFlag Placement { get; set; }

        /// <summary>The grid spacings to choose from and the factor between them and screen distance.</summary>
        public void SetMeasuredSpaceParameters(double[] spaces, double factor)
        {
            mSpaces = spaces == null ? new double[0] : (double[])spaces.Clone();
            mSpaceFactor = factor;
        }
    }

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

namespace VectorDraw.Professional.Memory
{
    public static class vdMemory
    {
        /// <summary>Frees unused memory.</summary>
        public static void Collect() { GC.Collect(); GC.WaitForPendingFinalizers(); }
    }
}

namespace VectorDraw.Professional.Components
{
    /// <summary>A component owning a document (used without a control).</summary>
    public class vdDocumentComponent : System.ComponentModel.Component
    {
        vdDocument mDocument = new vdDocument();
        public vdDocumentComponent() { }
        public vdDocumentComponent(System.ComponentModel.IContainer container) { if (container != null) container.Add(this); }
        public vdDocument Document { get { return mDocument; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mDocument != null) { mDocument.Dispose(); mDocument = null; }
            base.Dispose(disposing);
        }
    }
}
