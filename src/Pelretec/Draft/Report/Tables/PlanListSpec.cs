/*
 * Holds formatting settings for a table column: a count of decimal digits, a default text and two
 * use counts, each freely settable. ToString turns a number into text with at most DecimalDigits
 * fractional digits, and Default lazily builds one shared instance that starts with the same
 * values as the field initializers.
 */
using System;

namespace Pelretec.Draft.Report.Tables
{
    public class PlanListSpec
   {
        private uint m_nDecimalDigits = 0;
        public uint MTextUse
        {
            get { return m_nMTextUse; }
            set { m_nMTextUse = value; }
        }
        public uint DTextUse
        {
            get { return m_nDTextUse; }
            set { m_nDTextUse = value; }
        }
        public string DefaultValue
        {
            get { return m_strDefaultValue; }
            set { m_strDefaultValue = value; }
        }
        public uint DecimalDigits
        {
            get { return m_nDecimalDigits; }
            set { m_nDecimalDigits = value; }
        }
        /// <summary>
        /// The format is built in two steps: with DecimalDigits = 2 the first line gives "##", the
        /// doubled braces then yield "{0, 1:0.##}", so 3.14159 becomes "3.14" and 2.5 becomes
        /// "2.5"; the width of 1 only sets a minimum of one character.
        /// </summary>
        public string ToString(double dbValue)
        {
            string strFormat = new string('#', (int)this.DecimalDigits);
            strFormat = String.Format("{{0, 1:0.{0}}}", strFormat);
            return String.Format(strFormat, dbValue); 
        }
        private string m_strDefaultValue = "";
        private uint m_nMTextUse = 1;
        private uint m_nDTextUse = 1;

        // Default policy
        private static PlanListSpec ms_Default;

        /// <summary>
        /// Built on first access and returned as the same object on every later call, so a change
        /// made through it is seen by all callers.
        /// </summary>
        public static PlanListSpec Default
        {
            get {
                if (ms_Default == null)
                {
                    ms_Default = new PlanListSpec();
                    ms_Default.DecimalDigits = 0;
                    ms_Default.DefaultValue = "";
                    ms_Default.MTextUse = 1;
                    ms_Default.DTextUse = 1;
                }
                return ms_Default;
            }
        }
    }
}
