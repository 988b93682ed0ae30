// Stand-in for VectorDraw (a CAD system that can't be had here): a layout (model space or a paper layout) holding
// entities.
using System;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace VectorDraw.Professional.vdPrimaries
{
    public partial class vdLayout : vdNamedPrimary
    {
        readonly vdEntities mEntities = new vdEntities();
        Color mBkColor = Color.Black;

        public vdLayout() { }

        protected override void OnDocumentSelected(vdDocument document)
        {
            base.OnDocumentSelected(document);
            mEntities.AttachTo(document, this);
        }

        public vdEntities Entities { get { return mEntities; } }
        public bool IsModel { get { return Document != null && ReferenceEquals(Document.Model, this); } }
        public Color BkColorEx { get { return mBkColor; } set { mBkColor = value; } }
        public Vector ViewDir { get { return new Vector(0, 0, 1); } }

        vdPrint mPrinter;
        public vdPrint Printer { get { return mPrinter ?? (mPrinter = new vdPrint(this)); } }


        public override void Update() { base.Update(); mEntities.Update(); }
    }
}

namespace VectorDraw.Professional.vdCollections
{
    public partial class vdLayouts : vdCollection<VectorDraw.Professional.vdPrimaries.vdLayout>
    {
        public VectorDraw.Professional.vdPrimaries.vdLayout FindName(string name)
        {
            foreach (VectorDraw.Professional.vdPrimaries.vdLayout l in mItems)
                if (!l.Deleted && string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) return l;
            return null;
        }
        public VectorDraw.Professional.vdPrimaries.vdLayout Add(string name)
        {
            VectorDraw.Professional.vdPrimaries.vdLayout l = FindName(name);
            if (l != null) return l;
            l = new VectorDraw.Professional.vdPrimaries.vdLayout();
            l.Name = name;
            AddItem(l);
            return l;
        }
    }
}
