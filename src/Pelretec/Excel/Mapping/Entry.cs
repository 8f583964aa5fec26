/*
 * A mapping tag for one entry, whose child tags are held in typed fields rather than in SubTags.
 * AttachAttribute sorts SubTags into the Range, HeaderRange, FilterOn and XPath slots and the
 * Fields list, then empties SubTags. DettachAttribute puts them back before calling
 * DettachChildren, so the two calls must run as a pair for the children to survive.
 */
using System;
using System.Collections.Generic;

namespace Pelretec.Excel.Mapping
{
    public class Entry : Tag
    {
        EntryType m_eType;
        string m_strID;
        bool m_bShowTotals = true;
        Range m_tagRange;
        HeaderRange m_tagHeaderRange;
        FilterOn m_tagFilterOn;
        XPath m_tagXPath;
        List<Field> m_ListFields = new List<Field>();

        public EntryType Type
        {
            get { return m_eType; }
            set { m_eType = value; }
        }
        public string ID
        {
            get { return m_strID; }
            set { m_strID = value; }
        }
        public bool ShowTotals
        {
            get { return m_bShowTotals; }
            set { m_bShowTotals = value; }
        }
        public Map OwnerMap
        {
            // Null when the owner is not a Map.
            get { return Owner as Map; }
        }
        public Range Range
        {
            get { return m_tagRange; }
        }
        public HeaderRange HeaderRange
        {
            get { return m_tagHeaderRange; }
        }
        public FilterOn FilterOn
        {
            get { return m_tagFilterOn; }
        }
        public XPath XPath
        {
            get { return m_tagXPath; }
        }
        public List<Field> Fields
        {
            get { return m_ListFields; }
        }

        protected override void AttachAttribute()
        {
            AttachChildren();

            // Fields is rebuilt each time. A single slot keeps its old value when no matching tag
            // appears, and when several tags share a type, the last one wins.
            m_ListFields.Clear();
            foreach (Tag tag in SubTags)
            {
                if (tag is Field) m_ListFields.Add(tag as Field);
                else if (tag is Range) m_tagRange = tag as Range;
                else if (tag is HeaderRange) m_tagHeaderRange = tag as HeaderRange;
                else if (tag is XPath) m_tagXPath = tag as XPath;
                else if (tag is FilterOn) m_tagFilterOn = tag as FilterOn;
            }

            // Tags of any other type are dropped here.
            SubTags.Clear();
        }
        protected override void DettachAttribute()
        {
            // Tags are restored in a fixed order: XPath, Range, FilterOn, HeaderRange, then the
            // fields in list order. This order may differ from the order they were read in.
            if (m_tagXPath != null)
                SubTags.Add(m_tagXPath);

            if (m_tagRange != null)
                SubTags.Add(m_tagRange);

            if (m_tagFilterOn != null)
                SubTags.Add(m_tagFilterOn);

            if (m_tagHeaderRange != null)
                SubTags.Add(m_tagHeaderRange);

            foreach (Field field in m_ListFields)
                SubTags.Add(field);

            DettachChildren();
        }
    }
}
