namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// One object of a selection: the element and the drawing entity picked for it.
    /// </summary>
    public class SelectedObject
    {
        private object m_Object;
        private object m_SelectEntity;

        public SelectedObject(object obj, object selectEntity)
        {
            m_Object = obj;
            m_SelectEntity = selectEntity;
        }

        public object Object
        {
            get { return m_Object; }
        }

        /// <summary>
        /// The picked entity (a facade entity); null when the selection holds none.
        /// </summary>
        public object SelectEntity
        {
            get { return m_SelectEntity; }
        }
    }
}
