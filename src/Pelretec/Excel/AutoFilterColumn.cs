/*
 * Tag holding one filter column's settings: a hidden flag, an unsigned index, a FilterType and a
 * double value, all plain get/set properties without checks.
 */
using System;

namespace Pelretec.Excel
{
    public class AutoFilterColumn : Tag
    {
        bool m_bHidden;
        /// <summary>
        /// Unsigned, so a negative index cannot be stored. All four fields start at their type's
        /// default: false, 0, the zero FilterType and 0.0.
        /// </summary>
        ulong m_ulIndex;
        FilterType m_eType;
        double m_dbValue;

        public bool Hidden
        {
            get
            {
                return m_bHidden;
            }
            set
            {
                m_bHidden = value;
            }
        }

        public ulong Index
        {
            get
            {
                return m_ulIndex;
            }
            set
            {
                m_ulIndex = value;
            }
        }

        public FilterType Type
        {
            get
            {
                return m_eType;
            }
            set
            {
                m_eType = value;
            }
        }

        public double Value
        {
            get
            {
                return m_dbValue;
            }
            set
            {
                m_dbValue = value;
            }
        }
    }
}
