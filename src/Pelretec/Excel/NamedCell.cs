using System.Collections.Generic;

namespace Pelretec.Excel
{
    /// <summary>
    /// 单元格所属的命名区域（NamedCell节点）
    /// </summary>
    public class NamedCell : Tag
    {
        string m_strName;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public NamedCell Clone()
        {
            NamedCell namedCell = (NamedCell)MemberwiseClone();
            // MemberwiseClone would share the child list; the copy starts with an empty list, so
            // its children are not copied.
            namedCell.m_SubTags = new List<Tag>();
            return namedCell;
        }
    }
}
