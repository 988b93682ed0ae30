// Stand-in for VectorDraw (a CAD system that can't be had here): the stand-in's own drawing file format.
// A document is written as its tables and layouts, each object as its type name and the named fields its own
// Serialize wrote; every value keeps its exact type (int, long, double, bool, string, enums, gPoint, vdHandle,
// nested objects ...). Reading creates each object and hands the fields back through DeSerialize.
// Relations stored as handles are bound again by the objects' own Update, which the program calls after opening.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Serialize
{
    internal static class vdFileFormat
    {
        const string Magic = "VDSTANDIN-DRAWING-1";

        enum Tag : byte
        {
            Null, Int, Long, Double, Bool, String, Object, Point, Handle, Binary, Enum, ULong, Short, Byte, Float, Vector,
            Ints, Doubles, Strings, Verts, Color
        }

        public static void Write(vdDocument doc, Stream stream)
        {
            BinaryWriter w = new BinaryWriter(stream, Encoding.UTF8);
            w.Write(Magic);
            w.Write(doc.LastHandle);
            WriteList(w, doc.Layers);
            WriteList(w, doc.LineTypes);
            WriteList(w, doc.TextStyles);
            WriteList(w, doc.Images);
            List<vdLayout> layouts = new List<vdLayout> { doc.Model };
            foreach (vdLayout l in doc.LayOuts) if (!l.Deleted) layouts.Add(l);
            w.Write(layouts.Count);
            foreach (vdLayout l in layouts)
            {
                WriteObject(w, l);
                WriteList(w, l.Entities);
            }
            w.Write(doc.ActiveLayer == null ? 0UL : doc.ActiveLayer.Handle.Value);
            w.Flush();
        }

        static void WriteList<T>(BinaryWriter w, vdCollection<T> items) where T : vdBaseObject
        {
            List<T> keep = new List<T>();
            foreach (T item in items)
                if (!(item is vdPrimary && ((vdPrimary)(object)item).Deleted)) keep.Add(item);
            w.Write(keep.Count);
            foreach (T item in keep) WriteObject(w, item);
        }

        static void WriteObject(BinaryWriter w, vdBaseObject obj)
        {
            Serializer s = new Serializer();
            obj.Serialize(s);
            w.Write(obj.GetType().FullName);
            w.Write(s.Fields.Count);
            foreach (KeyValuePair<string, object> f in s.Fields)
            {
                w.Write(f.Key ?? "");
                WriteValue(w, f.Value);
            }
        }

        static void WriteValue(BinaryWriter w, object v)
        {
            if (v == null) { w.Write((byte)Tag.Null); return; }
            if (v is Enum)
            {
                w.Write((byte)Tag.Enum);
                w.Write(v.GetType().FullName);
                w.Write(Convert.ToInt64(v));
                return;
            }
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Int32: w.Write((byte)Tag.Int); w.Write((int)v); return;
                case TypeCode.Int64: w.Write((byte)Tag.Long); w.Write((long)v); return;
                case TypeCode.Double: w.Write((byte)Tag.Double); w.Write((double)v); return;
                case TypeCode.Boolean: w.Write((byte)Tag.Bool); w.Write((bool)v); return;
                case TypeCode.String: w.Write((byte)Tag.String); w.Write((string)v); return;
                case TypeCode.UInt64: w.Write((byte)Tag.ULong); w.Write((ulong)v); return;
                case TypeCode.Int16: w.Write((byte)Tag.Short); w.Write((short)v); return;
                case TypeCode.Byte: w.Write((byte)Tag.Byte); w.Write((byte)v); return;
                case TypeCode.Single: w.Write((byte)Tag.Float); w.Write((float)v); return;
            }
            if (v.GetType() == typeof(gPoint))
            {
                gPoint p = (gPoint)v;
                w.Write((byte)Tag.Point); w.Write(p.x); w.Write(p.y); w.Write(p.z);
                return;
            }
            if (v.GetType() == typeof(Vector))
            {
                Vector p = (Vector)v;
                w.Write((byte)Tag.Vector); w.Write(p.x); w.Write(p.y); w.Write(p.z);
                return;
            }
            if (v.GetType() == typeof(Int32Array))
            {
                Int32Array a = (Int32Array)v;
                w.Write((byte)Tag.Ints); w.Write(a.Count);
                foreach (int i in a) w.Write(i);
                return;
            }
            if (v.GetType() == typeof(DoubleArray))
            {
                DoubleArray a = (DoubleArray)v;
                w.Write((byte)Tag.Doubles); w.Write(a.Count);
                foreach (double d in a) w.Write(d);
                return;
            }
            if (v.GetType() == typeof(StringArray))
            {
                StringArray a = (StringArray)v;
                w.Write((byte)Tag.Strings); w.Write(a.Count);
                foreach (string s in a) { w.Write(s != null); if (s != null) w.Write(s); }
                return;
            }
            if (v.GetType() == typeof(Vertexes))
            {
                Vertexes a = (Vertexes)v;
                w.Write((byte)Tag.Verts); w.Write(a.Count);
                foreach (Vertex x in a) { w.Write(x.x); w.Write(x.y); w.Write(x.z); w.Write(x.Bulge); }
                return;
            }
            if (v.GetType() == typeof(vdColor)) { w.Write((byte)Tag.Color); ((vdColor)v).Write(w); return; }
            if (v is vdHandle) { w.Write((byte)Tag.Handle); w.Write(((vdHandle)v).Value); return; }
            if (v is vdBaseObject) { w.Write((byte)Tag.Object); WriteObject(w, (vdBaseObject)v); return; }
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, v);
            w.Write((byte)Tag.Binary);
            w.Write((int)ms.Length);
            w.Write(ms.GetBuffer(), 0, (int)ms.Length);
        }

        public static bool Read(vdDocument doc, Stream stream)
        {
            BinaryReader r = new BinaryReader(stream, Encoding.UTF8);
            if (r.ReadString() != Magic) return false;
            DeSerializer ds = new DeSerializer(doc, false);
            doc.UndoHistory.PushEnable(false);
            try
            {
                doc.New();
                doc.Layers.RemoveAll(); doc.LineTypes.RemoveAll(); doc.TextStyles.RemoveAll(); doc.Images.RemoveAll();
                doc.ClearHandles();
                doc.Selections.RemoveAll();
                ulong last = r.ReadUInt64();
                ReadList(r, ds, doc.Layers);
                ReadList(r, ds, doc.LineTypes);
                ReadList(r, ds, doc.TextStyles);
                ReadList(r, ds, doc.Images);
                int nLayouts = r.ReadInt32();
                for (int i = 0; i < nLayouts; i++)
                {
                    vdLayout l = (vdLayout)ReadObject(r, ds);
                    if (i == 0) doc.SetModel(l);
                    else doc.LayOuts.AddRaw(l);
                    l.Owner = i == 0 ? (object)doc : doc.LayOuts;
                    ReadList(r, ds, l.Entities);
                    _ = l.GripSelection;      // as a new layout, with its (empty) grip selection
                }
                ulong active = r.ReadUInt64();
                doc.ActiveLayer = doc.FindFromHandle(new vdHandle(active), typeof(vdLayer)) as vdLayer ?? (doc.Layers.Count > 0 ? doc.Layers[0] : doc.Layers.Add("0"));
                if (doc.LastHandle < last) doc.LastHandle = last;
            }
            finally { doc.UndoHistory.PopEnable(); }
            doc.UndoHistory.Clear();
            doc.IsModified = false;
            return true;
        }

        static void ReadList<T>(BinaryReader r, DeSerializer ds, vdCollection<T> coll) where T : vdBaseObject
        {
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                T item = (T)ReadObject(r, ds);
                coll.AddRaw(item);
                item.Owner = coll;
            }
        }

        static vdBaseObject ReadObject(BinaryReader r, DeSerializer ds)
        {
            string typeName = r.ReadString();
            Type t = ds.FindType(typeName);
            if (t == null) throw new SerializationException("Unknown object type " + typeName);
            vdBaseObject obj = (vdBaseObject)System.Activator.CreateInstance(t, true);
            obj.SetUnRegisterDocument(ds.Document);
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                string name = r.ReadString();
                object value = ReadValue(r, ds);
                obj.DeSerialize(ds, name, value);
            }
            return obj;
        }

        static object ReadValue(BinaryReader r, DeSerializer ds)
        {
            Tag tag = (Tag)r.ReadByte();
            switch (tag)
            {
                case Tag.Null: return null;
                case Tag.Int: return r.ReadInt32();
                case Tag.Long: return r.ReadInt64();
                case Tag.Double: return r.ReadDouble();
                case Tag.Bool: return r.ReadBoolean();
                case Tag.String: return r.ReadString();
                case Tag.ULong: return r.ReadUInt64();
                case Tag.Short: return r.ReadInt16();
                case Tag.Byte: return r.ReadByte();
                case Tag.Float: return r.ReadSingle();
                case Tag.Point: return new gPoint(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
                case Tag.Vector: return new Vector(r.ReadDouble(), r.ReadDouble(), r.ReadDouble());
                case Tag.Handle: return new vdHandle(r.ReadUInt64());
                case Tag.Ints: { int n = r.ReadInt32(); Int32Array a = new Int32Array(); for (int i = 0; i < n; i++) a.Add(r.ReadInt32()); return a; }
                case Tag.Doubles: { int n = r.ReadInt32(); DoubleArray a = new DoubleArray(); for (int i = 0; i < n; i++) a.Add(r.ReadDouble()); return a; }
                case Tag.Strings: { int n = r.ReadInt32(); StringArray a = new StringArray(); for (int i = 0; i < n; i++) a.Add(r.ReadBoolean() ? r.ReadString() : null); return a; }
                case Tag.Verts:
                    {
                        int n = r.ReadInt32();
                        Vertexes a = new Vertexes();
                        for (int i = 0; i < n; i++) a.Add(new Vertex(new gPoint(r.ReadDouble(), r.ReadDouble(), r.ReadDouble()), r.ReadDouble()));
                        return a;
                    }
                case Tag.Color: return vdColor.Read(r);
                case Tag.Object: return ReadObject(r, ds);
                case Tag.Enum:
                    {
                        string typeName = r.ReadString();
                        long v = r.ReadInt64();
                        Type t = ds.FindType(typeName);
                        if (t == null) throw new SerializationException("Unknown enum type " + typeName);
                        return Enum.ToObject(t, v);
                    }
                case Tag.Binary:
                    {
                        int len = r.ReadInt32();
                        BinaryFormatter bf = new BinaryFormatter();
                        bf.Binder = new LoadedAssembliesBinder();
                        return bf.Deserialize(new MemoryStream(r.ReadBytes(len)));
                    }
            }
            throw new SerializationException("Bad value tag " + tag);
        }

        /// <summary>Resolves types among the assemblies already loaded (the program's and the stand-in's).</summary>
        class LoadedAssembliesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string simple = new System.Reflection.AssemblyName(assemblyName).Name;
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if (a.GetName().Name == simple)
                    {
                        Type t = a.GetType(typeName);
                        if (t != null) return t;
                    }
                return Type.GetType(typeName + ", " + assemblyName);
            }
        }

        /// <summary>A copy of obj for doc made through its own Serialize/DeSerialize (the copy gets no handle).</summary>
        public static vdBaseObject CopyObject(vdBaseObject obj, vdDocument doc)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            WriteObject(w, obj);
            w.Flush();
            ms.Seek(0, SeekOrigin.Begin);
            return ReadObject(new BinaryReader(ms, Encoding.UTF8), new DeSerializer(doc, true));
        }
    }
}
