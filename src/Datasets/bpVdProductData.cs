/*
 * Records which catalogue product a drawing object uses as three id strings, and caches the
 * matching type and product rows from GlobalDataSets.ProductData. Setting any id clears the cache
 * and calls Update, which looks the rows up again and copies the uni-directional flag and nominal
 * delay from them. Serialize writes only the ids, so after a drawing loads the row properties stay
 * null until Update runs.
 */
using System.ComponentModel;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;

namespace BLASTPlanSystem.Datasets
{
    public class bpVdProductData : vdObject, IvdProxySerializer
    {
        #region Product Configuration Variables
        #region Master Variables
        private string mProductRangeId = "";
        private string mProductTypeId = "";
        private string mProductId = "";

        /// <summary>
        /// Cached lookups; null means not found yet or cleared by ForceDataReload.
        /// </summary>
        private DSProduct.ProductTypeRow mProductTypeRow = null;
        private DSProduct.ProductRow mProductRow = null;

        private int mUsedCount = 0;
        #endregion

        #region Slave Properties
        [ReadOnly(true)]
        public DSProduct.ProductTypeRow ProductTypeRow
        {
            get { return mProductTypeRow; }
        }

        [ReadOnly(true)]
        public DSProduct.ProductRow ProductRow
        {
            get { return mProductRow; }
        }

        [Browsable(false)]
        public string ProductRangeId
        {
            get
            {
                return mProductRangeId;
            }
            set
            {
                // Each id setter reloads at once, so setting range, type and product in turn does
                // three lookups; the product row is found only when all three match a catalogue
                // entry.
                mProductRangeId = value;
                this.ForceDataReload();
                this.Update();
            }
        }
        [Browsable(false)]
        public string ProductTypeId
        {
            get
            {
                return mProductTypeId;
            }
            set
            {
                mProductTypeId = value;
                this.ForceDataReload();
                this.Update();
            }
        }
        [Browsable(false)]
        public string ProductId
        {
            get
            {
                return mProductId;
            }
            set
            {
                mProductId = value;
                this.ForceDataReload();
                this.Update();
            }
        }

        [Browsable(false)]
        public bool IsProductValid
        {
            get
            {
                // Valid only when both cached rows are set, which needs Update to have run after
                // the ids were last set or loaded.
                return this.ProductTypeRow != null && mProductRow != null;
            }
        }

        [Browsable(false)]
        public int UsedCount
        {
            get
            {
                return this.mUsedCount;
            }
            set
            {
                mUsedCount = value;
            }
        }
        #endregion
        
        #region Slave Decode
        /// <summary>
        /// These values are filled only by Update, from the type row and product row respectively.
        /// They keep their previous values when the matching row is missing or detached, so they
        /// can be stale after the ids change to an unknown product.
        /// </summary>
        private bool _undirectional;
        private int _delayNominal;

        public bool IsUniDirectional
        {
            get => _undirectional;
            private set => _undirectional = value;
        }

        public int DelayNominal
        {
            get => _delayNominal;
            private set => _delayNominal = value;
        }
        #endregion

        #endregion

        #region Constructor
        public bpVdProductData()
        {
        }
        #endregion

        #region Serialisation
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            // The field names written here must match the names tested in DeSerialize.
            serializer.Serialize(this.mProductRangeId, "ProductRangeId");
            serializer.Serialize(this.mProductTypeId, "ProductTypeId");
            serializer.Serialize(this.mProductId, "ProductId");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are tried first; returning false tells the deserializer the field is
            // unknown to this class.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            else if (fieldname == "ProductRangeId")
            {
                this.mProductRangeId = (string)value;
            }
            else if (fieldname == "ProductTypeId")
            {
                this.mProductTypeId = (string)value;
            }
            else if (fieldname == "ProductId")
            {
                this.mProductId = (string)value;
            }
            else
                return false;

            return true;
        }
        #endregion

        #region Data Related Functions

        /// <summary>
        /// Clears the cache only; the next Update performs the lookups.
        /// </summary>
        public void ForceDataReload()
        {
            this.mProductTypeRow = null;
            this.mProductRow = null;
        }

        public void Update()
        {
            // Lookups run only for empty cache slots, so a cached row is reused until
            // ForceDataReload. A cached type row that has become detached is kept, and the product
            // lookup is then skipped.
            if (this.mProductTypeRow == null)
                mProductTypeRow = GlobalDataSets.ProductData.ProductType.FindByProductRangeIdProductTypeId(this.mProductRangeId, this.mProductTypeId);

            if (this.mProductTypeRow != null && this.mProductTypeRow.RowState != System.Data.DataRowState.Detached && this.mProductRow == null)
                mProductRow = GlobalDataSets.ProductData.Product.FindByProductRangeIdProductTypeIdProductId(this.mProductRangeId, this.mProductTypeId, this.mProductId);

            if (this.mProductTypeRow != null && this.mProductTypeRow.RowState != System.Data.DataRowState.Detached)
                this.IsUniDirectional = this.mProductTypeRow.IsUniDirectional;

            if (this.mProductRow != null && this.mProductRow.RowState != System.Data.DataRowState.Detached)
                this.DelayNominal = mProductRow.DelayNominal;
        }
        #endregion
    }
}
