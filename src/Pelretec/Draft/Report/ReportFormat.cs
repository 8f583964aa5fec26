/*
 * Describes one report table: its name, item name, column definitions, type and ruler strings, the
 * file it is stored in and an optional sequence column. GetColumnNames and GetGlobalNames turn the
 * column list into distinct header names by passing each name through GetUniqueName. Clone derives
 * a new format under another name, and CreateFileName supplies a default file path when there is
 * no file name to reuse.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using System.Xml.Serialization;
namespace Pelretec.Draft.Report
{
    public class ReportFormat
    {
        /// <summary>
        /// IsStatic defaults to true, and Clone copies it unchanged.
        /// </summary>
        private bool m_bIsStatic = true;
        public bool IsStatic
        {
            get { return m_bIsStatic; }
            set { m_bIsStatic = value; }
        }

        
        private string m_strFileName;

        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }

         /// <summary>
         /// Used as the first column name by GetColumnNames only while IsUserSeq is true.
         /// </summary>
         private string  m_strSeqName= "Sequ";
        public string  SeqName
        {
            get { return m_strSeqName; }
            set { m_strSeqName = value; }
        }
             
        private bool m_bIsUserSeq;
        public bool  IsUserSeq
        {
            get { return m_bIsUserSeq; }
            set { m_bIsUserSeq = value; }
        }

        private bool m_bUniqueNotEqualForNull = true;
        public bool  UniqueNotEqualForNull
        {
            get { return m_bUniqueNotEqualForNull; }
            set { m_bUniqueNotEqualForNull = value; }
        }

        /// <summary>
        /// RealFileName is not serialised. Reading it expands FileName through
        /// PathConvert.GetFullpath, and setting it stores the relative form.
        /// </summary>
        [XmlIgnore]
        public string RealFileName
        {
            get { return PathConvert.GetFullpath(m_strFileName); }
            set { m_strFileName = PathConvert.GetRelativepath(value); }
        }
        /// <summary>
        /// The copy shares the same ReportColumn objects, because AddRange copies references, so
        /// editing a column changes it in both formats. Rulers and Types get their own lists
        /// holding the same strings.
        /// </summary>
        public ReportFormat Clone(string strName)
        {
            ReportFormat newFomat = new ReportFormat();
            newFomat.Columns.AddRange(this.Columns);
            // Name must be set before CreateFileName runs on the new format, because that path is
            // built from Name.
            newFomat.Name = strName;
            if (FileName != null)
            {
                // Keeps everything up to and including the last backslash and swaps the file part
                // for the new name. For example, "$\A\old.xml" cloned as "new" becomes
                // "$\A\new.xml". With no backslash, index is -1 and the result is just "new.xml".
                int index = FileName.LastIndexOf("\\");
                string strnewFileName = FileName.Substring(0, index + 1) + strName + ".xml";
                newFomat.FileName = strnewFileName;
            }
            else
            {
                newFomat.FileName =newFomat.CreateFileName();
            }
            newFomat.ItemName = this.ItemName;
            newFomat.Rulers.AddRange(this.Rulers);
            newFomat.Types.AddRange(this.Types);
            newFomat.IsStatic = this.IsStatic;
            newFomat.SeqName = this.SeqName;
            newFomat.IsUserSeq = this.IsUserSeq;
            newFomat.UniqueNotEqualForNull = this.UniqueNotEqualForNull;
            return newFomat;
        }


        /// <summary>
        /// With a null Name, string.Format inserts an empty string, so the path ends in "\.xml".
        /// </summary>
        public string CreateFileName()
        {
           return string.Format(@"$\Config\Draft\NewReport\Table\{0}.xml", this.Name);
        }

        /// <summary>
        /// The sequence column comes first when IsUserSeq is set, followed by the non-global
        /// columns in list order. Each name is made distinct from those already added. For example,
        /// SeqName "Sequ" followed by a column also named "Sequ" yields "Sequ" and "Sequ1".
        /// </summary>
        public List<string> GetColumnNames()
        {
            List<string> strColumns = new List<string>();
            if (IsUserSeq)
            {
                strColumns.Add(GetUniqueName(this.SeqName, strColumns));
            }
            foreach (ReportColumn column in Columns)
            {
                if (!column.IsGlobal)
                {
                    strColumns.Add(GetUniqueName(column.Name, strColumns));
                }
            }
            return strColumns;
        }
        /// <summary>
        /// A null or empty name becomes "Column". A name not yet in the list is returned as is.
        /// Otherwise the smallest suffix from 1 up that is not taken gets appended: with ["A",
        /// "A1"] present, "A" becomes "A2". The list itself is not changed, so callers must add the
        /// result themselves.
        /// </summary>
        private string GetUniqueName(string  strName, List<string> columnNames)
        {
            if(strName == null || strName =="")
            {
                strName = "Column";
            }
            if (!columnNames.Contains(strName))
            {
                return strName;
            }
            int index = 1;
            while (columnNames.Contains(strName + index))
            {
                index++;
            }
            return strName + index;
        }

        /// <summary>
        /// Uses its own list, so a global name can repeat a name returned by GetColumnNames.
        /// </summary>
        public List<string> GetGlobalNames()
        {
            List<string> strName = new List<string>();
            foreach (ReportColumn column in Columns)
            {
                if (column.IsGlobal)
                {
                    strName.Add(GetUniqueName(column.Name,strName));
                }
            }
            return strName;
        }
                                       
        private string m_strName;
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        private string m_strItemName;
        public string ItemName
        {
            get { return m_strItemName; }
            set { m_strItemName = value; }
        }
        private List<ReportColumn> m_Columns = new List<ReportColumn>();
        public List<ReportColumn> Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }
        private List<string> m_strTypes = new List<string>();
        public List<string> Types
        {
            get { return m_strTypes; }
            set { m_strTypes = value; }
        }
        private List<string> m_strRulers = new List<string>();
        public List<string> Rulers
        {
            get { return m_strRulers; }
            set { m_strRulers = value; }
        }
        /// <summary>
        /// Returns Name, which can be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
