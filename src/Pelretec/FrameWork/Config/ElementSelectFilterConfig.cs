/*
 * Combines a list of SelectionType entries into one OR filter and caches that filter. The Filter
 * property builds the cache on first read. CreateSelectionFilter always rebuilds and replaces it.
 * AddChild and the List setter leave the cache untouched, so call CreateSelectionFilter after
 * changing the entries. The XmlInclude attributes let XmlSerializer handle the listed derived
 * types.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.FrameWork;
    using Pelretec.FrameWork.BaseType;
    using Pelretec.Graphics.EditorInput;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// The listed types must be named here so that XmlSerializer can read and write them.
    /// </summary>
    [Serializable, XmlInclude(typeof(OnlySubSelectionType)), XmlInclude(typeof(SubEnableSelectAnyType)), XmlInclude(typeof(SubSelectionType))]
    public class ElementSelectFilterConfig
    {
        private List<Pelretec.FrameWork.Config.SelectionType> m_list = new List<Pelretec.FrameWork.Config.SelectionType>();
        private Pelretec.Graphics.EditorInput.SelectionFilter m_filter;

        public void AddChild(Pelretec.FrameWork.Config.SelectionType sub)
        {
            this.m_list.Add(sub);
        }

        public Pelretec.Graphics.EditorInput.SelectionFilter CreateSelectionFilter()
        {
            OrSelectionFilter filter = new OrSelectionFilter();
            foreach (Pelretec.FrameWork.Config.SelectionType type in this.m_list)
            {
                // An entry returns null when it is switched off or its current index is out of
                // range. Such entries are skipped, and if every entry is skipped the OR filter has
                // an empty container.
                Pelretec.Graphics.EditorInput.SelectionFilter item = type.CreateSelectionFilter();
                if (item != null)
                {
                    filter.Container.Add(item);
                }
            }
           // The assignment both refreshes the cache and returns it, so Filter sees the rebuilt
           // filter afterwards.
           return this.m_filter = filter;
        }

        public Pelretec.Graphics.EditorInput.SelectionFilter Filter
        {
            get
            {
                if (this.m_filter == null)
                {
                    this.m_filter = this.CreateSelectionFilter();
                }
                return this.m_filter;
            }
        }

        public List<Pelretec.FrameWork.Config.SelectionType> List
        {
            get
            {
                return this.m_list;
            }
            set
            {
                this.m_list = value;
            }
        }
    }
}
