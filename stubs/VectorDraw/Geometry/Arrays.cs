// Stand-in for VectorDraw (a CAD system that can't be had here): typed arrays.
using System;
using System.Collections.Generic;

namespace VectorDraw.Geometry
{
    [Serializable]
    public class Int32Array : List<int>
    {
        public Int32Array() { }
        public Int32Array(IEnumerable<int> items) : base(items) { }
        public void AddItem(int v) { Add(v); }
        public void RemoveAll() { Clear(); }
        public void shortAscending() { Sort(); }
        public Int32Array Clone() { return new Int32Array(this); }
    }

    [Serializable]
    public class DoubleArray : List<double>
    {
        public DoubleArray() { }
        public DoubleArray(IEnumerable<double> items) : base(items) { }
        public void AddItem(double v) { Add(v); }
        public void RemoveAll() { Clear(); }
        public DoubleArray Clone() { return new DoubleArray(this); }
    }
}

namespace VectorDraw.Professional.vdCollections
{
    [Serializable]
    public class StringArray : List<string>
    {
        public StringArray() { }
        public StringArray(IEnumerable<string> items) : base(items) { }
        public void AddItem(string v) { Add(v); }
        public void RemoveAll() { Clear(); }
        public StringArray Clone() { return new StringArray(this); }
    }
}

namespace VectorDraw.Generics
{
    [Serializable]
    public class vdArray<T> : List<T>
    {
        public void AddItem(T item) { Add(item); }
        public void RemoveAll() { Clear(); }
        public void InsertAt(int index, T item) { Insert(index, item); }
        public void RemoveLast() { if (Count > 0) RemoveAt(Count - 1); }
    }
}
