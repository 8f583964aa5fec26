/*
 * Models one Column element of a spreadsheet XML table and writes it as a single self-closing tag.
 * Attributes left at their defaults (index 0, span 0, style "Default", empty caption, not hidden)
 * are omitted, while AutoFitWidth and Width are always written. An unset width of -1 falls back to
 * the owning Table's default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Pelretec.Excel
{
    public class Column : Tag
    {
        private bool m_bHidden = false;
        public bool Hidden
        {
            get { return m_bHidden; }
            set { m_bHidden = value; }
        }
        private bool m_bAutoFitWidth = true;
        public bool AutoFitWidth
        {
            get { return m_bAutoFitWidth; }
            set { m_bAutoFitWidth = value; }
        }
        private ulong m_ulIndex = 0;
        public ulong Index
        {
            get { return m_ulIndex; }
            set { m_ulIndex = value; }
        }
        private ulong m_ulSpan = 0;
        public ulong Span
        {
            get { return m_ulSpan; }
            set { m_ulSpan = value; }
        }
        /// <summary>
        /// A negative value means unset, and the getter then returns OwnerTable.DefaultColumnWidth,
        /// so reading it in that case needs the column to be owned by a Table.
        /// </summary>
        private double m_dbWidth = -1;
        public double Width
        {
            get 
            {
                if (m_dbWidth < 0)
                {
                    return this.OwnerTable.DefaultColumnWidth;
                }
                return m_dbWidth; 
            }
            set { m_dbWidth = value; }
        }
        private string m_strStyleID = "Default";
        public string StyleID
        {
            get { return m_strStyleID; }
            set { m_strStyleID = value; }
        }
        /// <summary>
        /// The caption that you set on the Column UI object.
        /// </summary>
        private string m_strCaption = "";
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value; }
        }
        /// <summary>
        /// Identifies the parent Table object.
        /// </summary>
        public Table OwnerTable
        {
            get
            {
                return this.Owner as Table;
            }
        }
        protected override string ToXML(int nLayer)
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            sb.Append("<Column");
            // Index 0 means no explicit position, so the attribute is left out.
            if (m_ulIndex > 0)
            {
                sb.AppendFormat(" ss:Index=\"{0}\"", m_ulIndex);
            }
            sb.AppendFormat(" ss:AutoFitWidth=\"{0}\"", m_bAutoFitWidth ? "1" : "0");
            // An unset width is written as the table default when the owner is a Table.
            double dbWidth = (m_dbWidth < 0 && this.OwnerTable != null) ? this.OwnerTable.DefaultColumnWidth : m_dbWidth;
            // Invariant culture keeps the decimal point a dot, so 12.5 is written as "12.5" under
            // every locale. With no Table owner, an unset width is written as -1.
            sb.AppendFormat(CultureInfo.InvariantCulture, " ss:Width=\"{0}\"", dbWidth);
            if (m_bHidden)
            {
                sb.Append(" ss:Hidden=\"1\"");
            }
            if (m_strStyleID != "Default")
            {
                // The style ID is escaped so that quotes or angle brackets in it cannot break the
                // attribute.
                sb.AppendFormat(" ss:StyleID=\"{0}\"", System.Security.SecurityElement.Escape(m_strStyleID));
            }
            if (m_strCaption != "")
            {
                // The caption is XML-escaped before it is written.
                sb.AppendFormat(" c:Caption=\"{0}\"", System.Security.SecurityElement.Escape(m_strCaption));
            }
            if (m_ulSpan != 0)
            {
                sb.AppendFormat(" ss:Span=\"{0}\"", m_ulSpan);
            }
            sb.Append("/>");
            return sb.ToString();
        }
        /// <summary>
        /// 复制,并且不复制子节点
        /// </summary>
        public Column Clone()
        {
            // MemberwiseClone copies every field shallowly, so without the fresh list the clone
            // would share the original's child tags. Other reference fields stay shared.
            Column clone = (Column)this.MemberwiseClone();
            //将克隆对象的subtag清掉
            clone.m_SubTags = new List<Tag>();
            return clone;
        }
    }
}
