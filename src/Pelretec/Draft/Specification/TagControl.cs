namespace Pelretec.Draft.Specification
{
    /// <summary>
    /// Whether components of one type get a tag on the drawing (IsoDimensionSpec.TagControlList).
    /// </summary>
    public class TagControl
    {
        private string m_strType;
        private bool m_bShow;

        public TagControl()
        {
        }

        public TagControl(string strType, bool bShow)
        {
            m_strType = strType;
            m_bShow = bShow;
        }

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public bool Show
        {
            get { return m_bShow; }
            set { m_bShow = value; }
        }
    }
}
