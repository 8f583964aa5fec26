/*
 * Converts between a comma-separated string and a StdArrayList of strings. ConvertFrom splits on
 * commas and trims each piece. ConvertTo formats each member with String.Format and joins the
 * results with commas.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Converters
{
    /// <summary>
    /// 字符串数组转换器(兼容PDMS): the members separated by commas.
    /// </summary>
    public class PDMSStringArrayListConverter : StringConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            StdArrayList ret = new StdArrayList();
            string strValue = value as string;
            // Blank or non-string input gives an empty list; otherwise every piece is kept, empty
            // ones too, so " a, ,b" yields "a", "" and "b".
            if (strValue != null && strValue.Trim().Length > 0)
            {
                foreach (string item in strValue.Split(new char[] { ',' }))
                {
                    ret.Add(item.Trim());
                }
            }
            return ret;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            StdArrayList list = value as StdArrayList;
            if (list == null)
            {
                // A value that is not a StdArrayList, or null, becomes an empty string.
                return "";
            }
            string[] items = new string[list.Count];
            for (int i = 0; i < list.Count; ++i)
            {
                // String.Format turns a null member into an empty string instead of throwing.
                items[i] = String.Format("{0}", list[i]);
            }
            return String.Join(",", items);
        }
    }
}
