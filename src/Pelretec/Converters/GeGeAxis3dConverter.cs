/*
 * Shows a GeAxis3d as one editable string holding its location and then its direction,
 * "{x,y,z}，{dx,dy,dz}", and parses that string back into a new axis. As an
 * ExpandableObjectConverter, it also lets the grid open the axis into its own sub-properties.
 * ConvertTo writes unrounded numbers in the invariant culture. ConvertFrom first undoes the exact
 * joiner between the two brace groups, then splits the text into six numbers.
 */
using System;
using System.ComponentModel;
using System.Text;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Converters
{
    /// <summary>
    /// Converter to use GE Axis type in PropertyGrid
    /// </summary>
    public class GeGeAxis3dConverter : ExpandableObjectConverter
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
                // The joiner uses a full-width comma, matching ConvertTo, so this replacement
                // turns "{1,2,3}，{0,0,1}" into "{1,2,3,0,0,1}". Only this exact joiner is
                // recognized.
                str = str.Replace("}，{", ",");
                // Trim strips braces only at the two ends, leaving "1,2,3,0,0,1".
                str = str.Trim(new char[] { '{', '}' });
                string[] strs = str.Split(',');
                // Only the part count is checked here. A part that is not a number makes
                // Double.Parse throw its own exception instead of this message.
                if (strs.Length != 6)
                {
                    throw new Exception("输入错误：\n  应该为 '{ptX, ptY, ptZ, dX, dY, dZ}' 的形式~！");
                }
                System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
                GePoint3d pt = new GePoint3d(Double.Parse(strs[0], inv), Double.Parse(strs[1], inv), Double.Parse(strs[2], inv));
                GeDirection3d d = new GeDirection3d(Double.Parse(strs[3], inv), Double.Parse(strs[4], inv), Double.Parse(strs[5], inv));
                return new GeAxis3d(pt, d);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                GeAxis3d pnt = (GeAxis3d)value;
                StringBuilder sb = new StringBuilder();
                sb.Append("{");
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", pnt.Location.X, pnt.Location.Y, pnt.Location.Z);
                // This must stay identical to the string replaced in ConvertFrom, full-width comma
                // included, or the output no longer parses back.
                sb.Append("}，{");
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", pnt.Direction.X, pnt.Direction.Y, pnt.Direction.Z);
                sb.Append("}");
                return sb.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
