using System.Collections.Generic;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// Combines filters with OR: an object is taken when any filter in Container takes it, and the
    /// first filter in Container order that takes it decides what is selected.
    /// </summary>
    public class OrSelectionFilter : SelectionFilter
    {
        private IList<SelectionFilter> m_Container = new List<SelectionFilter>();

        public OrSelectionFilter()
        {
        }

        public IList<SelectionFilter> Container
        {
            get { return m_Container; }
        }

        #region SelectionFilter 成员

        public virtual bool CanSelect(object obj)
        {
            foreach (SelectionFilter filter in m_Container)
            {
                if (filter.CanSelect(obj))
                {
                    return true;
                }
            }
            return false;
        }

        public virtual object GetSelctedBy(object obj)
        {
            foreach (SelectionFilter filter in m_Container)
            {
                if (filter.CanSelect(obj))
                {
                    return filter.GetSelctedBy(obj);
                }
            }
            return null;
        }

        #endregion
    }
}
