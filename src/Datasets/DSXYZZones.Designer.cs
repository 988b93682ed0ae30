// Typed DataSet DSXYZZones: the classes for the schema DSXYZZones.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSXYZZones : DataSet
    {
        private XYZoneDataTable tableXYZone;
        private ZZoneDataTable tableZZone;

        public DSXYZZones()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public XYZoneDataTable XYZone
        {
            get { return tableXYZone; }
        }

        [System.ComponentModel.Browsable(false)]
        public ZZoneDataTable ZZone
        {
            get { return tableZZone; }
        }

        public override DataSet Clone()
        {
            DSXYZZones cln = (DSXYZZones)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableXYZone = (XYZoneDataTable)Tables["XYZone"];
            if (tableXYZone != null)
                tableXYZone.InitVars();
            tableZZone = (ZZoneDataTable)Tables["ZZone"];
            if (tableZZone != null)
                tableZZone.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSXYZZones";
            Namespace = "http://tempuri.org/DSXYZZones.xsd";
            tableXYZone = new XYZoneDataTable();
            Tables.Add(tableXYZone);
            tableZZone = new ZZoneDataTable();
            Tables.Add(tableZZone);
            Relations.Add(new DataRelation("XYZone_ZZone",
                new DataColumn[] { tableXYZone.IDColumn },
                new DataColumn[] { tableZZone.XYZoneIDColumn }, false));
        }

        public partial class XYZoneDataTable : TypedTableBase<XYZoneRow>
        {
            private DataColumn columnID;
            private DataColumn columnName;
            private DataColumn columnXYZoneObject;

            public XYZoneDataTable()
            {
                TableName = "XYZone";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn XYZoneObjectColumn { get { return columnXYZoneObject; } }

            public XYZoneRow this[int index] { get { return (XYZoneRow)Rows[index]; } }

            public XYZoneRow NewXYZoneRow() { return (XYZoneRow)NewRow(); }

            public XYZoneRow FindByID(int ID)
            {
                return (XYZoneRow)Rows.Find(new object[] { ID });
            }

            public override DataTable Clone()
            {
                XYZoneDataTable cln = (XYZoneDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new XYZoneDataTable(); }

            internal void InitVars()
            {
                columnID = Columns["ID"];
                columnName = Columns["Name"];
                columnXYZoneObject = Columns["XYZoneObject"];
            }

            private void InitClass()
            {
                Columns.Add(columnID = new DataColumn("ID", typeof(int)));
                Columns.Add(columnName = new DataColumn("Name", typeof(string)));
                Columns.Add(columnXYZoneObject = new DataColumn("XYZoneObject", typeof(object)));
                Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { columnID }, true));
                columnID.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new XYZoneRow(builder); }

            protected override Type GetRowType() { return typeof(XYZoneRow); }
        }

        public partial class XYZoneRow : DataRow
        {
            private XYZoneDataTable tableXYZone;

            internal XYZoneRow(DataRowBuilder rb) : base(rb)
            {
                tableXYZone = (XYZoneDataTable)Table;
            }

            public int ID
            {
                get { return (int)this[tableXYZone.IDColumn]; }
                set { this[tableXYZone.IDColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[tableXYZone.NameColumn]; }
                set { this[tableXYZone.NameColumn] = value; }
            }

            public object XYZoneObject
            {
                get { return this[tableXYZone.XYZoneObjectColumn]; }
                set { this[tableXYZone.XYZoneObjectColumn] = value; }
            }

            public ZZoneRow[] GetZZoneRows()
            {
                return (ZZoneRow[])GetChildRows(Table.ChildRelations["XYZone_ZZone"]);
            }
        }

        public partial class ZZoneDataTable : TypedTableBase<ZZoneRow>
        {
            private DataColumn columnID;
            private DataColumn columnXYZoneID;
            private DataColumn columnName;

            public ZZoneDataTable()
            {
                TableName = "ZZone";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn IDColumn { get { return columnID; } }
            public DataColumn XYZoneIDColumn { get { return columnXYZoneID; } }
            public DataColumn NameColumn { get { return columnName; } }

            public ZZoneRow this[int index] { get { return (ZZoneRow)Rows[index]; } }

            public ZZoneRow NewZZoneRow() { return (ZZoneRow)NewRow(); }

            public override DataTable Clone()
            {
                ZZoneDataTable cln = (ZZoneDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ZZoneDataTable(); }

            internal void InitVars()
            {
                columnID = Columns["ID"];
                columnXYZoneID = Columns["XYZoneID"];
                columnName = Columns["Name"];
            }

            private void InitClass()
            {
                Columns.Add(columnID = new DataColumn("ID", typeof(int)));
                Columns.Add(columnXYZoneID = new DataColumn("XYZoneID", typeof(int)));
                Columns.Add(columnName = new DataColumn("Name", typeof(string)));
                columnID.AllowDBNull = false;
                columnXYZoneID.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ZZoneRow(builder); }

            protected override Type GetRowType() { return typeof(ZZoneRow); }
        }

        public partial class ZZoneRow : DataRow
        {
            private ZZoneDataTable tableZZone;

            internal ZZoneRow(DataRowBuilder rb) : base(rb)
            {
                tableZZone = (ZZoneDataTable)Table;
            }

            public int ID
            {
                get { return (int)this[tableZZone.IDColumn]; }
                set { this[tableZZone.IDColumn] = value; }
            }

            public int XYZoneID
            {
                get { return (int)this[tableZZone.XYZoneIDColumn]; }
                set { this[tableZZone.XYZoneIDColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[tableZZone.NameColumn]; }
                set { this[tableZZone.NameColumn] = value; }
            }
        }
    }
}
