/*
 * Holds a spec answer that is either a number or a text, kept as a display string plus, when that
 * string is all digits with at most one dot, its parsed double. The Value setter normalizes input
 * through CreateDisplayValue and recomputes the numeric state. The string and ISpecAnswerType
 * constructors, the implicit conversion from string and SpecAnswerConverter all set the value
 * through that setter. Equality and hashing use the string, while ordering puts every text answer
 * before every numeric one and compares numbers by value. SpecAnswerConverter lets grids and
 * property editors turn strings into SpecAnswer and back.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Pelretec.Catalogue.CatalogueDomain;

#endregion // Using Directives

namespace Pelretec.SpecTransaction.ValueTypes
{
    /// <summary>
    /// 作为规格表至中的常用对象
    /// </summary>
    [ValueTypeDescriptionAttribute("等级筛选值(字符串 或 浮点数)")]
    public class SpecAnswer : IComparable
    {
        /// <summary>
        /// 管接头设定的编基准，超出部分以字符串显示
        /// </summary>
        private const double CONN_TYPE_BASE = 531442;

        /// <summary>
        /// 存储的字符串值
        /// </summary>
        private string m_strValue;

        /// <summary>
        /// 取指定范围内的值
        /// </summary>
        public string Value
        {
            get
            {
                return m_strValue;
            }
            set
            {
                // The comparison is against the stored display string, so assigning the same
                // string again does nothing. Assigning null to a new instance also does nothing,
                // which leaves Value null rather than empty.
                if (m_strValue != value)
                {
                    // Large numbers are turned into text first. Numeric state is then judged on
                    // the result, so a converted value counts as numeric only if the converted
                    // string is itself made of digits and a dot.
                    m_strValue = CreateDisplayValue(value);
                    m_bIsDouble = IsDoubleLike(m_strValue);
                    if (m_bIsDouble)
                    {
                        m_dValue = GetDoubleValue(m_strValue);
                    }
                }
            }
        }

        /// <summary>
        /// 存储缺省值
        /// </summary>
        private double m_dValue = double.NaN;

        /// <summary>
        /// Stays NaN until a numeric value is set.
        /// </summary>
        public double ValueD
        {
            get { return m_dValue; }
        }

        private bool m_bIsDouble;
        public bool IsDouble
        {
            get { return m_bIsDouble; }            
        }

        public SpecAnswer()
        {
        }
        public SpecAnswer(string s)
        {
            this.Value = s;
        }
        public SpecAnswer(ISpecAnswerType iAns)
        {
            if (iAns != null)
            {
                // GetAnswer reduces the answer pair to one string; a null argument leaves the
                // answer unset.
                this.Value = GetAnswer(iAns.Answer, iAns.Tanswer);
            }
        }

        /// <summary>
        /// 产生用于显示的字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string CreateDisplayValue(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            bool isDouble  = IsDoubleLike(value);
            if (isDouble)
            {
                double dV = double.Parse(value);
                // Numbers at or above CONN_TYPE_BASE are replaced by the text that
                // ConfigService.ConvertDoubleToString gives for them. Smaller numbers and all
                // non-numeric text are kept as typed, so "010" stays "010".
                if (dV >= CONN_TYPE_BASE)
                {
                    return ConfigService.ConvertDoubleToString(dV);
                }
            }
            return value;
        }

        /// <summary>
        /// 是否类同于浮点数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsDoubleLike(string value)
        {
            // Accepts only ASCII digits with at most one dot: "12", "1.5", "5." and ".5" pass,
            // while "-1", "1e3", "1,5", "1.2.3" and a lone "." fail. Signed or exponent forms are
            // therefore kept as text.
            if (value != null && value.Length > 0 && value != ".")
            {
                bool dotFlag = false;
                foreach (char c in value)
                {
                    if (c == '.')
                    {
                        if (dotFlag)
                        {
                            return false;
                        }
                        dotFlag = true;
                        continue;
                    }
                    if (c < '0' || c > '9')
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        private double GetDoubleValue(string value)
        {
            return double.Parse(Value);
        }

        #region 强制类型转换 ==============
        /// <summary>
        /// 强制类型转换 SpecAnswer --> string
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static implicit operator string(SpecAnswer o)
        {
            if (o == null)
            {
                return null;
            }
            return o.Value;
        }


        /// <summary>
        /// 强制类型转换 string --> SpecAnswer
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static implicit operator SpecAnswer(string s)
        {
            return new SpecAnswer(s);
        }

        /// <summary>
        /// 取等级筛选结果：优先去strAns
        /// </summary>
        /// <param name="dA"></param>
        /// <param name="strA"></param>
        /// <returns></returns>
        public static string GetAnswer(double dA, string strA)
        {
            // The text wins only when the number is exactly zero: (0, "A1") gives "A1", (15, "A1")
            // gives "15" and (0, null) gives "0".
            if (dA == 0 && strA != null && strA.Length > 0)
            {
                return strA;
            }
            else
            {
                return dA.ToString();
            }
        }
        #endregion

        #region 常规对象属性重置 ==============================
        public override bool Equals(object obj)
        {
            if (obj is SpecAnswer)
            {
                SpecAnswer sa = (SpecAnswer)obj;
                // Equality is by exact string, so "1.0" and "1" are different answers although
                // both are numeric.
                return sa.Value == this.Value;
            }
            else if (obj is string)
            {
                string s = (string)obj;
                return this.Value == s;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares; a null value hashes to 0.
            if (this.Value == null)
            {
                return 0;
            }
            return this.Value.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the raw field, which is null for an instance whose value was never set.
            return this.m_strValue;
        }

        #endregion
        #region IComparable 成员

        public int CompareTo(object obj)
        {
            if (obj is SpecAnswer)
            {
                SpecAnswer other = obj as SpecAnswer;
                // Text answers sort before numbers. Comparing "9" with "10" gives -1 by value, and
                // comparing "ABC" with "9" gives -1 whatever the content.
                if (this.IsDouble)
                {
                    if (other.IsDouble)
                    {
                        return ValueD.CompareTo(other.ValueD);
                    }
                    else  // 浮点数 大于规格值
                    {
                        return 1; 
                    }
                }
                else
                {
                    if (other.IsDouble)
                    {
                        return -1; //规格 小于浮点数 
                    }
                    else
                    {
                        // Two text answers are compared with culture-sensitive string.Compare.
                        return string.Compare(m_strValue, other.m_strValue);
                    }
                }
            }
            else
            {
                // Any other object is compared with the stored string through string.CompareTo.
                return m_strValue.CompareTo(obj);
            }
        }

        #endregion
    }

    /// <summary>
    /// 自定义规格转换类
    /// </summary>
    public class SpecAnswerConverter : TypeConverter, ITypePraser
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
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return new SpecAnswer((string)value);
            }
            // Input that is not a string, including null, yields an empty answer instead of
            // throwing.
            return new SpecAnswer(string.Empty);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value == null)
                {
                    return string.Empty;
                }
                if (value is SpecAnswer)
                {
                    // Formats through ToString, so an answer whose value was never set formats as
                    // null.
                    return value.ToString();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #region ITypePraser 成员

        Type ITypePraser.DimType()
        {
            return typeof(SpecAnswer);
        }

        bool ITypePraser.IsInputValid(object obj, DataGridViewCell cell, out string strMessage)
        {
            // No input is rejected here, and the message is always empty.
            strMessage = "";
            return true;
        }

        object ITypePraser.ParsingFrom(object obj, DataGridViewCell cell)
        {
            // Goes through ConvertFrom, so a cell value that is not a string becomes an empty
            // answer.
            return this.ConvertFrom(null, null, obj) as SpecAnswer;
        }

        object ITypePraser.FormattingTo(object obj, DataGridViewCell cell)
        {
            // Uses the TypeConverter overload with no context and the current culture; a null
            // input gives an empty string.
            return this.ConvertTo(obj, typeof(string)) as string;
        }

        #endregion
    }
}
