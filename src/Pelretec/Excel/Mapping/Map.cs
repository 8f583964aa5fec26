/*
 * Holds a mapping definition with its identifiers and a list of Entry tags. When attached, it
 * collects Entry children from SubTags into its own list and drops every other child from SubTags.
 * DettachAttribute returns the entries to SubTags before the base detach step runs.
 */
using System.Collections.Generic;

namespace Pelretec.Excel.Mapping
{
    public class Map : Tag
    {
        private string m_strID;
        private string m_strSchemaID;
        private string m_strRootElement;
        private List<Entry> m_listEntrys = new List<Entry>();

        public string ID
        {
            get { return m_strID; }
            set { m_strID = value; }
        }

        public string SchemaID
        {
            get { return m_strSchemaID; }
            set { m_strSchemaID = value; }
        }

        public string RootElement
        {
            get { return m_strRootElement; }
            set { m_strRootElement = value; }
        }

        public List<Entry> Entrys
        {
            get { return m_listEntrys; }
        }

        protected override void AttachAttribute()
        {
            AttachChildren();
            // Clearing first means attaching twice does not duplicate entries.
            m_listEntrys.Clear();
            foreach (Tag tag in SubTags)
            {
                if (tag is Entry)
                {
                    m_listEntrys.Add(tag as Entry);
                }
            }
            // Child tags that are not Entry are dropped here as well.
            SubTags.Clear();
        }

        protected override void DettachAttribute()
        {
            foreach (Entry entry in m_listEntrys)
            {
                SubTags.Add(entry);
            }
            m_listEntrys.Clear();
            DettachChildren();
        }
    }
}
