// Stand-in for VectorDraw (a CAD system that can't be had here): table objects (layers, line types, text styles,
// image definitions) and hatch properties.
using System;
using System.Drawing;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>A named table entry.</summary>
    public partial class vdNamedPrimary : vdPrimary
    {
        string mName = "";
        public string Name { get { return mName; } set { mName = value; } }
        public override string ToString() { return mName; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mName, "Name");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname != "Name") return false;
            mName = (string)value;
            return true;
        }
    }

    public partial class vdLayer : vdNamedPrimary
    {
        vdColor mPenColor = new vdColor(Color.White);
        public vdLayer() { }
        public vdLayer(vdDocument doc, string name) { SetUnRegisterDocument(doc); Name = name; }

        public vdColor PenColor { get { return mPenColor; } set { mPenColor = value; } }
        public bool Frozen { get; set; }
        public bool Lock { get; set; }
        public bool _LayerOn { get; set; } = true;
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.vdLnWtDefault;
        public vdLineType LineType { get; set; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mPenColor, "PenColor");
            serializer.Serialize(Frozen, "Frozen");
            serializer.Serialize(Lock, "Lock");
            serializer.Serialize(LineWeight, "LineWeight");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            switch (fieldname)
            {
                case "PenColor": mPenColor = (vdColor)value; return true;
                case "Frozen": Frozen = (bool)value; return true;
                case "Lock": Lock = (bool)value; return true;
                case "LineWeight": LineWeight = (VdConstLineWeight)value; return true;
            }
            return false;
        }
    }

    public partial class vdLineType : vdNamedPrimary
    {
        public vdLineType() { }
        public vdLineType(vdDocument doc, string name) { SetUnRegisterDocument(doc); Name = name; }
    }

    public partial class vdTextstyle : vdNamedPrimary
    {
        public vdTextstyle() { }
        public vdTextstyle(vdDocument doc, string name) { SetUnRegisterDocument(doc); Name = name; }
        public string FontFile { get; set; } = "Arial";
        public double Height { get; set; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(FontFile, "FontFile");
            serializer.Serialize(Height, "Height");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "FontFile") FontFile = (string)value;
            else if (fieldname == "Height") Height = (double)value;
            else return false;
            return true;
        }
    }

    public partial class vdImageDef : vdNamedPrimary
    {
        public vdImageDef() { }
        public string FileName { get; set; } = "";
        /// <summary>The picture of the definition.</summary>
        public vdImageData Image { get { return mImage; } set { mImage = value ?? new vdImageData(); } }
        vdImageData mImage = new vdImageData();

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(FileName, "FileName");
            if (Image.GetBitmap() == null) return;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                serializer.Serialize(ms.ToArray(), "ImageData");
            }
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "FileName") FileName = (string)value;
            else if (fieldname == "ImageData")
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])value)) Image.SetBitmap(new Bitmap(System.Drawing.Image.FromStream(ms)));
            else return false;
            return true;
        }
    }
}

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>The bitmap of an image definition.</summary>
    public class vdImageData
    {
        Bitmap mBitmap;

        public Bitmap GetBitmap() { return mBitmap; }
        public Image GetBitmapImage(bool copy) { return mBitmap == null ? null : copy ? new Bitmap(mBitmap) : mBitmap; }
        internal void SetBitmap(Bitmap b) { mBitmap = b; }

        public static implicit operator vdImageData(Image image)
        {
            vdImageData d = new vdImageData();
            if (image != null) d.mBitmap = new Bitmap(image);
            return d;
        }

        /// <summary>Loads the picture from the file (the file is not kept open).</summary>
        public bool SelectImage(string fileName)
        {
            if (!System.IO.File.Exists(fileName)) return false;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(fileName)))
                mBitmap = new Bitmap(System.Drawing.Image.FromStream(ms));
            return true;
        }

        public void Save(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format)
        {
            if (mBitmap != null) mBitmap.Save(stream, format);
        }
    }

    /// <summary>Fill settings of a figure.</summary>
    public partial class vdHatchProperties : vdBaseObject
    {
        public vdHatchProperties() { }
        public vdHatchProperties(VdConstFill mode) { FillMode = mode; }
        public VdConstFill FillMode { get; set; } = VdConstFill.VdFillModeNone;
        public vdColor FillColor { get; set; } = new vdColor(Color.White);
        public vdColor FillBkColor { get; set; } = new vdColor(Color.Black);
        public int Solid2dTransparency { get; set; }
        public double HatchScale { get; set; } = 1;
        public double HatchAngle { get; set; }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(FillMode, "FillMode");
            serializer.Serialize(FillColor, "FillColor");
            serializer.Serialize(Solid2dTransparency, "Solid2dTransparency");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "FillMode") FillMode = (VdConstFill)value;
            else if (fieldname == "FillColor") FillColor = (vdColor)value;
            else if (fieldname == "Solid2dTransparency") Solid2dTransparency = (int)value;
            else return false;
            return true;
        }
    }
}
