/*
 * DraftConfig keeps the drafting defaults: the default and template spec files, the table scale
 * and the XSLT files used for each report table. One shared instance is loaded lazily from XML
 * through SerializeConfig.LoadXml and written back by Save. Each file path lives in one field that
 * has two property views. The full-path property converts through PathConvert on every get and set
 * and is hidden from the serializer. The Real* property passes the stored relative text through
 * unchanged under the same XML element name. GetXsltList searches XsltOfTables by table name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// 出图配置：默认的出图规则文件、新建规则用的模板文件和表格输出比例。
    /// Kept in ROOT\config\DraftConfig.xml (SerializeConfig.LoadXml); the spec editors set the
    /// defaults and save at once. The files' paths are kept relative to ROOT ("$\config\..."),
    /// as the specs keep their symbol files, and given full; the Real* properties are the kept
    /// form the XML holds, under the full paths' names.
    /// </summary>
    [Serializable]
    public class DraftConfig : SerializeConfig
    {
        /// <summary>
        /// The shared instance that Instance fills on its first read and returns on every later
        /// read.
        /// </summary>
        private static DraftConfig ms_Instance;

        /// <summary>
        /// Each path field holds the stored, relative form. This is the text the XML element holds,
        /// not the full path that callers normally see.
        /// </summary>
        private string m_strDefaultIsoPath;
        private string m_strDefaultPlanPath;
        private string m_strDefaultReportSpecPath;
        private string m_strDefaultNewReportSpec;
        private string m_strTemplateIsoPath;
        private string m_strTemplatePlanPath;
        private string m_strTemplateTablePath;
        /// <summary>
        /// Millimetres per Excel point, the table's own default (Table.Scale).
        /// </summary>
        private double m_dbScale = 0.352777778;
        /// <summary>
        /// The XSLT files of each report table, by table name: a table spec with no XSLT files of
        /// its own uses these.
        /// </summary>
        private List<XsltOfTable> m_listXsltOfTables = new List<XsltOfTable>();

        /// <summary>
        /// 一个报表表格(按表格名)所用的Xslt文件
        /// </summary>
        [Serializable]
        public class XsltOfTable
        {
            /// <summary>
            /// The name that GetXsltList compares against the requested table name.
            /// </summary>
            private string m_strTableName;
            private List<string> m_listXsltFiles = new List<string>();

            public string TableName
            {
                get { return m_strTableName; }
                set { m_strTableName = value; }
            }

            public List<string> XsltFiles
            {
                get { return m_listXsltFiles; }
                set { m_listXsltFiles = value; }
            }
        }

        public static DraftConfig Instance
        {
            get
            {
                // If LoadXml returns something that is not a DraftConfig, the as cast yields null.
                // The field then stays null, so the next read attempts the load again.
                if (ms_Instance == null)
                {
                    ms_Instance = SerializeConfig.LoadXml(typeof(DraftConfig)) as DraftConfig;
                }
                return ms_Instance;
            }
        }

        /// <summary>
        /// Written as XML, the form Instance reads it in.
        /// </summary>
        public override bool Save()
        {
            return SaveXml();
        }

        /// <summary>
        /// XmlIgnore keeps the full path out of the file. A value set here is turned into a
        /// relative path at once. On every read it is expanded to a full path again through
        /// PathConvert.GetFullpath.
        /// </summary>
        [XmlIgnore]
        public string DefaultIsoPath
        {
            get { return PathConvert.GetFullpath(m_strDefaultIsoPath); }
            set { m_strDefaultIsoPath = PathConvert.GetRelativepath(value); }
        }

        /// <summary>
        /// The XML element takes the name DefaultIsoPath, so the file holds the relative path under
        /// the full-path property's name. Browsable(false) hides this raw form from property grids.
        /// </summary>
        [Browsable(false), XmlElement("DefaultIsoPath")]
        public string RealDefaultIsoPath
        {
            get { return m_strDefaultIsoPath; }
            set { m_strDefaultIsoPath = value; }
        }

        [XmlIgnore]
        public string DefaultPlanPath
        {
            get { return PathConvert.GetFullpath(m_strDefaultPlanPath); }
            set { m_strDefaultPlanPath = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("DefaultPlanPath")]
        public string RealDefaultPlanPath
        {
            get { return m_strDefaultPlanPath; }
            set { m_strDefaultPlanPath = value; }
        }

        [XmlIgnore]
        public string DefaultReportSpecPath
        {
            get { return PathConvert.GetFullpath(m_strDefaultReportSpecPath); }
            set { m_strDefaultReportSpecPath = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("DefaultReportSpecPath")]
        public string RealDefaultReportSpecPath
        {
            get { return m_strDefaultReportSpecPath; }
            set { m_strDefaultReportSpecPath = value; }
        }

        [XmlIgnore]
        public string DefaultNewReportSpec
        {
            get { return PathConvert.GetFullpath(m_strDefaultNewReportSpec); }
            set { m_strDefaultNewReportSpec = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("DefaultNewReportSpec")]
        public string RealDefaultNewReportSpec
        {
            get { return m_strDefaultNewReportSpec; }
            set { m_strDefaultNewReportSpec = value; }
        }

        [XmlIgnore]
        public string TemplateIsoPath
        {
            get { return PathConvert.GetFullpath(m_strTemplateIsoPath); }
            set { m_strTemplateIsoPath = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("TemplateIsoPath")]
        public string RealTemplateIsoPath
        {
            get { return m_strTemplateIsoPath; }
            set { m_strTemplateIsoPath = value; }
        }

        [XmlIgnore]
        public string TemplatePlanPath
        {
            get { return PathConvert.GetFullpath(m_strTemplatePlanPath); }
            set { m_strTemplatePlanPath = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("TemplatePlanPath")]
        public string RealTemplatePlanPath
        {
            get { return m_strTemplatePlanPath; }
            set { m_strTemplatePlanPath = value; }
        }

        [XmlIgnore]
        public string TemplateTablePath
        {
            get { return PathConvert.GetFullpath(m_strTemplateTablePath); }
            set { m_strTemplateTablePath = PathConvert.GetRelativepath(value); }
        }

        [Browsable(false), XmlElement("TemplateTablePath")]
        public string RealTemplateTablePath
        {
            get { return m_strTemplateTablePath; }
            set { m_strTemplateTablePath = value; }
        }

        /// <summary>
        /// Millimetres per point, taken by default as 0.352777778, which is 25.4 / 72. For example,
        /// a 10-point width gives 10 × 0.352777778 ≈ 3.53 mm.
        /// </summary>
        public double Scale
        {
            get { return m_dbScale; }
            set { m_dbScale = value; }
        }

        public List<XsltOfTable> XsltOfTables
        {
            get { return m_listXsltOfTables; }
            set { m_listXsltOfTables = value; }
        }

        /// <summary>
        /// 表格名对应的Xslt文件列表；未配置时返回null
        /// </summary>
        public List<string> GetXsltList(string strTableName)
        {
            // This is a linear scan in list order, so the first entry with an equal name wins and
            // later duplicates are never reached. The == comparison is ordinal and case-sensitive.
            foreach (XsltOfTable xslt in m_listXsltOfTables)
            {
                if (xslt.TableName == strTableName)
                {
                    // The stored list itself is returned, not a copy. Changes a caller makes to it
                    // alter this configuration and are written out by the next Save.
                    return xslt.XsltFiles;
                }
            }
            return null;
        }
    }
}
