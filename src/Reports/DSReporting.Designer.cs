// Typed DataSet DSReporting: the classes for the schema DSReporting.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Reports
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSReporting : DataSet
    {
        private ReportHeaderDataTable tableReportHeader;

        public DSReporting()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public ReportHeaderDataTable ReportHeader
        {
            get { return tableReportHeader; }
        }

        public override DataSet Clone()
        {
            DSReporting cln = (DSReporting)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableReportHeader = (ReportHeaderDataTable)Tables["ReportHeader"];
            if (tableReportHeader != null)
                tableReportHeader.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSReporting";
            Namespace = "http://tempuri.org/DSReporting.xsd";
            tableReportHeader = new ReportHeaderDataTable();
            Tables.Add(tableReportHeader);
        }

        public partial class ReportHeaderDataTable : TypedTableBase<ReportHeaderRow>
        {
            private DataColumn columnShowLogo;
            private DataColumn columnLogo;
            private DataColumn columnHeader1;
            private DataColumn columnHeader2;
            private DataColumn columnHeader3;
            private DataColumn columnHeader4;
            private DataColumn columnHeader5;
            private DataColumn columnDetail1;
            private DataColumn columnDetail2;
            private DataColumn columnDetail3;
            private DataColumn columnDetail4;
            private DataColumn columnDetail5;
            private DataColumn columnDistanceUnit;
            private DataColumn columnFileName;

            public ReportHeaderDataTable()
            {
                TableName = "ReportHeader";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn ShowLogoColumn { get { return columnShowLogo; } }
            public DataColumn LogoColumn { get { return columnLogo; } }
            public DataColumn Header1Column { get { return columnHeader1; } }
            public DataColumn Header2Column { get { return columnHeader2; } }
            public DataColumn Header3Column { get { return columnHeader3; } }
            public DataColumn Header4Column { get { return columnHeader4; } }
            public DataColumn Header5Column { get { return columnHeader5; } }
            public DataColumn Detail1Column { get { return columnDetail1; } }
            public DataColumn Detail2Column { get { return columnDetail2; } }
            public DataColumn Detail3Column { get { return columnDetail3; } }
            public DataColumn Detail4Column { get { return columnDetail4; } }
            public DataColumn Detail5Column { get { return columnDetail5; } }
            public DataColumn DistanceUnitColumn { get { return columnDistanceUnit; } }
            public DataColumn FileNameColumn { get { return columnFileName; } }

            public ReportHeaderRow this[int index] { get { return (ReportHeaderRow)Rows[index]; } }

            public ReportHeaderRow NewReportHeaderRow() { return (ReportHeaderRow)NewRow(); }

            public override DataTable Clone()
            {
                ReportHeaderDataTable cln = (ReportHeaderDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ReportHeaderDataTable(); }

            internal void InitVars()
            {
                columnShowLogo = Columns["ShowLogo"];
                columnLogo = Columns["Logo"];
                columnHeader1 = Columns["Header1"];
                columnHeader2 = Columns["Header2"];
                columnHeader3 = Columns["Header3"];
                columnHeader4 = Columns["Header4"];
                columnHeader5 = Columns["Header5"];
                columnDetail1 = Columns["Detail1"];
                columnDetail2 = Columns["Detail2"];
                columnDetail3 = Columns["Detail3"];
                columnDetail4 = Columns["Detail4"];
                columnDetail5 = Columns["Detail5"];
                columnDistanceUnit = Columns["DistanceUnit"];
                columnFileName = Columns["FileName"];
            }

            private void InitClass()
            {
                Columns.Add(columnShowLogo = new DataColumn("ShowLogo", typeof(bool)));
                Columns.Add(columnLogo = new DataColumn("Logo", typeof(byte[])));
                Columns.Add(columnHeader1 = new DataColumn("Header1", typeof(string)));
                Columns.Add(columnHeader2 = new DataColumn("Header2", typeof(string)));
                Columns.Add(columnHeader3 = new DataColumn("Header3", typeof(string)));
                Columns.Add(columnHeader4 = new DataColumn("Header4", typeof(string)));
                Columns.Add(columnHeader5 = new DataColumn("Header5", typeof(string)));
                Columns.Add(columnDetail1 = new DataColumn("Detail1", typeof(string)));
                Columns.Add(columnDetail2 = new DataColumn("Detail2", typeof(string)));
                Columns.Add(columnDetail3 = new DataColumn("Detail3", typeof(string)));
                Columns.Add(columnDetail4 = new DataColumn("Detail4", typeof(string)));
                Columns.Add(columnDetail5 = new DataColumn("Detail5", typeof(string)));
                Columns.Add(columnDistanceUnit = new DataColumn("DistanceUnit", typeof(string)));
                Columns.Add(columnFileName = new DataColumn("FileName", typeof(string)));
                columnShowLogo.DefaultValue = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportHeaderRow(builder); }

            protected override Type GetRowType() { return typeof(ReportHeaderRow); }
        }

        public partial class ReportHeaderRow : DataRow
        {
            private ReportHeaderDataTable tableReportHeader;

            internal ReportHeaderRow(DataRowBuilder rb) : base(rb)
            {
                tableReportHeader = (ReportHeaderDataTable)Table;
            }

            public bool ShowLogo
            {
                get { return (bool)this[tableReportHeader.ShowLogoColumn]; }
                set { this[tableReportHeader.ShowLogoColumn] = value; }
            }

            public byte[] Logo
            {
                get { return (byte[])this[tableReportHeader.LogoColumn]; }
                set { this[tableReportHeader.LogoColumn] = value; }
            }

            public string Header1
            {
                get { return (string)this[tableReportHeader.Header1Column]; }
                set { this[tableReportHeader.Header1Column] = value; }
            }

            public string Header2
            {
                get { return (string)this[tableReportHeader.Header2Column]; }
                set { this[tableReportHeader.Header2Column] = value; }
            }

            public string Header3
            {
                get { return (string)this[tableReportHeader.Header3Column]; }
                set { this[tableReportHeader.Header3Column] = value; }
            }

            public string Header4
            {
                get { return (string)this[tableReportHeader.Header4Column]; }
                set { this[tableReportHeader.Header4Column] = value; }
            }

            public string Header5
            {
                get { return (string)this[tableReportHeader.Header5Column]; }
                set { this[tableReportHeader.Header5Column] = value; }
            }

            public string Detail1
            {
                get { return (string)this[tableReportHeader.Detail1Column]; }
                set { this[tableReportHeader.Detail1Column] = value; }
            }

            public string Detail2
            {
                get { return (string)this[tableReportHeader.Detail2Column]; }
                set { this[tableReportHeader.Detail2Column] = value; }
            }

            public string Detail3
            {
                get { return (string)this[tableReportHeader.Detail3Column]; }
                set { this[tableReportHeader.Detail3Column] = value; }
            }

            public string Detail4
            {
                get { return (string)this[tableReportHeader.Detail4Column]; }
                set { this[tableReportHeader.Detail4Column] = value; }
            }

            public string Detail5
            {
                get { return (string)this[tableReportHeader.Detail5Column]; }
                set { this[tableReportHeader.Detail5Column] = value; }
            }

            public string DistanceUnit
            {
                get { return (string)this[tableReportHeader.DistanceUnitColumn]; }
                set { this[tableReportHeader.DistanceUnitColumn] = value; }
            }

            public string FileName
            {
                get { return (string)this[tableReportHeader.FileNameColumn]; }
                set { this[tableReportHeader.FileNameColumn] = value; }
            }
        }
    }
}
