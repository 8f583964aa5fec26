/*
 * Serialisable settings holding two string lists of items to include and items to exclude.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Pelretec.FrameWork;
namespace Pelretec.Draft.Report
{
    [Serializable]
    public class StatisticalListConfig : SerializeConfig
    {

        private List<string> m_IncludeItems = new List<string> ();
        /// <summary>
        /// Because XmlElement is placed on a list, XmlSerializer writes one repeated IncludeItem
        /// element per entry, with no wrapping element. ExcludeItem is written the same way.
        /// </summary>
        [XmlElement(ElementName = "IncludeItem")]
        public List<string> IncludesItems
        {
            get { return m_IncludeItems; }
            set { m_IncludeItems = value; }
        }

        private List<string> m_ExcludeItems = new List<string>();
        [XmlElement(ElementName = "ExcludeItem")]
        public List<string> ExcludeItems
        {
            get { return m_ExcludeItems; }
            set { m_ExcludeItems = value; }
        }
    }
}
