/*
 * Converts PelretecEnum values to the names used as module names and message ids, and back. On
 * first use it builds a value-to-name table from the enum's public static fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pelretec.FrameWork
{
    /// <summary>
    /// 枚举与字符串的转换: 模块名字和消息ID由此得到
    /// </summary>
    public class PelretecEnumConverter
    {
        private static Dictionary<PelretecEnum, string> m_dictNames;

        /// <summary>
        /// Several members share one value; the name given is the first member declared with it.
        /// </summary>
        public static string ToString(PelretecEnum e)
        {
            // The table is built once, on the first call, in a local variable and assigned to the
            // field only when complete.
            if (m_dictNames == null)
            {
                Dictionary<PelretecEnum, string> dictNames = new Dictionary<PelretecEnum, string>();
                foreach (FieldInfo field in typeof(PelretecEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    PelretecEnum value = (PelretecEnum)field.GetValue(null);
                    if (!dictNames.ContainsKey(value))
                    {
                        dictNames.Add(value, field.Name);
                    }
                }
                m_dictNames = dictNames;
            }
            string strName;
            if (m_dictNames.TryGetValue(e, out strName))
            {
                return strName;
            }
            // A value that no member carries comes back as its number, e.g. 999 gives "999".
            return ((int)e).ToString();
        }

        public static PelretecEnum FromString(string str)
        {
            // Enum.Parse also accepts a numeric string, so the numeric fallback of ToString reads
            // back; an unknown name throws ArgumentException.
            return (PelretecEnum)Enum.Parse(typeof(PelretecEnum), str);
        }
    }
}
