/*
 * Models a spreadsheet XML Worksheet element with a name, a protection flag and a right-to-left
 * flag, and writes it as an opening tag carrying those attributes around its children's XML. When
 * it is attached, the first Table child is moved out of the child list into its own field and its
 * position is recorded. When it is detached, the table goes back at that position, or at the front
 * if the position no longer fits, before the children are detached. Clone gives the copy its own
 * Names and Table but shares the other children with the original. HasMutiSchema counts the owning
 * workbook's maps that hold at least one entry on this sheet.
 */
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 表示xml中的Worksheet节点。Table节点在附加后保存在Table属性中，
    /// 其他子节点（Names、WorksheetOptions等）留在SubTags中按原顺序输出。
    /// </summary>
    public class Worksheet : Tag
    {
        #region inner data

        /// <summary>
        /// 工作表名称
        /// </summary>
        private string m_strName = "";

        /// <summary>
        /// 是否受保护
        /// </summary>
        private bool m_bProtected;

        /// <summary>
        /// 是否从右到左显示
        /// </summary>
        private bool m_bRightToLeft;

        /// <summary>
        /// 包含的Table节点
        /// </summary>
        private Table m_tagTable;

        /// <summary>
        /// Table节点在子节点中的位置（附加时记录，解除时放回原处）
        /// </summary>
        private int m_nTableIndex = -1;

        #endregion

        #region Fields

        /// <summary>
        /// 获取或设置工作表名称
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public bool Protected
        {
            get { return m_bProtected; }
            set { m_bProtected = value; }
        }

        public bool RightToLeft
        {
            get { return m_bRightToLeft; }
            set { m_bRightToLeft = value; }
        }

        /// <summary>
        /// 获取工作表的Table节点
        /// </summary>
        public Table Table
        {
            get { return m_tagTable; }
        }

        /// <summary>
        /// 获取隶属的工作簿
        /// </summary>
        public Workbook OwnerWorkBook
        {
            get { return Owner as Workbook; }
        }

        /// <summary>
        /// 获取工作表是否被多个映射（架构）引用：工作簿的映射中，
        /// 有多于一个映射含有指向本工作表的项
        /// </summary>
        public bool HasMutiSchema
        {
            get
            {
                Workbook book = OwnerWorkBook;
                if (book == null || book.MapInfo == null)
                {
                    return false;
                }
                // Each map counts at most once because of the break below. For example, two maps
                // each with three entries on this sheet give 2, so the result is true, while one
                // map with many such entries gives 1, so it is false.
                int nCount = 0;
                foreach (Mapping.Map map in book.MapInfo.Maps)
                {
                    foreach (Mapping.Entry entry in map.Entrys)
                    {
                        // Entries are matched by sheet name, so renaming the sheet through Name
                        // changes which entries count. Entries without a range are skipped.
                        if (entry.Range != null && entry.Range.SheetName == m_strName)
                        {
                            nCount++;
                            break;
                        }
                    }
                }
                return nCount > 1;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 复制工作表：Table和工作表级的Names为各自的副本，其他子节点与原工作表共用
        /// </summary>
        public Worksheet Clone()
        {
            // MemberwiseClone copies the name, the flags, the table index and Owner as they are.
            // It would also share the child list, so a new list is built below.
            Worksheet sheet = (Worksheet)MemberwiseClone();
            sheet.m_SubTags = new List<Tag>();
            foreach (Tag tag in m_SubTags)
            {
                if (tag is Names)
                {
                    Names names = (tag as Names).Clone();
                    names.Owner = sheet;
                    sheet.m_SubTags.Add(names);
                }
                else
                {
                    // Children other than Names are the same objects in both sheets, so a change
                    // to one of them shows in both.
                    sheet.m_SubTags.Add(tag);
                }
            }
            if (m_tagTable != null)
            {
                sheet.m_tagTable = m_tagTable.Clone();
                // The copied table must point back to the new sheet, not to the original.
                sheet.m_tagTable.Owner = sheet;
            }
            return sheet;
        }

        protected override void AttachAttribute()
        {
            // Children are attached first and then the table is taken out. The stored index is the
            // table's position in the list before removal. Only the first Table is moved; any
            // later Table stays in SubTags.
            AttachChildren();
            for (int i = 0; i < SubTags.Count; i++)
            {
                if (SubTags[i] is Table)
                {
                    m_tagTable = SubTags[i] as Table;
                    m_nTableIndex = i;
                    SubTags.RemoveAt(i);
                    break;
                }
            }
        }

        protected override void DettachAttribute()
        {
            if (m_tagTable != null)
            {
                // Ownership is reset to this sheet before the table rejoins the list.
                m_tagTable.Owner = this;
                // The child list may have shrunk since attachment. For example, with the table
                // recorded at 3 and only 2 children left, it is inserted at 0. An index equal to
                // Count is allowed and appends the table.
                if (m_nTableIndex < 0 || m_nTableIndex > SubTags.Count)
                {
                    m_nTableIndex = 0;
                }
                SubTags.Insert(m_nTableIndex, m_tagTable);
                m_tagTable = null;
            }
            // Runs after the table is back in SubTags, so the table is detached along with the
            // other children.
            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append('\t', nLayer);
            // The name is escaped for XML. Each flag is written only when true, and then as "1".
            sb.AppendFormat("<Worksheet ss:Name=\"{0}\"", ConvertToXmlValueString(m_strName));
            if (m_bProtected)
            {
                sb.Append(" ss:Protected=\"1\"");
            }
            if (m_bRightToLeft)
            {
                sb.Append(" ss:RightToLeft=\"1\"");
            }
            sb.Append(">");
            sb.Append(ChildrenToXML(nLayer));
            sb.Append('\t', nLayer);
            sb.Append("</Worksheet>");
            return sb.ToString();
        }

        #endregion
    }
}
