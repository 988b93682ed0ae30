/*
 * Defines a grid column whose cells edit numbers through NumberTextBoxCell, holding the options
 * that the cell copies into its editing control each time editing begins. Thousands separators and
 * scientific notation exclude each other: turning either on turns the other off, so the last one
 * set to true wins. The cell template's display format is rebuilt from DecimalPlaces on every
 * read, as fixed-point with that many decimals.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BLASTPlanSystem.CustomControls
{
    public class DataGridViewNumberTextBoxColumn : DataGridViewTextBoxColumn
    {
        private bool mAllowNegative = false;
        private bool mThousandsSeperator = true;
        private int mDecimalPlaces = 0;
        private bool mAllowScientific = false;

        public DataGridViewNumberTextBoxColumn() : base()
        {
            // Every cell the column creates is cloned from this template, which is what ties the
            // column to the numeric editor.
            this.CellTemplate = new NumberTextBoxCell();
        }

        [DefaultValue(false)]
        [Browsable(true)]
        internal bool AllowNegative
        {
            get { return mAllowNegative; }
            set { mAllowNegative = value; }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public bool ThousandsSeperator
        {
            get { return mThousandsSeperator; }
            set
            {
                mThousandsSeperator = value;
                if (mThousandsSeperator)
                {
                    mAllowScientific = false;
                }
            }
        }

        [DefaultValue(0)]
        [Browsable(true)]
        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set { mDecimalPlaces = value; }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool AllowScientificNotation
        {
            get { return mAllowScientific; }
            set {
                mAllowScientific = value;
                if (mAllowScientific)
                {
                    mThousandsSeperator = false;
                }
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                DataGridViewCell cellTemplate = base.CellTemplate;
                // For example, DecimalPlaces 2 yields "f2", so 1234.5 displays as 1234.50 with no
                // group separator. ThousandsSeperator affects only the editor's format.
                cellTemplate.Style.Format = "f" + mDecimalPlaces;
                return cellTemplate;
            }
            set
            {
                base.CellTemplate = value;
            }
        }

        public override object Clone()
        {
            DataGridViewNumberTextBoxColumn column = (DataGridViewNumberTextBoxColumn)base.Clone();
            column.mAllowNegative = mAllowNegative;
            column.mThousandsSeperator = mThousandsSeperator;
            column.mDecimalPlaces = mDecimalPlaces;
            column.mAllowScientific = mAllowScientific;
            return column;
        }

        public DataGridViewNumberTextBoxColumn(string headingText, Int32 numDecPlaces = 0, bool thousandsSeparator = true)
            : this()
            {
                this.HeaderText = headingText;
                this.DecimalPlaces = numDecPlaces;
                this.ThousandsSeperator = thousandsSeparator;
            }
    }
}
