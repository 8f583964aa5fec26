/*
 * TypeConverter that lets property editors read a Thickness from text and write it back. Text with
 * one number gives a uniform Thickness, and text with four comma-separated numbers gives one value
 * per side. Output to string is always the four-number form Left,Top,Right,Bottom.
 */
using System;
using Pelretec.FrameWork;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

namespace Pelretec.Draft.DraftCommon
{
    public class ThicknessConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string str = (string)value;
                object obj = null;

                try
                {
                    // Each piece goes to double.Parse, which accepts surrounding spaces, so "1, 2,
                    // 3, 4" is accepted; an empty string yields one empty piece and fails the
                    // parse.
                    string[] tmpNum = str.Split(',');

                    if (tmpNum.Length == 1)
                    {
                        obj = new Thickness(double.Parse(tmpNum[0]));
                    }
                    else if (tmpNum.Length == 4)
                    {
                        obj = new Thickness(double.Parse(tmpNum[0]), double.Parse(tmpNum[1]), double.Parse(tmpNum[2]), double.Parse(tmpNum[3]));
                    }
                }
                catch (System.Exception)
                {
                    throw new System.Exception(str + "无法转换为Thickness,输入类型为'1.0'或者 '1.0,1.5,1.5,1.0'的形式。");
                }

                // Two or three pieces, e.g. "1.0,1.5", match neither branch and reach here with
                // obj still null.
                if (obj == null)
                {
                    throw new System.Exception(str + "无法转换为Thickness,用','分割开来的数目不对");
                }

                return obj;
            }

            return base.ConvertFrom(context,culture,value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // value must be a Thickness; any other object makes the cast throw.
                Thickness tag = (Thickness)value;
                return string.Format("{0},{1},{2},{3}", tag.Left, tag.Top, tag.Right, tag.Bottom);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
