/*
 * Keeps a document's Style objects in a dictionary keyed by ID, with an indexer, Add, IsExist and
 * Rename working on it. AttachAttribute moves Style sub-tags into the dictionary and clears
 * SubTags. DettachAttribute moves them back and empties the dictionary. ToXML wraps the children's
 * XML in a Styles element.
 */
using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel
{
    /// <summary>
    /// 样式集合。建议只实例化一次且与XmlExcelDocument进行绑定。
    /// </summary>
    public class Styles : Tag
    {
        /// <summary>
        /// 样式保存。
        /// </summary>
        private Dictionary<string, Style> m_mapIdToStyle = new Dictionary<string,Style>();

        public Style this[string strId]
        {
            get
            {
                Style style = null;
                // A missing ID yields null rather than an exception.
                m_mapIdToStyle.TryGetValue(strId, out style);
                return style;
            }
            set
            {
                // The setter inserts or replaces under strId and does not check value.ID, so the
                // key and the style's ID can differ; Add and Rename key by style.ID.
                m_mapIdToStyle[strId] = value;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Styles come out in dictionary key order; changing the dictionary while enumerating
            // makes its enumerator throw InvalidOperationException.
            foreach (string strId in m_mapIdToStyle.Keys)
            {
                yield return m_mapIdToStyle[strId];
            }
        }
        /// <summary>
        /// 属性，样式的数目。
        /// </summary>
        public int Count
        {
            get
            {
                return m_mapIdToStyle.Count;
            }
        }
        /// <summary>
        /// 增加一个样式
        /// </summary>
        /// <param name="style">样式。</param>
        /// <returns>是否增加成功。</returns>
        public bool Add(Style style)
        {
            if (style == null)
            {
                return false;
            }
            // An existing ID makes Add return false without replacing the stored style; only the
            // indexer setter replaces an entry.
            if (m_mapIdToStyle.ContainsKey(style.ID))
            {
                return false;
            }
            m_mapIdToStyle.Add(style.ID, style);
            return true;
        }
        /// <summary>
        /// 判断一个样式是否存在。
        /// </summary>
        /// <param name="strId">样式的ID。</param>
        public bool IsExist(string strId)
        {
            return m_mapIdToStyle.ContainsKey(strId);
        }
        /// <summary>
        /// 修改一个样式的键。
        /// </summary>
        /// <param name="style">要替换的样式。</param>
        /// <param name="newId">新的样式的Key。</param>
        public bool Rename(Style style, string newId)
        {
            if (style == null||newId==null)
            {
                return false;
            }
            // Rename returns false, changing nothing, when the style or newId is null, when newId
            // is empty or already the style's ID, when the old ID is not a key, or when newId is
            // taken.
            if (style.ID == newId||newId==string.Empty)
            {
                return false;
            }
            if (!m_mapIdToStyle.ContainsKey(style.ID) || m_mapIdToStyle.ContainsKey(newId))
            {
                return false;
            }
            // The entry is removed under the old key before the ID changes, then added under the
            // new one; renaming s1 to s2 leaves only the key s2.
            m_mapIdToStyle.Remove(style.ID);
            style.ID=newId;
            m_mapIdToStyle.Add(newId, style);
            return true;
        }

        protected override void AttachAttribute()
        {
            //Add subtag
            AttachChildren();

            //Add local attribute
            foreach (Tag tag in this.SubTags)
            {
                Style style = tag as Style;
                // Assignment through the indexer means a repeated ID keeps the last Style read,
                // unlike Add, which refuses duplicates.
                m_mapIdToStyle[style.ID] = style;

            }

            this.SubTags.Clear();
        }

        protected override void DettachAttribute()
        {
            foreach (string key in m_mapIdToStyle.Keys)
            {
                AddSubTag(m_mapIdToStyle[key]);
            }
            // After this, Count is 0 until the next AttachAttribute refills the dictionary.
            m_mapIdToStyle.Clear();
            DettachChildren();
        }

        protected override string ToXML(int nLayer)
        {
            //<Styles>
            //	<Style ss:ID="Default" ss:Name="常规">
            //		<Alignment ss:Vertical="Center"/>
            //	</Style>
            //	<Style ss:ID="m37736280">
            //      <Alignment ss:Vertical="Center"/>
            //    <Borders>
            //        <Border ss:Position="Left" ss:LineStyle="Continuous" ss:Weight="1"/>
            //        <Border ss:Position="Top" ss:LineStyle="Continuous" ss:Weight="1"/>
            //        <Border ss:Position="Right" ss:LineStyle="Continuous" ss:Weight="1"/>
            //        <Border ss:Position="Bottom" ss:LineStyle="Continuous" ss:Weight="1"/>
            //    </Borders>
            //    <Font x:Family="Swiss" ss:Size="16" ss:Bold="1"/>
            //    </Style>
            //
            //</Styles>

            StringBuilder sb = new StringBuilder(64);
            sb.Append('\t', nLayer);
            sb.Append("<Styles>");
            sb.Append(ChildrenToXML(nLayer));
            sb.Append('\t', nLayer);
            sb.Append("</Styles>");
            return sb.ToString();
        }

    }
}
