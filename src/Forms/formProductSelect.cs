/*
 * Modal dialog for choosing one product from the grid hosted in UserControlSelectProduct. The
 * caller passes the current product ids, which preselect a row, plus filter flags and an optional
 * product dataset; the global product data is used when none is given. Each row-select
 * notification copies the row's ids and delay mean into fields, and the caller reads them through
 * the properties after an OK result. Both the Select button and a row double click close with OK
 * only while a valid product is selected.
 */
using System;
using System.Windows.Forms;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.CustomControls;

namespace BLASTPlanSystem.Forms
{
    public partial class formProductSelect : Form
    {
        #region Private Variables and Objects

        private bool mSurfaceOnlyFilter = false;
        /// <summary>
        /// Set by SelectedProductChange or the setter; it gates both ways of closing the dialog
        /// with OK.
        /// </summary>
        private bool mIsProductValid = false;

        private string mProductRangeId = string.Empty;
        private string mProductTypeId = string.Empty;
        private string mProductId = string.Empty;
        /// <summary>
        /// Stays zero until a row is selected, since the constructor takes no delay mean.
        /// </summary>
        private decimal mDelayMean = new decimal(0);
        DSProduct mProductDataToUse = null;

        private bool mHideExcludedProducts = true;

        #endregion

        #region Constructors

        public formProductSelect(bool surfaceOnlyFilter, string productRangeId, string productTypeId, string productId, DSProduct productDataToUse, bool hideExcludedProducts)
        {
            InitializeComponent();

            mSurfaceOnlyFilter = surfaceOnlyFilter;
            mProductRangeId = productRangeId;
            mProductTypeId = productTypeId;
            mProductId = productId;
            mProductDataToUse = productDataToUse;

            mHideExcludedProducts = hideExcludedProducts;
        }

        #endregion

        #region Public Properties

        public bool IsProductValid
        {
            get { return mIsProductValid; }
            set { mIsProductValid = value; }
        }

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

        public decimal DelayMean
        {
            get { return mDelayMean; }
        }

        #endregion

        #region Events
        private void userControlSelectProduct1_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Hooked before the grid is searched at the end of this handler, so any row-select
                // notification raised by that search reaches SelectedProductChange.
                userControlSelectProduct1.OnRowSelect += new UserControlSelectProduct.AfterRowSelectDelegate(SelectedProductChange);

                if (mProductDataToUse != null)
                {
                    userControlSelectProduct1.bindingSourceProduct.DataSource = mProductDataToUse;
                }
                else
                {
                    userControlSelectProduct1.bindingSourceProduct.DataSource = BLASTPlanSystem.Datasets.GlobalDataSets.ProductData;
                }

                // Take into account any product selection filtering setting (i.e Surface Only, Show Only Selected, etc)
                userControlSelectProduct1.ProductSelectionFilterProducts(mSurfaceOnlyFilter, mHideExcludedProducts);
                classHelperFunctions.FilterProductRowsForEmptySubBands(userControlSelectProduct1.ultraGridProducts);
            }

            userControlSelectProduct1.ultraGridProducts.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(ultraGridProducts_DoubleClickRow);

            userControlSelectProduct1.FindAndSelectProductRow(mProductRangeId, mProductTypeId, mProductId);
        }

        void ultraGridProducts_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            if (mIsProductValid)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void SelectedProductChange(Infragistics.Win.UltraWinGrid.UltraGridRow selectedRow)
        {
            // Cleared first, so a null row leaves the dialog unable to return OK while the
            // previously stored ids stay in the fields.
            mIsProductValid = false;

            if (selectedRow != null)
            {
                mIsProductValid = true;
                // Cells are read by column name and cast directly, so these columns must hold
                // strings and DelayMean a decimal, or the cast throws.
                mProductRangeId = (string)selectedRow.Cells["ProductRangeId"].Value;
                mProductTypeId = (string)selectedRow.Cells["ProductTypeId"].Value;
                mProductId = (string)selectedRow.Cells["ProductId"].Value;
                mDelayMean = (decimal)selectedRow.Cells["DelayMean"].Value;
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (!mIsProductValid)
            {
                // None keeps the modal dialog open while no valid product is selected; pressing
                // Enter does the same, since this button is the form's AcceptButton.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK; // Mono closes on the button's own result before this handler runs
            }
        }

        #endregion
    }
}
