using System.Collections;
using System.Collections.Generic;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// The objects a selection prompt returned, in the order selected.
    /// </summary>
    public class SelectionSet : IEnumerable
    {
        private List<object> m_Objects;
        private List<object> m_Entities;

        public SelectionSet(IList<object> objects)
            : this(objects, null)
        {
        }

        /// <summary>
        /// The objects with the entity picked for each (same order); entities may be null.
        /// </summary>
        public SelectionSet(IList<object> objects, IList<object> entities)
        {
            m_Objects = new List<object>(objects);
            m_Entities = entities == null ? new List<object>() : new List<object>(entities);
        }

        /// <summary>
        /// The selected objects; the list is the set's own, not a copy.
        /// </summary>
        public IList<object> GetObjects()
        {
            return m_Objects;
        }

        /// <summary>
        /// Each object with its picked entity, as SelectedObject.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_Objects.Count; i++)
            {
                yield return new SelectedObject(m_Objects[i], i < m_Entities.Count ? m_Entities[i] : null);
            }
        }
    }
}
