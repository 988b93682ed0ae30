// Stand-in for VectorDraw (a CAD system that can't be had here): collections of document objects.
using System;
using System.Collections;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdCollections
{
    /// <summary>An ordered list of document objects; adding registers them (handle, owner, document).</summary>
    public partial class vdCollection<T> : vdBaseObject, IEnumerable<T> where T : vdBaseObject
    {
        protected readonly ItemList<T> mItems = new ItemList<T>();

        public int Count { get { return mItems.Count; } }
        public T this[int index] { get { return mItems[index]; } set { mItems[index] = value; } }
        // over the items as they were when the loop began: loops may reorder, add or remove items
        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)new List<T>(mItems)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>True if the collection registers what it holds (document collections do; free lists don't).</summary>
        protected virtual bool Registers { get { return Document != null && !mUnregistered; } }
        bool mUnregistered;

        public override void SetUnRegisterDocument(vdDocument document)
        {
            mUnregistered = true;
            base.SetUnRegisterDocument(document);
        }

        internal void AttachTo(vdDocument document, object owner)
        {
            base.SetUnRegisterDocument(document);
            Owner = owner;
        }

        public virtual bool AddItem(T item)
        {
            if (item == null || mItems.Contains(item)) return false;
            if (Registers)
            {
                vdPrimary p = item as vdPrimary;
                if (p != null) p.Register(Document); else item.SetUnRegisterDocument(Document);
                item.Owner = this;
                OnItemAdded(item);
                Document.UndoHistory.StoreAdd(this, item);
            }
            else if (item.Document == null && Document != null)
                item.SetUnRegisterDocument(Document);
            mItems.Add(item);
            return true;
        }
        public void Add(T item) { AddItem(item); }

        protected virtual void OnItemAdded(T item) { }

        public virtual bool RemoveItem(T item)
        {
            int i = mItems.IndexOf(item);
            if (i < 0) return false;
            mItems.RemoveAt(i);
            if (Registers) Document.UndoHistory.StoreRemove(this, item, i);
            return true;
        }
        public void RemoveAt(int index) { RemoveItem(mItems[index]); }

        internal void InsertRaw(int index, T item) { mItems.Insert(Math.Min(index, mItems.Count), item); }
        internal void RemoveRaw(T item) { mItems.Remove(item); }
        internal void AddRaw(T item) { mItems.Add(item); }

        public void RemoveAll() { mItems.Clear(); }
        public void Clear() { mItems.Clear(); }
        public bool Contains(T item) { return mItems.Contains(item); }
        public int IndexOf(T item) { return mItems.IndexOf(item); }
        public T[] ToArray() { T[] a = new T[mItems.Count]; mItems.CopyTo(a, 0); return a; }
        public T Last { get { return mItems.Count == 0 ? null : mItems[mItems.Count - 1]; } }

        /// <summary>Removes the items marked Deleted.</summary>
        public void RemoveDeleted()
        {
            for (int i = mItems.Count - 1; i >= 0; i--)
                if (mItems[i] is vdPrimary && ((vdPrimary)(object)mItems[i]).Deleted) mItems.RemoveAt(i);
        }
    }

    /// <summary>A list of figures (a layout's entities, a shape's entities, an exploded set ...).</summary>
    public partial class vdEntities : vdCollection<vdFigure>
    {
        public vdEntities() { }

        protected override void OnItemAdded(vdFigure item)
        {
            if (item.Layer == null) item.Layer = Document.ActiveLayer;
        }

        /// <summary>Moves the figure to the end (front) or the start (back) of the drawing order.</summary>
        public void ChangeOrder(vdFigure fig, bool toBack)
        {
            if (!mItems.Remove(fig)) return;
            if (toBack) mItems.Insert(0, fig); else mItems.Add(fig);
        }

        public Box GetBoundingBox(bool visibleOnly, bool ignoreDeleted)
        {
            Box b = new Box();
            foreach (vdFigure f in mItems)
            {
                if (ignoreDeleted && f.Deleted) continue;
                if (visibleOnly && f.visibility != vdFigure.VisibilityEnum.Visible) continue;
                b.AddBox(f.BoundingBox);
            }
            return b;
        }

        public void Transformby(Matrix mat) { foreach (vdFigure f in mItems) f.Transformby(mat); }
        public bool FindItem(vdFigure fig) { return mItems.Contains(fig); }

        /// <summary>Marks every figure erased (Deleted).</summary>
        public void EraseAll() { foreach (vdFigure f in ToArray()) f.Deleted = true; }
        public void Update() { foreach (vdFigure f in mItems) f.Update(); }
    }

    /// <summary>A named set of selected figures; selecting does not change the figures' owner.</summary>
    public partial class vdSelection : vdEntities
    {
        public enum AddItemCheck { Nochecking = 0, Nochange = 0, RemoveInVisibleEntities = 1 }

        public vdSelection() { }
        public vdSelection(string name) { Name = name; }
        public string Name { get; set; } = "";

        protected override bool Registers { get { return false; } }

        public void ShowGrips(bool show) { foreach (vdFigure f in mItems) f.ShowGrips = show; }
        public bool HighLight { set { foreach (vdFigure f in mItems) f.HighLight = value; } }
        public void Invalidate() { foreach (vdFigure f in mItems) f.Invalidate(); }

        public bool AddItem(vdFigure item, bool checkExisting, AddItemCheck check)
        {
            if (item == null || (checkExisting && mItems.Contains(item))) return false;
            mItems.Add(item);
            return true;
        }
        public override bool AddItem(vdFigure item) { return AddItem(item, true, AddItemCheck.Nochecking); }
        public bool AddItem(vdFigure item, bool checkExisting) { return AddItem(item, checkExisting, AddItemCheck.Nochecking); }
    }

    public partial class vdLayers : vdCollection<vdLayer>
    {
        public vdLayer FindName(string name)
        {
            foreach (vdLayer l in mItems) if (!l.Deleted && string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) return l;
            return null;
        }
        public vdLayer Add(string name)
        {
            vdLayer l = FindName(name);
            if (l != null) return l;
            l = new vdLayer(Document, name);
            AddItem(l);
            return l;
        }
    }

    public partial class vdLineTypes : vdCollection<vdLineType>
    {
        public vdLineType FindName(string name)
        {
            foreach (vdLineType l in mItems) if (string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) return l;
            return null;
        }
    }

    public partial class vdTextstyles : vdCollection<vdTextstyle>
    {
        public vdTextstyle FindName(string name)
        {
            foreach (vdTextstyle l in mItems) if (string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) return l;
            return null;
        }
        public vdTextstyle Standard { get { return FindName("Standard"); } }
    }

    public partial class vdImages : vdCollection<vdImageDef>
    {
        /// <summary>The image definition of the file (added once, named by the file name).</summary>
        public vdImageDef Add(string fileName)
        {
            vdImageDef d = FindName(fileName);
            if (d != null) return d;
            d = new vdImageDef();
            d.SetUnRegisterDocument(Document);
            d.Name = fileName;
            d.FileName = fileName;
            d.Image.SelectImage(fileName);
            AddItem(d);
            return d;
        }
        public vdImageDef FindName(string name)
        {
            foreach (vdImageDef l in mItems) if (string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) return l;
            return null;
        }
    }

    public partial class vdSelections : vdCollection<vdSelection>
    {
        protected override bool Registers { get { return false; } }
        public vdSelection FindName(string name)
        {
            foreach (vdSelection s in mItems) if (string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }
        public vdSelection Add(string name)
        {
            vdSelection s = FindName(name);
            if (s != null) return s;
            s = new vdSelection(name);
            s.SetUnRegisterDocument(Document);
            AddItem(s);
            return s;
        }
    }

    /// <summary>An ordered list that knows its members at once (adding many figures stays fast).</summary>
    public class ItemList<T> : System.Collections.ObjectModel.Collection<T> where T : class
    {
        readonly Dictionary<T, int> mCount = new Dictionary<T, int>(new RefComparer());

        class RefComparer : IEqualityComparer<T>
        {
            public bool Equals(T a, T b) { return ReferenceEquals(a, b); }
            public int GetHashCode(T o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }

        public new bool Contains(T item) { return item != null && mCount.ContainsKey(item); }

        void Count(T item, int d)
        {
            if (item == null) return;
            int n;
            mCount.TryGetValue(item, out n);
            if (n + d <= 0) mCount.Remove(item); else mCount[item] = n + d;
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Count(item, 1); }
        protected override void RemoveItem(int index) { Count(this[index], -1); base.RemoveItem(index); }
        protected override void SetItem(int index, T item) { Count(this[index], -1); base.SetItem(index, item); Count(item, 1); }
        protected override void ClearItems() { base.ClearItems(); mCount.Clear(); }
    }

    /// <summary>Extended (user) properties of an object.</summary>
    [Serializable]
    public class vdXProperties : List<object>
    {
    }
}
