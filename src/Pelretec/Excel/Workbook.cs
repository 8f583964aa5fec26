/*
 * Wraps the SpreadsheetML Workbook node. While it is attached, its Styles, MapInfo and Worksheet
 * children are kept in typed fields instead of SubTags, and ToXml moves them back for a moment to
 * serialize. ImportData fills the workbook from XML data: maps whose RootElement matches an
 * element's name supply entries. Single entries write one cell directly; table entries become
 * XPath-driven Record columns that are paged by the element's PageCount attribute and inserted
 * into the first worksheet and into renamed copies of it. CombinWorkBook merges another workbook's
 * styles and sheets, renaming clashing style IDs and sheet names. Attach must run before the typed
 * members are used.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;

namespace Pelretec.Excel
{
    /// <summary>
    /// 表示xml中的WorkBook节点
    /// </summary>
    public class Workbook:Tag
    {
        #region inner data

        /// <summary>
        /// 是否已基于Xml文档模型附加相关属性
        /// </summary>
        private bool m_bAttached;
        /// <summary>
        /// 保存包含的Style节点
        /// </summary>
        private Styles m_tagStyles = null;
        /// <summary>
        /// 保存映射关系的节点
        /// </summary>
        private Mapping.MapInfo m_tagMapInfo = null;
        #endregion

        #region Fields

        /// <summary>
        /// 获取或设置映射信息节点对象
        /// </summary>
        /// <value>映射信息节点对象</value>
        public Mapping.MapInfo MapInfo
        {
            // Null until AttachAttribute finds a MapInfo child; ImportData and PretreatmentMapping
            // read its Maps without a null check.
            get
            {
                return m_tagMapInfo;
            }
        }

        /// <summary>
        /// 获取或设置包含的 <see cref="!:Pelretec.Excel.Style"/> 节点对象
        /// </summary>
        /// <value>包含的 <see cref="!:Pelretec.Excel.Style"/> 节点对象</value>
        public Styles Styles
        {
            get
            {
                return m_tagStyles;
            }            
        }

        /// <summary>
        /// 获取或设置包含的 <see cref="!:Pelretec.Excel.Worksheet"/> 节点对象
        /// </summary>
        /// <value>包含的 <see cref="!:Pelretec.Excel.Worksheet"/> 节点对象</value>
        public List<Worksheet> Worksheets
        { 
            get{
                return m_listWorksheet;                
            }
            set{
                m_listWorksheet = value;
            }
        }
        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// 获取指定名称的 <see cref="!:Pelretec.Excel.Worksheets.Worksheet"/> 对象
        /// </summary>        
        /// <param name="strName">Excel工作表的名称</param>
        /// <returns>找到返回指定名称的<see cref="!:Pelretec.Excel.Worksheets.Worksheet"/>对象，否则返回<c>null</c></returns>
        public Worksheet GetWorksheet(string strName)
        {
            // Linear search in list order, so with duplicate names only the first sheet is ever
            // returned.
            foreach (Worksheet sheet in m_listWorksheet)
            {
                if (sheet.Name==strName)
                {
                    return sheet;
                }
            }
            return null;
        }        

        /// <summary>
        /// 基于Xml文档模型附加相关属性
        /// </summary>
        public void Attach()
        {
            // Until this runs, Styles and MapInfo are null and Worksheets is empty; repeated calls
            // do nothing while the workbook is already attached.
            AttachAttribute();
        }

        /// <summary>
        /// 获取当前对象对应的xml字符串
        /// </summary>
        /// <returns>当前对象对应的xml字符串</returns>
        public string ToXml()
        {
            // Detaching puts Styles, MapInfo and then every worksheet back into SubTags so
            // ChildrenToXML sees them. Reattaching afterwards rebuilds the typed fields, which
            // also leaves a never-attached workbook attached.
            DettachAttribute();
            String strResult = ToXML(0);
            AttachAttribute();
            return strResult;
        }


        /// <summary>
        /// 获取或设置导入数据时，是否隐藏标题
        /// </summary>
        /// <value>导入数据时，是否隐藏标题</value>
        public bool HideHeadRow
        {
            get
            {
                return m_bHideHeadRow;
            }
            set
            {
                m_bHideHeadRow = value;
            }
        }

        /// <summary>
        /// 获取或设置导入末页数据时，是否保持右下角
        /// </summary>
        /// <value>导入末页数据时，是否保持右下角</value>
        public bool KeepRightBottom
        {
            get
            {
                return m_bKeepRightBottom;
            }
            set
            {
                m_bKeepRightBottom = value;
            }
        }

        /// <summary>
        /// 合并Workbook对象
        /// </summary>
        /// <param name="workbook">将要被合并的Workbook对象</param>
        public void CombinWorkBook(Workbook workbook)
        {
            // A null workbook is ignored. The other workbook's Style and Worksheet objects are
            // moved here by reference, and clashing styles are renamed in place, so the other
            // workbook is changed too.
            if (null == workbook)
                return;


            /****************************************************/
            //重命名workbook中的同名样式
            List<Style> listStyle = new List<Style>();
            foreach (Style style in workbook.Styles)
            {
                // This workbook keeps its own Default style; the other one's is not copied.
                if (style.ID == "Default")
                    continue;
                if (Styles.IsExist(style.ID))
                {
                    listStyle.Add(style);
                }
                else
                {
                    Styles.Add(style);
                }
            }
            //为重命名项获取新ID基值
            {
                // The suffix is the total sheet count of both workbooks: with 2 and 3 sheets, a
                // clashing style "s21" becomes "s215".
                string strSuffix = (Worksheets.Count + workbook.Worksheets.Count).ToString();
                //附加后缀，并添加重命名的项
                foreach (Style style in listStyle)
                {
                    // Renaming goes through the other workbook, so its table, column, row and cell
                    // references follow the new ID before its sheets are moved here.
                    workbook.RenameStyle(style, style.ID + strSuffix);
                    Styles.Add(style);
                }

                foreach (Worksheet sheet in workbook.Worksheets)
                {
                    AddWorkSheet(sheet);
                }
            }
        }

        /// <summary>
        /// 重命名 Style
        /// </summary>
        /// <param name="style"></param>
        /// <param name="newId"></param>
        void RenameStyle(Style style, string newId)
        {
            // Nothing happens for a null style, a null or empty ID, or an unchanged ID. References
            // are rewritten only when Styles.Rename reports success, and only in this workbook's
            // sheets.
            if (newId == null || newId == string.Empty || style == null || newId == style.ID)
                return;
            
            string oldId = style.ID;
            if (Styles.Rename(style, newId))
            {
                foreach (Worksheet sheet in Worksheets)
                {
                    Table table = sheet.Table;
                    if(table.StyleID == oldId)
                    {
                        table.StyleID = newId;
                    }
                    foreach (Column col in table.Columns)
                    {
                        if (col.StyleID == oldId)
                        {
                            col.StyleID = newId;
                        }
                    }
                    foreach (Row row in table.Rows)
                    {
                        if (row.StyleID == oldId)
                        {
                            row.StyleID = newId;
                        }
                        foreach (Cell cell in row.Cells)
                        {
                            if (cell.StyleID == oldId)
                            {
                                cell.StyleID = newId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames a clashing sheet to "Sheet" + n, starting n at the current sheet count and
        /// rescanning after each rename. With "Sheet1" and "Sheet2" present, an incoming "Sheet1"
        /// becomes "Sheet2", clashes again, and ends as "Sheet3". The incoming sheet's Name is
        /// changed.
        /// </summary>
        void AddWorkSheet(Worksheet sheet)
        {
            if (sheet == null)
                return;
            bool bHasSameName = false;
            int nAppend = Worksheets.Count;
            do
            {
                bHasSameName = false;
                foreach (Worksheet worksheet in Worksheets)
                {
                    if (worksheet == null)
                        continue;
                    if (worksheet.Name == sheet.Name)
                    {
                        bHasSameName = true;
                        sheet.Name = "Sheet" + nAppend;
                        ++nAppend;
                        break;
                    }
                }
            } 
            while (bHasSameName);
            
            Worksheets.Add(sheet);
        }

        /// <summary>
        /// 将数据绑定到工作薄中
        /// </summary>
        /// <param name="xmlElements"> 一个或多个 Xml 元素, 该元素包含将要绑定的 Xml 数据 </param>
        public void ImportData(params System.Xml.XmlElement[] xmlElements)
        {
            List<System.Xml.XmlElement> list = new List<System.Xml.XmlElement>();
            list.AddRange(xmlElements);
            ImportData(list);
        }

        /// <summary>
        /// 将数据绑定到工作薄中
        /// </summary>
        /// <param name="xmlElements"> 一个或多个 Xml 元素, 该元素包含将要绑定的 Xml 数据 </param>
        public void ImportData(IList<System.Xml.XmlElement> xmlElements)
        {
            // Every exception is passed to ErrorManager.Error and swallowed, so a failure can
            // leave some cells or pages already imported.
            try
            {
                //  tests whether a map exists that is linked with the target workbook.
                IList<System.Xml.XmlElement> elements; ;
                IList<Pelretec.Excel.Mapping.Entry> entries;
                FindRelatedElementAndEntry(xmlElements, out elements, out entries);

                List<RecordsInfo> recordsInfoList = new List<RecordsInfo>();
                // The copy is taken after FindRelatedElementAndEntry has written single-value
                // cells and set the header row index, but before any table records are inserted.
                // Each later page starts from that state and gets its own slice of records.
                Worksheet firstWorksheet = Worksheets[0].Clone();
                // ImportFirstPage raises this to the largest page count of any table entry; it
                // stays 1 when there are none.
                int pageCount = 1;
                //  create each import record and insert to firstWorksheet
                ImportFirstPage(elements, entries, ref pageCount, ref recordsInfoList);

                //  循环插入第二页及以后的数据
                for (int nPage = 1; nPage < pageCount; nPage++)
                {
                    Worksheet sheet = firstWorksheet.Clone();
                    Worksheets.Add(sheet);
                    // Page sheets are appended after all existing sheets and named from the
                    // template, for example "Sheet1_Page1" and "Sheet1_Page2".
                    sheet.Name = sheet.Name + "_Page" + nPage.ToString();
                    foreach (RecordsInfo info in recordsInfoList)
                    {
                        // Each page reuses the records, anchor cell and page size saved while
                        // importing page 0, so the XML is read only once.
                        InsertRecordList(sheet, info.RowIndex, 
                            info.ColIndex, info.Records, info.Count, nPage);
                    }                    
                }
            }
            catch (System.Exception ex)
            {
                Pelretec.ErrorManager.Error(ex);
            }
        }

        private void ImportFirstPage(IList<System.Xml.XmlElement> elements,
            IList<Pelretec.Excel.Mapping.Entry> entries, 
            ref int nMaxPage,
            ref List<RecordsInfo> recordsInfoList)
        {
            //  create each import record and insert to firstWorksheet
            for (int i = 0; i < elements.Count; i++)
            {
                // elements and entries are parallel lists filled together by
                // FindRelatedElementAndEntry, so index i pairs an element with its table entry.
                System.Xml.XmlElement element = elements[i];
                Pelretec.Excel.Mapping.Entry entry = entries[i];
                List<Record> m_listRecord = CreateRecords(element, entry);
                // Page maths use the value count of the first record, that is, of the entry's
                // first field; an entry without fields throws here.
                int nValueCount = m_listRecord[0].Values.Count;
                if (nValueCount != 0)
                {
                    // PageCount is the number of values per page; when it is missing or zero, all
                    // values go on one page.
                    int nPageCount = GetPageCount(element);
                    if (nPageCount == 0)
                        nPageCount = nValueCount;
                    // Ceiling division: 25 values with PageCount 10 give 25 / 10 = 2 with
                    // remainder 5, so 3 pages.
                    int nInsertPageRecordCount = nValueCount / nPageCount;
                    if ((nValueCount - nInsertPageRecordCount * nPageCount) > 0)
                        ++nInsertPageRecordCount;
                    if (nInsertPageRecordCount > nMaxPage)
                        nMaxPage = nInsertPageRecordCount;
                    Worksheet firstWorksheet = Worksheets[0];
                    ulong nRowIndex = (ulong)(entry.Range.IndexRow);
                    ulong nColIndex = (ulong)(entry.Range.IndexColumn);
                    // Table entries always go into Worksheets[0] as page 0, whatever sheet name
                    // their range gives.
                    InsertRecordList(firstWorksheet, nRowIndex, nColIndex,
                        m_listRecord, nPageCount, 0);
                    RecordsInfo info = new RecordsInfo();
                    info.Records = m_listRecord;
                    info.RowIndex = nRowIndex;
                    info.ColIndex = nColIndex;
                    info.Count = nPageCount;
                    recordsInfoList.Add(info);
                }
            }
        }

        private void InsertRecordList(Worksheet worksheet, ulong nRowIndex, 
            ulong nColIndex, List<Record> listRecords, int nCount, int nPage)
        {
            //  Table对象不支持 不指定Index直接Insert
            Cell cell = worksheet.Table[nRowIndex - 1, nColIndex];
            worksheet.Table.RemoveRow(nRowIndex);
            System.Collections.Generic.LinkedListNode<Cell> cellNode = cell.OwnerRow.Cells.Find(cell);
            // Page nPage covers value indexes nPage × nCount up to but not including nPage ×
            // nCount + nCount. With nCount 10, page 1 takes 10 to 19, and a record with only 15
            // values gets values 10 to 14 and then five empty strings.
            int nStartIndex = nPage * nCount;
            int nEndIndex = nStartIndex + nCount;
            foreach (Record record in listRecords)
            {
                cell = cellNode.Value;
                for (int nRecordIndex = nStartIndex;
                    nRecordIndex < nEndIndex; nRecordIndex++)
                {
                    string strValue = "";
                    if (nRecordIndex < record.Values.Count)
                    {
                        strValue = record.Values[nRecordIndex];
                    }
                    // Insert returns the cell the next value is inserted from, and KeepRightBottom
                    // is passed along.
                    cell = cell.Insert(strValue, KeepRightBottom);
                }
                // The next record moves to the next cell node in linked-list order, so record
                // order, which is field order, gives column order.
                cellNode = cellNode.Next;
            }
            worksheet.Table.RemoveRow(nRowIndex - 1);
        }

        /// <summary>
        /// 找到对应关系存在的元素及映射
        /// </summary>
        /// <param name="xmlSrcElement"></param>
        /// <param name="elements"></param>
        /// <param name="entries"></param>
        private void FindRelatedElementAndEntry(IList<System.Xml.XmlElement> xmlSrcElements, out IList<System.Xml.XmlElement> elements,
            out IList<Pelretec.Excel.Mapping.Entry> entries)
        {
            elements = new List<System.Xml.XmlElement>();
            entries = new List<Mapping.Entry>();

            Table table = Worksheets[0].Table;
            // Starts at the first sheet's row count and is lowered to the smallest (range row − 1)
            // of all table entries: with 20 rows and table entries at rows 5 and 8 it ends as 4.
            int headerRowIndex = table.Rows.Count;
            foreach (System.Xml.XmlElement xmlElement in xmlSrcElements)
            {
                // Null elements are skipped; an element matching several maps or table entries is
                // added once per entry.
                if (xmlElement == null)
                    continue;
                foreach (Pelretec.Excel.Mapping.Map map in MapInfo.Maps)
                {
                    //  检索映射关系表
                    if (map.RootElement != xmlElement.Name)
                        continue;
                    foreach (Pelretec.Excel.Mapping.Entry entry in map.Entrys)
                    {
                        // Single entries are written at once, before ImportData clones the first
                        // sheet, so page copies carry them when they target that sheet.
                        if (entry.Type == Mapping.EntryType.single)
                        {   
                            //  单值节点直接插入到工作表面
                            ImportSingleEntry(xmlElement, entry);
                        }
                        else if (entry.Type == Mapping.EntryType.table)
                        {
                            //  保存
                            elements.Add(xmlElement);
                            entries.Add(entry);

                            int nRowIndex = entry.Range.IndexRow;
                            if (nRowIndex - 1 < headerRowIndex)
                            {
                                headerRowIndex = nRowIndex - 1; 
                            }
                        }
                    }
                }
            }

            // Stored on the first sheet's table; RemoveHideRows lowers it when rows above it are
            // removed.
            table.FristInsertedRowIndex = (ulong)headerRowIndex;
        }

        private List<Record> CreateRecords(System.Xml.XmlElement xmlElement, 
            Pelretec.Excel.Mapping.Entry entry)
        {
            //  创建该映射下的记录数据列表
            List<Record> listRecords = CreateRecordDataList(entry);
            //  查询fieldDatas对应的种子路径
            List<string> listSeedPath = CreateSeedXPathList(listRecords);
            //  根据种子路径，查询数据列表对应的有序值列表
            LoadRecords(xmlElement, listRecords, listSeedPath);
            return listRecords;
        }

        /// <summary>
        /// 导入单值节点的数据到工作表
        /// </summary>
        /// <param name="element"></param>
        /// <param name="entry"></param>
        private void ImportSingleEntry(System.Xml.XmlElement element, 
            Pelretec.Excel.Mapping.Entry entry)
        {
            // Only the first matched value is used, and no match leaves the cell untouched; the
            // sheet is looked up by the range's sheet name.
            string[] strs = GetData(element, entry.XPath.Text);
            
            if (strs!=null && strs.Length > 0)
            {
                Worksheet worksheet = GetWorksheet(entry.Range.SheetName);
                Cell cell = worksheet.Table[(ulong)entry.Range.IndexRow, (ulong)entry.Range.IndexColumn];
                cell.Value = strs[0];
            }
        }
     
        /// <summary>
        /// 获取页数
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <returns></returns>
        private int GetPageCount(System.Xml.XmlElement xmlElement)
        {
            // Returns 0 when the attribute is missing or not an integer, since TryParse sets its
            // output to 0 on failure.
            int nPageCount = 0;
            System.Xml.XmlAttribute attribute = xmlElement.Attributes["PageCount"];
            if (attribute != null && attribute.InnerText != null)
            {
                int.TryParse(attribute.InnerText, out nPageCount);
            }
            return nPageCount;
        }
       

        /// <summary>
        /// 预处理数据关系
        /// </summary>
        public void PretreatmentMapping()
        {
            // Must run after Attach, because MapInfo is read without a null check.
            foreach (Pelretec.Excel.Mapping.Map map in MapInfo.Maps)
            {
                PretreatmentMapping(map);
            }
        }

        /// <summary>
        /// 合并映射关系
        /// </summary>
        /// <param name="map"></param>
        private void PretreatmentMapping(Pelretec.Excel.Mapping.Map map)
        {
            //  映射不足两个不用处理
            if (map.Entrys.Count < 2)
            {
                return;
            }
            // srcEntry is the first table entry of the current run; a single entry ends the run.
            Pelretec.Excel.Mapping.Entry srcEntry = null;
            for(int i = 0; i < map.Entrys.Count; i++)
            {
                Pelretec.Excel.Mapping.Entry entry = map.Entrys[i];
                if(entry.Type == Mapping.EntryType.single)
                {
                    srcEntry = null;
                    continue;
                }
                // Every table entry has its header cell widened by PretreatmentEntity before the
                // comparison, including entries merged below.
                entry = PretreatmentEntity(entry);
                // A run continues only while consecutive table entries share the sheet name and
                // the range row.
                if (srcEntry == null 
                    || entry.Range.SheetName != srcEntry.Range.SheetName
                    || entry.Range.IndexRow != srcEntry.Range.IndexRow)
                {
                    srcEntry = entry;
                    continue;
                }
                foreach (Pelretec.Excel.Mapping.Field field in entry.Fields)
                {
                    // Merged fields are renumbered after the source's own fields: a source with 3
                    // fields that absorbs an entry with 2 gives them columns 4 and 5.
                    field.Range.IndexColumn = srcEntry.Fields.Count + 1;
                    srcEntry.Fields.Add(field);
                }
                entry.Fields.Clear();
                // The merged entry is dropped and i is decremented, so the entry that shifts into
                // this index is still visited.
                map.Entrys.RemoveAt(i--);
            }
        }

        /// <summary>
        /// 预处理映射关系
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        private Pelretec.Excel.Mapping.Entry PretreatmentEntity(Pelretec.Excel.Mapping.Entry entry)
        {
            Worksheet worksheet = GetWorksheet(entry.Range.SheetName);
            Row row = null;
            // The header row is found by Row.Index, not by its position in the list.
            ulong nRowIndex = (ulong)entry.HeaderRange.IndexRow;
            ulong nColIndex = (ulong)entry.HeaderRange.IndexColumn;
            foreach (Row rowTmp in worksheet.Table.Rows)
            {
                if (rowTmp.Index == nRowIndex)
                {
                    row = rowTmp;
                    break;
                }
            }

            Pelretec.Excel.Mapping.Field lastField = entry.Fields[entry.Fields.Count - 1];
            // Points at the header cell of the last field: header column 2 and last field column 3
            // give column 4.
            nColIndex += (ulong)lastField.Range.IndexColumn - 1;

            LinkedListNode<Cell> cellNode = row.Cells.First;
            while (true)
            {
                if (cellNode == null)
                    break;
                if (cellNode.Value.Index == nColIndex)
                    break;
                cellNode = cellNode.Next;
            }
            LinkedListNode<Cell> tmpNode = cellNode.Next;
            // Empty cells right after it with consecutive indexes are removed and counted into its
            // MergeAcross. With cells 5 and 6 empty and the next cell at 8, MergeAcross grows by 2
            // and the scan stops at the index gap; a non-empty cell also stops it.
            while (tmpNode != null && !tmpNode.Value.HasValue())
            {
                if (tmpNode.Value.Index == ++nColIndex)
                {
                    cellNode.Value.MergeAcross += 1;
                    System.Collections.Generic.LinkedListNode<Cell> next = tmpNode.Next;
                    row.Cells.Remove(tmpNode);
                    tmpNode = next;
                }
                else
                {
                    break;
                }
            }
            return entry;
        }

        /// <summary>
        /// 创建映射对象对应的记录列表
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        private List<Record> CreateRecordDataList(Pelretec.Excel.Mapping.Entry entry)
        {            
            // Drops the first two '/' segments: "/Root/Items/Item" splits into "", "Root", "Items"
            // and "Item" and becomes "Items/Item", relative to the root element. A path with two
            // segments or fewer is kept whole.
            string strCommonXPath = entry.XPath.Text;
            string[] strNodes = strCommonXPath.Split('/');
            for(int i = 0; i < strNodes.Length; ++i)
            {
                if(i == 0 || i == 1)
                    continue;
                if (i == 2)
                    strCommonXPath = strNodes[i];
                else
                    strCommonXPath = strCommonXPath + "/" + strNodes[i];
            }

            List<Record> listRecord = new List<Record>();
            foreach (Pelretec.Excel.Mapping.Field field in entry.Fields)
            {
                // A field without XPath still gets a record, so record positions keep matching
                // field positions, but that record only ever receives empty-string padding.
                string strXPath = "";
                if(field.XPath != null)
                {
                    strXPath = strCommonXPath + "/" + field.XPath.Text;
                }

                Record record = new Record(strXPath);
                listRecord.Add(record);
            }
            return listRecord;
        }
        /// <summary>
        /// 创建种子XPath列表
        /// </summary>
        /// <returns></returns>
        private List<string> CreateSeedXPathList(List<Record> listFieldData)
        {
            //  找到XPath层数最多的
            string strXPath = "";
            // The deepest path, with the most segments and the first one on ties, becomes the
            // first seed.
            int nLayerCount = 0;
            List<string> listXPath = new List<string>();
            foreach (Record data in listFieldData)
            {
                if (data.XPath == "")
                    continue;  //  找不到对应的XPath
                listXPath.Add(data.XPath);
                if (data.LayerCount > nLayerCount)
                {
                    nLayerCount = data.LayerCount;
                    strXPath = data.XPath;
                }
            }
            //  去掉祖先和兄弟后剩余的即为种子XPath
            List<string> listSeedPath = new List<string>();
            while (true)
            {
                string strTmpXPath = strXPath;
                listSeedPath.Add(strXPath);
                strXPath = "";
                for (int i = 0; i < listXPath.Count; ++i)
                {
                    //  判断该xpath是不是strTmpXPath节点的祖先或兄弟
                    string strValue = listXPath[i];
                    // Each round removes the current seed, its siblings and its ancestors in
                    // IsAncestorXPath's sense, and the first surviving path becomes the next seed.
                    // For "Items/Item/A", "Items/Item/B" and "Items/Item/Sub/C", the only seed is
                    // "Items/Item/Sub/C", because A and B both count as its ancestors.
                    if (IsAncestorXPath(strTmpXPath, strValue) ||
                        IsSiblingXPath(strTmpXPath, strValue))
                    {
                        listXPath.RemoveAt(i--);  //  注意接续遍历
                        continue;
                    }
                    if (strXPath == "")  //  取剩余列表中的第一个XPath
                        strXPath = strValue;
                }
                
                // When no record has an XPath, the loop ends after one round with the empty string
                // as the only seed.
                if (listXPath.Count <= 0)
                    break;  //  结束列表遍历
            }
            return listSeedPath;
        }
        /// <summary>
        /// 只有XPath恰好位于自身的父层节点上则返回true
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="strObject"></param>
        /// <returns></returns>
        private bool IsAncestorXPath(string strSource, string strObject)
        {
            // True when every segment of strObject except its last matches the start of strSource.
            // For source "Items/Item/Sub/C" and object "Items/Item/A", two segments match and i =
            // 2 ≥ 3 − 1, so the result is true. A one-segment source never matches; a one-segment
            // object matches on the first segment alone.
            if (strSource == strObject)
                return false;
            string[] npXPath = strSource.Split('/');
            string[] npObj = strObject.Split('/');
            if (npXPath.Length == 1)
                return false;
            if (npObj.Length == 1)
                return npObj[0] == npXPath[0];
            int i = 0;
            // This comparison stops at the end of the shorter path; an object path that is a
            // prefix of the source is its ancestor. Equal paths were rejected above.
            while (i < npXPath.Length && i < npObj.Length && npXPath[i] == npObj[i])
                i++;
            return i >= npObj.Length - 1 && i < npXPath.Length;
        }
        /// <summary>
        /// 判断两个XPath是否为兄弟节点
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="strObject"></param>
        /// <returns></returns>
        private bool IsSiblingXPath(string strSource, string strObject)
        {
            // Equal paths count as siblings. Otherwise both paths need the same number of segments
            // and must first differ at the last one, as "Items/Item/A" and "Items/Item/B" do.
            if (strSource == strObject)
                return true;
            string[] npXPath = strSource.Split('/');
            string[] npObj = strObject.Split('/');
            if (npXPath.Length != npObj.Length)
                return false;
            int i = 0;
            while (npXPath[i] == npObj[i])
                i++;
            return (i == npObj.Length - 1) && i == npXPath.Length - 1;
        }

        /// <summary>
        /// 获取element指定XPath路径对应的节点值列表
        /// </summary>
        /// <param name="xmlEmement"></param>
        /// <param name="strXPath"></param>
        /// <returns></returns>
        protected string[] GetData(System.Xml.XmlElement xmlEmement, string strXPath)
        {
            // strXPath is evaluated relative to xmlEmement, and values are stored in the order the
            // iterator yields them.
            XPathNavigator nav = xmlEmement.CreateNavigator();
            XPathNodeIterator iter = nav.Select(strXPath);
            if (iter == null || iter.Count == 0)
            {
                return null;
            }
            int i = 0;
            string[] strs = new string[iter.Count];
            while (iter.MoveNext())
            {
                strs[i++] = iter.Current.Value;
            }
            return strs;
        }

        /// <summary>
        /// XML数据文件中序列化 Record 对象列表
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="listRecords"></param>
        /// <param name="listSeedXPath"></param>
        private void LoadRecords(System.Xml.XmlElement xmlElement, 
            List<Record> listRecords, List<string> listSeedXPath)
        {
            XPathNavigator nav = xmlElement.CreateNavigator();

            foreach (string strSeedXPath in listSeedXPath)
            {
                // For each node matched by a seed path, the walk climbs from the seed's parent to
                // the root. At each level, every record not yet matched takes the first child that
                // matches its XPath pattern; nearer ancestors are visited first, so the closest
                // match wins.
                XPathNodeIterator seedCursor = nav.Select(strSeedXPath);
                while (seedCursor.MoveNext())
                {                    
                    int nCount = 0;
                    XPathNavigator XPathseed = seedCursor.Current;
                    while (XPathseed.MoveToParent())
                    {
                        //  将该种子的父节点下的所有符合记录列表的XPath的节点获取其值
                        for (int index = 0; index < listRecords.Count; ++index)
                        {
                            Record data = listRecords[index];
                            if (data.XPath == "" || data.Matched)
                                continue;
                            XPathseed.MoveToFirstChild();
                            //  对其子项进行匹配
                            if (data.XPath.IndexOf('@') >= 0)
                            {
                                //  处理匹配属性的XPath
                                XPathNavigator tmp = XPathseed.CreateNavigator();
                                XPathseed.MoveToParent();
                                //  获取"@"左边的XPath，并匹配
                                string strPathBeforeAt = data.XPath.Substring(0, data.XPath.IndexOf('@') - 1);
                                string strPathAfterAt = data.XPath.Substring(data.XPath.IndexOf('@') + 1);
                                string strValue = XPathseed.GetAttribute( strPathAfterAt, "");
                                if (strValue != string.Empty
                                    && XPathseed.Matches(strPathBeforeAt))
                                {
                                    data.Values.Add(strValue);
                                    data.Matched = true;
                                }
                                // Goes back to the first child, so the MoveToParent below lands on
                                // the same ancestor as in the other branches.
                                XPathseed.MoveTo(tmp);
                            }
                            else if (XPathseed.Matches(data.XPath))
                            {
                                data.Values.Add(XPathseed.Value);
                                data.Matched = true;
                            }
                            else
                            {
                                //  遍历所有节点寻找其匹配
                                while (XPathseed.MoveToNext())
                                {
                                    if (XPathseed.Matches(data.XPath))
                                    {
                                        data.Values.Add(XPathseed.Value);
                                        data.Matched = true;
                                        break;
                                    }
                                }
                            }
                            XPathseed.MoveToParent();
                            listRecords[index] = data;
                            // nCount tracks the most values any record holds for this seed node,
                            // for the padding below.
                            if (data.Values.Count > nCount)
                                nCount = data.Values.Count;
                        }
                    }

                    // Each seed node adds at most one value per record, so one empty string brings
                    // a lagging record level with nCount. Matched is cleared for the next seed
                    // node.
                    for (int j = 0; j < listRecords.Count; j++)
                    {
                        Record data = listRecords[j];
                        if (data.Values.Count < nCount)
                        {
                            data.Values.Add("");
                        }
                        if (data.Matched)
                        {
                            data.Matched = false;
                            listRecords[j] = data;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps what page 0 used for one table entry, so later pages can insert their slices: the
        /// records, the anchor row and column, and Count, the page size.
        /// </summary>
        private class RecordsInfo
        {
            private List<Record> m_Records;
            public List<Record> Records
            {
                get { return m_Records; }
                set { m_Records = value; }
            }

            private ulong m_nRowIndex;
            public ulong RowIndex
            {
                get { return m_nRowIndex; }
                set { m_nRowIndex = value; }
            }

            private ulong m_nColIndex;
            public ulong ColIndex
            {
                get { return m_nColIndex; }
                set { m_nColIndex = value; }
            }

            private int m_nCount;
            public int Count
            {
                get { return m_nCount; }
                set { m_nCount = value; }
            }
          
        }

        /// <summary>
        /// This is a struct, but Values is a shared list reference, so copies still add to the same
        /// values. Matched is changed only on the copy that sets it, so the copy is stored back.
        /// </summary>
        protected struct Record
        {
            private string m_strXPath;
            private int m_nXPathLayerCount;
            private bool m_bMatched;
            private List<string> m_listValues;
            public Record(string strXPath)
            {
                m_strXPath = strXPath;
                m_bMatched = false;
                // Segment count of the path: "Items/Item/A" gives 3, and an empty path gives 1.
                m_nXPathLayerCount = strXPath.Split('/').Length;
                m_listValues = new List<string>();
            }

            public string XPath
            {
                get { return m_strXPath; }
            }

            public int LayerCount { 
                get
                {
                    return m_nXPathLayerCount;
                }
            } 

            public bool Matched
            {
                get { return m_bMatched; }
                set { m_bMatched = value; }
            }


            public List<string> Values 
            {
                get { return m_listValues; }
            }
        }
        #endregion
        #region Protected & Private

        /// <summary>
        /// Passed to every Cell.Insert during import; both flags default to true.
        /// </summary>
        private bool m_bKeepRightBottom = true;
        private bool m_bHideHeadRow = true;

        /// <summary>
        /// 基于Xml文档模型附加相关属性
        /// </summary>
        protected override void AttachAttribute()
        {
            // Runs once until DettachAttribute clears the flag. AttachChildren runs first, then
            // SubTags are sorted into the typed fields and cleared, so while attached these
            // children exist only in the fields; a later Styles or MapInfo child replaces an
            // earlier one.
            if (m_bAttached)
                return;
            m_bAttached = true;
            AttachChildren();
            foreach (Tag tag in this.SubTags)
            {
                if (tag is Styles)
                {
                    m_tagStyles = tag as Styles;
                }
                else if (tag is Worksheet)
                {
                    m_listWorksheet.Add(tag as Worksheet);
                }
                else if (tag is Pelretec.Excel.Mapping.MapInfo)
                {
                    m_tagMapInfo = tag as Pelretec.Excel.Mapping.MapInfo;
                }
            }
            SubTags.Clear();
        }

        /// <summary>
        /// 基于Xml文档模型解除相关属性
        /// </summary>
        protected override void DettachAttribute()
        {
            if (!m_bAttached)
                return;
            // Reverses AttachAttribute: SubTags get Styles, MapInfo and then the worksheets, the
            // fields are emptied, and DettachChildren runs last.
            m_bAttached = false;
            if (m_tagStyles != null)
            {
                this.SubTags.Add(m_tagStyles);
            }
            if (m_tagMapInfo != null)
            {
                this.SubTags.Add(m_tagMapInfo);
            }
            foreach (Worksheet sheet in Worksheets)
            {
                this.SubTags.Add(sheet);
            }
            m_tagStyles = null;            
            m_tagMapInfo = null;
            m_listWorksheet.Clear();
            DettachChildren();
        }

        /// <summary>
        /// 获取当前对象对应的Xml字符串
        /// </summary>
        /// <param name="nLayer">当前对象所位于的层数</param>
        /// <returns>当前对象对应的Xml字符串</returns>
        protected override string ToXML(int nLayer)
        {   
            System.Text.StringBuilder strXmlBuilder = new System.Text.StringBuilder(2048);
            strXmlBuilder.AppendLine("<?xml version=\"1.0\"?>");
            strXmlBuilder.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
            // The comment embeds the current time, so two calls on the same workbook give
            // different strings.
            strXmlBuilder.AppendLine("<!--Generate by Pelretec. "+DateTime.Now.ToString()+"-->");
            strXmlBuilder.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            strXmlBuilder.AppendLine(" xmlns:o=\"urn:schemas-microsoft-com:office:office\"");
            strXmlBuilder.AppendLine(" xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
            strXmlBuilder.AppendLine(" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            // These are the SpreadsheetML namespaces announced by the mso-application instruction;
            // the children are then serialized at nLayer by ChildrenToXML.
            strXmlBuilder.Append(" xmlns:html=\"http://www.w3.org/TR/REC-html40\">");
            strXmlBuilder.Append(ChildrenToXML(nLayer));
            strXmlBuilder.Append("</Workbook>");
            return strXmlBuilder.ToString() ;
        }
   
        /// <summary>
        /// 保存包含的 <see cref="!:Pelretec.Excel.Worksheet"/> 节点
        /// </summary>
        private List<Worksheet> m_listWorksheet = new List<Worksheet>();

        #endregion


        /// <summary>
        /// 移除工作簿中所有的隐藏行
        /// </summary>
        public void RemoveHideRows()
        {
            foreach (Pelretec.Excel.Worksheet worksheet in Worksheets)
            {
                if (worksheet == null)
                    continue;

                Pelretec.Excel.Table table = worksheet.Table;
                LinkedListNode<Row> node, nextNode;
                for (node = table.Rows.First; node != null; node = nextNode)
                {
                    // The next node is saved before removal, because a node removed from a
                    // LinkedList no longer links to its successor.
                    nextNode = node.Next;
                    // Each hidden row removed above FristInsertedRowIndex lowers it by one: index
                    // 10 with hidden rows 3 and 12 ends as 9.
                    if (node.Value.Hidden)
                    {
                        table.RemoveRow(node.Value.Index);

                        //  更新插入记录行
                        if (node.Value.Index < table.FristInsertedRowIndex)
                        {
                            table.FristInsertedRowIndex -= 1;
                        }
                    }
                }

            }
        }
        #endregion
    }
}
