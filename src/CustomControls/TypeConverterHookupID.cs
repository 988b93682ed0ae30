/*
 * Property grid converter for the hookup path of a bpWireupStart, stored as an int from 1 to the
 * document's MaximumWiringPaths. Each conversion reads the electronic detonator system settings of
 * the object's document and shows paths as letters when UsePathLetter is set, or as numbers
 * otherwise. ConvertFrom parses and clamps typed text, ConvertTo formats the stored number, and
 * GetStandardValues fills the drop-down with every valid path. Other instances and value types go
 * to the base converter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;

namespace BLASTPlanSystem.CustomControls
{
    public class TypeConverterHookupID : TypeConverter
    {
        #region TypeConvertions Methods

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string)) 
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Clamps the result to 1..MaximumWiringPaths: with a maximum of 8, a typed 12 becomes 8
        /// and 0 becomes 1. Any exception, such as number text that will not parse, sends the raw
        /// value to the base converter instead.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            try
            {
                // Convert whatever is passed in to an int
                if (value is string && context.Instance is DrawingObjects.bpWireupStart)
                {
                    Misc.classElectronicDetonatorSystemInfo esInfo =
                        Globals.bpDocumentSettings.GetDocumentSettingsObject(
                        (context.Instance as DrawingObjects.bpWireupStart).Document).ElectronicDetonatorSystem;

                    int hookupPath = 0;
                    if (esInfo.UsePathLetter)
                    {
                        // Convert string path_letter to integer
                        hookupPath = LetterToNumber((string)value);
                    }
                    else
                    {
                        // Convert string path_number to integer
                        hookupPath = int.Parse((string)value);
                    }
                    // Make sure that hookup id isn't greater than maximum
                    if (hookupPath > esInfo.MaximumWiringPaths)
                        hookupPath = esInfo.MaximumWiringPaths;

                    if (hookupPath < 1)
                        hookupPath = 1;

                    return hookupPath;
                }

                return base.ConvertFrom(context, culture, value);
            }
            catch
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// Counts on from 'A': 1 gives "A" and 3 gives "C".
        /// </summary>
        public static string NumberToLetter(int num)
        {
            return Encoding.ASCII.GetString(new byte[]{(byte)
                (Encoding.ASCII.GetBytes("A")[0] + num - 1)});
        }

        /// <summary>
        /// Reads only the first character after upper-casing, so "c" and "Cx" both give 3.
        /// </summary>
        public static int LetterToNumber(string letter)
        {
            return Encoding.ASCII.GetBytes(letter.ToUpperInvariant())[0] - 
                Encoding.ASCII.GetBytes("A")[0] + 1;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
            object value, Type destinationType)
        {
            // Only int values belonging to a wireup start are formatted here; in letter mode, 2
            // becomes "B".
            if (destinationType == typeof(string) && value is int &&
                context != null && context.Instance is DrawingObjects.bpWireupStart)
            {
                Misc.classElectronicDetonatorSystemInfo esInfo =
                        Globals.bpDocumentSettings.GetDocumentSettingsObject(
                        (context.Instance as DrawingObjects.bpWireupStart).Document).ElectronicDetonatorSystem;

                // Convert integer to string path_number or path_letter
                if (esInfo.UsePathLetter)
                    return NumberToLetter((int)value);
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Returning true makes the grid offer a drop-down built from GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.Instance is DrawingObjects.bpWireupStart)
            {
                Misc.classElectronicDetonatorSystemInfo esInfo =
                        Globals.bpDocumentSettings.GetDocumentSettingsObject(
                        (context.Instance as DrawingObjects.bpWireupStart).Document).ElectronicDetonatorSystem;

                // With a maximum of 4, the list is A, B, C, D in letter mode or the ints 1 to 4
                // otherwise. The letter entries are strings, which ConvertFrom turns back into
                // path numbers.
                if (esInfo.UsePathLetter)
                {
                    List<string> paths = new List<string>(esInfo.MaximumWiringPaths);
                    for (int i = 0; i < esInfo.MaximumWiringPaths; i++)
                    {
                        // Convert integer to string path_letter
                        paths.Add(NumberToLetter(i + 1));
                    }
                    return new StandardValuesCollection(paths);
                }
                else
                {
                    List<int> paths = new List<int>(esInfo.MaximumWiringPaths);
                    for (int i = 1; i <= esInfo.MaximumWiringPaths; i++)
                    {
                        // Add integer path_number
                        paths.Add(i);
                    }
                    return new StandardValuesCollection(paths);
                }
            }
            else
            {
                return new StandardValuesCollection(null);
            }
        }
        #endregion
    }
}
