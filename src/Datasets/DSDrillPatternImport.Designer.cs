// Typed DataSet DSDrillPatternImport: the classes for the schema DSDrillPatternImport.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSDrillPatternImport : DataSet
    {
        private BPZTimingZoneDataTable tableBPZTimingZone;
        private BPHoleDataTable tableBPHole;
        private BPHoleDeckDataTable tableBPHoleDeck;
        private BPHoleDeckPrimerDataTable tableBPHoleDeckPrimer;
        private HoleAngleRangeDataTable tableHoleAngleRange;

        public DSDrillPatternImport()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public BPZTimingZoneDataTable BPZTimingZone
        {
            get { return tableBPZTimingZone; }
        }

        [System.ComponentModel.Browsable(false)]
        public BPHoleDataTable BPHole
        {
            get { return tableBPHole; }
        }

        [System.ComponentModel.Browsable(false)]
        public BPHoleDeckDataTable BPHoleDeck
        {
            get { return tableBPHoleDeck; }
        }

        [System.ComponentModel.Browsable(false)]
        public BPHoleDeckPrimerDataTable BPHoleDeckPrimer
        {
            get { return tableBPHoleDeckPrimer; }
        }

        [System.ComponentModel.Browsable(false)]
        public HoleAngleRangeDataTable HoleAngleRange
        {
            get { return tableHoleAngleRange; }
        }

        public override DataSet Clone()
        {
            DSDrillPatternImport cln = (DSDrillPatternImport)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableBPZTimingZone = (BPZTimingZoneDataTable)Tables["BPZTimingZone"];
            if (tableBPZTimingZone != null)
                tableBPZTimingZone.InitVars();
            tableBPHole = (BPHoleDataTable)Tables["BPHole"];
            if (tableBPHole != null)
                tableBPHole.InitVars();
            tableBPHoleDeck = (BPHoleDeckDataTable)Tables["BPHoleDeck"];
            if (tableBPHoleDeck != null)
                tableBPHoleDeck.InitVars();
            tableBPHoleDeckPrimer = (BPHoleDeckPrimerDataTable)Tables["BPHoleDeckPrimer"];
            if (tableBPHoleDeckPrimer != null)
                tableBPHoleDeckPrimer.InitVars();
            tableHoleAngleRange = (HoleAngleRangeDataTable)Tables["HoleAngleRange"];
            if (tableHoleAngleRange != null)
                tableHoleAngleRange.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSDrillPatternImport";
            Namespace = "http://tempuri.org/DSDrillPatternImport.xsd";
            tableBPZTimingZone = new BPZTimingZoneDataTable();
            Tables.Add(tableBPZTimingZone);
            tableBPHole = new BPHoleDataTable();
            Tables.Add(tableBPHole);
            tableBPHoleDeck = new BPHoleDeckDataTable();
            Tables.Add(tableBPHoleDeck);
            tableBPHoleDeckPrimer = new BPHoleDeckPrimerDataTable();
            Tables.Add(tableBPHoleDeckPrimer);
            tableHoleAngleRange = new HoleAngleRangeDataTable();
            Tables.Add(tableHoleAngleRange);
            Relations.Add(new DataRelation("BPHole_BPHoleDeckLine",
                new DataColumn[] { tableBPHole.HoleNumberColumn },
                new DataColumn[] { tableBPHoleDeck.HoleNumberColumn }, false));
            Relations.Add(new DataRelation("BPHoleDeckLine_BPHoleDeckPrimerLine",
                new DataColumn[] { tableBPHoleDeck.HoleNumberColumn, tableBPHoleDeck.DeckNumberColumn },
                new DataColumn[] { tableBPHoleDeckPrimer.HoleNumberColumn, tableBPHoleDeckPrimer.DeckNumberColumn }, false));
            Relations.Add(new DataRelation("BPZTimingZone_BPHoleDeckLine",
                new DataColumn[] { tableBPZTimingZone.ZTimingZoneIdColumn },
                new DataColumn[] { tableBPHoleDeck.DeckZTimingZoneIdColumn }, false));
        }

        public partial class BPZTimingZoneDataTable : TypedTableBase<BPZTimingZoneRow>
        {
            private DataColumn columnZTimingZoneId;
            private DataColumn columnZTimingZoneName;
            private DataColumn columnColourR;
            private DataColumn columnColourG;
            private DataColumn columnColourB;

            public BPZTimingZoneDataTable()
            {
                TableName = "BPZTimingZone";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ZTimingZoneIdColumn { get { return columnZTimingZoneId; } }
            public DataColumn ZTimingZoneNameColumn { get { return columnZTimingZoneName; } }
            public DataColumn ColourRColumn { get { return columnColourR; } }
            public DataColumn ColourGColumn { get { return columnColourG; } }
            public DataColumn ColourBColumn { get { return columnColourB; } }

            public BPZTimingZoneRow this[int index] { get { return (BPZTimingZoneRow)Rows[index]; } }

            public BPZTimingZoneRow NewBPZTimingZoneRow() { return (BPZTimingZoneRow)NewRow(); }

            public override DataTable Clone()
            {
                BPZTimingZoneDataTable cln = (BPZTimingZoneDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new BPZTimingZoneDataTable(); }

            internal void InitVars()
            {
                columnZTimingZoneId = Columns["ZTimingZoneId"];
                columnZTimingZoneName = Columns["ZTimingZoneName"];
                columnColourR = Columns["ColourR"];
                columnColourG = Columns["ColourG"];
                columnColourB = Columns["ColourB"];
            }

            private void InitClass()
            {
                Columns.Add(columnZTimingZoneId = new DataColumn("ZTimingZoneId", typeof(long)));
                Columns.Add(columnZTimingZoneName = new DataColumn("ZTimingZoneName", typeof(string)));
                Columns.Add(columnColourR = new DataColumn("ColourR", typeof(int)));
                Columns.Add(columnColourG = new DataColumn("ColourG", typeof(int)));
                Columns.Add(columnColourB = new DataColumn("ColourB", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnZTimingZoneId }, true));
                columnZTimingZoneId.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BPZTimingZoneRow(builder); }

            protected override Type GetRowType() { return typeof(BPZTimingZoneRow); }
        }

        public partial class BPZTimingZoneRow : DataRow
        {
            private BPZTimingZoneDataTable tableBPZTimingZone;

            internal BPZTimingZoneRow(DataRowBuilder rb) : base(rb)
            {
                tableBPZTimingZone = (BPZTimingZoneDataTable)Table;
            }

            public long ZTimingZoneId
            {
                get { return (long)this[tableBPZTimingZone.ZTimingZoneIdColumn]; }
                set { this[tableBPZTimingZone.ZTimingZoneIdColumn] = value; }
            }

            public string ZTimingZoneName
            {
                get { return (string)this[tableBPZTimingZone.ZTimingZoneNameColumn]; }
                set { this[tableBPZTimingZone.ZTimingZoneNameColumn] = value; }
            }

            public int ColourR
            {
                get { return (int)this[tableBPZTimingZone.ColourRColumn]; }
                set { this[tableBPZTimingZone.ColourRColumn] = value; }
            }

            public int ColourG
            {
                get { return (int)this[tableBPZTimingZone.ColourGColumn]; }
                set { this[tableBPZTimingZone.ColourGColumn] = value; }
            }

            public int ColourB
            {
                get { return (int)this[tableBPZTimingZone.ColourBColumn]; }
                set { this[tableBPZTimingZone.ColourBColumn] = value; }
            }
        }

        public partial class BPHoleDataTable : TypedTableBase<BPHoleRow>
        {
            private DataColumn columnHoleNumber;
            private DataColumn columnHoleId;
            private DataColumn columnFlags;
            private DataColumn columnPosUnits;
            private DataColumn columnPosUnitsCvtFactor;
            private DataColumn columnLenUnits;
            private DataColumn columnLenUnitsCvtFactor;
            private DataColumn columnDiaUnits;
            private DataColumn columnDiaUnitsCvtFactor;
            private DataColumn columnCollarX;
            private DataColumn columnCollarY;
            private DataColumn columnCollarZ;
            private DataColumn columnToeX;
            private DataColumn columnToeY;
            private DataColumn columnToeZ;
            private DataColumn columnHoleBearing;
            private DataColumn columnHoleDropAngle;
            private DataColumn columnHoleLength;
            private DataColumn columnHoleDiameter;

            public BPHoleDataTable()
            {
                TableName = "BPHole";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleNumberColumn { get { return columnHoleNumber; } }
            public DataColumn HoleIdColumn { get { return columnHoleId; } }
            public DataColumn FlagsColumn { get { return columnFlags; } }
            public DataColumn PosUnitsColumn { get { return columnPosUnits; } }
            public DataColumn PosUnitsCvtFactorColumn { get { return columnPosUnitsCvtFactor; } }
            public DataColumn LenUnitsColumn { get { return columnLenUnits; } }
            public DataColumn LenUnitsCvtFactorColumn { get { return columnLenUnitsCvtFactor; } }
            public DataColumn DiaUnitsColumn { get { return columnDiaUnits; } }
            public DataColumn DiaUnitsCvtFactorColumn { get { return columnDiaUnitsCvtFactor; } }
            public DataColumn CollarXColumn { get { return columnCollarX; } }
            public DataColumn CollarYColumn { get { return columnCollarY; } }
            public DataColumn CollarZColumn { get { return columnCollarZ; } }
            public DataColumn ToeXColumn { get { return columnToeX; } }
            public DataColumn ToeYColumn { get { return columnToeY; } }
            public DataColumn ToeZColumn { get { return columnToeZ; } }
            public DataColumn HoleBearingColumn { get { return columnHoleBearing; } }
            public DataColumn HoleDropAngleColumn { get { return columnHoleDropAngle; } }
            public DataColumn HoleLengthColumn { get { return columnHoleLength; } }
            public DataColumn HoleDiameterColumn { get { return columnHoleDiameter; } }

            public BPHoleRow this[int index] { get { return (BPHoleRow)Rows[index]; } }

            public BPHoleRow NewBPHoleRow() { return (BPHoleRow)NewRow(); }

            public override DataTable Clone()
            {
                BPHoleDataTable cln = (BPHoleDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new BPHoleDataTable(); }

            internal void InitVars()
            {
                columnHoleNumber = Columns["HoleNumber"];
                columnHoleId = Columns["HoleId"];
                columnFlags = Columns["Flags"];
                columnPosUnits = Columns["PosUnits"];
                columnPosUnitsCvtFactor = Columns["PosUnitsCvtFactor"];
                columnLenUnits = Columns["LenUnits"];
                columnLenUnitsCvtFactor = Columns["LenUnitsCvtFactor"];
                columnDiaUnits = Columns["DiaUnits"];
                columnDiaUnitsCvtFactor = Columns["DiaUnitsCvtFactor"];
                columnCollarX = Columns["CollarX"];
                columnCollarY = Columns["CollarY"];
                columnCollarZ = Columns["CollarZ"];
                columnToeX = Columns["ToeX"];
                columnToeY = Columns["ToeY"];
                columnToeZ = Columns["ToeZ"];
                columnHoleBearing = Columns["HoleBearing"];
                columnHoleDropAngle = Columns["HoleDropAngle"];
                columnHoleLength = Columns["HoleLength"];
                columnHoleDiameter = Columns["HoleDiameter"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleNumber = new DataColumn("HoleNumber", typeof(int)));
                Columns.Add(columnHoleId = new DataColumn("HoleId", typeof(string)));
                Columns.Add(columnFlags = new DataColumn("Flags", typeof(int)));
                Columns.Add(columnPosUnits = new DataColumn("PosUnits", typeof(int)));
                Columns.Add(columnPosUnitsCvtFactor = new DataColumn("PosUnitsCvtFactor", typeof(double)));
                Columns.Add(columnLenUnits = new DataColumn("LenUnits", typeof(int)));
                Columns.Add(columnLenUnitsCvtFactor = new DataColumn("LenUnitsCvtFactor", typeof(double)));
                Columns.Add(columnDiaUnits = new DataColumn("DiaUnits", typeof(int)));
                Columns.Add(columnDiaUnitsCvtFactor = new DataColumn("DiaUnitsCvtFactor", typeof(double)));
                Columns.Add(columnCollarX = new DataColumn("CollarX", typeof(double)));
                Columns.Add(columnCollarY = new DataColumn("CollarY", typeof(double)));
                Columns.Add(columnCollarZ = new DataColumn("CollarZ", typeof(double)));
                Columns.Add(columnToeX = new DataColumn("ToeX", typeof(double)));
                Columns.Add(columnToeY = new DataColumn("ToeY", typeof(double)));
                Columns.Add(columnToeZ = new DataColumn("ToeZ", typeof(double)));
                Columns.Add(columnHoleBearing = new DataColumn("HoleBearing", typeof(double)));
                Columns.Add(columnHoleDropAngle = new DataColumn("HoleDropAngle", typeof(double)));
                Columns.Add(columnHoleLength = new DataColumn("HoleLength", typeof(double)));
                Columns.Add(columnHoleDiameter = new DataColumn("HoleDiameter", typeof(double)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnHoleNumber }, true));
                columnHoleNumber.AllowDBNull = false;
                columnPosUnitsCvtFactor.DefaultValue = 1.0;
                columnLenUnitsCvtFactor.DefaultValue = 1.0;
                columnDiaUnitsCvtFactor.DefaultValue = 1.0;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BPHoleRow(builder); }

            protected override Type GetRowType() { return typeof(BPHoleRow); }
        }

        public partial class BPHoleRow : DataRow
        {
            private BPHoleDataTable tableBPHole;

            internal BPHoleRow(DataRowBuilder rb) : base(rb)
            {
                tableBPHole = (BPHoleDataTable)Table;
            }

            public int HoleNumber
            {
                get { return (int)this[tableBPHole.HoleNumberColumn]; }
                set { this[tableBPHole.HoleNumberColumn] = value; }
            }

            public string HoleId
            {
                get { return (string)this[tableBPHole.HoleIdColumn]; }
                set { this[tableBPHole.HoleIdColumn] = value; }
            }

            public int Flags
            {
                get { return (int)this[tableBPHole.FlagsColumn]; }
                set { this[tableBPHole.FlagsColumn] = value; }
            }

            public int PosUnits
            {
                get { return (int)this[tableBPHole.PosUnitsColumn]; }
                set { this[tableBPHole.PosUnitsColumn] = value; }
            }

            public double PosUnitsCvtFactor
            {
                get { return (double)this[tableBPHole.PosUnitsCvtFactorColumn]; }
                set { this[tableBPHole.PosUnitsCvtFactorColumn] = value; }
            }

            public int LenUnits
            {
                get { return (int)this[tableBPHole.LenUnitsColumn]; }
                set { this[tableBPHole.LenUnitsColumn] = value; }
            }

            public double LenUnitsCvtFactor
            {
                get { return (double)this[tableBPHole.LenUnitsCvtFactorColumn]; }
                set { this[tableBPHole.LenUnitsCvtFactorColumn] = value; }
            }

            public int DiaUnits
            {
                get { return (int)this[tableBPHole.DiaUnitsColumn]; }
                set { this[tableBPHole.DiaUnitsColumn] = value; }
            }

            public double DiaUnitsCvtFactor
            {
                get { return (double)this[tableBPHole.DiaUnitsCvtFactorColumn]; }
                set { this[tableBPHole.DiaUnitsCvtFactorColumn] = value; }
            }

            public double CollarX
            {
                get { return (double)this[tableBPHole.CollarXColumn]; }
                set { this[tableBPHole.CollarXColumn] = value; }
            }

            public double CollarY
            {
                get { return (double)this[tableBPHole.CollarYColumn]; }
                set { this[tableBPHole.CollarYColumn] = value; }
            }

            public double CollarZ
            {
                get { return (double)this[tableBPHole.CollarZColumn]; }
                set { this[tableBPHole.CollarZColumn] = value; }
            }

            public double ToeX
            {
                get { return (double)this[tableBPHole.ToeXColumn]; }
                set { this[tableBPHole.ToeXColumn] = value; }
            }

            public double ToeY
            {
                get { return (double)this[tableBPHole.ToeYColumn]; }
                set { this[tableBPHole.ToeYColumn] = value; }
            }

            public double ToeZ
            {
                get { return (double)this[tableBPHole.ToeZColumn]; }
                set { this[tableBPHole.ToeZColumn] = value; }
            }

            public double HoleBearing
            {
                get { return (double)this[tableBPHole.HoleBearingColumn]; }
                set { this[tableBPHole.HoleBearingColumn] = value; }
            }

            public double HoleDropAngle
            {
                get { return (double)this[tableBPHole.HoleDropAngleColumn]; }
                set { this[tableBPHole.HoleDropAngleColumn] = value; }
            }

            public double HoleLength
            {
                get { return (double)this[tableBPHole.HoleLengthColumn]; }
                set { this[tableBPHole.HoleLengthColumn] = value; }
            }

            public double HoleDiameter
            {
                get { return (double)this[tableBPHole.HoleDiameterColumn]; }
                set { this[tableBPHole.HoleDiameterColumn] = value; }
            }

            public BPHoleDeckRow[] GetBPHoleDeckRows()
            {
                return (BPHoleDeckRow[])GetChildRows(Table.ChildRelations["BPHole_BPHoleDeckLine"]);
            }
        }

        public partial class BPHoleDeckDataTable : TypedTableBase<BPHoleDeckRow>
        {
            private DataColumn columnHoleNumber;
            private DataColumn columnDeckNumber;
            private DataColumn columnDocumentType;
            private DataColumn columnDeckType;
            private DataColumn columnDeckExplosiveDensity;
            private DataColumn columnDeckZTimingZoneId;
            private DataColumn columnPackagedExplosiveDiameter;
            private DataColumn columnDeckLength;
            private DataColumn columnDeckIsFloating;
            private DataColumn columnDeckPrimerCount;

            public BPHoleDeckDataTable()
            {
                TableName = "BPHoleDeck";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleNumberColumn { get { return columnHoleNumber; } }
            public DataColumn DeckNumberColumn { get { return columnDeckNumber; } }
            public DataColumn DocumentTypeColumn { get { return columnDocumentType; } }
            public DataColumn DeckTypeColumn { get { return columnDeckType; } }
            public DataColumn DeckExplosiveDensityColumn { get { return columnDeckExplosiveDensity; } }
            public DataColumn DeckZTimingZoneIdColumn { get { return columnDeckZTimingZoneId; } }
            public DataColumn PackagedExplosiveDiameterColumn { get { return columnPackagedExplosiveDiameter; } }
            public DataColumn DeckLengthColumn { get { return columnDeckLength; } }
            public DataColumn DeckIsFloatingColumn { get { return columnDeckIsFloating; } }
            public DataColumn DeckPrimerCountColumn { get { return columnDeckPrimerCount; } }

            public BPHoleDeckRow this[int index] { get { return (BPHoleDeckRow)Rows[index]; } }

            public BPHoleDeckRow NewBPHoleDeckRow() { return (BPHoleDeckRow)NewRow(); }

            public override DataTable Clone()
            {
                BPHoleDeckDataTable cln = (BPHoleDeckDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new BPHoleDeckDataTable(); }

            internal void InitVars()
            {
                columnHoleNumber = Columns["HoleNumber"];
                columnDeckNumber = Columns["DeckNumber"];
                columnDocumentType = Columns["DocumentType"];
                columnDeckType = Columns["DeckType"];
                columnDeckExplosiveDensity = Columns["DeckExplosiveDensity"];
                columnDeckZTimingZoneId = Columns["DeckZTimingZoneId"];
                columnPackagedExplosiveDiameter = Columns["PackagedExplosiveDiameter"];
                columnDeckLength = Columns["DeckLength"];
                columnDeckIsFloating = Columns["DeckIsFloating"];
                columnDeckPrimerCount = Columns["DeckPrimerCount"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleNumber = new DataColumn("HoleNumber", typeof(int)));
                Columns.Add(columnDeckNumber = new DataColumn("DeckNumber", typeof(int)));
                Columns.Add(columnDocumentType = new DataColumn("DocumentType", typeof(int)));
                Columns.Add(columnDeckType = new DataColumn("DeckType", typeof(int)));
                Columns.Add(columnDeckExplosiveDensity = new DataColumn("DeckExplosiveDensity", typeof(double)));
                Columns.Add(columnDeckZTimingZoneId = new DataColumn("DeckZTimingZoneId", typeof(long)));
                Columns.Add(columnPackagedExplosiveDiameter = new DataColumn("PackagedExplosiveDiameter", typeof(double)));
                Columns.Add(columnDeckLength = new DataColumn("DeckLength", typeof(double)));
                Columns.Add(columnDeckIsFloating = new DataColumn("DeckIsFloating", typeof(bool)));
                Columns.Add(columnDeckPrimerCount = new DataColumn("DeckPrimerCount", typeof(int)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnHoleNumber, columnDeckNumber }, true));
                columnHoleNumber.AllowDBNull = false;
                columnDeckNumber.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BPHoleDeckRow(builder); }

            protected override Type GetRowType() { return typeof(BPHoleDeckRow); }
        }

        public partial class BPHoleDeckRow : DataRow
        {
            private BPHoleDeckDataTable tableBPHoleDeck;

            internal BPHoleDeckRow(DataRowBuilder rb) : base(rb)
            {
                tableBPHoleDeck = (BPHoleDeckDataTable)Table;
            }

            public int HoleNumber
            {
                get { return (int)this[tableBPHoleDeck.HoleNumberColumn]; }
                set { this[tableBPHoleDeck.HoleNumberColumn] = value; }
            }

            public int DeckNumber
            {
                get { return (int)this[tableBPHoleDeck.DeckNumberColumn]; }
                set { this[tableBPHoleDeck.DeckNumberColumn] = value; }
            }

            public int DocumentType
            {
                get { return (int)this[tableBPHoleDeck.DocumentTypeColumn]; }
                set { this[tableBPHoleDeck.DocumentTypeColumn] = value; }
            }

            public int DeckType
            {
                get { return (int)this[tableBPHoleDeck.DeckTypeColumn]; }
                set { this[tableBPHoleDeck.DeckTypeColumn] = value; }
            }

            public double DeckExplosiveDensity
            {
                get { return (double)this[tableBPHoleDeck.DeckExplosiveDensityColumn]; }
                set { this[tableBPHoleDeck.DeckExplosiveDensityColumn] = value; }
            }

            public long DeckZTimingZoneId
            {
                get { return (long)this[tableBPHoleDeck.DeckZTimingZoneIdColumn]; }
                set { this[tableBPHoleDeck.DeckZTimingZoneIdColumn] = value; }
            }

            public double PackagedExplosiveDiameter
            {
                get { return (double)this[tableBPHoleDeck.PackagedExplosiveDiameterColumn]; }
                set { this[tableBPHoleDeck.PackagedExplosiveDiameterColumn] = value; }
            }

            public double DeckLength
            {
                get { return (double)this[tableBPHoleDeck.DeckLengthColumn]; }
                set { this[tableBPHoleDeck.DeckLengthColumn] = value; }
            }

            public bool DeckIsFloating
            {
                get { return (bool)this[tableBPHoleDeck.DeckIsFloatingColumn]; }
                set { this[tableBPHoleDeck.DeckIsFloatingColumn] = value; }
            }

            public int DeckPrimerCount
            {
                get { return (int)this[tableBPHoleDeck.DeckPrimerCountColumn]; }
                set { this[tableBPHoleDeck.DeckPrimerCountColumn] = value; }
            }

            public BPHoleDeckPrimerRow[] GetBPHoleDeckPrimerRows()
            {
                return (BPHoleDeckPrimerRow[])GetChildRows(Table.ChildRelations["BPHoleDeckLine_BPHoleDeckPrimerLine"]);
            }
        }

        public partial class BPHoleDeckPrimerDataTable : TypedTableBase<BPHoleDeckPrimerRow>
        {
            private DataColumn columnHoleNumber;
            private DataColumn columnDeckNumber;
            private DataColumn columnPrimerPosition;
            private DataColumn columnElectronicFiringOffset;
            private DataColumn columnProductRangeId;
            private DataColumn columnProductTypeId;
            private DataColumn columnProductId;

            public BPHoleDeckPrimerDataTable()
            {
                TableName = "BPHoleDeckPrimer";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleNumberColumn { get { return columnHoleNumber; } }
            public DataColumn DeckNumberColumn { get { return columnDeckNumber; } }
            public DataColumn PrimerPositionColumn { get { return columnPrimerPosition; } }
            public DataColumn ElectronicFiringOffsetColumn { get { return columnElectronicFiringOffset; } }
            public DataColumn ProductRangeIdColumn { get { return columnProductRangeId; } }
            public DataColumn ProductTypeIdColumn { get { return columnProductTypeId; } }
            public DataColumn ProductIdColumn { get { return columnProductId; } }

            public BPHoleDeckPrimerRow this[int index] { get { return (BPHoleDeckPrimerRow)Rows[index]; } }

            public BPHoleDeckPrimerRow NewBPHoleDeckPrimerRow() { return (BPHoleDeckPrimerRow)NewRow(); }

            public override DataTable Clone()
            {
                BPHoleDeckPrimerDataTable cln = (BPHoleDeckPrimerDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new BPHoleDeckPrimerDataTable(); }

            internal void InitVars()
            {
                columnHoleNumber = Columns["HoleNumber"];
                columnDeckNumber = Columns["DeckNumber"];
                columnPrimerPosition = Columns["PrimerPosition"];
                columnElectronicFiringOffset = Columns["ElectronicFiringOffset"];
                columnProductRangeId = Columns["ProductRangeId"];
                columnProductTypeId = Columns["ProductTypeId"];
                columnProductId = Columns["ProductId"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleNumber = new DataColumn("HoleNumber", typeof(int)));
                Columns.Add(columnDeckNumber = new DataColumn("DeckNumber", typeof(int)));
                Columns.Add(columnPrimerPosition = new DataColumn("PrimerPosition", typeof(double)));
                Columns.Add(columnElectronicFiringOffset = new DataColumn("ElectronicFiringOffset", typeof(int)));
                Columns.Add(columnProductRangeId = new DataColumn("ProductRangeId", typeof(string)));
                Columns.Add(columnProductTypeId = new DataColumn("ProductTypeId", typeof(string)));
                Columns.Add(columnProductId = new DataColumn("ProductId", typeof(string)));
                columnHoleNumber.AllowDBNull = false;
                columnDeckNumber.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BPHoleDeckPrimerRow(builder); }

            protected override Type GetRowType() { return typeof(BPHoleDeckPrimerRow); }
        }

        public partial class BPHoleDeckPrimerRow : DataRow
        {
            private BPHoleDeckPrimerDataTable tableBPHoleDeckPrimer;

            internal BPHoleDeckPrimerRow(DataRowBuilder rb) : base(rb)
            {
                tableBPHoleDeckPrimer = (BPHoleDeckPrimerDataTable)Table;
            }

            public int HoleNumber
            {
                get { return (int)this[tableBPHoleDeckPrimer.HoleNumberColumn]; }
                set { this[tableBPHoleDeckPrimer.HoleNumberColumn] = value; }
            }

            public int DeckNumber
            {
                get { return (int)this[tableBPHoleDeckPrimer.DeckNumberColumn]; }
                set { this[tableBPHoleDeckPrimer.DeckNumberColumn] = value; }
            }

            public double PrimerPosition
            {
                get { return (double)this[tableBPHoleDeckPrimer.PrimerPositionColumn]; }
                set { this[tableBPHoleDeckPrimer.PrimerPositionColumn] = value; }
            }

            public int ElectronicFiringOffset
            {
                get { return (int)this[tableBPHoleDeckPrimer.ElectronicFiringOffsetColumn]; }
                set { this[tableBPHoleDeckPrimer.ElectronicFiringOffsetColumn] = value; }
            }

            public string ProductRangeId
            {
                get { return (string)this[tableBPHoleDeckPrimer.ProductRangeIdColumn]; }
                set { this[tableBPHoleDeckPrimer.ProductRangeIdColumn] = value; }
            }

            public string ProductTypeId
            {
                get { return (string)this[tableBPHoleDeckPrimer.ProductTypeIdColumn]; }
                set { this[tableBPHoleDeckPrimer.ProductTypeIdColumn] = value; }
            }

            public string ProductId
            {
                get { return (string)this[tableBPHoleDeckPrimer.ProductIdColumn]; }
                set { this[tableBPHoleDeckPrimer.ProductIdColumn] = value; }
            }
        }

        public partial class HoleAngleRangeDataTable : TypedTableBase<HoleAngleRangeRow>
        {
            private DataColumn columnRangeStart;
            private DataColumn columnRangeEnd;
            private DataColumn columnIconType;
            private DataColumn columnHoleColour;

            public HoleAngleRangeDataTable()
            {
                TableName = "HoleAngleRange";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn RangeStartColumn { get { return columnRangeStart; } }
            public DataColumn RangeEndColumn { get { return columnRangeEnd; } }
            public DataColumn IconTypeColumn { get { return columnIconType; } }
            public DataColumn HoleColourColumn { get { return columnHoleColour; } }

            public HoleAngleRangeRow this[int index] { get { return (HoleAngleRangeRow)Rows[index]; } }

            public HoleAngleRangeRow NewHoleAngleRangeRow() { return (HoleAngleRangeRow)NewRow(); }

            public override DataTable Clone()
            {
                HoleAngleRangeDataTable cln = (HoleAngleRangeDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new HoleAngleRangeDataTable(); }

            internal void InitVars()
            {
                columnRangeStart = Columns["RangeStart"];
                columnRangeEnd = Columns["RangeEnd"];
                columnIconType = Columns["IconType"];
                columnHoleColour = Columns["HoleColour"];
            }

            private void InitClass()
            {
                Columns.Add(columnRangeStart = new DataColumn("RangeStart", typeof(double)));
                Columns.Add(columnRangeEnd = new DataColumn("RangeEnd", typeof(double)));
                Columns.Add(columnIconType = new DataColumn("IconType", typeof(int)));
                Columns.Add(columnHoleColour = new DataColumn("HoleColour", typeof(System.Drawing.Color)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HoleAngleRangeRow(builder); }

            protected override Type GetRowType() { return typeof(HoleAngleRangeRow); }
        }

        public partial class HoleAngleRangeRow : DataRow
        {
            private HoleAngleRangeDataTable tableHoleAngleRange;

            internal HoleAngleRangeRow(DataRowBuilder rb) : base(rb)
            {
                tableHoleAngleRange = (HoleAngleRangeDataTable)Table;
            }

            public double RangeStart
            {
                get { return (double)this[tableHoleAngleRange.RangeStartColumn]; }
                set { this[tableHoleAngleRange.RangeStartColumn] = value; }
            }

            public double RangeEnd
            {
                get { return (double)this[tableHoleAngleRange.RangeEndColumn]; }
                set { this[tableHoleAngleRange.RangeEndColumn] = value; }
            }

            public int IconType
            {
                get { return (int)this[tableHoleAngleRange.IconTypeColumn]; }
                set { this[tableHoleAngleRange.IconTypeColumn] = value; }
            }

            public System.Drawing.Color HoleColour
            {
                get { return (System.Drawing.Color)this[tableHoleAngleRange.HoleColourColumn]; }
                set { this[tableHoleAngleRange.HoleColourColumn] = value; }
            }
        }
    }
}
