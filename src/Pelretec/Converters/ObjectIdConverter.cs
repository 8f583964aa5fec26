/*
 * Converts between a referenced node's id and the text shown in a property grid. Ids are shown by
 * the node's PDMS name when the edited NodeObject can find that node. Otherwise the id's own text
 * is shown. On reading, text that starts with "=" is parsed directly as an id, and any other text
 * is looked up as a node name.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Converters
{
    /// <summary>
    /// 引用ID转换器: shows a referenced node by its PDMS name, or the id text ("=env/obj") when the
    /// node can't be found; reads back either form.
    /// </summary>
    public class ObjectIdConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string strValue = value as string;
            if (strValue == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // The text is trimmed before the checks, so input that is empty or only spaces clears
            // the reference to null.
            strValue = strValue.Trim();
            if (strValue.Length == 0)
            {
                return null;
            }
            // Id text such as "=env/obj" is parsed without looking anything up, so this branch
            // works even without a context.
            if (strValue.StartsWith("="))
            {
                return new ObjectId(strValue);
            }
            // Name lookup needs the edited object as a NodeObject with an accessor; without one
            // the text converts to null.
            NodeObject instance = context == null ? null : context.Instance as NodeObject;
            if (instance == null || instance.Accessor == null)
            {
                return null;
            }
            // The name is resolved through the accessor's Owner.Owner. If no node has that name,
            // the result is null and the reference is cleared.
            NodeObject node = instance.Accessor.Owner.Owner.Get(strValue);
            return node == null ? null : node.Id;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(String))
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
            ObjectId id = value as ObjectId;
            // An absent id becomes empty text, which ConvertFrom turns back into null.
            if (ObjectId.IsNull(id))
            {
                return "";
            }
            NodeObject instance = context == null ? null : context.Instance as NodeObject;
            // This branch needs the context instance, its accessor and the accessor's owner before
            // it can look the node up.
            if (instance != null && instance.Accessor != null && instance.Accessor.Owner != null)
            {
                NodeObject node = instance.Accessor.Owner.Owner.Get(id);
                if (node != null)
                {
                    return node.GetPdmsName();
                }
            }
            // The fallback is the id text, which starts with "=" and so converts straight back
            // through ConvertFrom.
            return id.ToString();
        }
    }
}
