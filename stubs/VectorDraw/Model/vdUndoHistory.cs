// Stand-in for VectorDraw (a CAD system that can't be had here): undo history. Property changes (recorded through
// AddHistory/Store with the value before the change) and collection adds/removes are kept in groups; Undo and Redo
// replay them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VectorDraw.Professional.vdObjects
{
    public partial class vdUndoHistory
    {
        readonly vdDocument mDoc;
        readonly Stack<bool> mEnableStack = new Stack<bool>();
        bool mEnabled = true;
        readonly List<List<Entry>> mUndo = new List<List<Entry>>();
        readonly List<List<Entry>> mRedo = new List<List<Entry>>();
        List<Entry> mGroup;
        int mGroupDepth;
        bool mReplaying;

        class Entry
        {
            public Action Undo, Redo;
        }

        internal vdUndoHistory(vdDocument doc) { mDoc = doc; }

        public bool Enabled { get { return mEnabled && !mReplaying; } }
        public void PushEnable(bool enable) { mEnableStack.Push(mEnabled); mEnabled = enable; }
        public void PopEnable() { if (mEnableStack.Count > 0) mEnabled = mEnableStack.Pop(); }

        public int UndoStackLength { get { return mUndo.Count; } }
        public int RedoStackLength { get { return mRedo.Count; } }

        public void Clear() { mUndo.Clear(); mRedo.Clear(); mGroup = null; mGroupDepth = 0; }
        public void ClearRedoStack() { mRedo.Clear(); }

        /// <summary>Begins (true) or ends (false) a group of changes undone together.</summary>
        public void StoreUndoGroup(bool begin, string name)
        {
            if (begin)
            {
                if (mGroupDepth++ == 0) mGroup = new List<Entry>();
            }
            else if (mGroupDepth > 0 && --mGroupDepth == 0)
            {
                mUndo.Add(mGroup);   // even empty: the caller's Undo() right after undoes this group alone
                mGroup = null;
            }
        }
        public void StoreUndoGroup(bool begin) { StoreUndoGroup(begin, ""); }

        /// <summary>Records a change; changes made while recording is off do not mark the document modified.</summary>
        void Add(Entry e)
        {
            if (!Enabled) return;
            mDoc.IsModified = true;
            mRedo.Clear();
            if (mGroup != null) mGroup.Add(e);
            else mUndo.Add(new List<Entry> { e });
        }

        /// <summary>Records that obj's property propName is about to be set to newValue.</summary>
        public void Store(object obj, string propName, object newValue) { StoreProperty(obj, propName, newValue); }

        internal void StoreProperty(object obj, string propName, object newValue)
        {
            if (!Enabled || obj == null) return;
            mDoc.IsModified = true;
            PropertyInfo pi = FindProperty(obj.GetType(), propName);
            if (pi == null || !pi.CanRead || pi.GetIndexParameters().Length > 0) return;
            object old;
            try { old = pi.GetValue(obj, null); }
            catch { return; }
            old = CopyValue(old);
            bool cancel = false;
            if (OnStore != null) OnStore(mDoc, false, obj, propName, newValue, ref cancel);
            if (cancel) return;
            Add(new Entry
            {
                Undo = () => SetValue(obj, propName, old),
                Redo = () => SetValue(obj, propName, newValue)
            });
        }

        internal event vdDocument.UndoStoreValueEventHandler OnStore;

        /// <summary>A copy of a value the program may change in place later (points, vectors, lists, colours).</summary>
        static object CopyValue(object v)
        {
            if (v is VectorDraw.Geometry.Vertexes) return new VectorDraw.Geometry.Vertexes((VectorDraw.Geometry.Vertexes)v);
            if (v is VectorDraw.Geometry.gPoint) return ((VectorDraw.Geometry.gPoint)v).Clone();
            if (v is VectorDraw.Geometry.Vector) return ((VectorDraw.Geometry.Vector)v).Clone();
            if (v is VectorDraw.Geometry.gPoints) return ((VectorDraw.Geometry.gPoints)v).Clone();
            if (v is VectorDraw.Geometry.Int32Array) return ((VectorDraw.Geometry.Int32Array)v).Clone();
            if (v is VectorDraw.Geometry.DoubleArray) return ((VectorDraw.Geometry.DoubleArray)v).Clone();
            if (v is vdColor) return ((vdColor)v).Clone();
            if (v is ICloneable) return ((ICloneable)v).Clone();
            return v;
        }

        static PropertyInfo FindProperty(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                PropertyInfo pi = t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (pi != null && pi.CanWrite) return pi;
            }
            return null;
        }

        static void SetValue(object obj, string propName, object value)
        {
            PropertyInfo pi = FindProperty(obj.GetType(), propName);
            if (pi != null) pi.SetValue(obj, value, null);
        }

        internal void StoreAdd<T>(VectorDraw.Professional.vdCollections.vdCollection<T> coll, T item) where T : vdBaseObject
        {
            Add(new Entry { Undo = () => coll.RemoveRaw(item), Redo = () => coll.AddRaw(item) });
        }

        internal void StoreRemove<T>(VectorDraw.Professional.vdCollections.vdCollection<T> coll, T item, int index) where T : vdBaseObject
        {
            Add(new Entry { Undo = () => coll.InsertRaw(index, item), Redo = () => coll.RemoveRaw(item) });
        }

        static void Replay(List<List<Entry>> from, List<List<Entry>> to, bool undo)
        {
            if (from.Count == 0) return;
            List<Entry> g = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            if (undo) for (int i = g.Count - 1; i >= 0; i--) g[i].Undo();
            else foreach (Entry e in g) e.Redo();
            to.Add(g);
        }

        public void Undo() { Undo(1); }
        public void Undo(int steps)
        {
            mReplaying = true;
            try { for (int i = 0; i < steps; i++) Replay(mUndo, mRedo, true); }
            finally { mReplaying = false; }
            mDoc.Update();
        }

        public void Redo()
        {
            mReplaying = true;
            try { Replay(mRedo, mUndo, false); }
            finally { mReplaying = false; }
            mDoc.Update();
        }
    }

    public partial class vdDocument
    {
        public delegate void UndoStoreValueEventHandler(object sender, bool isRedo, object propObject, string propName, object value, ref bool Cancel);
        public event UndoStoreValueEventHandler OnUndoStoreValue
        {
            add { UndoHistory.OnStore += value; }
            remove { UndoHistory.OnStore -= value; }
        }
    }
}
