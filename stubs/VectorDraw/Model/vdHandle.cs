// Stand-in for VectorDraw (a CAD system that can't be had here): object handle, unique per document.
using System;

namespace VectorDraw.Professional.vdObjects
{
    [Serializable]
    public class vdHandle
    {
        ulong mValue;
        public vdHandle() { }
        public vdHandle(ulong value) { mValue = value; }

        public ulong Value { get { return mValue; } set { mValue = value; } }
        public vdHandle Clone() { return new vdHandle(mValue); }

        public static bool operator ==(vdHandle a, vdHandle b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.mValue == b.mValue;
        }
        public static bool operator !=(vdHandle a, vdHandle b) { return !(a == b); }
        public override bool Equals(object obj) { return this == (obj as vdHandle); }
        public override int GetHashCode() { return mValue.GetHashCode(); }
        public override string ToString() { return mValue.ToString("X"); }
        public string ToStringValue() { return mValue.ToString("X"); }
    }
}
