// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// UltraNumericEditor on a NumericUpDown. Value is boxed in the NumericType (int by default, double);
// it is 0, never null, by default; MinValue/MaxValue give back what was assigned and bound only what
// the user enters (a value set by code is kept as it is).
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw }
    public enum MaskedEditTabNavigation { NextControl, NextItem }
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double }

    public class UltraNumericEditor : NumericUpDown
    {
        private double mNumber;
        private NumericType mNumericType;
        private string mFormatString;
        private string mMaskInput;
        private bool mSetting;

        public UltraNumericEditor()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public void SelectAll()
        {
            Select(0, Text.Length);
        }

        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public string NullText { get; set; }
        public char PromptChar { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation TabNavigation { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

        public NumericType NumericType
        {
            get { return mNumericType; }
            set { mNumericType = value; ShowDecimals(); }
        }

        /// <summary>A .NET number format such as "##0.0"; its decimals are the decimals shown.</summary>
        public string FormatString
        {
            get { return mFormatString; }
            set { mFormatString = value; ShowDecimals(); }
        }

        /// <summary>An input mask such as "{double:4.1}" (4 digits, 1 decimal).</summary>
        public string MaskInput
        {
            get { return mMaskInput; }
            set { mMaskInput = value; ShowDecimals(); }
        }

        /// <summary>The value, boxed as int or double after the NumericType.</summary>
        public new object Value
        {
            get
            {
                // Text the user is still typing counts, as in the editor it replaces.
                if (UserEdit)
                {
                    ValidateEditText();
                }
                return Box(mNumber);
            }
            set
            {
                mNumber = value == null || value is DBNull ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                mSetting = true;
                try
                {
                    base.Value = ToDecimal(mNumber);
                }
                finally
                {
                    mSetting = false;
                }
            }
        }

        private object Box(double number)
        {
            if (mNumericType == NumericType.Double)
            {
                return number;
            }
            return (int)Math.Round(Math.Max(int.MinValue, Math.Min(int.MaxValue, number)));
        }

        private static decimal ToDecimal(double number)
        {
            if (double.IsNaN(number)) return 0m;
            if (number >= (double)decimal.MaxValue) return decimal.MaxValue;
            if (number <= (double)decimal.MinValue) return decimal.MinValue;
            return (decimal)number;
        }

        private static bool Bound(object limit, out double number)
        {
            number = 0;
            if (limit is IConvertible && !(limit is string))
            {
                number = Convert.ToDouble(limit, CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        private void ShowDecimals()
        {
            int places = 0;
            string format = mFormatString;
            if (format != null && format.IndexOf('.') >= 0)
            {
                places = format.Length - format.IndexOf('.') - 1;
            }
            else if (mMaskInput != null && mMaskInput.IndexOf('.') >= 0)
            {
                int.TryParse(mMaskInput.Substring(mMaskInput.IndexOf('.') + 1).TrimEnd('}'), out places);
            }
            else if (mNumericType == NumericType.Double && format == null)
            {
                places = 2;
            }
            DecimalPlaces = mNumericType == NumericType.Integer ? 0 : Math.Max(0, Math.Min(places, 10));
        }

        /// <summary>A value the user entered: kept within MinValue..MaxValue and boxed in the NumericType.</summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (!mSetting)
            {
                double number = (double)base.Value;
                double limit;
                if (Bound(MinValue, out limit) && number < limit) number = limit;
                if (Bound(MaxValue, out limit) && number > limit) number = limit;
                Value = number;
            }
            base.OnValueChanged(e);
        }
    }
}
