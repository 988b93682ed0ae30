// Stand-in for VectorDraw (a CAD system that can't be had here): the drawing document. It holds layouts, tables and
// entities, gives handles, finds objects by handle, keeps a plain undo history and saves/opens itself.
using System;
using System.Collections.Generic;
using System.IO;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdObjects
{
    public partial class vdDocument : vdBaseObject
    {
        ulong mLastHandle;
        readonly Dictionary<ulong, vdPrimary> mHandles = new Dictionary<ulong, vdPrimary>();
        readonly vdLayers mLayers = new vdLayers();
        readonly vdLineTypes mLineTypes = new vdLineTypes();
        readonly vdTextstyles mTextStyles = new vdTextstyles();
        readonly vdImages mImages = new vdImages();
        readonly vdLayouts mLayouts = new vdLayouts();
        readonly vdSelections mSelections = new vdSelections();
        readonly vdUndoHistory mUndo;
        readonly VectorDraw.Serialize.Activator mActivator = new VectorDraw.Serialize.Activator();
        vdLayout mModel;
        vdLayout mActiveLayout;
        vdLayer mActiveLayer;

        public vdDocument()
        {
            mUndo = new vdUndoHistory(this);
            SetUnRegisterDocument(this);
            New();
        }

        public vdLayers Layers { get { return mLayers; } }
        public vdLineTypes LineTypes { get { return mLineTypes; } }
        public vdTextstyles TextStyles { get { return mTextStyles; } }
        public vdImages Images { get { return mImages; } }
        public vdLayouts LayOuts { get { return mLayouts; } }
        public vdSelections Selections { get { return mSelections; } }
        public vdUndoHistory UndoHistory { get { return mUndo; } }
        public VectorDraw.Serialize.Activator Activator { get { return mActivator; } }
        public vdLayout Model { get { return mModel; } }
        public vdLayout ActiveLayOut { get { return mActiveLayout ?? mModel; } set { mActiveLayout = value; } }
        public vdLayer ActiveLayer { get { return mActiveLayer; } set { mActiveLayer = value; } }
        public string FileName { get; set; } = "";
        public bool IsModified { get; set; }

        /// <summary>Empties the document: one model layout, layer "0", line types and the Standard text style.</summary>
        public void New()
        {
            // objects of the previous content no longer belong to this document
            foreach (vdPrimary p in mHandles.Values) if (!ReferenceEquals(p, this)) p.SetUnRegisterDocument(null);
            mUndo.Clear();
            mHandles.Clear();
            mLastHandle = 0;
            mLayers.AttachTo(this, this); mLayers.RemoveAll();
            mLineTypes.AttachTo(this, this); mLineTypes.RemoveAll();
            mTextStyles.AttachTo(this, this); mTextStyles.RemoveAll();
            mImages.AttachTo(this, this); mImages.RemoveAll();
            mLayouts.AttachTo(this, this); mLayouts.RemoveAll();
            mSelections.AttachTo(this, this); mSelections.RemoveAll();
            mUndo.PushEnable(false);
            try
            {
                mModel = new vdLayout();
                mModel.Name = "Model";
                mModel.Register(this);
                mActiveLayout = null;
                mActiveLayer = mLayers.Add("0");
                foreach (string lt in new[] { "ByLayer", "ByBlock", "Continuous" })
                    mLineTypes.AddItem(new vdLineType(this, lt));
                mTextStyles.AddItem(new vdTextstyle(this, "Standard"));
                _ = mModel.GripSelection;   // a layout has its (empty) grip selection from the start, as in VectorDraw
            }
            finally { mUndo.PopEnable(); }
            // an unsaved drawing has a bare name (no folder, no file on disk): the program builds report and export file
            // names from it and saves it through Save As while no such file exists
            FileName = "Drawing1";
            IsModified = false;
        }

        internal void RegisterObject(vdPrimary obj)
        {
            if (obj.Handle.Value == 0) obj.SetHandleValue(++mLastHandle);
            else if (obj.Handle.Value > mLastHandle) mLastHandle = obj.Handle.Value;
            mHandles[obj.Handle.Value] = obj;
        }

        /// <summary>The object with this handle if it is of the given type, else null.</summary>
        public vdPrimary FindFromHandle(vdHandle handle, Type type)
        {
            vdPrimary obj;
            if (handle == null || handle.Value == 0 || !mHandles.TryGetValue(handle.Value, out obj)) return null;
            return type == null || type.IsInstanceOfType(obj) ? obj : null;
        }

        /// <summary>Removes from every collection the objects marked Deleted.</summary>
        public void ClearEraseItems()
        {
            mLayouts.RemoveDeleted();
            mLayers.RemoveDeleted();
            mImages.RemoveDeleted();
            foreach (vdLayout l in mLayouts) l.Entities.RemoveDeleted();
            mModel.Entities.RemoveDeleted();
            List<ulong> gone = new List<ulong>();
            foreach (KeyValuePair<ulong, vdPrimary> kv in mHandles) if (kv.Value.Deleted) gone.Add(kv.Key);
            foreach (ulong h in gone) mHandles.Remove(h);
        }

        public void GarbageCollector() { ClearEraseItems(); }

        public override void Update()
        {
            mModel.Update();
            foreach (vdLayout l in mLayouts) l.Update();
        }

        public void Redraw(bool force) { }

        public event AfterModifyObjectEventHandler OnAfterModifyObject;
        public delegate void AfterModifyObjectEventHandler(object sender, string propName);

        internal void RaiseAfterModifyObject(object obj, string propName)
        {
            if (mUndo.Enabled) IsModified = true;
            if (OnAfterModifyObject != null) OnAfterModifyObject(obj, propName);
        }

        /// <summary>Writes the document (tables and entities) into a new stream, at position 0.</summary>
        public MemoryStream ToStream(bool compressed)
        {
            MemoryStream ms = new MemoryStream();
            vdFileFormat.Write(this, ms);
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }

        /// <summary>Replaces the document's content by the one read from the stream.</summary>
        public bool LoadFromMemory(Stream stream, bool checkVersion)
        {
            return vdFileFormat.Read(this, stream);
        }

        public bool SaveAs(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                vdFileFormat.Write(this, fs);
            FileName = fileName;
            IsModified = false;
            return true;
        }

        /// <summary>Export to another CAD format (DXF, DWG ...): the stand-in has no such writers and reports failure.</summary>
        public bool SaveAs(string fileName, object saveOptions, string fileType) { return false; }

        /// <summary>Export of distribution files (other CAD formats): not rebuilt, so it throws.</summary>
        public void ExportDistributionFiles(ref StringArray files, string folder, string extension, string fileType, bool overwrite)
        {
            throw new NotSupportedException("Export to " + fileType + " is not available in this build.");
        }

        public bool ExplodeCustomObjectsOnSave { get; set; }
        public vdLinearUnits lunits { get; } = new vdLinearUnits();

        public bool Open(string fileName)
        {
            if (!File.Exists(fileName)) return false;
            bool ok;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                ok = vdFileFormat.Read(this, fs);
            if (ok) FileName = fileName;
            return ok;
        }

        internal IEnumerable<vdPrimary> AllRegistered { get { return mHandles.Values; } }
        internal ulong LastHandle { get { return mLastHandle; } set { mLastHandle = value; } }
        internal void SetModel(vdLayout model) { mModel = model; }
        internal void ClearHandles() { mHandles.Clear(); mLastHandle = 0; }
    }
}
