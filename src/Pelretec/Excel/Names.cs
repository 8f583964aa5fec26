/*
 * Collection of NamedRange tags looked up by name. AttachAttribute moves each NamedRange sub tag
 * into the dictionary and clears the sub tag list. DettachAttribute moves them back before
 * detaching children, so at any time the ranges sit in only one of the two places. The indexer
 * returns null for an unknown name, and its setter adds or replaces an entry.
 */
using System.Collections.Generic;

namespace Pelretec.Excel
{
    /// <summary>
    /// Excel -- Names/NamedRange Class
    /// </summary>
    public class Names : Tag
    {
        private Dictionary<string, NamedRange> m_mapNameToNamedRange = new Dictionary<string, NamedRange>();
        public Names()
            : base()
        {
        }

        public NamedRange this[string strName]
        {
            get
            {
                NamedRange range = null;
                m_mapNameToNamedRange.TryGetValue(strName, out range);
                return range;
            }
            set
            {
                m_mapNameToNamedRange[strName] = value;
            }
        }
        /// <summary>
        /// Yields ranges in the dictionary's key order; this public method lets foreach walk the
        /// collection.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            foreach (string strName in m_mapNameToNamedRange.Keys)
            {
                yield return m_mapNameToNamedRange[strName];
            }
        }

        public int Count
        {
            get
            {
                return m_mapNameToNamedRange.Count;
            }
        }

        protected override void AttachAttribute()
        {
            AttachChildren();

            NamedRange namedRange;
            foreach (Tag tag in this.SubTags)
            {
                if (tag is NamedRange)
                {
                    namedRange = tag as NamedRange;
                    // A later range with the same Name replaces an earlier one, and the Clear
                    // below drops sub tags of any other type.
                    m_mapNameToNamedRange[namedRange.Name] = namedRange;
                }
            }

            SubTags.Clear();
        }

        protected override void DettachAttribute()
        {
            foreach (string strName in m_mapNameToNamedRange.Keys)
            {
                this.AddSubTag(m_mapNameToNamedRange[strName]);
            }

            m_mapNameToNamedRange.Clear();

            DettachChildren();
        }

        public Names Clone()
        {
            // MemberwiseClone shares the list and dictionary references, so both are replaced, and
            // each range gets its own Clone call.
            Names names = (Names)this.MemberwiseClone();
            names.m_SubTags = new List<Tag>();
            names.m_mapNameToNamedRange = new Dictionary<string, NamedRange>();
            foreach (string strName in m_mapNameToNamedRange.Keys)
            {
                names.m_mapNameToNamedRange.Add(strName, m_mapNameToNamedRange[strName].Clone());
            }

            return names;
        }
    }
}
