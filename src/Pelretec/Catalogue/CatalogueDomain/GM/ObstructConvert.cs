/*
 * Maps a collision setting between the integer codes 0, 1 and 2 and the descriptions no collision,
 * soft collision and hard collision. As a StringConverter, it offers those descriptions as a
 * closed drop-down list in a property grid. The two static ConvertTo overloads translate in each
 * direction by matching position in two parallel arrays.
 */
using System;
using System.ComponentModel;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    public class ObstructConvert : StringConverter
    {
        /// <summary>
        /// The two arrays are paired by index, so they must keep the same length and order.
        /// </summary>
        private static int[] m_StandValues = { 0, 1, 2 };
        private static string[] m_StandValueDescs = { "没有碰撞", "软碰撞", "硬碰撞" };

        //返回数值对应的描述
        public static string ConvertTo(int nValue)
        {
            // Example: 2 matches at index 2 and returns hard collision, while 7 matches nothing
            // and falls back to the index 0 description.
            int i = 0;
            foreach (int j in m_StandValues)
            {
                if (j == nValue)
                {
                    return m_StandValueDescs[i];
                }
                i++;
            }
            return m_StandValueDescs[0];
        }

        //返回描述对应的数值
        public static int ConvertTo(string strValue)
        {
            // The comparison is exact and case-sensitive. Null or unknown text returns 0.
            int i = 0;
            foreach (string str in m_StandValueDescs)
            {
                if (str.Equals(strValue))
                {
                    return m_StandValues[i];
                }
                i++;
            }
            return m_StandValues[0];
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returning true here makes the grid accept only the listed descriptions, not free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// 返回标准值的描述集合
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(m_StandValueDescs);
        }

        /// <summary>
        /// 指出指定值对象是否有效。
        /// </summary>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Values that are not strings are left to the base StringConverter check.
            if (value is string)
            {
                string strValue = value as string;

                foreach (string str in m_StandValueDescs)
                {
                    if (str.Equals(strValue))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
                return base.IsValid(context, value);
        }
    }
}
