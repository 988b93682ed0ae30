// Typed DataSet DSHolePattern: the classes for the schema DSHolePattern.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSHolePattern : DataSet
    {
        private SavedHolePatternDataTable tableSavedHolePattern;

        public DSHolePattern()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public SavedHolePatternDataTable SavedHolePattern
        {
            get { return tableSavedHolePattern; }
        }

        public override DataSet Clone()
        {
            DSHolePattern cln = (DSHolePattern)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableSavedHolePattern = (SavedHolePatternDataTable)Tables["SavedHolePattern"];
            if (tableSavedHolePattern != null)
                tableSavedHolePattern.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSHolePattern";
            Namespace = "http://tempuri.org/DSHolePattern.xsd";
            tableSavedHolePattern = new SavedHolePatternDataTable();
            Tables.Add(tableSavedHolePattern);
        }

        public partial class SavedHolePatternDataTable : TypedTableBase<SavedHolePatternRow>
        {
            private DataColumn columnPatternName;
            private DataColumn columnBurden;
            private DataColumn columnSpacing;
            private DataColumn columnHolesPerRow;
            private DataColumn columnRowsPerPattern;
            private DataColumn columnColour;
            private DataColumn columnPatternType;
            private DataColumn columnHoleDiameter;
            private DataColumn columnHoleLength;
            private DataColumn columnHoleBearing;
            private DataColumn columnHoleDipType;
            private DataColumn columnHoleDrop;
            private DataColumn columnHoleIconType;
            private DataColumn columnNoProduct;
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;

            public SavedHolePatternDataTable()
            {
                TableName = "SavedHolePattern";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn PatternNameColumn { get { return columnPatternName; } }
            public DataColumn BurdenColumn { get { return columnBurden; } }
            public DataColumn SpacingColumn { get { return columnSpacing; } }
            public DataColumn HolesPerRowColumn { get { return columnHolesPerRow; } }
            public DataColumn RowsPerPatternColumn { get { return columnRowsPerPattern; } }
            public DataColumn ColourColumn { get { return columnColour; } }
            public DataColumn PatternTypeColumn { get { return columnPatternType; } }
            public DataColumn HoleDiameterColumn { get { return columnHoleDiameter; } }
            public DataColumn HoleLengthColumn { get { return columnHoleLength; } }
            public DataColumn HoleBearingColumn { get { return columnHoleBearing; } }
            public DataColumn HoleDipTypeColumn { get { return columnHoleDipType; } }
            public DataColumn HoleDropColumn { get { return columnHoleDrop; } }
            public DataColumn HoleIconTypeColumn { get { return columnHoleIconType; } }
            public DataColumn NoProductColumn { get { return columnNoProduct; } }
            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }

            public SavedHolePatternRow this[int index] { get { return (SavedHolePatternRow)Rows[index]; } }

            public SavedHolePatternRow NewSavedHolePatternRow() { return (SavedHolePatternRow)NewRow(); }

            public override DataTable Clone()
            {
                SavedHolePatternDataTable cln = (SavedHolePatternDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new SavedHolePatternDataTable(); }

            internal void InitVars()
            {
                columnPatternName = Columns["PatternName"];
                columnBurden = Columns["Burden"];
                columnSpacing = Columns["Spacing"];
                columnHolesPerRow = Columns["HolesPerRow"];
                columnRowsPerPattern = Columns["RowsPerPattern"];
                columnColour = Columns["Colour"];
                columnPatternType = Columns["PatternType"];
                columnHoleDiameter = Columns["HoleDiameter"];
                columnHoleLength = Columns["HoleLength"];
                columnHoleBearing = Columns["HoleBearing"];
                columnHoleDipType = Columns["HoleDipType"];
                columnHoleDrop = Columns["HoleDrop"];
                columnHoleIconType = Columns["HoleIconType"];
                columnNoProduct = Columns["NoProduct"];
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
            }

            private void InitClass()
            {
                Columns.Add(columnPatternName = new DataColumn("PatternName", typeof(string)));
                Columns.Add(columnBurden = new DataColumn("Burden", typeof(double)));
                Columns.Add(columnSpacing = new DataColumn("Spacing", typeof(double)));
                Columns.Add(columnHolesPerRow = new DataColumn("HolesPerRow", typeof(int)));
                Columns.Add(columnRowsPerPattern = new DataColumn("RowsPerPattern", typeof(int)));
                Columns.Add(columnColour = new DataColumn("Colour", typeof(int)));
                Columns.Add(columnPatternType = new DataColumn("PatternType", typeof(int)));
                Columns.Add(columnHoleDiameter = new DataColumn("HoleDiameter", typeof(int)));
                Columns.Add(columnHoleLength = new DataColumn("HoleLength", typeof(double)));
                Columns.Add(columnHoleBearing = new DataColumn("HoleBearing", typeof(double)));
                Columns.Add(columnHoleDipType = new DataColumn("HoleDipType", typeof(int)));
                Columns.Add(columnHoleDrop = new DataColumn("HoleDrop", typeof(double)));
                Columns.Add(columnHoleIconType = new DataColumn("HoleIconType", typeof(int)));
                Columns.Add(columnNoProduct = new DataColumn("NoProduct", typeof(bool)));
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnPatternName }, true));
                columnPatternName.AllowDBNull = false;
                columnNoProduct.DefaultValue = true;
                columnProductRangeId.DefaultValue = "";
                columnProductTypeId.DefaultValue = "";
                columnProductId.DefaultValue = "";
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SavedHolePatternRow(builder); }

            protected override Type GetRowType() { return typeof(SavedHolePatternRow); }
        }

        public partial class SavedHolePatternRow : DataRow
        {
            private SavedHolePatternDataTable tableSavedHolePattern;

            internal SavedHolePatternRow(DataRowBuilder rb) : base(rb)
            {
                tableSavedHolePattern = (SavedHolePatternDataTable)Table;
            }

            public string PatternName
            {
                get { return (string)this[tableSavedHolePattern.PatternNameColumn]; }
                set { this[tableSavedHolePattern.PatternNameColumn] = value; }
            }

            public double Burden
            {
                get { return (double)this[tableSavedHolePattern.BurdenColumn]; }
                set { this[tableSavedHolePattern.BurdenColumn] = value; }
            }

            public double Spacing
            {
                get { return (double)this[tableSavedHolePattern.SpacingColumn]; }
                set { this[tableSavedHolePattern.SpacingColumn] = value; }
            }

            public int HolesPerRow
            {
                get { return (int)this[tableSavedHolePattern.HolesPerRowColumn]; }
                set { this[tableSavedHolePattern.HolesPerRowColumn] = value; }
            }

            public int RowsPerPattern
            {
                get { return (int)this[tableSavedHolePattern.RowsPerPatternColumn]; }
                set { this[tableSavedHolePattern.RowsPerPatternColumn] = value; }
            }

            public int Colour
            {
                get { return (int)this[tableSavedHolePattern.ColourColumn]; }
                set { this[tableSavedHolePattern.ColourColumn] = value; }
            }

            public int PatternType
            {
                get { return (int)this[tableSavedHolePattern.PatternTypeColumn]; }
                set { this[tableSavedHolePattern.PatternTypeColumn] = value; }
            }

            public int HoleDiameter
            {
                get { return (int)this[tableSavedHolePattern.HoleDiameterColumn]; }
                set { this[tableSavedHolePattern.HoleDiameterColumn] = value; }
            }

            public double HoleLength
            {
                get { return (double)this[tableSavedHolePattern.HoleLengthColumn]; }
                set { this[tableSavedHolePattern.HoleLengthColumn] = value; }
            }

            public double HoleBearing
            {
                get { return (double)this[tableSavedHolePattern.HoleBearingColumn]; }
                set { this[tableSavedHolePattern.HoleBearingColumn] = value; }
            }

            public int HoleDipType
            {
                get { return (int)this[tableSavedHolePattern.HoleDipTypeColumn]; }
                set { this[tableSavedHolePattern.HoleDipTypeColumn] = value; }
            }

            public double HoleDrop
            {
                get { return (double)this[tableSavedHolePattern.HoleDropColumn]; }
                set { this[tableSavedHolePattern.HoleDropColumn] = value; }
            }

            public int HoleIconType
            {
                get { return (int)this[tableSavedHolePattern.HoleIconTypeColumn]; }
                set { this[tableSavedHolePattern.HoleIconTypeColumn] = value; }
            }

            public bool NoProduct
            {
                get { return (bool)this[tableSavedHolePattern.NoProductColumn]; }
                set { this[tableSavedHolePattern.NoProductColumn] = value; }
            }

            public string ProductRangeId
            {
                get { return (string)this[tableSavedHolePattern.ProductRangeIdColumn]; }
                set { this[tableSavedHolePattern.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableSavedHolePattern.ProductTypeIdColumn]; }
                set { this[tableSavedHolePattern.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableSavedHolePattern.ProductIdColumn]; }
                set { this[tableSavedHolePattern.ProductIdColumn] = value; }
            }
        }
    }
}
