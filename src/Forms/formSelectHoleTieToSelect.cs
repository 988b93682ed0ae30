/*
 * Lists the given connector products as text lines, in the same order as the list passed in, so a
 * list-box index maps straight back to a row. OK or a double-click stores the row at the selected
 * index in SelectedProduct. With no selection, OK shows a message and keeps the dialog open.
 * SelectedProduct stays null unless a selection has been confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;


namespace BLASTPlanSystem.Forms
{
    public class formSelectHoleTieToSelect : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private List<BLASTPlanSystem.Datasets.DSProduct.ProductRow> mProductList = null;
        private BLASTPlanSystem.Datasets.DSProduct.ProductRow mSelectedProduct = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxProducts;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSelectHoleTieToSelect));
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxProducts = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listBoxProducts
            // 
            resources.ApplyResources(this.listBoxProducts, "listBoxProducts");
            this.listBoxProducts.FormattingEnabled = true;
            this.listBoxProducts.Name = "listBoxProducts";
            this.listBoxProducts.DoubleClick += new System.EventHandler(this.listBoxProducts_DoubleClick);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // formSelectHoleTieToSelect
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBoxProducts);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formSelectHoleTieToSelect";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public DSProduct.ProductRow SelectedProduct
        {
            get { return mSelectedProduct; }
            set { mSelectedProduct = value; }
        }
        public formSelectHoleTieToSelect(List<BLASTPlanSystem.Datasets.DSProduct.ProductRow> prodList)
        {
            InitializeComponent();
            // The list must hold at least one row, because the first line is selected
            // unconditionally below.
            mProductList = prodList;
            listBoxProducts.Items.Clear();
            foreach (DSProduct.ProductRow row in mProductList)
            {
                // Each line is made of range, type, product and nominal delay. For example, range
                // R, type T, product P and a delay of 25 give "R T P - 25 ms".
                listBoxProducts.Items.Add(row.ProductRangeId + " " + row.ProductTypeId + " " + row.ProductId + " - " + row.DelayNominal.ToString() +" ms");
            }
            listBoxProducts.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Resetting DialogResult to None cancels the OK button's own result, so the form stays
            // open.
            if (listBoxProducts.SelectedIndex < 0)
            {
                this.DialogResult = DialogResult.None;
                MessageBox.Show(BLASTPlanSystem.Properties.Resources.HoleTieSelectMustSelect);
                return;
            }
            else mSelectedProduct = mProductList[listBoxProducts.SelectedIndex];
        }

        private void listBoxProducts_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxProducts.SelectedIndex < 0) return;
            // Sets OK first and then reuses the OK handler to store the row. With no selection,
            // the earlier return leaves the form open and unchanged.
            this.DialogResult = DialogResult.OK;
            buttonOK_Click(this, new EventArgs());
        }
   }
}
