// Typed DataSet DSReportHookups: the classes for the schema DSReportHookups.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Reports
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSReportHookups : DataSet
    {
        private HookupsDataTable tableHookups;
        private SequenceDataTable tableSequence;
        private HolesNotHookedupDataTable tableHolesNotHookedup;

        public DSReportHookups()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public HookupsDataTable Hookups
        {
            get { return tableHookups; }
        }

        [System.ComponentModel.Browsable(false)]
        public SequenceDataTable Sequence
        {
            get { return tableSequence; }
        }

        [System.ComponentModel.Browsable(false)]
        public HolesNotHookedupDataTable HolesNotHookedup
        {
            get { return tableHolesNotHookedup; }
        }

        public override DataSet Clone()
        {
            DSReportHookups cln = (DSReportHookups)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableHookups = (HookupsDataTable)Tables["Hookups"];
            if (tableHookups != null)
                tableHookups.InitVars();
            tableSequence = (SequenceDataTable)Tables["Sequence"];
            if (tableSequence != null)
                tableSequence.InitVars();
            tableHolesNotHookedup = (HolesNotHookedupDataTable)Tables["HolesNotHookedup"];
            if (tableHolesNotHookedup != null)
                tableHolesNotHookedup.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSReportHookups";
            Namespace = "http://tempuri.org/DSReportHookups.xsd";
            tableHookups = new HookupsDataTable();
            Tables.Add(tableHookups);
            tableSequence = new SequenceDataTable();
            Tables.Add(tableSequence);
            tableHolesNotHookedup = new HolesNotHookedupDataTable();
            Tables.Add(tableHolesNotHookedup);
        }

        public partial class HookupsDataTable : TypedTableBase<HookupsRow>
        {
            private DataColumn columnHookupNumber;
            private DataColumn columnPrefix;
            private DataColumn columnHookupName;
            private DataColumn columnDownlineLength;
            private DataColumn columnSurfaceLength;

            public HookupsDataTable()
            {
                TableName = "Hookups";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HookupNumberColumn { get { return columnHookupNumber; } }
            public DataColumn PrefixColumn { get { return columnPrefix; } }
            public DataColumn HookupNameColumn { get { return columnHookupName; } }
            public DataColumn DownlineLengthColumn { get { return columnDownlineLength; } }
            public DataColumn SurfaceLengthColumn { get { return columnSurfaceLength; } }

            public HookupsRow this[int index] { get { return (HookupsRow)Rows[index]; } }

            public HookupsRow NewHookupsRow() { return (HookupsRow)NewRow(); }

            public override DataTable Clone()
            {
                HookupsDataTable cln = (HookupsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new HookupsDataTable(); }

            internal void InitVars()
            {
                columnHookupNumber = Columns["HookupNumber"];
                columnPrefix = Columns["Prefix"];
                columnHookupName = Columns["HookupName"];
                columnDownlineLength = Columns["DownlineLength"];
                columnSurfaceLength = Columns["SurfaceLength"];
            }

            private void InitClass()
            {
                Columns.Add(columnHookupNumber = new DataColumn("HookupNumber", typeof(int)));
                Columns.Add(columnPrefix = new DataColumn("Prefix", typeof(string)));
                Columns.Add(columnHookupName = new DataColumn("HookupName", typeof(string)));
                Columns.Add(columnDownlineLength = new DataColumn("DownlineLength", typeof(double)));
                Columns.Add(columnSurfaceLength = new DataColumn("SurfaceLength", typeof(double)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HookupsRow(builder); }

            protected override Type GetRowType() { return typeof(HookupsRow); }
        }

        public partial class HookupsRow : DataRow
        {
            private HookupsDataTable tableHookups;

            internal HookupsRow(DataRowBuilder rb) : base(rb)
            {
                tableHookups = (HookupsDataTable)Table;
            }

            public int HookupNumber
            {
                get { return (int)this[tableHookups.HookupNumberColumn]; }
                set { this[tableHookups.HookupNumberColumn] = value; }
            }

            public string Prefix
            {
                get { return (string)this[tableHookups.PrefixColumn]; }
                set { this[tableHookups.PrefixColumn] = value; }
            }

            public string HookupName
            {
                get { return (string)this[tableHookups.HookupNameColumn]; }
                set { this[tableHookups.HookupNameColumn] = value; }
            }

            public double DownlineLength
            {
                get { return (double)this[tableHookups.DownlineLengthColumn]; }
                set { this[tableHookups.DownlineLengthColumn] = value; }
            }

            public double SurfaceLength
            {
                get { return (double)this[tableHookups.SurfaceLengthColumn]; }
                set { this[tableHookups.SurfaceLengthColumn] = value; }
            }
        }

        public partial class SequenceDataTable : TypedTableBase<SequenceRow>
        {
            private DataColumn columnHoleId;
            private DataColumn columnHoleIdForDisplay;
            private DataColumn columnHookupNumber;
            private DataColumn columnHookupName;
            private DataColumn columnSequenceNumber;
            private DataColumn columnDelay;
            private DataColumn columnCollarPoint;
            private DataColumn columnCollarX;
            private DataColumn columnCollarY;
            private DataColumn columnCollarZ;
            private DataColumn columnToePoint;
            private DataColumn columnToeX;
            private DataColumn columnToeY;
            private DataColumn columnToeZ;
            private DataColumn columnRowName;
            private DataColumn columnRowNumber;
            private DataColumn columnPrefix;
            private DataColumn columnDownlineLength;
            private DataColumn columnSurfaceLength;
            private DataColumn columnRowShade;

            public SequenceDataTable()
            {
                TableName = "Sequence";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleIdColumn { get { return columnHoleId; } }
            public DataColumn HoleIdForDisplayColumn { get { return columnHoleIdForDisplay; } }
            public DataColumn HookupNumberColumn { get { return columnHookupNumber; } }
            public DataColumn HookupNameColumn { get { return columnHookupName; } }
            public DataColumn SequenceNumberColumn { get { return columnSequenceNumber; } }
            public DataColumn DelayColumn { get { return columnDelay; } }
            public DataColumn CollarPointColumn { get { return columnCollarPoint; } }
            public DataColumn CollarXColumn { get { return columnCollarX; } }
            public DataColumn CollarYColumn { get { return columnCollarY; } }
            public DataColumn CollarZColumn { get { return columnCollarZ; } }
            public DataColumn ToePointColumn { get { return columnToePoint; } }
            public DataColumn ToeXColumn { get { return columnToeX; } }
            public DataColumn ToeYColumn { get { return columnToeY; } }
            public DataColumn ToeZColumn { get { return columnToeZ; } }
            public DataColumn RowNameColumn { get { return columnRowName; } }
            public DataColumn RowNumberColumn { get { return columnRowNumber; } }
            public DataColumn PrefixColumn { get { return columnPrefix; } }
            public DataColumn DownlineLengthColumn { get { return columnDownlineLength; } }
            public DataColumn SurfaceLengthColumn { get { return columnSurfaceLength; } }
            public DataColumn RowShadeColumn { get { return columnRowShade; } }

            public SequenceRow this[int index] { get { return (SequenceRow)Rows[index]; } }

            public SequenceRow NewSequenceRow() { return (SequenceRow)NewRow(); }

            public override DataTable Clone()
            {
                SequenceDataTable cln = (SequenceDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new SequenceDataTable(); }

            internal void InitVars()
            {
                columnHoleId = Columns["HoleId"];
                columnHoleIdForDisplay = Columns["HoleIdForDisplay"];
                columnHookupNumber = Columns["HookupNumber"];
                columnHookupName = Columns["HookupName"];
                columnSequenceNumber = Columns["SequenceNumber"];
                columnDelay = Columns["Delay"];
                columnCollarPoint = Columns["CollarPoint"];
                columnCollarX = Columns["CollarX"];
                columnCollarY = Columns["CollarY"];
                columnCollarZ = Columns["CollarZ"];
                columnToePoint = Columns["ToePoint"];
                columnToeX = Columns["ToeX"];
                columnToeY = Columns["ToeY"];
                columnToeZ = Columns["ToeZ"];
                columnRowName = Columns["RowName"];
                columnRowNumber = Columns["RowNumber"];
                columnPrefix = Columns["Prefix"];
                columnDownlineLength = Columns["DownlineLength"];
                columnSurfaceLength = Columns["SurfaceLength"];
                columnRowShade = Columns["RowShade"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleId = new DataColumn("HoleId", typeof(string)));
                Columns.Add(columnHoleIdForDisplay = new DataColumn("HoleIdForDisplay", typeof(string)));
                Columns.Add(columnHookupNumber = new DataColumn("HookupNumber", typeof(int)));
                Columns.Add(columnHookupName = new DataColumn("HookupName", typeof(string)));
                Columns.Add(columnSequenceNumber = new DataColumn("SequenceNumber", typeof(int)));
                Columns.Add(columnDelay = new DataColumn("Delay", typeof(string)));
                Columns.Add(columnCollarPoint = new DataColumn("CollarPoint", typeof(string)));
                Columns.Add(columnCollarX = new DataColumn("CollarX", typeof(double)));
                Columns.Add(columnCollarY = new DataColumn("CollarY", typeof(double)));
                Columns.Add(columnCollarZ = new DataColumn("CollarZ", typeof(double)));
                Columns.Add(columnToePoint = new DataColumn("ToePoint", typeof(string)));
                Columns.Add(columnToeX = new DataColumn("ToeX", typeof(double)));
                Columns.Add(columnToeY = new DataColumn("ToeY", typeof(double)));
                Columns.Add(columnToeZ = new DataColumn("ToeZ", typeof(double)));
                Columns.Add(columnRowName = new DataColumn("RowName", typeof(string)));
                Columns.Add(columnRowNumber = new DataColumn("RowNumber", typeof(string)));
                Columns.Add(columnPrefix = new DataColumn("Prefix", typeof(string)));
                Columns.Add(columnDownlineLength = new DataColumn("DownlineLength", typeof(double)));
                Columns.Add(columnSurfaceLength = new DataColumn("SurfaceLength", typeof(double)));
                Columns.Add(columnRowShade = new DataColumn("RowShade", typeof(bool)));
                columnRowShade.DefaultValue = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SequenceRow(builder); }

            protected override Type GetRowType() { return typeof(SequenceRow); }
        }

        public partial class SequenceRow : DataRow
        {
            private SequenceDataTable tableSequence;

            internal SequenceRow(DataRowBuilder rb) : base(rb)
            {
                tableSequence = (SequenceDataTable)Table;
            }

            public string HoleId
            {
                get { return (string)this[tableSequence.HoleIdColumn]; }
                set { this[tableSequence.HoleIdColumn] = value; }
            }

            public string HoleIdForDisplay
            {
                get { return (string)this[tableSequence.HoleIdForDisplayColumn]; }
                set { this[tableSequence.HoleIdForDisplayColumn] = value; }
            }

            public int HookupNumber
            {
                get { return (int)this[tableSequence.HookupNumberColumn]; }
                set { this[tableSequence.HookupNumberColumn] = value; }
            }

            public string HookupName
            {
                get { return (string)this[tableSequence.HookupNameColumn]; }
                set { this[tableSequence.HookupNameColumn] = value; }
            }

            public int SequenceNumber
            {
                get { return (int)this[tableSequence.SequenceNumberColumn]; }
                set { this[tableSequence.SequenceNumberColumn] = value; }
            }

            public string Delay
            {
                get { return (string)this[tableSequence.DelayColumn]; }
                set { this[tableSequence.DelayColumn] = value; }
            }

            public string CollarPoint
            {
                get { return (string)this[tableSequence.CollarPointColumn]; }
                set { this[tableSequence.CollarPointColumn] = value; }
            }

            public double CollarX
            {
                get { return (double)this[tableSequence.CollarXColumn]; }
                set { this[tableSequence.CollarXColumn] = value; }
            }

            public double CollarY
            {
                get { return (double)this[tableSequence.CollarYColumn]; }
                set { this[tableSequence.CollarYColumn] = value; }
            }

            public double CollarZ
            {
                get { return (double)this[tableSequence.CollarZColumn]; }
                set { this[tableSequence.CollarZColumn] = value; }
            }

            public string ToePoint
            {
                get { return (string)this[tableSequence.ToePointColumn]; }
                set { this[tableSequence.ToePointColumn] = value; }
            }

            public double ToeX
            {
                get { return (double)this[tableSequence.ToeXColumn]; }
                set { this[tableSequence.ToeXColumn] = value; }
            }

            public double ToeY
            {
                get { return (double)this[tableSequence.ToeYColumn]; }
                set { this[tableSequence.ToeYColumn] = value; }
            }

            public double ToeZ
            {
                get { return (double)this[tableSequence.ToeZColumn]; }
                set { this[tableSequence.ToeZColumn] = value; }
            }

            public string RowName
            {
                get { return (string)this[tableSequence.RowNameColumn]; }
                set { this[tableSequence.RowNameColumn] = value; }
            }

            public string RowNumber
            {
                get { return (string)this[tableSequence.RowNumberColumn]; }
                set { this[tableSequence.RowNumberColumn] = value; }
            }

            public string Prefix
            {
                get { return (string)this[tableSequence.PrefixColumn]; }
                set { this[tableSequence.PrefixColumn] = value; }
            }

            public double DownlineLength
            {
                get { return (double)this[tableSequence.DownlineLengthColumn]; }
                set { this[tableSequence.DownlineLengthColumn] = value; }
            }

            public double SurfaceLength
            {
                get { return (double)this[tableSequence.SurfaceLengthColumn]; }
                set { this[tableSequence.SurfaceLengthColumn] = value; }
            }

            public bool RowShade
            {
                get { return (bool)this[tableSequence.RowShadeColumn]; }
                set { this[tableSequence.RowShadeColumn] = value; }
            }
        }

        public partial class HolesNotHookedupDataTable : TypedTableBase<HolesNotHookedupRow>
        {
            private DataColumn columnHoleId;
            private DataColumn columnDelay;
            private DataColumn columnCollarPoint;
            private DataColumn columnCollarX;
            private DataColumn columnCollarY;
            private DataColumn columnCollarZ;
            private DataColumn columnToePoint;
            private DataColumn columnToeX;
            private DataColumn columnToeY;
            private DataColumn columnToeZ;
            private DataColumn columnRowName;
            private DataColumn columnRowNumber;

            public HolesNotHookedupDataTable()
            {
                TableName = "HolesNotHookedup";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn HoleIdColumn { get { return columnHoleId; } }
            public DataColumn DelayColumn { get { return columnDelay; } }
            public DataColumn CollarPointColumn { get { return columnCollarPoint; } }
            public DataColumn CollarXColumn { get { return columnCollarX; } }
            public DataColumn CollarYColumn { get { return columnCollarY; } }
            public DataColumn CollarZColumn { get { return columnCollarZ; } }
            public DataColumn ToePointColumn { get { return columnToePoint; } }
            public DataColumn ToeXColumn { get { return columnToeX; } }
            public DataColumn ToeYColumn { get { return columnToeY; } }
            public DataColumn ToeZColumn { get { return columnToeZ; } }
            public DataColumn RowNameColumn { get { return columnRowName; } }
            public DataColumn RowNumberColumn { get { return columnRowNumber; } }

            public HolesNotHookedupRow this[int index] { get { return (HolesNotHookedupRow)Rows[index]; } }

            public HolesNotHookedupRow NewHolesNotHookedupRow() { return (HolesNotHookedupRow)NewRow(); }

            public override DataTable Clone()
            {
                HolesNotHookedupDataTable cln = (HolesNotHookedupDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new HolesNotHookedupDataTable(); }

            internal void InitVars()
            {
                columnHoleId = Columns["HoleId"];
                columnDelay = Columns["Delay"];
                columnCollarPoint = Columns["CollarPoint"];
                columnCollarX = Columns["CollarX"];
                columnCollarY = Columns["CollarY"];
                columnCollarZ = Columns["CollarZ"];
                columnToePoint = Columns["ToePoint"];
                columnToeX = Columns["ToeX"];
                columnToeY = Columns["ToeY"];
                columnToeZ = Columns["ToeZ"];
                columnRowName = Columns["RowName"];
                columnRowNumber = Columns["RowNumber"];
            }

            private void InitClass()
            {
                Columns.Add(columnHoleId = new DataColumn("HoleId", typeof(string)));
                Columns.Add(columnDelay = new DataColumn("Delay", typeof(string)));
                Columns.Add(columnCollarPoint = new DataColumn("CollarPoint", typeof(string)));
                Columns.Add(columnCollarX = new DataColumn("CollarX", typeof(double)));
                Columns.Add(columnCollarY = new DataColumn("CollarY", typeof(double)));
                Columns.Add(columnCollarZ = new DataColumn("CollarZ", typeof(double)));
                Columns.Add(columnToePoint = new DataColumn("ToePoint", typeof(string)));
                Columns.Add(columnToeX = new DataColumn("ToeX", typeof(double)));
                Columns.Add(columnToeY = new DataColumn("ToeY", typeof(double)));
                Columns.Add(columnToeZ = new DataColumn("ToeZ", typeof(double)));
                Columns.Add(columnRowName = new DataColumn("RowName", typeof(string)));
                Columns.Add(columnRowNumber = new DataColumn("RowNumber", typeof(string)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HolesNotHookedupRow(builder); }

            protected override Type GetRowType() { return typeof(HolesNotHookedupRow); }
        }

        public partial class HolesNotHookedupRow : DataRow
        {
            private HolesNotHookedupDataTable tableHolesNotHookedup;

            internal HolesNotHookedupRow(DataRowBuilder rb) : base(rb)
            {
                tableHolesNotHookedup = (HolesNotHookedupDataTable)Table;
            }

            public string HoleId
            {
                get { return (string)this[tableHolesNotHookedup.HoleIdColumn]; }
                set { this[tableHolesNotHookedup.HoleIdColumn] = value; }
            }

            public string Delay
            {
                get { return (string)this[tableHolesNotHookedup.DelayColumn]; }
                set { this[tableHolesNotHookedup.DelayColumn] = value; }
            }

            public string CollarPoint
            {
                get { return (string)this[tableHolesNotHookedup.CollarPointColumn]; }
                set { this[tableHolesNotHookedup.CollarPointColumn] = value; }
            }

            public double CollarX
            {
                get { return (double)this[tableHolesNotHookedup.CollarXColumn]; }
                set { this[tableHolesNotHookedup.CollarXColumn] = value; }
            }

            public double CollarY
            {
                get { return (double)this[tableHolesNotHookedup.CollarYColumn]; }
                set { this[tableHolesNotHookedup.CollarYColumn] = value; }
            }

            public double CollarZ
            {
                get { return (double)this[tableHolesNotHookedup.CollarZColumn]; }
                set { this[tableHolesNotHookedup.CollarZColumn] = value; }
            }

            public string ToePoint
            {
                get { return (string)this[tableHolesNotHookedup.ToePointColumn]; }
                set { this[tableHolesNotHookedup.ToePointColumn] = value; }
            }

            public double ToeX
            {
                get { return (double)this[tableHolesNotHookedup.ToeXColumn]; }
                set { this[tableHolesNotHookedup.ToeXColumn] = value; }
            }

            public double ToeY
            {
                get { return (double)this[tableHolesNotHookedup.ToeYColumn]; }
                set { this[tableHolesNotHookedup.ToeYColumn] = value; }
            }

            public double ToeZ
            {
                get { return (double)this[tableHolesNotHookedup.ToeZColumn]; }
                set { this[tableHolesNotHookedup.ToeZColumn] = value; }
            }

            public string RowName
            {
                get { return (string)this[tableHolesNotHookedup.RowNameColumn]; }
                set { this[tableHolesNotHookedup.RowNameColumn] = value; }
            }

            public string RowNumber
            {
                get { return (string)this[tableHolesNotHookedup.RowNumberColumn]; }
                set { this[tableHolesNotHookedup.RowNumberColumn] = value; }
            }
        }
    }
}
