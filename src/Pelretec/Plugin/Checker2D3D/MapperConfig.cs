/*
 * Holds a serializable list of Mapper expression pairs, plus a title, an index name and two other
 * text settings. Trim rewrites each Mapper's Excel expression and the 类型, IndexName and 标识 values
 * into uppercase with whitespace removed inside brackets. This matches the bracketed form that
 * ExcelData builds for cells and column names.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Plugin.Checker2D3D
{
    [Serializable]
    public class MapperConfig : Pelretec.FrameWork.SerializeConfig
    {
        private List<Mapper> m_list = new List<Mapper>();
        private string m_title;
        private string m_index;
        private string m_types;
        private string m_name;

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string IndexName
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public string 类型
        {
            get { return m_types; }
            set { m_types = value; }
        }

        public string 标识
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public List<Mapper> List
        {
            get { return m_list; }
            set { m_list = value; }
        }

        /// <summary>
        /// Pdms expressions and Title are left unchanged.
        /// </summary>
        public void Trim()
        {
            foreach (Mapper m in m_list)
            {
                m.Excel = Trim(m.Excel);
            }
            m_types = Trim(m_types);
            m_index = Trim(m_index);
            m_name = Trim(m_name);
        }

        /// <summary>
        /// 去除方括号内的空白字符, 并转为大写
        /// </summary>
        private string Trim(string val)
        {
            // Null and empty both become "", so the trimmed properties are never null afterwards.
            if (string.IsNullOrEmpty(val))
            {
                return "";
            }
            string str = "";
            // '[' turns bracket mode on before its own check, and ']' turns it off before being
            // appended, so both brackets are kept. Only spaces, newlines and tabs inside brackets
            // are dropped, while the whole string is uppercased. Example: " [ len ] + 1 " becomes
            // "[LEN] + 1", keeping the spaces outside the brackets.
            bool isInBrack = false;
            for (int i = 0; i < val.Length; i ++ )
            {
                if (val[i] == '[')
                {
                    isInBrack = true;
                }
                else if (val[i] == ']')
                {
                    isInBrack = false;
                }
                if (isInBrack)
                {
                    if (val[i] != ' ' && val[i] != '\n' && val[i] != '\t')
                    {
                        str += val[i];
                    }
                }
                else
                {
                    str += val[i];
                }
            }
            return str.ToUpper().Trim();
        }
    }

    /// <summary>
    /// Pairs a Pdms expression with an Excel expression; MapperConfig.Trim normalises only the
    /// Excel one.
    /// </summary>
    [Serializable]
    public class Mapper
    {
        private string m_pdmsExpress;
        private string m_excelExpress;

        /// <summary>
        /// pdms
        /// </summary>
        public string Pdms
        {
            get { return m_pdmsExpress; }
            set { m_pdmsExpress = value; }
        }

        /// <summary>
        /// excel
        /// </summary>
        public string Excel
        {
            get { return m_excelExpress; }
            set { m_excelExpress = value; }
        }
    }
}
