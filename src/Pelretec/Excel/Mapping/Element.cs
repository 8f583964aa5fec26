/*
 * Tag subclass that holds an element tag's attribute values as plain fields, with no parsing or
 * validation: Name, Type, Form, MinOccurs, MaxOccurs and Nillable.
 */
using System;

namespace Pelretec.Excel.Mapping
{
    public class Element : Tag
    {
        /// <summary>
        /// Backs MinOccurs, not the property declared just below it; MaxOccurs reads
        /// m_strMaxOccurs, which is declared after that property.
        /// </summary>
        private string m_strMinOccurs;

        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public string MaxOccurs
        {
            get
            {
                return m_strMaxOccurs;
            }
            set
            {
                m_strMaxOccurs = value;
            }
        }
        /// <summary>
        /// Backs MaxOccurs above; the occurrence bounds stay strings, so any text is kept exactly
        /// as given.
        /// </summary>
        private string m_strMaxOccurs;
        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public string MinOccurs
        {
            get
            {
                return m_strMinOccurs;
            }
            set
            {
                m_strMinOccurs = value;
            }
        }

        /// <summary>
        /// Defaults to false; it is the only attribute here that is not a string.
        /// </summary>
        private bool m_bNillable = false;
        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public bool Nillable
        {
            get
            {
                return m_bNillable;
            }
            set
            {
                m_bNillable = value;
            }
        }

        private string m_strType;
        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public string Type
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }

        private string m_strName;
        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        private string m_strForm;
        /// <summary>
        /// 通常为Element的标签属性值。
        /// </summary>
        public string Form
        {
            get
            {
                return m_strForm;
            }
            set
            {
                m_strForm = value;
            }
        }
    }
}
