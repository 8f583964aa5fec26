/*
 * Tag carrying one Range string, built with Tag's parameterless constructor.
 */
using System;

namespace Pelretec.Excel
{
    class AutoFilter : Tag
    {
        string m_strRange;

        public string Range
        {
            get
            {
                return m_strRange;
            }
            set
            {
                m_strRange = value;
            }
        }
    }
}
