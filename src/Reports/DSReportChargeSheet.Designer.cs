// Typed DataSet DSReportChargeSheet: the classes for the schema DSReportChargeSheet.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Reports
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSReportChargeSheet : DataSet
    {
        private HoleDeckDataTable tableHoleDeck;
        private HolesNoChargeStandardDataTable tableHolesNoChargeStandard;

        public DSReportChargeSheet()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public HoleDeckDataTable HoleDeck
        {
            get { return tableHoleDeck; }
        }

        [System.ComponentModel.Browsable(false)]
        public HolesNoChargeStandardDataTable HolesNoChargeStandard
        {
            get { return tableHolesNoChargeStandard; }
        }

        public override DataSet Clone()
        {
            DSReportChargeSheet cln = (DSReportChargeSheet)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableHoleDeck = (HoleDeckDataTable)Tables["HoleDeck"];
            if (tableHoleDeck != null)
                tableHoleDeck.InitVars();
            tableHolesNoChargeStandard = (HolesNoChargeStandardDataTable)Tables["HolesNoChargeStandard"];
            if (tableHolesNoChargeStandard != null)
                tableHolesNoChargeStandard.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSReportChargeSheet";
            Namespace = "http://tempuri.org/DSReportChargeSheet.xsd";
            tableHoleDeck = new HoleDeckDataTable();
            Tables.Add(tableHoleDeck);
            tableHolesNoChargeStandard = new HolesNoChargeStandardDataTable();
            Tables.Add(tableHolesNoChargeStandard);
        }

        public partial class HoleDeckDataTable : TypedTableBase<HoleDeckRow>
        {
            private DataColumn columnHoleNumber;
            private DataColumn columnHoleId;
            private DataColumn columnIdForSort;
            private DataColumn columnHoleIdForDisplay;
            private DataColumn columnHoleLengthDesign;
            private DataColumn columnHoleLengthMeasured;
            private DataColumn columnHoleWater;
            private DataColumn columnHoleWetside;
            private DataColumn columnDeckNumber;
            private DataColumn columnDeckProductName;
            private DataColumn columnDeckMass;
            private DataColumn columnDeckLength;
            private DataColumn columnDeckTopOfCharge;

            public HoleDeckDataTable()
            {
                TableName = "HoleDeck";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleNumberColumn { get { return columnHoleNumber; } }
            public DataColumn HoleIdColumn { get { return columnHoleId; } }
            public DataColumn IdForSortColumn { get { return columnIdForSort; } }
            public DataColumn HoleIdForDisplayColumn { get { return columnHoleIdForDisplay; } }
            public DataColumn HoleLengthDesignColumn { get { return columnHoleLengthDesign; } }
            public DataColumn HoleLengthMeasuredColumn { get { return columnHoleLengthMeasured; } }
            public DataColumn HoleWaterColumn { get { return columnHoleWater; } }
            public DataColumn HoleWetsideColumn { get { return columnHoleWetside; } }
            public DataColumn DeckNumberColumn { get { return columnDeckNumber; } }
            public DataColumn DeckProductNameColumn { get { return columnDeckProductName; } }
            public DataColumn DeckMassColumn { get { return columnDeckMass; } }
            public DataColumn DeckLengthColumn { get { return columnDeckLength; } }
            public DataColumn DeckTopOfChargeColumn { get { return columnDeckTopOfCharge; } }

            public HoleDeckRow this[int index] { get { return (HoleDeckRow)Rows[index]; } }

            public HoleDeckRow NewHoleDeckRow() { return (HoleDeckRow)NewRow(); }

            public override DataTable Clone()
            {
                HoleDeckDataTable cln = (HoleDeckDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new HoleDeckDataTable(); }

            internal void InitVars()
            {
                columnHoleNumber = Columns["HoleNumber"];
                columnHoleId = Columns["HoleId"];
                columnIdForSort = Columns["IdForSort"];
                columnHoleIdForDisplay = Columns["HoleIdForDisplay"];
                columnHoleLengthDesign = Columns["HoleLengthDesign"];
                columnHoleLengthMeasured = Columns["HoleLengthMeasured"];
                columnHoleWater = Columns["HoleWater"];
                columnHoleWetside = Columns["HoleWetside"];
                columnDeckNumber = Columns["DeckNumber"];
                columnDeckProductName = Columns["DeckProductName"];
                columnDeckMass = Columns["DeckMass"];
                columnDeckLength = Columns["DeckLength"];
                columnDeckTopOfCharge = Columns["DeckTopOfCharge"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleNumber = new DataColumn("HoleNumber", typeof(int)));
                Columns.Add(columnHoleId = new DataColumn("HoleId", typeof(string)));
                Columns.Add(columnIdForSort = new DataColumn("IdForSort", typeof(string)));
                Columns.Add(columnHoleIdForDisplay = new DataColumn("HoleIdForDisplay", typeof(string)));
                Columns.Add(columnHoleLengthDesign = new DataColumn("HoleLengthDesign", typeof(string)));
                Columns.Add(columnHoleLengthMeasured = new DataColumn("HoleLengthMeasured", typeof(string)));
                Columns.Add(columnHoleWater = new DataColumn("HoleWater", typeof(string)));
                Columns.Add(columnHoleWetside = new DataColumn("HoleWetside", typeof(string)));
                Columns.Add(columnDeckNumber = new DataColumn("DeckNumber", typeof(int)));
                Columns.Add(columnDeckProductName = new DataColumn("DeckProductName", typeof(string)));
                Columns.Add(columnDeckMass = new DataColumn("DeckMass", typeof(string)));
                Columns.Add(columnDeckLength = new DataColumn("DeckLength", typeof(string)));
                Columns.Add(columnDeckTopOfCharge = new DataColumn("DeckTopOfCharge", typeof(string)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HoleDeckRow(builder); }

            protected override Type GetRowType() { return typeof(HoleDeckRow); }
        }

        public partial class HoleDeckRow : DataRow
        {
            private HoleDeckDataTable tableHoleDeck;

            internal HoleDeckRow(DataRowBuilder rb) : base(rb)
            {
                tableHoleDeck = (HoleDeckDataTable)Table;
            }

            public int HoleNumber
            {
                get { return (int)this[tableHoleDeck.HoleNumberColumn]; }
                set { this[tableHoleDeck.HoleNumberColumn] = value; }
            }

            public string HoleId
            {
                get { return (string)this[tableHoleDeck.HoleIdColumn]; }
                set { this[tableHoleDeck.HoleIdColumn] = value; }
            }

            public string IdForSort
            {
                get { return (string)this[tableHoleDeck.IdForSortColumn]; }
                set { this[tableHoleDeck.IdForSortColumn] = value; }
            }

            public string HoleIdForDisplay
            {
                get { return (string)this[tableHoleDeck.HoleIdForDisplayColumn]; }
                set { this[tableHoleDeck.HoleIdForDisplayColumn] = value; }
            }

            public string HoleLengthDesign
            {
                get { return (string)this[tableHoleDeck.HoleLengthDesignColumn]; }
                set { this[tableHoleDeck.HoleLengthDesignColumn] = value; }
            }

            public string HoleLengthMeasured
            {
                get { return (string)this[tableHoleDeck.HoleLengthMeasuredColumn]; }
                set { this[tableHoleDeck.HoleLengthMeasuredColumn] = value; }
            }

            public string HoleWater
            {
                get { return (string)this[tableHoleDeck.HoleWaterColumn]; }
                set { this[tableHoleDeck.HoleWaterColumn] = value; }
            }

            public string HoleWetside
            {
                get { return (string)this[tableHoleDeck.HoleWetsideColumn]; }
                set { this[tableHoleDeck.HoleWetsideColumn] = value; }
            }

            public int DeckNumber
            {
                get { return (int)this[tableHoleDeck.DeckNumberColumn]; }
                set { this[tableHoleDeck.DeckNumberColumn] = value; }
            }

            public string DeckProductName
            {
                get { return (string)this[tableHoleDeck.DeckProductNameColumn]; }
                set { this[tableHoleDeck.DeckProductNameColumn] = value; }
            }

            public string DeckMass
            {
                get { return (string)this[tableHoleDeck.DeckMassColumn]; }
                set { this[tableHoleDeck.DeckMassColumn] = value; }
            }

            public string DeckLength
            {
                get { return (string)this[tableHoleDeck.DeckLengthColumn]; }
                set { this[tableHoleDeck.DeckLengthColumn] = value; }
            }

            public string DeckTopOfCharge
            {
                get { return (string)this[tableHoleDeck.DeckTopOfChargeColumn]; }
                set { this[tableHoleDeck.DeckTopOfChargeColumn] = value; }
            }
        }

        public partial class HolesNoChargeStandardDataTable : TypedTableBase<HolesNoChargeStandardRow>
        {
            private DataColumn columnHoleNumber;
            private DataColumn columnHoleId;
            private DataColumn columnHoleLengthDesign;
            private DataColumn columnChargeStandard;
            private DataColumn columnReason;

            public HolesNoChargeStandardDataTable()
            {
                TableName = "HolesNoChargeStandard";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleNumberColumn { get { return columnHoleNumber; } }
            public DataColumn HoleIdColumn { get { return columnHoleId; } }
            public DataColumn HoleLengthDesignColumn { get { return columnHoleLengthDesign; } }
            public DataColumn ChargeStandardColumn { get { return columnChargeStandard; } }
            public DataColumn ReasonColumn { get { return columnReason; } }

            public HolesNoChargeStandardRow this[int index] { get { return (HolesNoChargeStandardRow)Rows[index]; } }

            public HolesNoChargeStandardRow NewHolesNoChargeStandardRow() { return (HolesNoChargeStandardRow)NewRow(); }

            public override DataTable Clone()
            {
                HolesNoChargeStandardDataTable cln = (HolesNoChargeStandardDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new HolesNoChargeStandardDataTable(); }

            internal void InitVars()
            {
                columnHoleNumber = Columns["HoleNumber"];
                columnHoleId = Columns["HoleId"];
                columnHoleLengthDesign = Columns["HoleLengthDesign"];
                columnChargeStandard = Columns["ChargeStandard"];
                columnReason = Columns["Reason"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleNumber = new DataColumn("HoleNumber", typeof(int)));
                Columns.Add(columnHoleId = new DataColumn("HoleId", typeof(string)));
                Columns.Add(columnHoleLengthDesign = new DataColumn("HoleLengthDesign", typeof(string)));
                Columns.Add(columnChargeStandard = new DataColumn("ChargeStandard", typeof(string)));
                Columns.Add(columnReason = new DataColumn("Reason", typeof(string)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HolesNoChargeStandardRow(builder); }

            protected override Type GetRowType() { return typeof(HolesNoChargeStandardRow); }
        }

        public partial class HolesNoChargeStandardRow : DataRow
        {
            private HolesNoChargeStandardDataTable tableHolesNoChargeStandard;

            internal HolesNoChargeStandardRow(DataRowBuilder rb) : base(rb)
            {
                tableHolesNoChargeStandard = (HolesNoChargeStandardDataTable)Table;
            }

            public int HoleNumber
            {
                get { return (int)this[tableHolesNoChargeStandard.HoleNumberColumn]; }
                set { this[tableHolesNoChargeStandard.HoleNumberColumn] = value; }
            }

            public string HoleId
            {
                get { return (string)this[tableHolesNoChargeStandard.HoleIdColumn]; }
                set { this[tableHolesNoChargeStandard.HoleIdColumn] = value; }
            }

            public string HoleLengthDesign
            {
                get { return (string)this[tableHolesNoChargeStandard.HoleLengthDesignColumn]; }
                set { this[tableHolesNoChargeStandard.HoleLengthDesignColumn] = value; }
            }

            public string ChargeStandard
            {
                get { return (string)this[tableHolesNoChargeStandard.ChargeStandardColumn]; }
                set { this[tableHolesNoChargeStandard.ChargeStandardColumn] = value; }
            }

            public string Reason
            {
                get { return (string)this[tableHolesNoChargeStandard.ReasonColumn]; }
                set { this[tableHolesNoChargeStandard.ReasonColumn] = value; }
            }
        }
    }
}
