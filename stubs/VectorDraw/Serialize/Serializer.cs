// Stand-in for VectorDraw (a CAD system that can't be had here): the serializer interfaces, the field collector
// handed to Serialize, the field feeder handed to DeSerialize, the type activator and the property attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Serialize
{
    /// <summary>An object that writes its fields to a Serializer and takes them back one by one.</summary>
    public interface IVDSerialise
    {
        void Serialize(Serializer serializer);
        bool DeSerialize(DeSerializer deserializer, string fieldname, object value);
    }

    /// <summary>Marks a custom object whose fields are serialized by the program.</summary>
    public interface IvdProxySerializer { }

    /// <summary>Marks a custom figure class of the program.</summary>
    public interface IvdProxyFigure { }

    /// <summary>Collects the named field values an object writes.</summary>
    public class Serializer
    {
        internal readonly List<KeyValuePair<string, object>> Fields = new List<KeyValuePair<string, object>>();

        public void Serialize(object value, string name) { Fields.Add(new KeyValuePair<string, object>(name, value)); }
    }

    /// <summary>Hands the read field values back to an object.</summary>
    public class DeSerializer
    {
        internal DeSerializer(vdDocument document, bool isCopy) { Document = document; IsCopy = isCopy; }

        public vdDocument Document { get; private set; }
        /// <summary>True while a copy is made (Clone): handles are not taken over.</summary>
        public bool IsCopy { get; private set; }

        internal Type FindType(string fullName)
        {
            return (Document != null ? Document.Activator : DefaultActivator).FindType(fullName);
        }
        static readonly Activator DefaultActivator = new Activator();

        /// <summary>The table entry (layer, line type ...) with the handle, in the document being read.</summary>
        public T FindTable<T>(vdHandle handle) where T : vdPrimary
        {
            return Document == null ? null : Document.FindFromHandle(handle, typeof(T)) as T;
        }
    }

    /// <summary>Knows the object types a document may create when it is read.</summary>
    public class Activator
    {
        readonly Dictionary<string, Type> mTypes = new Dictionary<string, Type>();

        public void AddType(Type type) { if (type != null) mTypes[type.FullName] = type; }

        internal Type FindType(string fullName)
        {
            Type t;
            if (mTypes.TryGetValue(fullName, out t)) return t;
            t = typeof(Activator).Assembly.GetType(fullName);
            if (t != null) return t;
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(fullName);
                if (t != null) return t;
            }
            return null;
        }

        /// <summary>The current culture with '.' as decimal separator (drawing values are written that way).</summary>
        public static CultureInfo GetCulture()
        {
            CultureInfo c = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            c.NumberFormat.NumberDecimalSeparator = ".";
            c.NumberFormat.NumberGroupSeparator = ",";
            c.NumberFormat.CurrencyDecimalSeparator = ".";
            return c;
        }
    }

    /// <summary>Property-grid category given by a key of the interface texts (GlobalizedDictionary).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public GlobalizedCategoryAttribute(string key) : base(key) { }
        protected override string GetLocalizedString(string value) { return GlobalizedDictionary.Translate(value); }
    }

    /// <summary>Property-grid name given by a key of the interface texts.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public GlobalizedDisplayNameAttribute(string key) : base(key) { }
        public override string DisplayName { get { return GlobalizedDictionary.Translate(DisplayNameValue); } }
    }

    /// <summary>Property-grid description given by a key of the interface texts.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GlobalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        public GlobalizedDescriptionAttribute(string key) : base(key) { }
        public override string Description { get { return GlobalizedDictionary.Translate(DescriptionValue); } }
    }
}
