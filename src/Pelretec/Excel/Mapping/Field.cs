/*
 * A mapping tag for one field. It holds its Range, XSDType, CellForMap, Aggregate and XPath
 * children in typed slots instead of SubTags between AttachAttribute and DettachAttribute.
 */
using System;

namespace Pelretec.Excel.Mapping
{
    public class Field : Tag
    {
        string m_strID;
        Range m_tagRange;
        XSDType m_tagXSDType;
        CellForMap m_tagCellForMap;
        Aggregate m_tagAggregate;
        XPath m_tagXPath;
        public string ID
        {
            get { return m_strID; }
            set { m_strID = value; }
        }

        public Range  Range
        {
            get { return m_tagRange; }
        }
        public XSDType XSDType
        {
            get { return m_tagXSDType; }
        }
        public CellForMap CellForMap
        {
            get { return m_tagCellForMap; }
        }
        public Aggregate Aggregate
        {
            get { return m_tagAggregate; }
        }
        public XPath XPath
        {
            get { return m_tagXPath; }
        }
        protected override void AttachAttribute()
        {
            AttachChildren();

            // Each slot takes the last matching tag, and a slot with no match keeps any earlier
            // value. Tags of other types are lost when SubTags is cleared.
            foreach (Tag tag in SubTags)
            {
                if (tag is Range) m_tagRange = tag as Range;
                else if (tag is XSDType) m_tagXSDType = tag as XSDType;
                else if (tag is XPath) m_tagXPath = tag as XPath;
                else if (tag is CellForMap) m_tagCellForMap = tag as CellForMap;
                else if (tag is Aggregate) m_tagAggregate = tag as Aggregate;
                

            }

            // After this, the typed slots are the only holders of the children.
            SubTags.Clear();

        }
        protected override void DettachAttribute()
        {
            // Children go back in the order XPath, Range, XSDType, CellForMap, Aggregate before
            // DettachChildren runs, so the written order can differ from the order read.
            if (m_tagXPath != null)
                SubTags.Add(m_tagXPath);

            if (m_tagRange != null)
                SubTags.Add(m_tagRange);

            if (m_tagXSDType != null)
                SubTags.Add(m_tagXSDType);

            if (m_tagCellForMap != null)
                SubTags.Add(m_tagCellForMap);

            if (m_tagAggregate != null)
                SubTags.Add(m_tagAggregate);

            DettachChildren();

        }
    }
}
