/*
 * Filters keystrokes in the grid's cell editor so the text stays parseable as a decimal, and
 * rewrites the text in a fixed numeric format whenever it is assigned or focus leaves. The four
 * options, copied in by NumberTextBoxCell, drive both NumberStyle for parsing and FormatValue for
 * display; thousands separators and scientific notation clear each other as in the column. Parsing
 * uses the current culture, and any text that fails to parse is treated as zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace BLASTPlanSystem.CustomControls
{
    public class NumberTextBoxEditingControl : DataGridViewTextBoxEditingControl
    {
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = FormatValue(ParseValue(value));
            }
        }

        [DefaultValue(0)]
        [Browsable(true)]
        internal decimal Value
        {
            get { return ParseValue(this.Text); }
            set { this.Text = FormatValue(value); }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        internal bool ThousandsSeperator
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

        [Browsable(true)]
        [DefaultValue(0)]
        internal int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set { mDecimalPlaces = value; }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        internal bool AllowScientificNotation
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

        [DefaultValue(false)]
        [Browsable(true)]
        internal bool AllowNegative
        {
            get { return mAllowNegative; }
            set { mAllowNegative = value; }
        }

        private bool mThousandsSeperator = true;
        private int mDecimalPlaces = 0;
        private bool mAllowScientific = false;
        private bool mAllowNegative = false;

        private NumberStyles NumberStyle
        {
            get
            {
                // Starting from None means whitespace, currency symbols and parentheses are never
                // accepted. Each option adds only its own allowance, so with all options off only
                // plain digits parse.
                NumberStyles styles = NumberStyles.None;

                if (mAllowNegative)
                {
                    styles |= NumberStyles.AllowLeadingSign;
                }
                if (mDecimalPlaces > 0)
                {
                    styles |= NumberStyles.AllowDecimalPoint;
                }
                if (mThousandsSeperator)
                {
                    styles |= NumberStyles.AllowThousands;
                }
                if (mAllowScientific)
                {
                    styles |= (NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent);
                }

                return styles;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string str = Text;

            if (!char.IsControl(e.KeyChar))
            {
                // Builds the text as it would look after this key replaces the current selection.
                // Control keys such as Backspace leave the text unchanged for the test.
                str = str.Remove(this.SelectionStart, this.SelectionLength);
                str = str.Insert(this.SelectionStart, e.KeyChar.ToString());
            }

            decimal val;
            // The extra cases let a lone decimal separator or sign be typed first, since on its
            // own it does not parse. Example with DecimalPlaces 0 in a culture using '.': "12"
            // plus "." gives "12.", which fails without AllowDecimalPoint and is not a lone
            // separator, so the key is dropped.
            if (decimal.TryParse(str, NumberStyle, null, out val) ||
                (mDecimalPlaces > 0 && str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) ||
                str == NumberFormatInfo.CurrentInfo.PositiveSign ||
                mAllowNegative && str == NumberFormatInfo.CurrentInfo.NegativeSign ||
                (mAllowScientific && IsPartialExponent(str)) ||
                char.IsControl(e.KeyChar))
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Leaving the editor normalises whatever was typed. For example, "1234.5" with two
            // places and thousands on becomes "1,234.50" under an en-US culture.
            base.Text = FormatValue(ParseValue(Text));
            base.OnLostFocus(e);
        }

        private bool IsPartialExponent(string str)
        {
            int i = str.IndexOfAny(new char[] { 'e', 'E' });
            if (i <= 0)
            {
                return false;
            }
            string rest = str.Substring(i + 1);
            decimal val;
            return (rest.Length == 0 ||
                    rest == NumberFormatInfo.CurrentInfo.PositiveSign ||
                    rest == NumberFormatInfo.CurrentInfo.NegativeSign) &&
                   decimal.TryParse(str.Substring(0, i), NumberStyle, null, out val);
        }

        private string FormatValue(decimal value)
        {
            string str = null;

            if (mAllowScientific)
            {
                str = "e";
            }
            else if (mThousandsSeperator)
            {
                str = "n";
            }
            else
            {
                str = "f";
            }

            // The order of the checks picks the format letter, so scientific overrides thousands.
            // With DecimalPlaces 2, 1234.5 gives "e2" as 1.23e+003, "n2" as 1,234.50 and "f2" as
            // 1234.50.
            str += mDecimalPlaces.ToString();

            return value.ToString(str);
        }

        private decimal ParseValue(string text)
        {
            decimal val = 0;

            try
            {
                val = decimal.Parse(text, NumberStyle);
            }
            catch
            {
            }

            return val;
        }
    }
}
