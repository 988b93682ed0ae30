// Typed DataSet DSProduct: the classes for the schema DSProduct.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSProduct : DataSet
    {
        private ProductRangeDataTable tableProductRange;
        private ProductTypeDataTable tableProductType;
        private ProductTypeLengthsDataTable tableProductTypeLengths;
        private ProductDataTable tableProduct;
        private ProductLengthEnabledDataTable tableProductLengthEnabled;

        public DSProduct()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public ProductRangeDataTable ProductRange
        {
            get { return tableProductRange; }
        }

        [System.ComponentModel.Browsable(false)]
        public ProductTypeDataTable ProductType
        {
            get { return tableProductType; }
        }

        [System.ComponentModel.Browsable(false)]
        public ProductTypeLengthsDataTable ProductTypeLengths
        {
            get { return tableProductTypeLengths; }
        }

        [System.ComponentModel.Browsable(false)]
        public ProductDataTable Product
        {
            get { return tableProduct; }
        }

        [System.ComponentModel.Browsable(false)]
        public ProductLengthEnabledDataTable ProductLengthEnabled
        {
            get { return tableProductLengthEnabled; }
        }

        public override DataSet Clone()
        {
            DSProduct cln = (DSProduct)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableProductRange = (ProductRangeDataTable)Tables["ProductRange"];
            if (tableProductRange != null)
                tableProductRange.InitVars();
            tableProductType = (ProductTypeDataTable)Tables["ProductType"];
            if (tableProductType != null)
                tableProductType.InitVars();
            tableProductTypeLengths = (ProductTypeLengthsDataTable)Tables["ProductTypeLengths"];
            if (tableProductTypeLengths != null)
                tableProductTypeLengths.InitVars();
            tableProduct = (ProductDataTable)Tables["Product"];
            if (tableProduct != null)
                tableProduct.InitVars();
            tableProductLengthEnabled = (ProductLengthEnabledDataTable)Tables["ProductLengthEnabled"];
            if (tableProductLengthEnabled != null)
                tableProductLengthEnabled.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSProduct";
            Namespace = "http://tempuri.org/DSProduct.xsd";
            tableProductRange = new ProductRangeDataTable();
            Tables.Add(tableProductRange);
            tableProductType = new ProductTypeDataTable();
            Tables.Add(tableProductType);
            tableProductTypeLengths = new ProductTypeLengthsDataTable();
            Tables.Add(tableProductTypeLengths);
            tableProduct = new ProductDataTable();
            Tables.Add(tableProduct);
            tableProductLengthEnabled = new ProductLengthEnabledDataTable();
            Tables.Add(tableProductLengthEnabled);
            Relations.Add(new DataRelation("ProductRange_ProductType",
                new DataColumn[] { tableProductRange.ProductRangeIdColumn },
                new DataColumn[] { tableProductType.ProductRangeIdColumn }, false));
            Relations.Add(new DataRelation("ProductType_ProductTypeLengths",
                new DataColumn[] { tableProductType.ProductRangeIdColumn, tableProductType.ProductTypeIdColumn },
                new DataColumn[] { tableProductTypeLengths.ProductRangeIdColumn, tableProductTypeLengths.ProductTypeIdColumn }, false));
            Relations.Add(new DataRelation("ProductType_Product",
                new DataColumn[] { tableProductType.ProductRangeIdColumn, tableProductType.ProductTypeIdColumn },
                new DataColumn[] { tableProduct.ProductRangeIdColumn, tableProduct.ProductTypeIdColumn }, false));
            Relations.Add(new DataRelation("ProductTypeLengths_ProductLengthEnabled",
                new DataColumn[] { tableProductTypeLengths.ProductRangeIdColumn, tableProductTypeLengths.ProductTypeIdColumn, tableProductTypeLengths.LengthColumn },
                new DataColumn[] { tableProductLengthEnabled.ProductRangeIdColumn, tableProductLengthEnabled.ProductTypeIdColumn, tableProductLengthEnabled.LengthColumn }, false));
            Relations.Add(new DataRelation("Product_ProductLengthEnabled",
                new DataColumn[] { tableProduct.ProductRangeIdColumn, tableProduct.ProductTypeIdColumn, tableProduct.ProductIdColumn },
                new DataColumn[] { tableProductLengthEnabled.ProductRangeIdColumn, tableProductLengthEnabled.ProductTypeIdColumn, tableProductLengthEnabled.ProductIdColumn }, false));
        }

        public partial class ProductRangeDataTable : TypedTableBase<ProductRangeRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductRangeName;
            private DataColumn columnIsFixed;

            public ProductRangeDataTable()
            {
                TableName = "ProductRange";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductRangeNameColumn { get { return columnProductRangeName; } }
            public DataColumn IsFixedColumn { get { return columnIsFixed; } }

            public ProductRangeRow this[int index] { get { return (ProductRangeRow)Rows[index]; } }

            public ProductRangeRow NewProductRangeRow() { return (ProductRangeRow)NewRow(); }

            public ProductRangeRow FindByProductRangeId(string ProductRangeId)
            {
                return (ProductRangeRow)Rows.Find(new object[] { ProductRangeId });
            }

            public override DataTable Clone()
            {
                ProductRangeDataTable cln = (ProductRangeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProductRangeDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductRangeName = Columns["ProductRangeName"];
                columnIsFixed = Columns["IsFixed"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductRangeName = new DataColumn("ProductRangeName", typeof(string)));
                Columns.Add(columnIsFixed = new DataColumn("IsFixed", typeof(bool)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnProductRangeId }, true));
                columnProductRangeId.AllowDBNull = false;
                columnIsFixed.DefaultValue = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProductRangeRow(builder); }

            protected override Type GetRowType() { return typeof(ProductRangeRow); }
        }

        public partial class ProductRangeRow : DataRow
        {
            private ProductRangeDataTable tableProductRange;

            internal ProductRangeRow(DataRowBuilder rb) : base(rb)
            {
                tableProductRange = (ProductRangeDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableProductRange.ProductRangeIdColumn]; }
                set { this[tableProductRange.ProductRangeIdColumn] = value; }
            }

            public string ProductRangeName
            {
                get { return (string)this[tableProductRange.ProductRangeNameColumn]; }
                set { this[tableProductRange.ProductRangeNameColumn] = value; }
            }

            public bool IsFixed
            {
                get { return (bool)this[tableProductRange.IsFixedColumn]; }
                set { this[tableProductRange.IsFixedColumn] = value; }
            }
        }

        public partial class ProductTypeDataTable : TypedTableBase<ProductTypeRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductTypeName;
            private DataColumn columnHasLengths;
            private DataColumn columnIsUniDirectional;
            private DataColumn columnHasLengthAndQuantity;

            public ProductTypeDataTable()
            {
                TableName = "ProductType";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductTypeNameColumn { get { return columnProductTypeName; } }
            public DataColumn HasLengthsColumn { get { return columnHasLengths; } }
            public DataColumn IsUniDirectionalColumn { get { return columnIsUniDirectional; } }
            public DataColumn HasLengthAndQuantityColumn { get { return columnHasLengthAndQuantity; } }

            public ProductTypeRow this[int index] { get { return (ProductTypeRow)Rows[index]; } }

            public ProductTypeRow NewProductTypeRow() { return (ProductTypeRow)NewRow(); }

            public ProductTypeRow FindByProductRangeIdProductTypeId(string ProductRangeId, string ProductTypeId)
            {
                return (ProductTypeRow)Rows.Find(new object[] { ProductRangeId, ProductTypeId });
            }

            public override DataTable Clone()
            {
                ProductTypeDataTable cln = (ProductTypeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProductTypeDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductTypeName = Columns["ProductTypeName"];
                columnHasLengths = Columns["HasLengths"];
                columnIsUniDirectional = Columns["IsUniDirectional"];
                columnHasLengthAndQuantity = Columns["HasLengthAndQuantity"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductTypeName = new DataColumn("ProductTypeName", typeof(string)));
                Columns.Add(columnHasLengths = new DataColumn("HasLengths", typeof(bool)));
                Columns.Add(columnIsUniDirectional = new DataColumn("IsUniDirectional", typeof(bool)));
                Columns.Add(columnHasLengthAndQuantity = new DataColumn("HasLengthAndQuantity", typeof(bool)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnProductRangeId, columnProductTypeId }, true));
                columnProductRangeId.AllowDBNull = false;
                columnProductTypeId.AllowDBNull = false;
                columnHasLengths.DefaultValue = false;
                columnIsUniDirectional.DefaultValue = false;
                columnHasLengthAndQuantity.DefaultValue = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProductTypeRow(builder); }

            protected override Type GetRowType() { return typeof(ProductTypeRow); }
        }

        public partial class ProductTypeRow : DataRow
        {
            private ProductTypeDataTable tableProductType;

            internal ProductTypeRow(DataRowBuilder rb) : base(rb)
            {
                tableProductType = (ProductTypeDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableProductType.ProductRangeIdColumn]; }
                set { this[tableProductType.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableProductType.ProductTypeIdColumn]; }
                set { this[tableProductType.ProductTypeIdColumn] = value; }
            }

            public string ProductTypeName
            {
                get { return (string)this[tableProductType.ProductTypeNameColumn]; }
                set { this[tableProductType.ProductTypeNameColumn] = value; }
            }

            public bool HasLengths
            {
                get { return (bool)this[tableProductType.HasLengthsColumn]; }
                set { this[tableProductType.HasLengthsColumn] = value; }
            }

            public bool IsUniDirectional
            {
                get { return (bool)this[tableProductType.IsUniDirectionalColumn]; }
                set { this[tableProductType.IsUniDirectionalColumn] = value; }
            }

            public bool HasLengthAndQuantity
            {
                get { return (bool)this[tableProductType.HasLengthAndQuantityColumn]; }
                set { this[tableProductType.HasLengthAndQuantityColumn] = value; }
            }
        }

        public partial class ProductTypeLengthsDataTable : TypedTableBase<ProductTypeLengthsRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnLength;
            private DataColumn columnLengthUnits;

            public ProductTypeLengthsDataTable()
            {
                TableName = "ProductTypeLengths";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn LengthColumn { get { return columnLength; } }
            public DataColumn LengthUnitsColumn { get { return columnLengthUnits; } }

            public ProductTypeLengthsRow this[int index] { get { return (ProductTypeLengthsRow)Rows[index]; } }

            public ProductTypeLengthsRow NewProductTypeLengthsRow() { return (ProductTypeLengthsRow)NewRow(); }

            public ProductTypeLengthsRow FindByProductRangeIdProductTypeIdLength(string ProductRangeId, string ProductTypeId, decimal Length)
            {
                return (ProductTypeLengthsRow)Rows.Find(new object[] { ProductRangeId, ProductTypeId, Length });
            }

            public override DataTable Clone()
            {
                ProductTypeLengthsDataTable cln = (ProductTypeLengthsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProductTypeLengthsDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnLength = Columns["Length"];
                columnLengthUnits = Columns["LengthUnits"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Columns.Add(columnLengthUnits = new DataColumn("LengthUnits", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnProductRangeId, columnProductTypeId, columnLength }, true));
                columnProductRangeId.AllowDBNull = false;
                columnProductTypeId.AllowDBNull = false;
                columnLength.AllowDBNull = false;
                columnLengthUnits.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProductTypeLengthsRow(builder); }

            protected override Type GetRowType() { return typeof(ProductTypeLengthsRow); }
        }

        public partial class ProductTypeLengthsRow : DataRow
        {
            private ProductTypeLengthsDataTable tableProductTypeLengths;

            internal ProductTypeLengthsRow(DataRowBuilder rb) : base(rb)
            {
                tableProductTypeLengths = (ProductTypeLengthsDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableProductTypeLengths.ProductRangeIdColumn]; }
                set { this[tableProductTypeLengths.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableProductTypeLengths.ProductTypeIdColumn]; }
                set { this[tableProductTypeLengths.ProductTypeIdColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableProductTypeLengths.LengthColumn]; }
                set { this[tableProductTypeLengths.LengthColumn] = value; }
            }

            public int LengthUnits
            {
                get { return (int)this[tableProductTypeLengths.LengthUnitsColumn]; }
                set { this[tableProductTypeLengths.LengthUnitsColumn] = value; }
            }
        }

        public partial class ProductDataTable : TypedTableBase<ProductRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;
            private DataColumn columnProductName;
            private DataColumn columnDelayNominal;
            private DataColumn columnDelayMean;
            private DataColumn columnDelayStandardDeviation;
            private DataColumn columnIsSurfaceOnly;
            private DataColumn columnArrowStyle;
            private DataColumn columnCentreLineStyle;
            private DataColumn columnShowProductId;
            private DataColumn columnProductColourR;
            private DataColumn columnProductColourG;
            private DataColumn columnProductColourB;
            private DataColumn columnProductColour;
            private DataColumn columnProductTextColourR;
            private DataColumn columnProductTextColourG;
            private DataColumn columnProductTextColourB;
            private DataColumn columnProductTextColour;

            public ProductDataTable()
            {
                TableName = "Product";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }
            public DataColumn ProductNameColumn { get { return columnProductName; } }
            public DataColumn DelayNominalColumn { get { return columnDelayNominal; } }
            public DataColumn DelayMeanColumn { get { return columnDelayMean; } }
            public DataColumn DelayStandardDeviationColumn { get { return columnDelayStandardDeviation; } }
            public DataColumn IsSurfaceOnlyColumn { get { return columnIsSurfaceOnly; } }
            public DataColumn ArrowStyleColumn { get { return columnArrowStyle; } }
            public DataColumn CentreLineStyleColumn { get { return columnCentreLineStyle; } }
            public DataColumn ShowProductIdColumn { get { return columnShowProductId; } }
            public DataColumn ProductColourRColumn { get { return columnProductColourR; } }
            public DataColumn ProductColourGColumn { get { return columnProductColourG; } }
            public DataColumn ProductColourBColumn { get { return columnProductColourB; } }
            public DataColumn ProductColourColumn { get { return columnProductColour; } }
            public DataColumn ProductTextColourRColumn { get { return columnProductTextColourR; } }
            public DataColumn ProductTextColourGColumn { get { return columnProductTextColourG; } }
            public DataColumn ProductTextColourBColumn { get { return columnProductTextColourB; } }
            public DataColumn ProductTextColourColumn { get { return columnProductTextColour; } }

            public ProductRow this[int index] { get { return (ProductRow)Rows[index]; } }

            public ProductRow NewProductRow() { return (ProductRow)NewRow(); }

            public ProductRow FindByProductRangeIdProductTypeIdProductId(string ProductRangeId, string ProductTypeId, string ProductId)
            {
                return (ProductRow)Rows.Find(new object[] { ProductRangeId, ProductTypeId, ProductId });
            }

            public override DataTable Clone()
            {
                ProductDataTable cln = (ProductDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProductDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
                columnProductName = Columns["ProductName"];
                columnDelayNominal = Columns["DelayNominal"];
                columnDelayMean = Columns["DelayMean"];
                columnDelayStandardDeviation = Columns["DelayStandardDeviation"];
                columnIsSurfaceOnly = Columns["IsSurfaceOnly"];
                columnArrowStyle = Columns["ArrowStyle"];
                columnCentreLineStyle = Columns["CentreLineStyle"];
                columnShowProductId = Columns["ShowProductId"];
                columnProductColourR = Columns["ProductColourR"];
                columnProductColourG = Columns["ProductColourG"];
                columnProductColourB = Columns["ProductColourB"];
                columnProductColour = Columns["ProductColour"];
                columnProductTextColourR = Columns["ProductTextColourR"];
                columnProductTextColourG = Columns["ProductTextColourG"];
                columnProductTextColourB = Columns["ProductTextColourB"];
                columnProductTextColour = Columns["ProductTextColour"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
                Columns.Add(columnProductName = new DataColumn("ProductName", typeof(string)));
                Columns.Add(columnDelayNominal = new DataColumn("DelayNominal", typeof(int)));
                Columns.Add(columnDelayMean = new DataColumn("DelayMean", typeof(decimal)));
                Columns.Add(columnDelayStandardDeviation = new DataColumn("DelayStandardDeviation", typeof(decimal)));
                Columns.Add(columnIsSurfaceOnly = new DataColumn("IsSurfaceOnly", typeof(bool)));
                Columns.Add(columnArrowStyle = new DataColumn("ArrowStyle", typeof(string)));
                Columns.Add(columnCentreLineStyle = new DataColumn("CentreLineStyle", typeof(string)));
                Columns.Add(columnShowProductId = new DataColumn("ShowProductId", typeof(bool)));
                Columns.Add(columnProductColourR = new DataColumn("ProductColourR", typeof(int)));
                Columns.Add(columnProductColourG = new DataColumn("ProductColourG", typeof(int)));
                Columns.Add(columnProductColourB = new DataColumn("ProductColourB", typeof(int)));
                Columns.Add(columnProductColour = new DataColumn("ProductColour", typeof(System.Drawing.Color)));
                Columns.Add(columnProductTextColourR = new DataColumn("ProductTextColourR", typeof(int)));
                Columns.Add(columnProductTextColourG = new DataColumn("ProductTextColourG", typeof(int)));
                Columns.Add(columnProductTextColourB = new DataColumn("ProductTextColourB", typeof(int)));
                Columns.Add(columnProductTextColour = new DataColumn("ProductTextColour", typeof(System.Drawing.Color)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnProductRangeId, columnProductTypeId, columnProductId }, true));
                columnProductRangeId.AllowDBNull = false;
                columnProductTypeId.AllowDBNull = false;
                columnProductId.AllowDBNull = false;
                columnDelayNominal.DefaultValue = 0;
                columnDelayMean.DefaultValue = 0m;
                columnDelayStandardDeviation.DefaultValue = 0m;
                columnIsSurfaceOnly.DefaultValue = false;
                columnArrowStyle.DefaultValue = "A";
                columnCentreLineStyle.DefaultValue = "";
                columnShowProductId.DefaultValue = false;
                columnProductColourR.DefaultValue = 0;
                columnProductColourG.DefaultValue = 0;
                columnProductColourB.DefaultValue = 0;
                columnProductTextColourR.DefaultValue = 0;
                columnProductTextColourG.DefaultValue = 0;
                columnProductTextColourB.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProductRow(builder); }

            protected override Type GetRowType() { return typeof(ProductRow); }
        }

        public partial class ProductRow : DataRow
        {
            private ProductDataTable tableProduct;

            internal ProductRow(DataRowBuilder rb) : base(rb)
            {
                tableProduct = (ProductDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableProduct.ProductRangeIdColumn]; }
                set { this[tableProduct.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableProduct.ProductTypeIdColumn]; }
                set { this[tableProduct.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableProduct.ProductIdColumn]; }
                set { this[tableProduct.ProductIdColumn] = value; }
            }

            public string ProductName
            {
                get { return (string)this[tableProduct.ProductNameColumn]; }
                set { this[tableProduct.ProductNameColumn] = value; }
            }

            public int DelayNominal
            {
                get { return (int)this[tableProduct.DelayNominalColumn]; }
                set { this[tableProduct.DelayNominalColumn] = value; }
            }

            public decimal DelayMean
            {
                get { return (decimal)this[tableProduct.DelayMeanColumn]; }
                set { this[tableProduct.DelayMeanColumn] = value; }
            }

            public decimal DelayStandardDeviation
            {
                get { return (decimal)this[tableProduct.DelayStandardDeviationColumn]; }
                set { this[tableProduct.DelayStandardDeviationColumn] = value; }
            }

            public bool IsSurfaceOnly
            {
                get { return (bool)this[tableProduct.IsSurfaceOnlyColumn]; }
                set { this[tableProduct.IsSurfaceOnlyColumn] = value; }
            }

            public string ArrowStyle
            {
                get { return (string)this[tableProduct.ArrowStyleColumn]; }
                set { this[tableProduct.ArrowStyleColumn] = value; }
            }

            public string CentreLineStyle
            {
                get { return (string)this[tableProduct.CentreLineStyleColumn]; }
                set { this[tableProduct.CentreLineStyleColumn] = value; }
            }

            public bool ShowProductId
            {
                get { return (bool)this[tableProduct.ShowProductIdColumn]; }
                set { this[tableProduct.ShowProductIdColumn] = value; }
            }

            public int ProductColourR
            {
                get { return (int)this[tableProduct.ProductColourRColumn]; }
                set { this[tableProduct.ProductColourRColumn] = value; }
            }

            public int ProductColourG
            {
                get { return (int)this[tableProduct.ProductColourGColumn]; }
                set { this[tableProduct.ProductColourGColumn] = value; }
            }

            public int ProductColourB
            {
                get { return (int)this[tableProduct.ProductColourBColumn]; }
                set { this[tableProduct.ProductColourBColumn] = value; }
            }

            public System.Drawing.Color ProductColour
            {
                get { return (System.Drawing.Color)this[tableProduct.ProductColourColumn]; }
                set { this[tableProduct.ProductColourColumn] = value; }
            }

            public int ProductTextColourR
            {
                get { return (int)this[tableProduct.ProductTextColourRColumn]; }
                set { this[tableProduct.ProductTextColourRColumn] = value; }
            }

            public int ProductTextColourG
            {
                get { return (int)this[tableProduct.ProductTextColourGColumn]; }
                set { this[tableProduct.ProductTextColourGColumn] = value; }
            }

            public int ProductTextColourB
            {
                get { return (int)this[tableProduct.ProductTextColourBColumn]; }
                set { this[tableProduct.ProductTextColourBColumn] = value; }
            }

            public System.Drawing.Color ProductTextColour
            {
                get { return (System.Drawing.Color)this[tableProduct.ProductTextColourColumn]; }
                set { this[tableProduct.ProductTextColourColumn] = value; }
            }
        }

        public partial class ProductLengthEnabledDataTable : TypedTableBase<ProductLengthEnabledRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;
            private DataColumn columnLength;
            private DataColumn columnInStock;

            public ProductLengthEnabledDataTable()
            {
                TableName = "ProductLengthEnabled";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }
            public DataColumn LengthColumn { get { return columnLength; } }
            public DataColumn InStockColumn { get { return columnInStock; } }

            public ProductLengthEnabledRow this[int index] { get { return (ProductLengthEnabledRow)Rows[index]; } }

            public ProductLengthEnabledRow NewProductLengthEnabledRow() { return (ProductLengthEnabledRow)NewRow(); }

            public ProductLengthEnabledRow FindByProductRangeIdProductTypeIdProductIdLength(string ProductRangeId, string ProductTypeId, string ProductId, decimal Length)
            {
                return (ProductLengthEnabledRow)Rows.Find(new object[] { ProductRangeId, ProductTypeId, ProductId, Length });
            }

            public override DataTable Clone()
            {
                ProductLengthEnabledDataTable cln = (ProductLengthEnabledDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProductLengthEnabledDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
                columnLength = Columns["Length"];
                columnInStock = Columns["InStock"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(decimal)));
                Columns.Add(columnInStock = new DataColumn("InStock", typeof(bool)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnProductRangeId, columnProductTypeId, columnProductId, columnLength }, true));
                columnProductRangeId.AllowDBNull = false;
                columnProductTypeId.AllowDBNull = false;
                columnProductId.AllowDBNull = false;
                columnLength.AllowDBNull = false;
                columnInStock.DefaultValue = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProductLengthEnabledRow(builder); }

            protected override Type GetRowType() { return typeof(ProductLengthEnabledRow); }
        }

        public partial class ProductLengthEnabledRow : DataRow
        {
            private ProductLengthEnabledDataTable tableProductLengthEnabled;

            internal ProductLengthEnabledRow(DataRowBuilder rb) : base(rb)
            {
                tableProductLengthEnabled = (ProductLengthEnabledDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableProductLengthEnabled.ProductRangeIdColumn]; }
                set { this[tableProductLengthEnabled.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableProductLengthEnabled.ProductTypeIdColumn]; }
                set { this[tableProductLengthEnabled.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableProductLengthEnabled.ProductIdColumn]; }
                set { this[tableProductLengthEnabled.ProductIdColumn] = value; }
            }

            public decimal Length
            {
                get { return (decimal)this[tableProductLengthEnabled.LengthColumn]; }
                set { this[tableProductLengthEnabled.LengthColumn] = value; }
            }

            public bool InStock
            {
                get { return (bool)this[tableProductLengthEnabled.InStockColumn]; }
                set { this[tableProductLengthEnabled.InStockColumn] = value; }
            }
        }
    }
}
