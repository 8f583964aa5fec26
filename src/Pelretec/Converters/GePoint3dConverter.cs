/*
 * Lets a property grid show a GePoint3d as "x,y,z" rounded to DecimalDigitsCountPos decimal
 * places, and turns such text back into a point, using the invariant culture both ways. As an
 * ExpandableObjectConverter it can also show the coordinates as sub-properties. Because the
 * display rounds, text that is edited and saved back holds the rounded values: with one digit,
 * 12.345 is shown and stored as 12.3.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Converters
{
    /// <summary>
    /// Converter to use GE Point type in PropertyGrid
    /// </summary>
    public class GePoint3dConverter:ExpandableObjectConverter
    {
        /// <summary>
        /// This field is public, static and mutable, so the number of decimal places is shared by
        /// every GePoint3dConverter. It is passed straight to Math.Round.
        /// </summary>
        public static int DecimalDigitsCountPos = 1;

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
                // Any failure here, including fewer than three parts or a part that is not a
                // number, is replaced by the same format message. Extra parts are ignored, so
                // "1,2,3,4" gives the point (1,2,3).
                try {
                    string str = value as string;
                    string[] strs = str.Split(',');
                    System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
                    return new GePoint3d(Double.Parse(strs[0], inv), Double.Parse(strs[1], inv), Double.Parse(strs[2], inv));
                } catch {
                    throw new Exception("输入错误：\n  应该为 'x...x, x...x, x...x' 的形式，其中x是数字。");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                GePoint3d pnt = (GePoint3d)value;
 
                // Math.Round's default midpoint rule rounds to even, so with one digit 0.25
                // becomes 0.2 and 0.75 becomes 0.8. No space follows the commas.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", Math.Round(pnt.X, DecimalDigitsCountPos), Math.Round(pnt.Y, DecimalDigitsCountPos), Math.Round(pnt.Z, DecimalDigitsCountPos));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
