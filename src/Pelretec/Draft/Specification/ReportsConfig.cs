/*
 * XML-serialized report settings: output folder, paper, material and text styles, the list of
 * report tables and output options. LoadFrom deserializes a file and then rebuilds the table list
 * against the registered table services. SaveAs writes the object back, and Default lazily builds
 * one shared set of built-in values. On failure both file methods show a message box and log
 * through ErrorManager instead of throwing; LoadFrom then returns null.
 */
using Pelretec.Draft.Specification;
using Pelretec.Draft.Report;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Pelretec.FrameWork;
using Pelretec.Draft.DraftCommon;
namespace Pelretec.Draft.Specification
{
    [Serializable]
    public class ReportsConfig
    {
        #region 属性

        //表具生成时的目录
        private string m_strTableSaveDirectory = @"C:\";
        /// <summary>
        /// Stays C:\ when a loaded file does not set it.
        /// </summary>
        public string TableSaveDirectory
        {
            get { return m_strTableSaveDirectory; }
            set { m_strTableSaveDirectory = value; }
        }

        //材料规格定义
        MaterialSpec m_materialSpec;
        public MaterialSpec MaterialSpec
        {
            get { return m_materialSpec; }
            set { m_materialSpec = value; }
        }

        //图纸规格定义(图幅，空白，区域)
        PropertyForPaper m_paperSpec;
        public PropertyForPaper PaperSpec
        {
            get { return m_paperSpec; }
            set { m_paperSpec = value; }
        }

        //属性值
        FontStyle m_fontStyle;
        public FontStyle TextStyle
        {
            get { return m_fontStyle; }
            set { m_fontStyle = value; }
        }

        //文字字体
        public class FontStyle
        {
            private string m_strFontStyle;
            public string TextStyle
            {
                get { return m_strFontStyle; }
                set { m_strFontStyle = value; }
            }

            private string m_strFontStyleBig;
            public string TextStyleBig
            {
                get { return m_strFontStyleBig; }
                set { m_strFontStyleBig = value; }
            }

            private double m_dTextHeight;
            public double TextHeight
            {
                get { return m_dTextHeight; }
                set { m_dTextHeight = value; }
            }
        }

        //报表及其配置列表
        public class TableSpec
        {
            private string m_strName = "";

            public string Name
            {
                get { return m_strName; }
                set { m_strName = value; }
            }

            private string m_strTempletePathRelative = "";

            /// <summary>
            /// The setter converts to relative form. TempletePath has no setter, so XmlSerializer
            /// skips it and only this relative path is saved and loaded.
            /// </summary>
            public string TempletePathRelative
            {
                get { return m_strTempletePathRelative; }
                set { m_strTempletePathRelative = PathConvert.GetRelativepath(value); }
            }
            public string TempletePath
            {
                get { return PathConvert.GetFullpath(m_strTempletePathRelative); }
            }
         
            private bool m_bChecked = true;

            public bool Checked
            {
                get { return m_bChecked; }
                set { m_bChecked = value; }
            }
            

            private bool m_bRevers = false;

            public bool Revers
            {
                get { return m_bRevers; }
                set { m_bRevers = value; }
            }
            

            private bool m_bTransverse = false;

            public bool Transverse
            {
                get { return m_bTransverse; }
                set { m_bTransverse = value; }
            }
            

            private bool m_bCanCreateSchema = false;

            public bool CanCreateSchema
            {
                get { return m_bCanCreateSchema; }
                set { m_bCanCreateSchema = value; }
            }

            private List<string> m_strXsltFileList = new List<string>();

            public List<string> XsltFileList
            {
                get { return m_strXsltFileList; }
                set { m_strXsltFileList = value; }
            }

            public TableSpec()
            { }

            public TableSpec(string strName, string strTempletePath)
            {
                this.Name = strName;
                this.TempletePathRelative = strTempletePath;
            }

            /// <summary>
            /// Sort order for List.Sort. The same reference, including two nulls, compares equal,
            /// and a null spec sorts first. Specs with CanCreateSchema false come before those with
            /// true, and the rest go by Name with string.CompareTo; a null Name on t1 returns 1.
            /// E.g. B(false), A(true), C(true) sort as B, A, C.
            /// </summary>
            public static int Comparison(TableSpec t1, TableSpec t2)
            {
                if (t1 == t2)
                {
                    return 0;
                }

                if (t1 == null)
                {
                    return -1;
                }

                if (t2 == null)
                {
                    return 1;
                }
                
                if (t1.CanCreateSchema != t2.CanCreateSchema)
                {
                    if (!t1.CanCreateSchema)
                    {
                        return -1;
                    }

                    return 1;
                }

                if (t1.Name == null)
                {
                    return 1;
                }

                return t1.Name.CompareTo(t2.Name);
            }
        }


        List<TableSpec> m_listTableSpec = new List<TableSpec>();

        /// <summary>
        /// Get-only, yet XmlSerializer fills it during deserialization by adding items to this
        /// list.
        /// </summary>
        public List<TableSpec> TableSpecs
        {
            get { return m_listTableSpec; }
        }

        //输出方式
        bool m_bReportToAutoCAD = true;
        public bool ReportToAutoCAD
        {
            get
            {
                return m_bReportToAutoCAD;
            }
            set
            {
                m_bReportToAutoCAD = value;
            }
        }

        bool m_bCreateNewCADFile = true;
        public bool CreateNewCADFile
        {
            get
            {
                return m_bCreateNewCADFile;
            }
            set
            {
                m_bCreateNewCADFile = value;
            }
        }

        bool m_bOpenWithExcel = true;
        public bool OpenWithExcel
        {
            get
            {
                return m_bOpenWithExcel;
            }
            set
            {
                m_bOpenWithExcel = value;
            }
        }

        bool m_bCombinAsOneExcelFile = true;
        public bool CombinAsOneExcelFile
        {
            get
            {
                return m_bCombinAsOneExcelFile;
            }
            set
            {
                m_bCombinAsOneExcelFile = value;
            }
        }
        #endregion

        public double GetTableWidth()
        {
            // Usable width is the paper width minus the left and right spaces, e.g. 210 - 20 - 10
            // = 180; PaperSpec must be set or a NullReferenceException results.
            return PaperSpec.PaperMMSize.Width - PaperSpec.SpaceLeft - PaperSpec.SpaceRight;
        }

        /// <summary>
        /// Rebuilds the table list so that each registered table service has one entry with
        /// CanCreateSchema true, then appends the loaded specs whose CanCreateSchema is false.
        /// Loaded specs marked true whose name matches no service are dropped.
        /// </summary>
        private void SynchronismTableList()
        {
            Dictionary<string, TableService> tDict = TableServiceManager.Instance.TableServices;

            List<TableSpec> tempTableSpecs = new List<TableSpec>();
          
            foreach(KeyValuePair<string, TableService> kvItem in tDict)
            {
                TableSpec tTmp = new TableSpec();
                tTmp.Name = kvItem.Key;

                tTmp.CanCreateSchema = true;

                tTmp.TempletePathRelative = string.Empty;

                // If several loaded specs share the name, the last one's settings win;
                // XsltFileList is the same list object, not a copy.
                foreach (TableSpec tItem in m_listTableSpec)
                {
                    if (tItem.Name == tTmp.Name)
                    {
                        tTmp.Checked = tItem.Checked;
                        tTmp.TempletePathRelative = tItem.TempletePathRelative;
                        tTmp.Revers = tItem.Revers;
                        tTmp.Transverse = tItem.Transverse;
                        tTmp.XsltFileList = tItem.XsltFileList;
                    }
                }

                // An empty template path, or one whose file does not exist, falls back to the
                // service's default template, stored in relative form.
                if (tTmp.TempletePath == null || tTmp.TempletePath == string.Empty || !File.Exists(tTmp.TempletePath))
                {
                    tTmp.TempletePathRelative = PathConvert.GetRelativepath(kvItem.Value.GetDefaultTemplate());
                }

                tempTableSpecs.Add(tTmp);             
            }
            
            // Specs not built by a service keep every setting as loaded.
            foreach (TableSpec tItem in m_listTableSpec)
            {
                if (!tItem.CanCreateSchema)
                {
                    tempTableSpecs.Add(tItem);
                }
            }

            m_listTableSpec = tempTableSpecs;
            // Sorting puts the non-service specs first, then the service specs by name; e.g.
            // services A and C plus a loaded B marked false give B, A, C.
            m_listTableSpec.Sort(TableSpec.Comparison);
        }

        public static ReportsConfig LoadFrom(string strConfigPath)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(strConfigPath);

                XmlSerializer serializer = new XmlSerializer(typeof(ReportsConfig));

                // Services must be registered before LoadFrom runs, since specs marked
                // CanCreateSchema whose service is not yet in TableServices are dropped when the
                // list is synchronized.
                ReportsConfig tResult = serializer.Deserialize(reader) as ReportsConfig;

                if (tResult != null)
                {
                    tResult.SynchronismTableList();
                }
         
                return tResult;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "报表 加载配置失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(exp);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            return null;
        }

        public static void SaveAs(ReportsConfig config, string strPath)
        {
            StreamWriter writer = null;
            try
            {
                // false overwrites any existing file rather than appending to it.
                writer = new StreamWriter(strPath, false);

                XmlSerializer serializer = new XmlSerializer(typeof(ReportsConfig));

                serializer.Serialize(writer, config);
            }
            catch (Exception exp)
            {
                // Errors are shown and logged, not rethrown.
                MessageBox.Show(exp.Message, "报表 保存配置失败", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorManager.Error(exp);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
        }

        static ReportsConfig ms_default = null;
        /// <summary>
        /// Once built, every call returns the same instance, so changes made through it are seen by
        /// every later caller; it is never passed through SynchronismTableList.
        /// </summary>
        public static ReportsConfig Default
        {
            get
            {
                if (ms_default == null)
                {
                    InitDefault();
                }

                return ms_default;
            }
        }

        private static void InitDefault()
        {
            if (ms_default == null)
            {
                ReportsConfig tmp = new ReportsConfig();

                tmp.PaperSpec = new PropertyForPaper();
                // Only the paper size is set here; the other paper values stay as the
                // PropertyForPaper constructor leaves them.
                tmp.PaperSpec.PaperMMSize = new Size(210, 297);

                tmp.MaterialSpec = new MaterialSpec();

                tmp.TextStyle = new ReportsConfig.FontStyle();
                tmp.TextStyle.TextStyleBig = "hzfs.shx";
                tmp.TextStyle.TextStyle = "ARR-english.SHX";
                tmp.TextStyle.TextHeight = 2.5;

                // These four specs keep the default CanCreateSchema false, and their $-prefixed
                // paths go through GetRelativepath in the TableSpec constructor.
                tmp.TableSpecs.Add(new TableSpec("材料统计表", @"$\Config\Draft\Table\管道材料统计表.xml"));
                tmp.TableSpecs.Add(new TableSpec("设备管嘴表", @"$\Config\Draft\Table\管嘴统计表.xml"));
                tmp.TableSpecs.Add(new TableSpec("阀门统计表", @"$\Config\Draft\Table\阀门统计表.xml"));
                tmp.TableSpecs.Add(new TableSpec("图签", @"$\Config\Draft\Table\图签.xml"));
                ms_default = tmp;
            }
        }
    }
}
