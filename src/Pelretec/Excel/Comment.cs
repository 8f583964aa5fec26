/*
 * A cell comment node whose Author and ShowAlways are filled by name from the attributes when
 * read. Its Clone copies its Data children.
 */
using System.Collections.Generic;

namespace Pelretec.Excel
{
    /// <summary>
    /// 单元格的批注（Comment节点），其文本在子节点Data中
    /// </summary>
    public class Comment : Tag
    {
        string m_strAuthor;
        bool m_bShowAlways;

        public string Author
        {
            get { return m_strAuthor; }
            set { m_strAuthor = value; }
        }

        public bool ShowAlways
        {
            get { return m_bShowAlways; }
            set { m_bShowAlways = value; }
        }

        /// <summary>
        /// 复制批注及其子节点（Data为副本）
        /// </summary>
        public Comment Clone()
        {
            // MemberwiseClone also copies the reference to the sub-tag list, so a fresh list is
            // needed; otherwise the clone would add into the original's list.
            Comment comment = (Comment)MemberwiseClone();
            comment.m_SubTags = new List<Tag>();
            foreach (Tag tag in m_SubTags)
            {
                // Data children get their own copies. Any other sub-tag is the same object in
                // both, and AddSubTag makes the clone its Owner.
                Tag tagCopy = tag is Data ? (tag as Data).Clone() : tag;
                comment.AddSubTag(tagCopy);
            }
            return comment;
        }
    }
}
