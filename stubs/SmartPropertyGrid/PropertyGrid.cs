// Stand-in for VisualHint SmartPropertyGrid (a commercial property grid that can't be had here): the members the
// properties window and the drawing objects use, on System.Windows.Forms.PropertyGrid. Every property of the selected
// objects is offered to PropertyPreFilterOut before it is shown; edits raise PropertyChanged naming the edited
// top-level property. SelectedObjects hands back the objects themselves, not the filtering wrappers the grid shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : System.Windows.Forms.PropertyGrid, ISupportInitialize
    {
        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
        public delegate void PropertyPreFilterOutEventHandler(object sender, PropertyPreFilterOutEventArgs e);

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyPreFilterOutEventHandler PropertyPreFilterOut;

        private object[] mSelectedObjects = new object[0];

        public BorderStyle BorderStyle { get; set; }
        public int CommentsHeight { get; set; }
        public bool CommentsVisibility { get { return HelpVisible; } set { HelpVisible = value; } }
        public bool NeedsControlKeyForHyperlinks { get; set; }
        public Color PropertyLabelBackColor { get; set; }
        public Color PropertyValueBackColor { get { return ViewBackColor; } set { ViewBackColor = value; } }
        public Type propInPlaceTextBoxType { get; set; }

        public new object SelectedObject
        {
            get { return mSelectedObjects.Length > 0 ? mSelectedObjects[0] : null; }
            set { SelectedObjects = value == null ? new object[0] : new object[] { value }; }
        }

        public new object[] SelectedObjects
        {
            get { return mSelectedObjects; }
            set
            {
                mSelectedObjects = value ?? new object[0];
                object[] shown = new object[mSelectedObjects.Length];
                for (int i = 0; i < shown.Length; i++)
                    shown[i] = new FilteredObject(this, mSelectedObjects[i]);
                base.SelectedObjects = shown;
            }
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(); }

        internal bool IsFilteredOut(PropertyDescriptor descriptor)
        {
            PropertyPreFilterOutEventArgs e = new PropertyPreFilterOutEventArgs(descriptor);
            if (PropertyPreFilterOut != null)
                PropertyPreFilterOut(this, e);
            return e.FilterOut == PropertyPreFilterOutEventArgs.FilterModes.FilterOut;
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            GridItem item = e.ChangedItem;
            while (item.Parent != null && item.Parent.GridItemType == GridItemType.Property)
                item = item.Parent;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(new PropertyEnumerator(new Property(item.PropertyDescriptor != null ? item.PropertyDescriptor.Name : item.Label))));
        }

        // What the grid shows for one selected object: its properties less those the handlers filter out.
        private class FilteredObject : ICustomTypeDescriptor
        {
            private readonly PropertyGrid mGrid;
            private readonly object mObject;

            public FilteredObject(PropertyGrid grid, object obj) { mGrid = grid; mObject = obj; }

            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                List<PropertyDescriptor> shown = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(mObject, attributes))
                    if (!mGrid.IsFilteredOut(pd))
                        shown.Add(pd);
                return new PropertyDescriptorCollection(shown.ToArray());
            }

            public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
            public object GetPropertyOwner(PropertyDescriptor pd) { return mObject; }
            public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(mObject); }
            public string GetClassName() { return TypeDescriptor.GetClassName(mObject); }
            public string GetComponentName() { return TypeDescriptor.GetComponentName(mObject); }
            public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(mObject); }
            public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(mObject); }
            public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(mObject); }
            public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(mObject, editorBaseType); }
            public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(mObject); }
            public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(mObject, attributes); }
        }
    }

    public class PropertyPreFilterOutEventArgs : EventArgs
    {
        public enum FilterModes { DontFilter, FilterOut }

        public PropertyPreFilterOutEventArgs(PropertyDescriptor descriptor) { PropertyDescriptor = descriptor; }

        public PropertyDescriptor PropertyDescriptor { get; private set; }
        public FilterModes FilterOut { get; set; }
    }

    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propertyEnum) { PropertyEnum = propertyEnum; }

        public PropertyEnumerator PropertyEnum { get; private set; }
    }

    public class PropertyEnumerator
    {
        public PropertyEnumerator(Property property) { Property = property; }

        public Property Property { get; private set; }
    }

    public class Property
    {
        public Property(string name) { Name = name; }

        public string Name { get; private set; }
    }
}
