/*
 * Converts between comma-separated text and a StdArrayList of doubles, using the TypeDescriptor
 * converter model. ConvertFrom splits the text on commas and parses each piece. ConvertTo reads
 * the list directly from the edited property through the context, not from the value passed in,
 * and joins the items with commas. The derived converter keeps the same round trip, but turns
 * non-numeric pieces into numbers through StringOperations and decodes them back to text when
 * showing them.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;

namespace Pelretec.Converters
{
    /// <summary>
    /// 实数数组转换器
    /// </summary>
    public class DoubelArrayListConverter : StringConverter
    {
        /// <summary>
        /// Defers entirely to StringConverter, which decides which source types may reach
        /// ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Null or non-string input yields an empty list, so callers never receive null.
            StdArrayList ret = new StdArrayList();
            string strValue = value as string;
            if (strValue != null)
            {
                // A single separator keeps empty pieces, so "1,,2" gives three items.
                string[] temp = strValue.Split(new char[] { ',' });
                if (temp != null)
                {
                    int nCount = temp.Length;
                    for (int i = 0; i < nCount; ++i)
                    {
                        string item = temp[i];
                        Double param;
                        // The TryParse result is not used, so an unparsable piece leaves param at
                        // 0; "1,abc" becomes [1, 0] without an error.
                        Double.TryParse(item, out param);
                        ret.Add(param);
                    }
                }
            }
            return ret;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // The value argument is not read. The list comes from the property on
            // context.Instance, so the context must carry a PropertyDescriptor and an Instance. A
            // list that is missing or of another type is treated as empty.
            StdArrayList list = context.PropertyDescriptor.GetValue(context.Instance) as StdArrayList;
            if (list == null)
            {
                list = new StdArrayList();
            }
            int nLen = list.Count;
            string ret = "";
            // Every item except the last gets a trailing comma, and the last is then appended
            // alone. [1, 2.5, 3] becomes "1,2.5,3", and an empty list gives "".
            for (int i = 0; i < nLen - 1; ++i)
            {
                ret += String.Format("{0},", list[i]);
            }
            if (nLen >= 1)
            {
                ret += String.Format("{0}", list[nLen - 1]);
            }
            return ret;
        }
    }

    /// <summary>
    /// 实数数组转换器(兼容PDMS)
    /// </summary>
    public class PDMSDoubelArrayListConverter : DoubelArrayListConverter
    {
        /// <summary>
        /// Splits the same way as the base class, but a piece that is not a number is stored as the
        /// double of StringOperations.EncodeStringToInt of its text, not as 0.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            StdArrayList ret = new StdArrayList();
            string strValue = value as string;
            if (strValue != null)
            {
                string[] temp = strValue.Split(new char[] { ',' });
                if (temp != null)
                {
                    int nCount = temp.Length;
                    for (int i = 0; i < nCount; ++i)
                    {
                        string item = temp[i];
                        Double param;
                        bool bDouble = Double.TryParse(item, out param);
                        if (bDouble)
                        {
                            ret.Add(param);
                        }
                        else
                        {
                            ret.Add((double)StringOperations.EncodeStringToInt(item));
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Mirrors the base join but passes each item through GetPDMSDataByDouble. Each item is
        /// cast to double, so the list must hold boxed doubles.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            StdArrayList list = context.PropertyDescriptor.GetValue(context.Instance) as StdArrayList;
            if (list == null)
            {
                list = new StdArrayList();
            }
            int nLen = list.Count;
            string ret = "";
            for (int i = 0; i < nLen - 1; ++i)
            {
                ret += String.Format("{0},", GetPDMSDataByDouble((double)list[i]));
            }
            if (nLen >= 1)
            {
                ret += String.Format("{0}", GetPDMSDataByDouble((double)list[nLen - 1]));
            }
            return ret;
        }

        /// <summary>
        /// Returns decoded text when StringOperations reports the value as an encoded string, and
        /// the number itself otherwise. Text stored by ConvertFrom therefore shows as text again.
        /// </summary>
        protected object GetPDMSDataByDouble(double dValue)
        {
            if (StringOperations.IsEncodedString(dValue))
            {
                return StringOperations.DecodeIntToString((int)dValue);
            }

            return dValue;
        }
    }
}
