// Stand-in for VectorDraw (a CAD system that can't be had here): base classes of every document object.
using System;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>Every object that belongs to a document and saves itself through Serialize/DeSerialize.</summary>
    public partial class vdBaseObject : IVDSerialise
    {
        vdDocument mDocument;
        object mOwner;

        [System.ComponentModel.Browsable(false)]
        public vdDocument Document { get { return mDocument; } }

        [System.ComponentModel.Browsable(false)]
        public object Owner
        {
            get { return mOwner; }
            set { if (!ReferenceEquals(mOwner, value)) { mOwner = value; OnOwnerChanged(); } }
        }

        /// <summary>Gives the object its document without registering it (no handle is given).</summary>
        public virtual void SetUnRegisterDocument(vdDocument document)
        {
            if (ReferenceEquals(mDocument, document)) return;
            mDocument = document;
            if (document != null) OnDocumentSelected(document);
        }

        protected virtual void OnDocumentSelected(vdDocument document) { }
        protected virtual void OnOwnerChanged() { }

        public virtual void InitializeProperties() { }
        public virtual void Dispose() { }

        /// <summary>The object's type name as shown to the user.</summary>
        [System.ComponentModel.Browsable(false)]
        public string _TypeName { get { return GetType().Name; } }
        public virtual void setDocumentDefaults() { }
        public virtual void Update() { }

        public virtual void Serialize(Serializer serializer) { }
        public virtual bool DeSerialize(DeSerializer deserializer, string fieldname, object value) { return false; }

        public virtual bool IsTableObjectDependOn(vdPrimary table) { return false; }
        public virtual void GetTableDependecies(vdTableDependeciesArgs args) { }

        /// <summary>Records the property's value before it changes (undo) and marks the document modified.</summary>
        public void AddHistory(string propname, object newvalue)
        {
            if (mDocument != null) mDocument.UndoHistory.StoreProperty(this, propname, newvalue);
        }

        public void RaiseOnAfterModify(string propname)
        {
            if (mDocument != null) mDocument.RaiseAfterModifyObject(this, propname);
        }
    }

    public partial class vdObject : vdBaseObject
    {
    }

    /// <summary>Objects with a handle: figures and table entries.</summary>
    public partial class vdPrimary : vdObject
    {
        vdHandle mHandle = new vdHandle();
        bool mDeleted;
        vdXProperties mXProperties = new vdXProperties();
        string mLabel = "";

        public vdHandle Handle { get { return mHandle; } }
        public ulong HandleId { get { return mHandle.Value; } }

        public virtual bool Deleted
        {
            get { return mDeleted; }
            set
            {
                if (mDeleted == value) return;
                AddHistory("Deleted", value);
                mDeleted = value;
                RaiseOnAfterModify("Deleted");
            }
        }

        public vdXProperties XProperties { get { return mXProperties; } }
        public string Label { get { return mLabel; } set { mLabel = value; } }

        /// <summary>Gives the object a handle of its document (once).</summary>
        internal void Register(vdDocument doc)
        {
            SetUnRegisterDocument(doc);
            if (doc != null) doc.RegisterObject(this);
        }

        internal void SetHandleValue(ulong value) { mHandle = new vdHandle(value); }

        public virtual void MatchProperties(vdPrimary _from, vdDocument thisdocument) { }

        /// <summary>Records a property value for undo (as AddHistory).</summary>
        public void AddHistoryEx(string propname, object newvalue) { AddHistory(propname, newvalue); }

        /// <summary>A copy of this object for the given document, made through Serialize/DeSerialize (no handle yet).</summary>
        public virtual vdPrimary Clone(vdDocument document)
        {
            vdPrimary copy = (vdPrimary)VectorDraw.Serialize.vdFileFormat.CopyObject(this, document ?? Document);
            return copy;
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(mHandle, "Handle");
            if (!string.IsNullOrEmpty(mLabel)) serializer.Serialize(mLabel, "Label");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            switch (fieldname)
            {
                case "Handle":
                    if (!deserializer.IsCopy)
                    {
                        mHandle = (vdHandle)value;
                        if (Document != null) Document.RegisterObject(this);
                    }
                    return true;
                case "Label": mLabel = (string)value; return true;
            }
            return false;
        }
    }
}
