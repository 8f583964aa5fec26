/*
 * Produces the by-pipe material specification workbook from two record sets: pipe rows in the CA
 * columns, and material rows, grouped by pipe, in the CB columns. CreateTable fills both schemas
 * through the two factories and imports all rows into a summary sheet. CreateWorkbook then pairs
 * each pipe with its material rows and splits them into pages of up to 5 pipes and 20 material
 * rows. It fills a fresh copy of the template for each page and appends the pages to the summary
 * workbook. The paging step removes material rows from SchemaBranchCom.Records as it groups them,
 * so the summary import has to happen first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using Pelretec.Excel;
using Pelretec.FrameWork;
using Pelretec.Draft.Specification;
using Pelretec.Draft.Report;
using Pelretec.Design.Pipe;
using Column = Pelretec.Draft.Report.Column;

namespace Pelretec.ZennoDex
{
    /// <summary>
    /// 器材规格表_按管道分类
    /// </summary>
    public class CSpecTByBranchService : TableService
    {
        #region 定义列名

        /// <summary>
        /// InitializeSchema finds these fields by reflection: names starting with CA become columns
        /// of the pipe schema, and names starting with CB become columns of the material schema.
        /// CA01_Name and CB01_Name hold the same text, which CreateWorkbook relies on when it
        /// writes CA01_Name into a material row.
        /// </summary>
        public static readonly string CA00_theBranch      = "分支";
        public static readonly string CA01_Name           = "顺序号";
        public static readonly string CA02_Number         = "管号";
        public static readonly string CA03_Medium_Start_End ="介质名称及起止";
        public static readonly string CA04_DTem           = "设计温度";
        public static readonly string CA05_OTem           = "操作温度";
        public static readonly string CA06_DPress         = "设计压力";
        public static readonly string CA07_OPress         = "操作压力";
        public static readonly string CA08_Spec           = "管道等级号";
        public static readonly string CA09_Leave          = "管道级别";
        public static readonly string CA10_Start_End      = "起止";
        public static readonly string CA11_Medium         = "介质";
        public static readonly string CB00_theBranch      = "所在分支";
        public static readonly string CB01_Name           = "顺序号";
        public static readonly string CB02_Bore           = "公称直径";
        public static readonly string CB03_TubeNameAndSpec= "管子名称及规格";
        public static readonly string CB04_TubeLength     = "管子长度";
        public static readonly string CB05_PcomNameAndSpec= "管件名称及规格";
        public static readonly string CB06_PcomQuantity   = "管件数量";
        public static readonly string CB07_ValvType       = "阀门型号";
        public static readonly string CB08_ValvQuantity   = "阀门数量";
        public static readonly string CB09_FlanNameAndSpec= "法兰名称及规格";
        public static readonly string CB10_FlanQuantity   = "法兰数量";
        public static readonly string CB11_GaskNameAndSpec= "垫片名称及规格";
        public static readonly string CB12_GaskQuantity   = "垫片数量";
        public static readonly string CB13_BoltNameAndSpec= "螺栓名称及规格";
        public static readonly string CB14_BoltQuantity   = "螺栓数量";
        public static readonly string CB15                = "保温名称_规格及内径";
        public static readonly string CB16                = "保温厚度";
        public static readonly string CB17                = "保温数量";

        /// <summary>
        /// Each page holds at most this many pipes; the batching pads every page up to exactly this
        /// count with blank records.
        /// </summary>
        private const int mc_BranchMaxCount = 5;
        /// <summary>
        /// Each page holds this many material rows and is padded up to it with blank material
        /// records; a pipe moves to the next page when its rows would push a page past this count.
        /// </summary>
        private const int mc_BranchComMaxCount = 20;

        private Schema m_schemaBranch;

        public Schema SchemaBranch
        {
            get { return m_schemaBranch; }
        }

        private Schema m_schemaBranchCom;

        public Schema SchemaBranchCom
        {
            get { return m_schemaBranchCom; }
        }

        /// <summary>
        /// Set by CreateTable before any import; ImportRecords parses this path again for every
        /// sheet it builds.
        /// </summary>
        private string m_strTableTemplete = "";

        private string TableTempletePath
        {
            get { return m_strTableTemplete; }
            set { this.m_strTableTemplete = value; }
        }
        #endregion

        #region TableService
        public override string Name
        {
            get { return "器材规格表_按管道分类"; }
        }

        /// <summary>
        /// Only string fields that are static and declared on the runtime type are scanned, so the
        /// const counts and the instance template field are ignored, and a subclass would get no
        /// CA/CB columns from this class. The two branch columns are created with an extra false
        /// argument, unlike every other column.
        /// </summary>
        protected override void InitializeSchema()
        {
            m_schemaBranch = Schema.CreateMutiSchema(this.Name + "__管道");
            m_schemaBranchCom = Schema.CreateMutiSchema(this.Name + "__管材");
            this.Schemas.Add(m_schemaBranch);
            this.Schemas.Add(m_schemaBranchCom);

            Type thisType = this.GetType();

            FieldInfo[] fields = thisType.GetFields(
                BindingFlags.DeclaredOnly |
                BindingFlags.Public |
                BindingFlags.Static |
                BindingFlags.NonPublic);

            foreach (FieldInfo item in fields)
            {
                if (item.FieldType == typeof(string))
                {
                    string strName = item.GetValue(this) as string;
                    if (item.Name.StartsWith("CA"))
                    {
                        if (strName != CA00_theBranch)
                            m_schemaBranch.AddColumn(new Column(strName));
                        else
                            m_schemaBranch.AddColumn(new Column(strName, false));
                    }
                    else if (item.Name.StartsWith("CB"))
                    {
                        if (strName != CB00_theBranch)
                            m_schemaBranchCom.AddColumn(new Column(strName));
                        else
                            m_schemaBranchCom.AddColumn(new Column(strName, false));
                    }
                    else
                        continue;
                }
            }
        }

        /// <summary>
        /// nTableCount starts at -1, so this first import is numbered 0 and named as the summary
        /// sheet; the pages use a separate counter inside CreateWorkbook. When the template cannot
        /// be read, the result is null and no pages are built.
        /// </summary>
        protected override Workbook CreateTable(List<BasalItem> items, string strTableTempletePath)
        {
            TableTempletePath = strTableTempletePath;
            this.CreateData(items);

            int nTableCount = -1;
            Workbook book = this.ImportRecords(this.SchemaBranch.Records, this.SchemaBranchCom.Records,
                this.MSpec, ref nTableCount);

            if (book != null)
            {
                // Called only after the summary import above, because it drains
                // SchemaBranchCom.Records.
                Workbook workBook = CreateWorkbook();
                book.CombinWorkBook(workBook);
            }

            return book;
        }
        #endregion

        #region 
        /// <summary>
        /// Pipe rows are built first, then material rows; both factories receive the same
        /// basalItems list.
        /// </summary>
        protected override void CreateRecord(List<BasalItem> basalItems)
        {        
            new CSpecTByBranchFactory_Pipe().Create(this.SchemaBranch, basalItems, this.MSpec);
            new CSpecTByBranchFactory_PipeCom().Create(this.SchemaBranchCom, basalItems, this.MSpec);
        }

        protected void CreateData(List<BasalItem> items)
        {
            CreateRecord(items);
        }

        /// <summary>
        /// 核心代码：将 器材规格表_按管道分类 数据组织为一个workBook
        /// </summary>
        protected Workbook CreateWorkbook()
        {
            // Pipe and material rows are aligned first, then cut into pages of at most
            // mc_BranchMaxCount pipes and mc_BranchComMaxCount material rows.
            int nIndex = 0;
            //用于存储 所有，按分支分类后的管件记录表
            List<List<Record>> recordsListOfBranch = new List<List<Record>>();

            #region 管道及对应的管件，两者在批量时进行对齐
            //进行批量前对齐的记录器
            nIndex = 0;
            // Each pipe gets number nIndex + 1, and its material rows are moved out of
            // SchemaBranchCom.Records into recordsListOfBranch[nIndex], which keeps that list
            // index-aligned with SchemaBranch.Records. Material rows whose branch matches no pipe
            // stay in the schema and never reach a page.
            while (nIndex < this.SchemaBranch.Records.Count)
            {
                Record aRecord = this.SchemaBranch.Records[nIndex];
                //管件顺序号统一
                aRecord[CA01_Name] = nIndex + 1;

                object theBranch = aRecord[CA00_theBranch];

                List<Record> theRecordsOfBranch = GetComRecordsOfBranch(this.SchemaBranchCom.Records, theBranch);
                recordsListOfBranch.Add(theRecordsOfBranch);
                // Only the first material row of the pipe carries the number, so it lines up with
                // the pipe row on the page.
                if (theRecordsOfBranch.Count > 0)
                {
                    //管件顺序号统一
                    theRecordsOfBranch[0][CA01_Name] = nIndex + 1;
                }

                nIndex++;
            }
            #endregion

            // 按批量，一步批量时管道不得大于5，管件不得大于20
            nIndex = 0;
            int nTableCount = 0;
            List<Record> records = new List<Record>();
            List<Record> recordsOfBranchCom = new List<Record>();
            List<Workbook> wbs = new List<Workbook>();
            while (nIndex < this.SchemaBranch.Records.Count)
            {
                // A pipe joins the current page while fewer than mc_BranchMaxCount are on it and its
                // material rows still fit. The first pipe on a page is always taken, even if its rows
                // alone exceed mc_BranchComMaxCount, so such a page can run longer than the template
                // expects.
                if (records.Count < mc_BranchMaxCount &&
                    (records.Count == 0 ||
                    recordsOfBranchCom.Count + recordsListOfBranch[nIndex].Count <= mc_BranchComMaxCount))
                {
                    records.Add(this.SchemaBranch.Records[nIndex]);
                    recordsOfBranchCom.AddRange(recordsListOfBranch[nIndex]);
                    nIndex++;
                    continue;
                }
                else
                {
                    // The pipe at nIndex did not fit, so the page is closed: both lists are padded
                    // to their fixed sizes and imported. nIndex is not advanced, so the same pipe
                    // is tried again on the now-empty page, where it is always accepted. Example:
                    // material counts 8, 8, 6 and 3 give page 1 with the first two pipes (16 rows,
                    // padded to 20) and page 2 with the last two (9 rows).
                    while (records.Count < mc_BranchMaxCount)
                    {
                        records.Add(this.SchemaBranch.CreateBlankRecord());
                    }
                    while (recordsOfBranchCom.Count < mc_BranchComMaxCount)
                    {
                        recordsOfBranchCom.Add(this.SchemaBranchCom.CreateBlankRecord());
                    }
                    wbs.Add(this.ImportRecords(records, recordsOfBranchCom,
                        this.MSpec, ref nTableCount));

                    // The page has already been imported from these lists inside ImportRecords, so
                    // they can be cleared and reused.
                    records.Clear();
                    recordsOfBranchCom.Clear();
                }
            }

            // Flushes the last, partly filled page; with no pipe rows at all nothing is imported
            // and wbs stays empty.
            if (records.Count > 0)
            {
                while (records.Count < mc_BranchMaxCount)
                {
                    records.Add(this.SchemaBranch.CreateBlankRecord());
                }
                while (recordsOfBranchCom.Count < mc_BranchComMaxCount)
                {
                    recordsOfBranchCom.Add(this.SchemaBranchCom.CreateBlankRecord());
                }
                wbs.Add(this.ImportRecords(records, recordsOfBranchCom,
                    this.MSpec, ref nTableCount));
            }

            return CombineWorkbook(wbs);
        }

        /// <summary>
        /// Appends every later page to the first workbook, calls RemoveHideRows on the result and
        /// returns it. Returns null for an empty list or when the first page is null.
        /// </summary>
        private Workbook CombineWorkbook(List<Workbook> listBooks)
        {
            Workbook book = null;
            if (listBooks.Count == 0 || listBooks[0] == null)
                return book;
            if (listBooks.Count == 1)
            {
                book = listBooks[0];
            }
            else
            {
                book = listBooks[0];
                for (int i = 1; i < listBooks.Count; i++)
                    book.CombinWorkBook(listBooks[i]);
            }

            book.RemoveHideRows();

            return book;
        }
        #endregion

        #region GetWorkbook

        /// <summary>
        /// Serializes the two record lists to XML against mSpec, parses the template again, and
        /// imports the pipe data and then the material data into it. nTableCount is raised only
        /// when the template parses. A value of 0 names the sheet as the summary, and higher values
        /// name pages with a two-digit number, so 1 becomes 01.
        /// </summary>
        private Workbook ImportRecords(
            List<Record> recordsOfBranch, List<Record> recordsOfBranchCom,
            MaterialSpec mSpec, ref int nTableCount)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = this.SchemaBranch.ToXmlElement(doc, mSpec, recordsOfBranch);
            doc.AppendChild(root);

            XmlDocument docCom = new XmlDocument();
            XmlElement rootCom = this.SchemaBranchCom.ToXmlElement(docCom, mSpec, recordsOfBranchCom);
            docCom.AppendChild(rootCom);
            
            Workbook book = ExcelXmlDocument.PraseExcel(TableTempletePath);

            if (book != null)
            {
                book.PretreatmentMapping();
                book.ImportData(new XmlElement[] { doc.DocumentElement });
                book.ImportData(new XmlElement[] { docCom.DocumentElement });

                nTableCount++;
                if (nTableCount == 0)
                    book.Worksheets[0].Name = "器材规则表_总表";
                else
                    book.Worksheets[0].Name = string.Format("器材规则表_分页{0, 2:0#}", nTableCount);
            }
            return book;
        }

        /// <summary>
        /// Moves rather than copies the rows whose branch is theBranch: they are returned in their
        /// original order and removed from records. The comparison is object reference equality, so
        /// only the very same branch object matches. The i-- after RemoveAt keeps the next row from
        /// being skipped.
        /// </summary>
        private List<Record> GetComRecordsOfBranch(List<Record> records, object theBranch)
        {
            List<Record> recordsOfBranch = new List<Record>();
            for (int i = 0; i < records.Count; i++)
            {
                if (records[i][CB00_theBranch] == theBranch)
                {
                    recordsOfBranch.Add(records[i]);
                    records.RemoveAt(i);
                    i--;
                }
            }
            return recordsOfBranch;
        }
        #endregion
    }
}
