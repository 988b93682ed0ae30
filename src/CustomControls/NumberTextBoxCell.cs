/*
 * Links the numeric column to its editor. EditType makes the grid host a
 * NumberTextBoxEditingControl, and InitializeEditingControl then copies the owning column's four
 * numeric options onto that control. The casts require the cell to sit in a
 * DataGridViewNumberTextBoxColumn.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public class NumberTextBoxCell : DataGridViewTextBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            NumberTextBoxEditingControl ctl = (NumberTextBoxEditingControl)DataGridView.EditingControl;
            DataGridViewNumberTextBoxColumn column = (DataGridViewNumberTextBoxColumn)OwningColumn;

            // Scientific is copied before thousands. When the column has scientific on and
            // thousands off, setting thousands false afterwards leaves scientific on.
            ctl.AllowScientificNotation = column.AllowScientificNotation;
            ctl.ThousandsSeperator = column.ThousandsSeperator;
            ctl.DecimalPlaces = column.DecimalPlaces;
            ctl.AllowNegative = column.AllowNegative;
        }

        public override Type EditType
        {
            get
            {
                return typeof(NumberTextBoxEditingControl);
            }
        }
    }
}
