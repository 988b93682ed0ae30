using System;
using System.Data;
using System.Windows.Forms;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Forms
{
    public partial class formHoleTimingChange : Form
    {
        private object[] mSelection = null;

        public formHoleTimingChange(object[] selection)
        {
            InitializeComponent();
            mSelection = selection;
        }

        private void formHoleTimingChange_Load(object sender, EventArgs e)
        {
            foreach (var obj in mSelection)
            {
                if (obj is bpHole)
                {
                    bpHole hole = obj as bpHole;
                    if (!hole.Deleted)
                    {
                        DataRow row = dataSetHoles.Tables["Holes"].NewRow();

                        row["HoleId"] = hole.HoleId;
                        row["HoleFiringTime"] = hole.HoleFiringTime;
                        row["NewFiringTime"] = hole.HoleFiringTime;
                        row["HoleHandle"] = hole.Handle.ToString();

                        dataSetHoles.Tables["Holes"].Rows.Add(row);
                    }
                }
            }
            radioButtonFixedTime.Checked = true;
            SetRadioButtonControls();
        }

        private void SetRadioButtonControls()
        {
            if (radioButtonFixedTime.Checked)
            {
                ultraNumericEditorFixedTime.Enabled = true;
                ultraNumericEditorIncrement.Enabled = false;
                ultraNumericEditorDecrement.Enabled = false;
            }
            else if (radioButtonIncrement.Checked)
            {
                ultraNumericEditorFixedTime.Enabled = false;
                ultraNumericEditorIncrement.Enabled = true;
                ultraNumericEditorDecrement.Enabled = false;
            }
            else if (radioButtonDecrement.Checked)
            {
                ultraNumericEditorFixedTime.Enabled = false;
                ultraNumericEditorIncrement.Enabled = false;
                ultraNumericEditorDecrement.Enabled = true;
            }
            CalcTimings();
        }

        private void CalcTimings()
        {
            int value;

            foreach (DataRow row in dataSetHoles.Tables["Holes"].Rows)
            {
                if (radioButtonFixedTime.Checked)
                {
                    try
                    {
                        value = (int)ultraNumericEditorFixedTime.Value;

                        row["NewFiringTime"] = value;
                    }
                    catch { }
                }
                else if (radioButtonIncrement.Checked)
                {
                    try
                    {
                        value = (int)ultraNumericEditorIncrement.Value;
                        row["NewFiringTime"] = (int)row["HoleFiringTime"] + value;
                    }
                    catch { }
                }
                else if (radioButtonDecrement.Checked)
                {
                    try
                    {
                        value = (int)ultraNumericEditorDecrement.Value;
                        row["NewFiringTime"] = (int)row["HoleFiringTime"] - value;
                        if ((int)row["NewFiringTime"] < 0)
                        {
                            row["NewFiringTime"] = 0;
                        }
                    }
                    catch { }
                }
            }
        }

        private void radioButtonFixedTime_CheckedChanged(object sender, EventArgs e)
        {
            SetRadioButtonControls();
        }

        private void radioButtonIncrement_CheckedChanged(object sender, EventArgs e)
        {
            SetRadioButtonControls();
        }

        private void radioButtonDecrement_CheckedChanged(object sender, EventArgs e)
        {
            SetRadioButtonControls();
        }

        private void ultraNumericEditorFixedTime_ValueChanged(object sender, EventArgs e)
        {
            CalcTimings();
        }

        private void ultraNumericEditorIncrement_ValueChanged(object sender, EventArgs e)
        {
            CalcTimings();
        }

        private void ultraNumericEditorDecrement_ValueChanged(object sender, EventArgs e)
        {
            CalcTimings();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            CalcTimings();

            bpHole hole;
            foreach (DataRow row in dataSetHoles.Tables["Holes"].Rows)
            {
                hole = null;
                foreach (object obj in mSelection)
                {
                    if (obj is bpHole)
                    {
                        if (!(obj as bpHole).Deleted)
                        {
                            if ((obj as bpHole).Handle.ToString() == (string)row["HoleHandle"])
                            {
                                hole = obj as bpHole;
                            }
                        }
                    }
                }
                if (hole != null)
                {
                    hole.HoleFiringTime = (int)row["NewFiringTime"];
                    hole.HoleFiringCompletionTime = (int)row["NewFiringTime"];
                    hole.SurfaceFiringTime = (int)row["NewFiringTime"];
                }
            }
        }
    }
}
