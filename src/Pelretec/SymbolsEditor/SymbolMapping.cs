/*
 * Plain holder for one mapping entry: a type number, a description that starts empty, and a list
 * of rule numbers.
 */
using System.Collections.Generic;

namespace Pelretec.SymbolsEditor
{
    /// <summary>
    /// 符号映射：Symbols.Config 第三节的一行，"SKey 类型编号 描述;规则;规则..."
    /// </summary>
    internal class SymbolMapping
    {
        // 符号的类型编号
        private int m_nType;
        public int Type
        {
            get { return m_nType; }
            set { m_nType = value; }
        }

        // 符号的类型描述
        private string m_strDescription = "";
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        // 符号的类型规则
        private List<int> m_listRules = new List<int>();
        /// <summary>
        /// Read-only reference to a list created with the object. Callers fill it in place instead
        /// of replacing it.
        /// </summary>
        public List<int> Rules
        {
            get { return m_listRules; }
        }
    }
}
