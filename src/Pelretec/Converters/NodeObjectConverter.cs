using System;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Converters
{
    /// <summary>
    /// 类型标志转换类
    /// </summary>
    public class NodeObjectConverter : TypeConverter
    {
        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;
        }

        // Overrides the CanConvertTo method of TypeConverter.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }


        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context,
           System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                NodeObject no = value as NodeObject;
                if (no == null) return "";
                return no.GetPdmsName();
            }
            // Any destination type other than string returns null instead of calling the base
            // converter.
            return null;
        }
    }
}
