using System.Collections.Generic;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// The objects a selection prompt returned, in the order selected.
    /// </summary>
    public class SelectionSet
    {
        private List<object> m_Objects;

        public SelectionSet(IList<object> objects)
        {
            m_Objects = new List<object>(objects);
        }

        /// <summary>
        /// The selected objects; the list is the set's own, not a copy.
        /// </summary>
        public IList<object> GetObjects()
        {
            return m_Objects;
        }
    }
}
