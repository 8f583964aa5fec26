/*
 * Converts between a comma-separated string and a StdArrayList of ObjectId. Each single item goes
 * through the same ObjectIdConverter in both directions. ConvertFrom splits the text and keeps
 * only the items that come back as an ObjectId. ConvertTo converts each member to text and joins
 * the results with commas.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Converters
{
    /// <summary>
    /// 引用ID数组转换器(兼容PDMS): the referenced nodes, separated by commas, each shown and read as
    /// ObjectIdConverter does.
    /// </summary>
    public class PDMSIdArrayListConverter : StringConverter
    {
        private ObjectIdConverter m_idConverter = new ObjectIdConverter();

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            StdArrayList ret = new StdArrayList();
            string strValue = value as string;
            // Null, a non-string value or blank text gives an empty list, never null.
            if (strValue != null && strValue.Trim().Length > 0)
            {
                foreach (string item in strValue.Split(new char[] { ',' }))
                {
                    ObjectId id = m_idConverter.ConvertFrom(context, culture, item) as ObjectId;
                    // Items for which the id converter returns no ObjectId are skipped, so the
                    // list can hold fewer members than the text has items.
                    if (id != null)
                    {
                        ret.Add(id);
                    }
                }
            }
            return ret;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            StdArrayList list = value as StdArrayList;
            if (list == null)
            {
                // Anything that is not a StdArrayList, null included, shows as an empty string.
                return "";
            }
            string[] items = new string[list.Count];
            for (int i = 0; i < list.Count; ++i)
            {
                // Each member is always asked for as a string, whatever destinationType the caller
                // passed.
                items[i] = m_idConverter.ConvertTo(context, culture, list[i], typeof(String)) as string;
            }
            return String.Join(",", items);
        }
    }
}
