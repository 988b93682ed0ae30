/*
 * Links the numeric column to its editor. EditType makes the grid host a
 * NumberTextBoxEditingControl, and InitializeEditingControl copies the owning column's four
 * numeric options onto that control before the cell's text reaches it. The casts require the
 * cell to sit in a DataGridViewNumberTextBoxColumn.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public class NumberTextBoxCell : DataGridViewTextBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            NumberTextBoxEditingControl ctl = (NumberTextBoxEditingControl)DataGridView.EditingControl;
            DataGridViewNumberTextBoxColumn column = (DataGridViewNumberTextBoxColumn)OwningColumn;

            // Scientific is copied before thousands. When the column has scientific on and
            // thousands off, setting thousands false afterwards leaves scientific on.
            ctl.AllowScientificNotation = column.AllowScientificNotation;
            ctl.ThousandsSeperator = column.ThousandsSeperator;
            ctl.DecimalPlaces = column.DecimalPlaces;
            ctl.AllowNegative = column.AllowNegative;

            // the options are in place before the cell's text is parsed by the editor
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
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
