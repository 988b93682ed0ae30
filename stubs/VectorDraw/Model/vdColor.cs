// Stand-in for VectorDraw (a CAD system that can't be had here): drawing colour (a system colour or by-layer/by-block).
using System;
using System.Drawing;

namespace VectorDraw.Professional.vdObjects
{
    [Serializable]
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
            set { mColor = value; mAlpha = value.A; mType = ColorType.ByColor; mIndex = -1; }
        }
        public byte AlphaBlending { get { return mAlpha; } set { mAlpha = value; } }
        public short ColorIndex { get { return mIndex; } set { mIndex = value; mType = ColorType.ByIndex; } }
        public ColorType ColorFlag { get { return mType; } set { mType = value; } }
        public bool ByLayer { get { return mType == ColorType.ByLayer; } set { mType = value ? ColorType.ByLayer : ColorType.ByColor; } }
        public bool ByBlock { get { return mType == ColorType.ByBlock; } set { mType = value ? ColorType.ByBlock : ColorType.ByColor; } }
        /// <summary>The colour follows the foreground (white on dark, black on light backgrounds).</summary>
        public bool IsForGround { get { return mType == ColorType.ByColor && (mColor.ToArgb() & 0xFFFFFF) == 0xFFFFFF || mIndex == 7; } }
        public bool IsBackGround { get { return mType == ColorType.ByColor && (mColor.ToArgb() & 0xFFFFFF) == 0; } }

        public void CopyFrom(vdColor c)
        {
            if (c == null) return;
            mColor = c.mColor; mType = c.mType; mIndex = c.mIndex; mAlpha = c.mAlpha;
        }
        public void FromSystemColor(Color c) { SystemColor = c; }
        public vdColor Clone() { return new vdColor(this); }

        public override bool Equals(object obj)
        {
            vdColor c = obj as vdColor;
            return c != null && c.mType == mType && c.mIndex == mIndex && c.mColor.ToArgb() == mColor.ToArgb() && c.mAlpha == mAlpha;
        }
        public override int GetHashCode() { return mColor.ToArgb(); }
        public override string ToString() { return mType == ColorType.ByColor ? mColor.Name : mType.ToString(); }
    }
}
