// Typed DataSet DSChargeStandard: the classes for the schema DSChargeStandard.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSChargeStandard : DataSet
    {
        private ZTimingZoneDataTable tableZTimingZone;
        private ChargeStandardDataTable tableChargeStandard;
        private ChargeStandardLengthRuleDataTable tableChargeStandardLengthRule;
        private ChargeStandardLengthRuleDeckDataTable tableChargeStandardLengthRuleDeck;
        private ChargeStandardLengthRuleDeckPrimerDataTable tableChargeStandardLengthRuleDeckPrimer;
        private DefaultNonElectricProductDataTable tableDefaultNonElectricProduct;

        public DSChargeStandard()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public ZTimingZoneDataTable ZTimingZone
        {
            get { return tableZTimingZone; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardDataTable ChargeStandard
        {
            get { return tableChargeStandard; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardLengthRuleDataTable ChargeStandardLengthRule
        {
            get { return tableChargeStandardLengthRule; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardLengthRuleDeckDataTable ChargeStandardLengthRuleDeck
        {
            get { return tableChargeStandardLengthRuleDeck; }
        }

        [System.ComponentModel.Browsable(false)]
        public ChargeStandardLengthRuleDeckPrimerDataTable ChargeStandardLengthRuleDeckPrimer
        {
            get { return tableChargeStandardLengthRuleDeckPrimer; }
        }

        [System.ComponentModel.Browsable(false)]
        public DefaultNonElectricProductDataTable DefaultNonElectricProduct
        {
            get { return tableDefaultNonElectricProduct; }
        }

        public override DataSet Clone()
        {
            DSChargeStandard cln = (DSChargeStandard)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableZTimingZone = (ZTimingZoneDataTable)Tables["ZTimingZone"];
            if (tableZTimingZone != null)
                tableZTimingZone.InitVars();
            tableChargeStandard = (ChargeStandardDataTable)Tables["ChargeStandard"];
            if (tableChargeStandard != null)
                tableChargeStandard.InitVars();
            tableChargeStandardLengthRule = (ChargeStandardLengthRuleDataTable)Tables["ChargeStandardLengthRule"];
            if (tableChargeStandardLengthRule != null)
                tableChargeStandardLengthRule.InitVars();
            tableChargeStandardLengthRuleDeck = (ChargeStandardLengthRuleDeckDataTable)Tables["ChargeStandardLengthRuleDeck"];
            if (tableChargeStandardLengthRuleDeck != null)
                tableChargeStandardLengthRuleDeck.InitVars();
            tableChargeStandardLengthRuleDeckPrimer = (ChargeStandardLengthRuleDeckPrimerDataTable)Tables["ChargeStandardLengthRuleDeckPrimer"];
            if (tableChargeStandardLengthRuleDeckPrimer != null)
                tableChargeStandardLengthRuleDeckPrimer.InitVars();
            tableDefaultNonElectricProduct = (DefaultNonElectricProductDataTable)Tables["DefaultNonElectricProduct"];
            if (tableDefaultNonElectricProduct != null)
                tableDefaultNonElectricProduct.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSChargeStandard";
            Namespace = "http://tempuri.org/DSChargeStandard.xsd";
            tableZTimingZone = new ZTimingZoneDataTable();
            Tables.Add(tableZTimingZone);
            tableChargeStandard = new ChargeStandardDataTable();
            Tables.Add(tableChargeStandard);
            tableChargeStandardLengthRule = new ChargeStandardLengthRuleDataTable();
            Tables.Add(tableChargeStandardLengthRule);
            tableChargeStandardLengthRuleDeck = new ChargeStandardLengthRuleDeckDataTable();
            Tables.Add(tableChargeStandardLengthRuleDeck);
            tableChargeStandardLengthRuleDeckPrimer = new ChargeStandardLengthRuleDeckPrimerDataTable();
            Tables.Add(tableChargeStandardLengthRuleDeckPrimer);
            tableDefaultNonElectricProduct = new DefaultNonElectricProductDataTable();
            Tables.Add(tableDefaultNonElectricProduct);
            Relations.Add(new DataRelation("ChargeStandard_ChargeStandardLengthRule",
                new DataColumn[] { tableChargeStandard.CSIDColumn },
                new DataColumn[] { tableChargeStandardLengthRule.CSIDColumn }, false));
            Relations.Add(new DataRelation("ChargeStandardLengthRule_ChargeStandardLengthRuleDeck",
                new DataColumn[] { tableChargeStandardLengthRule.CSIDColumn, tableChargeStandardLengthRule.CSLRIDColumn },
                new DataColumn[] { tableChargeStandardLengthRuleDeck.CSIDColumn, tableChargeStandardLengthRuleDeck.CSLRIDColumn }, false));
            Relations.Add(new DataRelation("ChargeStandardLengthRuleDeck_ChargeStandardLengthRuleDeckPrimer",
                new DataColumn[] { tableChargeStandardLengthRuleDeck.CSIDColumn, tableChargeStandardLengthRuleDeck.CSLRIDColumn, tableChargeStandardLengthRuleDeck.CSLRDIDColumn },
                new DataColumn[] { tableChargeStandardLengthRuleDeckPrimer.CSIDColumn, tableChargeStandardLengthRuleDeckPrimer.CSLRIDColumn, tableChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn }, false));
        }

        public partial class ZTimingZoneDataTable : TypedTableBase<ZTimingZoneRow>
        {
            private DataColumn columnID;
            private DataColumn columnZTimingZoneName;
            private DataColumn columnDeckFiredColour;
            private DataColumn columnDeckFiredColourRGB;

            public ZTimingZoneDataTable()
            {
                TableName = "ZTimingZone";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn ZTimingZoneNameColumn { get { return columnZTimingZoneName; } }
            public DataColumn DeckFiredColourColumn { get { return columnDeckFiredColour; } }
            public DataColumn DeckFiredColourRGBColumn { get { return columnDeckFiredColourRGB; } }

            public ZTimingZoneRow this[int index] { get { return (ZTimingZoneRow)Rows[index]; } }

            public ZTimingZoneRow NewZTimingZoneRow() { return (ZTimingZoneRow)NewRow(); }

            public ZTimingZoneRow FindByID(long ID)
            {
                return (ZTimingZoneRow)Rows.Find(new object[] { ID });
            }

            public override DataTable Clone()
            {
                ZTimingZoneDataTable cln = (ZTimingZoneDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ZTimingZoneDataTable(); }

            internal void InitVars()
            {
                columnID = Columns["ID"];
                columnZTimingZoneName = Columns["ZTimingZoneName"];
                columnDeckFiredColour = Columns["DeckFiredColour"];
                columnDeckFiredColourRGB = Columns["DeckFiredColourRGB"];
            }

            private void InitClass()
            {
                Columns.Add(columnID = new DataColumn("ID", typeof(long)));
                Columns.Add(columnZTimingZoneName = new DataColumn("ZTimingZoneName", typeof(string)));
                Columns.Add(columnDeckFiredColour = new DataColumn("DeckFiredColour", typeof(System.Drawing.Color)));
                Columns.Add(columnDeckFiredColourRGB = new DataColumn("DeckFiredColourRGB", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnID }, true));
                columnID.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZTimingZoneRow(builder); }

            protected override Type GetRowType() { return typeof(ZTimingZoneRow); }
        }

        public partial class ZTimingZoneRow : DataRow
        {
            private ZTimingZoneDataTable tableZTimingZone;

            internal ZTimingZoneRow(DataRowBuilder rb) : base(rb)
            {
                tableZTimingZone = (ZTimingZoneDataTable)Table;
            }

            public long ID
            {
                get { return (long)this[tableZTimingZone.IDColumn]; }
                set { this[tableZTimingZone.IDColumn] = value; }
            }

            public string ZTimingZoneName
            {
                get { return (string)this[tableZTimingZone.ZTimingZoneNameColumn]; }
                set { this[tableZTimingZone.ZTimingZoneNameColumn] = value; }
            }

            public System.Drawing.Color DeckFiredColour
            {
                get { return (System.Drawing.Color)this[tableZTimingZone.DeckFiredColourColumn]; }
                set { this[tableZTimingZone.DeckFiredColourColumn] = value; }
            }

            public int DeckFiredColourRGB
            {
                get { return (int)this[tableZTimingZone.DeckFiredColourRGBColumn]; }
                set { this[tableZTimingZone.DeckFiredColourRGBColumn] = value; }
            }

            public bool IsDeckFiredColourNull() { return IsNull(tableZTimingZone.DeckFiredColourColumn); }

            public bool IsDeckFiredColourRGBNull() { return IsNull(tableZTimingZone.DeckFiredColourRGBColumn); }
        }

        public partial class ChargeStandardDataTable : TypedTableBase<ChargeStandardRow>
        {
            private DataColumn columnCSID;
            private DataColumn columnCSName;
            private DataColumn columnPFHoleDiameter;
            private DataColumn columnPFBurden;
            private DataColumn columnPFSpacing;
            private DataColumn columnPFSubDrill;
            private DataColumn columnPFIsPreSplit;
            private DataColumn columnPFIsSubGrade;

            public ChargeStandardDataTable()
            {
                TableName = "ChargeStandard";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn CSIDColumn { get { return columnCSID; } }
            public DataColumn CSNameColumn { get { return columnCSName; } }
            public DataColumn PFHoleDiameterColumn { get { return columnPFHoleDiameter; } }
            public DataColumn PFBurdenColumn { get { return columnPFBurden; } }
            public DataColumn PFSpacingColumn { get { return columnPFSpacing; } }
            public DataColumn PFSubDrillColumn { get { return columnPFSubDrill; } }
            public DataColumn PFIsPreSplitColumn { get { return columnPFIsPreSplit; } }
            public DataColumn PFIsSubGradeColumn { get { return columnPFIsSubGrade; } }

            public ChargeStandardRow this[int index] { get { return (ChargeStandardRow)Rows[index]; } }

            public ChargeStandardRow NewChargeStandardRow() { return (ChargeStandardRow)NewRow(); }

            public override DataTable Clone()
            {
                ChargeStandardDataTable cln = (ChargeStandardDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ChargeStandardDataTable(); }

            internal void InitVars()
            {
                columnCSID = Columns["CSID"];
                columnCSName = Columns["CSName"];
                columnPFHoleDiameter = Columns["PFHoleDiameter"];
                columnPFBurden = Columns["PFBurden"];
                columnPFSpacing = Columns["PFSpacing"];
                columnPFSubDrill = Columns["PFSubDrill"];
                columnPFIsPreSplit = Columns["PFIsPreSplit"];
                columnPFIsSubGrade = Columns["PFIsSubGrade"];
            }

            private void InitClass()
            {
                Columns.Add(columnCSID = new DataColumn("CSID", typeof(long)));
                Columns.Add(columnCSName = new DataColumn("CSName", typeof(string)));
                Columns.Add(columnPFHoleDiameter = new DataColumn("PFHoleDiameter", typeof(decimal)));
                Columns.Add(columnPFBurden = new DataColumn("PFBurden", typeof(double)));
                Columns.Add(columnPFSpacing = new DataColumn("PFSpacing", typeof(double)));
                Columns.Add(columnPFSubDrill = new DataColumn("PFSubDrill", typeof(double)));
                Columns.Add(columnPFIsPreSplit = new DataColumn("PFIsPreSplit", typeof(bool)));
                Columns.Add(columnPFIsSubGrade = new DataColumn("PFIsSubGrade", typeof(bool)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnCSID }, true));
                columnCSID.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChargeStandardRow(builder); }

            protected override Type GetRowType() { return typeof(ChargeStandardRow); }
        }

        public partial class ChargeStandardRow : DataRow
        {
            private ChargeStandardDataTable tableChargeStandard;

            internal ChargeStandardRow(DataRowBuilder rb) : base(rb)
            {
                tableChargeStandard = (ChargeStandardDataTable)Table;
            }

            public long CSID
            {
                get { return (long)this[tableChargeStandard.CSIDColumn]; }
                set { this[tableChargeStandard.CSIDColumn] = value; }
            }

            public string CSName
            {
                get { return (string)this[tableChargeStandard.CSNameColumn]; }
                set { this[tableChargeStandard.CSNameColumn] = value; }
            }

            public decimal PFHoleDiameter
            {
                get { return (decimal)this[tableChargeStandard.PFHoleDiameterColumn]; }
                set { this[tableChargeStandard.PFHoleDiameterColumn] = value; }
            }

            public double PFBurden
            {
                get { return (double)this[tableChargeStandard.PFBurdenColumn]; }
                set { this[tableChargeStandard.PFBurdenColumn] = value; }
            }

            public double PFSpacing
            {
                get { return (double)this[tableChargeStandard.PFSpacingColumn]; }
                set { this[tableChargeStandard.PFSpacingColumn] = value; }
            }

            public double PFSubDrill
            {
                get { return (double)this[tableChargeStandard.PFSubDrillColumn]; }
                set { this[tableChargeStandard.PFSubDrillColumn] = value; }
            }

            public bool PFIsPreSplit
            {
                get { return (bool)this[tableChargeStandard.PFIsPreSplitColumn]; }
                set { this[tableChargeStandard.PFIsPreSplitColumn] = value; }
            }

            public bool PFIsSubGrade
            {
                get { return (bool)this[tableChargeStandard.PFIsSubGradeColumn]; }
                set { this[tableChargeStandard.PFIsSubGradeColumn] = value; }
            }

            public bool IsPFHoleDiameterNull() { return IsNull(tableChargeStandard.PFHoleDiameterColumn); }

            public bool IsPFBurdenNull() { return IsNull(tableChargeStandard.PFBurdenColumn); }

            public bool IsPFSpacingNull() { return IsNull(tableChargeStandard.PFSpacingColumn); }

            public bool IsPFSubDrillNull() { return IsNull(tableChargeStandard.PFSubDrillColumn); }

            public bool IsPFIsPreSplitNull() { return IsNull(tableChargeStandard.PFIsPreSplitColumn); }

            public bool IsPFIsSubGradeNull() { return IsNull(tableChargeStandard.PFIsSubGradeColumn); }

            public ChargeStandardLengthRuleRow[] GetChargeStandardLengthRuleRows()
            {
                return (ChargeStandardLengthRuleRow[])GetChildRows(Table.ChildRelations["ChargeStandard_ChargeStandardLengthRule"]);
            }
        }

        public partial class ChargeStandardLengthRuleDataTable : TypedTableBase<ChargeStandardLengthRuleRow>
        {
            private DataColumn columnCSID;
            private DataColumn columnCSLRID;
            private DataColumn columnLengthStart;
            private DataColumn columnLengthEnd;

            public ChargeStandardLengthRuleDataTable()
            {
                TableName = "ChargeStandardLengthRule";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn CSIDColumn { get { return columnCSID; } }
            public DataColumn CSLRIDColumn { get { return columnCSLRID; } }
            public DataColumn LengthStartColumn { get { return columnLengthStart; } }
            public DataColumn LengthEndColumn { get { return columnLengthEnd; } }

            public ChargeStandardLengthRuleRow this[int index] { get { return (ChargeStandardLengthRuleRow)Rows[index]; } }

            public ChargeStandardLengthRuleRow NewChargeStandardLengthRuleRow() { return (ChargeStandardLengthRuleRow)NewRow(); }

            public override DataTable Clone()
            {
                ChargeStandardLengthRuleDataTable cln = (ChargeStandardLengthRuleDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ChargeStandardLengthRuleDataTable(); }

            internal void InitVars()
            {
                columnCSID = Columns["CSID"];
                columnCSLRID = Columns["CSLRID"];
                columnLengthStart = Columns["LengthStart"];
                columnLengthEnd = Columns["LengthEnd"];
            }

            private void InitClass()
            {
                Columns.Add(columnCSID = new DataColumn("CSID", typeof(long)));
                Columns.Add(columnCSLRID = new DataColumn("CSLRID", typeof(long)));
                Columns.Add(columnLengthStart = new DataColumn("LengthStart", typeof(double)));
                Columns.Add(columnLengthEnd = new DataColumn("LengthEnd", typeof(double)));
                columnCSID.AllowDBNull = false;
                columnCSLRID.AllowDBNull = false;
                columnLengthStart.DefaultValue = 0.0;
                columnLengthEnd.DefaultValue = 0.0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChargeStandardLengthRuleRow(builder); }

            protected override Type GetRowType() { return typeof(ChargeStandardLengthRuleRow); }
        }

        public partial class ChargeStandardLengthRuleRow : DataRow
        {
            private ChargeStandardLengthRuleDataTable tableChargeStandardLengthRule;

            internal ChargeStandardLengthRuleRow(DataRowBuilder rb) : base(rb)
            {
                tableChargeStandardLengthRule = (ChargeStandardLengthRuleDataTable)Table;
            }

            public long CSID
            {
                get { return (long)this[tableChargeStandardLengthRule.CSIDColumn]; }
                set { this[tableChargeStandardLengthRule.CSIDColumn] = value; }
            }

            public long CSLRID
            {
                get { return (long)this[tableChargeStandardLengthRule.CSLRIDColumn]; }
                set { this[tableChargeStandardLengthRule.CSLRIDColumn] = value; }
            }

            public double LengthStart
            {
                get { return (double)this[tableChargeStandardLengthRule.LengthStartColumn]; }
                set { this[tableChargeStandardLengthRule.LengthStartColumn] = value; }
            }

            public double LengthEnd
            {
                get { return (double)this[tableChargeStandardLengthRule.LengthEndColumn]; }
                set { this[tableChargeStandardLengthRule.LengthEndColumn] = value; }
            }

            public ChargeStandardLengthRuleDeckRow[] GetChargeStandardLengthRuleDeckRows()
            {
                return (ChargeStandardLengthRuleDeckRow[])GetChildRows(Table.ChildRelations["ChargeStandardLengthRule_ChargeStandardLengthRuleDeck"]);
            }
        }

        public partial class ChargeStandardLengthRuleDeckDataTable : TypedTableBase<ChargeStandardLengthRuleDeckRow>
        {
            private DataColumn columnCSID;
            private DataColumn columnCSLRID;
            private DataColumn columnCSLRDID;
            private DataColumn columnDeckOrder;
            private DataColumn columnDeckPositionReferenceType;
            private DataColumn columnDeckType;
            private DataColumn columnLength;
            private DataColumn columnIsFillLength;
            private DataColumn columnFillLengthPercentage;
            private DataColumn columnExplosiveDensity;
            private DataColumn columnZTimingZoneID;
            private DataColumn columnPackagedExplosiveDiameter;

            public ChargeStandardLengthRuleDeckDataTable()
            {
                TableName = "ChargeStandardLengthRuleDeck";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn CSIDColumn { get { return columnCSID; } }
            public DataColumn CSLRIDColumn { get { return columnCSLRID; } }
            public DataColumn CSLRDIDColumn { get { return columnCSLRDID; } }
            public DataColumn DeckOrderColumn { get { return columnDeckOrder; } }
            public DataColumn DeckPositionReferenceTypeColumn { get { return columnDeckPositionReferenceType; } }
            public DataColumn DeckTypeColumn { get { return columnDeckType; } }
            public DataColumn LengthColumn { get { return columnLength; } }
            public DataColumn IsFillLengthColumn { get { return columnIsFillLength; } }
            public DataColumn FillLengthPercentageColumn { get { return columnFillLengthPercentage; } }
            public DataColumn ExplosiveDensityColumn { get { return columnExplosiveDensity; } }
            public DataColumn ZTimingZoneIDColumn { get { return columnZTimingZoneID; } }
            public DataColumn PackagedExplosiveDiameterColumn { get { return columnPackagedExplosiveDiameter; } }

            public ChargeStandardLengthRuleDeckRow this[int index] { get { return (ChargeStandardLengthRuleDeckRow)Rows[index]; } }

            public ChargeStandardLengthRuleDeckRow NewChargeStandardLengthRuleDeckRow() { return (ChargeStandardLengthRuleDeckRow)NewRow(); }

            public override DataTable Clone()
            {
                ChargeStandardLengthRuleDeckDataTable cln = (ChargeStandardLengthRuleDeckDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ChargeStandardLengthRuleDeckDataTable(); }

            internal void InitVars()
            {
                columnCSID = Columns["CSID"];
                columnCSLRID = Columns["CSLRID"];
                columnCSLRDID = Columns["CSLRDID"];
                columnDeckOrder = Columns["DeckOrder"];
                columnDeckPositionReferenceType = Columns["DeckPositionReferenceType"];
                columnDeckType = Columns["DeckType"];
                columnLength = Columns["Length"];
                columnIsFillLength = Columns["IsFillLength"];
                columnFillLengthPercentage = Columns["FillLengthPercentage"];
                columnExplosiveDensity = Columns["ExplosiveDensity"];
                columnZTimingZoneID = Columns["ZTimingZoneID"];
                columnPackagedExplosiveDiameter = Columns["PackagedExplosiveDiameter"];
            }

            private void InitClass()
            {
                Columns.Add(columnCSID = new DataColumn("CSID", typeof(long)));
                Columns.Add(columnCSLRID = new DataColumn("CSLRID", typeof(long)));
                Columns.Add(columnCSLRDID = new DataColumn("CSLRDID", typeof(long)));
                Columns.Add(columnDeckOrder = new DataColumn("DeckOrder", typeof(int)));
                Columns.Add(columnDeckPositionReferenceType = new DataColumn("DeckPositionReferenceType", typeof(int)));
                Columns.Add(columnDeckType = new DataColumn("DeckType", typeof(int)));
                Columns.Add(columnLength = new DataColumn("Length", typeof(double)));
                Columns.Add(columnIsFillLength = new DataColumn("IsFillLength", typeof(bool)));
                Columns.Add(columnFillLengthPercentage = new DataColumn("FillLengthPercentage", typeof(int)));
                Columns.Add(columnExplosiveDensity = new DataColumn("ExplosiveDensity", typeof(double)));
                Columns.Add(columnZTimingZoneID = new DataColumn("ZTimingZoneID", typeof(long)));
                Columns.Add(columnPackagedExplosiveDiameter = new DataColumn("PackagedExplosiveDiameter", typeof(double)));
                columnCSID.AllowDBNull = false;
                columnCSLRID.AllowDBNull = false;
                columnCSLRDID.AllowDBNull = false;
                columnDeckOrder.DefaultValue = 0;
                columnDeckPositionReferenceType.DefaultValue = 0;
                columnDeckType.DefaultValue = 0;
                columnLength.DefaultValue = 0.0;
                columnIsFillLength.DefaultValue = false;
                columnExplosiveDensity.DefaultValue = 0.0;
                columnZTimingZoneID.DefaultValue = 0L;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChargeStandardLengthRuleDeckRow(builder); }

            protected override Type GetRowType() { return typeof(ChargeStandardLengthRuleDeckRow); }
        }

        public partial class ChargeStandardLengthRuleDeckRow : DataRow
        {
            private ChargeStandardLengthRuleDeckDataTable tableChargeStandardLengthRuleDeck;

            internal ChargeStandardLengthRuleDeckRow(DataRowBuilder rb) : base(rb)
            {
                tableChargeStandardLengthRuleDeck = (ChargeStandardLengthRuleDeckDataTable)Table;
            }

            public long CSID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeck.CSIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.CSIDColumn] = value; }
            }

            public long CSLRID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeck.CSLRIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.CSLRIDColumn] = value; }
            }

            public long CSLRDID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeck.CSLRDIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.CSLRDIDColumn] = value; }
            }

            public int DeckOrder
            {
                get { return (int)this[tableChargeStandardLengthRuleDeck.DeckOrderColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.DeckOrderColumn] = value; }
            }

            public int DeckPositionReferenceType
            {
                get { return (int)this[tableChargeStandardLengthRuleDeck.DeckPositionReferenceTypeColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.DeckPositionReferenceTypeColumn] = value; }
            }

            public int DeckType
            {
                get { return (int)this[tableChargeStandardLengthRuleDeck.DeckTypeColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.DeckTypeColumn] = value; }
            }

            public double Length
            {
                get { return (double)this[tableChargeStandardLengthRuleDeck.LengthColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.LengthColumn] = value; }
            }

            public bool IsFillLength
            {
                get { return (bool)this[tableChargeStandardLengthRuleDeck.IsFillLengthColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.IsFillLengthColumn] = value; }
            }

            public int FillLengthPercentage
            {
                get { return (int)this[tableChargeStandardLengthRuleDeck.FillLengthPercentageColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.FillLengthPercentageColumn] = value; }
            }

            public double ExplosiveDensity
            {
                get { return (double)this[tableChargeStandardLengthRuleDeck.ExplosiveDensityColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.ExplosiveDensityColumn] = value; }
            }

            public long ZTimingZoneID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeck.ZTimingZoneIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.ZTimingZoneIDColumn] = value; }
            }

            public double PackagedExplosiveDiameter
            {
                get { return (double)this[tableChargeStandardLengthRuleDeck.PackagedExplosiveDiameterColumn]; }
                set { this[tableChargeStandardLengthRuleDeck.PackagedExplosiveDiameterColumn] = value; }
            }

            public bool IsFillLengthPercentageNull() { return IsNull(tableChargeStandardLengthRuleDeck.FillLengthPercentageColumn); }

            public bool IsPackagedExplosiveDiameterNull() { return IsNull(tableChargeStandardLengthRuleDeck.PackagedExplosiveDiameterColumn); }

            public ChargeStandardLengthRuleDeckPrimerRow[] GetChargeStandardLengthRuleDeckPrimerRows()
            {
                return (ChargeStandardLengthRuleDeckPrimerRow[])GetChildRows(Table.ChildRelations["ChargeStandardLengthRuleDeck_ChargeStandardLengthRuleDeckPrimer"]);
            }
        }

        public partial class ChargeStandardLengthRuleDeckPrimerDataTable : TypedTableBase<ChargeStandardLengthRuleDeckPrimerRow>
        {
            private DataColumn columnCSID;
            private DataColumn columnCSLRID;
            private DataColumn columnCSLRDID;
            private DataColumn columnCSLRDPID;
            private DataColumn columnPrimerPositionReferenceType;
            private DataColumn columnPrimerPosition;
            private DataColumn columnElectronicDelayOffsetFromDeck;
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;

            public ChargeStandardLengthRuleDeckPrimerDataTable()
            {
                TableName = "ChargeStandardLengthRuleDeckPrimer";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn CSIDColumn { get { return columnCSID; } }
            public DataColumn CSLRIDColumn { get { return columnCSLRID; } }
            public DataColumn CSLRDIDColumn { get { return columnCSLRDID; } }
            public DataColumn CSLRDPIDColumn { get { return columnCSLRDPID; } }
            public DataColumn PrimerPositionReferenceTypeColumn { get { return columnPrimerPositionReferenceType; } }
            public DataColumn PrimerPositionColumn { get { return columnPrimerPosition; } }
            public DataColumn ElectronicDelayOffsetFromDeckColumn { get { return columnElectronicDelayOffsetFromDeck; } }
            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }

            public ChargeStandardLengthRuleDeckPrimerRow this[int index] { get { return (ChargeStandardLengthRuleDeckPrimerRow)Rows[index]; } }

            public ChargeStandardLengthRuleDeckPrimerRow NewChargeStandardLengthRuleDeckPrimerRow() { return (ChargeStandardLengthRuleDeckPrimerRow)NewRow(); }

            public override DataTable Clone()
            {
                ChargeStandardLengthRuleDeckPrimerDataTable cln = (ChargeStandardLengthRuleDeckPrimerDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ChargeStandardLengthRuleDeckPrimerDataTable(); }

            internal void InitVars()
            {
                columnCSID = Columns["CSID"];
                columnCSLRID = Columns["CSLRID"];
                columnCSLRDID = Columns["CSLRDID"];
                columnCSLRDPID = Columns["CSLRDPID"];
                columnPrimerPositionReferenceType = Columns["PrimerPositionReferenceType"];
                columnPrimerPosition = Columns["PrimerPosition"];
                columnElectronicDelayOffsetFromDeck = Columns["ElectronicDelayOffsetFromDeck"];
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
            }

            private void InitClass()
            {
                Columns.Add(columnCSID = new DataColumn("CSID", typeof(long)));
                Columns.Add(columnCSLRID = new DataColumn("CSLRID", typeof(long)));
                Columns.Add(columnCSLRDID = new DataColumn("CSLRDID", typeof(long)));
                Columns.Add(columnCSLRDPID = new DataColumn("CSLRDPID", typeof(long)));
                Columns.Add(columnPrimerPositionReferenceType = new DataColumn("PrimerPositionReferenceType", typeof(int)));
                Columns.Add(columnPrimerPosition = new DataColumn("PrimerPosition", typeof(double)));
                Columns.Add(columnElectronicDelayOffsetFromDeck = new DataColumn("ElectronicDelayOffsetFromDeck", typeof(int)));
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
                columnCSID.AllowDBNull = false;
                columnCSLRID.AllowDBNull = false;
                columnCSLRDID.AllowDBNull = false;
                columnCSLRDPID.AllowDBNull = false;
                columnPrimerPositionReferenceType.DefaultValue = 0;
                columnPrimerPosition.DefaultValue = 0.0;
                columnElectronicDelayOffsetFromDeck.DefaultValue = 0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChargeStandardLengthRuleDeckPrimerRow(builder); }

            protected override Type GetRowType() { return typeof(ChargeStandardLengthRuleDeckPrimerRow); }
        }

        public partial class ChargeStandardLengthRuleDeckPrimerRow : DataRow
        {
            private ChargeStandardLengthRuleDeckPrimerDataTable tableChargeStandardLengthRuleDeckPrimer;

            internal ChargeStandardLengthRuleDeckPrimerRow(DataRowBuilder rb) : base(rb)
            {
                tableChargeStandardLengthRuleDeckPrimer = (ChargeStandardLengthRuleDeckPrimerDataTable)Table;
            }

            public long CSID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeckPrimer.CSIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.CSIDColumn] = value; }
            }

            public long CSLRID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeckPrimer.CSLRIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.CSLRIDColumn] = value; }
            }

            public long CSLRDID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn] = value; }
            }

            public long CSLRDPID
            {
                get { return (long)this[tableChargeStandardLengthRuleDeckPrimer.CSLRDPIDColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.CSLRDPIDColumn] = value; }
            }

            public int PrimerPositionReferenceType
            {
                get { return (int)this[tableChargeStandardLengthRuleDeckPrimer.PrimerPositionReferenceTypeColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.PrimerPositionReferenceTypeColumn] = value; }
            }

            public double PrimerPosition
            {
                get { return (double)this[tableChargeStandardLengthRuleDeckPrimer.PrimerPositionColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.PrimerPositionColumn] = value; }
            }

            public int ElectronicDelayOffsetFromDeck
            {
                get { return (int)this[tableChargeStandardLengthRuleDeckPrimer.ElectronicDelayOffsetFromDeckColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.ElectronicDelayOffsetFromDeckColumn] = value; }
            }

            public string ProductRangeId
            {
                get { return (string)this[tableChargeStandardLengthRuleDeckPrimer.ProductRangeIdColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableChargeStandardLengthRuleDeckPrimer.ProductTypeIdColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableChargeStandardLengthRuleDeckPrimer.ProductIdColumn]; }
                set { this[tableChargeStandardLengthRuleDeckPrimer.ProductIdColumn] = value; }
            }
        }

        public partial class DefaultNonElectricProductDataTable : TypedTableBase<DefaultNonElectricProductRow>
        {
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;

            public DefaultNonElectricProductDataTable()
            {
                TableName = "DefaultNonElectricProduct";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }

            public DefaultNonElectricProductRow this[int index] { get { return (DefaultNonElectricProductRow)Rows[index]; } }

            public DefaultNonElectricProductRow NewDefaultNonElectricProductRow() { return (DefaultNonElectricProductRow)NewRow(); }

            public override DataTable Clone()
            {
                DefaultNonElectricProductDataTable cln = (DefaultNonElectricProductDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DefaultNonElectricProductDataTable(); }

            internal void InitVars()
            {
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
            }

            private void InitClass()
            {
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DefaultNonElectricProductRow(builder); }

            protected override Type GetRowType() { return typeof(DefaultNonElectricProductRow); }
        }

        public partial class DefaultNonElectricProductRow : DataRow
        {
            private DefaultNonElectricProductDataTable tableDefaultNonElectricProduct;

            internal DefaultNonElectricProductRow(DataRowBuilder rb) : base(rb)
            {
                tableDefaultNonElectricProduct = (DefaultNonElectricProductDataTable)Table;
            }

            public string ProductRangeId
            {
                get { return (string)this[tableDefaultNonElectricProduct.ProductRangeIdColumn]; }
                set { this[tableDefaultNonElectricProduct.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableDefaultNonElectricProduct.ProductTypeIdColumn]; }
                set { this[tableDefaultNonElectricProduct.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableDefaultNonElectricProduct.ProductIdColumn]; }
                set { this[tableDefaultNonElectricProduct.ProductIdColumn] = value; }
            }
        }
    }
}
