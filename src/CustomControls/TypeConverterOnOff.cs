/*
 * Shows a bool property in the property grid as On / Off (the texts come from the resources) and
 * reads those texts back; any other text is refused.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace BLASTPlanSystem.CustomControls
{
    public class TypeConverterOnOff : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool)
            {
                return (bool)value ? Properties.Resources.ValueOnOffTypeOn : Properties.Resources.ValueOnOffTypeOff;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string text = ((string)value).Trim();
                if (string.Compare(text, Properties.Resources.ValueOnOffTypeOn, true, culture) == 0)
                {
                    return true;
                }
                if (string.Compare(text, Properties.Resources.ValueOnOffTypeOff, true, culture) == 0)
                {
                    return false;
                }
                throw new FormatException(string.Format(Properties.Resources.ValueTypeOnOffExceptionText, text));
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
