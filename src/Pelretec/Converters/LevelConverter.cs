/*
 * Converts between text of the form "lower,upper" and a two-element StdArrayList of ints.
 * ConvertFrom splits the text on a comma and parses the first two parts as unsigned integers. It
 * rejects a pair whose first value exceeds the second, then stores both values as int. ConvertTo
 * turns a two-element list back into "a,b". A list of any other size becomes the fixed text
 * "0,10".
 */
namespace Pelretec.Converters
{
    using Pelretec.FrameWork.BaseType;
    using System;
    using System.ComponentModel;
    using System.Globalization;

    public class LevelConverter : TypeConverter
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
            return ((destinationType == typeof(string)) || base.CanConvertTo(context, destinationType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if ((value != null) && (value is string))
            {
                string str = value as string;
                // Splitting "2,8" gives ["2","8"]. Parts after the second are ignored, and text
                // with no comma has no second part, so reading index 1 throws.
                string[] strArray = str.Split(new char[] { ',' });
                // uint.Parse throws on negative or non-numeric text, so "-1,5" never reaches the
                // range check.
                uint lower = uint.Parse(strArray[0]);
                uint upper = uint.Parse(strArray[1]);
                // Equal bounds such as "5,5" pass; only a first value greater than the second
                // raises the exception.
                if (lower > upper)
                {
                    throw new Exception(string.Format("值非法，前一个整数值须小于后一个整数", new object[0]));
                }
                StdArrayList list = new StdArrayList();
                list.Add((int)lower);
                list.Add((int)upper);
                return list;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && ((value != null) && (value is StdArrayList)))
            {
                StdArrayList list = value as StdArrayList;
                if (list != null)
                {
                    // A list with fewer or more than two entries still renders, as the fixed pair
                    // 0,10, rather than failing.
                    if (list.Count != 2)
                    {
                        return "0,10";
                    }
                    return string.Format("{0},{1}", list[0], list[1]);
                }
            }
            // Non-string targets and values that are not a StdArrayList give null; the base
            // converter is not consulted on this path.
            return null;
        }
    }
}
