using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// This class is used for doing drag and drop operations on product data
    /// </summary>
    internal class ProductDataDragDrop : ISerializable
    {
        // this controls the origin of where the drop is coming from.
        public enum DropOriginType
        {
            ProductSelection = 0,
            HoleTieProductSelection = 1
        }

        private string mProductRangeId = "";
        private string mProductTypeId = "";
        private string mProductId = "";
        private DropOriginType mDropOrigin = DropOriginType.ProductSelection;

        public string ProductRangeId
        {
            get { return mProductRangeId; }
            set { mProductRangeId = value; }
        }

        public string ProductTypeId
        {
            get { return mProductTypeId; }
            set { mProductTypeId = value; }
        }

        public string ProductId
        {
            get { return mProductId; }
            set { mProductId = value; }
        }

        internal DropOriginType DropOrigin
        {
            get { return mDropOrigin; }
            set { mDropOrigin = value; }
        }
        #region ISerializable Members

        public ProductDataDragDrop()
        { }

        public ProductDataDragDrop(SerializationInfo info, StreamingContext context)
        {
            Type t = this.GetType();
            FieldInfo[] fields = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (FieldInfo fi in fields)
            {
                try
                {
                    fi.SetValue(this, info.GetValue(fi.Name, fi.FieldType));
                }
                catch
                {
                    // we do nothing as this happens when the serialized object didnt hold a value for this field.
                }
            }
        }


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // get all fields

            Type t = this.GetType();
            FieldInfo[] fields = t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (FieldInfo fi in fields)
            {
                info.AddValue(fi.Name, fi.GetValue(this));
            }
        }
        #endregion
    }
}
