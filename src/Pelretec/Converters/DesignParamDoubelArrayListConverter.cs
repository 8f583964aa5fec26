/*
 * Converts design parameter lists between comma-separated text and a DesiParamEditor. ConvertFrom
 * lets the base converter parse the text and wraps the resulting list with no descriptions.
 * ConvertTo ignores its value argument and reads the editor from the displayed property instead.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Pelretec.Design;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Converters
{
    public class DesignParamDoubelArrayListConverter : PDMSDoubelArrayListConverter
    {

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            StdArrayList doubleList = base.ConvertFrom(context, culture, value) as StdArrayList;
            return new DesiParamEditor(null,doubleList);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The editor is read from the property on the selected instance, so context must carry
            // a property descriptor and instance.
            DesiParamEditor editor = context.PropertyDescriptor.GetValue(context.Instance) as DesiParamEditor;
            
            StdArrayList tmpValue = editor != null ? editor.DesiParams : null;
            if (tmpValue == null)
            {
                tmpValue = new StdArrayList();
            }
            int count = tmpValue.Count;
            string resStr = "";
            // All elements but the last get a trailing comma and the last is appended bare, so two
            // values give "a,b"; an empty or missing list yields "".
            for (int i = 0; i < count - 1; ++i)
            {
                resStr += string.Format("{0},", GetPDMSDataByDouble((double)tmpValue[i]));
            }
            if (count >= 1)
            {
                resStr += string.Format("{0}", GetPDMSDataByDouble((double)tmpValue[count - 1]));
            }
            return resStr;
        }
    }
}
