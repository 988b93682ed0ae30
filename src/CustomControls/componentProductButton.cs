/*
 * A check-style button standing for one product (range, type and id): it shows the product id in
 * the product's colours, or nothing while no product is set. The product is looked up in the passed
 * product dataset when UsePassedDataset is set, otherwise in the program's product data.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.Datasets;

namespace BLASTPlanSystem.CustomControls
{
    public class componentProductButton : CheckBox
    {
        private string mProductRangeId = string.Empty;
        private string mProductTypeId = string.Empty;
        private string mProductId = string.Empty;
        private DSProduct mPassedProductDataset = null;
        private bool mUsePassedDataset = false;
        private bool mIsProductSet = false;
        private string mToolTip = string.Empty;

        public componentProductButton()
        {
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.TextAlign = ContentAlignment.MiddleCenter;
        }

        public componentProductButton(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public string ProductRangeId
        {
            get { return mProductRangeId; }
            set { mProductRangeId = value ?? string.Empty; SetProduct(); }
        }

        public string ProductTypeId
        {
            get { return mProductTypeId; }
            set { mProductTypeId = value ?? string.Empty; SetProduct(); }
        }

        public string ProductId
        {
            get { return mProductId; }
            set { mProductId = value ?? string.Empty; SetProduct(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DSProduct PassedProductDataset
        {
            get { return mPassedProductDataset; }
            set { mPassedProductDataset = value; SetProduct(); }
        }

        public bool UsePassedDataset
        {
            get { return mUsePassedDataset; }
            set { mUsePassedDataset = value; SetProduct(); }
        }

        /// <summary>
        /// True when the button's product is found in its product data.
        /// </summary>
        [Browsable(false)]
        public bool IsProductSet
        {
            get { return mIsProductSet; }
        }

        /// <summary>
        /// Range, type and name of the product, for the button's tool tip.
        /// </summary>
        [Browsable(false)]
        public string ToolTip
        {
            get { return mToolTip; }
        }

        /// <summary>
        /// Shows the product of the current ids (again, e.g. after the product data changed).
        /// </summary>
        public void SetProduct()
        {
            DSProduct productData = mUsePassedDataset ? mPassedProductDataset : GlobalDataSets.ProductData;
            DSProduct.ProductRow product = null;
            if (productData != null && mProductRangeId != string.Empty && mProductTypeId != string.Empty && mProductId != string.Empty)
            {
                product = productData.Product.FindByProductRangeIdProductTypeIdProductId(mProductRangeId, mProductTypeId, mProductId);
            }

            mIsProductSet = (product != null);
            if (product != null)
            {
                this.Text = product.ProductId;
                this.BackColor = Color.FromArgb(product.ProductColourR, product.ProductColourG, product.ProductColourB);
                this.ForeColor = Color.FromArgb(product.ProductTextColourR, product.ProductTextColourG, product.ProductTextColourB);
                DSProduct.ProductTypeRow productType = productData.ProductType.FindByProductRangeIdProductTypeId(mProductRangeId, mProductTypeId);
                mToolTip = mProductRangeId + " " + (productType != null ? productType.ProductTypeName : mProductTypeId) + " " + product.ProductName;
            }
            else
            {
                this.Text = string.Empty;
                this.BackColor = SystemColors.Control;
                this.ForeColor = Color.Black;
                mToolTip = string.Empty;
            }
            Invalidate();
        }
    }
}
