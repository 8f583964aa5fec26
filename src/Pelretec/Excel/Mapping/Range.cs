/*
 * Tag types for Excel XML mapping whose Text holds an R1C1-style reference. Range reads and
 * rewrites the row and column either in a sheet-qualified form such as "Sheet!R3C2" or
 * "Sheet!R3C2:R5C4", or in the relative form "RC[n]". HeaderRange does the same for a bare
 * "R<r>C<c>". Both setters do nothing while ForbidChange is true. The remaining classes add
 * nothing to SimpleTag.
 */
using System;
using System.Text.RegularExpressions;

namespace Pelretec.Excel.Mapping
{
    public class Range : SimpleTag
    {
        public Range()
        {
        }

        /// <summary>
        /// 行序数，起始值为1
        /// </summary>
        public int IndexRow
        {
            get
            {
                // Without a '!', nIndex stays -1, or becomes 0 when '!' is the first character,
                // and that value is returned as the row.
                int nIndex = Text.IndexOf('!');
                if (nIndex > 0)
                {
                    // For example, "'S'!R3C2:R5C4" becomes "3C2:5C4" once the R is removed, then
                    // "3C2C5C4", which splits into 3, 2, 5, 4, so the row is 3. If the first part
                    // does not parse, TryParse leaves 0.
                    string strR1C1 = Text.Substring(nIndex + 1);
                    strR1C1 = strR1C1.Replace("R", "");

                    strR1C1 = strR1C1.Replace(":", "C");
                    string[] arrays = strR1C1.Split('C');

                    int.TryParse(arrays[0], out nIndex);
                }
                
                return nIndex;
            }
            set
            {
                if (ForbidChange)
                    return;
                if (Text.IndexOf('!') > 0)
                {
                    // The regex lookahead stops "R3" from also matching the start of "R30".
                    string strOldRow = string.Format("R{0}", IndexRow);
                    // Replace changes every "R<n>" match, including the end of a range whose row
                    // is the same.
                    Text = Regex.Replace(Text, strOldRow + @"(?!\d)", string.Format("R{0}", value));
                }
            }
        }
        /// <summary>
        /// 列序数，起始值为1
        /// </summary>
        public int IndexColumn
        {
            get
            {
                int nIndex = Text.IndexOf('!');
                if (nIndex > 0)
                {
                    string strR1C1 = Text.Substring(nIndex + 1);
                    strR1C1 = strR1C1.Replace("R", "");

                    strR1C1= strR1C1.Replace(":", "C");
                    string[] arrays = strR1C1.Split('C');

                    // Using the same split as IndexRow, the second part is the start column, so
                    // "'S'!R3C2:R5C4" gives 2.
                    int.TryParse(arrays[1], out nIndex);
                    return nIndex;
                }

                //ocode: RC[-2]
                else
                {
                    // Relative form: "RC[2]" gives 3 and "RC[-2]" gives -1, so the result is the
                    // bracketed offset plus one, and a bare "RC" gives 1. Any other text makes
                    // int.Parse throw.
                    string strColValue = Text.Replace("RC", "");
                    strColValue = strColValue.Trim(new char[] { '[', ']' });
                    if (strColValue != "")
                        nIndex = int.Parse(strColValue) + 1;
                    else
                        nIndex = 1;
                    return nIndex;
                }
            }
            set
            {
                if (ForbidChange)
                    return;
                if (Text.IndexOf('!') > 0)
                {
                    string strOldRow = string.Format("C{0}", IndexColumn);
                    Text = Regex.Replace(Text, strOldRow + @"(?!\d)", string.Format("C{0}", value));
                }
                else
                {
                    // The inverse of the getter: 3 is written as "RC[2]", and any value of 1 or
                    // less is written as "RC".
                    if (value > 1)
                        Text = string.Format("RC[{0}]", value - 1);
                    else
                        Text = string.Format("RC");
                }
            }
        }
        public string SheetName
        {
            get
            {
                int nIndex = Text.IndexOf('!');
                if (nIndex > 0)
                {
                    string strName = Text.Substring(0, nIndex);
                    // Surrounding single quotes are stripped, so "'My Sheet'!R1C1" gives "My
                    // Sheet". Text without a '!' gives an empty string.
                    return strName.Trim(new char[] { '\'' });
                }
                return "";
            }
        }
        /// <summary>
        /// 禁止改变标识
        /// </summary>
        public bool ForbidChange
        {
            get { return m_bForbidChange; }
            set { m_bForbidChange = value; }
        }
        bool m_bForbidChange = false;
    }
    public class HeaderRange : SimpleTag
    {
        public HeaderRange()
        {
        }

        /// <summary>
        /// 行序数，起始值为1
        /// </summary>
        public int IndexRow
        {
            get
            {
                // For example, "R2C5" becomes "2C5" and splits into row 2 and column 5. Text of
                // any other shape throws from int.Parse or from the array index.
                string strR1C1 = Text.Replace("R", "");

                string[] arrays = strR1C1.Split('C');
                return int.Parse(arrays[0]);
            }
            set
            {
                if (ForbidChange)
                    return;
                string strOldRow = string.Format("R{0}", IndexRow);
                // Unlike Range, this is a plain substring replace with no lookahead, and it
                // replaces every occurrence of the old text. For example, "R1C1" with IndexRow set
                // to 4 becomes "R4C1".
                Text = Text.Replace(strOldRow, string.Format("R{0}", value));
            }
        }
        /// <summary>
        /// 列序数，起始值为1
        /// </summary>
        public int IndexColumn
        {
            get
            {
                string strR1C1 = Text.Replace("R", "");

                string[] arrays = strR1C1.Split('C');
                return int.Parse(arrays[1]);
            }
            set
            {
                if (ForbidChange)
                    return;
                string strOldRow = string.Format("C{0}", IndexColumn);
                Text = Text.Replace(strOldRow, string.Format("C{0}", value));
            }
        }
        /// <summary>
        /// 禁止改变标识
        /// </summary>
        public bool ForbidChange
        {
            get { return m_bForbidChange; }
            set { m_bForbidChange = value; }
        }
        bool m_bForbidChange = false;
    }
    public class FilterOn : SimpleTag
    {
        public FilterOn()
        {
        }
    }
    public class XPath : SimpleTag
    {
        public XPath()
        {
        }
    }
    public class XSDType : SimpleTag
    {
        public XSDType()
        {
        }
    }
    public class Aggregate : SimpleTag
    {
        public Aggregate()
        {
        }
    }
    public class CellForMap : SimpleTag
    {
        public CellForMap()
        {
        }
    }
}
