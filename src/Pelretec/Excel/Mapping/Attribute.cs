/*
 * Tag holding three strings, Name, Type and Form, as plain get/set properties that start as null
 * and are not checked. It uses Tag's parameterless constructor and adds no behaviour of its own.
 */
using System;

namespace Pelretec.Excel.Mapping
{
    public class Attribute : Tag
    {
        string m_strName;
        string m_strType;
        string m_strForm;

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
