using System.Collections.Generic;
using System.Text;

namespace Pelretec.Excel.Mapping
{
    /// <summary>
    /// 工作簿的XML映射信息（x2:MapInfo节点），含架构（Schema）和映射（Map）。
    /// 子节点一直留在SubTags中，Maps只是其中的Map节点。
    /// </summary>
    public class MapInfo : Tag
    {
        /// <summary>
        /// 映射信息节点的命名空间
        /// </summary>
        public const string NAMESPACE = "http://schemas.microsoft.com/office/excel/2003/xml";

        private List<Map> m_listMaps = new List<Map>();

        public MapInfo()
            : base("x2:MapInfo")
        {
        }

        public List<Map> Maps
        {
            get { return m_listMaps; }
        }

        protected override void AttachAttribute()
        {
            AttachChildren();
            m_listMaps.Clear();
            foreach (Tag tag in SubTags)
            {
                if (tag is Map)
                {
                    m_listMaps.Add(tag as Map);
                }
            }
        }

        /// <summary>
        /// The workbook writes only its own namespaces, so the x2 prefix is declared here; it is
        /// also the default namespace, because the mapping's text nodes (Range, XPath ...) are
        /// written without a prefix.
        /// </summary>
        protected override string ToProperties()
        {
            StringBuilder sb = new StringBuilder(128);
            string strProperties = base.ToProperties();
            if (strProperties.IndexOf("xmlns:x2=") < 0)
            {
                sb.AppendFormat(" xmlns:x2=\"{0}\"", NAMESPACE);
            }
            if (strProperties.IndexOf(" xmlns=") < 0)
            {
                sb.AppendFormat(" xmlns=\"{0}\"", NAMESPACE);
            }
            sb.Append(strProperties);
            return sb.ToString();
        }
    }
}
