// Typed DataSet DSVibrationAnalysis: the classes for the schema DSVibrationAnalysis.xsd beside this file. Written once by a small generator,
// with only the members the program uses; keep its tables, columns, keys and relations in step with the schema.
using System;
using System.Data;

namespace BLASTPlanSystem.Datasets
{
    [System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class DSVibrationAnalysis : DataSet
    {
        private VibrationMonitorObjectDataTable tableVibrationMonitorObject;

        public DSVibrationAnalysis()
        {
            BeginInit();
            InitClass();
            EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public VibrationMonitorObjectDataTable VibrationMonitorObject
        {
            get { return tableVibrationMonitorObject; }
        }

        public override DataSet Clone()
        {
            DSVibrationAnalysis cln = (DSVibrationAnalysis)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableVibrationMonitorObject = (VibrationMonitorObjectDataTable)Tables["VibrationMonitorObject"];
            if (tableVibrationMonitorObject != null)
                tableVibrationMonitorObject.InitVars();
        }

        private void InitClass()
        {
            DataSetName = "DSVibrationAnalysis";
            Namespace = "http://tempuri.org/DSVibrationAnalysis.xsd";
            tableVibrationMonitorObject = new VibrationMonitorObjectDataTable();
            Tables.Add(tableVibrationMonitorObject);
        }

        public partial class VibrationMonitorObjectDataTable : TypedTableBase<VibrationMonitorObjectRow>
        {
            private DataColumn columnMonitorObject;
            private DataColumn columnCalcRequired;
            private DataColumn columnName;
            private DataColumn columnPPVK50;
            private DataColumn columnPPVK95;
            private DataColumn columnX;
            private DataColumn columnY;
            private DataColumn columnZ;
            private DataColumn columnV;
            private DataColumn columna;
            private DataColumn columnK50;
            private DataColumn columnK95;
            private DataColumn columnW;

            public VibrationMonitorObjectDataTable()
            {
                TableName = "VibrationMonitorObject";
                BeginInit();
                InitClass();
                EndInit();
            }

            public DataColumn MonitorObjectColumn { get { return columnMonitorObject; } }
            public DataColumn CalcRequiredColumn { get { return columnCalcRequired; } }
            public DataColumn NameColumn { get { return columnName; } }
            public DataColumn PPVK50Column { get { return columnPPVK50; } }
            public DataColumn PPVK95Column { get { return columnPPVK95; } }
            public DataColumn XColumn { get { return columnX; } }
            public DataColumn YColumn { get { return columnY; } }
            public DataColumn ZColumn { get { return columnZ; } }
            public DataColumn VColumn { get { return columnV; } }
            public DataColumn aColumn { get { return columna; } }
            public DataColumn K50Column { get { return columnK50; } }
            public DataColumn K95Column { get { return columnK95; } }
            public DataColumn WColumn { get { return columnW; } }

            public VibrationMonitorObjectRow this[int index] { get { return (VibrationMonitorObjectRow)Rows[index]; } }

            public VibrationMonitorObjectRow NewVibrationMonitorObjectRow() { return (VibrationMonitorObjectRow)NewRow(); }

            public override DataTable Clone()
            {
                VibrationMonitorObjectDataTable cln = (VibrationMonitorObjectDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new VibrationMonitorObjectDataTable(); }

            internal void InitVars()
            {
                columnMonitorObject = Columns["MonitorObject"];
                columnCalcRequired = Columns["CalcRequired"];
                columnName = Columns["Name"];
                columnPPVK50 = Columns["PPVK50"];
                columnPPVK95 = Columns["PPVK95"];
                columnX = Columns["X"];
                columnY = Columns["Y"];
                columnZ = Columns["Z"];
                columnV = Columns["V"];
                columna = Columns["a"];
                columnK50 = Columns["K50"];
                columnK95 = Columns["K95"];
                columnW = Columns["W"];
            }

            private void InitClass()
            {
                Columns.Add(columnMonitorObject = new DataColumn("MonitorObject", typeof(object)));
                Columns.Add(columnCalcRequired = new DataColumn("CalcRequired", typeof(bool)));
                Columns.Add(columnName = new DataColumn("Name", typeof(string)));
                Columns.Add(columnPPVK50 = new DataColumn("PPVK50", typeof(double)));
                Columns.Add(columnPPVK95 = new DataColumn("PPVK95", typeof(double)));
                Columns.Add(columnX = new DataColumn("X", typeof(double)));
                Columns.Add(columnY = new DataColumn("Y", typeof(double)));
                Columns.Add(columnZ = new DataColumn("Z", typeof(double)));
                Columns.Add(columnV = new DataColumn("V", typeof(double)));
                Columns.Add(columna = new DataColumn("a", typeof(double)));
                Columns.Add(columnK50 = new DataColumn("K50", typeof(double)));
                Columns.Add(columnK95 = new DataColumn("K95", typeof(double)));
                Columns.Add(columnW = new DataColumn("W", typeof(int)));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VibrationMonitorObjectRow(builder); }

            protected override Type GetRowType() { return typeof(VibrationMonitorObjectRow); }
        }

        public partial class VibrationMonitorObjectRow : DataRow
        {
            private VibrationMonitorObjectDataTable tableVibrationMonitorObject;

            internal VibrationMonitorObjectRow(DataRowBuilder rb) : base(rb)
            {
                tableVibrationMonitorObject = (VibrationMonitorObjectDataTable)Table;
            }

            public object MonitorObject
            {
                get { return this[tableVibrationMonitorObject.MonitorObjectColumn]; }
                set { this[tableVibrationMonitorObject.MonitorObjectColumn] = value; }
            }

            public bool CalcRequired
            {
                get { return (bool)this[tableVibrationMonitorObject.CalcRequiredColumn]; }
                set { this[tableVibrationMonitorObject.CalcRequiredColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[tableVibrationMonitorObject.NameColumn]; }
                set { this[tableVibrationMonitorObject.NameColumn] = value; }
            }

            public double PPVK50
            {
                get { return (double)this[tableVibrationMonitorObject.PPVK50Column]; }
                set { this[tableVibrationMonitorObject.PPVK50Column] = value; }
            }

            public double PPVK95
            {
                get { return (double)this[tableVibrationMonitorObject.PPVK95Column]; }
                set { this[tableVibrationMonitorObject.PPVK95Column] = value; }
            }

            public double X
            {
                get { return (double)this[tableVibrationMonitorObject.XColumn]; }
                set { this[tableVibrationMonitorObject.XColumn] = value; }
            }

            public double Y
            {
                get { return (double)this[tableVibrationMonitorObject.YColumn]; }
                set { this[tableVibrationMonitorObject.YColumn] = value; }
            }

            public double Z
            {
                get { return (double)this[tableVibrationMonitorObject.ZColumn]; }
                set { this[tableVibrationMonitorObject.ZColumn] = value; }
            }

            public double V
            {
                get { return (double)this[tableVibrationMonitorObject.VColumn]; }
                set { this[tableVibrationMonitorObject.VColumn] = value; }
            }

            public double a
            {
                get { return (double)this[tableVibrationMonitorObject.aColumn]; }
                set { this[tableVibrationMonitorObject.aColumn] = value; }
            }

            public double K50
            {
                get { return (double)this[tableVibrationMonitorObject.K50Column]; }
                set { this[tableVibrationMonitorObject.K50Column] = value; }
            }

            public double K95
            {
                get { return (double)this[tableVibrationMonitorObject.K95Column]; }
                set { this[tableVibrationMonitorObject.K95Column] = value; }
            }

            public int W
            {
                get { return (int)this[tableVibrationMonitorObject.WColumn]; }
                set { this[tableVibrationMonitorObject.WColumn] = value; }
            }
        }
    }
}
