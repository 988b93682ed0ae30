using System;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Lists the document's charge standards; OK gives every hole of the selection the chosen one
    /// (one undo step). Cancel changes nothing.
    /// </summary>
    public partial class formSetHoleChargeStandard : Form
    {
        private DSChargeStandard mChargeStandardDataset = null;
        private vdSelection mHoles = null;

        public formSetHoleChargeStandard(DSChargeStandard chargeStandardDataset, vdSelection holes)
        {
            InitializeComponent();
            mChargeStandardDataset = chargeStandardDataset;
            mHoles = holes;
        }

        private void formSetHoleChargeStandard_Load(object sender, EventArgs e)
        {
            labelHoles.Text = string.Format(labelHoles.Text, mHoles.Count);
            listBoxChargeStandards.DisplayMember = mChargeStandardDataset.ChargeStandard.CSNameColumn.ColumnName;
            listBoxChargeStandards.ValueMember = mChargeStandardDataset.ChargeStandard.CSIDColumn.ColumnName;
            listBoxChargeStandards.DataSource = mChargeStandardDataset.ChargeStandard;

            // Start on the charge standard the first hole already has, if it is one of the list.
            foreach (vdFigure figure in mHoles)
            {
                if (figure is bpHole)
                {
                    foreach (DSChargeStandard.ChargeStandardRow row in mChargeStandardDataset.ChargeStandard)
                    {
                        if (row.CSID == (figure as bpHole).ChargeStandardId)
                        {
                            listBoxChargeStandards.SelectedValue = row.CSID;
                        }
                    }
                }
                break;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (listBoxChargeStandards.SelectedValue == null)
            {
                DialogResult = DialogResult.None;
                return;
            }
            long chargeStandardId = Convert.ToInt64(listBoxChargeStandards.SelectedValue);
            vdDocument doc = null;
            foreach (vdFigure figure in mHoles)
            {
                if (figure is bpHole)
                {
                    if (doc == null)
                    {
                        doc = figure.Document;
                        doc.UndoHistory.StoreUndoGroup(true, "SetHoleChargeStandard");
                    }
                    (figure as bpHole).ChargeStandardId = chargeStandardId;
                }
            }
            if (doc != null)
            {
                doc.UndoHistory.StoreUndoGroup(false);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
