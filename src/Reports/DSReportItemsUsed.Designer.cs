// Typed DataSet DSReportItemsUsed: the classes for the schema DSReportItemsUsed.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Reports
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSReportItemsUsed : DataSet
    {
        private ItemsUsedNormalProdLengthsDataTable tableItemsUsedNormalProdLengths;
        private ItemsUsedNormalLengthAndQtyDataTable tableItemsUsedNormalLengthAndQty;
        private ItemsUsedNormalLinearLengthDataTable tableItemsUsedNormalLinearLength;
        private ItemsUsedProdLengthsBadLengthDataTable tableItemsUsedProdLengthsBadLength;

        public DSReportItemsUsed()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public ItemsUsedNormalProdLengthsDataTable ItemsUsedNormalProdLengths
        {
            get { return tableItemsUsedNormalProdLengths; }
        }

        [System.ComponentModel.Browsable(false)]
        public ItemsUsedNormalLengthAndQtyDataTable ItemsUsedNormalLengthAndQty
        {
            get { return tableItemsUsedNormalLengthAndQty; }
        }

        [System.ComponentModel.Browsable(false)]
        public ItemsUsedNormalLinearLengthDataTable ItemsUsedNormalLinearLength
        {
            get { return tableItemsUsedNormalLinearLength; }
        }

        [System.ComponentModel.Browsable(false)]
        public ItemsUsedProdLengthsBadLengthDataTable ItemsUsedProdLengthsBadLength
        {
            get { return tableItemsUsedProdLengthsBadLength; }
        }

        public override DataSet Clone()
        {
            DSReportItemsUsed cln = (DSReportItemsUsed)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableItemsUsedNormalProdLengths = (ItemsUsedNormalProdLengthsDataTable)Tables["ItemsUsedNormalProdLengths"];
            if (tableItemsUsedNormalProdLengths != null)
                tableItemsUsedNormalProdLengths.InitVars();
            tableItemsUsedNormalLengthAndQty = (ItemsUsedNormalLengthAndQtyDataTable)Tables["ItemsUsedNormalLengthAndQty"];
            if (tableItemsUsedNormalLengthAndQty != null)
                tableItemsUsedNormalLengthAndQty.InitVars();
            tableItemsUsedNormalLinearLength = (ItemsUsedNormalLinearLengthDataTable)Tables["ItemsUsedNormalLinearLength"];
            if (tableItemsUsedNormalLinearLength != null)
                tableItemsUsedNormalLinearLength.InitVars();
            tableItemsUsedProdLengthsBadLength = (ItemsUsedProdLengthsBadLengthDataTable)Tables["ItemsUsedProdLengthsBadLength"];
            if (tableItemsUsedProdLengthsBadLength != null)
                tableItemsUsedProdLengthsBadLength.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSReportItemsUsed";
            Namespace = "http://tempuri.org/DSReportItemsUsed.xsd";
            tableItemsUsedNormalProdLengths = new ItemsUsedNormalProdLengthsDataTable();
            Tables.Add(tableItemsUsedNormalProdLengths);
            tableItemsUsedNormalLengthAndQty = new ItemsUsedNormalLengthAndQtyDataTable();
            Tables.Add(tableItemsUsedNormalLengthAndQty);
            tableItemsUsedNormalLinearLength = new ItemsUsedNormalLinearLengthDataTable();
            Tables.Add(tableItemsUsedNormalLinearLength);
            tableItemsUsedProdLengthsBadLength = new ItemsUsedProdLengthsBadLengthDataTable();
            Tables.Add(tableItemsUsedProdLengthsBadLength);
        }

        public partial class ItemsUsedNormalProdLengthsDataTable : TypedTableBase<ItemsUsedNormalProdLengthsRow>
        {
            private DataColumn columnRangeName;
            private DataColumn columnTypeName;
            private DataColumn columnProductName;
            private DataColumn columnLength;
            private DataColumn columnQuantity;

            public ItemsUsedNormalProdLengthsDataTable()
            {
                TableName = "ItemsUsedNormalProdLengths";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn RangeNameColumn { get { return columnRangeName; } }
            public DataColumn TypeNameColumn { get { return columnTypeName; } }
            public DataColumn ProductNameColumn { get { return columnProductName; } }
            public DataColumn LengthColumn { get { return columnLength; } }
            public DataColumn QuantityColumn { get { return columnQuantity; } }

            public ItemsUsedNormalProdLengthsRow this[int index] { get { return (ItemsUsedNormalProdLengthsRow)Rows[index]; } }

            public ItemsUsedNormalProdLengthsRow NewItemsUsedNormalProdLengthsRow() { return (ItemsUsedNormalProdLengthsRow)NewRow(); }

            public ItemsUsedNormalProdLengthsRow FindByRangeNameTypeNameProductNameLength(string RangeName, string TypeName, string ProductName, decimal Length)
            {
                return (ItemsUsedNormalProdLengthsRow)Rows.Find(new object[] { RangeName, TypeName, ProductName, Length });
            }

            public override DataTable Clone()
            {
                ItemsUsedNormalProdLengthsDataTable cln = (ItemsUsedNormalProdLengthsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ItemsUsedNormalProdLengthsDataTable(); }

            internal void InitVars()
            {
                columnRangeName = Columns["RangeName"];
                columnTypeName = Columns["TypeName"];
                columnProductName = Columns["ProductName"];
                columnLength = Columns["Length"];
                columnQuantity = Columns["Quantity"];
            }

            private void InitClass()
            {
                Columns.Add(columnRangeName = new DataColumn("RangeName", typeof(string)));
                Columns.Add(columnTypeName = new DataColumn("TypeName", typeof(string)));
                Columns.Add(columnProductName = new DataColumn("ProductName", typeof(string)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Columns.Add(columnQuantity = new DataColumn("Quantity", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnRangeName, columnTypeName, columnProductName, columnLength }, true));
                columnRangeName.AllowDBNull = false;
                columnTypeName.AllowDBNull = false;
                columnProductName.AllowDBNull = false;
                columnLength.AllowDBNull = false;
                columnQuantity.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ItemsUsedNormalProdLengthsRow(builder); }

            protected override Type GetRowType() { return typeof(ItemsUsedNormalProdLengthsRow); }
        }

        public partial class ItemsUsedNormalProdLengthsRow : DataRow
        {
            private ItemsUsedNormalProdLengthsDataTable tableItemsUsedNormalProdLengths;

            internal ItemsUsedNormalProdLengthsRow(DataRowBuilder rb) : base(rb)
            {
                tableItemsUsedNormalProdLengths = (ItemsUsedNormalProdLengthsDataTable)Table;
            }

            public string RangeName
            {
                get { return (string)this[tableItemsUsedNormalProdLengths.RangeNameColumn]; }
                set { this[tableItemsUsedNormalProdLengths.RangeNameColumn] = value; }
            }

            public string TypeName
            {
                get { return (string)this[tableItemsUsedNormalProdLengths.TypeNameColumn]; }
                set { this[tableItemsUsedNormalProdLengths.TypeNameColumn] = value; }
            }

            public string ProductName
            {
                get { return (string)this[tableItemsUsedNormalProdLengths.ProductNameColumn]; }
                set { this[tableItemsUsedNormalProdLengths.ProductNameColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableItemsUsedNormalProdLengths.LengthColumn]; }
                set { this[tableItemsUsedNormalProdLengths.LengthColumn] = value; }
            }

            public int Quantity
            {
                get { return (int)this[tableItemsUsedNormalProdLengths.QuantityColumn]; }
                set { this[tableItemsUsedNormalProdLengths.QuantityColumn] = value; }
            }
        }

        public partial class ItemsUsedNormalLengthAndQtyDataTable : TypedTableBase<ItemsUsedNormalLengthAndQtyRow>
        {
            private DataColumn columnRangeName;
            private DataColumn columnTypeName;
            private DataColumn columnProductName;
            private DataColumn columnLength;
            private DataColumn columnQuantity;

            public ItemsUsedNormalLengthAndQtyDataTable()
            {
                TableName = "ItemsUsedNormalLengthAndQty";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn RangeNameColumn { get { return columnRangeName; } }
            public DataColumn TypeNameColumn { get { return columnTypeName; } }
            public DataColumn ProductNameColumn { get { return columnProductName; } }
            public DataColumn LengthColumn { get { return columnLength; } }
            public DataColumn QuantityColumn { get { return columnQuantity; } }

            public ItemsUsedNormalLengthAndQtyRow this[int index] { get { return (ItemsUsedNormalLengthAndQtyRow)Rows[index]; } }

            public ItemsUsedNormalLengthAndQtyRow NewItemsUsedNormalLengthAndQtyRow() { return (ItemsUsedNormalLengthAndQtyRow)NewRow(); }

            public ItemsUsedNormalLengthAndQtyRow FindByRangeNameTypeNameProductName(string RangeName, string TypeName, string ProductName)
            {
                return (ItemsUsedNormalLengthAndQtyRow)Rows.Find(new object[] { RangeName, TypeName, ProductName });
            }

            public override DataTable Clone()
            {
                ItemsUsedNormalLengthAndQtyDataTable cln = (ItemsUsedNormalLengthAndQtyDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ItemsUsedNormalLengthAndQtyDataTable(); }

            internal void InitVars()
            {
                columnRangeName = Columns["RangeName"];
                columnTypeName = Columns["TypeName"];
                columnProductName = Columns["ProductName"];
                columnLength = Columns["Length"];
                columnQuantity = Columns["Quantity"];
            }

            private void InitClass()
            {
                Columns.Add(columnRangeName = new DataColumn("RangeName", typeof(string)));
                Columns.Add(columnTypeName = new DataColumn("TypeName", typeof(string)));
                Columns.Add(columnProductName = new DataColumn("ProductName", typeof(string)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Columns.Add(columnQuantity = new DataColumn("Quantity", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnRangeName, columnTypeName, columnProductName }, true));
                columnRangeName.AllowDBNull = false;
                columnTypeName.AllowDBNull = false;
                columnProductName.AllowDBNull = false;
                columnLength.DefaultValue = 0m;
                columnQuantity.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ItemsUsedNormalLengthAndQtyRow(builder); }

            protected override Type GetRowType() { return typeof(ItemsUsedNormalLengthAndQtyRow); }
        }

        public partial class ItemsUsedNormalLengthAndQtyRow : DataRow
        {
            private ItemsUsedNormalLengthAndQtyDataTable tableItemsUsedNormalLengthAndQty;

            internal ItemsUsedNormalLengthAndQtyRow(DataRowBuilder rb) : base(rb)
            {
                tableItemsUsedNormalLengthAndQty = (ItemsUsedNormalLengthAndQtyDataTable)Table;
            }

            public string RangeName
            {
                get { return (string)this[tableItemsUsedNormalLengthAndQty.RangeNameColumn]; }
                set { this[tableItemsUsedNormalLengthAndQty.RangeNameColumn] = value; }
            }

            public string TypeName
            {
                get { return (string)this[tableItemsUsedNormalLengthAndQty.TypeNameColumn]; }
                set { this[tableItemsUsedNormalLengthAndQty.TypeNameColumn] = value; }
            }

            public string ProductName
            {
                get { return (string)this[tableItemsUsedNormalLengthAndQty.ProductNameColumn]; }
                set { this[tableItemsUsedNormalLengthAndQty.ProductNameColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableItemsUsedNormalLengthAndQty.LengthColumn]; }
                set { this[tableItemsUsedNormalLengthAndQty.LengthColumn] = value; }
            }

            public int Quantity
            {
                get { return (int)this[tableItemsUsedNormalLengthAndQty.QuantityColumn]; }
                set { this[tableItemsUsedNormalLengthAndQty.QuantityColumn] = value; }
            }
        }

        public partial class ItemsUsedNormalLinearLengthDataTable : TypedTableBase<ItemsUsedNormalLinearLengthRow>
        {
            private DataColumn columnRangeName;
            private DataColumn columnTypeName;
            private DataColumn columnProductName;
            private DataColumn columnLength;

            public ItemsUsedNormalLinearLengthDataTable()
            {
                TableName = "ItemsUsedNormalLinearLength";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn RangeNameColumn { get { return columnRangeName; } }
            public DataColumn TypeNameColumn { get { return columnTypeName; } }
            public DataColumn ProductNameColumn { get { return columnProductName; } }
            public DataColumn LengthColumn { get { return columnLength; } }

            public ItemsUsedNormalLinearLengthRow this[int index] { get { return (ItemsUsedNormalLinearLengthRow)Rows[index]; } }

            public ItemsUsedNormalLinearLengthRow NewItemsUsedNormalLinearLengthRow() { return (ItemsUsedNormalLinearLengthRow)NewRow(); }

            public ItemsUsedNormalLinearLengthRow FindByRangeNameTypeNameProductName(string RangeName, string TypeName, string ProductName)
            {
                return (ItemsUsedNormalLinearLengthRow)Rows.Find(new object[] { RangeName, TypeName, ProductName });
            }

            public override DataTable Clone()
            {
                ItemsUsedNormalLinearLengthDataTable cln = (ItemsUsedNormalLinearLengthDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ItemsUsedNormalLinearLengthDataTable(); }

            internal void InitVars()
            {
                columnRangeName = Columns["RangeName"];
                columnTypeName = Columns["TypeName"];
                columnProductName = Columns["ProductName"];
                columnLength = Columns["Length"];
            }

            private void InitClass()
            {
                Columns.Add(columnRangeName = new DataColumn("RangeName", typeof(string)));
                Columns.Add(columnTypeName = new DataColumn("TypeName", typeof(string)));
                Columns.Add(columnProductName = new DataColumn("ProductName", typeof(string)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnRangeName, columnTypeName, columnProductName }, true));
                columnRangeName.AllowDBNull = false;
                columnTypeName.AllowDBNull = false;
                columnProductName.AllowDBNull = false;
                columnLength.DefaultValue = 0m;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ItemsUsedNormalLinearLengthRow(builder); }

            protected override Type GetRowType() { return typeof(ItemsUsedNormalLinearLengthRow); }
        }

        public partial class ItemsUsedNormalLinearLengthRow : DataRow
        {
            private ItemsUsedNormalLinearLengthDataTable tableItemsUsedNormalLinearLength;

            internal ItemsUsedNormalLinearLengthRow(DataRowBuilder rb) : base(rb)
            {
                tableItemsUsedNormalLinearLength = (ItemsUsedNormalLinearLengthDataTable)Table;
            }

            public string RangeName
            {
                get { return (string)this[tableItemsUsedNormalLinearLength.RangeNameColumn]; }
                set { this[tableItemsUsedNormalLinearLength.RangeNameColumn] = value; }
            }

            public string TypeName
            {
                get { return (string)this[tableItemsUsedNormalLinearLength.TypeNameColumn]; }
                set { this[tableItemsUsedNormalLinearLength.TypeNameColumn] = value; }
            }

            public string ProductName
            {
                get { return (string)this[tableItemsUsedNormalLinearLength.ProductNameColumn]; }
                set { this[tableItemsUsedNormalLinearLength.ProductNameColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableItemsUsedNormalLinearLength.LengthColumn]; }
                set { this[tableItemsUsedNormalLinearLength.LengthColumn] = value; }
            }
        }

        public partial class ItemsUsedProdLengthsBadLengthDataTable : TypedTableBase<ItemsUsedProdLengthsBadLengthRow>
        {
            private DataColumn columnRangeName;
            private DataColumn columnTypeName;
            private DataColumn columnProductName;
            private DataColumn columnQuantity;
            private DataColumn columnLength;

            public ItemsUsedProdLengthsBadLengthDataTable()
            {
                TableName = "ItemsUsedProdLengthsBadLength";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn RangeNameColumn { get { return columnRangeName; } }
            public DataColumn TypeNameColumn { get { return columnTypeName; } }
            public DataColumn ProductNameColumn { get { return columnProductName; } }
            public DataColumn QuantityColumn { get { return columnQuantity; } }
            public DataColumn LengthColumn { get { return columnLength; } }

            public ItemsUsedProdLengthsBadLengthRow this[int index] { get { return (ItemsUsedProdLengthsBadLengthRow)Rows[index]; } }

            public ItemsUsedProdLengthsBadLengthRow NewItemsUsedProdLengthsBadLengthRow() { return (ItemsUsedProdLengthsBadLengthRow)NewRow(); }

            public ItemsUsedProdLengthsBadLengthRow FindByRangeNameTypeNameProductName(string RangeName, string TypeName, string ProductName)
            {
                return (ItemsUsedProdLengthsBadLengthRow)Rows.Find(new object[] { RangeName, TypeName, ProductName });
            }

            public override DataTable Clone()
            {
                ItemsUsedProdLengthsBadLengthDataTable cln = (ItemsUsedProdLengthsBadLengthDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ItemsUsedProdLengthsBadLengthDataTable(); }

            internal void InitVars()
            {
                columnRangeName = Columns["RangeName"];
                columnTypeName = Columns["TypeName"];
                columnProductName = Columns["ProductName"];
                columnQuantity = Columns["Quantity"];
                columnLength = Columns["Length"];
            }

            private void InitClass()
            {
                Columns.Add(columnRangeName = new DataColumn("RangeName", typeof(string)));
                Columns.Add(columnTypeName = new DataColumn("TypeName", typeof(string)));
                Columns.Add(columnProductName = new DataColumn("ProductName", typeof(string)));
                Columns.Add(columnQuantity = new DataColumn("Quantity", typeof(int)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnRangeName, columnTypeName, columnProductName }, true));
                columnRangeName.AllowDBNull = false;
                columnTypeName.AllowDBNull = false;
                columnProductName.AllowDBNull = false;
                columnQuantity.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ItemsUsedProdLengthsBadLengthRow(builder); }

            protected override Type GetRowType() { return typeof(ItemsUsedProdLengthsBadLengthRow); }
        }

        public partial class ItemsUsedProdLengthsBadLengthRow : DataRow
        {
            private ItemsUsedProdLengthsBadLengthDataTable tableItemsUsedProdLengthsBadLength;

            internal ItemsUsedProdLengthsBadLengthRow(DataRowBuilder rb) : base(rb)
            {
                tableItemsUsedProdLengthsBadLength = (ItemsUsedProdLengthsBadLengthDataTable)Table;
            }

            public string RangeName
            {
                get { return (string)this[tableItemsUsedProdLengthsBadLength.RangeNameColumn]; }
                set { this[tableItemsUsedProdLengthsBadLength.RangeNameColumn] = value; }
            }

            public string TypeName
            {
                get { return (string)this[tableItemsUsedProdLengthsBadLength.TypeNameColumn]; }
                set { this[tableItemsUsedProdLengthsBadLength.TypeNameColumn] = value; }
            }

            public string ProductName
            {
                get { return (string)this[tableItemsUsedProdLengthsBadLength.ProductNameColumn]; }
                set { this[tableItemsUsedProdLengthsBadLength.ProductNameColumn] = value; }
            }

            public int Quantity
            {
                get { return (int)this[tableItemsUsedProdLengthsBadLength.QuantityColumn]; }
                set { this[tableItemsUsedProdLengthsBadLength.QuantityColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableItemsUsedProdLengthsBadLength.LengthColumn]; }
                set { this[tableItemsUsedProdLengthsBadLength.LengthColumn] = value; }
            }
        }
    }
}
