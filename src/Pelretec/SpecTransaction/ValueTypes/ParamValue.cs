/*
 * Wraps an optional number. Null gives an empty value that reads as 0 but prints as an empty
 * string. Anything else is converted to double at construction and printed through
 * StringOperations.DecodeFloat.
 */
using System;
using Pelretec.FrameWork;

namespace Pelretec.SpecTransaction.ValueTypes
{
    /// <summary>
    /// 元件参数的值：数值，或编码为数值的连接字符串 (见 StringOperations)。
    /// 由 null 构造的是空值：显示为空，取值为 0。
    /// </summary>
    public class ParamValue
    {
        private bool m_bEmpty;
        private double m_dValue;

        public ParamValue(object value)
        {
            m_bEmpty = value == null;
            if (!m_bEmpty)
            {
                m_dValue = Convert.ToDouble(value);
            }
        }

        public double Value
        {
            get { return m_bEmpty ? 0 : m_dValue; }
        }

        /// <summary>
        /// Casting a null ParamValue throws NullReferenceException, while an empty one casts to 0.
        /// </summary>
        public static explicit operator double(ParamValue o)
        {
            return o.Value;
        }

        /// <summary>
        /// 编码的文字显示为文字，其它显示为数值本身
        /// </summary>
        public override string ToString()
        {
            if (m_bEmpty)
            {
                return string.Empty;
            }
            return Convert.ToString(StringOperations.DecodeFloat(m_dValue));
        }
    }
}
