/*
 * Shows a GeVector3d in a property grid as "x,y,z" and parses such text back, using the invariant
 * culture in both directions. Unlike the direction converter, it neither rounds nor zeroes small
 * components. As a plain TypeConverter, it offers no expandable sub-properties.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Converters
{
    /// <summary>
    /// Converter to use GeType in PropertyGrid
    /// </summary>
    public class GeVector3dConverter:TypeConverter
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

        public override object ConvertFrom(ITypeDescriptorContext context,
           System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = value as string;
                string[] strs = str.Split(',');
                // Exactly three comma-separated parts are required; numbers use the invariant
                // culture, so a decimal comma in the current culture does not break parsing.
                if (strs.Length != 3)
                {
                    // Both too few and too many parts end up here, for example "1,2" or "1,2,3,4".
                    throw new Exception("输入错误：\n  应该为 'x...x, x...x, x...x' 的形式，其中x是数字。");
                }
                System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
                return new GeVector3d(Double.Parse(strs[0], inv), Double.Parse(strs[1], inv), Double.Parse(strs[2], inv));
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // A value of any other type makes this cast throw.
                GeVector3d v = (GeVector3d)value;
                // Numbers are written unrounded, so a tiny component may appear in exponent form,
                // such as 1E-17. Double.Parse's default styles accept the exponent when the text
                // is read back.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", v.X, v.Y, v.Z);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
