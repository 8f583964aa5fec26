/*
 * An attribute that carries one description string, set once through the constructor and read back
 * through Description.
 */
using System;
using System.ComponentModel;

namespace Pelretec.SpecTransaction.ValueTypes
{
    public sealed class ValueTypeDescriptionAttribute : Attribute
    {
        private string m_strDescription;

        public string Description
        {
            get
            {
                return m_strDescription;
            }
        }

        public ValueTypeDescriptionAttribute(string strDes)
        {
            this.m_strDescription = strDes;
        }
    }
}
