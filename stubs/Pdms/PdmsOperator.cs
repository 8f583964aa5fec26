using System;
using System.Collections.Generic;

// Stand-in for PDMS's attribute readers (PdmsDars.dll). A PDMS element is given as its
// attributes' texts (attribute name -> text as PDMS answers it, e.g. "N 45 E", "1 2 3",
// "Y is N and Z is U"); each reader turns one attribute's text into its value. Built into
// Pelretec.dll with the type directory; PdmsDars.dll forwards it there.
namespace Pelretec.PdmsDars
{
    public class PdmsOperator
    {
        /// <summary>
        /// An axis attribute ("N 45 E", "-X"): its text, upper case, single-spaced.
        /// </summary>
        public static object GetAttribAxis(IDictionary<string, string> element, string strAttrib)
        {
            string strText;
            if (!element.TryGetValue(strAttrib, out strText) || strText == null)
                return null;
            return string.Join(" ", strText.ToUpperInvariant().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// A point-set attribute: the point numbers it lists.
        /// </summary>
        public static object GetAttribPts(IDictionary<string, string> element, string strAttrib)
        {
            string strText;
            if (!element.TryGetValue(strAttrib, out strText) || strText == null)
                return null;
            List<int> pts = new List<int>();
            foreach (string str in strText.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                pts.Add(int.Parse(str));
            return pts.ToArray();
        }

        /// <summary>
        /// An orientation attribute ("Y is N and Z is U"): its Z direction ("U").
        /// </summary>
        public static object GetAttribDirZ(IDictionary<string, string> element, string strAttrib)
        {
            string strText;
            if (!element.TryGetValue(strAttrib, out strText) || strText == null)
                return null;
            int nIndex = strText.ToUpperInvariant().LastIndexOf("Z IS ");
            if (nIndex < 0)
                return null;
            return strText.Substring(nIndex + 5).Trim();
        }
    }
}
