/*
 * Shows a GmPPoint array in the property grid as a short count text. An empty array shows a
 * placeholder. Any other value or target type falls back to ArrayConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Pelretec.Design;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Converters
{
    public class PointSetConverter : ArrayConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                GmPPoint[] pts = value as GmPPoint[];
                if (pts != null)
                {
                    // n is the array length; for 3 points the text is the count 3 followed by the
                    // label.
                    int n = pts.GetLength(0);
                    if (n != 0)
                    {
                        return String.Format("{0}个关键点", n);
                    }
                    else
                    {
                        return "(无)";
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
