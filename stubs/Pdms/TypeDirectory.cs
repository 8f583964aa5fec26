using System;
using System.Collections.Generic;
using System.IO;

// Stand-in for PDMS's type directory (PdmsDars.dll): which PDMS attribute a Pelretec property of
// an element type is written as. The table is ROOT\config\PdmsTypeDirectory.txt (ROOT = the folder
// above the one holding this assembly), one mapping a line, tab-separated:
//     TYPE  PelretecProperty  PdmsAttribute  KIND
// TYPE "*" applies to every type (a line for the exact type wins). KIND is STRING or VALUE (a
// standard attribute, written as its value), or AXIS, PTS, DIRZ (read by PdmsOperator's readers of
// that name), SPECIAL (written by the caller's own rule) or NONE (the property is no PDMS
// attribute of that type, though a "*" line names one). Lines starting with # are comments.
// Without the file no property has a PDMS attribute. GetPelretecPropName reads the table the
// other way: the Pelretec property a PDMS attribute name (in full, or cut short as PDMS allows it,
// e.g. TEMP for Temperature) stands for. The plug-in compiles against this class, so it is built
// into Pelretec.dll; PdmsDars.dll, which the plug-in loads by file, forwards it there.
namespace Pelretec.PdmsDars
{
    public class TypeDirectory
    {
        /// <summary>
        /// Reads one attribute of a PDMS element (attribute name -> its text) as a value.
        /// </summary>
        public delegate object GetAttribAnyType(IDictionary<string, string> element, string strAttrib);

        public class PdmsTypeInfo
        {
            public string strPdmsProp;
            public bool IsStandard;
            public GetAttribAnyType process;
            internal bool m_bString;
        }

        private static Dictionary<string, PdmsTypeInfo> m_table;
        // (type, Pelretec property, PDMS attribute) of each line, in file order
        private static List<string[]> m_rows;

        public static PdmsTypeInfo GetTypeInfoToMacro(string strType, string strPropName)
        {
            Dictionary<string, PdmsTypeInfo> table = GetTable();
            PdmsTypeInfo info;
            if (table.TryGetValue(Key(strType, strPropName), out info))
                return info.strPdmsProp == null ? null : info;
            if (table.TryGetValue(Key("*", strPropName), out info))
                return info;
            return null;
        }

        /// <summary>
        /// The Pelretec property of strType that the PDMS attribute strPdmsName names: a line of
        /// the type wins over a line of "*", an attribute named in full over one it abbreviates (at
        /// least three letters, naming one attribute alone). Null when none does.
        /// </summary>
        public static string GetPelretecPropName(string strType, string strPdmsName)
        {
            GetTable();
            if (strPdmsName == null)
                return null;
            string strName = strPdmsName.Trim().ToUpperInvariant();
            foreach (string strRowType in new string[] { (strType ?? "").ToUpperInvariant(), "*" })
            {
                string strFound = null;
                int nFound = 0;
                foreach (string[] row in m_rows)
                {
                    if (row[0] != strRowType)
                        continue;
                    // a property that is no PDMS attribute of the type (NONE) answers no name
                    if (row[2] == null || GetTypeInfoToMacro(strType, row[1]) == null)
                        continue;
                    string strAttrib = row[2].ToUpperInvariant();
                    if (strAttrib == strName)
                        return row[1];
                    if (strName.Length >= 3 && strAttrib.StartsWith(strName) && row[1] != strFound)
                    {
                        strFound = row[1];
                        nFound++;
                    }
                }
                if (nFound == 1)
                    return strFound;
            }
            return null;
        }

        public static bool IsString(PdmsTypeInfo info)
        {
            return info != null && info.m_bString;
        }

        private static string Key(string strType, string strPropName)
        {
            return (strType ?? "").ToUpperInvariant() + "\t" + (strPropName ?? "").ToUpperInvariant();
        }

        private static Dictionary<string, PdmsTypeInfo> GetTable()
        {
            if (m_table != null)
                return m_table;
            Dictionary<string, PdmsTypeInfo> table = new Dictionary<string, PdmsTypeInfo>();
            List<string[]> rows = new List<string[]>();
            string strDir = Path.GetDirectoryName(typeof(TypeDirectory).Assembly.Location);
            string strFile = Path.Combine(Path.Combine(Path.GetDirectoryName(strDir), "config"), "PdmsTypeDirectory.txt");
            if (File.Exists(strFile))
            {
                foreach (string strLine in File.ReadAllLines(strFile))
                {
                    if (strLine.Trim().Length == 0 || strLine.StartsWith("#"))
                        continue;
                    string[] parts = strLine.Split('\t');
                    if (parts.Length < 4)
                        throw new FormatException(strFile + ": " + strLine);
                    PdmsTypeInfo info = new PdmsTypeInfo();
                    info.strPdmsProp = parts[2].Trim();
                    string strKind = parts[3].Trim().ToUpperInvariant();
                    info.m_bString = strKind == "STRING";
                    info.IsStandard = strKind == "STRING" || strKind == "VALUE";
                    if (strKind == "AXIS")
                        info.process = PdmsOperator.GetAttribAxis;
                    else if (strKind == "PTS")
                        info.process = PdmsOperator.GetAttribPts;
                    else if (strKind == "DIRZ")
                        info.process = PdmsOperator.GetAttribDirZ;
                    else if (strKind == "NONE")
                        info.strPdmsProp = null;
                    else if (strKind != "STRING" && strKind != "VALUE" && strKind != "SPECIAL")
                        throw new FormatException(strFile + ": " + strLine);
                    table[Key(parts[0].Trim(), parts[1].Trim())] = info;
                    rows.Add(new string[] { parts[0].Trim().ToUpperInvariant(), parts[1].Trim(), info.strPdmsProp });
                }
            }
            m_rows = rows;
            m_table = table;
            return m_table;
        }
    }
}
