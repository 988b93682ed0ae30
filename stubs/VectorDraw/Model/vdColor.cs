// Stand-in for VectorDraw (a CAD system that can't be had here): drawing colour (a system colour or by-layer/by-block).
using System;
using System.Drawing;

namespace VectorDraw.Professional.vdObjects
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(vdColorExpandableConverter))]
    public class vdColor
    {
        public enum ColorType { ByLayer, ByBlock, ByColor, ByIndex }

        Color mColor = Color.White;
        ColorType mType = ColorType.ByColor;
        short mIndex = -1;
        byte mAlpha = 255;

        public vdColor() { }
        public vdColor(Color c) { SystemColor = c; }
        public vdColor(vdColor c) { CopyFrom(c); }

        public Color SystemColor
        {
            get { return Color.FromArgb(mAlpha, mColor.R, mColor.G, mColor.B); }
            set { mColor = value; mAlpha = value.A; mType = ColorType.ByColor; mIndex = -1; mFore = mBack = false; }
        }
        public byte AlphaBlending { get { return mAlpha; } set { mAlpha = value; } }
        public short ColorIndex { get { return mIndex; } set { mIndex = value; mType = ColorType.ByIndex; } }
        public ColorType ColorFlag { get { return mType; } set { mType = value; } }
        public bool ByLayer { get { return mType == ColorType.ByLayer; } set { mType = value ? ColorType.ByLayer : ColorType.ByColor; } }
        public bool ByBlock { get { return mType == ColorType.ByBlock; } set { mType = value ? ColorType.ByBlock : ColorType.ByColor; } }
        /// <summary>The colour follows the foreground (white on dark, black on light backgrounds).</summary>
        public bool IsForGround { get { return mFore; } set { mFore = value; if (value) mBack = false; } }
        /// <summary>The colour follows the background.</summary>
        public bool IsBackGround { get { return mBack; } set { mBack = value; if (value) mFore = false; } }
        bool mFore, mBack;

        /// <summary>The palette colour indexes refer to.</summary>
        public vdPalette Palette { get { return mPalette; } set { mPalette = value; } }
        [NonSerialized] vdPalette mPalette;

        public void CopyFrom(vdColor c)
        {
            if (c == null) return;
            mColor = c.mColor; mType = c.mType; mIndex = c.mIndex; mAlpha = c.mAlpha; mFore = c.mFore; mBack = c.mBack;
        }
        public void FromSystemColor(Color c) { SystemColor = c; }
        public vdColor Clone() { return new vdColor(this); }

        internal void Write(System.IO.BinaryWriter w)
        {
            w.Write(mColor.ToArgb()); w.Write((int)mType); w.Write(mIndex); w.Write(mAlpha); w.Write(mFore); w.Write(mBack);
        }

        internal static vdColor Read(System.IO.BinaryReader r)
        {
            vdColor c = new vdColor();
            c.mColor = Color.FromArgb(r.ReadInt32()); c.mType = (ColorType)r.ReadInt32(); c.mIndex = r.ReadInt16();
            c.mAlpha = r.ReadByte(); c.mFore = r.ReadBoolean(); c.mBack = r.ReadBoolean();
            return c;
        }

        public override bool Equals(object obj)
        {
            vdColor c = obj as vdColor;
            return c != null && c.mType == mType && c.mIndex == mIndex && c.mColor.ToArgb() == mColor.ToArgb() && c.mAlpha == mAlpha;
        }
        public override int GetHashCode() { return mColor.ToArgb(); }
        public override string ToString() { return mType == ColorType.ByColor ? mColor.Name : mType.ToString(); }
    }
}

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>The indexed colours (the first are the basic drawing colours).</summary>
    public class vdPalette : System.Collections.Generic.List<Color>
    {
        public vdPalette()
        {
            AddRange(new[] { Color.Black, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White, Color.Gray, Color.LightGray });
        }
    }

    /// <summary>Shows a vdColor as its colour name in property grids and combo boxes.</summary>
    public class vdColorExpandableConverter : System.ComponentModel.ExpandableObjectConverter
    {
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is vdColor) return value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Edits a vdColor with the colour dialog.</summary>
    public class vdColorEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            vdColor c = value as vdColor;
            using (System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog())
            {
                if (c != null) dlg.Color = c.SystemColor;
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return value;
                vdColor r = c == null ? new vdColor() : c.Clone();
                r.SystemColor = dlg.Color;
                return r;
            }
        }
    }
}
