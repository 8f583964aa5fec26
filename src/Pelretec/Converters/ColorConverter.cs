/*
 * Lets designers and property grids turn the model Color into text and back. ConvertTo writes red,
 * green, blue and the colour method as four comma-separated parts. ConvertFrom accepts either
 * three numeric parts, taking ColorMethod.ByColor as the method, or the same four parts, so text
 * written by ConvertTo can be read back. Any other source or target type is passed to the
 * TypeConverter base.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Converters
{
    public class ColorConverter:TypeConverter
    {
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

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string strValue = value as string;

                // Each number is read with Byte.Parse, so it must lie in 0 to 255: "300,0,0"
                // throws an overflow error and "a,0,0" a format error. Any part count other than
                // three or four ends in the exception below.
                string[] strParts = strValue.Split(',');

                if (strParts.Length == 3)
                {


                    return new Color(Byte.Parse(strParts[0]), Byte.Parse(strParts[1]), Byte.Parse(strParts[2]), ColorMethod.ByColor);
                }
                else if (strParts.Length == 4)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(ColorMethod));

                    ColorMethod method = (ColorMethod)converter.ConvertFromString(strParts[3]);

                    return new Color(Byte.Parse(strParts[0]), Byte.Parse(strParts[1]), Byte.Parse(strParts[2]), method);
                }
                else
                {
                    throw new Exception("输入错误：\n  应该为 'x...x, x...x, x...x'或者'x...x, x...x, x...x , ByOwner/ByColor' 的形式，其中x是数字。");
                }

            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Color color = value as Color;

                return string.Format("{0},{1},{2},{3}", color.Red, color.Green, color.Blue, color.ColorMethod);

            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
