// Typed DataSet DSTimingObjects: the classes for the schema DSTimingObjects.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSTimingObjects : DataSet
    {
        private TimingObjectDataTable tableTimingObject;
        private XYZZoneDataTable tableXYZZone;

        public DSTimingObjects()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public TimingObjectDataTable TimingObject
        {
            get { return tableTimingObject; }
        }

        [System.ComponentModel.Browsable(false)]
        public XYZZoneDataTable XYZZone
        {
            get { return tableXYZZone; }
        }

        public override DataSet Clone()
        {
            DSTimingObjects cln = (DSTimingObjects)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableTimingObject = (TimingObjectDataTable)Tables["TimingObject"];
            if (tableTimingObject != null)
                tableTimingObject.InitVars();
            tableXYZZone = (XYZZoneDataTable)Tables["XYZZone"];
            if (tableXYZZone != null)
                tableXYZZone.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSTimingObjects";
            Namespace = "http://tempuri.org/DSTimingObjects.xsd";
            tableTimingObject = new TimingObjectDataTable();
            Tables.Add(tableTimingObject);
            tableXYZZone = new XYZZoneDataTable();
            Tables.Add(tableXYZZone);
            Relations.Add(new DataRelation("TimingObject_XYZZone",
                new DataColumn[] { tableTimingObject.TimingObjectColumn },
                new DataColumn[] { tableXYZZone.TimingObjectColumn }, false));
        }

        public partial class TimingObjectDataTable : TypedTableBase<TimingObjectRow>
        {
            private DataColumn columnTimingObject;

            public TimingObjectDataTable()
            {
                TableName = "TimingObject";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn TimingObjectColumn { get { return columnTimingObject; } }

            public TimingObjectRow this[int index] { get { return (TimingObjectRow)Rows[index]; } }

            public TimingObjectRow NewTimingObjectRow() { return (TimingObjectRow)NewRow(); }

            public override DataTable Clone()
            {
                TimingObjectDataTable cln = (TimingObjectDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TimingObjectDataTable(); }

            internal void InitVars()
            {
                columnTimingObject = Columns["TimingObject"];
            }

            private void InitClass()
            {
                Columns.Add(columnTimingObject = new DataColumn("TimingObject", typeof(object)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TimingObjectRow(builder); }

            protected override Type GetRowType() { return typeof(TimingObjectRow); }
        }

        public partial class TimingObjectRow : DataRow
        {
            private TimingObjectDataTable tableTimingObject;

            internal TimingObjectRow(DataRowBuilder rb) : base(rb)
            {
                tableTimingObject = (TimingObjectDataTable)Table;
            }

            public object TimingObject
            {
                get { return this[tableTimingObject.TimingObjectColumn]; }
                set { this[tableTimingObject.TimingObjectColumn] = value; }
            }
        }

        public partial class XYZZoneDataTable : TypedTableBase<XYZZoneRow>
        {
            private DataColumn columnXYZZoneUsage;
            private DataColumn columnName;
            private DataColumn columnTimingObject;

            public XYZZoneDataTable()
            {
                TableName = "XYZZone";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn XYZZoneUsageColumn { get { return columnXYZZoneUsage; } }
            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn TimingObjectColumn { get { return columnTimingObject; } }

            public XYZZoneRow this[int index] { get { return (XYZZoneRow)Rows[index]; } }

            public XYZZoneRow NewXYZZoneRow() { return (XYZZoneRow)NewRow(); }

            public override DataTable Clone()
            {
                XYZZoneDataTable cln = (XYZZoneDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new XYZZoneDataTable(); }

            internal void InitVars()
            {
                columnXYZZoneUsage = Columns["XYZZoneUsage"];
                columnName = Columns["Name"];
                columnTimingObject = Columns["TimingObject"];
            }

            private void InitClass()
            {
                Columns.Add(columnXYZZoneUsage = new DataColumn("XYZZoneUsage", typeof(object)));
                Columns.Add(columnName = new DataColumn("Name", typeof(string)));
                Columns.Add(columnTimingObject = new DataColumn("TimingObject", typeof(object)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new XYZZoneRow(builder); }

            protected override Type GetRowType() { return typeof(XYZZoneRow); }
        }

        public partial class XYZZoneRow : DataRow
        {
            private XYZZoneDataTable tableXYZZone;

            internal XYZZoneRow(DataRowBuilder rb) : base(rb)
            {
                tableXYZZone = (XYZZoneDataTable)Table;
            }

            public object XYZZoneUsage
            {
                get { return this[tableXYZZone.XYZZoneUsageColumn]; }
                set { this[tableXYZZone.XYZZoneUsageColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[tableXYZZone.NameColumn]; }
                set { this[tableXYZZone.NameColumn] = value; }
            }

            public object TimingObject
            {
                get { return this[tableXYZZone.TimingObjectColumn]; }
                set { this[tableXYZZone.TimingObjectColumn] = value; }
            }
        }
    }
}
