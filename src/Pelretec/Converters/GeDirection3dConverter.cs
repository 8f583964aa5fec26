/*
 * Lets a property grid show and edit a GeDirection3d as one line of three comma-separated numbers.
 * ConvertTo zeroes tiny components and prints each with SignificanceDigitDirection significant
 * digits in the invariant culture. ConvertFrom splits the text on commas and parses each part with
 * the same culture, so text written by ConvertTo reads back within that precision. Both public
 * static fields are shared by every instance, so changing either one changes how all directions
 * are displayed.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Converters
{
    /// <summary>
    /// Converter to use GeType in PropertyGrid
    /// </summary>
    public class GeDirection3dConverter:TypeConverter
    {
        public static int SignificanceDigitDirection = 4; //指定的有效位数
        /// <summary>
        /// Components whose magnitude is below this are shown as 0. It is a display cutoff only and
        /// is not used when parsing.
        /// </summary>
        public static double SignificanceDigitDirectionInternal = 0.0000000001;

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

        public override object ConvertFrom(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = value as string;
                string[] strs = str.Split(',');
                if (strs.Length != 3)
                {
                    // Only the count of parts is checked here. Number format errors come from
                    // Double.Parse, which uses the invariant culture, as ConvertTo writes.
                    throw new Exception("输入错误：\n  应该为 'x...x, x...x, x...x' 的形式，其中x是数字。");
                }
                System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
                return new GeDirection3d(Double.Parse(strs[0], inv), Double.Parse(strs[1], inv), Double.Parse(strs[2], inv));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // A value of any other type makes this cast throw.
                GeDirection3d d = (GeDirection3d)value;
                // Snapping first keeps round-off out of the text: with 4 digits, 6.123E-17 would
                // print as "6.123E-17" but becomes 0, while 0.70710678 prints as 0.7071.
                double x = Math.Abs(d.X) < SignificanceDigitDirectionInternal ? 0 : d.X;
                double y = Math.Abs(d.Y) < SignificanceDigitDirectionInternal ? 0 : d.Y;
                double z = Math.Abs(d.Z) < SignificanceDigitDirectionInternal ? 0 : d.Z;
                // Doubled braces are escapes, so with SignificanceDigitDirection at 4 this builds
                // "{0:G4}, {1:G4}, {2:G4}". The space after each comma reads back, because
                // Double.Parse's default styles allow surrounding white space.
                string format = String.Format("{{0:G{0}}}, {{1:G{0}}}, {{2:G{0}}}", SignificanceDigitDirection);
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, x, y, z);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
